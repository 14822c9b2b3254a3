/*
 * Reads the sample invoice, credit note and order through BelnoVik's static readers and checks the
 * values their getters return. Each reader returns a ResponseStatus as int and hands the document
 * out through an out parameter. The getters give text, doubles, booleans and counts, and dates as
 * epoch seconds in text, which FromEpoch turns into local time. Other tests check the messages
 * GetLastError reports, the empty results for absent parts and the log written by LogText. The
 * expected values depend on the exact content of the data files, and some tests first edit that
 * content, either in the parsed tree or by plain text replacement.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Xunit;
using static BelnoVik.BelnoVik;

namespace BelnoVik.Tests
{
    /// <summary>
    /// In one collection with JsonTests, so these tests never run alongside JsonTests' tests while
    /// the last error and the log file are shared.
    /// </summary>
    [Collection("BelnoVik")]
    public class ReaderTests
    {
        /// <summary>
        /// Files are read from a data folder under the test's base directory, so the data files
        /// must be copied to the build output.
        /// </summary>
        public static string Data(string name) => File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", name));

        /// <summary>
        /// AddSeconds on UnixEpoch gives UTC and ToLocalTime shifts it, so the expected dates are
        /// local times. DateTime equality compares ticks and ignores Kind, so an expected value
        /// with no Kind can equal the local result. An empty string, which absent dates give, makes
        /// double.Parse throw, so tests of absent dates compare the raw text instead.
        /// </summary>
        public static DateTime FromEpoch(string seconds) =>
            DateTime.UnixEpoch.AddSeconds(double.Parse(seconds, CultureInfo.CurrentCulture)).ToLocalTime();

        [Fact]
        public void GetInvoiceByXml_ReadsEveryPart()
        {
            // Every check below reads this one parsed inv; a status other than Success would leave
            // it with nothing to read.
            Assert.Equal((int)ResponseStatus.Success, GetInvoiceByXml(out IdkBDocsInvoice inv, Data("invoice.xml")));
            Assert.Equal("INV-2026-0042", inv.GetInvoiceID());
            Assert.Equal("2.1", inv.GetUBLVersionID());
            Assert.Equal("urn:fdc:peppol.eu:2017:poacc:billing:01:1.0", inv.GetProfile());
            // Only the issue date is cut to its day with .Date, so it may carry a time of day,
            // while the other dates must be exactly local midnight.
            Assert.Equal(new DateTime(2026, 3, 15), FromEpoch(inv.GetIssueDate()).Date);
            Assert.Equal(new DateTime(2026, 4, 14), FromEpoch(inv.GetInvoiceDueDate()));
            Assert.Equal(new DateTime(2026, 3, 14), FromEpoch(inv.GetTaxPointDate()));
            Assert.Equal(new DateTime(2026, 4, 30), FromEpoch(inv.GetFinDueDtPeppolBis3()));
            Assert.Equal(("ISK", "Takk fyrir viðskiptin", "REF-77", "PO-998", "4010"),
                (inv.GetCurrencyCode(), inv.GetNote(), inv.GetBuyerReference(), inv.GetOrderReferenceId(), inv.GetAccountingCost()));

            var supplier = inv.GetSupplier();
            Assert.Equal(("5405060120", "Seljandi ehf.", "0196", "ZZZ", "IS", "Jón Jónsson", "Jón", "SUP-ACC-5"),
                (supplier.GetId(), supplier.GetName(), supplier.GetEPIdSchemeId(), supplier.GetEPIdSchemeAgId(), supplier.GetCountry(),
                 supplier.GetContactName(), supplier.GetPersonFirstName(), supplier.GetCustAssignedAccId()));
            Assert.Equal(("12345", "IS:VSK", "VAT", "UN/ECE 5153"), (supplier.GetTaxScheme().GetCompTaxSchemeValue(),
                supplier.GetTaxScheme().GetCompTaxSchemeId(), supplier.GetTaxScheme().GetTaxSchemeValue(), supplier.GetTaxScheme().GetTaxSchemeId()));

            var customer = inv.GetAcCustomer();
            Assert.Equal(("4602070880", "IS:KT", "Kaupandi hf.", "Bakhús", "Akureyri", "600", "S-900"),
                (customer.GetCustIdValue(), customer.GetCustIdSchemeId(), customer.GetCustName(), customer.GetAdditionalStreetName(),
                 customer.GetCityName(), customer.GetPostalZone(), customer.GetSuppAssignedAccId()));

            var payee = inv.GetPayeeParty();
            Assert.Equal(("Innheimta ehf.", "6001694329", "IS:KT", "IS:FORM", "IS", "EHF"), (payee.GetPartyName(), payee.GetPartyIdValue(),
                payee.GetPartyIdSchemeId(), payee.GetCompanyLegalFormId(), payee.GetCompanyLegalFormAgId(), payee.GetCompanyLegalFormValue()));

            var location = inv.GetDeliveryInv().GetDeliveryLocation();
            Assert.Equal(new DateTime(2026, 3, 10), FromEpoch(inv.GetDeliveryInv().GetActualDeliveryDt()));
            Assert.Equal(("LOC-3", "Hafnarfjörður", "IS", "Vöruhús Kaupanda"),
                (location.GetId(), location.GetAddressCity(), location.GetCountryIdentificationCode(), location.GetDeliveryPartyName()));

            var means = inv.GetPaymentMeans();
            Assert.Equal(("31", "UNCL4461", "PAY-42", "0301-26-123456", "66", "0301"), (means.GetPayMeansCodeVal(), means.GetPayMeansCodeListId(),
                means.GetPaymentId(), means.GetPayeeFinancialAccId(), means.GetPayeeAccTypeCode(), means.GetFinInstBranchId()));
            Assert.Equal("Greiðist innan 30 daga", inv.GetPaymentTerms().GetNote());

            var allowance = inv.GetAllowanceChargeAt(0);
            // ChargeIndicator false marks an allowance. The multiplier 10 is a percent of the
            // base: 10% of 10000 = 1000.
            Assert.Equal((false, "95", "Magnafsláttur", 10d, 1000d, 10000d, "S"), (allowance.GetChargeIndicator(), allowance.GetChargeReasonCode(),
                allowance.GetChargeReason(), allowance.GetMultiplierFactNum(), allowance.GetAmount(), allowance.GetBaseAmount(), allowance.GetTaxCategory().GetIdValue()));

            var tax = inv.GetTaxTotalAt(0);
            // Two subtotals. The second is 11% of 1000 = 110.
            Assert.Equal((2245d, 2), (tax.GetTaxAmountVal(), tax.GetTaxSubtotalCount()));
            var category = tax.GetTaxSubtotalAt(0).GetTaxCategory();
            Assert.Equal(("S", "UNCL5305", 24d, "VAT", "VSK"), (category.GetIdValue(), category.GetIdSchemeId(), category.GetPercent(),
                category.GetTaxSchemeIdVal(), category.GetTaxSchemeIdName()));
            Assert.Equal((1000d, 110d, 11d), (tax.GetTaxSubtotalAt(1).GetTaxableAmount(), tax.GetTaxSubtotalAt(1).GetTaxAmount(),
                tax.GetTaxSubtotalAt(1).GetTaxCategory().GetPercent()));

            var total = inv.GetLegalMonTotal();
            // Payable is tax inclusive + rounding − prepaid = 12270 + 0.5 − 0 = 12270.5. Tax
            // exclusive 10000 matches the line total 11000 less the 1000 header allowance.
            Assert.Equal((11000d, 10000d, 12270d, 0d, 0.5d, 12270.5d, "ISK"), (total.GetLineExtAmount(), total.GetTaxExclAmount(),
                total.GetTaxInclAmount(), total.GetPrepaidAmount(), total.GetPayRoundAmount(), total.GetPayableAmount(), total.GetPayableAmountCurr()));

            Assert.Equal(2, inv.GetLineCount());
            var line = inv.GetLine(0);
            // The line amount is quantity × price per base quantity: 5 × 2000 / 1 = 10000. Its tax
            // of 2400 two lines below is 24% of that amount.
            Assert.Equal(("1", 5d, "HUR", 10000d, "Ráðgjöf", "B-RAD", "RAD-01", "S", 24d), (line.GetIdValue(), line.GetInvQuantity(),
                line.GetInvQuantityUnitCode(), line.GetLineExtentionAmount(), line.GetItemName(), line.GetBuyersItemId(), line.GetSellersItemId(),
                line.GetItemClassifiedTaxCat(), line.GetItemClassifiedTaxPercent()));
            // A line has its own allowances and charges, separate from the header's. This one is a
            // charge (true) of 500.
            Assert.Equal((true, 500d), (line.GetAllowanceChargeAt(0).GetChargeIndicator(), line.GetAllowanceChargeAt(0).GetAmount()));
            Assert.Equal((2400d, 10000d), (line.GetTaxTotalAt(0).GetTaxAmountVal(), line.GetTaxTotalAt(0).GetTaxSubtotalAt(0).GetTaxableAmount()));
            Assert.Equal((2000d, 1d, "HUR", 100d), (line.GetPrice().GetPriceAmount(), line.GetPrice().GetBaseQuantity(),
                line.GetPrice().GetBaseQuantityUC(), line.GetPrice().GetAllowanceChargeAt(0).GetAmount()));
            var item = line.GetItem();
            Assert.Equal(("Ráðgjöf í mars", "5690000000017", "IS", "VAT"), (item.GetDescription(), item.GetStandardItemId(),
                item.GetOriginCountry(), item.GetClassifiedTaxCatSchemeId()));
            Assert.Equal(("Ráðgjafi", "Anna"), (item.GetAdditionalItemPropertyAt(0).GetName(), item.GetAdditionalItemPropertyAt(0).GetValue()));
            var instance = item.GetItemInstanceAt(0);
            Assert.Equal(("SN-1001", "L-77", "LOT", "9"), (instance.GetSerialIdVal(), instance.GetLotIdVal(), instance.GetLotIdSchemeId(),
                instance.GetLotIdSchemeAgencyId()));
            // The second line is checked only for its unit code, which differs from the first
            // line's.
            Assert.Equal("C62", inv.GetLine(1).GetInvQuantityUnitCode());

            // The "eindagi" reference gives the final due date and is not listed.
            Assert.Equal(2, inv.GetAdditionalRefCount());
            var external = inv.GetAdditionalDocRefAt(0);
            // The first reference links out and embeds nothing, so its two Has flags differ.
            Assert.Equal((true, false, "https://example.com/timesheet.pdf", "TS-1", "ABT", "130"), (external.GetHasExternalRef(),
                external.GetHasEmbeddedDoc(), external.GetRefDocURI(), external.GetDocId(), external.GetDocIdSchemeID(), external.GetDocumentTypeCode()));
            var embedded = inv.GetAdditionalDocRefAt(1);
            // GetEmbDocValue gives the bytes decoded from the element's base64 text, and UTF-8
            // turns them back into a string for the comparison.
            Assert.Equal((true, "skyring.txt", "text/plain", "Halló heimur"), (embedded.GetHasEmbeddedDoc(), embedded.GetEmbDocFilename(),
                embedded.GetEmbDocMimeCode(), Encoding.UTF8.GetString(embedded.GetEmbDocValue())));
        }

        [Fact]
        public void GetCreditNoteByXml_ReadsEveryPart()
        {
            Assert.Equal((int)ResponseStatus.Success, GetCreditNoteByXml(out IdkBDocsCreditNote cn, Data("creditnote.xml")));
            Assert.Equal(("CN-17", "2.1", "6f1c8a0e-1111-4c2b-9d3e-000000000017", "EUR", "PO-1001", "RET-5", "Bakfærsla vegna skila"),
                (cn.GetCreditNoteId(), cn.GetUBLVersionId(), cn.GetUUID(), cn.GetCurrencyCode(), cn.GetOrderReferenceId(), cn.GetBuyerReference(), cn.GetNote()));
            // This issue date keeps its time of day, so it is compared without .Date.
            Assert.Equal(new DateTime(2026, 5, 2, 8, 15, 0), FromEpoch(cn.GetIssueDate()));
            Assert.Equal(("Seljandi ehf.", "12345", "SUP-ACC-5"), (cn.GetSupplier().GetName(), cn.GetSupplier().GetTaxScheme().GetCompTaxSchemeValue(),
                cn.GetSupplier().GetCustAssignedAccId()));
            // GetCountry gives the country's name when there is one.
            // Readers_TakeUsualPartsWithoutTheirOptionalChildren shows it falling back to the code
            // IS.
            Assert.Equal(("Kaupandi hf.", "Ísland"), (cn.GetAcCustomer().GetCustName(), cn.GetAcCustomer().GetCountry()));
            Assert.Equal("Hafnarfjörður", cn.GetDeliveryInv().GetDeliveryLocation().GetAddressCity());
            Assert.Equal((1, true, 5d), (cn.GetAllowanceChargeCount(), cn.GetAllowanceChargeAt(0).GetChargeIndicator(), cn.GetAllowanceChargeAt(0).GetAmount()));
            // The total 26.4 includes the second subtotal's 2.2.
            Assert.Equal((26.4d, 2.2d), (cn.GetTaxTotalAt(0).GetTaxAmountVal(), cn.GetTaxTotalAt(0).GetTaxSubtotalAt(1).GetTaxAmount()));
            // Payable equals tax exclusive + tax: 125 + 26.4 = 151.4.
            Assert.Equal((125d, 151.4d), (cn.GetLegalMonTotal().GetTaxExclAmount(), cn.GetLegalMonTotal().GetPayableAmount()));
            Assert.Equal(("rma.txt", "Skil"), (cn.GetAdditionalDocRefAt(0).GetEmbDocFilename(), Encoding.UTF8.GetString(cn.GetAdditionalDocRefAt(0).GetEmbDocValue())));

            Assert.Equal(2, cn.GetLineCount());
            var line = cn.GetLine(0);
            // A credit note line uses credited quantity instead of invoiced quantity: 4 × 25 =
            // 100, with a line tax of 24, which is 24% of 100.
            Assert.Equal(("1", "Skilað óopnað", 4d, "EA", 100d, "EUR"), (line.GetLineId(), line.GetNote(), line.GetCredQuantityVal(),
                line.GetCredQuantityUnitCode(), line.GetLineExtAmountVal(), line.GetLineExtAmountCurrId()));
            Assert.Equal(new DateTime(2026, 4, 30), FromEpoch(line.GetTaxPointDate()));
            Assert.Equal((10d, 24d, 25d, 2.5d), (line.GetAllowanceChargeAt(0).GetAmount(), line.GetTaxTotalAt(0).GetTaxAmountVal(),
                line.GetPrice().GetPriceAmount(), line.GetPrice().GetAllowanceChargeAt(0).GetAmount()));
            var item = line.GetItem();
            Assert.Equal(("Heyrnartól", "Heyrnartól, svört", "HT-9", "5690000000024", "DE", "S", 24d, "VAT"), (item.GetName(), item.GetDescription(),
                item.GetSellersItemId(), item.GetStandardItemId(), item.GetOriginCountry(), item.GetClassifiedTaxCatId(), item.GetClassifiedTaxCatPercent(),
                item.GetClassifiedTaxCatSchemeId()));
            Assert.Equal(("Litur", "Svartur", "SN-HT-1", "L-12"), (item.GetAdditionalItemPropertyAt(0).GetName(), item.GetAdditionalItemPropertyAt(0).GetValue(),
                item.GetItemInstanceAt(0).GetSerialIdVal(), item.GetItemInstanceAt(0).GetLotIdVal()));
            // The second line is taxed at 11%, matching the rate of the second tax subtotal.
            Assert.Equal(("Handbók", 11d), (cn.GetLine(1).GetItem().GetName(), cn.GetLine(1).GetItem().GetClassifiedTaxCatPercent()));
        }

        [Fact]
        public void GetOrderByXml_ReadsHeaderPartiesDeliveryAndLines()
        {
            Assert.Equal((int)ResponseStatus.Success, GetOrderByXml(out IdkBDocsOrder order, Data("order.xml")));
            Assert.Equal(("ORD-555", "2.1", "ISK", "Afhending á bakvið"), (order.GetOrderId(), order.GetUBLVersionID(), order.GetCurrencyCode(), order.GetOrderNote()));
            // The order's issue date carries a time of day and is compared with it.
            Assert.Equal(new DateTime(2026, 6, 1, 14, 0, 0), FromEpoch(order.GetIssueDate()));
            var buyer = order.GetBuyer();
            Assert.Equal(("4602070880", "IS:KT", "Kaupandi hf.", "Hafnarstræti 5", "600", "IS", "Innkaup", "GLN", " Sigríður Pálsdóttir"),
                (buyer.GetId(), buyer.GetIdSchemeId(), buyer.GetName(), buyer.GetAddress(), buyer.GetPostalCode(), buyer.GetCountryCode(),
                 buyer.GetDepartment(), buyer.GetPostalAddressSchemeId(), buyer.GetPersonName()));
            Assert.Equal(("5405060120", "Seljandi ehf.", "5405060120"), (order.GetSeller().GetId(), order.GetSeller().GetName(), order.GetSeller().GetEndpointId()));
            Assert.Equal((new DateTime(2026, 6, 10), new DateTime(2026, 6, 12)),
                (FromEpoch(order.GetDelivery().GetReqDelPerStartDt()), FromEpoch(order.GetDelivery().GetReqDelPerEndDt())));
            Assert.Equal(2, order.GetOrderLineCount());
            var line = order.GetOrderLine(0);
            // 10 × 2500 = 25000, and the tax of 6000 is 24% of that.
            Assert.Equal(("1", 10d, "EA", 25000d, 6000d, 2500d, "Pappír", "Pappír A4, 500 blöð", "PAP-A4", "5690000000031"),
                (line.GetId(), line.GetQuantity(), line.GetQuantityUnitCode(), line.GetExtentionAmount(), line.GetTotalTaxAmount(), line.GetPriceAmount(),
                 line.GetItemName(), line.GetItemDesc(), line.GetSellerItemId(), line.GetStandardItemId()));
            Assert.Equal(("Penni", 1500d), (order.GetOrderLine(1).GetItemName(), order.GetOrderLine(1).GetExtentionAmount()));
        }

        [Fact]
        public void GetLastError_TellsWhyACallFailed()
        {
            // Truncated XML makes the reader return UexpectedError with a null invoice. The last
            // error then names the composer step that failed.
            Assert.Equal((int)ResponseStatus.UexpectedError, GetInvoiceByXml(out IdkBDocsInvoice inv, "<Invoice><cbc:ID>"));
            Assert.Null(inv);
            GetLastError(out string error);
            Assert.StartsWith("Error ebComposer error in Invoice SetDocument:", error);

            // Well-formed XML of another document type also fails, with an error saying it is not
            // an Invoice.
            Assert.Equal((int)ResponseStatus.UexpectedError, GetInvoiceByXml(out inv, Data("order.xml")));
            GetLastError(out error);
            Assert.Contains("not a UBL 2.1 Invoice", error);

            // The credit note and order readers fail in the same way and also set their out values
            // to null.
            Assert.Equal((int)ResponseStatus.UexpectedError, GetCreditNoteByXml(out IdkBDocsCreditNote cn, Data("invoice.xml")));
            Assert.Null(cn);
            Assert.Equal((int)ResponseStatus.UexpectedError, GetOrderByXml(out IdkBDocsOrder order, "not xml"));
            Assert.Null(order);

            // A successful call replaces the last error with this fixed text. GetLastError
            // therefore reports only the most recent call and must be read right after the call
            // that failed.
            GetInvoiceByXml(out inv, Data("invoice.xml"));
            GetLastError(out error);
            Assert.Equal("no exception raised", error);
        }

        [Fact]
        public void GetInvoiceByXml_MissingOptionalPartsReadAsEmpty()
        {
            // Parts are removed from the parsed tree by local name: first top-level children, then
            // Item, Price and PartyTaxScheme at any depth.
            var doc = XDocument.Parse(Data("invoice.xml"));
            foreach (var name in new[] { "PayeeParty", "Delivery", "PaymentMeans", "PaymentTerms", "AllowanceCharge", "AdditionalDocumentReference", "DueDate", "Note" })
                doc.Root.Elements().Where(e => e.Name.LocalName == name).Remove();
            doc.Root.Descendants().Where(e => e.Name.LocalName is "Item" or "Price" or "PartyTaxScheme").Remove();

            // Absent aggregates give null, absent repeated parts a count of 0, and absent text and
            // dates an empty string rather than an epoch value.
            Assert.Equal((int)ResponseStatus.Success, GetInvoiceByXml(out IdkBDocsInvoice inv, doc.ToString()));
            Assert.Null(inv.GetPayeeParty());
            Assert.Null(inv.GetDeliveryInv());
            Assert.Null(inv.GetPaymentMeans());
            Assert.Equal((0, 0, "", ""), (inv.GetAllowanceChargeCount(), inv.GetAdditionalRefCount(), inv.GetInvoiceDueDate(), inv.GetNote()));
            Assert.Null(inv.GetSupplier().GetTaxScheme());
            Assert.Null(inv.GetLine(0).GetItem());
            Assert.Null(inv.GetLine(0).GetPrice());
            // The line's own amount still reads after its Item and Price are gone.
            Assert.Equal(10000d, inv.GetLine(0).GetLineExtentionAmount());
        }

        [Fact]
        public void Readers_TakeUsualPartsWithoutTheirOptionalChildren()
        {
            // string.Replace works on the raw file text and removes every match. If the data
            // file's formatting changes, a pattern matches nothing and its part stays in place.
            // Each removal should leave one getter below empty, except the country, which falls
            // back to its code IS.
            string invoice = Data("invoice.xml").Replace("<cbc:CompanyID>5405060120</cbc:CompanyID>", "")
                .Replace("<cbc:Name>Ísland</cbc:Name>", "").Replace("<cbc:ActualDeliveryDate>2026-03-10</cbc:ActualDeliveryDate>", "")
                .Replace("<cbc:PaymentDueDate>2026-04-14</cbc:PaymentDueDate>", "");
            Assert.Equal((int)ResponseStatus.Success, GetInvoiceByXml(out IdkBDocsInvoice inv, invoice));
            Assert.Equal(("", "IS", "", ""), (inv.GetSupplier().GetLegalCompanyId(), inv.GetAcCustomer().GetCountry(),
                inv.GetDeliveryInv().GetActualDeliveryDt(), inv.GetPaymentMeans().GetPayDueDate()));

            // The credit note swaps parts rather than only removing them. A RegistrationName takes
            // CompanyID's place, the country keeps only its code, and a Person with just a
            // FamilyName makes the first name read as empty.
            string creditNote = Data("creditnote.xml").Replace("<cbc:CompanyID>5405060120</cbc:CompanyID>", "<cbc:RegistrationName>Seljandi ehf.</cbc:RegistrationName>")
                .Replace("<cbc:Name>Ísland</cbc:Name>", "<cbc:IdentificationCode>IS</cbc:IdentificationCode>")
                .Replace("<cbc:ActualDeliveryDate>2026-04-28</cbc:ActualDeliveryDate>", "")
                .Replace("<cac:PartyName><cbc:Name>Seljandi ehf.</cbc:Name></cac:PartyName>", "<cac:PartyName><cbc:Name>Seljandi ehf.</cbc:Name></cac:PartyName><cac:Person><cbc:FamilyName>Jónsson</cbc:FamilyName></cac:Person>");
            Assert.Equal((int)ResponseStatus.Success, GetCreditNoteByXml(out IdkBDocsCreditNote cn, creditNote));
            Assert.Equal(("", "IS", "", ""), (cn.GetSupplier().GetLegalCompanyId(), cn.GetAcCustomer().GetCountry(), cn.GetDeliveryInv().GetActualDeliveryDt(),
                cn.GetSupplier().GetPersonFirstName()));
        }

        [Fact]
        public void LogText_AppendsLinesToBelnovikLog()
        {
            // The log lives beside the assembly that holds BelnoVik, not in the working directory.
            // Deleting it first, which does nothing if it is absent, lets the test expect exactly
            // the two lines it writes.
            string log = Path.Combine(Path.GetDirectoryName(typeof(BelnoVik).Assembly.Location), "belnovik.log");
            File.Delete(log);
            LogText("fyrsta lína");
            LogText("önnur lína");
            // Each LogText call appends one line, in call order.
            Assert.Equal(new[] { "fyrsta lína", "önnur lína" }, File.ReadAllLines(log));
        }
    }
}
