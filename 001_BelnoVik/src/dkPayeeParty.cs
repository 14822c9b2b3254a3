namespace BelnoVik
{
    public class dkPayeeParty : IdkPayeeParty
    {
        public string PartyName;
        public string CompanyId;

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
