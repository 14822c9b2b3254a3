/*
 * Holds one credit note line as public fields that callers set directly, and exposes them through
 * the IdkCreditNoteLine getters; the two list parts are read by count and index rather than as
 * lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BelnoVik
{
    public class dkCreditNoteLine : IdkCreditNoteLine
    {
        public string LineId = null;
        public string Note = null;
        /// <summary>
        /// The numeric fields default to 0, so a value that was never set reads back as 0 and
        /// cannot be told apart from a real zero.
        /// </summary>
        public double CredQuantityVal = 0;
        public string CredQuantityUnitCode = null;
        public double LineExtAmountVal = 0;
        public string LineExtAmountCurrId = null;
        public string TaxPointDate = null;
        public List<IdkTaxTotal> TaxTotalList = null;
        public IdkItem Item = null;
        public IdkPrice Price = null;
        public List<IdkAllowanceCharge> AllowanceChargeList = null;
        public string AccountingCost = null;
        public string AccountingCostCode = null;


        public string GetLineId() { return LineId; }
        public string GetNote() { return Note; }
        public double GetCredQuantityVal() { return CredQuantityVal; }
        public string GetCredQuantityUnitCode() { return CredQuantityUnitCode; }
        public double GetLineExtAmountVal() { return LineExtAmountVal; }
        public string GetLineExtAmountCurrId() { return LineExtAmountCurrId; }
        public string GetTaxPointDate() { return TaxPointDate; }
        /// <summary>
        /// Returns 0 when the list is null, so callers can loop from 0 to the count without
        /// checking for null.
        /// </summary>
        public int GetTaxTotalCount() { if (TaxTotalList != null) return TaxTotalList.Count(); else return 0; }
        /// <summary>
        /// Returns null instead of throwing when the list is null or the index is out of range;
        /// with 2 entries, index 2 or -1 gives null.
        /// </summary>
        public IdkTaxTotal GetTaxTotalAt(int index)
        {
            if (TaxTotalList != null)
                if ((index < TaxTotalList.Count) && (index >= 0))
                    return TaxTotalList[index];

            return null;
        }
        public IdkItem GetItem() { return Item; }
        public IdkPrice GetPrice() { return Price; }
        public string GetAccountingCost() { return AccountingCost; }
        public string GetAccountingCostCode() { return AccountingCostCode; }
        public int GetAllowanceChargeCount() { if (AllowanceChargeList != null) return AllowanceChargeList.Count(); else return 0; }
        /// <summary>
        /// Follows the same bounds rule as GetTaxTotalAt, but checks null and negative indexes
        /// first and the upper bound second.
        /// </summary>
        public IdkAllowanceCharge GetAllowanceChargeAt(int index)
        {
            if ((AllowanceChargeList != null) && (index >= 0))
                if (AllowanceChargeList.Count > index)
                    return AllowanceChargeList[index];

            return null;
        }
    }
}
