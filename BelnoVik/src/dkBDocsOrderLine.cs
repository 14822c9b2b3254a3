/*
 * Holds one order line as filled by dkBDocsOrder.SetFromUBL and exposes each field through a
 * matching IdkBDocsOrderLine getter. Numeric fields are doubles cast from the UBL values and read
 * 0 when the element was absent. String fields are empty in that case, or null when the whole
 * LineItem, Price or Item element was missing.
 */
namespace BelnoVik
{
    public class dkBDocsOrderLine : IdkBDocsOrderLine
    {
        public string Id;

        public string QuantityUnitCode;
        public double Quantity;
        /// <summary>
        /// Holds the line's UBL LineExtensionAmount.
        /// </summary>
        public double ExtentionAmount;
        public double TotalTaxAmount;
        public string AccCost;
        public string AccCostCode;
        public double PriceAmount;
        public string BaseQuantityUC;
        public double BaseQuantity;

        public string ItemDesc;
        public string ItemName;
        public string SellerItemId;
        public string StandardItemId;

        public string GetId() { return Id; }

        public string GetQuantityUnitCode() { return QuantityUnitCode; }
        public double GetQuantity() { return Quantity; }
        public double GetExtentionAmount() { return ExtentionAmount; }
        public double GetTotalTaxAmount() { return TotalTaxAmount; }
        public string GetAccCost() { return AccCost; }
        public string GetAccCostCode() { return AccCostCode; }
        public double GetPriceAmount() { return PriceAmount; }
        public string GetBaseQuantityUC() { return BaseQuantityUC; }
        public double GetBaseQuantity() { return BaseQuantity; }

        public string GetItemDesc() { return ItemDesc; }
        public string GetItemName() { return ItemName; }
        public string GetSellerItemId() { return SellerItemId; }
        public string GetStandardItemId() { return StandardItemId; }

        public dkBDocsOrderLine() { }
    }
}
