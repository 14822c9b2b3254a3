/*
 * Holds the buyer fields that dkBDocsOrder.SetFromUBL copies from the order's BuyerCustomerParty:
 * the endpoint, the first identification with its scheme, the first party name, the postal address
 * and the first person's name, each returned through an IdkBuyer getter.
 */
namespace BelnoVik
{
    public class dkBuyer : IdkBuyer
    {
        public string EndPointId;
        public string Id;
        public string IdSchemeId;
        public string Name;
        /// <summary>
        /// Holds only the postal address StreetName.
        /// </summary>
        public string Address;
        public string CityName;
        /// <summary>
        /// SetFromUBL does not fill AddressExt1 to AddressExt3, so after a parse they stay null
        /// unless other code sets these public fields.
        /// </summary>
        public string AddressExt1;
        public string AddressExt2;
        public string AddressExt3;
        public string PostalCode;
        public string CountryCode;
        public string PersonName;
        public string Department;
        public string PostalAddressSchemeId;
        public string PostalAddressId;

        public dkBuyer() { }

        public string GetId() { return Id; }
        public string GetIdSchemeId() { return IdSchemeId; }
        public string GetName() { return Name; }
        public string GetAddress() { return Address; }
        public string GetCityName() { return CityName; }
        public string GetAddressExt1() { return AddressExt1; }
        public string GetAddressExt2() { return AddressExt2; }
        public string GetAddressExt3() { return AddressExt3; }
        public string GetPostalCode() { return PostalCode; }
        public string GetCountryCode() { return CountryCode; }
        public string GetEndPointId() { return EndPointId; }
        public string GetPersonName() { return PersonName; }
        public string GetDepartment() { return Department; }
        public string GetPostalAddressSchemeId() { return PostalAddressSchemeId; }
        public string GetPostalAddressId() { return PostalAddressId; }
    }
}
