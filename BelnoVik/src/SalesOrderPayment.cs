/*
 * Holds one payment of a sales record: amount, currency, exchange value and record fields. In this
 * code only SalesOrderConverter fills a list of these, through Newtonsoft deserialization.
 */
using System;
using System.Collections.Concurrent;

using System.Web;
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
    public class SalesOrderPayment
    {
        public int RecordId { get; set; }
        public int HeadId { get; set; }
        public int PaymentId { get; set; }
        public int TillNumber { get; set; }
        public int PaymentTypeNumber { get; set; }
        public int PaymentType { get; set; }
        public int CardIssuerType { get; set; }
        /// <summary>
        /// Amount, Exchange and CurAmount are double, while SalesOrder and SalesOrderLine use
        /// decimal for money, so values such as 0.1 are held as the nearest binary fraction.
        /// </summary>
        public Double Amount { get; set; }
        public string CurrencyCode { get; set; }
        public Double Exchange { get; set; }
        public Double CurAmount { get; set; }
        public string InvoicePaymentGuid { get; set; }
        public long RecordCreated { get; set; }
        public long RecordModified { get; set; }
        public int Deleted { get; set; }
    }
}
