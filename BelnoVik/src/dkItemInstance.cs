/*
 * Carries one item instance: a serial id, a lot id with its scheme and agency ids as strings, and
 * a separate lot identification object. The strings and the object are stored independently, so
 * filling one does not fill the other.
 */
namespace BelnoVik
{
    public class dkItemInstance : IdkItemInstance
    {
        public IdkLotIdentification LotIdentification = null;
        public string SerialIdVal;
        public string LotIdVal;
        public string LotIdSchemeId;
        public string LotIdSchemeAgencyId;

        public string GetSerialIdVal() { return SerialIdVal; }
        public string GetLotIdVal() { return LotIdVal; }
        public string GetLotIdSchemeId() { return LotIdSchemeId; }
        public string GetLotIdSchemeAgencyId() { return LotIdSchemeAgencyId; }

        public IdkLotIdentification GetLotIdentification()
        {
            return LotIdentification;
        }
    }      //dkItemInstance
}
