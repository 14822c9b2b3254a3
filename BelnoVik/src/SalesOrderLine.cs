/*
 * Holds one line of a sales record. ConvertJsonToSalesOrder fills a list of these through
 * Newtonsoft deserialization, which matches JSON property names to these property names and leaves
 * properties without a match at their defaults.
 */
using Unimaze.Composer.Tools;
using Unimaze.Composer.Tools.Constants;
using Unimaze.Composer.Tools.Enumerations;
using Unimaze.Composer.Tools.Structures;
using Unimaze.Composer.Tools.Utils;
using System.Collections.Concurrent;

using System.Web;
using System.Transactions;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography.X509Certificates;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;


using Unimaze.Composer.Ubl21;
using Unimaze.Composer.Ubl21.Interfaces;
using Unimaze.Composer.Ubl21.Structures;
using Unimaze.Composer.Ubl21.Utils;

namespace BelnoVik
{
    public class SalesOrderLine
    {
        public int RecId { get; set; }
        public int ParentRecId { get; set; }
        public int HeadId { get; set; }
        public string InvoiceLineGuid { get; set; }
        /// <summary>
        /// ItemCode and ItemDescription become the invoice line's identifier and description in
        /// JsonMapper.
        /// </summary>
        public string ItemCode { get; set; }
        public string ItemDescription { get; set; }
        public decimal CostPrice { get; set; }
        /// <summary>
        /// JsonMapper reads Quantity here, and UnitPrice and UnitPriceWithTax below, for the
        /// invoice line and its tax summary.
        /// </summary>
        public decimal Quantity { get; set; }
        public decimal DiscountPercent { get; set; }
        public decimal Discount { get; set; }
        public decimal DiscountWithTax { get; set; }
        public decimal UnitPrice { get; set; }
        public decimal UnitPriceWithTax { get; set; }
        public decimal NetAmount { get; set; }
        public decimal NetAmountWithTax { get; set; }
        public decimal BruttoAmount { get; set; }
        public decimal BruttoAmountWithTax { get; set; }
        public int Status { get; set; }
        public int Deleted { get; set; }
        public long RecordCreated { get; set; }
        public long RecordModified { get; set; }
        public long RecordDeleted { get; set; }
        public int SortIndex { get; set; }
        public int TillNumber { get; set; }
    }
}
