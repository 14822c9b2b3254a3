/*
 * Holds the supplier party: id and name, a postal address, contact details, a linked party tax
 * scheme, a legal company id, an endpoint id with scheme and agency ids, a person's first name and
 * a customer-assigned account id. Values are assigned to the public fields and read back through
 * the getters without change or checks. Unassigned strings and the tax scheme reference read as
 * null.
 */
namespace BelnoVik
{
    public class dkSupplier : IdkSupplier
    {
        public string SupId;
        public string SupName;
        public string StreetName;
        public string CityName;
        public string PostalZone;
        public string Country;
        public string ContactId;
        public string ContactName;
        public string ContactTelephone;
        public IdkPartyTaxScheme TaxScheme;
        public string LegalCompanyId;
        public string EndPointIdVal;
        public string EndPointIdSchemeId;
        public string EndPointIdSchemeAgId;
        public string PersonFirstName;
        public string CustAssignedAccId;

        /// <summary>
        /// GetId and GetName read SupId and SupName, while the other getters share the names of
        /// their fields.
        /// </summary>
        public string GetId()
        {
            return SupId;
        }

        public string GetName()
        {
            return SupName;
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

        public string GetContactId()
        {
            return ContactId;
        }

        public string GetContactName()
        {
            return ContactName;
        }

        public string GetContactTelephone()
        {
            return ContactTelephone;
        }

        public IdkPartyTaxScheme GetTaxScheme()
        {
            return TaxScheme;
        }

        public string GetLegalCompanyId()
        {
            return LegalCompanyId;
        }

        /// <summary>
        /// The EP getters expose the EndPointId fields; value, scheme and agency are stored
        /// separately, so setting the value leaves the scheme fields as they were.
        /// </summary>
        public string GetEPIdVal()
        {
            return EndPointIdVal;
        }

        public string GetEPIdSchemeId()
        {
            return EndPointIdSchemeId;
        }

        public string GetEPIdSchemeAgId()
        {
            return EndPointIdSchemeAgId;
        }

        public string GetPersonFirstName()
        {
            return PersonFirstName;
        }

        public string GetCustAssignedAccId()
        {
            return CustAssignedAccId;
        }
    }      //dkSupplier
}
