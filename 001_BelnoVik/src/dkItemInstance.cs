namespace BelnoVik
{
    public class dkItemInstance : IdkItemInstance
    {
        public IdkLotIdentification LotIdentification = null;

        public IdkLotIdentification GetLotIdentification()
        {
            return LotIdentification;
        }
    }      //dkItemInstance
}
