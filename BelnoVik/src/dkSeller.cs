/*
 * Holds the seller fields that dkBDocsOrder.SetFromUBL copies from the order's SellerSupplierParty
 * and returns them through IdkSeller getters.
 */
namespace BelnoVik
{
    public class dkSeller : IdkSeller
    {
        public string EndpointId;
        public string Id;
        public string Name;
        public string PersonName;

        public dkSeller() { }

        public string GetId() { return Id; }
        public string GetName() { return Name; }
        public string GetPersonName() { return PersonName; }
        public string GetEndpointId() { return EndpointId; }
    }
}
