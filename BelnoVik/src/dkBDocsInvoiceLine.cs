/*
 * Models one invoice line: an identifier, a quantity and unit, item names and ids, amounts and
 * accounting cost, optional lists of tax totals and allowance-charges, and links to a price and an
 * item. The list fields start null, and each count or indexed getter treats null as empty, so
 * callers can loop from zero to the count and fetch by index without null checks of their own. The
 * first four methods are explicit interface implementations, reachable only through an
 * IdkBDocsInvoiceLine reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BelnoVik
{
    public class dkBDocsInvoiceLine : IdkBDocsInvoiceLine
    {
        public string IdValue;
        public double InvQuantity;
        public string InvQuantityUnitCode;
        public int    TaxTotalCount;
        public string ItemName;
        public string BuyersItemId;
        public string SellersItemId;
        public string ItemClassifiedTaxCat;
        public double LineExtentionAmount;
        public double LineNetWithTax;
        public string AccountingCost;
        public string AccountingCostCode;
        public double ItemClassifiedTaxPercent;
        public List<IdkTaxTotal> TaxTotalList = null; 
        public IdkPrice Price = null;
        public List<IdkAllowanceCharge> AllowanceChargeList = null;
        public IdkItem Item = null;

        /// <summary>
        /// Because this is an explicit implementation, a variable typed dkBDocsInvoiceLine cannot
        /// call it; it must be cast to IdkBDocsInvoiceLine first.
        /// </summary>
        string IdkBDocsInvoiceLine.GetIdValue()
        {
          return IdValue;
        }

        double IdkBDocsInvoiceLine.GetInvQuantity()
        {
          return InvQuantity;
        }

        string IdkBDocsInvoiceLine.GetInvQuantityUnitCode()
        {
          return InvQuantityUnitCode;
        }

        /// <summary>
        /// Counts the list rather than reading the TaxTotalCount field, so the result follows the
        /// list as it was filled; a null list gives 0.
        /// </summary>
        int IdkBDocsInvoiceLine.GetTaxTotalCount()
        {
            if (TaxTotalList != null)
                return TaxTotalList.Count<IdkTaxTotal>();
            else
                return 0;
        }

        /// <summary>
        /// Returns null instead of throwing for a null list, a negative index, or an index at or
        /// past the end. With two entries, indexes 0 and 1 return them, while 2 or -1 return null.
        /// </summary>
        public IdkTaxTotal GetTaxTotalAt(int index)
        {
            if ((TaxTotalList != null) && (index >= 0))
            {
              if (TaxTotalList.Count > index)
                return TaxTotalList[index];
            }

            return null;
        }

        public string GetItemName()
        {
            return ItemName;
        }

        public string GetBuyersItemId()
        {
            return BuyersItemId;
        }

        public string GetSellersItemId()
        {
            return SellersItemId;
        }

        public IdkPrice GetPrice()
        {
          return Price;
        }

        public double GetLineExtentionAmount()
        {
          return LineExtentionAmount;
        }

        public string GetItemClassifiedTaxCat()
        {
          return ItemClassifiedTaxCat;
        }

        public string GetAccountingCost()
        {
          return AccountingCost;
        }

        public string GetAccountingCostCode()
        {
          return AccountingCostCode;
        }

        public double GetItemClassifiedTaxPercent()
        {
          return ItemClassifiedTaxPercent;
        }

        /// <summary>
        /// Follows the same null-as-empty rule as the tax-total count and pairs with
        /// GetAllowanceChargeAt for indexed loops.
        /// </summary>
        public int GetAllowanceChargeCount()
        {
          if (AllowanceChargeList != null)
            return AllowanceChargeList.Count<IdkAllowanceCharge>();
          else
            return 0;
        }

        /// <summary>
        /// Bounds-checked like GetTaxTotalAt, so a null result can mean the index is out of range
        /// or that the list holds a null at that position.
        /// </summary>
        public IdkAllowanceCharge GetAllowanceChargeAt(int index)
        {
            if ((AllowanceChargeList != null) && (index >= 0))
            {

                if (AllowanceChargeList.Count > index)
                    return AllowanceChargeList[index];
            }

            return null;
        }

        public IdkItem GetItem()
        {
            return Item;
        }
    }//dkBDocsInvoiceLine
}
