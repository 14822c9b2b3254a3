/*
 * Carries one allowance or charge entry: an indicator flag, a reason code and reason text, a
 * multiplier, and an amount and a base amount, each with its own currency string, plus a tax
 * category. Fields are public and filled directly, and the one-line getters return them unchanged
 * to IdkAllowanceCharge readers.
 */
namespace BelnoVik
{
    public class dkAllowanceCharge : IdkAllowanceCharge
    {
       public bool   ChargeIndicator;
       public string ChargeReasonCode;
       public string ChargeReason;
       public double MultiplierFactNum;  
       public double Amount;
       public string AmountCurr;
       public double BaseAmount;
       public string BaseAmountCurr;
       /// <summary>
       /// Held as an interface reference that is null until assigned; GetTaxCategory hands back
       /// that same reference.
       /// </summary>
       public IdkTaxCategory TaxCategory;

        public bool GetChargeIndicator(){ return ChargeIndicator; }
        public string GetChargeReasonCode(){ return ChargeReasonCode; }
        public string GetChargeReason(){ return ChargeReason; }
        public double GetMultiplierFactNum(){ return MultiplierFactNum; }
        public double GetAmount(){ return Amount; }
        public string GetAmountCurr(){ return AmountCurr; }
        public double GetBaseAmount(){ return BaseAmount; }
        public string GetBaseAmountCurr(){ return BaseAmountCurr; }
        public IdkTaxCategory GetTaxCategory() { return TaxCategory; }
    } //dkAllowanceCharge
}
