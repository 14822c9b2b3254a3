/*
 * Pairs an actual delivery date, kept as an unparsed string, with a delivery location reference;
 * both getters return the fields as set, which is null by default.
 */
namespace BelnoVik
{
    public class dkDeliveryInvoice : IdkDeliveryInv
    {
        public string ActualDeliveryDt;
        public IdkDeliveryLocation DeliveryLocation;

        public string GetActualDeliveryDt()
        {
            return ActualDeliveryDt;
        }

        public IdkDeliveryLocation GetDeliveryLocation()
        {
            return DeliveryLocation;
        }
    }      //dkDeliveryInvoice 
}
