/*
 * Holds a delivery location's id, street, city, postal zone, country code and party name as plain
 * strings. Each getter returns its field unchanged, and unassigned fields read as null. The
 * getters are listed alphabetically rather than in field order, but each one reads the field named
 * in it.
 */
namespace BelnoVik
{
    public class dkDeliveryLocation : IdkDeliveryLocation
    {
        public string Id;
        public string AddressStreet;
        public string AddressCity;
        public string AddressPostalZone;
        public string CountryIdentificationCode;
        public string DeliveryPartyName;

        public string GetAddressCity()
        {
            return AddressCity;
        }

        public string GetAddressPostalZone()
        {
            return AddressPostalZone;
        }

        public string GetAddressStreet()
        {
            return AddressStreet;
        }

        public string GetCountryIdentificationCode()
        {
            return CountryIdentificationCode;
        }

        public string GetDeliveryPartyName()
        {
            return DeliveryPartyName;
        }

        public string GetId()
        {
            return Id;
        }
    }    //dkDeliveryLocation 
}
