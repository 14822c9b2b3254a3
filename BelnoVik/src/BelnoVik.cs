/*
 * Exposes parsed UBL invoices, credit notes and orders to COM clients as trees of read-only getter
 * interfaces, and provides static entry points that build those objects from XML text. Each entry
 * point clears the shared static error text, constructs the matching implementation object, calls
 * SetFromUBL with the XML, and returns an int status. On failure the exception message goes into
 * the shared error text, which GetLastError hands back. Callers should check the status first,
 * then read GetLastError before the next entry-point call, because every call overwrites that
 * text. The nested getters return further interfaces down to lines, parties, taxes and allowances.
 */
using Unimaze.Composer.Ubl21;
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace BelnoVik
{
    /// <summary>
    /// Every interface here uses a fixed Guid and InterfaceIsIUnknown, so clients call it through
    /// its vtable with no IDispatch. The order of methods in the declaration fixes that vtable
    /// layout. Reordering, inserting or removing a method, or changing the Guid, breaks clients
    /// built against the current layout.
    /// </summary>
    [ComVisible(true)]

    [Guid("A597E7F1-55D2-4C2E-A77D-FD28156F4EA6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IdkBDocsCreditNote
    {
        /// <summary>
        /// Receives the whole UBL document as one string. The entry points call it once, right
        /// after construction and before any getter. The getters read whatever it stored.
        /// </summary>
        void SetFromUBL(string XmlStr);

        string GetCreditNoteId();

        string GetProfileId();

        string GetCustomizationId();

        string GetUBLVersionId();

        string GetOrderReferenceId();

        string GetIssueDate();

        string GetTaxPointDate();

        string GetNote();

        string GetUUID();

        string GetCurrencyCode();

        string GetAccountingCost();

        IdkSupplier GetSupplier();

        IdkAcCustomer GetAcCustomer();

        /// <summary>
        /// Indexed access into the document-level tax totals; the valid index range depends on the
        /// implementation.
        /// </summary>
        IdkTaxTotal GetTaxTotalAt(int index);

        IdkLegalMonetaryTotal GetLegalMonTotal();

        /// <summary>
        /// Pairs with GetLine; clients loop over the lines using this count.
        /// </summary>
        int GetLineCount();

        IdkCreditNoteLine GetLine(int index);

        /// <summary>
        /// Count and indexed getter for document-level allowances and charges. Line-level and
        /// price-level ones come from their own interfaces.
        /// </summary>
        int GetAllowanceChargeCount();

        IdkAllowanceCharge GetAllowanceChargeAt(int index);

        string GetBuyerReference();

        IdkDeliveryInv GetDeliveryInv();

        int GetAdditionalRefCount();

        IdkAdditionalDocRef GetAdditionalDocRefAt(int index);


    }

    /// <summary>
    /// One credit note line, reached through IdkBDocsCreditNote.GetLine. Each amount or quantity
    /// comes as a double plus a separate string getter for its currency or unit code, because a
    /// double carries neither.
    /// </summary>
    [ComVisible(true)]

    [Guid("F7A64BB6-B8E4-43A0-9809-C3CCE87475EC")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IdkCreditNoteLine
    {
        string GetLineId();

        string GetNote();

        /// <summary>
        /// Quantity value only; its unit code comes from GetCredQuantityUnitCode.
        /// </summary>
        double GetCredQuantityVal();

        string GetCredQuantityUnitCode();

        double GetLineExtAmountVal();

        string GetLineExtAmountCurrId();

        string GetTaxPointDate();

        int GetTaxTotalCount();

        IdkTaxTotal GetTaxTotalAt(int index);

        /// <summary>
        /// Returns the nested item interface, which holds the name, identifiers, tax category and
        /// item properties.
        /// </summary>
        IdkItem GetItem();

        IdkPrice GetPrice();

        string GetAccountingCost();

        string GetAccountingCostCode();

        int GetAllowanceChargeCount();

        IdkAllowanceCharge GetAllowanceChargeAt(int index);
    }

    /// <summary>
    /// Invoice counterpart of IdkBDocsCreditNote, filled the same way through SetFromUBL. It adds
    /// payment means, payment terms and a payee party, and exposes a count for its tax totals.
    /// Several getters differ from the credit note ones only in capitalisation, such as
    /// GetInvoiceID against GetCreditNoteId.
    /// </summary>
    [ComVisible(true)]

    [Guid("E2305B4B-C6D0-43BC-9F38-3FAE8E27008A")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IdkBDocsInvoice
    {
        void SetFromUBL(string XmlStr);

        string GetInvoiceID();

        string GetProfile();

        string GetCustomizationID();

        string GetUBLVersionID();

        string GetOrderReferenceId();

        int GetLineCount();

        string GetAccountingCost();

        IdkBDocsInvoiceLine GetLine(int index);

        IdkAcCustomer GetAcCustomer();

        string GetIssueDate();

        string GetCurrencyCode();

        string GetNote();

        IdkSupplier GetSupplier();

        int GetTaxTotalCount();

        IdkTaxTotal GetTaxTotalAt(int index);

        IdkLegalMonetaryTotal GetLegalMonTotal();

        IdkPaymentMeans GetPaymentMeans();

        IdkPaymentTerms GetPaymentTerms();

        string GetTaxPointDate();

        int GetAdditionalRefCount();

        IdkAdditionalDocRef GetAdditionalDocRefAt(int index);

        string GetFinDueDtPeppolBis3();

        string GetInvoiceDueDate();

        int GetAllowanceChargeCount();

        IdkAllowanceCharge GetAllowanceChargeAt(int index);

        IdkPayeeParty GetPayeeParty();

        string GetBuyerReference();

        IdkDeliveryInv GetDeliveryInv();

    }

    /// <summary>
    /// An invoice line exposes some item fields directly, such as name, identifiers and tax
    /// category, and also the full IdkItem through GetItem.
    /// </summary>
    [ComVisible(true)]

    [Guid("F6EDCBEB-17B7-4865-895E-49A8EBDA1C00")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IdkBDocsInvoiceLine
    {
        string GetIdValue();

        double GetInvQuantity();

        string GetInvQuantityUnitCode();

        int GetTaxTotalCount();

        IdkTaxTotal GetTaxTotalAt(int index);

        string GetItemName();

        string GetBuyersItemId();

        string GetSellersItemId();

        string GetItemClassifiedTaxCat();

        IdkPrice GetPrice();

        double GetLineExtentionAmount();

        string GetAccountingCost();

        string GetAccountingCostCode();

        double GetItemClassifiedTaxPercent();

        int GetAllowanceChargeCount();

        IdkAllowanceCharge GetAllowanceChargeAt(int index);

        IdkItem GetItem();
    }

    /// <summary>
    /// Customer party of an invoice or credit note. Every value is returned as a string, including
    /// identifiers and their scheme attributes.
    /// </summary>
    [ComVisible(true)]

    [Guid("F40CE91C-8C00-4BDD-B50D-29B6399CB94C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IdkAcCustomer
    {
        string GetPostalIdValue();

        string GetPostalIdSchemeId();

        string GetCustIdValue();

        string GetCustIdSchemeId();

        string GetCustIdSchemeAgId();

        string GetCustName();

        string GetStreetName();

        string GetAdditionalStreetName();

        string GetCityName();

        string GetPostalZone();

        string GetCountry();

        string GetCustAssignedAccId();

        string GetSuppAssignedAccId();
    }

    /// <summary>
    /// Supplier party. The tax registration comes as a nested IdkPartyTaxScheme rather than as flat
    /// strings.
    /// </summary>
    [ComVisible(true)]

    [Guid("413CC260-D16A-49E9-8749-F09615A9306F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IdkSupplier
    {
        string GetId();

        string GetEPIdVal();

        string GetEPIdSchemeId();

        string GetEPIdSchemeAgId();

        string GetName();

        string GetStreetName();

        string GetCityName();

        string GetPostalZone();

        string GetCountry();

        string GetContactId();

        string GetContactName();

        string GetContactTelephone();

        string GetLegalCompanyId();

        IdkPartyTaxScheme GetTaxScheme();

        string GetPersonFirstName();

        string GetCustAssignedAccId();
    }

    /// <summary>
    /// Each tax-scheme identifier is split into separate getters for its scheme id, its agency id
    /// and its value.
    /// </summary>
    [ComVisible(true)]

    [Guid("843D4D95-4D97-4158-A396-A37CB78A657C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IdkPartyTaxScheme
    {
        string GetCompTaxSchemeId();

        string GetCompTaxSchemeAgId();

        string GetCompTaxSchemeValue();

        string GetTaxSchemeId();

        string GetTaxSchemeAgId();

        string GetTaxSchemeValue();
    }

    /// <summary>
    /// Shared by invoice and credit note lines. It has two nested collections, additional
    /// properties and item instances, each read through a count and an indexed getter.
    /// </summary>
    [ComVisible(true)]

    [Guid("F82D1A08-20C3-4AEE-9F71-E0DD60186FFE")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IdkItem
    {
        string GetDescription();

        string GetName();

        string GetBuyersItemId();

        string GetSellersItemId();

        string GetStandardItemId();

        string GetOriginCountry();

        string GetClassifiedTaxCatId();

        double GetClassifiedTaxCatPercent();

        string GetClassifiedTaxCatSchemeId();

        int GetAdditionalItemPropCount();

        IdkAdditionalItemProperty GetAdditionalItemPropertyAt(int index);

        int GetItemInstanceCount();

        IdkItemInstance GetItemInstanceAt(int index);
    }

    [ComVisible(true)]

    [Guid("FDEB8F66-267F-4598-98F3-8DB23774FCC5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IdkLotIdentification
    {
        string GetLotNumberId();

        string GetExpiryDate();
    }

    /// <summary>
    /// Payment details of an invoice. The payment means code comes with its list id and list agency
    /// id as separate strings.
    /// </summary>
    [ComVisible(true)]

    [Guid("5A7FA3B2-CAAB-4C7A-BD50-0B6D7182D88B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IdkPaymentMeans
    {
        string GetPayMeansCodeVal();

        string GetPayMeansCodeListId();

        string GetPayMeansCodeLAId();

        string GetPayDueDate();

        string GetPayeeFinancialAccId();

        string GetPayeeAccTypeCode();

        string GetFinInstBranchId();

        string GetPaymentId();
    }

    [ComVisible(true)]

    [Guid("743B286B-3BB5-4F52-A61F-0B1C4C4F03E0")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IdkPaymentTerms
    {
        string GetNote();
    }

    [ComVisible(true)]

    [Guid("0D0B2E47-8D34-4B52-8543-BE05EAEE0697")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IdkPayeeParty
    {
        string GetPartyIdValue();

        string GetPartyIdSchemeId();

        string GetPartyName();

        string GetCompanyLegalFormId();

        string GetCompanyLegalFormAgId();

        string GetCompanyLegalFormValue();
    }

    /// <summary>
    /// Tax data forms a three-level chain: a tax total holds subtotals, and each subtotal holds one
    /// IdkTaxCategory. Clients walk it through GetTaxSubtotalCount and GetTaxSubtotalAt.
    /// </summary>
    [ComVisible(true)]

    [Guid("319E5802-B32E-484B-9A76-8E516C588ABB")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IdkTaxTotal
    {
        double GetTaxAmountVal();

        string GetTaxAmountCurrency();

        int GetTaxSubtotalCount();

        IdkTaxSubTotal GetTaxSubtotalAt(int index);
    }

    [ComVisible(true)]

    [Guid("99AECD63-864E-4D98-8639-427A938A9300")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IdkTaxSubTotal
    {
        double GetTaxableAmount();

        string GetTaxableAmountCurrency();

        double GetTaxAmount();

        string GetTaxAmountCurrency();

        IdkTaxCategory GetTaxCategory();

    }

    /// <summary>
    /// Used by tax subtotals and by allowance charges. The rate is a double, and each identifier is
    /// split into its value and scheme attributes.
    /// </summary>
    [ComVisible(true)]

    [Guid("742CCF28-B58B-48CE-A4C9-86D8798960F4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IdkTaxCategory
    {
        string GetIdValue();

        string GetIdSchemeId();

        string GetIdSchemeAgencyId();

        double GetPercent();

        string GetTaxSchemeIdVal();

        string GetTaxSchemeIdSchemeId();

        string GetTaxSchemeIdSchemeAId();

        string GetTaxSchemeIdName();

    }

    /// <summary>
    /// Document totals. Each of the six amounts has a matching currency getter, for example
    /// GetPayableAmount with GetPayableAmountCurr.
    /// </summary>
    [ComVisible(true)]

    [Guid("9931B1A9-E835-4300-BAC6-E4D9033335FB")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IdkLegalMonetaryTotal
    {
        double GetLineExtAmount();

        string GetLineExtAmountCurr();

        double GetTaxExclAmount();

        string GetTaxExclAmountCurr();

        double GetTaxInclAmount();

        string GetTaxInclAmountCurr();

        double GetPayableAmount();

        string GetPayableAmountCurr();

        double GetPrepaidAmount();

        string GetPrepaidAmountCurr();

        double GetPayRoundAmount();

        string GetPayRoundAmountCurr();
    }

    [ComVisible(true)]

    [Guid("0742BCBB-3676-4086-85AC-8DC468851A53")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IdkItemInstance
    {
        string GetSerialIdVal();

        string GetLotIdVal();

        string GetLotIdSchemeId();

        string GetLotIdSchemeAgencyId();
    }


    /// <summary>
    /// Order counterpart of the invoice interface, filled through SetFromUBL. Its parties and
    /// delivery use their own interfaces (IdkBuyer, IdkSeller, IdkDelivery) rather than the invoice
    /// party types.
    /// </summary>
    [ComVisible(true)]

    [Guid("865A3195-3772-458A-A491-0506B307A00D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IdkBDocsOrder
    {
        void SetFromUBL(string XmlStr);

        string GetOrderId();

        string GetCustomizationID();

        string GetUBLVersionID();

        int GetOrderLineCount();

        IdkBDocsOrderLine GetOrderLine(int index);

        IdkBuyer GetBuyer();

        string GetIssueDate();

        string GetCurrencyCode();

        string GetOrderNote();

        IdkSeller GetSeller();

        IdkDelivery GetDelivery();
    }

    [ComVisible(true)]
    [Guid("EED06FA8-3C55-4810-82CD-3A73889A9866")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IdkSeller
    {
        string GetId();
        string GetName();
        string GetPersonName();
        string GetEndpointId();
    }

    [ComVisible(true)]
    [Guid("54ED2E53-7209-49B0-8699-B6EB12B6CB06")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IdkDelivery
    {
        string GetReqDelPerStartDt();
        string GetReqDelPerEndDt();
    }

    [ComVisible(true)]
    [Guid("47FDF3C9-A47F-4015-8707-8398FBC5B852")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IdkBuyer
    {
        string GetEndPointId();

        string GetId();

        string GetIdSchemeId();

        string GetName();

        string GetAddress();

        string GetCityName();

        string GetAddressExt1();

        string GetAddressExt2();

        string GetAddressExt3();

        string GetPostalCode();

        string GetCountryCode();

        string GetPersonName();

        string GetDepartment();

        string GetPostalAddressSchemeId();

        string GetPostalAddressId();
    }

    /// <summary>
    /// An order line flattens price, base quantity and item fields into one interface instead of
    /// nesting IdkPrice and IdkItem.
    /// </summary>
    [ComVisible(true)]

    [Guid("F0699C6B-9A01-4DA7-AC40-88E0D03B4ABB")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IdkBDocsOrderLine
    {
        string GetId();

        string GetQuantityUnitCode();

        double GetQuantity();

        double GetExtentionAmount();

        double GetTotalTaxAmount();

        string GetAccCost();

        string GetAccCostCode();

        double GetPriceAmount();

        string GetBaseQuantityUC();                 

        double GetBaseQuantity();

        string GetItemDesc();

        string GetItemName();

        string GetSellerItemId();

        string GetStandardItemId();
    }

    [ComVisible(true)]

    [Guid("A730DF2C-1B16-4DC6-A8E5-ABF0AA629D14")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IdkAdditionalItemProperty
    {
        string GetName();

        string GetValue();
    }

    /// <summary>
    /// A price can hold its own allowances and charges, separate from the line and document ones.
    /// The base quantity and its unit code are given separately.
    /// </summary>
    [ComVisible(true)]

    [Guid("9874D37E-A856-40A1-B41A-9F5C4CB6C48D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IdkPrice
    {
        double GetPriceAmount();

        string GetPriceAmountCurr();

        int GetAllowanceChargeCount();

        IdkAllowanceCharge GetAllowanceChargeAt(int index);

        double GetBaseQuantity();

        string GetBaseQuantityUC();
    }

    /// <summary>
    /// Reached from documents, lines and prices alike. The amount and the base amount each have a
    /// currency getter.
    /// </summary>
    [ComVisible(true)]

    [Guid("87C1A340-67D0-477E-AFAC-6535F09C09FE")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IdkAllowanceCharge
    {
        /// <summary>
        /// By default a bool return on a COM interface is marshaled as VARIANT_BOOL, so clients see
        /// true as -1.
        /// </summary>
        bool GetChargeIndicator();

        string GetChargeReasonCode();

        string GetChargeReason();

        double GetMultiplierFactNum();

        double GetAmount();

        string GetAmountCurr();

        double GetBaseAmount();

        string GetBaseAmountCurr();

        IdkTaxCategory GetTaxCategory();

    }

    [ComVisible(true)]

    [Guid("368FF1EE-7803-465D-9A65-A7300CE89D5B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IdkDeliveryInv
    {
        string GetActualDeliveryDt();

        IdkDeliveryLocation GetDeliveryLocation();

    }

    [ComVisible(true)]

    [Guid("DC06BE19-82D3-4D35-96D1-EA87F441623A")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IdkDeliveryLocation
    {
        string GetId();

        string GetAddressStreet();

        string GetAddressCity();

        string GetAddressPostalZone();

        string GetCountryIdentificationCode();

        string GetDeliveryPartyName();
    }

    /// <summary>
    /// A document reference can carry an external URI, an embedded document, or both. Clients check
    /// the two flags before reading the matching getters.
    /// </summary>
    [ComVisible(true)]

    [Guid("05867143-10F0-4296-B7E4-8D0186BBE031")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IdkAdditionalDocRef
    {
        bool GetHasExternalRef();

        bool GetHasEmbeddedDoc();

        string GetRefDocURI();

        string GetEmbDocCharSet();

        string GetEmbDocEncoding();

        string GetEmbDocFilename();

        string GetEmbDocFormat();

        string GetEmbDocMimeCode();

        string GetEmbDocUri();

        int GetEmbDocValueSize();

        /// <summary>
        /// By default, a byte array return on a COM interface reaches clients as a SAFEARRAY of
        /// bytes.
        /// </summary>
        byte[] GetEmbDocValue();

        string GetDocId();

        string GetDocIdSchemeID();

        string GetDocumentTypeCode();
    }

    /// <summary>
    /// Holds the static entry points and the error state they share. All three Get...ByXml methods
    /// follow the same construct, parse, then report pattern.
    /// </summary>
    public class BelnoVik
    {
        /// <summary>
        /// Shared across all entry points and threads. Each call overwrites it, so it only
        /// describes the most recent call.
        /// </summary>
        public static string m_LastError = "no exception raised";

        /// <summary>
        /// The values are 0 for UexpectedError, 1 for Success and 2 for ParsingFailed. Callers must
        /// therefore treat 1 as success, not 0.
        /// </summary>
        public enum ResponseStatus { UexpectedError, Success, ParsingFailed };


        /// <summary>
        /// Appends one line to belnovik.log in the folder that holds this assembly. The file is
        /// opened and closed on each call.
        /// </summary>
        public static void LogText(string text)
        {
            string fileLocation = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            // With append set to true, the StreamWriter creates the file if it is missing and
            // otherwise adds to its end.
            StreamWriter sw = new StreamWriter(Path.Combine(fileLocation, "belnovik.log"), true);
            sw.WriteLine(text);
            sw.Close();
        }

        /// <summary>
        /// Builds an invoice from UBL text and returns it through the out parameter. It returns 1
        /// on success and 0 on any exception.
        /// </summary>
        public static int GetInvoiceByXml([MarshalAs(UnmanagedType.Interface)] out IdkBDocsInvoice OutInvoice, [MarshalAs(UnmanagedType.BStr)] string XmlStr)
        {
            // Reset before parsing, so that after a successful call GetLastError returns this text
            // rather than an older message.
            m_LastError = "no exception raised";

            try
            {
                // Construction sits inside the try so that a failing constructor is reported the
                // same way as a failing parse.
                OutInvoice = new dkBDocsInvoice();
                OutInvoice.SetFromUBL(XmlStr);
            }
            catch (Exception _e)
            {
                m_LastError = _e.Message;
                // C# requires the out parameter to be set on every path. Setting it to null here
                // gives the COM caller a null interface pointer on failure, and the partly filled
                // object is dropped.
                OutInvoice = null;
                return (int)ResponseStatus.UexpectedError;
            }
            return (int)ResponseStatus.Success;
        }

        /// <summary>
        /// Same flow as GetInvoiceByXml, but builds a credit note. It returns 1 on success, or 0
        /// with the exception message saved for GetLastError.
        /// </summary>
        public static int GetCreditNoteByXml([MarshalAs(UnmanagedType.Interface)] out IdkBDocsCreditNote OutCreditNote, [MarshalAs(UnmanagedType.BStr)] string XmlStr)
        {
            m_LastError = "no exception raised";
           
            try
            {
                OutCreditNote = new dkBdocsCreditNote();
                OutCreditNote.SetFromUBL(XmlStr);
            }
            catch(Exception _e)
            {
                m_LastError = _e.Message;
                OutCreditNote = null;
                return (int)ResponseStatus.UexpectedError;
            }
            return (int)ResponseStatus.Success;
        }

        /// <summary>
        /// Same flow for orders. Here the error text is reset as the first statement inside the
        /// try, and a string assignment cannot throw, so the effect is the same as in the other
        /// entry points.
        /// </summary>
        public static int GetOrderByXml([MarshalAs(UnmanagedType.Interface)] out IdkBDocsOrder OutOrder, [MarshalAs(UnmanagedType.BStr)] string XmlStr)
        {
            try
            {
                m_LastError = "No exception raised";
                OutOrder = new dkBDocsOrder();
                OutOrder.SetFromUBL(XmlStr);
            }
            catch(Exception _e)
            {
                m_LastError = _e.Message;
                OutOrder = null;
                return (int)ResponseStatus.UexpectedError;                
            }
            return (int)ResponseStatus.Success;
        }

        /// <summary>
        /// Hands the current m_LastError to the caller as a BSTR. It is meaningful only right after
        /// an entry-point call, before another call overwrites it.
        /// </summary>
        public static void GetLastError([MarshalAs(UnmanagedType.BStr)] out string LastError)
        {
            LastError = m_LastError;
        }

    }
}
