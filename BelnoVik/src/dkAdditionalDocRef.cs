/*
 * Describes one referenced document, either by an external URI or as embedded bytes with a
 * filename, format, MIME code, charset and encoding, plus an identifier and a type code.
 * HasExternalRef and HasEmbeddedDoc are plain flags set by whoever fills the object, and nothing
 * here checks them against the other fields. Getters return the stored values, except the size,
 * which is worked out from the byte array.
 */
namespace BelnoVik
{
    public class dkAdditionalDocRef : IdkAdditionalDocRef
    {
        /// <summary>
        /// Flags start false and every string starts empty, so an unfilled instance reports no
        /// reference and returns "" rather than null from each string getter.
        /// </summary>
        public bool HasExternalRef = false;
        public bool HasEmbeddedDoc = false;
        public string RefDocURI = "";  
        public string EmbDocCharSet = "";
        public string EmbDocEncoding = "";
        public string EmbDocFilename = "";
        public string EmbDocFormat = "";
        public string EmbDocMimeCode = "";
        public string EmbDocUri = "";
        public int    EmbDocValueSize;
        public byte[] EmbDocValue;   
        public string DocId = "";
        public string DocIdSchemeID = "";             
        public string DocumentTypeCode = "";

        public bool GetHasExternalRef()
        {
            return HasExternalRef;
        }

        public bool GetHasEmbeddedDoc()
        {
            return HasEmbeddedDoc;
        }

        public string GetRefDocURI()
        {
            return RefDocURI;
        }

        public string GetEmbDocCharSet()
        {
            return EmbDocCharSet;
        }

        public string GetEmbDocEncoding()
        {
            return EmbDocEncoding;
        }

        public string GetEmbDocFilename()
        {
            return EmbDocFilename;
        }

        public string GetEmbDocFormat()
        {
            return EmbDocFormat;
        }

        public string GetEmbDocMimeCode()
        {
            return EmbDocMimeCode;
        }

        public string GetEmbDocUri()
        {
            return EmbDocUri;
        }

        /// <summary>
        /// The size comes from EmbDocValue.Length, not from the EmbDocValueSize field, so
        /// EmbDocValue must be assigned first; while it is still null this call throws
        /// NullReferenceException. A 1024-byte array gives 1024, whatever the field holds.
        /// </summary>
        public int GetEmbDocValueSize()
        {
            return EmbDocValue.Length;
        }

        public byte[] GetEmbDocValue()
        {
            return EmbDocValue;
        }

        public string GetDocId()
        {
            return DocId;
        }

        public string GetDocIdSchemeID()
        {
            return DocIdSchemeID;
        }

        public string GetDocumentTypeCode()
        {
            return DocumentTypeCode;
        }
    }     //dkAdditionalDocRef
}
