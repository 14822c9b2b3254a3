/*
 * Loads UBL order XML into a Unimaze Order and returns either the Order itself, or its document
 * text or JSON after Billing.ParseOrder has been run over it.
 */
using System.Linq;
using Unimaze.Composer.Ubl21;
using Unimaze.Composer.Tools;
using Newtonsoft.Json.Linq;

namespace BelnoVik
{
    public class SalesOrderHelper
    {

        public Order GetOrderFromXML(string xmlStr)
        {
            Order xmlOrder = new Unimaze.Composer.Ubl21.Order();
            xmlOrder.SetDocument(xmlStr);
            return xmlOrder;
        }

        public string GetJsonFromXML(string xmlStr)
        {
            Order xmlOrder = new Unimaze.Composer.Ubl21.Order();
            xmlOrder.SetDocument(xmlStr);

            return TALDATECConverter.ConvertOrderToJson(xmlOrder);

        }

        public string GetParsedXmlStringFromXml(string xmlStr)
        {
            Order xmlOrder = new Unimaze.Composer.Ubl21.Order();
            xmlOrder.SetDocument(xmlStr);
            Billing.ParseOrder(xmlOrder);
            return xmlOrder.GetDocumentAsText() as string;
        }

        public string GetXmlFromOrder(Order order)
        {
            Billing.ParseOrder(order);
            // ToString throws NullReferenceException if GetDocumentAsText returns null, whereas
            // the as-casts in the other methods return null instead.
            return order.GetDocumentAsText().ToString();

        }


    }
}
