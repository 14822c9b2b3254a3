/*
 * Holds two identifier triples, one for the company tax scheme and one for the tax scheme itself,
 * each made of id, agency id and value strings. The getters return them unchanged and perform no
 * validation, and unset fields read as null.
 */
namespace BelnoVik
{
    public class dkPartyTaxScheme : IdkPartyTaxScheme
    {
        public string CompTaxSchemeId;
        public string CompTaxSchemeAgId;
        public string CompTaxSchemeValue;
        public string TaxSchemeId;
        public string TaxSchemeAgId;
        public string TaxSchemeValue;

        public string GetCompTaxSchemeId()
        {
           return CompTaxSchemeId; 
        }

        public string GetCompTaxSchemeAgId()
        {
            return CompTaxSchemeAgId;
        }

        public string GetCompTaxSchemeValue()
        {
            return CompTaxSchemeValue;
        }

        public string GetTaxSchemeId()
        {
            return TaxSchemeId;
        }

        public string GetTaxSchemeAgId()
        {
            return TaxSchemeAgId;
        }

        public string GetTaxSchemeValue()
        {
            return TaxSchemeValue;
        }
    }      //dkPartyTaxScheme
}
