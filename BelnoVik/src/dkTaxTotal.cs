/*
 * Holds a total tax amount with its currency and an optional list of subtotals that starts null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BelnoVik
{
  public class dkTaxTotal : IdkTaxTotal
  {
    public double               TaxAmountVal;
    public string               TaxAmountCurrency;

    public List<IdkTaxSubTotal> SubTotalList = null;

    public double GetTaxAmountVal()
    {
      return TaxAmountVal;
    }

    public string GetTaxAmountCurrency()
    {
      return TaxAmountCurrency;
    }

    /// <summary>
    /// A null list gives 0, so a loop over GetTaxSubtotalAt from 0 up to this count runs zero
    /// times.
    /// </summary>
    public int GetTaxSubtotalCount()
    {
      if (SubTotalList != null)
          return SubTotalList.Count();
      else
          return 0;
    }

    /// <summary>
    /// Returns null for a null list, a negative index, or an index at or past Count; otherwise it
    /// returns the stored entry.
    /// </summary>
    public IdkTaxSubTotal GetTaxSubtotalAt(int index)
    {   
        if ((SubTotalList != null) && (index >= 0)) {
      
            if (SubTotalList.Count > index)
                return SubTotalList[index];      
        }
         
        return null;
    }
  }
}
