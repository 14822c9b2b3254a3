/*
 * Reads a UBL 2.1 credit note from an XML string into public fields and nested dk objects, then
 * serves them through getter methods. SetFromUBL parses the text with the composer's CreditNote
 * and walks it section by section: header, order reference, attachments, supplier, customer, tax
 * totals, monetary total, allowances and charges, delivery and lines. Each section has its own try
 * that rethrows a new Exception carrying only the inner message, so one failing section stops all
 * later ones while fields already filled stay set. The getters read these fields only after
 * SetFromUBL has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Unimaze.Composer.Ubl21;




namespace BelnoVik
{
    /// <summary>
    /// Implements IdkBDocsCreditNote. All state lives in the public fields below. SetFromUBL writes
    /// them and the Get methods read them, so callers can also read the fields directly.
    /// </summary>
    public class dkBdocsCreditNote : IdkBDocsCreditNote
    {
        /// <summary>
        /// Holds the composer's parsed document from the latest SetFromUBL call. Each call replaces
        /// it with a new CreditNote, and no code outside SetFromUBL reads it.
        /// </summary>
        private CreditNote m_UnimazeCreditNote;

        //Header
        public string UBLVersionId;
        /// <summary>
        /// Stays null, not empty, when the document has no OrderReference, because SetFromUBL
        /// assigns it only inside that check. An OrderReference without an ID gives an empty
        /// string.
        /// </summary>
        public string OrderReferenceId;
        /// <summary>
        /// Empty string when CustomizationID is absent, like the other header strings read through
        /// a Set flag.
        /// </summary>
        public string CustomizationId;
        public string CreditNoteId;
        public string ProfileId;
        /// <summary>
        /// Issue date plus time of day as seconds since the Unix epoch in UTC, written as the text
        /// of a double. For example, 1500 ms after the epoch gives "1.5". Stays null when the
        /// document has no IssueDate.
        /// </summary>
        public string IssueDateSecFromEpoch;
        /// <summary>
        /// Uses the same seconds-since-epoch text as the issue date, but built from TaxPointDate
        /// alone with no time of day added. Null when absent.
        /// </summary>
        public string TaxPointDateSecFromEpoch;
        /// <summary>
        /// Only the first Note element is kept. Any later notes are not read.
        /// </summary>
        public string Note;
        public string UUID;

        /// <summary>
        /// Document currency code, or empty when DocumentCurrencyCode is absent. Amounts elsewhere
        /// carry their own CurrencyID, and this field does not replace those.
        /// </summary>
        public string CurrencyCode;
        /// <summary>
        /// Header-level AccountingCost only. Each line keeps its own AccountingCost and
        /// AccountingCostCode.
        /// </summary>
        public string AccountingCost;

        public string BuyerReference;

        /// <summary>
        /// Null unless the document has at least one Delivery. Only the first Delivery is read into
        /// it.
        /// </summary>
        public IdkDeliveryInv DeliveryInv;

        //Suplier Data
        public IdkSupplier AcSupplier = null;
        /// <summary>
        /// Null when AccountingCustomerParty is absent, just as AcSupplier is null without a
        /// supplier party, so callers must check before use.
        /// </summary>
        public IdkAcCustomer AcCustomer = null;
        /// <summary>
        /// Created on the first tax total, so it stays null for a document with none. GetTaxTotalAt
        /// indexes it directly, so that getter throws instead of returning null when the list is
        /// null or the index is out of range.
        /// </summary>
        public List<IdkTaxTotal> TaxTotalList = null;

        //Monetary TOtal
        public IdkLegalMonetaryTotal LegalMonTotal = null;

        /// <summary>
        /// Lines in document order. Null when the document has no CreditNoteLine, which
        /// GetLineCount reports as zero.
        /// </summary>
        public List<IdkCreditNoteLine> CreditNoteLineList = null;
        /// <summary>
        /// Document-level allowances and charges only; line-level and price-level ones live on each
        /// line. A fresh list replaces it whenever the parsed document has any, and it is left as
        /// it was otherwise.
        /// </summary>
        public List<IdkAllowanceCharge> AllowanceChargeList = null;
        /// <summary>
        /// Null until the first AdditionalDocumentReference is read. GetAdditionalRefCount and
        /// GetAdditionalDocRefAt both handle the null case.
        /// </summary>
        public List<IdkAdditionalDocRef> AdditionalDocRefList = null; //Attachments

        /// <summary>
        /// pass an XML-string for parsing...
        /// return nothing.
        /// </summary>
        /// <param name="XmlStr"></param>
        public void SetFromUBL(string XmlStr)
        {
            // A composer parsing failure is rethrown as a plain Exception holding only the inner
            // message, so the original exception type and stack are not passed on to the caller.
            try { 
                // A fresh composer document per call stops anything parsed earlier from reaching
                // this read through m_UnimazeCreditNote. The public fields, however, are not
                // cleared here.
                m_UnimazeCreditNote = new CreditNote();
                m_UnimazeCreditNote.SetDocument(XmlStr);
            }
            catch (Exception XpEbComp) { throw new Exception(string.Format("Error ebComposer error in CreditNote SetDocument: {0}", XpEbComp.Message)); }

            // Header fields are assigned in order. If one assignment throws, the later ones in
            // this block keep their previous values and no later section runs.
            try {
                // Each optional element is read only after checking the composer's matching Set
                // flag. Absent elements become empty strings, so callers get "" rather than null
                // for these header fields.
                UBLVersionId = m_UnimazeCreditNote.UBLVersionIDSet ? m_UnimazeCreditNote.UBLVersionID.Value : "";
                
                CustomizationId = m_UnimazeCreditNote.CustomizationIDSet ? m_UnimazeCreditNote.CustomizationID.Value : "";
                // CreditNoteId comes from the document's own ID element. It is empty, not null,
                // when that element is missing.
                CreditNoteId = m_UnimazeCreditNote.IDSet ? m_UnimazeCreditNote.ID.Value : "";
                ProfileId = m_UnimazeCreditNote.ProfileIDSet ? m_UnimazeCreditNote.ProfileID.Value : "";
                BuyerReference = m_UnimazeCreditNote.BuyerReferenceSet ? m_UnimazeCreditNote.BuyerReference.Value : "";
                
                // Without an IssueDate both date steps are skipped, and IssueDateSecFromEpoch
                // keeps whatever it held before, which is null on a new instance.
                if (m_UnimazeCreditNote.IssueDateSet)
                {
                    // IssueTime is read without checking an IssueTime flag. Its TimeOfDay is added
                    // to the date, so a date at midnight plus a time of 10:30 gives a moment 37800
                    // seconds later.
                    DateTime IssueTime = m_UnimazeCreditNote.IssueDate.Add(m_UnimazeCreditNote.IssueTime.TimeOfDay);
                    // ToUniversalTime shifts the value by the machine's offset unless its Kind is
                    // already Utc, so for Local or Unspecified values the result depends on the
                    // server time zone. Dividing TotalMilliseconds by 1000 gives seconds with a
                    // fraction, and ToString uses the current culture, which may print a comma as
                    // the decimal separator.
                    IssueDateSecFromEpoch = (IssueTime.ToUniversalTime().Subtract(DateTime.UnixEpoch).TotalMilliseconds / 1000d).ToString();
                }
                // The tax point date is converted without any time of day, so its seconds count
                // starts at the beginning of that day before the UTC shift is applied.
                if (m_UnimazeCreditNote.TaxPointDateSet) TaxPointDateSecFromEpoch = (m_UnimazeCreditNote.TaxPointDate.ToUniversalTime().Subtract(DateTime.UnixEpoch).TotalMilliseconds / 1000d).ToString();

                // GetNoteCount guards GetNote(0), so a document with zero notes yields an empty
                // string here.
                Note = m_UnimazeCreditNote.GetNoteCount() > 0 ? m_UnimazeCreditNote.GetNote(0).Value : "";

                UUID = m_UnimazeCreditNote.UUIDSet ? m_UnimazeCreditNote.UUID.Value : "";
                CurrencyCode = m_UnimazeCreditNote.DocumentCurrencyCodeSet ? m_UnimazeCreditNote.DocumentCurrencyCode.Value : "";
                AccountingCost = m_UnimazeCreditNote.AccountingCostSet ? m_UnimazeCreditNote.AccountingCost.Value : "";


            }
            catch (Exception XpHeader) { throw new Exception(string.Format("Error in BelnoVik.dll setting header data in CreditNote SetFromUbl: {0}", XpHeader.Message)); }

            // The order reference has its own try, so a failure here is reported as an
            // order-reference error instead of a header error.
            try
            {
                // Without an OrderReference element nothing is assigned, which leaves
                // OrderReferenceId at its earlier value.
                if (m_UnimazeCreditNote.OrderReferenceSet)
                {
                    OrderReferenceId = m_UnimazeCreditNote.OrderReference.IDSet ? m_UnimazeCreditNote.OrderReference.ID.Value : "";
                }
            }
            catch (Exception XpOrderRef) { throw new Exception(string.Format("Error reading OrderReferenceId info: {0}", XpOrderRef.Message)); }

            //ADDITIONAL DOCUMENT REFERENCES
            try
            {
                // GetAdditionalDocumentRef(i) is called again for every property read below rather
                // than held in a local. Each reference becomes one dkAdditionalDocRef, appended in
                // document order.
                for (int i = 0; i < m_UnimazeCreditNote.GetAdditionalDocumentRefCount(); i++)
                {
                    // The list is created on first need and never reset. Calling SetFromUBL twice
                    // on one instance therefore appends the second document's references after the
                    // first's.
                    if (AdditionalDocRefList == null) AdditionalDocRefList = new List<IdkAdditionalDocRef>();

                    // Both flags start false and are raised only when the matching part of the
                    // Attachment is present, so callers can test them before reading the URI or
                    // the embedded fields.
                    IdkAdditionalDocRef AdditionalDocRef = new dkAdditionalDocRef();
                    ((dkAdditionalDocRef)AdditionalDocRef).HasExternalRef = false;
                    ((dkAdditionalDocRef)AdditionalDocRef).HasEmbeddedDoc = false;

                    //Read External DocRef data
                    if (m_UnimazeCreditNote.GetAdditionalDocumentRef(i).AttachmentSet)
                    {
                        // An external reference without a URI still sets HasExternalRef, with
                        // RefDocURI left as an empty string.
                        if (m_UnimazeCreditNote.GetAdditionalDocumentRef(i).Attachment.ExternalReferenceSet)
                        {
                            ((dkAdditionalDocRef)AdditionalDocRef).HasExternalRef = true;

                            ((dkAdditionalDocRef)AdditionalDocRef).RefDocURI = m_UnimazeCreditNote.GetAdditionalDocumentRef(i).Attachment.ExternalReference.URISet ? m_UnimazeCreditNote.GetAdditionalDocumentRef(i).Attachment.ExternalReference.URI.Value : "";
                        }

                        // HasEmbeddedDoc is raised before the fields are read so that the inner
                        // catch can lower it again on failure.
                        if (m_UnimazeCreditNote.GetAdditionalDocumentRef(i).Attachment.EmbeddedDocumentBinaryObjectSet)
                        {
                            ((dkAdditionalDocRef)AdditionalDocRef).HasEmbeddedDoc = true;

                            // Any failure while copying the embedded object, such as a null Value
                            // making Length fail, sets HasEmbeddedDoc back to false without ending
                            // the loop. Fields copied before the failure stay on the object.
                            // EmbDocValueSize is the Length of the copied value.
                            try
                            {
                                ((dkAdditionalDocRef)AdditionalDocRef).EmbDocCharSet = m_UnimazeCreditNote.GetAdditionalDocumentRef(i).Attachment.EmbeddedDocumentBinaryObject.CharacterSetCode;
                                ((dkAdditionalDocRef)AdditionalDocRef).EmbDocEncoding = m_UnimazeCreditNote.GetAdditionalDocumentRef(i).Attachment.EmbeddedDocumentBinaryObject.EncodingCode;
                                ((dkAdditionalDocRef)AdditionalDocRef).EmbDocFilename = m_UnimazeCreditNote.GetAdditionalDocumentRef(i).Attachment.EmbeddedDocumentBinaryObject.Filename;
                                ((dkAdditionalDocRef)AdditionalDocRef).EmbDocFormat = m_UnimazeCreditNote.GetAdditionalDocumentRef(i).Attachment.EmbeddedDocumentBinaryObject.Format;
                                ((dkAdditionalDocRef)AdditionalDocRef).EmbDocMimeCode = m_UnimazeCreditNote.GetAdditionalDocumentRef(i).Attachment.EmbeddedDocumentBinaryObject.MimeCode;
                                ((dkAdditionalDocRef)AdditionalDocRef).EmbDocUri = m_UnimazeCreditNote.GetAdditionalDocumentRef(i).Attachment.EmbeddedDocumentBinaryObject.Uri;

                                ((dkAdditionalDocRef)AdditionalDocRef).EmbDocValue = m_UnimazeCreditNote.GetAdditionalDocumentRef(i).Attachment.EmbeddedDocumentBinaryObject.Value;
                                ((dkAdditionalDocRef)AdditionalDocRef).EmbDocValueSize = ((dkAdditionalDocRef)AdditionalDocRef).EmbDocValue.Length;
                            }
                            catch (Exception) { ((dkAdditionalDocRef)AdditionalDocRef).HasEmbeddedDoc = false; }
                        }
                    }

                    ((dkAdditionalDocRef)AdditionalDocRef).DocId = m_UnimazeCreditNote.GetAdditionalDocumentRef(i).IDSet ? m_UnimazeCreditNote.GetAdditionalDocumentRef(i).ID.Value : "";
                    ((dkAdditionalDocRef)AdditionalDocRef).DocIdSchemeID = m_UnimazeCreditNote.GetAdditionalDocumentRef(i).IDSet && m_UnimazeCreditNote.GetAdditionalDocumentRef(i).ID.SchemeID != null ? m_UnimazeCreditNote.GetAdditionalDocumentRef(i).ID.SchemeID : "";

                    // DocumentTypeCode has its own try, so an error reading it yields an empty
                    // string instead of aborting the whole reference section. A null Value also
                    // becomes empty through the ?? operator.
                    try { ((dkAdditionalDocRef)AdditionalDocRef).DocumentTypeCode = m_UnimazeCreditNote.GetAdditionalDocumentRef(i).DocumentTypeCodeSet ? m_UnimazeCreditNote.GetAdditionalDocumentRef(i).DocumentTypeCode.Value ?? "" : ""; } catch { ((dkAdditionalDocRef)AdditionalDocRef).DocumentTypeCode = ""; }

                    // The reference is added even when it has neither an attachment nor an ID,
                    // with both flags false and empty identifiers.
                    AdditionalDocRefList.Add(AdditionalDocRef);
                }
            }
            catch (Exception XpDocRef) { throw new Exception(string.Format("Error reading AdditionalDocumentRef info in CreditNote: {0}", XpDocRef.Message)); }


            //SUPPLIER INFORMATION
            try
            {
                // Supplier data is built only when AccountingSupplierParty is present; otherwise
                // AcSupplier stays null. Each sub-block below has its own try naming its part,
                // nested inside this outer try, which adds the supplier prefix.
                if (m_UnimazeCreditNote.AccountingSupplierPartySet)
                {
                    AcSupplier = new dkSupplier();

                    ((dkSupplier)AcSupplier).CustAssignedAccId = m_UnimazeCreditNote.AccountingSupplierParty.CustomerAssignedAccountIDSet ? m_UnimazeCreditNote.AccountingSupplierParty.CustomerAssignedAccountID.Value : "";
                    // Without a Party only CustAssignedAccId is filled, and the remaining supplier
                    // fields are left unassigned.
                    if (m_UnimazeCreditNote.AccountingSupplierParty.PartySet)
                    {
                        try
                        {
                            // SupId prefers the first PartyIdentification ID. Only when there is
                            // none does it fall back to the first legal entity's CompanyID, which
                            // is empty if unset. With neither, SupId is left unassigned.
                            if (m_UnimazeCreditNote.AccountingSupplierParty.Party.GetPartyIdentificationCount() > 0)
                            {
                                ((dkSupplier)AcSupplier).SupId = m_UnimazeCreditNote.AccountingSupplierParty.Party.GetPartyIdentification(0).ID.Value;
                            }
                            else if (m_UnimazeCreditNote.AccountingSupplierParty.Party.GetPartyLegalEntityCount() > 0)
                            {
                                ((dkSupplier)AcSupplier).SupId = m_UnimazeCreditNote.AccountingSupplierParty.Party.GetPartyLegalEntity(0).CompanyIDSet ? m_UnimazeCreditNote.AccountingSupplierParty.Party.GetPartyLegalEntity(0).CompanyID.Value : "";
                            }
                        }
                        catch (Exception XpSuppID) { throw new Exception(string.Format("Error reading supplier party identification {0}", XpSuppID.Message)); }
                        try
                        {
                            // The endpoint value and its scheme attributes are copied as given, so
                            // SchemeID or SchemeAgencyID may be null when the XML omits them.
                            if (m_UnimazeCreditNote.AccountingSupplierParty.Party.EndpointIDSet)
                            {
                                ((dkSupplier)AcSupplier).EndPointIdVal = m_UnimazeCreditNote.AccountingSupplierParty.Party.EndpointID.Value;
                                ((dkSupplier)AcSupplier).EndPointIdSchemeId = m_UnimazeCreditNote.AccountingSupplierParty.Party.EndpointID.SchemeID;
                                ((dkSupplier)AcSupplier).EndPointIdSchemeAgId = m_UnimazeCreditNote.AccountingSupplierParty.Party.EndpointID.SchemeAgencyID;
                            }
                        }
                        catch (Exception XpSuppEP) { throw new Exception(string.Format("Error reading supplier Endpoint {0}", XpSuppEP.Message)); }

                        try {
                            // Only the first PartyName is used, and its Name is read without
                            // checking a Name flag.
                            if (m_UnimazeCreditNote.AccountingSupplierParty.Party.GetPartyNameCount() > 0)
                            {
                                ((dkSupplier)AcSupplier).SupName = m_UnimazeCreditNote.AccountingSupplierParty.Party.GetPartyName(0).Name.Value;
                            }
                        }
                        catch (Exception XpSuppPartyName) { throw new Exception(string.Format("Error reading supplier party name {0}", XpSuppPartyName.Message)); }
                        
                        try {
                            // LegalCompanyId is read independently of SupId. When no
                            // PartyIdentification exists, the same CompanyID appears in both
                            // fields.
                            if (m_UnimazeCreditNote.AccountingSupplierParty.Party.GetPartyLegalEntityCount() > 0)
                            {
                                ((dkSupplier)AcSupplier).LegalCompanyId = m_UnimazeCreditNote.AccountingSupplierParty.Party.GetPartyLegalEntity(0).CompanyIDSet ? m_UnimazeCreditNote.AccountingSupplierParty.Party.GetPartyLegalEntity(0).CompanyID.Value : "";
                            }
                        }
                        catch (Exception XpSuppLegEnt) { throw new Exception(string.Format("Error reading supplier party Legal company id {0}", XpSuppLegEnt.Message)); }

                        try {
                            // Street, city and postal zone each become empty when absent. Without
                            // a PostalAddress all of them, and Country, are left unassigned.
                            if (m_UnimazeCreditNote.AccountingSupplierParty.Party.PostalAddressSet)
                            {
                                ((dkSupplier)AcSupplier).StreetName = m_UnimazeCreditNote.AccountingSupplierParty.Party.PostalAddress.StreetNameSet ? m_UnimazeCreditNote.AccountingSupplierParty.Party.PostalAddress.StreetName.Value : "";
                                ((dkSupplier)AcSupplier).CityName = m_UnimazeCreditNote.AccountingSupplierParty.Party.PostalAddress.CityNameSet ? m_UnimazeCreditNote.AccountingSupplierParty.Party.PostalAddress.CityName.Value : "";
                                ((dkSupplier)AcSupplier).PostalZone = m_UnimazeCreditNote.AccountingSupplierParty.Party.PostalAddress.PostalZoneSet ? m_UnimazeCreditNote.AccountingSupplierParty.Party.PostalAddress.PostalZone.Value : "";

                                // For the supplier, Country prefers IdentificationCode over Name.
                                // The customer section below prefers Name, so the two parties can
                                // report their country in different forms.
                                if (m_UnimazeCreditNote.AccountingSupplierParty.Party.PostalAddress.CountrySet)
                                {
                                    if (m_UnimazeCreditNote.AccountingSupplierParty.Party.PostalAddress.Country.IdentificationCodeSet)
                                    {
                                        ((dkSupplier)AcSupplier).Country = m_UnimazeCreditNote.AccountingSupplierParty.Party.PostalAddress.Country.IdentificationCode.Value;
                                    }
                                    else if (m_UnimazeCreditNote.AccountingSupplierParty.Party.PostalAddress.Country.NameSet)
                                    {
                                        ((dkSupplier)AcSupplier).Country = m_UnimazeCreditNote.AccountingSupplierParty.Party.PostalAddress.Country.Name.Value;
                                    }
                                }
                            }
                        }
                        catch (Exception XpSuppPA) { throw new Exception(string.Format("Error reading supplier party postal info {0}", XpSuppPA.Message)); }

                        try
                        {
                            // Contact fields become empty strings one by one when absent. Without
                            // a Contact they are left unassigned.
                            if (m_UnimazeCreditNote.AccountingSupplierParty.Party.ContactSet)
                            {
                                ((dkSupplier)AcSupplier).ContactId = m_UnimazeCreditNote.AccountingSupplierParty.Party.Contact.IDSet ? m_UnimazeCreditNote.AccountingSupplierParty.Party.Contact.ID.Value : "";
                                ((dkSupplier)AcSupplier).ContactName = m_UnimazeCreditNote.AccountingSupplierParty.Party.Contact.NameSet ? m_UnimazeCreditNote.AccountingSupplierParty.Party.Contact.Name.Value : "";
                                ((dkSupplier)AcSupplier).ContactTelephone = m_UnimazeCreditNote.AccountingSupplierParty.Party.Contact.TelephoneSet ? m_UnimazeCreditNote.AccountingSupplierParty.Party.Contact.Telephone.Value : "";
                            }
                        }
                        catch (Exception XpSuppCont) { throw new Exception(string.Format("Error reading supplier party contact info {0}", XpSuppCont.Message)); }

                        try
                        {
                            // Only the first PartyTaxScheme is mapped. The company ID scheme
                            // attributes are copied only when CompanyID is set, and TaxScheme.ID
                            // is reached without checking a TaxScheme flag.
                            if (m_UnimazeCreditNote.AccountingSupplierParty.Party.GetPartyTaxSchemeCount() > 0)
                            {
                                ((dkSupplier)AcSupplier).TaxScheme = new dkPartyTaxScheme();
                                ((dkPartyTaxScheme)((dkSupplier)AcSupplier).TaxScheme).CompTaxSchemeValue = m_UnimazeCreditNote.AccountingSupplierParty.Party.PartyTaxSchemeList[0].CompanyIDSet ? m_UnimazeCreditNote.AccountingSupplierParty.Party.PartyTaxSchemeList[0].CompanyID.Value : "";
                                ((dkPartyTaxScheme)((dkSupplier)AcSupplier).TaxScheme).CompTaxSchemeId = m_UnimazeCreditNote.AccountingSupplierParty.Party.PartyTaxSchemeList[0].CompanyIDSet ? m_UnimazeCreditNote.AccountingSupplierParty.Party.PartyTaxSchemeList[0].CompanyID.SchemeID : "";
                                ((dkPartyTaxScheme)((dkSupplier)AcSupplier).TaxScheme).CompTaxSchemeAgId = m_UnimazeCreditNote.AccountingSupplierParty.Party.PartyTaxSchemeList[0].CompanyIDSet ? m_UnimazeCreditNote.AccountingSupplierParty.Party.PartyTaxSchemeList[0].CompanyID.SchemeAgencyID : "";

                                ((dkPartyTaxScheme)((dkSupplier)AcSupplier).TaxScheme).TaxSchemeValue = m_UnimazeCreditNote.AccountingSupplierParty.Party.PartyTaxSchemeList[0].TaxScheme.IDSet ? m_UnimazeCreditNote.AccountingSupplierParty.Party.PartyTaxSchemeList[0].TaxScheme.ID.Value : "";
                                ((dkPartyTaxScheme)((dkSupplier)AcSupplier).TaxScheme).TaxSchemeId = m_UnimazeCreditNote.AccountingSupplierParty.Party.PartyTaxSchemeList[0].TaxScheme.IDSet ? m_UnimazeCreditNote.AccountingSupplierParty.Party.PartyTaxSchemeList[0].TaxScheme.ID.SchemeID : "";
                                ((dkPartyTaxScheme)((dkSupplier)AcSupplier).TaxScheme).TaxSchemeAgId = m_UnimazeCreditNote.AccountingSupplierParty.Party.PartyTaxSchemeList[0].TaxScheme.IDSet ? m_UnimazeCreditNote.AccountingSupplierParty.Party.PartyTaxSchemeList[0].TaxScheme.ID.SchemeAgencyID : "";
                            }
                        }
                        catch (Exception XpSuppTS) { throw new Exception(string.Format("Error reading supplier party tax scheme info {0}", XpSuppTS.Message)); }

                        // PersonList.Count guards index 0, so a party without persons, or whose
                        // first person has no FirstName, yields an empty first name.
                        try
                        {
                            ((dkSupplier)AcSupplier).PersonFirstName = m_UnimazeCreditNote.AccountingSupplierParty.Party.PersonList.Count > 0 && m_UnimazeCreditNote.AccountingSupplierParty.Party.PersonList[0].FirstNameSet ? m_UnimazeCreditNote.AccountingSupplierParty.Party.PersonList[0].FirstName.Value : "";
                        }
                        catch (Exception XpSuppPerson) { throw new Exception(string.Format("Error reading supplier party personlist firstname info {0}", XpSuppPerson.Message)); }
                    }
                }
            }
            catch (Exception XpSuppl) { throw new Exception(string.Format("Error in BelnoVik.dll setting supplier data in CreditNote SetFromUbl: {0}", XpSuppl.Message)); }


            //CUSTOMER INFORMATION
            try {
                // Customer data is built only when AccountingCustomerParty is present. Party is
                // read here without a PartySet check, and any exception from it is rethrown with
                // the customer prefix.
                if (m_UnimazeCreditNote.AccountingCustomerPartySet)
                {
                    AcCustomer = new dkAcCustomer();

                    ((dkAcCustomer)AcCustomer).SuppAssignedAccId = m_UnimazeCreditNote.AccountingCustomerParty.SupplierAssignedAccountIDSet ? m_UnimazeCreditNote.AccountingCustomerParty.SupplierAssignedAccountID.Value : "";
                    ((dkAcCustomer)AcCustomer).CustAssignedAccId = m_UnimazeCreditNote.AccountingCustomerParty.CustomerAssignedAccountIDSet ? m_UnimazeCreditNote.AccountingCustomerParty.CustomerAssignedAccountID.Value : "";
                    
                    ((dkAcCustomer)AcCustomer).CustIdValue = m_UnimazeCreditNote.AccountingCustomerParty.Party.GetPartyIdentificationCount() > 0 ? m_UnimazeCreditNote.AccountingCustomerParty.Party.GetPartyIdentification(0).ID.Value : "";
                    ((dkAcCustomer)AcCustomer).CustIdSchemeAgId = m_UnimazeCreditNote.AccountingCustomerParty.Party.GetPartyIdentificationCount() > 0 ? m_UnimazeCreditNote.AccountingCustomerParty.Party.GetPartyIdentification(0).ID.SchemeAgencyID : "";
                    ((dkAcCustomer)AcCustomer).CustIdSchemeId = m_UnimazeCreditNote.AccountingCustomerParty.Party.GetPartyIdentificationCount() > 0 ? m_UnimazeCreditNote.AccountingCustomerParty.Party.GetPartyIdentification(0).ID.SchemeID : "";
                    
                    
                    ((dkAcCustomer)AcCustomer).CustName = m_UnimazeCreditNote.AccountingCustomerParty.Party.GetPartyNameCount() > 0 ? m_UnimazeCreditNote.AccountingCustomerParty.Party.GetPartyName(0).Name.Value : "";

                    // Address fields are assigned only inside this check. Country takes Name when
                    // set, and otherwise IdentificationCode without testing that code's flag.
                    if (m_UnimazeCreditNote.AccountingCustomerParty.Party.PostalAddressSet) {
                        ((dkAcCustomer)AcCustomer).PostalIdValue = m_UnimazeCreditNote.AccountingCustomerParty.Party.PostalAddress.IDSet ? m_UnimazeCreditNote.AccountingCustomerParty.Party.PostalAddress.ID.Value : "";
                        ((dkAcCustomer)AcCustomer).PostalIdSchemeId = m_UnimazeCreditNote.AccountingCustomerParty.Party.PostalAddress.IDSet ? m_UnimazeCreditNote.AccountingCustomerParty.Party.PostalAddress.ID.SchemeID : "";
                        
                        ((dkAcCustomer)AcCustomer).StreetName = m_UnimazeCreditNote.AccountingCustomerParty.Party.PostalAddress.StreetNameSet ? m_UnimazeCreditNote.AccountingCustomerParty.Party.PostalAddress.StreetName.Value : "";
                        ((dkAcCustomer)AcCustomer).CityName = m_UnimazeCreditNote.AccountingCustomerParty.Party.PostalAddress.CityNameSet ? m_UnimazeCreditNote.AccountingCustomerParty.Party.PostalAddress.CityName.Value : "";
                        ((dkAcCustomer)AcCustomer).PostalZone = m_UnimazeCreditNote.AccountingCustomerParty.Party.PostalAddress.PostalZoneSet ? m_UnimazeCreditNote.AccountingCustomerParty.Party.PostalAddress.PostalZone.Value : "";
                        ((dkAcCustomer)AcCustomer).Country = m_UnimazeCreditNote.AccountingCustomerParty.Party.PostalAddress.CountrySet ? (m_UnimazeCreditNote.AccountingCustomerParty.Party.PostalAddress.Country.NameSet ? m_UnimazeCreditNote.AccountingCustomerParty.Party.PostalAddress.Country.Name.Value : m_UnimazeCreditNote.AccountingCustomerParty.Party.PostalAddress.Country.IdentificationCode.Value) : "";
                        ((dkAcCustomer)AcCustomer).AdditionalStreetName = m_UnimazeCreditNote.AccountingCustomerParty.Party.PostalAddress.AdditionalStreetNameSet ? m_UnimazeCreditNote.AccountingCustomerParty.Party.PostalAddress.AdditionalStreetName.Value : "";
                    }
                }
            }
            catch (Exception XpCust) { throw new Exception(string.Format("Error in BelnoVik.dll setting customer data in CreditNote SetFromUbl: {0}", XpCust.Message)); }


            //TAX TOTAL INFORMATION
            try
            {
                // Each TaxTotal becomes one dkTaxTotal with its subtotals. Amounts are converted
                // to double and fall back to 0 with an empty currency when unset, so a missing
                // amount and a real zero look the same.
                foreach (Unimaze.Composer.Ubl21.Interfaces.ITaxTotal TotTax in m_UnimazeCreditNote.TaxTotalList)
                {
                    // Created lazily: with no TaxTotal the list stays null, and a repeat call
                    // appends to the existing list.
                    if (TaxTotalList == null) TaxTotalList = new List<IdkTaxTotal>();

                    IdkTaxTotal TaxTotal = new dkTaxTotal();

                    ((dkTaxTotal)TaxTotal).TaxAmountVal = TotTax.TaxAmountSet ? (double)TotTax.TaxAmount.Value : 0;
                    ((dkTaxTotal)TaxTotal).TaxAmountCurrency = TotTax.TaxAmountSet ? TotTax.TaxAmount.CurrencyID : "";

                    // SubTotalList on each dkTaxTotal is created on its first subtotal, so a
                    // TaxTotal without subtotals keeps it null.
                    foreach (Unimaze.Composer.Ubl21.Interfaces.ITaxSubtotal ExTax in TotTax.TaxSubtotalList)
                    {
                        if (((dkTaxTotal)TaxTotal).SubTotalList == null) ((dkTaxTotal)TaxTotal).SubTotalList = new List<IdkTaxSubTotal>();

                        IdkTaxSubTotal TaxSubTotal = new dkTaxSubTotal();
                        ((dkTaxSubTotal)TaxSubTotal).TaxableAmount = ExTax.TaxableAmountSet ? (double)ExTax.TaxableAmount.Value : 0;
                        ((dkTaxSubTotal)TaxSubTotal).TaxableAmountCurrency = ExTax.TaxableAmountSet ? ExTax.TaxableAmount.CurrencyID : "";
                        ((dkTaxSubTotal)TaxSubTotal).TaxAmount = ExTax.TaxAmountSet ? (double)ExTax.TaxAmount.Value : 0;
                        ((dkTaxSubTotal)TaxSubTotal).TaxAmountCurrency = ExTax.TaxAmountSet ? ExTax.TaxAmount.CurrencyID : "";

                        // Without a TaxCategory the subtotal's TaxCategory stays unassigned.
                        // Inside it, Percent becomes 0 when unset, and the tax scheme ID parts are
                        // read only when TaxScheme.ID is set; the TaxScheme reference itself is
                        // not checked.
                        if (ExTax.TaxCategorySet)
                        {
                            ((dkTaxSubTotal)TaxSubTotal).TaxCategory = new dkTaxCategory();

                            ((dkTaxCategory)((dkTaxSubTotal)TaxSubTotal).TaxCategory).IdValue = ExTax.TaxCategory.IDSet ? ExTax.TaxCategory.ID.Value : "";
                            ((dkTaxCategory)((dkTaxSubTotal)TaxSubTotal).TaxCategory).IdSchemeAgencyId = ExTax.TaxCategory.IDSet ? ExTax.TaxCategory.ID.SchemeAgencyID : "";
                            ((dkTaxCategory)((dkTaxSubTotal)TaxSubTotal).TaxCategory).IdSchemeId = ExTax.TaxCategory.IDSet ? ExTax.TaxCategory.ID.SchemeID : "";
                            ((dkTaxCategory)((dkTaxSubTotal)TaxSubTotal).TaxCategory).Percent = ExTax.TaxCategory.PercentSet ? (double)ExTax.TaxCategory.Percent : 0;
                            ((dkTaxCategory)((dkTaxSubTotal)TaxSubTotal).TaxCategory).TaxSchemeIdVal = ExTax.TaxCategory.TaxScheme.IDSet ? ExTax.TaxCategory.TaxScheme.ID.Value : "";
                            ((dkTaxCategory)((dkTaxSubTotal)TaxSubTotal).TaxCategory).TaxSchemeIdSchemeAId = ExTax.TaxCategory.TaxScheme.IDSet ? ExTax.TaxCategory.TaxScheme.ID.SchemeAgencyID : "";
                            ((dkTaxCategory)((dkTaxSubTotal)TaxSubTotal).TaxCategory).TaxSchemeIdSchemeId = ExTax.TaxCategory.TaxScheme.IDSet ? ExTax.TaxCategory.TaxScheme.ID.SchemeID : "";
                            ((dkTaxCategory)((dkTaxSubTotal)TaxSubTotal).TaxCategory).TaxSchemeIdName = ExTax.TaxCategory.TaxScheme.IDSet ? ExTax.TaxCategory.TaxScheme.ID.SchemeName : "";
                        }

                        ((dkTaxTotal)TaxTotal).SubTotalList.Add(TaxSubTotal);
                    }
                    // The total is appended after all its subtotals, so the list order follows the
                    // document's TaxTotal order.
                    TaxTotalList.Add(TaxTotal);
                }
            }
            catch (Exception XpTotTax) { throw new Exception(string.Format("Error in BelnoVik.dll setting TaxTotal data in CreditNote SetFromUbl: {0}", XpTotTax.Message)); }


            //LEGAL MONETARY TOTAL INFORMATION
            try
            {
                // LegalMonTotal stays null when the element is absent. Otherwise each amount is a
                // double, 0 when unset, paired with its CurrencyID or an empty string. For
                // example, a PayableAmount of 125.50 in EUR gives PayableAmount 125.5 and
                // PayableAmountCurr "EUR".
                if (m_UnimazeCreditNote.LegalMonetaryTotalSet)
                {
                    LegalMonTotal = new dkLegalMonetaryTotal();

                    ((dkLegalMonetaryTotal)LegalMonTotal).LineExtAmount = m_UnimazeCreditNote.LegalMonetaryTotal.LineExtensionAmountSet ? (double)m_UnimazeCreditNote.LegalMonetaryTotal.LineExtensionAmount.Value : 0;
                    ((dkLegalMonetaryTotal)LegalMonTotal).LineExtAmountCurr = m_UnimazeCreditNote.LegalMonetaryTotal.LineExtensionAmountSet ? m_UnimazeCreditNote.LegalMonetaryTotal.LineExtensionAmount.CurrencyID : "";
                    ((dkLegalMonetaryTotal)LegalMonTotal).PayableAmount = m_UnimazeCreditNote.LegalMonetaryTotal.PayableAmountSet ? (double)m_UnimazeCreditNote.LegalMonetaryTotal.PayableAmount.Value : 0;
                    ((dkLegalMonetaryTotal)LegalMonTotal).PayableAmountCurr = m_UnimazeCreditNote.LegalMonetaryTotal.PayableAmountSet ? m_UnimazeCreditNote.LegalMonetaryTotal.PayableAmount.CurrencyID : "";
                    ((dkLegalMonetaryTotal)LegalMonTotal).TaxExclAmount = m_UnimazeCreditNote.LegalMonetaryTotal.TaxExclusiveAmountSet ? (double)m_UnimazeCreditNote.LegalMonetaryTotal.TaxExclusiveAmount.Value : 0;
                    ((dkLegalMonetaryTotal)LegalMonTotal).TaxExclAmountCurr = m_UnimazeCreditNote.LegalMonetaryTotal.TaxExclusiveAmountSet ? m_UnimazeCreditNote.LegalMonetaryTotal.TaxExclusiveAmount.CurrencyID : "";
                    ((dkLegalMonetaryTotal)LegalMonTotal).TaxInclAmount = m_UnimazeCreditNote.LegalMonetaryTotal.TaxInclusiveAmountSet ? (double)m_UnimazeCreditNote.LegalMonetaryTotal.TaxInclusiveAmount.Value : 0;
                    ((dkLegalMonetaryTotal)LegalMonTotal).TaxInclAmountCurr = m_UnimazeCreditNote.LegalMonetaryTotal.TaxInclusiveAmountSet ? m_UnimazeCreditNote.LegalMonetaryTotal.TaxInclusiveAmount.CurrencyID : "";
                    ((dkLegalMonetaryTotal)LegalMonTotal).PrepaidAmount = m_UnimazeCreditNote.LegalMonetaryTotal.PrepaidAmountSet ? (double)m_UnimazeCreditNote.LegalMonetaryTotal.PrepaidAmount.Value : 0;
                    ((dkLegalMonetaryTotal)LegalMonTotal).PrepaidAmountCurr = m_UnimazeCreditNote.LegalMonetaryTotal.PrepaidAmountSet ? m_UnimazeCreditNote.LegalMonetaryTotal.PrepaidAmount.CurrencyID : "";
                    ((dkLegalMonetaryTotal)LegalMonTotal).PayableRoundingAmount = m_UnimazeCreditNote.LegalMonetaryTotal.PayableRoundingAmountSet ? (double)m_UnimazeCreditNote.LegalMonetaryTotal.PayableRoundingAmount.Value : 0;
                    ((dkLegalMonetaryTotal)LegalMonTotal).PayableRoundingAmountCurr = m_UnimazeCreditNote.LegalMonetaryTotal.PayableRoundingAmountSet ? m_UnimazeCreditNote.LegalMonetaryTotal.PayableRoundingAmount.CurrencyID : "";
                }
            }
            catch (Exception XpMonTot) { throw new Exception(string.Format("Error in BelnoVik.dll setting LegalMonetaryTotal data in CreditNote SetFromUbl: {0}", XpMonTot.Message)); }


            //ALLOWANCE & CHARGE
            try
            {
                // The list is rebuilt only when the document has allowances or charges. With none,
                // any list from an earlier call is left in place.
                if (m_UnimazeCreditNote.GetAllowanceChargeCount() > 0)
                {
                    AllowanceChargeList = new List<IdkAllowanceCharge>();

                    foreach (Unimaze.Composer.Ubl21.Interfaces.IAllowanceCharge ExAllCh in m_UnimazeCreditNote.AllowanceChargeList)
                    {
                        // An unset ChargeIndicator becomes false, which UBL reads as an allowance.
                        // An unset MultiplierFactorNumeric becomes 0, and only the first
                        // AllowanceChargeReason text is kept.
                        IdkAllowanceCharge AllChrg = new dkAllowanceCharge();

                        ((dkAllowanceCharge)AllChrg).Amount = ExAllCh.AmountSet ? (double)ExAllCh.Amount.Value : 0;
                        ((dkAllowanceCharge)AllChrg).AmountCurr = ExAllCh.AmountSet ? ExAllCh.Amount.CurrencyID : "";
                        ((dkAllowanceCharge)AllChrg).BaseAmount = ExAllCh.BaseAmountSet ? (double)ExAllCh.BaseAmount.Value : 0;
                        ((dkAllowanceCharge)AllChrg).BaseAmountCurr = ExAllCh.BaseAmountSet ? ExAllCh.BaseAmount.CurrencyID : "";
                        ((dkAllowanceCharge)AllChrg).ChargeIndicator = ExAllCh.ChargeIndicatorSet ? ExAllCh.ChargeIndicator : false;

                        // Only the first TaxCategory's ID is copied at document level. The
                        // line-level and price-level allowances below do not read a tax category
                        // at all.
                        if (ExAllCh.TaxCategoryList.Count > 0)
                        {
                            ((dkAllowanceCharge)AllChrg).TaxCategory = new dkTaxCategory();
                            ((dkTaxCategory)((dkAllowanceCharge)AllChrg).TaxCategory).IdValue = ExAllCh.GetTaxCategory(0).IDSet ? ExAllCh.GetTaxCategory(0).ID.Value : "";
                        }

                        ((dkAllowanceCharge)AllChrg).ChargeReason = ExAllCh.AllowanceChargeReasonList.Count > 0 ? ExAllCh.AllowanceChargeReasonList[0].Value : "";
                        ((dkAllowanceCharge)AllChrg).ChargeReasonCode = ExAllCh.AllowanceChargeReasonCodeSet ? ExAllCh.AllowanceChargeReasonCode.Value : "";
                        ((dkAllowanceCharge)AllChrg).MultiplierFactNum = ExAllCh.MultiplierFactorNumericSet ? (double)ExAllCh.MultiplierFactorNumeric : 0;

                        AllowanceChargeList.Add(AllChrg);
                    }
                }
            }
            catch (Exception XpAlRefAl) { throw new Exception(string.Format("Error reading AllowanceCharge info: {0}", XpAlRefAl.Message)); }

                
            //DELIVERY
            try
            {
                // Only the first Delivery is read, even when the document lists several.
                if (m_UnimazeCreditNote.GetDeliveryCount() > 0)
                {
                    // ActualDeliveryDt uses the same seconds-since-epoch text as the header dates,
                    // or an empty string when unset.
                    DeliveryInv = new dkDeliveryInvoice();

                    Unimaze.Composer.Ubl21.Interfaces.IDelivery DeliveryData = m_UnimazeCreditNote.GetDelivery(0);

                    ((dkDeliveryInvoice)DeliveryInv).ActualDeliveryDt = DeliveryData.ActualDeliveryDateSet ? (DeliveryData.ActualDeliveryDate.ToUniversalTime().Subtract(DateTime.UnixEpoch).TotalMilliseconds / 1000d).ToString() : "";
                    
                    // The location object is attached only when DeliveryLocation is present;
                    // otherwise DeliveryLocation on the delivery stays unassigned.
                    if (DeliveryData.DeliveryLocationSet)
                    {
                        Unimaze.Composer.Ubl21.Interfaces.ILocation DelLoc = DeliveryData.DeliveryLocation;
                        dkDeliveryLocation DelLocation = new dkDeliveryLocation();

                        // Id and the address fields become empty strings when absent. Without an
                        // Address, the address and country fields are left unassigned.
                        DelLocation.Id = DelLoc.IDSet ? DelLoc.ID.Value : "";

                        if (DelLoc.AddressSet)
                        {
                            DelLocation.AddressCity = DelLoc.Address.CityNameSet ? DelLoc.Address.CityName.Value : "";
                            DelLocation.AddressPostalZone = DelLoc.Address.PostalZoneSet ? DelLoc.Address.PostalZone.Value : "";
                            DelLocation.AddressStreet = DelLoc.Address.StreetNameSet ? DelLoc.Address.StreetName.Value : "";

                            // Only the country's IdentificationCode is kept, not its Name.
                            if (DelLoc.Address.CountrySet)
                            {
                                DelLocation.CountryIdentificationCode = DelLoc.Address.Country.IdentificationCodeSet ? DelLoc.Address.Country.IdentificationCode.Value : "";
                            }
                        }

                        // The delivery party's name is stored on the location object, so it is
                        // read only when a DeliveryLocation exists. A DeliveryParty without a
                        // location is not captured.
                        if (DeliveryData.DeliveryPartySet)
                        {
                            if (DeliveryData.DeliveryParty.GetPartyNameCount() > 0)
                            {
                                DelLocation.DeliveryPartyName = DeliveryData.DeliveryParty.GetPartyName(0).NameSet ? DeliveryData.DeliveryParty.GetPartyName(0).Name.Value : "";
                            }
                        }

                        ((dkDeliveryInvoice)DeliveryInv).DeliveryLocation = DelLocation;
                    }
                }
            }
            catch (Exception XpInDelivery) { throw new Exception(string.Format("Error reading Delivery info {0}", XpInDelivery.Message)); }


            //CreditNoteLINES
            try
            {
                // Each CreditNoteLine becomes one dkCreditNoteLine. Its parts are read in this
                // order: line fields, item, line allowances and charges, price with its own
                // allowances and charges, and line tax totals.
                foreach (Unimaze.Composer.Ubl21.Interfaces.ICreditNoteLine Ln in m_UnimazeCreditNote.CreditNoteLineList)
                {
                    // Created lazily and never reset, so a document without lines leaves it null,
                    // and a repeat call appends.
                    if (CreditNoteLineList == null) CreditNoteLineList = new List<IdkCreditNoteLine>();

                    // The line's TaxPointDate uses the same seconds-since-epoch text as the
                    // header, or empty when unset. Only the first line Note is kept.
                    // CredQuantityVal falls back to 0 with an empty unit code.
                    IdkCreditNoteLine CreditNoteLine = new dkCreditNoteLine();

                    ((dkCreditNoteLine)CreditNoteLine).LineId = Ln.IDSet ? Ln.ID.Value : "";
                    ((dkCreditNoteLine)CreditNoteLine).LineExtAmountVal = Ln.LineExtensionAmountSet ? (double)Ln.LineExtensionAmount.Value : 0;
                    ((dkCreditNoteLine)CreditNoteLine).LineExtAmountCurrId = Ln.LineExtensionAmountSet ? Ln.LineExtensionAmount.CurrencyID : "";
                    ((dkCreditNoteLine)CreditNoteLine).Note = Ln.GetNoteCount() > 0 ? Ln.GetNote(0).Value : "";
                    ((dkCreditNoteLine)CreditNoteLine).TaxPointDate = Ln.TaxPointDateSet ? (Ln.TaxPointDate.ToUniversalTime().Subtract(DateTime.UnixEpoch).TotalMilliseconds / 1000d).ToString() : "";

                    ((dkCreditNoteLine)CreditNoteLine).CredQuantityVal = Ln.CreditedQuantitySet ? (double)Ln.CreditedQuantity.Value : 0;
                    ((dkCreditNoteLine)CreditNoteLine).CredQuantityUnitCode = Ln.CreditedQuantitySet ? Ln.CreditedQuantity.UnitCode : "";
                    ((dkCreditNoteLine)CreditNoteLine).AccountingCost = Ln.AccountingCostSet ? Ln.AccountingCost.Value : "";
                    ((dkCreditNoteLine)CreditNoteLine).AccountingCostCode = Ln.AccountingCostCodeSet ? Ln.AccountingCostCode.Value : "";

                    //ITEM
                    ((dkCreditNoteLine)CreditNoteLine).Item = null;
                    // Item is set to null first and replaced only when the line has an Item, so
                    // callers must check it before reading item fields.
                    if (Ln.ItemSet)
                    {
                        ((dkCreditNoteLine)CreditNoteLine).Item = new dkItem();
                        ((dkItem)((dkCreditNoteLine)CreditNoteLine).Item).ItemName = Ln.Item.NameSet ? Ln.Item.Name.Value : "";
                        ((dkItem)((dkCreditNoteLine)CreditNoteLine).Item).BuyersItemId = Ln.Item.BuyersItemIdentificationSet ? Ln.Item.BuyersItemIdentification.ID.Value : "";
                        ((dkItem)((dkCreditNoteLine)CreditNoteLine).Item).SellersItemId = Ln.Item.SellersItemIdentificationSet ? Ln.Item.SellersItemIdentification.ID.Value : "";
                        ((dkItem)((dkCreditNoteLine)CreditNoteLine).Item).ItemDescription = Ln.Item.GetDescriptionCount() > 0 ? Ln.Item.GetDescription(0).Value : "";
                        ((dkItem)((dkCreditNoteLine)CreditNoteLine).Item).StandardItemId = Ln.Item.StandardItemIdentificationSet ? Ln.Item.StandardItemIdentification.ID.Value : "";
                        ((dkItem)((dkCreditNoteLine)CreditNoteLine).Item).OriginCountry = Ln.Item.OriginCountrySet ? Ln.Item.OriginCountry.IdentificationCode.Value : "";
                        ((dkItem)((dkCreditNoteLine)CreditNoteLine).Item).ClassifiedTaxCatId = Ln.Item.GetClassifiedTaxCategoryCount() > 0 ? Ln.Item.GetClassifiedTaxCategory(0).ID.Value : "";

                        // ClassifiedTaxCatPercent uses -1 rather than 0 when Percent is unset, so
                        // a real 0 rate stays distinct from a missing one. For example, Percent 25
                        // gives 25 and no Percent gives -1. With no classified category the field
                        // is left unassigned.
                        if (Ln.Item.GetClassifiedTaxCategoryCount() > 0)
                        {
                            ((dkItem)((dkCreditNoteLine)CreditNoteLine).Item).ClassifiedTaxCatPercent = Ln.Item.GetClassifiedTaxCategory(0).PercentSet ? (double)Ln.Item.GetClassifiedTaxCategory(0).Percent : -1;
                            ((dkItem)((dkCreditNoteLine)CreditNoteLine).Item).ClassifiedTaxCatSchemeId = Ln.Item.GetClassifiedTaxCategory(0).TaxSchemeSet ? Ln.Item.GetClassifiedTaxCategory(0).TaxScheme.ID.Value : "";
                        }

                        //ADDITIONAL PROPERTIES
                        if (Ln.Item.AdditionalItemPropertyList != null)
                        {
                            ((dkItem)((dkCreditNoteLine)CreditNoteLine).Item).AdditionalItemProperties = new List<IdkAdditionalItemProperty>();

                            // The property list is created whenever the composer's list is
                            // non-null, so an item with no properties can carry an empty list
                            // rather than null. Name.Value is read without a NameSet check.
                            foreach (Unimaze.Composer.Ubl21.Interfaces.IItemProperty AddProp in Ln.Item.AdditionalItemPropertyList)
                            {
                                IdkAdditionalItemProperty AdditionalItemProperty = new dkAdditionalItemProperty();

                                ((dkAdditionalItemProperty)AdditionalItemProperty).PropName = AddProp.Name.Value;
                                ((dkAdditionalItemProperty)AdditionalItemProperty).PropValue = AddProp.Value;

                                ((dkItem)((dkCreditNoteLine)CreditNoteLine).Item).AdditionalItemProperties.Add(AdditionalItemProperty);
                            }
                        }

                        //ITEM INSTANCE
                        if (Ln.Item.ItemInstanceList.Count > 0)
                        {
                            // The null check always finds a null list here because the item was
                            // just created. The list exists only for items with at least one
                            // instance.
                            if (((dkItem)((dkCreditNoteLine)CreditNoteLine).Item).ItemInstances == null) ((dkItem)((dkCreditNoteLine)CreditNoteLine).Item).ItemInstances = new List<IdkItemInstance>();

                            foreach (Unimaze.Composer.Ubl21.Interfaces.IItemInstance ItmInst in Ln.Item.ItemInstanceList)
                            {
                                IdkItemInstance ItemInstance = new dkItemInstance();
                                ((dkItemInstance)ItemInstance).SerialIdVal = ItmInst.SerialIDSet ? ItmInst.SerialID.Value : "";

                                // Lot data is copied twice, into the LotIdentification object and
                                // into the flat LotId fields, so either form can be read.
                                // ExpiryDate uses the seconds-since-epoch text, or empty when
                                // unset.
                                if (ItmInst.LotIdentificationSet)
                                {
                                    IdkLotIdentification LotIdentification = new dkLotIdentification();

                                    ((dkLotIdentification)LotIdentification).LotNumberId = ItmInst.LotIdentification.LotNumberIDSet ? ItmInst.LotIdentification.LotNumberID.Value : "";
                                    ((dkLotIdentification)LotIdentification).ExpiryDate = !ItmInst.LotIdentification.ExpiryDateSet ? "" : (ItmInst.LotIdentification.ExpiryDate.ToUniversalTime().Subtract(DateTime.UnixEpoch).TotalMilliseconds / 1000d).ToString();

                                    ((dkItemInstance)ItemInstance).LotIdentification = LotIdentification;
                                    ((dkItemInstance)ItemInstance).LotIdVal = ItmInst.LotIdentification.LotNumberIDSet ? ItmInst.LotIdentification.LotNumberID.Value : "";
                                    ((dkItemInstance)ItemInstance).LotIdSchemeId = ItmInst.LotIdentification.LotNumberIDSet ? ItmInst.LotIdentification.LotNumberID.SchemeID : "";
                                    ((dkItemInstance)ItemInstance).LotIdSchemeAgencyId = ItmInst.LotIdentification.LotNumberIDSet ? ItmInst.LotIdentification.LotNumberID.SchemeAgencyID : "";
                                }

                                ((dkItem)((dkCreditNoteLine)CreditNoteLine).Item).ItemInstances.Add(ItemInstance);
                            }

                        }
                    }

                    //ALLOWANCE AND CHARGE
                    if (Ln.AllowanceChargeList.Count > 0)
                    {
                        ((dkCreditNoteLine)CreditNoteLine).AllowanceChargeList = new List<IdkAllowanceCharge>();

                        // Line-level allowances and charges use the same mapping as the document
                        // level, except that no tax category is read. The list is created only
                        // when the line has at least one.
                        foreach (Unimaze.Composer.Ubl21.Interfaces.IAllowanceCharge ExAllCh in Ln.AllowanceChargeList)
                        {
                            IdkAllowanceCharge AllowCharge = new dkAllowanceCharge();

                            ((dkAllowanceCharge)AllowCharge).Amount = ExAllCh.AmountSet ? (double)ExAllCh.Amount.Value : 0;
                            ((dkAllowanceCharge)AllowCharge).AmountCurr = ExAllCh.AmountSet ? ExAllCh.Amount.CurrencyID : "";
                            ((dkAllowanceCharge)AllowCharge).BaseAmount = ExAllCh.BaseAmountSet ? (double)ExAllCh.BaseAmount.Value : 0;
                            ((dkAllowanceCharge)AllowCharge).BaseAmountCurr = ExAllCh.BaseAmountSet ? ExAllCh.BaseAmount.CurrencyID : "";
                            ((dkAllowanceCharge)AllowCharge).ChargeIndicator = ExAllCh.ChargeIndicatorSet ? ExAllCh.ChargeIndicator : false;
                            ((dkAllowanceCharge)AllowCharge).ChargeReason = ExAllCh.AllowanceChargeReasonList.Count > 0 ? ExAllCh.AllowanceChargeReasonList[0].Value : "";
                            ((dkAllowanceCharge)AllowCharge).ChargeReasonCode = ExAllCh.AllowanceChargeReasonCodeSet ? ExAllCh.AllowanceChargeReasonCode.Value : "";
                            ((dkAllowanceCharge)AllowCharge).MultiplierFactNum = ExAllCh.MultiplierFactorNumericSet ? (double)ExAllCh.MultiplierFactorNumeric : 0;

                            ((dkCreditNoteLine)CreditNoteLine).AllowanceChargeList.Add(AllowCharge);
                        }
                    }

                    //PRICE
                    if (Ln.PriceSet)
                    {
                        ((dkCreditNoteLine)CreditNoteLine).Price = new dkPrice();

                        ((dkPrice)((dkCreditNoteLine)CreditNoteLine).Price).PriceAmount = Ln.Price.PriceAmountSet ? (double)Ln.Price.PriceAmount.Value : 0;
                        ((dkPrice)((dkCreditNoteLine)CreditNoteLine).Price).PriceAmountCurr = Ln.Price.PriceAmountSet ? Ln.Price.PriceAmount.CurrencyID : "";
                        ((dkPrice)((dkCreditNoteLine)CreditNoteLine).Price).BaseQuantity = Ln.Price.BaseQuantitySet ? (double)Ln.Price.BaseQuantity.Value : 0;
                        ((dkPrice)((dkCreditNoteLine)CreditNoteLine).Price).BaseQuantityUC = Ln.Price.BaseQuantitySet ? Ln.Price.BaseQuantity.UnitCode : "";

                        //Line Item Price Allowance and Charges
                        if (Ln.Price.AllowanceChargeList.Count > 0)
                        {
                            ((dkPrice)((dkCreditNoteLine)CreditNoteLine).Price).AllowanceChargeList = new List<IdkAllowanceCharge>();

                            // Price-level allowances and charges are mapped like the line-level
                            // ones and attached to the dkPrice. The Price is created only when the
                            // line has one, and PriceAmount and BaseQuantity fall back to 0 with
                            // an empty currency or unit code.
                            foreach (Unimaze.Composer.Ubl21.Interfaces.IAllowanceCharge ExAllCh in Ln.Price.AllowanceChargeList)
                            {
                                IdkAllowanceCharge AllowChargePr = new dkAllowanceCharge();

                                ((dkAllowanceCharge)AllowChargePr).Amount = ExAllCh.AmountSet ? (double)ExAllCh.Amount.Value : 0;
                                ((dkAllowanceCharge)AllowChargePr).AmountCurr = ExAllCh.AmountSet ? ExAllCh.Amount.CurrencyID : "";
                                ((dkAllowanceCharge)AllowChargePr).BaseAmount = ExAllCh.BaseAmountSet ? (double)ExAllCh.BaseAmount.Value : 0;
                                ((dkAllowanceCharge)AllowChargePr).BaseAmountCurr = ExAllCh.BaseAmountSet ? ExAllCh.BaseAmount.CurrencyID : "";
                                ((dkAllowanceCharge)AllowChargePr).ChargeIndicator = ExAllCh.ChargeIndicatorSet ? ExAllCh.ChargeIndicator : false;
                                ((dkAllowanceCharge)AllowChargePr).ChargeReason = ExAllCh.AllowanceChargeReasonList.Count > 0 ? ExAllCh.AllowanceChargeReasonList[0].Value : "";
                                ((dkAllowanceCharge)AllowChargePr).ChargeReasonCode = ExAllCh.AllowanceChargeReasonCodeSet ? ExAllCh.AllowanceChargeReasonCode.Value : "";
                                ((dkAllowanceCharge)AllowChargePr).MultiplierFactNum = ExAllCh.MultiplierFactorNumericSet ? (double)ExAllCh.MultiplierFactorNumeric : 0;

                                ((dkPrice)((dkCreditNoteLine)CreditNoteLine).Price).AllowanceChargeList.Add(AllowChargePr);
                            }

                        }
                    }

                    //TOTAL TAX
                    if (Ln.TaxTotalList.Count > 0)
                    {
                        // Line tax totals mirror the document-level mapping, except that the tax
                        // scheme parts are guarded by TaxSchemeSet instead of TaxScheme.IDSet.
                        if (((dkCreditNoteLine)CreditNoteLine).TaxTotalList == null) ((dkCreditNoteLine)CreditNoteLine).TaxTotalList = new List<IdkTaxTotal>();

                        foreach (Unimaze.Composer.Ubl21.Interfaces.ITaxTotal TotTax in Ln.TaxTotalList)
                        {
                            IdkTaxTotal TaxTotal = new dkTaxTotal();

                            ((dkTaxTotal)TaxTotal).TaxAmountVal = TotTax.TaxAmountSet ? (double)TotTax.TaxAmount.Value : 0;
                            ((dkTaxTotal)TaxTotal).TaxAmountCurrency = TotTax.TaxAmountSet ? TotTax.TaxAmount.CurrencyID : "";

                            foreach (Unimaze.Composer.Ubl21.Interfaces.ITaxSubtotal ExTax in TotTax.TaxSubtotalList)
                            {
                                if (((dkTaxTotal)TaxTotal).SubTotalList == null) ((dkTaxTotal)TaxTotal).SubTotalList = new List<IdkTaxSubTotal>();

                                IdkTaxSubTotal TaxSubTotal = new dkTaxSubTotal();

                                ((dkTaxSubTotal)TaxSubTotal).TaxableAmount = ExTax.TaxableAmountSet ? (double)ExTax.TaxableAmount.Value : 0;
                                ((dkTaxSubTotal)TaxSubTotal).TaxableAmountCurrency = ExTax.TaxableAmountSet ? ExTax.TaxableAmount.CurrencyID : "";
                                ((dkTaxSubTotal)TaxSubTotal).TaxAmount = ExTax.TaxAmountSet ? (double)ExTax.TaxAmount.Value : 0;
                                ((dkTaxSubTotal)TaxSubTotal).TaxAmountCurrency = ExTax.TaxAmountSet ? ExTax.TaxAmount.CurrencyID : "";

                                // Percent again becomes 0 when unset, unlike the -1 used for the
                                // item's classified category. TaxScheme.ID is reached without its
                                // own ID flag check.
                                if (ExTax.TaxCategorySet)
                                {
                                    ((dkTaxSubTotal)TaxSubTotal).TaxCategory = new dkTaxCategory();
                                    ((dkTaxCategory)((dkTaxSubTotal)TaxSubTotal).TaxCategory).IdValue = ExTax.TaxCategory.IDSet ? ExTax.TaxCategory.ID.Value : "";
                                    ((dkTaxCategory)((dkTaxSubTotal)TaxSubTotal).TaxCategory).IdSchemeAgencyId = ExTax.TaxCategory.IDSet ? ExTax.TaxCategory.ID.SchemeAgencyID : "";
                                    ((dkTaxCategory)((dkTaxSubTotal)TaxSubTotal).TaxCategory).IdSchemeId = ExTax.TaxCategory.IDSet ? ExTax.TaxCategory.ID.SchemeID : "";

                                    ((dkTaxCategory)((dkTaxSubTotal)TaxSubTotal).TaxCategory).Percent = ExTax.TaxCategory.PercentSet ? (double)ExTax.TaxCategory.Percent : 0;
                                    ((dkTaxCategory)((dkTaxSubTotal)TaxSubTotal).TaxCategory).TaxSchemeIdVal = ExTax.TaxCategory.TaxSchemeSet ? ExTax.TaxCategory.TaxScheme.ID.Value : "";
                                    ((dkTaxCategory)((dkTaxSubTotal)TaxSubTotal).TaxCategory).TaxSchemeIdName = ExTax.TaxCategory.TaxSchemeSet ? ExTax.TaxCategory.TaxScheme.ID.SchemeName : "";
                                    ((dkTaxCategory)((dkTaxSubTotal)TaxSubTotal).TaxCategory).TaxSchemeIdSchemeAId = ExTax.TaxCategory.TaxSchemeSet ? ExTax.TaxCategory.TaxScheme.ID.SchemeAgencyID : "";
                                    ((dkTaxCategory)((dkTaxSubTotal)TaxSubTotal).TaxCategory).TaxSchemeIdSchemeId = ExTax.TaxCategory.TaxSchemeSet ? ExTax.TaxCategory.TaxScheme.ID.SchemeID : "";
                                }

                                ((dkTaxTotal)TaxTotal).SubTotalList.Add(TaxSubTotal);
                            }
                            ((dkCreditNoteLine)CreditNoteLine).TaxTotalList.Add(TaxTotal);
                        }
                    }

                    // The line is appended only after all its parts are mapped. An exception in
                    // any part skips this add, abandons the remaining lines and is rethrown with
                    // the line prefix.
                    CreditNoteLineList.Add(CreditNoteLine);
                }
            }
            catch (Exception XpCreditLine) { throw new Exception(string.Format("Error in BelnoVik.dll setting CreditNoteLine data in CreditNote SetFromUbl: {0}", XpCreditLine.Message)); }
        }

        //Get Data Direct
        //**********************************************************************

        //********************************
        //Header Data
        
        public string GetCreditNoteId() { return CreditNoteId; }
        /// <summary>
        /// These getters only return fields filled by SetFromUBL and do no work of their own.
        /// Before any call, or for absent dates, they return null.
        /// </summary>
        public string GetProfileId() { return ProfileId; }
        public string GetCustomizationId() { return CustomizationId; }
        public string GetUBLVersionId() { return UBLVersionId; }
        public string GetIssueDate() { return IssueDateSecFromEpoch; }
        public string GetTaxPointDate() { return TaxPointDateSecFromEpoch; }
        public string GetNote() { return Note; }
        public string GetUUID() { return UUID; }

        //**********************************
        //Supplier & Customer Data
        public IdkSupplier GetSupplier() { return AcSupplier; }
        public IdkAcCustomer GetAcCustomer() { return AcCustomer; }

        //**********************************
        //Tax TOtal Data
        public IdkTaxTotal GetTaxTotalAt(int index) { return TaxTotalList[index]; }

        //**********************************
        //Monetary Total
        public IdkLegalMonetaryTotal GetLegalMonTotal() { return LegalMonTotal; }

        //**********************************
        //CreditNote Data
        public string GetCurrencyCode() { return CurrencyCode; }
        public string GetAccountingCost() { return AccountingCost; }

        //************************
        //CreditNoteLines
        public int GetLineCount() { if (CreditNoteLineList != null) return CreditNoteLineList.Count(); else return 0; }
        /// <summary>
        /// Returns null instead of throwing when no lines were read or the index falls outside 0 to
        /// Count-1. For example, GetLine(GetLineCount()) gives null.
        /// </summary>
        public IdkCreditNoteLine GetLine(int index)
        {
            if (CreditNoteLineList != null)
            {
                if (CreditNoteLineList.Count > index && index >= 0)
                {
                    return CreditNoteLineList[index];
                }
            }
            return null;
        }

        //***********************************
        //Order Reference
        public string GetOrderReferenceId() { return OrderReferenceId; }

        //*************************************
        //AllowanceCharge
        public int GetAllowanceChargeCount() { if (AllowanceChargeList != null) return AllowanceChargeList.Count(); else return 0; }
        /// <summary>
        /// Follows the same null-on-miss rule as GetLine, applied to the document-level allowances
        /// and charges.
        /// </summary>
        public IdkAllowanceCharge GetAllowanceChargeAt(int index)
        {
            if (AllowanceChargeList != null && index >= 0) { if (AllowanceChargeList.Count > index) return AllowanceChargeList[index]; }
            return null;
        }

        //**************************************
        public string GetBuyerReference() { return BuyerReference; }

        //**************************************
        public IdkDeliveryInv GetDeliveryInv() { return DeliveryInv; }

        //***************************************
        //Additional Attachments
        public int GetAdditionalRefCount() { if (AdditionalDocRefList != null) return AdditionalDocRefList.Count(); else return 0; }
        /// <summary>
        /// Returns null for a negative or too-large index, or when no references were read, which
        /// matches a GetAdditionalRefCount of zero.
        /// </summary>
        public IdkAdditionalDocRef GetAdditionalDocRefAt(int index) {
            if (AdditionalDocRefList != null) { if (index >= 0 && index < AdditionalDocRefList.Count()) return AdditionalDocRefList[index]; }
            return null;
        }
    }
}
