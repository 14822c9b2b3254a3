/*
 * Converts a sales record's JSON into a SalesOrder in two ways: a static method that reads a
 * parsed JObject key by key, and a Newtonsoft JsonConverter for SalesOrder that reads from a
 * JsonReader. Both copy the same header values with Convert calls and wrap any failure in a plain
 * Exception carrying the original message. JsonMapper uses the static method. The converter can
 * only read; writing through it throws.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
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
    public static class TALDATECConverter
    {
        public static SalesOrder ConvertJsonToSalesOrder(string json)
        {
            SalesOrder so = new SalesOrder();
            // JObject.Parse runs before the try, so malformed JSON, or JSON whose top level is not
            // an object, throws the Newtonsoft exception unwrapped.
            JObject o = JObject.Parse(json);
            try
            {
                if (o == null)
                    throw new Exception("Error json object is null");

                // Each header key must exist: a missing key gives a null token, and reading Value
                // from it throws, which the catch wraps. A key holding JSON null yields a null
                // Value, which Convert turns into 0 for numbers or an empty string for text. A
                // token that is not a JValue, such as an object, fails the cast.
                so.RecordId = Convert.ToInt32(((JValue)o["RecordId"]).Value);
                so.SalesStatus = Convert.ToInt32(((JValue)o["SalesStatus"]).Value);
                // Numbers sent as text, such as "42", are parsed by Convert in the current
                // culture; a fractional number converted to int is rounded to the nearest integer
                // with ties to even, so 2.5 becomes 2.
                so.InvoiceId = Convert.ToInt32(((JValue)o["InvoiceId"]).Value);
                so.InvoiceNumber = Convert.ToInt32(((JValue)o["InvoiceNumber"]).Value);
                so.Description = Convert.ToString(((JValue)o["Description"]).Value);
                so.Customer = Convert.ToString(((JValue)o["Customer"]).Value);
                so.CustomerId = Convert.ToInt32(((JValue)o["CustomerId"]).Value);
                so.SalesPerson = Convert.ToString(((JValue)o["SalesPerson"]).Value);
                so.InvoiceDate = Convert.ToInt64(((JValue)o["InvoiceDate"]).Value);
                so.TillNumber = Convert.ToInt32(((JValue)o["TillNumber"]).Value);
                so.TotalDiscount = Convert.ToDecimal(((JValue)o["TotalDiscount"]).Value);
                so.TotalDiscountWithTax = Convert.ToDecimal(((JValue)o["TotalDiscountWithTax"]).Value);
                so.TotalAmount = Convert.ToDecimal(((JValue)o["TotalAmount"]).Value);
                so.TotalAmountWithTax = Convert.ToDecimal(((JValue)o["TotalAmountWithTax"]).Value);
                so.OrderNumber = Convert.ToInt32(((JValue)o["OrderNumber"]).Value);
                so.RecordCreated = Convert.ToInt64(((JValue)o["RecordCreated"]).Value);
                so.RecordModified = Convert.ToInt64(((JValue)o["RecordModified"]).Value);
                so.RecordDeleted = Convert.ToInt64(((JValue)o["RecordDeleted"]).Value);
                so.ClosingNumber = Convert.ToInt32(((JValue)o["ClosingNumber"]).Value);
                // The lines array is turned back into JSON text and deserialized as a list of
                // SalesOrderLine; a missing SalesOrderLines key throws. SalesOrderPayments is not
                // set here and stays null.
                so.SalesOrderLines = JsonConvert.DeserializeObject<List<SalesOrderLine>>(o["SalesOrderLines"].ToString());
                return so;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Villa í að converta: {0}", ex.Message));
            }
        }
        public static string ConvertOrderToJson(Order so)
        {
            try
            {
                Billing.ParseOrder(so);
                return JsonConvert.SerializeXNode(System.Xml.Linq.XDocument.Parse((string)so.GetDocumentAsText()));
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Villa í ConvertOrderToJson: {0}", ex.Message));
            }

        }
    }

    public class SalesOrderConverter : JsonConverter
    {
        /// <summary>
        /// Claims only the exact SalesOrder type, not subclasses.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(SalesOrder);
        }

        /// <summary>
        /// Copies the same header keys as ConvertJsonToSalesOrder and also sets SalesOrderPayments;
        /// errors while reading the object and errors while converting values are wrapped with
        /// separate messages.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            JObject o = null;

            try
            {
                o = (JObject)serializer.Deserialize(reader);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Error creating json object error: {0}", ex.Message));
            }
            
            try
            {
                SalesOrder so = new SalesOrder();

                so.RecordId = Convert.ToInt32(((JValue)o["RecordId"]).Value);
                so.SalesStatus = Convert.ToInt32(((JValue)o["SalesStatus"]).Value);
                so.InvoiceId = Convert.ToInt32(((JValue)o["InvoiceId"]).Value);
                so.InvoiceNumber = Convert.ToInt32(((JValue)o["InvoiceNumber"]).Value);
                so.Description = Convert.ToString(((JValue)o["Description"]).Value);
                so.Customer = Convert.ToString(((JValue)o["Customer"]).Value);
                so.CustomerId = Convert.ToInt32(((JValue)o["CustomerId"]).Value);
                so.SalesPerson = Convert.ToString(((JValue)o["SalesPerson"]).Value);
                so.InvoiceDate = Convert.ToInt64(((JValue)o["InvoiceDate"]).Value);
                so.TillNumber = Convert.ToInt32(((JValue)o["TillNumber"]).Value);
                so.TotalDiscount = Convert.ToDecimal(((JValue)o["TotalDiscount"]).Value);
                so.TotalDiscountWithTax = Convert.ToDecimal(((JValue)o["TotalDiscountWithTax"]).Value);
                so.TotalAmount = Convert.ToDecimal(((JValue)o["TotalAmount"]).Value);
                so.TotalAmountWithTax = Convert.ToDecimal(((JValue)o["TotalAmountWithTax"]).Value);
                so.OrderNumber = Convert.ToInt32(((JValue)o["OrderNumber"]).Value);
                so.RecordCreated = Convert.ToInt64(((JValue)o["RecordCreated"]).Value);
                so.RecordModified = Convert.ToInt64(((JValue)o["RecordModified"]).Value);
                so.RecordDeleted = Convert.ToInt64(((JValue)o["RecordDeleted"]).Value);
                so.ClosingNumber = Convert.ToInt32(((JValue)o["ClosingNumber"]).Value);
                so.SalesOrderLines = o["SalesOrderLines"].ToObject<List<SalesOrderLine>>(serializer);
                so.SalesOrderPayments = o["SalesOrderPayments"].ToObject<List<SalesOrderPayment>>(serializer);
                return so;
            }
            catch(Exception ex)
            {
                throw new Exception(string.Format("Error converting values from json: {0}", ex.Message));
            }
        }
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Serializing a SalesOrder through this converter throws NotSupportedException.
            throw new NotSupportedException();
        }
    }
}
