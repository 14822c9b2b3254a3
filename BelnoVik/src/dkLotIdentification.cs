/*
 * Stores a lot number and an expiry date, with the date kept as an unparsed string; both getters
 * return the fields as assigned.
 */
namespace BelnoVik
{
    public class dkLotIdentification : IdkLotIdentification
    {
        public string LotNumberId;
        public string ExpiryDate;

        public string GetExpiryDate()
        {
            return ExpiryDate;
        }

        public string GetLotNumberId()
        {
            return LotNumberId;
        }
    }      //dkLotIdentification
}
