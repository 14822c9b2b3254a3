/*
 * Describes one tax category: an id with its scheme and agency, a percent, and the tax scheme it
 * belongs to, given as id value, scheme id, agency id and name. Fields are set directly and
 * returned unchanged by the getters.
 */
namespace BelnoVik
{
    public class dkTaxCategory : IdkTaxCategory
    {
        public string IdValue;
        public string IdSchemeId;
        public string IdSchemeAgencyId;
        /// <summary>
        /// Defaults to 0 when not set and is stored exactly as given, so the scale of the rate is
        /// whatever the caller wrote.
        /// </summary>
        public double Percent;
        public string TaxSchemeIdVal;
        public string TaxSchemeIdSchemeId;
        public string TaxSchemeIdSchemeAId;
        public string TaxSchemeIdName;

        public string GetIdValue()
        {
            return IdValue;
        }

        public string GetIdSchemeId()
        {
            return IdSchemeId;
        }

        public string GetIdSchemeAgencyId()
        {
            return IdSchemeAgencyId;
        }

        public double GetPercent()
        {
            return Percent;
        }

        public string GetTaxSchemeIdVal()
        {
            return TaxSchemeIdVal;
        }

        public string GetTaxSchemeIdSchemeId()
        {
            return TaxSchemeIdSchemeId;
        }

        public string GetTaxSchemeIdSchemeAId()
        {
            return TaxSchemeIdSchemeAId;
        }

        public string GetTaxSchemeIdName()
        {
            return TaxSchemeIdName;
        }
    }     //dkTaxCategory
}
