// Replacement of the UBL composer library (see UblNode.cs): the UBL 2.1 aggregates, each read by UblNode.
using System;
using System.Collections.Generic;
using Unimaze.Composer.Ubl21.Structures;

namespace Unimaze.Composer.Ubl21.Interfaces
{
    public interface IOrderReference { IIdentifierType ID { get; } bool IDSet { get; } }

    public interface IDocumentReference
    {
        IIdentifierType ID { get; } bool IDSet { get; }
        ICodeType DocumentTypeCode { get; } bool DocumentTypeCodeSet { get; }
        List<ITextType> DocumentDescriptionList { get; }
        ITextType GetDocumentDescription(int index);
        IAttachment Attachment { get; } bool AttachmentSet { get; }
    }

    public interface IAttachment
    {
        IBinaryObjectType EmbeddedDocumentBinaryObject { get; } bool EmbeddedDocumentBinaryObjectSet { get; }
        IExternalReference ExternalReference { get; } bool ExternalReferenceSet { get; }
    }

    public interface IExternalReference { IIdentifierType URI { get; } bool URISet { get; } }

    public interface ISupplierParty
    {
        IIdentifierType CustomerAssignedAccountID { get; } bool CustomerAssignedAccountIDSet { get; }
        IParty Party { get; } bool PartySet { get; }
    }

    public interface ICustomerParty
    {
        IIdentifierType CustomerAssignedAccountID { get; } bool CustomerAssignedAccountIDSet { get; }
        IIdentifierType SupplierAssignedAccountID { get; } bool SupplierAssignedAccountIDSet { get; }
        IParty Party { get; } bool PartySet { get; }
    }

    public interface IParty
    {
        IIdentifierType EndpointID { get; } bool EndpointIDSet { get; }
        int GetPartyIdentificationCount();
        IPartyIdentification GetPartyIdentification(int index);
        int GetPartyNameCount();
        IPartyName GetPartyName(int index);
        IAddress PostalAddress { get; } bool PostalAddressSet { get; }
        int GetPartyTaxSchemeCount();
        List<IPartyTaxScheme> PartyTaxSchemeList { get; }
        int GetPartyLegalEntityCount();
        IPartyLegalEntity GetPartyLegalEntity(int index);
        List<IPartyLegalEntity> PartyLegalEntityList { get; }
        IContact Contact { get; } bool ContactSet { get; }
        List<IPerson> PersonList { get; }
    }

    public interface IPartyIdentification { IIdentifierType ID { get; } bool IDSet { get; } }
    public interface IPartyName { ITextType Name { get; } bool NameSet { get; } }

    public interface IAddress
    {
        IIdentifierType ID { get; } bool IDSet { get; }
        ITextType StreetName { get; } bool StreetNameSet { get; }
        ITextType AdditionalStreetName { get; } bool AdditionalStreetNameSet { get; }
        ITextType CityName { get; } bool CityNameSet { get; }
        ITextType PostalZone { get; } bool PostalZoneSet { get; }
        ITextType Department { get; } bool DepartmentSet { get; }
        ICountry Country { get; } bool CountrySet { get; }
    }

    public interface ICountry
    {
        ICodeType IdentificationCode { get; } bool IdentificationCodeSet { get; }
        ITextType Name { get; } bool NameSet { get; }
    }

    public interface IPartyTaxScheme
    {
        IIdentifierType CompanyID { get; } bool CompanyIDSet { get; }
        ITaxScheme TaxScheme { get; } bool TaxSchemeSet { get; }
    }

    public interface ITaxScheme { IIdentifierType ID { get; } bool IDSet { get; } }

    public interface IPartyLegalEntity
    {
        IIdentifierType CompanyID { get; } bool CompanyIDSet { get; }
        ICodeType CompanyLegalFormCode { get; } bool CompanyLegalFormCodeSet { get; }
    }

    public interface IContact
    {
        IIdentifierType ID { get; } bool IDSet { get; }
        ITextType Name { get; } bool NameSet { get; }
        ITextType Telephone { get; } bool TelephoneSet { get; }
    }

    public interface IPerson
    {
        ITextType FirstName { get; } bool FirstNameSet { get; }
        ITextType MiddleName { get; } bool MiddleNameSet { get; }
        ITextType FamilyName { get; } bool FamilyNameSet { get; }
    }

    public interface IDelivery
    {
        DateTime ActualDeliveryDate { get; } bool ActualDeliveryDateSet { get; }
        ILocation DeliveryLocation { get; } bool DeliveryLocationSet { get; }
        IParty DeliveryParty { get; } bool DeliveryPartySet { get; }
        IPeriod RequestedDeliveryPeriod { get; } bool RequestedDeliveryPeriodSet { get; }
    }

    public interface ILocation
    {
        IIdentifierType ID { get; } bool IDSet { get; }
        IAddress Address { get; } bool AddressSet { get; }
    }

    public interface IPeriod { DateTime StartDate { get; } DateTime EndDate { get; } }

    public interface IPaymentMeans
    {
        ICodeType PaymentMeansCode { get; } bool PaymentMeansCodeSet { get; }
        DateTime PaymentDueDate { get; } bool PaymentDueDateSet { get; }
        int GetPaymentIDCount();
        IIdentifierType GetPaymentID(int index);
        IFinancialAccount PayeeFinancialAccount { get; } bool PayeeFinancialAccountSet { get; }
    }

    public interface IFinancialAccount
    {
        IIdentifierType ID { get; } bool IDSet { get; }
        ICodeType AccountTypeCode { get; } bool AccountTypeCodeSet { get; }
        IBranch FinancialInstitutionBranch { get; } bool FinancialInstitutionBranchSet { get; }
    }

    public interface IBranch { IIdentifierType ID { get; } bool IDSet { get; } }

    public interface IPaymentTerms
    {
        int GetNoteCount();
        ITextType GetNote(int index);
        IPeriod PenaltyPeriod { get; } bool PenaltyPeriodSet { get; }
        IPeriod SettlementPeriod { get; } bool SettlementPeriodSet { get; }
        IAmountType Amount { get; } bool AmountSet { get; }
    }

    public interface IAllowanceCharge
    {
        bool ChargeIndicator { get; } bool ChargeIndicatorSet { get; }
        ICodeType AllowanceChargeReasonCode { get; } bool AllowanceChargeReasonCodeSet { get; }
        List<ITextType> AllowanceChargeReasonList { get; }
        decimal MultiplierFactorNumeric { get; } bool MultiplierFactorNumericSet { get; }
        IAmountType Amount { get; } bool AmountSet { get; }
        IAmountType BaseAmount { get; } bool BaseAmountSet { get; }
        List<ITaxCategory> TaxCategoryList { get; }
        ITaxCategory GetTaxCategory(int index);
    }

    public interface ITaxTotal
    {
        IAmountType TaxAmount { get; } bool TaxAmountSet { get; }
        List<ITaxSubtotal> TaxSubtotalList { get; }
    }

    public interface ITaxSubtotal
    {
        IAmountType TaxableAmount { get; } bool TaxableAmountSet { get; }
        IAmountType TaxAmount { get; } bool TaxAmountSet { get; }
        ITaxCategory TaxCategory { get; } bool TaxCategorySet { get; }
    }

    public interface ITaxCategory
    {
        IIdentifierType ID { get; } bool IDSet { get; }
        decimal Percent { get; } bool PercentSet { get; }
        ITaxScheme TaxScheme { get; } bool TaxSchemeSet { get; }
    }

    public interface IMonetaryTotal
    {
        IAmountType LineExtensionAmount { get; } bool LineExtensionAmountSet { get; }
        IAmountType TaxExclusiveAmount { get; } bool TaxExclusiveAmountSet { get; }
        IAmountType TaxInclusiveAmount { get; } bool TaxInclusiveAmountSet { get; }
        IAmountType PrepaidAmount { get; } bool PrepaidAmountSet { get; }
        IAmountType PayableRoundingAmount { get; } bool PayableRoundingAmountSet { get; }
        IAmountType PayableAmount { get; } bool PayableAmountSet { get; }
    }

    // What invoice, credit note and order lines share.
    public interface ILine
    {
        IIdentifierType ID { get; } bool IDSet { get; }
        IAmountType LineExtensionAmount { get; } bool LineExtensionAmountSet { get; }
        ITextType AccountingCost { get; } bool AccountingCostSet { get; }
        IItem Item { get; } bool ItemSet { get; }
        IPrice Price { get; } bool PriceSet { get; }
    }

    public interface IBillingLine : ILine
    {
        ICodeType AccountingCostCode { get; } bool AccountingCostCodeSet { get; }
        int GetNoteCount();
        ITextType GetNote(int index);
        DateTime TaxPointDate { get; } bool TaxPointDateSet { get; }
        List<IAllowanceCharge> AllowanceChargeList { get; }
        List<ITaxTotal> TaxTotalList { get; }
    }

    public interface IInvoiceLine : IBillingLine { IQuantityType InvoicedQuantity { get; } bool InvoicedQuantitySet { get; } }
    public interface ICreditNoteLine : IBillingLine { IQuantityType CreditedQuantity { get; } bool CreditedQuantitySet { get; } }

    public interface IOrderLine { ILineItem LineItem { get; } bool LineItemSet { get; } }

    public interface ILineItem : ILine
    {
        ICodeType AccountingCostCode { get; } bool AccountingCostCodeSet { get; }
        IQuantityType Quantity { get; } bool QuantitySet { get; }
        IAmountType TotalTaxAmount { get; } bool TotalTaxAmountSet { get; }
    }

    public interface IItem
    {
        int GetDescriptionCount();
        ITextType GetDescription(int index);
        ITextType Name { get; } bool NameSet { get; }
        IItemIdentification BuyersItemIdentification { get; } bool BuyersItemIdentificationSet { get; }
        IItemIdentification SellersItemIdentification { get; } bool SellersItemIdentificationSet { get; }
        IItemIdentification StandardItemIdentification { get; } bool StandardItemIdentificationSet { get; }
        ICountry OriginCountry { get; } bool OriginCountrySet { get; }
        int GetClassifiedTaxCategoryCount();
        ITaxCategory GetClassifiedTaxCategory(int index);
        List<IItemProperty> AdditionalItemPropertyList { get; }
        List<IItemInstance> ItemInstanceList { get; }
    }

    public interface IItemIdentification { IIdentifierType ID { get; } bool IDSet { get; } }
    public interface IItemProperty { ITextType Name { get; } string Value { get; } }

    public interface IItemInstance
    {
        IIdentifierType SerialID { get; } bool SerialIDSet { get; }
        ILotIdentification LotIdentification { get; } bool LotIdentificationSet { get; }
    }

    public interface ILotIdentification
    {
        IIdentifierType LotNumberID { get; } bool LotNumberIDSet { get; }
        DateTime ExpiryDate { get; } bool ExpiryDateSet { get; }
    }

    public interface IPrice
    {
        IAmountType PriceAmount { get; } bool PriceAmountSet { get; }
        IQuantityType BaseQuantity { get; } bool BaseQuantitySet { get; }
        List<IAllowanceCharge> AllowanceChargeList { get; }
    }
}
