/*
 * Parses a UBL 2.1 order XML string into plain values: header fields, a buyer, a seller, the first
 * delivery's requested period and one line object per order line. The getters then hand these out
 * through the IdkBDocsOrder interface. SetFromUBL must be called before the getters return
 * document values; until then they return the constructor's state, an empty line list and null
 * parts. The parse runs in fixed stages (header, buyer, seller, delivery, lines), each in its own
 * try block that rethrows any failure as a plain Exception with a stage-specific prefix and the
 * original message, so a failure stops the parse with earlier stages already stored.
 */
using System;
using System.Collections.Generic;
using Unimaze.Composer.Ubl21;

namespace BelnoVik
{
    public class dkBDocsOrder : IdkBDocsOrder
    {

        /// <summary>
        /// Library order object built from the XML last passed to SetFromUBL; the getters read the
        /// values copied out of it, not this object.
        /// </summary>
        private Order m_UnimazeOrder;

        public string OrderId;
        public string OrderNote;
        public string UBLVersionID;
        public string CustomizationID;
        /// <summary>
        /// Issue date and time as seconds since 1970-01-01 UTC, stored as the text from
        /// double.ToString in the current culture, so fractional seconds may appear with that
        /// culture's decimal separator.
        /// </summary>
        public string IssueDateSecFromEpoch;
        public string CurrencyCode;
        /// <summary>
        /// Buyer, Seller and Delivery stay null when the document lacks the matching element.
        /// </summary>
        public IdkBuyer Buyer;
        /// <summary>
        /// Created once in the constructor and only appended to by SetFromUBL, so parsing a second
        /// document into the same object adds its lines after those of the first.
        /// </summary>
        public List<IdkBDocsOrderLine> OrderLines;
        public IdkSeller Seller;
        public IdkDelivery Delivery;

        public dkBDocsOrder()
        {
            // Fixed text that SetFromUBL replaces with the document's UBLVersionID, or with an
            // empty string when the document has none.
            this.UBLVersionID = "svei mér þá";
            this.OrderLines = new List<IdkBDocsOrderLine>();
        }

        public void SetFromUBL(string XmlStr)
        {
            // Loading runs outside the try blocks, so errors from SetDocument reach the caller
            // unwrapped.
            this.m_UnimazeOrder = new Order();
            this.m_UnimazeOrder.SetDocument(XmlStr);

            try
            {
                // Each optional element is guarded by its Set flag, and absent elements become
                // empty strings rather than null.
                OrderId = this.m_UnimazeOrder.IDSet ? this.m_UnimazeOrder.ID.Value : "";
                UBLVersionID = this.m_UnimazeOrder.UBLVersionIDSet ? this.m_UnimazeOrder.UBLVersionID.Value : "";
                CustomizationID = this.m_UnimazeOrder.CustomizationIDSet ? this.m_UnimazeOrder.CustomizationID.Value : "";
                CurrencyCode = this.m_UnimazeOrder.DocumentCurrencyCodeSet ? this.m_UnimazeOrder.DocumentCurrencyCode.Value : "";

                // Only the first Note is kept; any further notes are ignored.
                OrderNote = this.m_UnimazeOrder.GetNoteCount() > 0 ? this.m_UnimazeOrder.GetNote(0).Value : "";
                // IssueTime contributes only its time of day, added to IssueDate; ToUniversalTime
                // then treats a value that is not already UTC as local time before it is measured
                // from the Unix epoch.
                DateTime compIssueDateDT = this.m_UnimazeOrder.IssueDate.Add(this.m_UnimazeOrder.IssueTime.TimeOfDay);
                // Example: a UTC value of 1970-01-01 00:01:30.500 is 90500 ms, divided by 1000
                // into 90.5, and stored as that number's text.
                IssueDateSecFromEpoch = ((compIssueDateDT.ToUniversalTime().Subtract(DateTime.UnixEpoch).TotalMilliseconds) / 1000.0).ToString();
            }
            catch (Exception e)
            {
                throw new Exception("Error reading OrderNote " + e.Message);
            }

            // BuyerCustomerParty
            if (this.m_UnimazeOrder.BuyerCustomerPartySet)
            {
                Buyer = new dkBuyer();
                // eBuyer refers to the same object as Buyer, so assignments through it fill the
                // buyer that GetBuyer returns.
                dkBuyer eBuyer = Buyer as dkBuyer;

                try
                {
                    if (this.m_UnimazeOrder.BuyerCustomerParty.PartySet)
                    {
                        Unimaze.Composer.Ubl21.Interfaces.IParty party = this.m_UnimazeOrder.BuyerCustomerParty.Party;
                        eBuyer.EndPointId = party.EndpointIDSet ? party.EndpointID.Value : "";
                        // Only the first PartyIdentification is read; when there is none, Id and
                        // IdSchemeId stay null, while the other fields fall back to empty strings.
                        if (party.GetPartyIdentificationCount() > 0)
                        {
                            eBuyer.IdSchemeId = party.GetPartyIdentification(0).ID.SchemeID;
                            eBuyer.Id = party.GetPartyIdentification(0).ID.Value;
                        }

                        eBuyer.Name = party.GetPartyNameCount() > 0 ? party.GetPartyName(0).Name.Value : "";

                        if (party.PostalAddressSet)
                        {
                            // When there is no PostalAddress all address fields stay null, and
                            // CountryCode also stays null when the address has no Country.
                            eBuyer.PostalAddressSchemeId = party.PostalAddress.IDSet ? party.PostalAddress.ID.SchemeID : "";
                            eBuyer.PostalAddressId = party.PostalAddress.IDSet ? party.PostalAddress.ID.Value : "";
                            eBuyer.Address = party.PostalAddress.StreetNameSet ? party.PostalAddress.StreetName.Value : "";
                            eBuyer.CityName = party.PostalAddress.CityNameSet ? party.PostalAddress.CityName.Value : "";
                            eBuyer.PostalCode = party.PostalAddress.PostalZoneSet ? party.PostalAddress.PostalZone.Value : "";
                            if (party.PostalAddress.CountrySet)
                            {
                                eBuyer.CountryCode = party.PostalAddress.CountrySet ? party.PostalAddress.Country.IdentificationCode.Value : "";
                            }
                            eBuyer.Department = party.PostalAddress.DepartmentSet ? party.PostalAddress.Department.Value : "";
                        }

                        // Each present part of the first Person is appended behind a space, so the
                        // result keeps a leading space: first name X and family name Y give " X
                        // Y", and no parts give an empty string.
                        string Name = "";
                        if (this.m_UnimazeOrder.BuyerCustomerParty.Party.PersonList.Count > 0)
                        {
                            if (this.m_UnimazeOrder.BuyerCustomerParty.Party.PersonList[0].FirstNameSet)
                            {
                                Name = string.Format("{0} {1}", Name, this.m_UnimazeOrder.BuyerCustomerParty.Party.PersonList[0].FirstName.Value);
                            }
                            if (this.m_UnimazeOrder.BuyerCustomerParty.Party.PersonList[0].MiddleNameSet)
                            {
                                Name = string.Format("{0} {1}", Name, this.m_UnimazeOrder.BuyerCustomerParty.Party.PersonList[0].MiddleName.Value);
                            }
                            if (this.m_UnimazeOrder.BuyerCustomerParty.Party.PersonList[0].FamilyNameSet)
                            {
                                Name = string.Format("{0} {1}", Name, this.m_UnimazeOrder.BuyerCustomerParty.Party.PersonList[0].FamilyName.Value);
                            }
                        }
                        eBuyer.PersonName = Name;

                    }
                }
                catch (Exception e)
                {
                    throw new Exception("Error reading customer party " + e.Message);
                }

            }

            // SellerSupplierParty
            if (this.m_UnimazeOrder.SellerSupplierPartySet)
            {
                // The seller side reads no postal address; it copies only the endpoint, the value
                // of the first identification without its scheme, the first party name and the
                // first person.
                Seller = new dkSeller();
                dkSeller eSeller = Seller as dkSeller;

                try
                {
                    if (this.m_UnimazeOrder.SellerSupplierParty.PartySet)
                    {
                        Unimaze.Composer.Ubl21.Interfaces.IParty party = this.m_UnimazeOrder.SellerSupplierParty.Party;
                        eSeller.EndpointId = party.EndpointIDSet ? party.EndpointID.Value : "";
                        eSeller.Id = party.GetPartyIdentificationCount() > 0 ? party.GetPartyIdentification(0).ID.Value : "";
                        eSeller.Name = party.GetPartyNameCount() > 0 ? party.GetPartyName(0).Name.Value : "";
                        eSeller.PersonName = "";
                        if (party.PersonList.Count > 0)
                        {
                            // The three parts are always joined with two spaces and absent parts
                            // become empty, so first name X and family name Y with no middle name
                            // give "X  Y" with a double space.
                            eSeller.PersonName = string.Format("{0} {1} {2}",
                                    party.PersonList[0].FirstNameSet ? party.PersonList[0].FirstName.Value : "",
                                    party.PersonList[0].MiddleNameSet ? party.PersonList[0].MiddleName.Value : "",
                                    party.PersonList[0].FamilyNameSet ? party.PersonList[0].FamilyName.Value : ""
                                );
                        }
                    }
                }
                catch (Exception e)
                {
                    throw new Exception("Error reading SellerSupplierParty " + e.Message);
                }
            }

            // Only the first Delivery element is read; with none, Delivery stays null.
            if (this.m_UnimazeOrder.GetDeliveryCount() > 0)
            {
                try
                {
                    // Delivery
                    Delivery = new dkDelivery();
                    Unimaze.Composer.Ubl21.Interfaces.IDelivery xmlDel = this.m_UnimazeOrder.GetDelivery(0);
                    // Both ends of the period go through the same epoch-seconds conversion as the
                    // issue date; without a requested period, both fall back to the issue date
                    // from the header stage, which must therefore run first.
                    if (xmlDel.RequestedDeliveryPeriodSet)
                    {
                        (Delivery as dkDelivery).ReqDelPerStartDt = ((xmlDel.RequestedDeliveryPeriod.StartDate.ToUniversalTime().Subtract(DateTime.UnixEpoch).TotalMilliseconds) / 1000.0).ToString();
                        (Delivery as dkDelivery).ReqDelPerEndDt = ((xmlDel.RequestedDeliveryPeriod.EndDate.ToUniversalTime().Subtract(DateTime.UnixEpoch).TotalMilliseconds) / 1000.0).ToString();
                    }
                    else
                    {
                        (Delivery as dkDelivery).ReqDelPerStartDt = IssueDateSecFromEpoch;
                        (Delivery as dkDelivery).ReqDelPerEndDt = IssueDateSecFromEpoch;
                    }

                }
                catch (Exception e)
                {
                    throw new Exception("Error reading Delivery RequestedDeliveryPeriod " + e.Message);
                }

            }

            // Order lines
            try
            {
                // Every OrderLine produces exactly one dkBDocsOrderLine, in document order, even
                // without a LineItem; such a line keeps its defaults of null strings and zero
                // numbers.
                foreach (Unimaze.Composer.Ubl21.Interfaces.IOrderLine xmlOrderLine in this.m_UnimazeOrder.OrderLineList)
                {
                    dkBDocsOrderLine eOrderLine = new dkBDocsOrderLine();
                    if (xmlOrderLine.LineItemSet)
                    {
                        // Quantities and amounts are cast from the library values to double, and
                        // absent ones become 0, which a caller cannot tell apart from an explicit
                        // zero.
                        eOrderLine.Id = xmlOrderLine.LineItem.ID.Value;
                        eOrderLine.QuantityUnitCode = xmlOrderLine.LineItem.QuantitySet ? xmlOrderLine.LineItem.Quantity.UnitCode : "";
                        eOrderLine.Quantity = xmlOrderLine.LineItem.QuantitySet ? (double)xmlOrderLine.LineItem.Quantity.Value : 0;
                        eOrderLine.ExtentionAmount = xmlOrderLine.LineItem.LineExtensionAmountSet ? (double)xmlOrderLine.LineItem.LineExtensionAmount.Value : 0;
                        eOrderLine.TotalTaxAmount = xmlOrderLine.LineItem.TotalTaxAmountSet ? (double)xmlOrderLine.LineItem.TotalTaxAmount.Value : 0;
                        eOrderLine.AccCost = xmlOrderLine.LineItem.AccountingCostSet ? xmlOrderLine.LineItem.AccountingCost.Value : "";
                        eOrderLine.AccCostCode = xmlOrderLine.LineItem.AccountingCostCodeSet ? xmlOrderLine.LineItem.AccountingCostCode.Value : "";
                        // PriceAmount, BaseQuantity and BaseQuantityUC are set only when a Price
                        // element exists; otherwise they keep their defaults of 0, 0 and null.
                        if (xmlOrderLine.LineItem.PriceSet)
                        {
                            eOrderLine.PriceAmount = xmlOrderLine.LineItem.Price.PriceAmountSet ? (double)xmlOrderLine.LineItem.Price.PriceAmount.Value : 0;
                            eOrderLine.BaseQuantity = xmlOrderLine.LineItem.Price.BaseQuantitySet ? (double)xmlOrderLine.LineItem.Price.BaseQuantity.Value : 0;
                            eOrderLine.BaseQuantityUC = xmlOrderLine.LineItem.Price.BaseQuantitySet ? xmlOrderLine.LineItem.Price.BaseQuantity.UnitCode : "";
                        }
                        if (xmlOrderLine.LineItem.ItemSet)
                        {
                            // Only the first item description is kept.
                            eOrderLine.ItemDesc = xmlOrderLine.LineItem.Item.GetDescriptionCount() > 0 ? xmlOrderLine.LineItem.Item.GetDescription(0).Value : "";
                            eOrderLine.ItemName = xmlOrderLine.LineItem.Item.NameSet ? xmlOrderLine.LineItem.Item.Name.Value : "";
                            eOrderLine.SellerItemId = xmlOrderLine.LineItem.Item.SellersItemIdentificationSet ? xmlOrderLine.LineItem.Item.SellersItemIdentification.ID.Value : "";
                            eOrderLine.StandardItemId = xmlOrderLine.LineItem.Item.StandardItemIdentificationSet ? xmlOrderLine.LineItem.Item.StandardItemIdentification.ID.Value : "";
                        }
                    }

                    OrderLines.Add(eOrderLine);
                }
            }
            catch (Exception e)
            {
                throw new Exception("Error reading OrderLineList " + e.Message);
            }

        }

        public string GetOrderId() { return OrderId; }
        public string GetUBLVersionID() { return UBLVersionID; }
        public int GetOrderLineCount() { return OrderLines.Count; }
        /// <summary>
        /// Zero-based index into OrderLines; an index outside 0 to GetOrderLineCount() minus 1
        /// throws ArgumentOutOfRangeException from List.
        /// </summary>
        public IdkBDocsOrderLine GetOrderLine(int TheIndex) { return OrderLines[TheIndex]; }
        public string GetCustomizationID() { return CustomizationID; }
        public IdkBuyer GetBuyer() { return Buyer; }
        /// <summary>
        /// Returns the epoch-seconds text, not a formatted date.
        /// </summary>
        public string GetIssueDate() { return IssueDateSecFromEpoch; }
        public string GetCurrencyCode() { return CurrencyCode; }
        public string GetOrderNote() { return OrderNote; }
        public IdkSeller GetSeller() { return Seller; }

        public IdkDelivery GetDelivery() { return Delivery; }
    }
}
