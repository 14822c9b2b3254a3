using System;
using System.Text;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.Xml;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using CallaTor.srv.zaldavexBillService;

namespace CallaTor
{
    // ------------------------------------------------------------------
    //  Aðal handler
    // ------------------------------------------------------------------
    public class ZaldavexBillServiceHandler
    {
        private readonly JSONTypes.DkWSSettings _settings;

        // Enum-gildi skrifuð sem strengir í JSON
        private static readonly JsonSerializerSettings _resultJsonSettings = new JsonSerializerSettings
        {
            Converters = { new StringEnumConverter() }
        };

        public ZaldavexBillServiceHandler(string settingsJson)
        {
            _settings = JsonConvert.DeserializeObject<JSONTypes.DkWSSettings>(settingsJson);
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
        }

        // ------------------------------------------------------------------
        //  GetBills – allir reikningar
        // ------------------------------------------------------------------
        public Types.DkZaldavexBillQueryResult GetBills(string input)
        {
            var result = new Types.DkZaldavexBillQueryResult();
            BillServiceClient client = null;
            try
            {
                client = BuildClient();
                BillInfo[] bills = client.GetBills();
                result.RequestResult = JsonConvert.SerializeObject(bills, _resultJsonSettings);
                result.Success = true;
            }
            catch (Exception e)
            {
                result.ErrorMessage = GetAllMessageInfo(e);
                result.Success = false;
            }
            finally
            {
                CloseClient(client);
            }
            return result;
        }

        // ------------------------------------------------------------------
        //  GetBillDetails – staks reikningur (BillKey)
        // ------------------------------------------------------------------
        public Types.DkZaldavexBillQueryResult GetBillDetails(string input)
        {
            var result = new Types.DkZaldavexBillQueryResult();
            BillServiceClient client = null;
            try
            {
                var p = JsonConvert.DeserializeObject<JSONTypes.DkZaldavexBillKeyParams>(input);
                if (p == null)
                {
                    result.ErrorMessage = "GetBillDetails: input JSON er tómt eða ógilt.";
                    result.Success = false;
                    return result;
                }

                var key = new BillKey
                {
                    Bank       = p.Bank,
                    Ledger     = p.Ledger,
                    Number     = p.Number,
                    Identifier = p.Identifier
                };
                if (!string.IsNullOrEmpty(p.BillType))
                {
                    key.BillType = ParseBillType(p.BillType);
                }

                client = BuildClient();
                BillInfo details = client.GetBillDetails(key);
                result.RequestResult = JsonConvert.SerializeObject(details, _resultJsonSettings);
                result.Success = true;
            }
            catch (Exception e)
            {
                result.ErrorMessage = GetAllMessageInfo(e);
                result.Success = false;
            }
            finally
            {
                CloseClient(client);
            }
            return result;
        }

        // ------------------------------------------------------------------
        //  GetSpecifiedBills – kröfur eftir kröfuhafa (ClaimantId) og
        //  greiðanda (PayorId), afmarkaðar með tímabili.
        // ------------------------------------------------------------------
        public Types.DkZaldavexBillQueryResult GetSpecifiedBills(string input)
        {
            var result = new Types.DkZaldavexBillQueryResult();
            BillServiceClient client = null;
            try
            {
                var p = JsonConvert.DeserializeObject<JSONTypes.DkZaldavexBillFilterParams>(input) ?? new JSONTypes.DkZaldavexBillFilterParams();

                var filter = new BillFilter
                {
                    Bank        = p.Bank,
                    Ledger      = p.Ledger,
                    ClaimantId  = p.ClaimantId,
                    PayorId     = p.PayorId
                };
                if (!string.IsNullOrEmpty(p.BillType))
                {
                    filter.BillType = ParseBillType(p.BillType);
                }
                if (TryParseIso(p.DateFrom, out DateTime df))
                {
                    filter.DateFrom = df;
                }
                if (TryParseIso(p.DateTo, out DateTime dt))
                {
                    filter.DateTo = dt;
                }

                var request = new GetSpecifedBillsRequest { IncludeFilter = filter };

                client = BuildClient();
                BillInfo[] bills = client.GetSpecifiedBills(request);
                result.RequestResult = JsonConvert.SerializeObject(bills, _resultJsonSettings);
                result.Success = true;
            }
            catch (Exception e)
            {
                result.ErrorMessage = GetAllMessageInfo(e);
                result.Success = false;
            }
            finally
            {
                CloseClient(client);
            }
            return result;
        }

        // ==================================================================
        //  WCF-client smiðja og vottorðsyfirfærsla
        // ==================================================================
        private BillServiceClient BuildClient()
        {
            var binding = new System.ServiceModel.WSHttpBinding
            {
                CloseTimeout          = TimeSpan.FromSeconds(ParseInt(_settings.CloseTimeout, 60)),
                OpenTimeout           = TimeSpan.FromSeconds(ParseInt(_settings.OpenTimeout, 60)),
                ReceiveTimeout        = TimeSpan.FromSeconds(ParseInt(_settings.ReceiveTimeout, 600)),
                SendTimeout           = TimeSpan.FromSeconds(ParseInt(_settings.SendTimeout, 60)),
                BypassProxyOnLocal    = false,
                TransactionFlow       = false,
                MaxBufferPoolSize     = 104857600L,
                MaxReceivedMessageSize= 104857600L,
                MessageEncoding       = WSMessageEncoding.Text,
                TextEncoding          = Encoding.UTF8,
                UseDefaultWebProxy    = true,
                AllowCookies          = false
            };
            binding.ReaderQuotas.MaxDepth             = 32;
            binding.ReaderQuotas.MaxStringContentLength = 128192;
            binding.ReaderQuotas.MaxArrayLength       = 65000;
            binding.ReaderQuotas.MaxBytesPerRead      = 4096;
            binding.ReaderQuotas.MaxNameTableCharCount= 16384;

            binding.ReliableSession.Ordered           = true;
            binding.ReliableSession.InactivityTimeout = TimeSpan.FromSeconds(ParseInt(_settings.InactivityTimeout, 600));
            binding.ReliableSession.Enabled           = false;

            binding.Security.Mode = SecurityMode.TransportWithMessageCredential;
            binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.None;
            binding.Security.Message.EstablishSecurityContext = true;
            binding.Security.Message.NegotiateServiceCredential = true;

            bool useCert = !string.IsNullOrEmpty(_settings.CertThumbprint);
            if (useCert)
            {
                binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Certificate;
                binding.Security.Message.ClientCredentialType   = MessageCredentialType.UserName;
            }
            else
            {
                binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
                binding.Security.Message.ClientCredentialType   = MessageCredentialType.UserName;
            }

            var client = new BillServiceClient(binding, new EndpointAddress(_settings.ARIONURL));
            client.ChannelFactory.Credentials.UserName.UserName = _settings.Username;
            client.ChannelFactory.Credentials.UserName.Password = _settings.Password;

            if (useCert)
            {
                X509Certificate2 cert = LoadClientCert(_settings.CertThumbprint);
                client.ChannelFactory.Credentials.ClientCertificate.Certificate = cert;
            }

            return client;
        }

        private static X509Certificate2 LoadClientCert(string thumbprint)
        {
            string norm = (thumbprint ?? string.Empty)
                .Replace(" ", string.Empty)
                .ToUpperInvariant();

            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            try
            {
                foreach (var c in store.Certificates)
                    if (string.Equals(c.Thumbprint, norm, StringComparison.OrdinalIgnoreCase))
                        return c;
            }
            finally { store.Close(); }

            throw new System.InvalidOperationException(
                "Skírteini fannst ekki í CurrentUser/My (thumbprint: " + norm + ").");
        }

        private static void CloseClient(BillServiceClient client)
        {
            if (client == null) return;
            try
            {
                if (client.State == CommunicationState.Faulted) client.Abort();
                else client.Close();
            }
            catch
            {
                try { client.Abort(); } catch { }
            }
        }

        private static int ParseInt(string s, int fallback)
        {
            return int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : fallback;
        }

        private static bool TryParseIso(string s, out DateTime value)
        {
            value = default;
            if (string.IsNullOrEmpty(s)) return false;
            try
            {
                value = System.Xml.XmlConvert.ToDateTime(s, System.Xml.XmlDateTimeSerializationMode.Unspecified);
                return true;
            }
            catch
            {
                return DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out value);
            }
        }

        private static BillType ParseBillType(string name)
        {
            if (string.IsNullOrEmpty(name)) return BillType.Claim;
            return (BillType)Enum.Parse(typeof(BillType), name, ignoreCase: true);
        }

        public static string GetAllMessageInfo(Exception e)
        {
            string message = e.Message + Environment.NewLine;
            if (e.InnerException != null)
                message = message + " - " + GetAllMessageInfo(e.InnerException);
            return message;
        }
    }

    // ------------------------------------------------------------------
    //  JSON-samningar milli DK og wrapper
    // ------------------------------------------------------------------
    internal class JSONTypes
    {
        public class DkWSSettings
        {
            public string Username         { get; set; }
            public string Password         { get; set; }
            public string ARIONURL         { get; set; }
            public string CertThumbprint   { get; set; }   // Thumbprint vottorðs í CurrentUser/My
            public string OpenTimeout      { get; set; }
            public string SendTimeout      { get; set; }
            public string ReceiveTimeout   { get; set; }
            public string CloseTimeout     { get; set; }
            public string InactivityTimeout{ get; set; }
            public bool   WriteLogFiles    { get; set; }
            public string LogPath          { get; set; }
        }

        public class DkZaldavexBillKeyParams
        {
            public string Bank       { get; set; }
            public string Ledger     { get; set; }
            public string Number     { get; set; }
            public string Identifier { get; set; }
            public string BillType   { get; set; }
        }

        public class DkZaldavexBillFilterParams
        {
            public string DateFrom   { get; set; }   // "yyyy-MM-dd" eða "YYYY-MM-ddT..."
            public string DateTo     { get; set; }
            public string BillType   { get; set; }
            public string Bank       { get; set; }
            public string Ledger     { get; set; }
            public string ClaimantId { get; set; }
            public string PayorId    { get; set; }
        }
    }

    // ------------------------------------------------------------------
    //  COM-aðgengilegar tegundir
    // ------------------------------------------------------------------
    public class Types
    {
        [ComVisible(true), Guid("4C276F82-6851-47F9-8656-32952B1A0001"),
         InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IDkZaldavexBillQueryResult
        {
            bool Success { get; }
            string ErrorMessage { [return: MarshalAs(UnmanagedType.BStr)] get; }
            string RequestResult { [return: MarshalAs(UnmanagedType.BStr)] get; }
        }

        public class DkZaldavexBillQueryResult : IDkZaldavexBillQueryResult
        {
            public bool   Success     { get; set; }
            public string ErrorMessage  { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
            public string RequestResult { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
        }
    }

    internal class BillKey2 : BillKey
    {
        public string Bank       { get; set; }
        public string Ledger     { get; set; }
        public string Number     { get; set; }
        public string Identifier { get; set; }
        public BillType BillType  { get; internal set; }
        public bool   BillTypeSpecified { get; internal set; }
    }

    internal class BillFilter2
    {
        public string  Bank       { get; set; }
        public string  Ledger     { get; set; }
        public string  ClaimantId { get; set; }
        public string  PayorId    { get; set; }
        public BillType BillType   { get; internal set; }
        public bool    BillTypeSpecified { get; internal set; }
        public DateTime DateFrom   { get; internal set; }
        public bool    DateFromSpecified { get; internal set; }
        public DateTime DateTo     { get; internal set; }
        public bool    DateToSpecified   { get; internal set; }
    }

    internal class GetSpecifedBillsRequest2 : GetSpecifedBillsRequest
    {
        public BillFilter2 IncludeFilter { get; set; }
    }
}

namespace CallaTor.srv.zaldavexBillService
{
    // ---------------- BillServiceClient (client wrapper) ----------------
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class BillServiceClient : System.ServiceModel.ClientBase<IBillService>, IBillService
    {
        public BillServiceClient()
        {
        }

        public BillServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        public BillInfo[] GetBills()
        {
            return this.Channel.GetBills();
        }

        public BillInfo GetBillDetails(BillKey key)
        {
            return this.Channel.GetBillDetails(key);
        }

        public BillInfo[] GetHiddenBills()
        {
            return this.Channel.GetHiddenBills();
        }

        public void UnHideBill(BillKey key)
        {
            this.Channel.UnHideBill(key);
        }

        public void CancelOptionalClaim(BillKey key)
        {
            this.Channel.CancelOptionalClaim(key);
        }

        public BillInfo[] GetSpecifiedBills(GetSpecifedBillsRequest request)
        {
            return this.Channel.GetSpecifiedBills(request);
        }

        public BillInfo[] GetOptionalBills()
        {
            return this.Channel.GetOptionalBills();
        }

        public BillInfo[] GetBillsInDirectDebit()
        {
            return this.Channel.GetBillsInDirectDebit();
        }

        public BillInfo[] GetForwardedBills()
        {
            return this.Channel.GetForwardedBills();
        }
    }

    // ---------------- Data-contracts ----------------
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name = "BillInfo", Namespace = "http://schemas.b2b.is/Bills/2013/02/01/BillTypes")]
    public class BillInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BankField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LedgerField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime DueDateField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IdentifierField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime FinalDueDateField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Amount AmountDueField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Amount MinimumAmountField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClaimantIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ClaimType ClaimTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private BillType BillTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsDebitedField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsForwardPaymentField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsSettlementFeeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsDepositField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsInElectronicDocumentsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private BillDetailsInfo DetailsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsHiddenField;

        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Bank
        {
            get { return this.BankField; }
            set
            {
                if ((object.ReferenceEquals(this.BankField, value) != true))
                {
                    this.BankField = value;
                    this.RaisePropertyChanged("Bank");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Ledger
        {
            get { return this.LedgerField; }
            set
            {
                if ((object.ReferenceEquals(this.LedgerField, value) != true))
                {
                    this.LedgerField = value;
                    this.RaisePropertyChanged("Ledger");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Number
        {
            get { return this.NumberField; }
            set
            {
                if ((object.ReferenceEquals(this.NumberField, value) != true))
                {
                    this.NumberField = value;
                    this.RaisePropertyChanged("Number");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public System.DateTime DueDate
        {
            get { return this.DueDateField; }
            set
            {
                if ((this.DueDateField.Equals(value) != true))
                {
                    this.DueDateField = value;
                    this.RaisePropertyChanged("DueDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public string Identifier
        {
            get { return this.IdentifierField; }
            set
            {
                if ((object.ReferenceEquals(this.IdentifierField, value) != true))
                {
                    this.IdentifierField = value;
                    this.RaisePropertyChanged("Identifier");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public string Description
        {
            get { return this.DescriptionField; }
            set
            {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true))
                {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 6)]
        public System.DateTime FinalDueDate
        {
            get { return this.FinalDueDateField; }
            set
            {
                if ((this.FinalDueDateField.Equals(value) != true))
                {
                    this.FinalDueDateField = value;
                    this.RaisePropertyChanged("FinalDueDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 7)]
        public Amount AmountDue
        {
            get { return this.AmountDueField; }
            set
            {
                if ((object.ReferenceEquals(this.AmountDueField, value) != true))
                {
                    this.AmountDueField = value;
                    this.RaisePropertyChanged("AmountDue");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 8)]
        public Amount MinimumAmount
        {
            get { return this.MinimumAmountField; }
            set
            {
                if ((object.ReferenceEquals(this.MinimumAmountField, value) != true))
                {
                    this.MinimumAmountField = value;
                    this.RaisePropertyChanged("MinimumAmount");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 9)]
        public string ClaimantId
        {
            get { return this.ClaimantIdField; }
            set
            {
                if ((object.ReferenceEquals(this.ClaimantIdField, value) != true))
                {
                    this.ClaimantIdField = value;
                    this.RaisePropertyChanged("ClaimantId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 10)]
        public string PayorId
        {
            get { return this.PayorIdField; }
            set
            {
                if ((object.ReferenceEquals(this.PayorIdField, value) != true))
                {
                    this.PayorIdField = value;
                    this.RaisePropertyChanged("PayorId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 11)]
        public ClaimType ClaimType
        {
            get { return this.ClaimTypeField; }
            set
            {
                if ((this.ClaimTypeField.Equals(value) != true))
                {
                    this.ClaimTypeField = value;
                    this.RaisePropertyChanged("ClaimType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 12)]
        public BillType BillType
        {
            get { return this.BillTypeField; }
            set
            {
                if ((this.BillTypeField.Equals(value) != true))
                {
                    this.BillTypeField = value;
                    this.RaisePropertyChanged("BillType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 13)]
        public bool IsDebited
        {
            get { return this.IsDebitedField; }
            set
            {
                if ((this.IsDebitedField.Equals(value) != true))
                {
                    this.IsDebitedField = value;
                    this.RaisePropertyChanged("IsDebited");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 14)]
        public bool IsForwardPayment
        {
            get { return this.IsForwardPaymentField; }
            set
            {
                if ((this.IsForwardPaymentField.Equals(value) != true))
                {
                    this.IsForwardPaymentField = value;
                    this.RaisePropertyChanged("IsForwardPayment");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 15)]
        public bool IsSettlementFee
        {
            get { return this.IsSettlementFeeField; }
            set
            {
                if ((this.IsSettlementFeeField.Equals(value) != true))
                {
                    this.IsSettlementFeeField = value;
                    this.RaisePropertyChanged("IsSettlementFee");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 16)]
        public bool IsDeposit
        {
            get { return this.IsDepositField; }
            set
            {
                if ((this.IsDepositField.Equals(value) != true))
                {
                    this.IsDepositField = value;
                    this.RaisePropertyChanged("IsDeposit");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 17)]
        public bool IsInElectronicDocuments
        {
            get { return this.IsInElectronicDocumentsField; }
            set
            {
                if ((this.IsInElectronicDocumentsField.Equals(value) != true))
                {
                    this.IsInElectronicDocumentsField = value;
                    this.RaisePropertyChanged("IsInElectronicDocuments");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 18)]
        public BillDetailsInfo Details
        {
            get { return this.DetailsField; }
            set
            {
                if ((object.ReferenceEquals(this.DetailsField, value) != true))
                {
                    this.DetailsField = value;
                    this.RaisePropertyChanged("Details");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 19)]
        public bool IsHidden
        {
            get { return this.IsHiddenField; }
            set
            {
                if ((this.IsHiddenField.Equals(value) != true))
                {
                    this.IsHiddenField = value;
                    this.RaisePropertyChanged("IsHidden");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name = "BillKey", Namespace = "http://schemas.b2b.is/Bills/2013/02/01/BillTypes")]
    public class BillKey : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BankField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LedgerField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime DueDateField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClaimantIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IdentifierField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<BillType> BillTypeField;

        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Bank
        {
            get { return this.BankField; }
            set
            {
                if ((object.ReferenceEquals(this.BankField, value) != true))
                {
                    this.BankField = value;
                    this.RaisePropertyChanged("Bank");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Ledger
        {
            get { return this.LedgerField; }
            set
            {
                if ((object.ReferenceEquals(this.LedgerField, value) != true))
                {
                    this.LedgerField = value;
                    this.RaisePropertyChanged("Ledger");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Number
        {
            get { return this.NumberField; }
            set
            {
                if ((object.ReferenceEquals(this.NumberField, value) != true))
                {
                    this.NumberField = value;
                    this.RaisePropertyChanged("Number");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public System.DateTime DueDate
        {
            get { return this.DueDateField; }
            set
            {
                if ((this.DueDateField.Equals(value) != true))
                {
                    this.DueDateField = value;
                    this.RaisePropertyChanged("DueDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public string PayorId
        {
            get { return this.PayorIdField; }
            set
            {
                if ((object.ReferenceEquals(this.PayorIdField, value) != true))
                {
                    this.PayorIdField = value;
                    this.RaisePropertyChanged("PayorId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public string ClaimantId
        {
            get { return this.ClaimantIdField; }
            set
            {
                if ((object.ReferenceEquals(this.ClaimantIdField, value) != true))
                {
                    this.ClaimantIdField = value;
                    this.RaisePropertyChanged("ClaimantId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 6)]
        public string Identifier
        {
            get { return this.IdentifierField; }
            set
            {
                if ((object.ReferenceEquals(this.IdentifierField, value) != true))
                {
                    this.IdentifierField = value;
                    this.RaisePropertyChanged("Identifier");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 7)]
        public System.Nullable<BillType> BillType
        {
            get { return this.BillTypeField; }
            set
            {
                if ((this.BillTypeField.Equals(value) != true))
                {
                    this.BillTypeField = value;
                    this.RaisePropertyChanged("BillType");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name = "GetSpecifedBillsRequest", Namespace = "http://schemas.b2b.is/Bills/2013/02/01/BillTypes")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class GetSpecifedBillsRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private BillFilter IncludeFilterField;

        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public BillFilter IncludeFilter
        {
            get { return this.IncludeFilterField; }
            set
            {
                if ((object.ReferenceEquals(this.IncludeFilterField, value) != true))
                {
                    this.IncludeFilterField = value;
                    this.RaisePropertyChanged("IncludeFilter");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
