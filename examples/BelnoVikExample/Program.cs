// Reads a UBL document through BelnoVik's static calls, as the host program does, and prints its main values.
// Usage: dotnet run --project examples/BelnoVikExample -- invoice|creditnote|order FILE
//        dotnet run --project examples/BelnoVikExample -- json FILE   (a sales record into the text of a UBL invoice)
using System;
using System.IO;
using BelnoVik;
using static BelnoVik.BelnoVik;

// Both the kind and the file path are required; with fewer than two arguments the program prints
// usage and exits with 1 before any file is read.
if (args.Length < 2)
{
    Console.WriteLine("Usage: BelnoVikExample invoice|creditnote|order|json FILE");
    return 1;
}
// The whole file is read as one string and handed unchanged to whichever parser the kind selects.
string text = File.ReadAllText(args[1]);
// Date reads a string of seconds since the Unix epoch, drops any fraction through the long cast
// and formats it at offset zero, so "86400" prints as 1970-01-02 00:00; null, empty or non-numeric
// input prints as empty text.
string Date(string epoch) => double.TryParse(epoch, out double s) ? DateTimeOffset.FromUnixTimeSeconds((long)s).ToString("yyyy-MM-dd HH:mm") : "";
// Every case that reaches the status check assigns status; the json and unknown kinds return
// before it.
int status;
switch (args[0])
{
    case "invoice":
        // A null document skips the printing but still leaves through the status check below, so a
        // failed parse is reported there.
        status = GetInvoiceByXml(out IdkBDocsInvoice inv, text);
        if (inv == null) break;
        // Issue and due dates come back as epoch-second strings, which is why each one goes
        // through Date.
        Console.WriteLine($"Invoice {inv.GetInvoiceID()}  issued {Date(inv.GetIssueDate())}  due {Date(inv.GetInvoiceDueDate())}  final due {Date(inv.GetFinDueDtPeppolBis3())}  {inv.GetCurrencyCode()}");
        // The null-conditional chains print empty text for any party or scheme absent from the
        // document instead of throwing.
        Console.WriteLine($"Supplier: {inv.GetSupplier()?.GetName()} ({inv.GetSupplier()?.GetId()}), VAT {inv.GetSupplier()?.GetTaxScheme()?.GetCompTaxSchemeValue()}");
        Console.WriteLine($"Customer: {inv.GetAcCustomer()?.GetCustName()} ({inv.GetAcCustomer()?.GetCustIdValue()}), {inv.GetAcCustomer()?.GetStreetName()}, {inv.GetAcCustomer()?.GetPostalZone()} {inv.GetAcCustomer()?.GetCityName()}");
        Console.WriteLine($"Payee: {inv.GetPayeeParty()?.GetPartyName()}  Delivery: {inv.GetDeliveryInv()?.GetDeliveryLocation()?.GetDeliveryPartyName()}  Payment means: {inv.GetPaymentMeans()?.GetPayMeansCodeVal()} to {inv.GetPaymentMeans()?.GetPayeeFinancialAccId()}");
        // Tax totals are walked by index up to their count, and each entry is fetched again for
        // every value printed.
        for (int i = 0; i < inv.GetTaxTotalCount(); i++)
            Console.WriteLine($"Tax: {inv.GetTaxTotalAt(i).GetTaxAmountVal()} {inv.GetTaxTotalAt(i).GetTaxAmountCurrency()} in {inv.GetTaxTotalAt(i).GetTaxSubtotalCount()} subtotals");
        var total = inv.GetLegalMonTotal();
        Console.WriteLine($"Totals: lines {total?.GetLineExtAmount()}, without tax {total?.GetTaxExclAmount()}, with tax {total?.GetTaxInclAmount()}, payable {total?.GetPayableAmount()}");
        for (int i = 0; i < inv.GetLineCount(); i++)
        {
            var line = inv.GetLine(i);
            Console.WriteLine($"  Line {line.GetIdValue()}: {line.GetInvQuantity()} {line.GetInvQuantityUnitCode()} {line.GetItemName()} x {line.GetPrice()?.GetPriceAmount()} = {line.GetLineExtentionAmount()} (tax {line.GetItemClassifiedTaxCat()} {line.GetItemClassifiedTaxPercent()}%)");
        }
        // The reference URI and the embedded file name are printed back to back with no separator.
        for (int i = 0; i < inv.GetAdditionalRefCount(); i++)
            Console.WriteLine($"  Reference {inv.GetAdditionalDocRefAt(i).GetDocId()}: {inv.GetAdditionalDocRefAt(i).GetRefDocURI()}{inv.GetAdditionalDocRefAt(i).GetEmbDocFilename()}");
        break;
    case "creditnote":
        status = GetCreditNoteByXml(out IdkBDocsCreditNote cn, text);
        if (cn == null) break;
        Console.WriteLine($"Credit note {cn.GetCreditNoteId()}  issued {Date(cn.GetIssueDate())}  {cn.GetCurrencyCode()}  order {cn.GetOrderReferenceId()}");
        Console.WriteLine($"Supplier: {cn.GetSupplier()?.GetName()}  Customer: {cn.GetAcCustomer()?.GetCustName()}");
        Console.WriteLine($"Totals: lines {cn.GetLegalMonTotal()?.GetLineExtAmount()}, with tax {cn.GetLegalMonTotal()?.GetTaxInclAmount()}, payable {cn.GetLegalMonTotal()?.GetPayableAmount()}");
        for (int i = 0; i < cn.GetLineCount(); i++)
        {
            var line = cn.GetLine(i);
            Console.WriteLine($"  Line {line.GetLineId()}: {line.GetCredQuantityVal()} {line.GetCredQuantityUnitCode()} {line.GetItem()?.GetName()} x {line.GetPrice()?.GetPriceAmount()} = {line.GetLineExtAmountVal()}");
        }
        break;
    case "order":
        status = GetOrderByXml(out IdkBDocsOrder order, text);
        if (order == null) break;
        // Order dates, like invoice dates, are epoch-second strings formatted through Date.
        Console.WriteLine($"Order {order.GetOrderId()}  issued {Date(order.GetIssueDate())}  {order.GetCurrencyCode()}  note {order.GetOrderNote()}");
        Console.WriteLine($"Buyer: {order.GetBuyer()?.GetName()} ({order.GetBuyer()?.GetId()}), {order.GetBuyer()?.GetAddress()}, {order.GetBuyer()?.GetPostalCode()} {order.GetBuyer()?.GetCityName()}");
        Console.WriteLine($"Seller: {order.GetSeller()?.GetName()} ({order.GetSeller()?.GetId()})");
        // A missing delivery gives null start and end values, which Date turns into empty text.
        Console.WriteLine($"Delivery: {Date(order.GetDelivery()?.GetReqDelPerStartDt())} to {Date(order.GetDelivery()?.GetReqDelPerEndDt())}");
        for (int i = 0; i < order.GetOrderLineCount(); i++)
        {
            var line = order.GetOrderLine(i);
            Console.WriteLine($"  Line {line.GetId()}: {line.GetQuantity()} {line.GetQuantityUnitCode()} {line.GetItemName()} x {line.GetPriceAmount()} = {line.GetExtentionAmount()}");
        }
        break;
    case "json":
        // The json kind converts a sales record into UBL invoice text under the Peppol billing
        // identifier shown, prints it and exits with 0 without consulting status or GetLastError.
        Console.WriteLine(new JsonMapper().GetInvoiceFromJson(text, "urn:fdc:peppol.eu:2017:poacc:billing:01:1.0"));
        return 0;
    default:
        // An unknown kind exits with 1, the same code as missing arguments.
        Console.WriteLine("Unknown kind: " + args[0]);
        return 1;
}
// Any status other than Success fetches the library's last error text and exits with 2, so callers
// can tell a failed parse (2) from a usage error (1).
if (status != (int)ResponseStatus.Success)
{
    GetLastError(out string error);
    Console.WriteLine("Failed: " + error);
    return 2;
}
return 0;
