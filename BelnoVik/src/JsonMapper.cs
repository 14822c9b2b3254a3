/*
 * Turns a sales record received as JSON into the text of a UBL invoice. The JSON is first written
 * to a log file, then converted into a SalesOrder by TALDATECConverter. The result is fed through
 * the Unimaze invoice creator, which builds the header, the customer, one line per sales line and
 * the totals. Every line gets the same unit of measure, a rate of 25 and the same tax category,
 * and the currency is always ISK.
 */
using System;
using System.Collections.Concurrent;

using System.Web;
using System.IO;
using System.Transactions;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Unimaze.Composer.Tools;
using Unimaze.Composer.Tools.Constants;
using Unimaze.Composer.Tools.Enumerations;
using Unimaze.Composer.Tools.Structures;
using Unimaze.Composer.Tools.Utils;
using Unimaze.Composer.Ubl21;
using Unimaze.Composer.Ubl21.Interfaces;
using Unimaze.Composer.Ubl21.Structures;
using Unimaze.Composer.Ubl21.Utils;

namespace BelnoVik
{
    public class JsonMapper
    {
        /// <summary>
        /// Tax category passed for every line, built by casting the integer 1 to the library enum.
        /// </summary>
        private const TaxCategoryType ITEM_PRICE_TAX_CATEGORY = (TaxCategoryType)1;

        private void LogToFile(string myString)
        {
            // The StreamWriter(path) constructor overwrites the file, so it holds only the most
            // recent JSON; when the folder is missing or another request holds the file, the copy
            // is skipped and the conversion goes on.
            try
            {
                using (StreamWriter writer = new StreamWriter(@"c:\tmp\jsonTest.json"))
                {
                    writer.Write(myString);
                }
            }
            catch (IOException)
            {
            }
        }
        public JsonMapper()
        {

        }

        public string GetInvoiceFromJson(string json, string abbreviatedProfileId, string theAction = "SubmitInvoice")
        {
            SalesOrder objJSONData = null;
            try
            {
                LogToFile(json);
                objJSONData = TALDATECConverter.ConvertJsonToSalesOrder(json);
            }
            catch(Exception ex)
            {
                throw new Exception(string.Format("Villa í deserialize: {0}", ex.Message));
            }
            try
            {
                // InvoiceDate counts milliseconds from this base, so 86400000 gives an issue date
                // of 1970-01-02 00:00; the base has Unspecified kind.
                DateTime epochStart = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                Invoice invoice = new Invoice();
                InvoiceCreator creator = Billing.CreateInvoice(invoice, abbreviatedProfileId);
                creator.SetHeader(objJSONData.InvoiceId.ToString(), epochStart.AddMilliseconds(objJSONData.InvoiceDate),"ISK");
                // The customer text serves as both the legal identifier under scheme IS:KT and the
                // name, and again as the name in SetCustomerInfo, whose address arguments are
                // fixed literal strings.
                creator.AddCustomerLegalEntity("IS:KT", objJSONData.Customer, objJSONData.Customer);
                creator.SetCustomerInfo(objJSONData.Customer, "streetnameandnumber", "building number", "city", "postal zone", "country code", "", "", "");

                foreach (SalesOrderLine line in objJSONData.SalesOrderLines)
                {
                    UnitOfMeasure uom = new UnitOfMeasure("MON");
                    IInvoiceLine invoiceLine = creator.AddLine(line.ItemCode, line.ItemDescription, line.Quantity, uom, line.UnitPrice);
                    // Tax is summarised per line from the unit price without and with tax, at rate
                    // 25.
                    creator.SetTaxSummary(invoiceLine, line.UnitPrice, line.UnitPriceWithTax, 25, ITEM_PRICE_TAX_CATEGORY);
                }
                // Totals are calculated with 0 as the first amount and the record's
                // TotalAmountWithTax as the second.
                creator.CalculateTotals(0.0M, objJSONData.TotalAmountWithTax);
                return (string)invoice.GetDocumentAsText();
            }
            catch(Exception ex)
            {
                // Any failure while building the invoice is rethrown with its message and stack
                // trace in the new message.
                throw new Exception(string.Format("Villa í að vinna með ebComposer tools:{0} | {1}",ex.Message, ex.StackTrace));
            }
        }
    }
}
