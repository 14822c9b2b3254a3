// Replacement of the UBL composer library (see UblNode.cs): the UBL 2.1 documents.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using Unimaze.Composer.Tools.Constants;
using Unimaze.Composer.Ubl21.Interfaces;
using Unimaze.Composer.Ubl21.Structures;
using Unimaze.Composer.Ubl21.Utils;

namespace Unimaze.Composer.Ubl21
{
    public abstract class UblDocument
    {
        internal XDocument Document;
        protected abstract string RootName { get; }

        internal XElement Root => Document?.Root;

        // Loads the document's XML; malformed XML, or the XML of another document kind, throws.
        public void SetDocument(string xml)
        {
            var document = XDocument.Parse(xml);
            XName expected = UblNamespaces.Document(RootName) + RootName;
            if (document.Root.Name != expected)
                throw new ArgumentException("The XML is not a UBL 2.1 " + RootName + ": its root is " + document.Root.Name.LocalName + ".");
            Document = document;
        }

        internal void Create() => Document = new XDocument(new XElement(UblNamespaces.Document(RootName) + RootName,
            new XAttribute(XNamespace.Xmlns + "cac", UblNamespaces.Cac), new XAttribute(XNamespace.Xmlns + "cbc", UblNamespaces.Cbc)));

        public object GetDocumentAsText() => Document?.ToString();

        protected T Get<T>(int? index = null, [CallerMemberName] string member = null) =>
            (T)UblNode.Read(Root, member, typeof(T), index == null ? null : new object[] { index.Value });

        public IIdentifierType UBLVersionID => Get<IIdentifierType>();
        public bool UBLVersionIDSet => Get<bool>();
        public IIdentifierType CustomizationID => Get<IIdentifierType>();
        public bool CustomizationIDSet => Get<bool>();
        public IIdentifierType ProfileID => Get<IIdentifierType>();
        public bool ProfileIDSet => Get<bool>();
        public IIdentifierType ID => Get<IIdentifierType>();
        public bool IDSet => Get<bool>();
        public IIdentifierType UUID => Get<IIdentifierType>();
        public bool UUIDSet => Get<bool>();
        public DateTime IssueDate => Get<DateTime>();
        public bool IssueDateSet => Get<bool>();
        public DateTime IssueTime => Get<DateTime>();
        public int GetNoteCount() => Get<int>();
        public ITextType GetNote(int index) => Get<ITextType>(index);
        public ICodeType DocumentCurrencyCode => Get<ICodeType>();
        public bool DocumentCurrencyCodeSet => Get<bool>();
        public int GetDeliveryCount() => Get<int>();
        public IDelivery GetDelivery(int index) => Get<IDelivery>(index);
    }

    // What Invoice and CreditNote share.
    public abstract class UblBillingDocument : UblDocument
    {
        public DateTime TaxPointDate => Get<DateTime>();
        public bool TaxPointDateSet => Get<bool>();
        public ITextType AccountingCost => Get<ITextType>();
        public bool AccountingCostSet => Get<bool>();
        public ITextType BuyerReference => Get<ITextType>();
        public bool BuyerReferenceSet => Get<bool>();
        public IOrderReference OrderReference => Get<IOrderReference>();
        public bool OrderReferenceSet => Get<bool>();
        public int GetAdditionalDocumentRefCount() => Get<int>();
        public IDocumentReference GetAdditionalDocumentRef(int index) => Get<IDocumentReference>(index);
        public ISupplierParty AccountingSupplierParty => Get<ISupplierParty>();
        public bool AccountingSupplierPartySet => Get<bool>();
        public ICustomerParty AccountingCustomerParty => Get<ICustomerParty>();
        public bool AccountingCustomerPartySet => Get<bool>();
        public IParty PayeeParty => Get<IParty>();
        public bool PayeePartySet => Get<bool>();
        public int GetPaymentMeansCount() => Get<int>();
        public IPaymentMeans GetPaymentMeans(int index) => Get<IPaymentMeans>(index);
        public int GetPaymentTermsCount() => Get<int>();
        public IPaymentTerms GetPaymentTerms(int index) => Get<IPaymentTerms>(index);
        public int GetAllowanceChargeCount() => Get<int>();
        public List<IAllowanceCharge> AllowanceChargeList => Get<List<IAllowanceCharge>>();
        public List<ITaxTotal> TaxTotalList => Get<List<ITaxTotal>>();
        public IMonetaryTotal LegalMonetaryTotal => Get<IMonetaryTotal>();
        public bool LegalMonetaryTotalSet => Get<bool>();
    }

    public class Invoice : UblBillingDocument
    {
        protected override string RootName => "Invoice";
        public DateTime DueDate => Get<DateTime>();
        public bool DueDateSet => Get<bool>();
        public List<IInvoiceLine> InvoiceLineList => Get<List<IInvoiceLine>>();
    }

    public class CreditNote : UblBillingDocument
    {
        protected override string RootName => "CreditNote";
        public List<ICreditNoteLine> CreditNoteLineList => Get<List<ICreditNoteLine>>();
    }

    public class Order : UblDocument
    {
        protected override string RootName => "Order";
        public ICustomerParty BuyerCustomerParty => Get<ICustomerParty>();
        public bool BuyerCustomerPartySet => Get<bool>();
        public ISupplierParty SellerSupplierParty => Get<ISupplierParty>();
        public bool SellerSupplierPartySet => Get<bool>();
        public List<IOrderLine> OrderLineList => Get<List<IOrderLine>>();
    }
}
