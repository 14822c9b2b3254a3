namespace CallaTor.srv.zaldavexBillService
{
    // ---------------- Data-contracts notuð af IBillService og BillInfo ----------------
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name = "Amount", Namespace = "http://schemas.b2b.is/Bills/2013/02/01/BillTypes")]
    public class Amount : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal ValueField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CurrencyField;

        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Value
        {
            get { return this.ValueField; }
            set
            {
                if ((this.ValueField.Equals(value) != true))
                {
                    this.ValueField = value;
                    this.RaisePropertyChanged("Value");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Currency
        {
            get { return this.CurrencyField; }
            set
            {
                if ((object.ReferenceEquals(this.CurrencyField, value) != true))
                {
                    this.CurrencyField = value;
                    this.RaisePropertyChanged("Currency");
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
    [System.Runtime.Serialization.DataContractAttribute(Name = "BillFilter", Namespace = "http://schemas.b2b.is/Bills/2013/02/01/BillTypes")]
    public class BillFilter : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BankField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LedgerField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClaimantIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PayorIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<BillType> BillTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> DateFromField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> DateToField;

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

        [System.Runtime.Serialization.DataMemberAttribute()]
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

        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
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

        [System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public System.Nullable<System.DateTime> DateFrom
        {
            get { return this.DateFromField; }
            set
            {
                if ((this.DateFromField.Equals(value) != true))
                {
                    this.DateFromField = value;
                    this.RaisePropertyChanged("DateFrom");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 6)]
        public System.Nullable<System.DateTime> DateTo
        {
            get { return this.DateToField; }
            set
            {
                if ((this.DateToField.Equals(value) != true))
                {
                    this.DateToField = value;
                    this.RaisePropertyChanged("DateTo");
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
    [System.Runtime.Serialization.DataContractAttribute(Name = "BillDetailsInfo", Namespace = "http://schemas.b2b.is/Bills/2013/02/01/BillTypes")]
    public class BillDetailsInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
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
    [System.Runtime.Serialization.DataContractAttribute(Name = "BankErrorFault", Namespace = "http://schemas.b2b.is/Bills/2013/02/01/Faults")]
    public class BankErrorFault : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "BillType", Namespace = "http://schemas.b2b.is/Bills/2013/02/01/BillTypes")]
    public enum BillType : int
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Claim
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "ClaimType", Namespace = "http://schemas.b2b.is/Bills/2013/02/01/BillTypes")]
    public enum ClaimType : int
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Mandatory,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Optional
    }
}
