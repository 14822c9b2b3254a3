/*
 * Describes the payee party: a name, a company id, a party id with its scheme, and a legal form
 * given as id, agency id and value. Fields are filled directly and returned as they are by the
 * getters, which give null for anything unassigned.
 */
namespace BelnoVik
{
    public class dkPayeeParty : IdkPayeeParty
    {
        public string PartyName;
        public string CompanyId;
        public string PartyIdValue;
        public string PartyIdSchemeId;
        public string CompanyLegalFormId;
        public string CompanyLegalFormAgId;
        public string CompanyLegalFormValue;

        public string GetPartyIdValue() { return PartyIdValue; }
        public string GetPartyIdSchemeId() { return PartyIdSchemeId; }
        public string GetCompanyLegalFormId() { return CompanyLegalFormId; }
        public string GetCompanyLegalFormAgId() { return CompanyLegalFormAgId; }
        public string GetCompanyLegalFormValue() { return CompanyLegalFormValue; }

        public string GetCompanyId()
        {
            return CompanyId;
        }

        public string GetPartyName()
        {
            return PartyName;
        }
    }
}
