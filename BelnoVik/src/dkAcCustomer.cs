/*
 * Holds one customer record as public string fields and exposes each through a matching getter
 * required by IdkAcCustomer. Callers fill the fields directly, then pass the object on as the
 * interface, so readers only see the values through the getters. Every getter returns its field
 * unchanged, with no checks or conversion.
 */
namespace BelnoVik
{
    public class dkAcCustomer : IdkAcCustomer
    {
        /// <summary>
        /// No field here has an initializer, so any value not assigned before it is read comes back
        /// as null rather than an empty string; consumers of each getter must allow for null.
        /// </summary>
        public string PostalIdValue;
        public string PostalIdSchemeId;        
        public string CustIdValue;
        public string CustIdSchemeId;
        public string CustIdSchemeAgId ;
        public string CustName;
        public string StreetName;
        public string AdditionalStreetName;
        public string CityName;
        public string PostalZone;
        public string Country;       
        public string CustAssignedAccId;
        public string SuppAssignedAccId;

        /// <summary>
        /// Pairs such as CustIdValue and CustIdSchemeId are stored and returned separately, so
        /// setting a value does not set its scheme.
        /// </summary>
        public string GetCustIdValue()
        {
           return CustIdValue; 
        }

        public string GetCustIdSchemeId()
        {
            return CustIdSchemeId;
        }

        public string GetCustIdSchemeAgId()
        {
            return CustIdSchemeAgId;
        }

        public string GetCustName()
        {
            return CustName;
        }

        public string GetStreetName()
        {
            return StreetName;
        }

        public string GetCityName()
        {
            return CityName;
        }

        public string GetPostalZone()
        {
            return PostalZone;
        }

        public string GetCountry()
        {
            return Country;
        }

        public string GetPostalIdValue()
        {
            return PostalIdValue;
        }

        public string GetPostalIdSchemeId()
        {
            return PostalIdSchemeId;
        }

        public string GetAdditionalStreetName()
        {
            return AdditionalStreetName;
        }

        public string GetCustAssignedAccId()
        {
            return CustAssignedAccId;
        }

        public string GetSuppAssignedAccId()
        {
            return SuppAssignedAccId;
        }
    }       //dkAcCustomer
}
