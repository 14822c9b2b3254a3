// Replacement of the UBL composer library (see UblNode.cs): the UBL 2.1 basic values.
namespace Unimaze.Composer.Ubl21.Structures
{
    public interface IIdentifierType { string Value { get; } string SchemeID { get; } string SchemeAgencyID { get; } string SchemeName { get; } }
    public interface ICodeType { string Value { get; } string ListID { get; } string ListAgencyID { get; } }
    public interface ITextType { string Value { get; } }
    public interface IAmountType { decimal Value { get; } string CurrencyID { get; } }
    public interface IQuantityType { decimal Value { get; } string UnitCode { get; } }
    public interface IBinaryObjectType
    {
        byte[] Value { get; }
        string MimeCode { get; }
        string Filename { get; }
        string CharacterSetCode { get; }
        string EncodingCode { get; }
        string Format { get; }
        string Uri { get; }
    }
}
