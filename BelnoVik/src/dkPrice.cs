/*
 * Represents a unit price: an amount with a currency, a base quantity with its unit code, and an
 * optional list of allowance-charges applied to the price. The list starts null. The count reports
 * 0 for null and the indexed getter returns null when out of range, matching the invoice-line
 * accessors.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BelnoVik
{
    public class dkPrice : IdkPrice
    {
        public double PriceAmount;
        public string PriceAmountCurr;
        public double BaseQuantity;
        public string BaseQuantityUC;
        public List<IdkAllowanceCharge> AllowanceChargeList = null; 

        public double GetPriceAmount()
        {
            return PriceAmount;
        }

        public int GetAllowanceChargeCount()
        {
            if (AllowanceChargeList != null)
                return AllowanceChargeList.Count<IdkAllowanceCharge>();
            else
                return 0;
        }

        /// <summary>
        /// Index -1, or an index equal to Count, returns null rather than throwing.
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

        public double GetBaseQuantity()
        {
            return BaseQuantity;
        }

        public string GetBaseQuantityUC()
        {
            return BaseQuantityUC;
        }

        public string GetPriceAmountCurr()
        {
            return PriceAmountCurr;
        }
    }     //dkPrice
}
