/*
 * Holds one point-of-sale sales record as read from JSON: header values, lines and payments.
 * TALDATECConverter.ConvertJsonToSalesOrder fills every property except SalesOrderPayments, which
 * only SalesOrderConverter sets. JsonMapper then reads InvoiceId, InvoiceDate, Customer,
 * TotalAmountWithTax and the lines to build an invoice.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;

using System.Web;
using System.Transactions;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography.X509Certificates;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

using System.ComponentModel;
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
    public class SalesOrder
    {
        public int RecordId { get; set; }
        public int InvoiceId { get; set; }
        public int SalesStatus { get; set; }
        public int InvoiceNumber { get; set; }
        public int ClosingNumber { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Text that JsonMapper uses as both the customer's legal identifier and the customer's
        /// name.
        /// </summary>
        public string Customer { get; set; }
        public int CustomerId { get; set; }
        public string SalesPerson { get; set; }
        /// <summary>
        /// Milliseconds since 1970-01-01, which JsonMapper adds to that base date to get the
        /// invoice issue date.
        /// </summary>
        public long InvoiceDate { get; set; }
        public int TillNumber { get; set; }
        public decimal TotalDiscount { get; set; }
        public decimal TotalDiscountWithTax { get; set; }
        public decimal TotalAmount { get; set; }
        /// <summary>
        /// Passed to the invoice creator's CalculateTotals as the tax-inclusive total.
        /// </summary>
        public decimal TotalAmountWithTax { get; set; }
        public int OrderNumber { get; set; }
        public long RecordCreated { get; set; }
        public long RecordModified { get; set; }
        public string RecordCreator { get; set; }
        public string RecordModifier { get; set; }
        public long RecordDeleted { get; set; }
        public IList<SalesOrderLine> SalesOrderLines { get; set; }
        public IList<SalesOrderPayment> SalesOrderPayments { get; set; }
    }
}
