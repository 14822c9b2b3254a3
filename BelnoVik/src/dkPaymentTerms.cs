/*
 * Holds payment terms text, an amount with its currency, and settlement and penalty period start
 * dates kept as strings. Getters return the fields as set; Amount defaults to 0 and the strings
 * default to null.
 */
namespace BelnoVik
{
    public class dkPaymentTerms : IdkPaymentTerms
    {
        public string Note;
        public double Amount;
        public string AmountCurrency;
        public string SettlePerStartDt;
        public string PenPerStartDt;

        public string GetNote()
        {
            return Note;
        }

        public double GetAmount()
        {
            return Amount;
        }

        public string GetAmountCurrency()
        {
            return AmountCurrency;
        }

        public string GetSettlePerStartDt()
        {
            return SettlePerStartDt;
        }

        public string GetPenPerStartDt()
        {
            return PenPerStartDt;
        }
    }
}
