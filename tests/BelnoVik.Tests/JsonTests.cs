/*
 * Tests the JSON paths of BelnoVik. A sales record in JSON becomes a UBL invoice, which
 * GetInvoiceByXml then reads back. The same record becomes a SalesOrder through TALDATECConverter
 * or SalesOrderConverter. An order in XML becomes an object, JSON or XML text through
 * SalesOrderHelper. Test files come from ReaderTests.Data, and dates are compared through
 * ReaderTests.FromEpoch. Failures are expected as plain Exception objects whose message starts
 * with a prefix naming the step that failed.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using static BelnoVik.BelnoVik;
using static BelnoVik.Tests.ReaderTests;

namespace BelnoVik.Tests
{
    /// <summary>
    /// Shares one xUnit collection with ReaderTests, so no test of either class runs in parallel
    /// with another. BelnoVik's static calls keep a last error that later calls overwrite, and this
    /// class opens a file at a fixed path.
    /// </summary>
    [Collection("BelnoVik")]
    public class JsonTests
    {
        [Fact]
        public void GetInvoiceFromJson_MakesAnInvoiceThatReadsBack()
        {
            // xml is declared outside the using statement because the stream, and its exclusive
            // hold on the file, ends as soon as GetInvoiceFromJson returns. The folder must
            // already exist, since OpenOrCreate creates the file but not its folder.
            string xml;
            // The JSON copy is left out while another request holds the file.
            using (new FileStream(@"c:\tmp\jsonTest.json", FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None))
                xml = new JsonMapper().GetInvoiceFromJson(Data("salesrecord.json"), "urn:profile:01");
            // The generated XML goes through the ordinary invoice reader, so every getter below
            // checks what the mapper wrote, not the JSON itself.
            Assert.Equal((int)ResponseStatus.Success, GetInvoiceByXml(out IdkBDocsInvoice inv, xml));
            Assert.Equal(("31415", "urn:profile:01", "ISK", "4602070880", "country code"), (inv.GetInvoiceID(), inv.GetProfile(), inv.GetCurrencyCode(),
                inv.GetAcCustomer().GetCustName(), inv.GetAcCustomer().GetCountry()));
            Assert.Equal(new DateTime(2026, 6, 15), FromEpoch(inv.GetIssueDate()));
            // Each line's amount is quantity × price, and its tax is quantity × (price with tax −
            // price without tax), rounded to two places. For Kaffi that is 2 × 500 = 1000 and 2 ×
            // (625 − 500) = 250, where 625 is the UnitPriceWithTax read in the next test.
            Assert.Equal(new[] { ("Kaffi", 2d, 500d, 1000d, 250d), ("Te", 3d, 400d, 1200d, 300d), ("Bolli", 1d, 2200d, 2200d, 506d) },
                Enumerable.Range(0, inv.GetLineCount()).Select(inv.GetLine).Select(l => (l.GetItemName(), l.GetInvQuantity(), l.GetPrice().GetPriceAmount(),
                    l.GetLineExtentionAmount(), l.GetTaxTotalAt(0).GetTaxAmountVal())));
            Assert.Equal(("MON", "KAF-01", "S", 25d), (inv.GetLine(0).GetInvQuantityUnitCode(), inv.GetLine(0).GetSellersItemId(),
                inv.GetLine(0).GetItemClassifiedTaxCat(), inv.GetLine(0).GetItemClassifiedTaxPercent()));
            // 1056 is 250 + 300 + 506. A taxable amount of 4400 in the first subtotal means all
            // three lines fall into one category-and-percent group, because CalculateTotals sums
            // one subtotal per such pair.
            Assert.Equal((1056d, 4400d), (inv.GetTaxTotalAt(0).GetTaxAmountVal(), inv.GetTaxTotalAt(0).GetTaxSubtotalAt(0).GetTaxableAmount()));
            var total = inv.GetLegalMonTotal();
            // A rounding amount of 0 means the stated total given to CalculateTotals equals 4400 +
            // 1056 = 5456, which is the record's TotalAmountWithTax checked below. Payable is then
            // 5456 + 0 − 0 prepaid.
            Assert.Equal((4400d, 5456d, 0d, 5456d), (total.GetLineExtAmount(), total.GetTaxInclAmount(), total.GetPayRoundAmount(), total.GetPayableAmount()));
        }

        [Fact]
        public void ConvertJsonToSalesOrder_ReadsHeaderAndLines_MissingKeyFails()
        {
            var order = TALDATECConverter.ConvertJsonToSalesOrder(Data("salesrecord.json"));
            // InvoiceDate stays the long number from the record and is not turned into a date. The
            // amount must come out as decimal for the tuple to be equal.
            Assert.Equal((7001, 31415, "Anna", 1781481600000L, 5456m, 9), (order.RecordId, order.InvoiceId, order.SalesPerson, order.InvoiceDate,
                order.TotalAmountWithTax, order.ClosingNumber));
            Assert.Equal(new[] { "KAF-01", "TE-02", "BOL-03" }, order.SalesOrderLines.Select(l => l.ItemCode));
            Assert.Equal(625m, order.SalesOrderLines[0].UnitPriceWithTax);
            // A record without a SalesOrderPayments key gives null, not an empty list; the next
            // test adds the key.
            Assert.Null(order.SalesOrderPayments);

            var record = JObject.Parse(Data("salesrecord.json"));
            // Without TillNumber the converter must throw. Assert.Throws<Exception> passes only
            // for exactly Exception, not a subclass, so the converter's failure must arrive as a
            // plain Exception.
            record.Remove("TillNumber");
            var missing = Assert.Throws<Exception>(() => TALDATECConverter.ConvertJsonToSalesOrder(record.ToString()));
            Assert.StartsWith("Villa í að converta: ", missing.Message);

            // Truncated JSON already fails while being deserialized, and that failure carries a
            // different prefix from the missing-key failure above.
            var malformed = Assert.Throws<Exception>(() => new JsonMapper().GetInvoiceFromJson("{\"RecordId\": ", "p"));
            Assert.StartsWith("Villa í deserialize: ", malformed.Message);
        }

        [Fact]
        public void SalesOrderConverter_ReadsHeaderLinesAndPayments()
        {
            var record = JObject.Parse(Data("salesrecord.json"));
            // The two payments add up to 5000 + 456 = 5456, the record's TotalAmountWithTax.
            record["SalesOrderPayments"] = JArray.Parse("[{\"PaymentId\": 1, \"Amount\": 5000.0, \"CurrencyCode\": \"ISK\"}, {\"PaymentId\": 2, \"Amount\": 456.0, \"CurrencyCode\": \"ISK\"}]");

            // SalesOrderConverter is given to Json.NET directly, so this reads the record without
            // going through TALDATECConverter.
            var order = JsonConvert.DeserializeObject<SalesOrder>(record.ToString(), new SalesOrderConverter());
            Assert.Equal((7001, 31415, 5456m), (order.RecordId, order.InvoiceId, order.TotalAmountWithTax));
            Assert.Equal(new[] { "Kaffi", "Te", "Bolli" }, order.SalesOrderLines.Select(l => l.ItemDescription));
            // Payment amounts come out as double, unlike the decimal header total.
            Assert.Equal(new[] { (1, 5000d, "ISK"), (2, 456d, "ISK") }, order.SalesOrderPayments.Select(p => (p.PaymentId, p.Amount, p.CurrencyCode)));
        }

        [Fact]
        public void ConvertOrderToJson_GivesTheOrderAsJson_RefusedOrderFails()
        {
            var order = new SalesOrderHelper().GetOrderFromXML(Data("order.xml"));
            // The JSON keeps the XML prefixes in its keys. The two OrderLine elements come out as
            // an array, so index 0 picks the first line.
            var json = JObject.Parse(TALDATECConverter.ConvertOrderToJson(order));
            Assert.Equal("ORD-555", (string)json["Order"]["cbc:ID"]);
            Assert.Equal("Pappír", (string)json["Order"]["cac:OrderLine"][0]["cac:LineItem"]["cac:Item"]["cbc:Name"]);

            var doc = XDocument.Parse(Data("order.xml"));
            // Only SellerSupplierParty is removed, so the message names just that part. The text
            // after the prefix is the one Billing.ParseOrder builds from the names it finds
            // missing.
            doc.Root.Elements().Where(e => e.Name.LocalName == "SellerSupplierParty").Remove();
            var refused = Assert.Throws<Exception>(() => new SalesOrderHelper().GetJsonFromXML(doc.ToString()));
            Assert.Equal("Villa í ConvertOrderToJson: The order lacks SellerSupplierParty.", refused.Message);
        }

        [Fact]
        public void SalesOrderHelper_GivesOrderTextAndJson()
        {
            var helper = new SalesOrderHelper();
            Assert.Equal("ORD-555", helper.GetOrderFromXML(Data("order.xml")).ID.Value);
            // The parsed XML text is searched by local name, so the check holds whatever namespace
            // the ID element carries.
            Assert.Equal("ORD-555", XDocument.Parse(helper.GetParsedXmlStringFromXml(Data("order.xml"))).Root.Elements().First(e => e.Name.LocalName == "ID").Value);
            // Contains matches literal text, so it expects the cbc prefix and no attributes on the
            // written Name element.
            Assert.Contains("<cbc:Name>Penni</cbc:Name>", helper.GetXmlFromOrder(helper.GetOrderFromXML(Data("order.xml"))));
            Assert.Equal("Kaupandi hf.", (string)JObject.Parse(helper.GetJsonFromXML(Data("order.xml")))["Order"]["cac:BuyerCustomerParty"]["cac:Party"]["cac:PartyName"]["cbc:Name"]);
        }
    }
}
