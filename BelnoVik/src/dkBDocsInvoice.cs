/*
 * Turns a UBL 2.1 invoice XML string into the library's Invoice object, then copies the header,
 * references, parties, delivery, payment, allowance/charge, tax, totals and line data into plain
 * fields and dk* objects. The Get methods read those fields back through IdkBDocsInvoice, so
 * SetFromUBL must run first; until then most fields are null and Lines is an empty list.
 * SetFromUBL reads one section at a time, each in its own try block whose catch rethrows a new
 * Exception carrying the section name and the inner message. When a section fails, the sections
 * before it are already filled and the ones after it are not. Dates become text holding seconds
 * since DateTime.UnixEpoch. Absent optional values mostly become empty strings or zero amounts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unimaze.Composer.Ubl21;


namespace BelnoVik
{
    /// <summary>
    /// Holds one parsed invoice in public fields. SetFromUBL fills them and the Get methods return
    /// them. Because the fields are public, callers can also read or replace them directly without
    /// going through the getters.
    /// </summary>
    public class dkBDocsInvoice : IdkBDocsInvoice
    {
        /// <summary>
        /// The constructor creates this list and SetFromUBL only appends to it, never clearing it.
        /// A second SetFromUBL call on the same instance therefore adds its lines after those of
        /// the first call.
        /// </summary>
        public List<IdkBDocsInvoiceLine> Lines = null;
        /// <summary>
        /// Stays null unless the document has an AccountingCustomerParty; otherwise it holds a
        /// dkAcCustomer that the customer block fills.
        /// </summary>
        public IdkAcCustomer AcCustomer = null;
        /// <summary>
        /// Stays null unless the document has an AccountingSupplierParty; otherwise it holds a
        /// dkSupplier.
        /// </summary>
        public IdkSupplier Supplier = null;
        /// <summary>
        /// Created on the first AdditionalDocumentReference seen. It can therefore exist but be
        /// empty when every reference was a due-date reference, because those are kept out of the
        /// list.
        /// </summary>
        public List<IdkAdditionalDocRef> AdditionalDocRefList = null;
        /// <summary>
        /// Created on the first document-level TaxTotal. It stays null when there is none, and
        /// GetTaxTotalCount and GetTaxTotalAt treat null as zero entries.
        /// </summary>
        public List<IdkTaxTotal> TaxTotalList = null;
        /// <summary>
        /// Null unless the document has a LegalMonetaryTotal.
        /// </summary>
        public IdkLegalMonetaryTotal LegalMonTotal = null;
        /// <summary>
        /// Built from the first PaymentMeans only; null when the document has none.
        /// </summary>
        public IdkPaymentMeans PaymentMeans = null;
        /// <summary>
        /// Built from the first PaymentTerms only; null when the document has none.
        /// </summary>
        public IdkPaymentTerms PaymentTerms = null;
        /// <summary>
        /// Replaced by a fresh list whenever the document has document-level allowance charges. It
        /// keeps its previous value when there are none.
        /// </summary>
        public List<IdkAllowanceCharge> AllowanceChargeList = null;

        /// <summary>
        /// The parsed document that every other field is copied from. SetFromUBL creates a new
        /// Invoice on each call.
        /// </summary>
        private Invoice m_UnimazeInvoice;

        public string InvoiceID;
        public string ProfileId;
        public string CustomizationId;
        public string UBLVersionId;
        public string OrderReferenceId;
        public int LineCount;
        public string AccountingCost;
        /// <summary>
        /// Issue date plus issue time, as text holding seconds since DateTime.UnixEpoch. Stays null
        /// when the document has no IssueDate.
        /// </summary>
        public string IssueDateSecFromEpoch;
        public string CurrencyCode;
        public string Note;
        /// <summary>
        /// Epoch-seconds text of TaxPointDate. When the document has no TaxPointDate, this is a
        /// copy of IssueDateSecFromEpoch.
        /// </summary>
        public string TaxPointDate;
        /// <summary>
        /// Epoch-seconds text parsed from the ID of an AdditionalDocumentReference whose first
        /// description matches the literal eindagi. Stays null when no reference matches.
        /// </summary>
        public string FinDueDtPeppolBis3;
        /// <summary>
        /// Epoch-seconds text of DueDate, or an empty string when the document has none.
        /// </summary>
        public string InvoiceDueDateSecFromEpoch;
        /// <summary>
        /// Null unless the PayeeParty has both a PartyName and a PartyLegalEntity.
        /// </summary>
        public IdkPayeeParty PayeeParty;
        public string BuyerReference;
        /// <summary>
        /// Describes the first Delivery only; null when the document has no Delivery.
        /// </summary>
        public IdkDeliveryInv DeliveryInv;

        /// <summary>
        /// Only Lines is prepared here. Every other field keeps its default until SetFromUBL runs.
        /// </summary>
        public dkBDocsInvoice()
        {
            Lines = new List<IdkBDocsInvoiceLine>();
        }

        /// <summary>
        /// Parses XmlStr, then copies the data one section at a time in this order: header,
        /// additional references, order reference, supplier, customer, payee, delivery, payment
        /// means, payment terms, allowance charges, tax totals, monetary total and lines. Each
        /// catch keeps only e.Message from the inner exception. A failure therefore leaves the
        /// earlier sections filled, the failing section possibly half filled, and the later
        /// sections untouched.
        /// </summary>
        public void SetFromUBL(string XmlStr)
        {

            try {
                // A new Invoice is made on every call. Anything SetDocument throws is rethrown
                // here with only its message kept.
                m_UnimazeInvoice = new Invoice();
                m_UnimazeInvoice.SetDocument(XmlStr);
            } catch (Exception e) {
                throw new Exception(string.Format("Error ebComposer error in Invoice SetDocument: {0}", e.Message));
            }

            //header
            try {
            // ID and ProfileID are read without checking a ...Set flag. The optional header values
            // around them test their flag and fall back to an empty string.
            InvoiceID = m_UnimazeInvoice.ID.Value;
            UBLVersionId = m_UnimazeInvoice.UBLVersionIDSet ? m_UnimazeInvoice.UBLVersionID.Value : "";
            ProfileId = m_UnimazeInvoice.ProfileID.Value;
            CustomizationId = m_UnimazeInvoice.CustomizationIDSet ? m_UnimazeInvoice.CustomizationID.Value : "";
            CurrencyCode = m_UnimazeInvoice.DocumentCurrencyCodeSet ? m_UnimazeInvoice.DocumentCurrencyCode.Value : "";
            // Only the first Note is kept; any further notes are ignored.
            Note = m_UnimazeInvoice.GetNoteCount() > 0 ? m_UnimazeInvoice.GetNote(0).Value : "";
            AccountingCost = m_UnimazeInvoice.AccountingCostSet ? m_UnimazeInvoice.AccountingCost.Value : "";
            BuyerReference = m_UnimazeInvoice.BuyerReferenceSet ? m_UnimazeInvoice.BuyerReference.Value : "";

                if (m_UnimazeInvoice.IssueDateSet) {
                    // Adds the time of day from IssueTime to the calendar date. For example, an
                    // issue date with an IssueTime of 10:30 becomes that date at 10:30 before
                    // conversion.
                    DateTime issueDateTime = m_UnimazeInvoice.IssueDate.Add(m_UnimazeInvoice.IssueTime.TimeOfDay);
                    // ToUniversalTime shifts the value by the local offset unless its Kind is
                    // already Utc. The span from DateTime.UnixEpoch is then turned into seconds.
                    // TotalMilliseconds is a double, so 1000f is widened and the quotient stays a
                    // double. Appending an empty string formats that double with the current
                    // culture. For example, 90061500 ms gives 90061.5, written with a comma under
                    // cultures that use one.
                    IssueDateSecFromEpoch = issueDateTime.ToUniversalTime().Subtract(DateTime.UnixEpoch).TotalMilliseconds / 1000f+"";
                }
                if (m_UnimazeInvoice.DueDateSet) {
                    // Uses the same epoch-seconds conversion as the issue date, but adds no time
                    // of day.
                    InvoiceDueDateSecFromEpoch = m_UnimazeInvoice.DueDate.ToUniversalTime().Subtract(DateTime.UnixEpoch).TotalMilliseconds / 1000f+"";
                } else {
                    // An absent DueDate gives an empty string here, whereas an absent IssueDate
                    // leaves its field null.
                    InvoiceDueDateSecFromEpoch = "";
                }
                if (m_UnimazeInvoice.TaxPointDateSet) {
                    // Same conversion as the other header dates.
                    TaxPointDate = m_UnimazeInvoice.TaxPointDate.ToUniversalTime().Subtract(DateTime.UnixEpoch).TotalMilliseconds / 1000f+""; }
                else
                    TaxPointDate = IssueDateSecFromEpoch;
	    } catch (Exception e) {
		    throw new Exception(string.Format("Error reading Invoice header info: {0}", e.Message));
	    }

        // AdditionalDocumentRef
        try {
            // Visits every AdditionalDocumentReference by index and builds one dkAdditionalDocRef
            // per reference. The reference is looked up again through GetAdditionalDocumentRef(i)
            // at every access.
            for (int i = 0; i < m_UnimazeInvoice.GetAdditionalDocumentRefCount(); i++) {
                // Raised only when the reference is recognised below as a due date. Such a
                // reference feeds FinDueDtPeppolBis3 and is not stored in AdditionalDocRefList.
                bool isDueDateRef = false;
                if (AdditionalDocRefList == null) AdditionalDocRefList = new List<IdkAdditionalDocRef>();
                dkAdditionalDocRef additionalDocRef = new dkAdditionalDocRef();
                // Both flags start false and are raised only when the matching part of the
                // attachment is found.
                additionalDocRef.HasExternalRef = false;
                additionalDocRef.HasEmbeddedDoc = false;

                // The attachment branch and the due-date test exclude each other: a reference that
                // has an Attachment is never examined as a due date.
                if (m_UnimazeInvoice.GetAdditionalDocumentRef(i).AttachmentSet) {
                    if (m_UnimazeInvoice.GetAdditionalDocumentRef(i).Attachment.ExternalReferenceSet) {
                        additionalDocRef.HasExternalRef = true;
                        // An ExternalReference without a URI still sets HasExternalRef, with
                        // RefDocURI left as an empty string.
                        additionalDocRef.RefDocURI = m_UnimazeInvoice.GetAdditionalDocumentRef(i).Attachment.ExternalReference.URISet ? m_UnimazeInvoice.GetAdditionalDocumentRef(i).Attachment.ExternalReference.URI.Value : "";
                    }
                    if (m_UnimazeInvoice.GetAdditionalDocumentRef(i).Attachment.EmbeddedDocumentBinaryObjectSet) {
                        additionalDocRef.HasEmbeddedDoc = true;
                        // Because of this inner try, a failure while reading the embedded object
                        // switches HasEmbeddedDoc back to false instead of aborting the whole
                        // section. Fields assigned before the failure keep their values.
                        try {
                            additionalDocRef.EmbDocCharSet = m_UnimazeInvoice.GetAdditionalDocumentRef(i).Attachment.EmbeddedDocumentBinaryObject.CharacterSetCode;
                            additionalDocRef.EmbDocEncoding = m_UnimazeInvoice.GetAdditionalDocumentRef(i).Attachment.EmbeddedDocumentBinaryObject.EncodingCode;
                            additionalDocRef.EmbDocFilename = m_UnimazeInvoice.GetAdditionalDocumentRef(i).Attachment.EmbeddedDocumentBinaryObject.Filename;
                            additionalDocRef.EmbDocFormat = m_UnimazeInvoice.GetAdditionalDocumentRef(i).Attachment.EmbeddedDocumentBinaryObject.Format;
                            additionalDocRef.EmbDocMimeCode = m_UnimazeInvoice.GetAdditionalDocumentRef(i).Attachment.EmbeddedDocumentBinaryObject.MimeCode;
                            additionalDocRef.EmbDocUri = m_UnimazeInvoice.GetAdditionalDocumentRef(i).Attachment.EmbeddedDocumentBinaryObject.Uri;
                            additionalDocRef.EmbDocValue = m_UnimazeInvoice.GetAdditionalDocumentRef(i).Attachment.EmbeddedDocumentBinaryObject.Value;
                            // The size is the Length of whatever the library returned as Value. A
                            // null Value throws on this line, and the catch below then clears
                            // HasEmbeddedDoc.
                            additionalDocRef.EmbDocValueSize = additionalDocRef.EmbDocValue.Length;
                        }
                        catch (Exception) {
                            additionalDocRef.HasEmbeddedDoc = false;
                        }
                    }
                }
                else {
                    // Without an attachment, only the first DocumentDescription is tested. It is
                    // trimmed and lowercased before the comparison, so surrounding spaces or a
                    // capital first letter still match.
                    if (m_UnimazeInvoice.GetAdditionalDocumentRef(i).DocumentDescriptionList.Count > 0) {
                        if (m_UnimazeInvoice.GetAdditionalDocumentRef(i).GetDocumentDescription(0).Value.Trim().ToLower() == "eindagi") {
                            // If the description matches but the reference has no ID, isDueDateRef
                            // stays false and the reference is stored like any other.
                            if (m_UnimazeInvoice.GetAdditionalDocumentRef(i).IDSet) {
                                // DateTime.Parse uses the current culture. Text it cannot parse
                                // throws FormatException, which aborts the whole section through
                                // the outer catch. When several references match, the last one
                                // parsed sets FinDueDtPeppolBis3.
                                DateTime dueDate = DateTime.Parse(m_UnimazeInvoice.GetAdditionalDocumentRef(i).ID.Value);
                                FinDueDtPeppolBis3 = dueDate.ToUniversalTime().Subtract(DateTime.UnixEpoch).TotalMilliseconds / 1000f+"";
                                isDueDateRef = true;
                            }
                        }
                    }
                }
                // DocId defaults to an empty string. DocIdSchemeID is also empty when the ID
                // exists but carries no schemeID attribute.
                additionalDocRef.DocId = m_UnimazeInvoice.GetAdditionalDocumentRef(i).IDSet ? m_UnimazeInvoice.GetAdditionalDocumentRef(i).ID.Value : "";
                additionalDocRef.DocIdSchemeID = m_UnimazeInvoice.GetAdditionalDocumentRef(i).IDSet && m_UnimazeInvoice.GetAdditionalDocumentRef(i).ID.SchemeID != null ?
                                                        m_UnimazeInvoice.GetAdditionalDocumentRef(i).ID.SchemeID : "";
                // This private try makes any failure while reading the type code give an empty
                // string instead of failing the section. A set code whose Value is null also gives
                // an empty string through ??.
                try {
                    additionalDocRef.DocumentTypeCode = m_UnimazeInvoice.GetAdditionalDocumentRef(i).DocumentTypeCodeSet == false ? "" : m_UnimazeInvoice.GetAdditionalDocumentRef(i).DocumentTypeCode.Value ?? "";
                } catch {
                    additionalDocRef.DocumentTypeCode = "";
                }
                // Due-date references are dropped only here, after their dkAdditionalDocRef has
                // been filled, so the list is already non-null by this point.
                if (!isDueDateRef) {
                    AdditionalDocRefList.Add(additionalDocRef);
                }
            }
        }
        catch (Exception e) {
	        // Wraps errors from the additional-reference loop, including a failed due-date parse.
	        throw new Exception(string.Format("Error reading AdditionalDocumentRef info: {0}", e.Message));
        }

        //OrderReference
        try {
            // OrderReferenceId stays null when there is no OrderReference, and becomes an empty
            // string when the reference has no ID.
            if (m_UnimazeInvoice.OrderReferenceSet) {
            OrderReferenceId = m_UnimazeInvoice.OrderReference.IDSet ? m_UnimazeInvoice.OrderReference.ID.Value : "";
            }
        }
        catch (Exception e) {
	        throw new Exception(string.Format("Error reading OrderReferenceId info: {0}",e.Message));
        }

        //AccountingSupplierParty
        try {
            // Builds the supplier only when an AccountingSupplierParty exists. Party details are
            // read only when its Party is set, so a supplier without a Party carries just the
            // customer-assigned account ID.
            if (m_UnimazeInvoice.AccountingSupplierPartySet) {
                // The field is typed IdkSupplier, so each assignment below casts it back to
                // dkSupplier to reach the concrete fields.
                Supplier = new dkSupplier();
                (Supplier as dkSupplier).CustAssignedAccId = m_UnimazeInvoice.AccountingSupplierParty.CustomerAssignedAccountIDSet ? m_UnimazeInvoice.AccountingSupplierParty.CustomerAssignedAccountID.Value : "";
                if (m_UnimazeInvoice.AccountingSupplierParty.PartySet) {
                    // SupId comes from the first PartyIdentification, or failing that from the
                    // first legal entity's CompanyID. With neither present, SupId is not assigned
                    // here.
                    if (m_UnimazeInvoice.AccountingSupplierParty.Party.GetPartyIdentificationCount() > 0) {
                        (Supplier as dkSupplier).SupId = m_UnimazeInvoice.AccountingSupplierParty.Party.GetPartyIdentification(0).ID.Value;
                    }
                    else if (m_UnimazeInvoice.AccountingSupplierParty.Party.GetPartyLegalEntityCount() > 0) {
                        (Supplier as dkSupplier).SupId = m_UnimazeInvoice.AccountingSupplierParty.Party.GetPartyLegalEntity(0).CompanyIDSet ?
                            m_UnimazeInvoice.AccountingSupplierParty.Party.GetPartyLegalEntity(0).CompanyID.Value : "";
                    }

                    // The endpoint value and its two scheme attributes are copied as the library
                    // returns them, without the empty-string defaults used elsewhere.
                    if (m_UnimazeInvoice.AccountingSupplierParty.Party.EndpointIDSet) {
                        (Supplier as dkSupplier).EndPointIdVal = m_UnimazeInvoice.AccountingSupplierParty.Party.EndpointID.Value;
                        (Supplier as dkSupplier).EndPointIdSchemeId = m_UnimazeInvoice.AccountingSupplierParty.Party.EndpointID.SchemeID;
                        (Supplier as dkSupplier).EndPointIdSchemeAgId = m_UnimazeInvoice.AccountingSupplierParty.Party.EndpointID.SchemeAgencyID;
                    }

                    // Only the first PartyName is used.
                    if (m_UnimazeInvoice.AccountingSupplierParty.Party.GetPartyNameCount() > 0) {
                        (Supplier as dkSupplier).SupName = m_UnimazeInvoice.AccountingSupplierParty.Party.GetPartyName(0).Name.Value;
                    }

                    // LegalCompanyId reads the same CompanyID as the SupId fallback above. When
                    // there is no PartyIdentification, both therefore hold the same value.
                    if (m_UnimazeInvoice.AccountingSupplierParty.Party.GetPartyLegalEntityCount() > 0) {
                        (Supplier as dkSupplier).LegalCompanyId = m_UnimazeInvoice.AccountingSupplierParty.Party.GetPartyLegalEntity(0).CompanyIDSet ?
                        m_UnimazeInvoice.AccountingSupplierParty.Party.GetPartyLegalEntity(0).CompanyID.Value : "";
                    }

                    // Street, city and postal zone each default to an empty string when their
                    // element is absent.
                    if (m_UnimazeInvoice.AccountingSupplierParty.Party.PostalAddressSet) {
                        (Supplier as dkSupplier).StreetName = m_UnimazeInvoice.AccountingSupplierParty.Party.PostalAddress.StreetNameSet ?
                         m_UnimazeInvoice.AccountingSupplierParty.Party.PostalAddress.StreetName.Value : "";
                        (Supplier as dkSupplier).CityName = m_UnimazeInvoice.AccountingSupplierParty.Party.PostalAddress.CityNameSet ?
                        m_UnimazeInvoice.AccountingSupplierParty.Party.PostalAddress.CityName.Value : "";
                        (Supplier as dkSupplier).PostalZone = m_UnimazeInvoice.AccountingSupplierParty.Party.PostalAddress.PostalZoneSet ?
                        m_UnimazeInvoice.AccountingSupplierParty.Party.PostalAddress.PostalZone.Value : "";

                        // For the supplier, the country IdentificationCode wins over the country
                        // Name. The customer block below uses the opposite order. With neither
                        // present, Country is not assigned.
                        if (m_UnimazeInvoice.AccountingSupplierParty.Party.PostalAddress.CountrySet) {
                            if (m_UnimazeInvoice.AccountingSupplierParty.Party.PostalAddress.Country.IdentificationCodeSet) {
                                (Supplier as dkSupplier).Country = m_UnimazeInvoice.AccountingSupplierParty.Party.PostalAddress.Country.IdentificationCode.Value;
                            }
                            else {
                                if (m_UnimazeInvoice.AccountingSupplierParty.Party.PostalAddress.Country.NameSet) {
                                    (Supplier as dkSupplier).Country = m_UnimazeInvoice.AccountingSupplierParty.Party.PostalAddress.Country.Name.Value;
                                }
                            }
                        }
                    }

                    // Contact ID, name and telephone are copied only when a Contact exists; each
                    // is empty when its element is missing.
                    if (m_UnimazeInvoice.AccountingSupplierParty.Party.ContactSet) {
                        (Supplier as dkSupplier).ContactId = m_UnimazeInvoice.AccountingSupplierParty.Party.Contact.IDSet ?
                        m_UnimazeInvoice.AccountingSupplierParty.Party.Contact.ID.Value : "";
                        (Supplier as dkSupplier).ContactName = m_UnimazeInvoice.AccountingSupplierParty.Party.Contact.NameSet ?
                        m_UnimazeInvoice.AccountingSupplierParty.Party.Contact.Name.Value : "";
                        (Supplier as dkSupplier).ContactTelephone = m_UnimazeInvoice.AccountingSupplierParty.Party.Contact.TelephoneSet ?
                        m_UnimazeInvoice.AccountingSupplierParty.Party.Contact.Telephone.Value : "";
                    }

                    // Only the first PartyTaxScheme is mapped. CompanyID and its two scheme
                    // attributes share the CompanyIDSet test, and TaxScheme.ID and its attributes
                    // share TaxScheme.IDSet.
                    if (m_UnimazeInvoice.AccountingSupplierParty.Party.GetPartyTaxSchemeCount() > 0) {
                        (Supplier as dkSupplier).TaxScheme = new dkPartyTaxScheme();
                        ((Supplier as dkSupplier).TaxScheme as dkPartyTaxScheme).CompTaxSchemeValue = m_UnimazeInvoice.AccountingSupplierParty.Party.PartyTaxSchemeList[0].CompanyIDSet ?
                                                    m_UnimazeInvoice.AccountingSupplierParty.Party.PartyTaxSchemeList[0].CompanyID.Value : "";
                        ((Supplier as dkSupplier).TaxScheme as dkPartyTaxScheme).CompTaxSchemeId = m_UnimazeInvoice.AccountingSupplierParty.Party.PartyTaxSchemeList[0].CompanyIDSet ?
                                                    m_UnimazeInvoice.AccountingSupplierParty.Party.PartyTaxSchemeList[0].CompanyID.SchemeID : "";
                        ((Supplier as dkSupplier).TaxScheme as dkPartyTaxScheme).CompTaxSchemeAgId = m_UnimazeInvoice.AccountingSupplierParty.Party.PartyTaxSchemeList[0].CompanyIDSet ?
                                                    m_UnimazeInvoice.AccountingSupplierParty.Party.PartyTaxSchemeList[0].CompanyID.SchemeAgencyID : "";
                        ((Supplier as dkSupplier).TaxScheme as dkPartyTaxScheme).TaxSchemeValue = m_UnimazeInvoice.AccountingSupplierParty.Party.PartyTaxSchemeList[0].TaxScheme.IDSet ?
                                                    m_UnimazeInvoice.AccountingSupplierParty.Party.PartyTaxSchemeList[0].TaxScheme.ID.Value : "";
                        ((Supplier as dkSupplier).TaxScheme as dkPartyTaxScheme).TaxSchemeId = m_UnimazeInvoice.AccountingSupplierParty.Party.PartyTaxSchemeList[0].TaxScheme.IDSet ?
                                                    m_UnimazeInvoice.AccountingSupplierParty.Party.PartyTaxSchemeList[0].TaxScheme.ID.SchemeID : "";
                        ((Supplier as dkSupplier).TaxScheme as dkPartyTaxScheme).TaxSchemeAgId = m_UnimazeInvoice.AccountingSupplierParty.Party.PartyTaxSchemeList[0].TaxScheme.IDSet ?
                                                   m_UnimazeInvoice.AccountingSupplierParty.Party.PartyTaxSchemeList[0].TaxScheme.ID.SchemeAgencyID : "";
                    }
                    (Supplier as dkSupplier).PersonFirstName = m_UnimazeInvoice.AccountingSupplierParty.Party.PersonList.Count > 0 && m_UnimazeInvoice.AccountingSupplierParty.Party.PersonList[0].FirstNameSet ?
                                                                m_UnimazeInvoice.AccountingSupplierParty.Party.PersonList[0].FirstName.Value : "";
                }
        }
        }
        catch (Exception e) {
	        // Wraps any failure while reading the supplier party.
	        throw new Exception(string.Format("Error reading AccountingSupplierParty info: {0}", e.Message));
        }

        //AccountingCustomerParty
        try {
            // The customer is built only when an AccountingCustomerParty exists. Identification,
            // its scheme attributes and the name come from the first PartyIdentification and the
            // first PartyName, each defaulting to an empty string.
            if (m_UnimazeInvoice.AccountingCustomerPartySet) {
                // The cast back to dkAcCustomer is repeated on every assignment, as in the
                // supplier block.
                AcCustomer = new dkAcCustomer();
                (AcCustomer as dkAcCustomer).SuppAssignedAccId = m_UnimazeInvoice.AccountingCustomerParty.SupplierAssignedAccountIDSet ?
                                                        m_UnimazeInvoice.AccountingCustomerParty.SupplierAssignedAccountID.Value : "";
                (AcCustomer as dkAcCustomer).CustAssignedAccId = m_UnimazeInvoice.AccountingCustomerParty.CustomerAssignedAccountIDSet ?
                                                             m_UnimazeInvoice.AccountingCustomerParty.CustomerAssignedAccountID.Value : "";
                (AcCustomer as dkAcCustomer).CustIdValue = m_UnimazeInvoice.AccountingCustomerParty.Party.GetPartyIdentificationCount() > 0 ?
                                                            m_UnimazeInvoice.AccountingCustomerParty.Party.GetPartyIdentification(0).ID.Value : "";
                (AcCustomer as dkAcCustomer).CustIdSchemeAgId = m_UnimazeInvoice.AccountingCustomerParty.Party.GetPartyIdentificationCount() > 0 ?
                                                                m_UnimazeInvoice.AccountingCustomerParty.Party.GetPartyIdentification(0).ID.SchemeAgencyID : "";
                (AcCustomer as dkAcCustomer).CustIdSchemeId = m_UnimazeInvoice.AccountingCustomerParty.Party.GetPartyIdentificationCount() > 0 ?
                                                                m_UnimazeInvoice.AccountingCustomerParty.Party.GetPartyIdentification(0).ID.SchemeID : "";
                (AcCustomer as dkAcCustomer).CustName = m_UnimazeInvoice.AccountingCustomerParty.Party.GetPartyNameCount() > 0 ?
                                                         m_UnimazeInvoice.AccountingCustomerParty.Party.GetPartyName(0).Name.Value : "";

                // The address ID and its SchemeID share one IDSet test. Country takes the Name and
                // falls back to IdentificationCode, the reverse of the supplier order, and is
                // empty when there is no Country element.
                if (m_UnimazeInvoice.AccountingCustomerParty.Party.PostalAddressSet) {
                            (AcCustomer as dkAcCustomer).PostalIdValue = m_UnimazeInvoice.AccountingCustomerParty.Party.PostalAddress.IDSet ? 
                                                                          m_UnimazeInvoice.AccountingCustomerParty.Party.PostalAddress.ID.Value : "";
                            (AcCustomer as dkAcCustomer).PostalIdSchemeId = m_UnimazeInvoice.AccountingCustomerParty.Party.PostalAddress.IDSet ? 
                                                                         m_UnimazeInvoice.AccountingCustomerParty.Party.PostalAddress.ID.SchemeID : "";
                            (AcCustomer as dkAcCustomer).StreetName = m_UnimazeInvoice.AccountingCustomerParty.Party.PostalAddress.StreetNameSet ?
                                                                      m_UnimazeInvoice.AccountingCustomerParty.Party.PostalAddress.StreetName.Value : "";
                            (AcCustomer as dkAcCustomer).CityName = m_UnimazeInvoice.AccountingCustomerParty.Party.PostalAddress.CityNameSet ?
                                                                      m_UnimazeInvoice.AccountingCustomerParty.Party.PostalAddress.CityName.Value : "";
                            (AcCustomer as dkAcCustomer).PostalZone = m_UnimazeInvoice.AccountingCustomerParty.Party.PostalAddress.PostalZoneSet ?
                                                                      m_UnimazeInvoice.AccountingCustomerParty.Party.PostalAddress.PostalZone.Value : "";
                            (AcCustomer as dkAcCustomer).Country = m_UnimazeInvoice.AccountingCustomerParty.Party.PostalAddress.CountrySet ?
                                                                   (m_UnimazeInvoice.AccountingCustomerParty.Party.PostalAddress.Country.NameSet ? m_UnimazeInvoice.AccountingCustomerParty.Party.PostalAddress.Country.Name.Value : m_UnimazeInvoice.AccountingCustomerParty.Party.PostalAddress.Country.IdentificationCode.Value) : "";
                            (AcCustomer as dkAcCustomer).AdditionalStreetName = m_UnimazeInvoice.AccountingCustomerParty.Party.PostalAddress.AdditionalStreetNameSet ? 
                                                                      m_UnimazeInvoice.AccountingCustomerParty.Party.PostalAddress.AdditionalStreetName.Value : "";
                }
            }
        } catch (Exception e ) { 
            // Wraps any failure while reading the customer party.
            throw new Exception( String.Format("Error reading AccountingCustomerParty info: {0}", e.Message) );
        }

        //PayeeParty
        try {
            if (m_UnimazeInvoice.PayeePartySet) {
                    // A PayeeParty without a PartyLegalEntity or without a PartyName is skipped
                    // entirely and PayeeParty stays null, even if it carries a
                    // PartyIdentification.
                    if (m_UnimazeInvoice.PayeeParty.GetPartyLegalEntityCount() > 0 && m_UnimazeInvoice.PayeeParty.GetPartyNameCount() > 0) {
                        // The legal-form fields take the code's ListID, ListAgencyID and Value.
                        // All three are empty when the first legal entity has no
                        // CompanyLegalFormCode.
                        PayeeParty = new dkPayeeParty();
                        (PayeeParty as dkPayeeParty).PartyName = m_UnimazeInvoice.PayeeParty.GetPartyName(0).NameSet ? 
                                                                 m_UnimazeInvoice.PayeeParty.GetPartyName(0).Name.Value : "";
                        (PayeeParty as dkPayeeParty).CompanyId = m_UnimazeInvoice.PayeeParty.GetPartyLegalEntity(0).CompanyIDSet ?
                                                                m_UnimazeInvoice.PayeeParty.GetPartyLegalEntity(0).CompanyID.Value : "";
                        (PayeeParty as dkPayeeParty).PartyIdValue = m_UnimazeInvoice.PayeeParty.GetPartyIdentificationCount() > 0 ? m_UnimazeInvoice.PayeeParty.GetPartyIdentification(0).ID.Value : "";
                        (PayeeParty as dkPayeeParty).PartyIdSchemeId = m_UnimazeInvoice.PayeeParty.GetPartyIdentificationCount() > 0 ? m_UnimazeInvoice.PayeeParty.GetPartyIdentification(0).ID.SchemeID : "";
                        (PayeeParty as dkPayeeParty).CompanyLegalFormId = m_UnimazeInvoice.PayeeParty.GetPartyLegalEntity(0).CompanyLegalFormCodeSet ? m_UnimazeInvoice.PayeeParty.GetPartyLegalEntity(0).CompanyLegalFormCode.ListID : "";
                        (PayeeParty as dkPayeeParty).CompanyLegalFormAgId = m_UnimazeInvoice.PayeeParty.GetPartyLegalEntity(0).CompanyLegalFormCodeSet ? m_UnimazeInvoice.PayeeParty.GetPartyLegalEntity(0).CompanyLegalFormCode.ListAgencyID : "";
                        (PayeeParty as dkPayeeParty).CompanyLegalFormValue = m_UnimazeInvoice.PayeeParty.GetPartyLegalEntity(0).CompanyLegalFormCodeSet ? m_UnimazeInvoice.PayeeParty.GetPartyLegalEntity(0).CompanyLegalFormCode.Value : "";
                    }
            }
        }
        catch (Exception e ) {
            // Wraps any failure while reading the payee party.
            throw new Exception( String.Format("Error reading PayeeParty info: {0}",e.Message) );
        }

        //Delivery
        try {
            // Only the first Delivery is read; any further deliveries are ignored.
            if (m_UnimazeInvoice.GetDeliveryCount() > 0) {
                DeliveryInv = new dkDeliveryInvoice();
                // ActualDeliveryDt uses the same epoch-seconds text as the header dates, or an
                // empty string when the date is absent.
                Unimaze.Composer.Ubl21.Interfaces.IDelivery delivery = m_UnimazeInvoice.GetDelivery(0);
                (DeliveryInv as dkDeliveryInvoice).ActualDeliveryDt = !delivery.ActualDeliveryDateSet ? "" : delivery.ActualDeliveryDate.ToUniversalTime()
                                                .Subtract(DateTime.UnixEpoch).TotalMilliseconds / 1000f+"";
                // The location object is built and attached only when a DeliveryLocation exists. A
                // delivery without one still sets DeliveryInv, but with no DeliveryLocation.
                if (delivery.DeliveryLocationSet) {
                    Unimaze.Composer.Ubl21.Interfaces.ILocation location = delivery.DeliveryLocation;
                    dkDeliveryLocation deliveryLocation = new dkDeliveryLocation();
                    deliveryLocation.Id = location.IDSet ? location.ID.Value : "";
                    if (location.AddressSet) {
                        deliveryLocation.AddressCity = location.Address.CityNameSet ? location.Address.CityName.Value : "";
                        deliveryLocation.AddressPostalZone = location.Address.PostalZoneSet ? location.Address.PostalZone.Value : "";
                        deliveryLocation.AddressStreet = location.Address.StreetNameSet ? location.Address.StreetName.Value : "";
                        // CountryIdentificationCode is left unassigned when the address has no
                        // Country.
                        if (location.Address.CountrySet) {
                            deliveryLocation.CountryIdentificationCode = location.Address.Country.IdentificationCodeSet ? location.Address.Country.IdentificationCode.Value : "";
                        }
                    }
                    // DeliveryPartyName is stored on the location object, so it is read only
                    // inside this block. A DeliveryParty on a delivery that has no
                    // DeliveryLocation is not copied.
                    if (delivery.DeliveryPartySet) {
                        if (delivery.DeliveryParty.GetPartyNameCount() > 0) {
                            deliveryLocation.DeliveryPartyName = delivery.DeliveryParty.GetPartyName(0).NameSet ? delivery.DeliveryParty.GetPartyName(0).Name.Value : "";
                        }
                    }
                    (DeliveryInv as dkDeliveryInvoice).DeliveryLocation = deliveryLocation;
                }
            }
        } catch (Exception e) {
            // Wraps any failure while reading the first delivery.
            throw new Exception(string.Format("Error reading Delivery info {0}", e.Message));
        }

        //PaymentMeans
        try {
            // Only the first PaymentMeans is read.
            if (m_UnimazeInvoice.GetPaymentMeansCount() > 0) {
                // The code Value, ListID and ListAgencyID share the PaymentMeansCodeSet test.
                // PaymentId takes the first PaymentID only. PayDueDate is epoch-seconds text, or
                // empty when absent.
                PaymentMeans = new dkPaymentMeans();
                (PaymentMeans as dkPaymentMeans).PayMeansCodeVal = m_UnimazeInvoice.GetPaymentMeans(0).PaymentMeansCodeSet ? m_UnimazeInvoice.GetPaymentMeans(0).PaymentMeansCode.Value : "";
                (PaymentMeans as dkPaymentMeans).PayMeansCodeListId = m_UnimazeInvoice.GetPaymentMeans(0).PaymentMeansCodeSet ? m_UnimazeInvoice.GetPaymentMeans(0).PaymentMeansCode.ListID : "";
                (PaymentMeans as dkPaymentMeans).PayMeansCodeLAId = m_UnimazeInvoice.GetPaymentMeans(0).PaymentMeansCodeSet ? m_UnimazeInvoice.GetPaymentMeans(0).PaymentMeansCode.ListAgencyID : "";
                (PaymentMeans as dkPaymentMeans).PaymentId = m_UnimazeInvoice.GetPaymentMeans(0).GetPaymentIDCount() > 0 ? m_UnimazeInvoice.GetPaymentMeans(0).GetPaymentID(0).Value : "";
                (PaymentMeans as dkPaymentMeans).PayDueDate = !m_UnimazeInvoice.GetPaymentMeans(0).PaymentDueDateSet ? "" : m_UnimazeInvoice.GetPaymentMeans(0).PaymentDueDate.ToUniversalTime().Subtract(DateTime.UnixEpoch).TotalMilliseconds/1000f+"";
                // Missing account parts default to the string "0" here, not to an empty string.
                // Without a PayeeFinancialAccount, the account ID and branch ID are "0" and
                // PayeeAccTypeCode is left unassigned.
                if (m_UnimazeInvoice.GetPaymentMeans(0).PayeeFinancialAccountSet) {
                    (PaymentMeans as dkPaymentMeans).PayeeFinancialAccId = m_UnimazeInvoice.GetPaymentMeans(0).PayeeFinancialAccount.IDSet ? m_UnimazeInvoice.GetPaymentMeans(0).PayeeFinancialAccount.ID.Value : "0";
                    (PaymentMeans as dkPaymentMeans).PayeeAccTypeCode = m_UnimazeInvoice.GetPaymentMeans(0).PayeeFinancialAccount.AccountTypeCodeSet ? m_UnimazeInvoice.GetPaymentMeans(0).PayeeFinancialAccount.AccountTypeCode.Value : "0";
                    // A financial account without a branch, or a branch without an ID, both give a
                    // branch ID of "0".
                    if (m_UnimazeInvoice.GetPaymentMeans(0).PayeeFinancialAccount.FinancialInstitutionBranchSet) {
                     (PaymentMeans as dkPaymentMeans).FinInstBranchId = m_UnimazeInvoice.GetPaymentMeans(0).PayeeFinancialAccount.FinancialInstitutionBranch.IDSet ?
                                                                         m_UnimazeInvoice.GetPaymentMeans(0).PayeeFinancialAccount.FinancialInstitutionBranch.ID.Value : "0";
                    }
                    else {
                        (PaymentMeans as dkPaymentMeans).FinInstBranchId = "0";
                    }
                }
                else {
                    (PaymentMeans as dkPaymentMeans).PayeeFinancialAccId = "0";
                    (PaymentMeans as dkPaymentMeans).FinInstBranchId = "0";
                }
            }
        }
        catch (Exception e) {
            // Wraps any failure while reading the first payment means.
            throw new Exception(string.Format("Error reading PaymentMeans info: {0}", e.Message));
        }

        //PaymentTerms
        try {
            // Only the first PaymentTerms is read, and only its first Note.
            if (m_UnimazeInvoice.GetPaymentTermsCount() > 0) {
                // PenPerStartDt is the penalty-period start as a culture-formatted short date
                // string, not epoch seconds like the other dates. It is empty when there is no
                // PenaltyPeriod.
                PaymentTerms = new dkPaymentTerms();
                (PaymentTerms as dkPaymentTerms).Note = m_UnimazeInvoice.GetPaymentTerms(0).GetNoteCount() > 0 ? m_UnimazeInvoice.GetPaymentTerms(0).GetNote(0).Value : "";
                (PaymentTerms as dkPaymentTerms).PenPerStartDt = m_UnimazeInvoice.GetPaymentTerms(0).PenaltyPeriodSet == false ? "" :
                                                                 m_UnimazeInvoice.GetPaymentTerms(0).PenaltyPeriod.StartDate.ToShortDateString();
                // SettlePerStartDt is epoch-seconds text, or "0" when there is no
                // SettlementPeriod. Amount below is the decimal cast to double, or 0 when absent,
                // with its CurrencyID or an empty string.
                if (m_UnimazeInvoice.GetPaymentTerms(0).SettlementPeriodSet) { 
                    (PaymentTerms as dkPaymentTerms).SettlePerStartDt = m_UnimazeInvoice.GetPaymentTerms(0).SettlementPeriod.StartDate.ToUniversalTime().Subtract(DateTime.UnixEpoch).TotalMilliseconds/1000f+"";
                    }
                    else {
                        (PaymentTerms as dkPaymentTerms).SettlePerStartDt = "0";
                }
                (PaymentTerms as dkPaymentTerms).Amount = m_UnimazeInvoice.GetPaymentTerms(0).AmountSet ? (double) m_UnimazeInvoice.GetPaymentTerms(0).Amount.Value : 0f;
                (PaymentTerms as dkPaymentTerms).AmountCurrency = m_UnimazeInvoice.GetPaymentTerms(0).AmountSet ? m_UnimazeInvoice.GetPaymentTerms(0).Amount.CurrencyID : "";
            }
        }
        catch (Exception e) {
            // Wraps any failure while reading the first payment terms.
            throw new Exception(string.Format("Error reading PaymentTerms info: {0}",e.Message));
        }

        //AllowanceCharge
        try {
            // The list is created only when the document has allowance charges. Without any, it
            // stays null and GetAllowanceChargeCount returns 0.
            if (m_UnimazeInvoice.GetAllowanceChargeCount() > 0) {
                AllowanceChargeList = new List<IdkAllowanceCharge>();
                foreach (Unimaze.Composer.Ubl21.Interfaces.IAllowanceCharge allowanceChrg in m_UnimazeInvoice.AllowanceChargeList) {
                    dkAllowanceCharge allowanceCharge = new dkAllowanceCharge();
                    // Decimal amounts are cast to double here and throughout this method, which
                    // can round values with many significant digits. A missing amount becomes 0
                    // and a missing currency an empty string.
                    allowanceCharge.Amount = (double)(allowanceChrg.AmountSet ? allowanceChrg.Amount.Value : 0m);
                    allowanceCharge.AmountCurr = allowanceChrg.AmountSet ? allowanceChrg.Amount.CurrencyID : "";

                    allowanceCharge.BaseAmount = (double)(allowanceChrg.BaseAmountSet ? allowanceChrg.BaseAmount.Value : 0m);
                    allowanceCharge.BaseAmountCurr = allowanceChrg.BaseAmountSet ? allowanceChrg.BaseAmount.CurrencyID : "";

                    // An absent ChargeIndicator is read as false, the same value as an explicit
                    // allowance.
                    allowanceCharge.ChargeIndicator = allowanceChrg.ChargeIndicatorSet ? allowanceChrg.ChargeIndicator : false;

                    // Only the first TaxCategory is mapped, and only its ID value.
                    if (allowanceChrg.TaxCategoryList.Count > 0) {
                        allowanceCharge.TaxCategory = new dkTaxCategory();
                        (allowanceCharge.TaxCategory as dkTaxCategory).IdValue = allowanceChrg.GetTaxCategory(0).IDSet ? allowanceChrg.GetTaxCategory(0).ID.Value : "";
                    }

                    // Only the first reason text is taken. The reason code is copied separately
                    // and is empty when absent.
                    allowanceCharge.ChargeReason = allowanceChrg.AllowanceChargeReasonList.Count > 0 ? allowanceChrg.AllowanceChargeReasonList[0].Value : "";
                    allowanceCharge.ChargeReasonCode = allowanceChrg.AllowanceChargeReasonCodeSet ? allowanceChrg.AllowanceChargeReasonCode.Value : "";

                    // MultiplierFactorNumeric is a decimal on the library side and becomes 0 when
                    // absent.
                    allowanceCharge.MultiplierFactNum = (double)(allowanceChrg.MultiplierFactorNumericSet ? allowanceChrg.MultiplierFactorNumeric : 0m);

                    AllowanceChargeList.Add(allowanceCharge);
                }
            }
        }
        catch (Exception e) {
            // Wraps any failure while reading the document-level allowance charges.
            throw new Exception(string.Format("Error reading AllowanceCharge info: {0}", e.Message));
        }

        //TaxTotal
        try {
            // Each document-level TaxTotal becomes one dkTaxTotal. The list is created on the
            // first one, so it stays null for a document without any.
            foreach (Unimaze.Composer.Ubl21.Interfaces.ITaxTotal taxTotal in m_UnimazeInvoice.TaxTotalList) {
                if (TaxTotalList == null) TaxTotalList = new List<IdkTaxTotal>();
                dkTaxTotal taxTotalItem = new dkTaxTotal();
                // A missing TaxAmount gives 0 and an empty currency, so it cannot be told apart
                // from a zero tax amount.
                taxTotalItem.TaxAmountVal = (double)(taxTotal.TaxAmountSet ? taxTotal.TaxAmount.Value : 0m);
                taxTotalItem.TaxAmountCurrency = taxTotal.TaxAmountSet ? taxTotal.TaxAmount.CurrencyID : "";

                foreach (Unimaze.Composer.Ubl21.Interfaces.ITaxSubtotal taxSubTotal in taxTotal.TaxSubtotalList) {
                    // SubTotalList is also created only on the first subtotal, so it stays null
                    // for a TaxTotal that has no subtotals.
                    if (taxTotalItem.SubTotalList == null) taxTotalItem.SubTotalList = new List<IdkTaxSubTotal>();
                    dkTaxSubTotal taxSubTotalItem = new dkTaxSubTotal();
                    taxSubTotalItem.TaxableAmount = (double)(taxSubTotal.TaxableAmountSet ? taxSubTotal.TaxableAmount.Value : 0m);
                    taxSubTotalItem.TaxableAmountCurrency = taxSubTotal.TaxableAmountSet ? taxSubTotal.TaxableAmount.CurrencyID : "";
                    taxSubTotalItem.TaxAmount = (double)(taxSubTotal.TaxAmountSet ? taxSubTotal.TaxAmount.Value : 0m);
                    taxSubTotalItem.TaxAmountCurrency = taxSubTotal.TaxAmountSet ? taxSubTotal.TaxAmount.CurrencyID  : "";
                    // Here the TaxScheme fields are tested with TaxScheme.IDSet alone.
                    // TaxSchemeIdName comes from the ID's SchemeName attribute, and Percent
                    // becomes 0 when absent.
                    if (taxSubTotal.TaxCategorySet) {
                        taxSubTotalItem.TaxCategory = new dkTaxCategory();
                        (taxSubTotalItem.TaxCategory as dkTaxCategory).IdValue = taxSubTotal.TaxCategory.IDSet ? taxSubTotal.TaxCategory.ID.Value : "";
                        (taxSubTotalItem.TaxCategory as dkTaxCategory).IdSchemeAgencyId = taxSubTotal.TaxCategory.IDSet ? taxSubTotal.TaxCategory.ID.SchemeAgencyID : "";
                        (taxSubTotalItem.TaxCategory as dkTaxCategory).IdSchemeId = taxSubTotal.TaxCategory.IDSet ? taxSubTotal.TaxCategory.ID.SchemeID : "";
                        (taxSubTotalItem.TaxCategory as dkTaxCategory).Percent = (double)(taxSubTotal.TaxCategory.PercentSet ? taxSubTotal.TaxCategory.Percent : 0m);
                        (taxSubTotalItem.TaxCategory as dkTaxCategory).TaxSchemeIdVal = taxSubTotal.TaxCategory.TaxScheme.IDSet ? taxSubTotal.TaxCategory.TaxScheme.ID.Value : "";
                        (taxSubTotalItem.TaxCategory as dkTaxCategory).TaxSchemeIdSchemeAId = taxSubTotal.TaxCategory.TaxScheme.IDSet ? taxSubTotal.TaxCategory.TaxScheme.ID.SchemeAgencyID : "";
                        (taxSubTotalItem.TaxCategory as dkTaxCategory).TaxSchemeIdSchemeId = taxSubTotal.TaxCategory.TaxScheme.IDSet ? taxSubTotal.TaxCategory.TaxScheme.ID.SchemeID : "";
                        (taxSubTotalItem.TaxCategory as dkTaxCategory).TaxSchemeIdName = taxSubTotal.TaxCategory.TaxScheme.IDSet ? taxSubTotal.TaxCategory.TaxScheme.ID.SchemeName : "";
                    }
                    // The subtotal is added even when it has no TaxCategory, in which case its
                    // TaxCategory stays unassigned.
                    taxTotalItem.SubTotalList.Add(taxSubTotalItem);
                }    

                // Totals are appended in document order, so GetTaxTotalAt(0) is the first TaxTotal
                // in the XML.
                TaxTotalList.Add(taxTotalItem);
            }
        }
        catch (Exception e) {
            // Wraps any failure while reading the document-level tax totals.
            throw new Exception(string.Format("Error reading TaxTotal info: {0}",e.Message));
        }

        //LegalMonetaryTotal
        try {
            // Each of the six amounts is copied as a double with its CurrencyID, or as 0 and an
            // empty string when absent. A missing amount therefore cannot be told apart from a
            // zero one.
            if (m_UnimazeInvoice.LegalMonetaryTotalSet) {
                LegalMonTotal = new dkLegalMonetaryTotal();
                (LegalMonTotal as dkLegalMonetaryTotal).LineExtAmount = (double)(m_UnimazeInvoice.LegalMonetaryTotal.LineExtensionAmountSet ? m_UnimazeInvoice.LegalMonetaryTotal.LineExtensionAmount.Value : 0m);
                (LegalMonTotal as dkLegalMonetaryTotal).LineExtAmountCurr = m_UnimazeInvoice.LegalMonetaryTotal.LineExtensionAmountSet ? m_UnimazeInvoice.LegalMonetaryTotal.LineExtensionAmount.CurrencyID : "";

                (LegalMonTotal as dkLegalMonetaryTotal).PayableAmount = (double)(m_UnimazeInvoice.LegalMonetaryTotal.PayableAmountSet ? m_UnimazeInvoice.LegalMonetaryTotal.PayableAmount.Value : 0m);
                (LegalMonTotal as dkLegalMonetaryTotal).PayableAmountCurr =  m_UnimazeInvoice.LegalMonetaryTotal.PayableAmountSet ? m_UnimazeInvoice.LegalMonetaryTotal.PayableAmount.CurrencyID : "";

                (LegalMonTotal as dkLegalMonetaryTotal).TaxExclAmount = (double)(m_UnimazeInvoice.LegalMonetaryTotal.TaxExclusiveAmountSet ? m_UnimazeInvoice.LegalMonetaryTotal.TaxExclusiveAmount.Value : 0m);
                (LegalMonTotal as dkLegalMonetaryTotal).TaxExclAmountCurr = m_UnimazeInvoice.LegalMonetaryTotal.TaxExclusiveAmountSet ? m_UnimazeInvoice.LegalMonetaryTotal.TaxExclusiveAmount.CurrencyID : "";

                (LegalMonTotal as dkLegalMonetaryTotal).TaxInclAmount = (double)(m_UnimazeInvoice.LegalMonetaryTotal.TaxInclusiveAmountSet ? m_UnimazeInvoice.LegalMonetaryTotal.TaxInclusiveAmount.Value : 0m);
                (LegalMonTotal as dkLegalMonetaryTotal).TaxInclAmountCurr = m_UnimazeInvoice.LegalMonetaryTotal.TaxInclusiveAmountSet ? m_UnimazeInvoice.LegalMonetaryTotal.TaxInclusiveAmount.CurrencyID : "";

                (LegalMonTotal as dkLegalMonetaryTotal).PrepaidAmount = (double)(m_UnimazeInvoice.LegalMonetaryTotal.PrepaidAmountSet ? m_UnimazeInvoice.LegalMonetaryTotal.PrepaidAmount.Value : 0m);
                (LegalMonTotal as dkLegalMonetaryTotal).PrepaidAmountCurr = m_UnimazeInvoice.LegalMonetaryTotal.PrepaidAmountSet ? m_UnimazeInvoice.LegalMonetaryTotal.PrepaidAmount.CurrencyID : "";

                (LegalMonTotal as dkLegalMonetaryTotal).PayableRoundingAmount = (double)(m_UnimazeInvoice.LegalMonetaryTotal.PayableRoundingAmountSet ? m_UnimazeInvoice.LegalMonetaryTotal.PayableRoundingAmount.Value : 0m);
                (LegalMonTotal as dkLegalMonetaryTotal).PayableRoundingAmountCurr = m_UnimazeInvoice.LegalMonetaryTotal.PayableRoundingAmountSet ? m_UnimazeInvoice.LegalMonetaryTotal.PayableRoundingAmount.CurrencyID : "";
            }
        }
        catch (Exception e) {
            // Wraps any failure while reading the monetary total.
            throw new Exception(string.Format("Error reading LegalMonetaryTotal info: {0}",e.Message));
        }

        //InvoiceLine
        try {
            // Each InvoiceLine becomes one dkBDocsInvoiceLine, appended to Lines in document
            // order.
            foreach (Unimaze.Composer.Ubl21.Interfaces.IInvoiceLine invObj in m_UnimazeInvoice.InvoiceLineList) {
                // Lines is public and may have been set to null from outside, so it is recreated
                // in that case.
                if (Lines == null) Lines = new List<IdkBDocsInvoiceLine>();

                dkBDocsInvoiceLine line = new dkBDocsInvoiceLine();
                line.IdValue = invObj.IDSet ? invObj.ID.Value : "";
                line.InvQuantity = (double)(invObj.InvoicedQuantitySet ? invObj.InvoicedQuantity.Value : 0m);
                // The unit code defaults to C62 when there is no InvoicedQuantity, and the next
                // line applies the same default when the code is an empty string. A null UnitCode
                // is not replaced, because only the empty string is compared.
                line.InvQuantityUnitCode = invObj.InvoicedQuantitySet ? invObj.InvoicedQuantity.UnitCode : "C62";
                if (line.InvQuantityUnitCode == "") line.InvQuantityUnitCode = "C62";
                line.LineExtentionAmount = (double)(invObj.LineExtensionAmountSet ? invObj.LineExtensionAmount.Value : 0m);

                // Accounting cost and its code each fall back to an empty string.
                line.AccountingCost = invObj.AccountingCostSet ? invObj.AccountingCost.Value : "";
                line.AccountingCostCode = invObj.AccountingCostCodeSet ? invObj.AccountingCostCode.Value : ""; 

                //Item
                if (invObj.ItemSet) {
                    // The dkItem is created only when the line has an Item; otherwise line.Item
                    // and the line's item fields stay unassigned. The name and the buyer's and
                    // seller's IDs are written to the line first and then copied into the item, so
                    // both carry the same values.
                    dkItem item = new dkItem();
                    line.ItemName = invObj.Item.NameSet? invObj.Item.Name.Value : "";
                    line.BuyersItemId = invObj.Item.BuyersItemIdentificationSet ? invObj.Item.BuyersItemIdentification.ID.Value : "";
                    line.SellersItemId = invObj.Item.SellersItemIdentificationSet ? invObj.Item.SellersItemIdentification.ID.Value : "";
                    // Only the first ClassifiedTaxCategory is used. Its ID goes to the line, and
                    // to the item when present.
                    line.ItemClassifiedTaxCat = invObj.Item.GetClassifiedTaxCategoryCount() > 0 ? invObj.Item.GetClassifiedTaxCategory(0).ID.Value : "";
                    if (invObj.Item.GetClassifiedTaxCategoryCount() > 0) {
                        // A category without a Percent gives -1 rather than 0, so a missing rate
                        // can be told apart from an explicit rate of 0. With no category at all,
                        // ItemClassifiedTaxPercent is not assigned.
                        line.ItemClassifiedTaxPercent = (double)(invObj.Item.GetClassifiedTaxCategory(0).PercentSet ? 
                                                               invObj.Item.GetClassifiedTaxCategory(0).Percent : -1m);
                        item.ClassifiedTaxCatPercent = line.ItemClassifiedTaxPercent;
                        item.ClassifiedTaxCatId = line.ItemClassifiedTaxCat;
                        // The scheme ID is the ID value of the category's TaxScheme, or empty when
                        // the category has no TaxScheme.
                        item.ClassifiedTaxCatSchemeId = invObj.Item.GetClassifiedTaxCategory(0).TaxSchemeSet ? 
                                                      invObj.Item.GetClassifiedTaxCategory(0).TaxScheme.ID.Value : "";       
                    }
                    item.ItemName = line.ItemName;
                    item.BuyersItemId = line.BuyersItemId;
                    item.SellersItemId = line.SellersItemId;
                    // Only the first item description is kept.
                    item.ItemDescription = invObj.Item.GetDescriptionCount() > 0 ? invObj.Item.GetDescription(0).Value : "";
                    item.StandardItemId = invObj.Item.StandardItemIdentificationSet ? invObj.Item.StandardItemIdentification.ID.Value : "";
                    // The origin country keeps only its IdentificationCode.
                    item.OriginCountry = invObj.Item.OriginCountrySet ? invObj.Item.OriginCountry.IdentificationCode.Value : "";

                    // AdditionalItemProperties is created whenever the library list is non-null,
                    // even when it has no entries, so callers may receive an empty list.
                    if (invObj.Item.AdditionalItemPropertyList != null) {
                        item.AdditionalItemProperties = new List<IdkAdditionalItemProperty>();
                        foreach (Unimaze.Composer.Ubl21.Interfaces.IItemProperty itemProp in invObj.Item.AdditionalItemPropertyList) {
                            // Each property copies Name.Value and the property's Value as given,
                            // without any Set checks.
                            IdkAdditionalItemProperty itemProperty = new dkAdditionalItemProperty();

                            (itemProperty as dkAdditionalItemProperty).PropName = itemProp.Name.Value;
                            (itemProperty as dkAdditionalItemProperty).PropValue = itemProp.Value;

                            item.AdditionalItemProperties.Add(itemProperty);
                        }
                    }

                    // ItemInstances is created only when the item has instances, and stays
                    // unassigned otherwise.
                    if (invObj.Item.ItemInstanceList.Count > 0) {
                        if (item.ItemInstances == null) item.ItemInstances = new List<IdkItemInstance>();

                        foreach (Unimaze.Composer.Ubl21.Interfaces.IItemInstance itemInst in invObj.Item.ItemInstanceList) {
                            IdkItemInstance itemInstance = new dkItemInstance();
                            (itemInstance as dkItemInstance).SerialIdVal = itemInst.SerialIDSet ? itemInst.SerialID.Value : "";

                            // Lot data is stored twice. It goes into a dkLotIdentification holding
                            // the lot number and ExpiryDate (epoch-seconds text, or empty), and
                            // into the flat LotIdVal, LotIdSchemeId and LotIdSchemeAgencyId fields
                            // on the instance.
                            if (itemInst.LotIdentificationSet) {
                                IdkLotIdentification lotIdentif = new dkLotIdentification();
                                (lotIdentif as dkLotIdentification).LotNumberId = itemInst.LotIdentification.LotNumberIDSet ?
                                                                          itemInst.LotIdentification.LotNumberID.Value : "";
                                (lotIdentif as dkLotIdentification).ExpiryDate = !itemInst.LotIdentification.ExpiryDateSet ? "" : itemInst.LotIdentification.ExpiryDate.ToUniversalTime()
                                                                           .Subtract(DateTime.UnixEpoch).TotalMilliseconds/1000f+"";
                                (itemInstance as dkItemInstance).LotIdentification = lotIdentif;
                                (itemInstance as dkItemInstance).LotIdVal = itemInst.LotIdentification.LotNumberIDSet ? itemInst.LotIdentification.LotNumberID.Value : "";
                                (itemInstance as dkItemInstance).LotIdSchemeId = itemInst.LotIdentification.LotNumberIDSet ? itemInst.LotIdentification.LotNumberID.SchemeID : "";
                                (itemInstance as dkItemInstance).LotIdSchemeAgencyId = itemInst.LotIdentification.LotNumberIDSet ? itemInst.LotIdentification.LotNumberID.SchemeAgencyID : "";
                            }

                            // An instance is added even without a LotIdentification; it then
                            // carries only its serial ID.
                            item.ItemInstances.Add(itemInstance);
                        }
                    }

                    // The item is attached only after its properties and instances are filled.
                    line.Item = item;
                }

                // Line-level allowance charges follow the document-level mapping, except that no
                // TaxCategory is read.
                if (invObj.AllowanceChargeList.Count > 0) {
                    line.AllowanceChargeList = new List<IdkAllowanceCharge>();

                    foreach (Unimaze.Composer.Ubl21.Interfaces.IAllowanceCharge allowanceChrg in invObj.AllowanceChargeList) {
                        dkAllowanceCharge allowance = new dkAllowanceCharge();
                        allowance.Amount = (double)(allowanceChrg.AmountSet ? allowanceChrg.Amount.Value : 0m);
                        allowance.AmountCurr = allowanceChrg.AmountSet ? allowanceChrg.Amount.CurrencyID : "";

                        allowance.BaseAmount = (double)(allowanceChrg.BaseAmountSet ? allowanceChrg.BaseAmount.Value : 0m);
                        allowance.BaseAmountCurr = allowanceChrg.BaseAmountSet ? allowanceChrg.BaseAmount.CurrencyID : "";

                        allowance.ChargeIndicator = allowanceChrg.ChargeIndicatorSet ? allowanceChrg.ChargeIndicator : false;

                        allowance.ChargeReason = allowanceChrg.AllowanceChargeReasonList.Count > 0 ? allowanceChrg.AllowanceChargeReasonList[0].Value : "";
                        allowance.ChargeReasonCode = allowanceChrg.AllowanceChargeReasonCodeSet ? allowanceChrg.AllowanceChargeReasonCode.Value : "";

                        allowance.MultiplierFactNum = (double)(allowanceChrg.MultiplierFactorNumericSet ? allowanceChrg.MultiplierFactorNumeric : 0m);

                        line.AllowanceChargeList.Add(allowance);
                    }
                }

                // Price is built only when the line has one. PriceAmount and BaseQuantity become
                // 0, and their currency and unit code become empty, when absent.
                if (invObj.PriceSet) {
                    line.Price = new dkPrice();
                    (line.Price as dkPrice).PriceAmount = (double)(invObj.Price.PriceAmountSet ? invObj.Price.PriceAmount.Value : 0m);
                    (line.Price as dkPrice).PriceAmountCurr = invObj.Price.PriceAmountSet ? invObj.Price.PriceAmount.CurrencyID : "" ;

                    (line.Price as dkPrice).BaseQuantity = (double)(invObj.Price.BaseQuantitySet ? invObj.Price.BaseQuantity.Value : 0m);
                    (line.Price as dkPrice).BaseQuantityUC = invObj.Price.BaseQuantitySet ? invObj.Price.BaseQuantity.UnitCode : "";

                    // Allowance charges nested in the Price are mapped like line-level ones but
                    // kept on the price, separate from line.AllowanceChargeList.
                    if (invObj.Price.AllowanceChargeList.Count > 0) {
                        (line.Price as dkPrice).AllowanceChargeList = new List<IdkAllowanceCharge>();

                        foreach (Unimaze.Composer.Ubl21.Interfaces.IAllowanceCharge allowanceChrg in invObj.Price.AllowanceChargeList) {
                            dkAllowanceCharge allowance = new dkAllowanceCharge();
                            allowance.Amount = (double)(allowanceChrg.AmountSet ? allowanceChrg.Amount.Value : 0m);
                            allowance.AmountCurr = allowanceChrg.AmountSet ? allowanceChrg.Amount.CurrencyID : "";

                            allowance.BaseAmount = (double)(allowanceChrg.BaseAmountSet ? allowanceChrg.BaseAmount.Value : 0m);
                            allowance.BaseAmountCurr = allowanceChrg.BaseAmountSet ? allowanceChrg.BaseAmount.CurrencyID : "";

                            allowance.ChargeIndicator = allowanceChrg.ChargeIndicatorSet ? allowanceChrg.ChargeIndicator : false;

                            allowance.ChargeReason = allowanceChrg.AllowanceChargeReasonList.Count > 0 ? allowanceChrg.AllowanceChargeReasonList[0].Value : "";
                            allowance.ChargeReasonCode = allowanceChrg.AllowanceChargeReasonCodeSet ? allowanceChrg.AllowanceChargeReasonCode.Value : "";

                            allowance.MultiplierFactNum = (double)(allowanceChrg.MultiplierFactorNumericSet ? allowanceChrg.MultiplierFactorNumeric : 0m);

                            (line.Price as dkPrice).AllowanceChargeList.Add(allowance);
                        }
                    }
                }

                // Line tax totals mirror the document-level mapping. One difference is that the
                // TaxScheme fields here are tested with TaxSchemeSet rather than TaxScheme.IDSet.
                if (invObj.TaxTotalList.Count > 0) {
                    if (line.TaxTotalList == null) line.TaxTotalList = new List<IdkTaxTotal>();

                    foreach (Unimaze.Composer.Ubl21.Interfaces.ITaxTotal taxTotal in invObj.TaxTotalList) {
                        dkTaxTotal taxTotalItem = new dkTaxTotal();
                        taxTotalItem.TaxAmountVal = (double)(taxTotal.TaxAmountSet ? taxTotal.TaxAmount.Value : 0m);
                        taxTotalItem.TaxAmountCurrency = taxTotal.TaxAmountSet ? taxTotal.TaxAmount.CurrencyID : "";

                        foreach (Unimaze.Composer.Ubl21.Interfaces.ITaxSubtotal taxSubTotal in taxTotal.TaxSubtotalList) {
                            // As at document level, SubTotalList stays null for a tax total that
                            // has no subtotals.
                            if (taxTotalItem.SubTotalList == null) taxTotalItem.SubTotalList = new List<IdkTaxSubTotal>();
                            dkTaxSubTotal taxSubTotalItem = new dkTaxSubTotal();

                            taxSubTotalItem.TaxableAmount = (double)(taxSubTotal.TaxableAmountSet ? taxSubTotal.TaxableAmount.Value : 0m);
                            taxSubTotalItem.TaxableAmountCurrency = taxSubTotal.TaxableAmountSet ? taxSubTotal.TaxableAmount.CurrencyID : "";
                            taxSubTotalItem.TaxAmount = (double)(taxSubTotal.TaxAmountSet ? taxSubTotal.TaxAmount.Value : 0m);
                            taxSubTotalItem.TaxAmountCurrency = taxSubTotal.TaxAmountSet ? taxSubTotal.TaxAmount.CurrencyID : "";
                            if (taxSubTotal.TaxCategorySet) {
                                taxSubTotalItem.TaxCategory = new dkTaxCategory();
                                (taxSubTotalItem.TaxCategory as dkTaxCategory).IdValue = taxSubTotal.TaxCategory.IDSet ? taxSubTotal.TaxCategory.ID.Value : "";
                                (taxSubTotalItem.TaxCategory as dkTaxCategory).IdSchemeAgencyId = taxSubTotal.TaxCategory.IDSet ? taxSubTotal.TaxCategory.ID.SchemeAgencyID : "";
                                (taxSubTotalItem.TaxCategory as dkTaxCategory).IdSchemeId = taxSubTotal.TaxCategory.IDSet ? taxSubTotal.TaxCategory.ID.SchemeID : "";
                                (taxSubTotalItem.TaxCategory as dkTaxCategory).Percent = (double)(taxSubTotal.TaxCategory.PercentSet ? taxSubTotal.TaxCategory.Percent : 0m);
                                (taxSubTotalItem.TaxCategory as dkTaxCategory).TaxSchemeIdVal = taxSubTotal.TaxCategory.TaxSchemeSet ? taxSubTotal.TaxCategory.TaxScheme.ID.Value : "";
                                (taxSubTotalItem.TaxCategory as dkTaxCategory).TaxSchemeIdName = taxSubTotal.TaxCategory.TaxSchemeSet ? taxSubTotal.TaxCategory.TaxScheme.ID.SchemeName : "";
                                (taxSubTotalItem.TaxCategory as dkTaxCategory).TaxSchemeIdSchemeAId = taxSubTotal.TaxCategory.TaxSchemeSet ? taxSubTotal.TaxCategory.TaxScheme.ID.SchemeAgencyID : "";
                                (taxSubTotalItem.TaxCategory as dkTaxCategory).TaxSchemeIdSchemeId = taxSubTotal.TaxCategory.TaxSchemeSet ? taxSubTotal.TaxCategory.TaxScheme.ID.SchemeID : "";
                            }
                            taxTotalItem.SubTotalList.Add(taxSubTotalItem);
                        }

                        line.TaxTotalList.Add(taxTotalItem);
                    }
                }

                // A line is added only after all its parts have been read. An exception anywhere
                // inside a line stops the remaining lines, while lines already added stay in
                // Lines.
                Lines.Add(line);
            }
        }
        catch (Exception e) {
            // Wraps any failure in the line loop. The lines read before the failure remain in
            // Lines.
            throw new Exception(string.Format("Error in dkBelnoVik when reading invoice lines: {0}",e.Message));
        }

        }

        public string GetInvoiceID()
        {
            return InvoiceID;
        }

        public string GetProfile()
        {
            return ProfileId;
        }

        public string GetCustomizationID()
        {
            return CustomizationId;
        }

        public string GetUBLVersionID()
        {
            return UBLVersionId;
        }

        /// <summary>
        /// Counts the Lines list itself, so the result includes lines from every SetFromUBL call
        /// and is 0 before the first call.
        /// </summary>
        public int GetLineCount()
        {
            return Lines.Count;
        }

        public IdkBDocsInvoiceLine GetLine(int index)
        {
            // The index is passed straight to the list indexer. An index outside 0 to
            // GetLineCount()-1 throws ArgumentOutOfRangeException, whereas GetTaxTotalAt returns
            // null instead.
            return Lines[index];
        }

        /// <summary>
        /// Null when the document had no AccountingCustomerParty, or before SetFromUBL.
        /// </summary>
        public IdkAcCustomer GetAcCustomer()
        {
            return AcCustomer;
        }

        /// <summary>
        /// Null before SetFromUBL and when the document has no IssueDate; otherwise epoch-seconds
        /// text.
        /// </summary>
        public string GetIssueDate()
        {
            return IssueDateSecFromEpoch;
        }

        /// <summary>
        /// An empty string after SetFromUBL when there is no DueDate; null only before SetFromUBL.
        /// </summary>
        public string GetInvoiceDueDate()
        {
            return InvoiceDueDateSecFromEpoch;
        }

        public string GetCurrencyCode()
        {
            return CurrencyCode;
        }

        public string GetNote()
        {
            return Note;
        }

        /// <summary>
        /// Null when the document had no AccountingSupplierParty, or before SetFromUBL.
        /// </summary>
        public IdkSupplier GetSupplier()
        {
            return Supplier;
        }

        /// <summary>
        /// Returns 0 while TaxTotalList is null, which covers both an unparsed instance and a
        /// document without TaxTotal.
        /// </summary>
        public int GetTaxTotalCount()
        {
            if (TaxTotalList != null) return TaxTotalList.Count();
            else return 0;
        }

        /// <summary>
        /// Returns null for a null list, a negative index or an index at or beyond Count. For
        /// example, with two totals, index 2 gives null instead of throwing.
        /// </summary>
        public IdkTaxTotal GetTaxTotalAt(int index)
        {
            if (TaxTotalList != null) {
                if (index < 0) {
                    return null;
                }
                else {
                    if (TaxTotalList.Count > 0 && TaxTotalList.Count() > index) return TaxTotalList[index];
                }
            }
            return null;
        }

        public IdkLegalMonetaryTotal GetLegalMonTotal()
        {
            return LegalMonTotal;
        }

        public IdkPaymentMeans GetPaymentMeans()
        {
            return PaymentMeans;
        }

        public IdkPaymentTerms GetPaymentTerms()
        {
            return PaymentTerms;
        }

        /// <summary>
        /// Returns 0 while AllowanceChargeList is null, which is the case for a document without
        /// allowance charges.
        /// </summary>
        public int GetAllowanceChargeCount()
        {
            if (AllowanceChargeList != null) return AllowanceChargeList.Count();
            else return 0;
        }

        /// <summary>
        /// Uses the same bounds rule as GetTaxTotalAt: any index outside the list gives null rather
        /// than an exception.
        /// </summary>
        public IdkAllowanceCharge GetAllowanceChargeAt(int index)
        {
            if (AllowanceChargeList != null) {
                if (index < 0) {
                    return null;
                }
                else {
                    if (AllowanceChargeList.Count() > index) return AllowanceChargeList[index];
                }
            }
            return null;
        }

        /// <summary>
        /// Holds the issue-date text when the document had no TaxPointDate.
        /// </summary>
        public string GetTaxPointDate()
        {
            return TaxPointDate;
        }

        /// <summary>
        /// Counts only stored references, so due-date references consumed into FinDueDtPeppolBis3
        /// are not included.
        /// </summary>
        public int GetAdditionalRefCount()
        {
            if (AdditionalDocRefList != null) {
                                   return AdditionalDocRefList.Count();
            } else return 0;
        }

        /// <summary>
        /// Accepts only indexes from 0 to GetAdditionalRefCount()-1 and returns null for anything
        /// else.
        /// </summary>
        public IdkAdditionalDocRef GetAdditionalDocRefAt(int index)
        {
            if (AdditionalDocRefList != null) {
                if (index >= 0 && index < AdditionalDocRefList.Count()) {
                                   return AdditionalDocRefList[index];
                }
            }
            return null;
        }

        /// <summary>
        /// Null when there was no OrderReference; an empty string when the reference had no ID.
        /// </summary>
        public string GetOrderReferenceId()
        {
            return OrderReferenceId;
        }

        public string GetAccountingCost()
        {
            return AccountingCost;
        }

        /// <summary>
        /// Null unless a reference with the matching description and an ID was found.
        /// </summary>
        public string GetFinDueDtPeppolBis3()
        {
            return FinDueDtPeppolBis3;
        }

        /// <summary>
        /// Null unless the PayeeParty had both a PartyName and a PartyLegalEntity.
        /// </summary>
        public IdkPayeeParty GetPayeeParty()
        {
            return PayeeParty;
        }

        public string GetBuyerReference()
        {
            return BuyerReference;
        }

        /// <summary>
        /// Describes only the first Delivery of the document, or is null when there is none.
        /// </summary>
        public IdkDeliveryInv GetDeliveryInv()
        {
            return DeliveryInv;
        }

    }
}
