/*
 * Holds one tax subtotal: a taxable amount and a tax amount, each with a currency, and the tax
 * category they apply to. Getters return the fields unchanged, and the category is null until it
 * is assigned.
 */
namespace BelnoVik
{
  public class dkTaxSubTotal : IdkTaxSubTotal
  {
    public IdkTaxCategory TaxCategory = null;

    public double         TaxableAmount;
    public string         TaxableAmountCurrency;
    public double         TaxAmount;
    public string         TaxAmountCurrency;

    public int            TaxCategoryCount;

    public double GetTaxableAmount()
    {
      return TaxableAmount;
    }

    public string GetTaxableAmountCurrency()
    {
      return TaxableAmountCurrency;
    }

    public double GetTaxAmount()
    {
      return TaxAmount;
    }

    public string GetTaxAmountCurrency()
    {
      return TaxAmountCurrency;
    }

    public IdkTaxCategory GetTaxCategory()
    {
      return TaxCategory;
    }
  }
}
