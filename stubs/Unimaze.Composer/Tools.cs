// Replacement of the UBL composer library (see UblNode.cs): building and checking documents.
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Unimaze.Composer.Tools.Constants;
using Unimaze.Composer.Tools.Enumerations;
using Unimaze.Composer.Tools.Structures;
using Unimaze.Composer.Tools.Utils;
using Unimaze.Composer.Ubl21;
using Unimaze.Composer.Ubl21.Interfaces;
using Unimaze.Composer.Ubl21.Utils;

namespace Unimaze.Composer.Tools.Constants
{
    public static class UblNamespaces
    {
        public static readonly XNamespace Cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
        public static readonly XNamespace Cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";
        public static XNamespace Document(string rootName) => "urn:oasis:names:specification:ubl:schema:xsd:" + rootName + "-2";
    }
}

namespace Unimaze.Composer.Tools.Enumerations
{
    // UBL tax category codes (UNCL 5305): Standard is S.
    public enum TaxCategoryType { ZeroRated = 0, Standard = 1, Exempt = 2, ReverseCharge = 3 }
}

namespace Unimaze.Composer.Tools.Structures
{
    public class UnitOfMeasure
    {
        public string Code { get; }
        public UnitOfMeasure(string code) { Code = code; }
    }
}

namespace Unimaze.Composer.Tools.Utils
{
    // Writes UBL elements: cbc:Name for a value, cac:Name for an aggregate.
    public static class Ubl
    {
        public static XElement Cbc(string name, object value, params object[] attributes) =>
            new XElement(UblNamespaces.Cbc + name, attributes, Format(value));

        public static XElement Cac(string name, params object[] content) => new XElement(UblNamespaces.Cac + name, content);

        public static XElement Amount(string name, decimal value, string currency) => Cbc(name, value, new XAttribute("currencyID", currency));

        public static string TaxCode(TaxCategoryType type) => type switch
        {
            TaxCategoryType.Standard => "S", TaxCategoryType.Exempt => "E", TaxCategoryType.ReverseCharge => "AE", _ => "Z"
        };

        static string Format(object value) => value switch
        {
            DateTime d => d.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
            decimal m => m.ToString("0.00##", CultureInfo.InvariantCulture),
            _ => Convert.ToString(value, CultureInfo.InvariantCulture)
        };
    }
}

namespace Unimaze.Composer.Tools
{
    public static class Billing
    {
        public static InvoiceCreator CreateInvoice(Invoice invoice, string profileId) => new InvoiceCreator(invoice, profileId);

        // Checks that the order has what an order needs; fails naming what is missing.
        public static OrderParser ParseOrder(Order order)
        {
            if (order?.Root == null) throw new ArgumentException("The order has no document.");
            var missing = new[] { "ID", "BuyerCustomerParty", "SellerSupplierParty", "OrderLine" }
                .Where(name => !UblNode.Children(order.Root, name).Any()).ToList();
            if (missing.Count > 0) throw new ArgumentException("The order lacks " + string.Join(", ", missing) + ".");
            return new OrderParser();
        }
    }

    // What ParseOrder gives for an order that has what an order needs.
    public class OrderParser { }

    public class InvoiceCreator
    {
        readonly Invoice _invoice;
        string _currency = "";
        XElement Root => _invoice.Root;

        public InvoiceCreator(Invoice invoice, string profileId)
        {
            _invoice = invoice;
            invoice.Create();
            Root.Add(Ubl.Cbc("UBLVersionID", "2.1"), Ubl.Cbc("ProfileID", profileId));
        }

        public void SetHeader(string id, DateTime issueDate, string currency)
        {
            _currency = currency;
            Root.Add(Ubl.Cbc("ID", id), Ubl.Cbc("IssueDate", issueDate), Ubl.Cbc("DocumentCurrencyCode", currency));
        }

        XElement CustomerParty()
        {
            var customer = Root.Element(UblNamespaces.Cac + "AccountingCustomerParty");
            if (customer == null) Root.Add(customer = Ubl.Cac("AccountingCustomerParty", Ubl.Cac("Party")));
            return customer.Element(UblNamespaces.Cac + "Party");
        }

        public void AddCustomerLegalEntity(string schemeId, string companyId, string registrationName) =>
            CustomerParty().Add(Ubl.Cac("PartyLegalEntity",
                string.IsNullOrEmpty(registrationName) ? null : Ubl.Cbc("RegistrationName", registrationName),
                string.IsNullOrEmpty(companyId) ? null : Ubl.Cbc("CompanyID", companyId, new XAttribute("schemeID", schemeId))));

        public void SetCustomerInfo(string name, string streetName, string buildingNumber, string cityName, string postalZone,
            string countryCode, string contactName, string telephone, string email)
        {
            XElement Text(string element, string value) => string.IsNullOrEmpty(value) ? null : Ubl.Cbc(element, value);
            var party = CustomerParty();
            party.AddFirst(string.IsNullOrEmpty(name) ? null : Ubl.Cac("PartyName", Ubl.Cbc("Name", name)), Ubl.Cac("PostalAddress", Text("StreetName", streetName), Text("BuildingNumber", buildingNumber), Text("CityName", cityName),
                Text("PostalZone", postalZone), string.IsNullOrEmpty(countryCode) ? null : Ubl.Cac("Country", Ubl.Cbc("IdentificationCode", countryCode))));
            if (!string.IsNullOrEmpty(contactName + telephone + email))
                party.Add(Ubl.Cac("Contact", Text("Name", contactName), Text("Telephone", telephone), Text("ElectronicMail", email)));
        }

        public IInvoiceLine AddLine(string itemId, string description, decimal quantity, UnitOfMeasure unit, decimal price)
        {
            var line = Ubl.Cac("InvoiceLine",
                Ubl.Cbc("ID", Root.Elements(UblNamespaces.Cac + "InvoiceLine").Count() + 1),
                Ubl.Cbc("InvoicedQuantity", quantity, new XAttribute("unitCode", unit.Code)),
                Ubl.Amount("LineExtensionAmount", quantity * price, _currency),
                Ubl.Cac("Item", Ubl.Cbc("Name", description), Ubl.Cac("SellersItemIdentification", Ubl.Cbc("ID", itemId))),
                Ubl.Cac("Price", Ubl.Amount("PriceAmount", price, _currency)));
            Root.Add(line);
            return UblNode.Wrap<IInvoiceLine>(line);
        }

        // The line's tax, from its unit price without and with tax, at the rate and category given.
        public void SetTaxSummary(IInvoiceLine line, decimal priceWithoutTax, decimal priceWithTax, decimal percent, TaxCategoryType category)
        {
            var element = UblNode.ElementOf(line);
            decimal quantity = line.InvoicedQuantity.Value;
            decimal taxable = line.LineExtensionAmount.Value;
            decimal tax = Math.Round(quantity * (priceWithTax - priceWithoutTax), 2);
            var taxCategory = Ubl.Cac("TaxCategory", Ubl.Cbc("ID", Ubl.TaxCode(category)), Ubl.Cbc("Percent", percent),
                Ubl.Cac("TaxScheme", Ubl.Cbc("ID", "VAT")));
            element.Element(UblNamespaces.Cbc + "LineExtensionAmount").AddAfterSelf(Ubl.Cac("TaxTotal", Ubl.Amount("TaxAmount", tax, _currency),
                Ubl.Cac("TaxSubtotal", Ubl.Amount("TaxableAmount", taxable, _currency), Ubl.Amount("TaxAmount", tax, _currency), taxCategory)));
            element.Element(UblNamespaces.Cac + "Item").Add(new XElement(taxCategory) { Name = UblNamespaces.Cac + "ClassifiedTaxCategory" });
        }

        // The document's tax total, per category and rate, and its legal monetary total, summed from the lines;
        // the difference between the stated total and the computed one is the payable rounding amount.
        public void CalculateTotals(decimal prepaidAmount, decimal statedTotal)
        {
            var lines = _invoice.InvoiceLineList;
            var subtotals = lines.SelectMany(l => l.TaxTotalList).SelectMany(t => t.TaxSubtotalList)
                .GroupBy(s => (s.TaxCategory.ID.Value, s.TaxCategory.Percent))
                .Select(g => Ubl.Cac("TaxSubtotal", Ubl.Amount("TaxableAmount", g.Sum(s => s.TaxableAmount.Value), _currency),
                    Ubl.Amount("TaxAmount", g.Sum(s => s.TaxAmount.Value), _currency), new XElement(UblNode.ElementOf(g.First().TaxCategory))))
                .ToList();
            decimal lineTotal = lines.Sum(l => l.LineExtensionAmount.Value);
            decimal taxTotal = lines.SelectMany(l => l.TaxTotalList).Sum(t => t.TaxAmount.Value);
            decimal rounding = statedTotal - (lineTotal + taxTotal);
            var firstLine = Root.Element(UblNamespaces.Cac + "InvoiceLine");
            var totals = new[]
            {
                Ubl.Cac("TaxTotal", Ubl.Amount("TaxAmount", taxTotal, _currency), subtotals),
                Ubl.Cac("LegalMonetaryTotal",
                    Ubl.Amount("LineExtensionAmount", lineTotal, _currency),
                    Ubl.Amount("TaxExclusiveAmount", lineTotal, _currency),
                    Ubl.Amount("TaxInclusiveAmount", lineTotal + taxTotal, _currency),
                    Ubl.Amount("PrepaidAmount", prepaidAmount, _currency),
                    Ubl.Amount("PayableRoundingAmount", rounding, _currency),
                    Ubl.Amount("PayableAmount", lineTotal + taxTotal + rounding - prepaidAmount, _currency))
            };
            if (firstLine != null) firstLine.AddBeforeSelf(totals); else Root.Add(totals);
        }
    }
}
