/*
 * Stores one name and value pair for an item; the getters return PropName and PropValue as set,
 * which is null when they are unassigned.
 */
namespace BelnoVik
{
    public class dkAdditionalItemProperty : IdkAdditionalItemProperty
    {
        public string PropName;
        public string PropValue;

        public string GetName()
        {
            return PropName;
        }

        public string GetValue()
        {
            return PropValue;
        }
    }      //dkAdditionalItemProperty
}
