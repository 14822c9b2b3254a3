/*
 * Holds the document-level totals as six amount and currency pairs: line extension, tax exclusive,
 * tax inclusive, payable, prepaid and payable rounding. Each getter returns its field as stored.
 * No total is computed or cross-checked here, so keeping the tax-inclusive and payable amounts
 * consistent is left to whoever fills the object.
 */
namespace BelnoVik
{
    public class dkLegalMonetaryTotal : IdkLegalMonetaryTotal
    {
        /// <summary>
        /// Amounts are doubles that default to 0 and currencies are strings that default to null;
        /// each currency field belongs only to the amount just above it.
        /// </summary>
        public double LineExtAmount;
        public string LineExtAmountCurr;

        public double TaxExclAmount;
        public string TaxExclAmountCurr;

        public double TaxInclAmount;
        public string TaxInclAmountCurr;

        public double PayableAmount;
        public string PayableAmountCurr;

        public double PrepaidAmount;
        public string PrepaidAmountCurr;

        public double PayableRoundingAmount;
        public string PayableRoundingAmountCurr;

        public double GetLineExtAmount()
        {
            return LineExtAmount;
        }

        public string GetLineExtAmountCurr()
        {
            return LineExtAmountCurr;
        }

        public double GetTaxExclAmount()
        {
            return TaxExclAmount;
        }

        public string GetTaxExclAmountCurr()
        {
            return TaxExclAmountCurr;
        }

        public double GetTaxInclAmount()
        {
            return TaxInclAmount;
        }

        public string GetTaxInclAmountCurr()
        {
            return TaxInclAmountCurr;
        }

        public double GetPayableAmount()
        {
            return PayableAmount;
        }

        public string GetPayableAmountCurr()
        {
            return PayableAmountCurr;
        }

        public double GetPrepaidAmount()
        {
            return PrepaidAmount;
        }

        public string GetPrepaidAmountCurr()
        {
            return PrepaidAmountCurr;
        }

        /// <summary>
        /// The shorter GetPayRound names read the PayableRounding fields.
        /// </summary>
        public double GetPayRoundAmount()
        {
            return PayableRoundingAmount;
        }

        public string GetPayRoundAmountCurr()
        {
            return PayableRoundingAmountCurr;
        }
    }      //dkLegalMonetaryTotal
}
