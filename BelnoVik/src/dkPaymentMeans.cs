/*
 * Carries one means of payment: a code value with its list and agency ids, a due date as a string,
 * the payee account id and type code, a branch id and a payment id. Each getter returns its field
 * unchanged, and nothing here parses the date or checks the codes.
 */
namespace BelnoVik
{
    public class dkPaymentMeans : IdkPaymentMeans
    {
        public string PayMeansCodeVal;
        public string PayMeansCodeListId;
        public string PayMeansCodeLAId;
        public string PayDueDate;
        public string PayeeFinancialAccId;
        public string PayeeAccTypeCode;
        public string FinInstBranchId;
        public string PaymentId;

        public string GetPaymentId()
        {
            return PaymentId;
        }

        public string GetPayMeansCodeVal()
        {
            return PayMeansCodeVal;
        }

        public string GetPayMeansCodeListId()
        {
            return PayMeansCodeListId;
        }

        public string GetPayMeansCodeLAId()
        {
            return PayMeansCodeLAId;
        }

        public string GetPayDueDate()
        {
            return PayDueDate;
        }
        public string GetPayeeFinancialAccId()
        {
            return PayeeFinancialAccId;
        }

        public string GetFinInstBranchId()
        {
            return FinInstBranchId;
        }

        public string GetPayeeAccTypeCode()
        {
            return PayeeAccTypeCode;
        }
    }      //dkPaymentMeans
}
