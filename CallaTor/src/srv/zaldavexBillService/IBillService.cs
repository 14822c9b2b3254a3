using System;
using System.CodeDom.Compiler;
using System.ServiceModel;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace CallaTor.srv.zaldavexBillService {
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(Namespace="http://schemas.b2b.is/Bills/2013/02/01/BillService", ConfigurationName="srv.zaldavexBillService.IBillService")]
    public interface IBillService
    {
        [OperationContract(Action="http://schemas.b2b.is/Bills/2013/02/01/BillService/IBillService/GetBills", ReplyAction="http://schemas.b2b.is/Bills/2013/02/01/BillService/IBillService/GetBillsResponse")]
        [FaultContract(typeof(BankErrorFault), Action="http://schemas.b2b.is/Bills/2013/02/01/BillService/IBillService/GetBillsBankErrorFaultFault", Name="BankErrorFault", Namespace="http://schemas.b2b.is/Bills/2013/02/01/Faults")]
        BillInfo[] GetBills();
        
        [OperationContract(Action="http://schemas.b2b.is/Bills/2013/02/01/BillService/IBillService/GetBillDetails", ReplyAction="http://schemas.b2b.is/Bills/2013/02/01/BillService/IBillService/GetBillDetailsResponse")]
        [FaultContract(typeof(BankErrorFault), Action="http://schemas.b2b.is/Bills/2013/02/01/BillService/IBillService/GetBillDetailsBankErrorFaultF" +
            "ault", Name="BankErrorFault", Namespace="http://schemas.b2b.is/Bills/2013/02/01/Faults")]
        BillInfo GetBillDetails(BillKey key);
        
        [OperationContract(Action="http://schemas.b2b.is/Bills/2013/02/01/BillService/IBillService/GetHiddenBills", ReplyAction="http://schemas.b2b.is/Bills/2013/02/01/BillService/IBillService/GetHiddenBillsResponse")]
        [FaultContract(typeof(BankErrorFault), Action="http://schemas.b2b.is/Bills/2013/02/01/BillService/IBillService/GetHiddenBillsBankErrorFaultFa" +
            "ult", Name="BankErrorFault", Namespace="http://schemas.b2b.is/Bills/2013/02/01/Faults")]
        BillInfo[] GetHiddenBills();
        
        [OperationContract(Action="http://schemas.b2b.is/Bills/2013/02/01/BillService/IBillService/UnHideBill", ReplyAction="http://schemas.b2b.is/Bills/2013/02/01/BillService/IBillService/UnHideBillResponse")]
        [FaultContract(typeof(BankErrorFault), Action="http://schemas.b2b.is/Bills/2013/02/01/BillService/IBillService/UnHideBillBankErrorFaultFaul" +
            "t", Name="BankErrorFault", Namespace="http://schemas.b2b.is/Bills/2013/02/01/Faults")]
        void UnHideBill(BillKey key);
        
        [OperationContract(Action="http://schemas.b2b.is/Bills/2013/02/01/BillService/IBillService/CancelOptionalClaim", ReplyAction="http://schemas.b2b.is/Bills/2013/02/01/BillService/IBillService/CancelOptionalCl" +
            "aimResponse")]
        [FaultContract(typeof(BankErrorFault), Action="http://schemas.b2b.is/Bills/2013/02/01/BillService/IBillService/CancelOptionalClaimBankError" +
            "FaultFault", Name="BankErrorFault", Namespace="http://schemas.b2b.is/Bills/2013/02/01/Faults")]
        void CancelOptionalClaim(BillKey key);
        
        [OperationContract(Action="http://schemas.b2b.is/Bills/2013/02/01/BillService/IBillService/GetSpecifiedBills", ReplyAction="http://schemas.b2b.is/Bills/2013/02/01/BillService/IBillService/GetSpecifiedBillsRes" +
            "ponse")]
        [FaultContract(typeof(BankErrorFault), Action="http://schemas.b2b.is/Bills/2013/02/01/BillService/IBillService/GetSpecifiedBillsBankErrorFau" +
            "ltFault", Name="BankErrorFault", Namespace="http://schemas.b2b.is/Bills/2013/02/01/Faults")]
        BillInfo[] GetSpecifiedBills(GetSpecifedBillsRequest request);
        
        [OperationContract(Action="http://schemas.b2b.is/Bills/2013/02/01/BillService/IBillService/GetOptionalBills", ReplyAction="http://schemas.b2b.is/Bills/2013/02/01/BillService/IBillService/GetOptionalBillsResp" +
            "onse")]
        [FaultContract(typeof(BankErrorFault), Action="http://schemas.b2b.is/Bills/2013/02/01/BillService/IBillService/GetOptionalBillsBankErrorFaul" +
            "tFault", Name="BankErrorFault", Namespace="http://schemas.b2b.is/Bills/2013/02/01/Faults")]
        BillInfo[] GetOptionalBills();
        
        [OperationContract(Action="http://schemas.b2b.is/Bills/2013/02/01/BillService/IBillService/GetBillsInDirectDebit", ReplyAction="http://schemas.b2b.is/Bills/2013/02/01/BillService/IBillService/GetBillsInDirec" +
            "tDebitResponse")]
        [FaultContract(typeof(BankErrorFault), Action="http://schemas.b2b.is/Bills/2013/02/01/BillService/IBillService/GetBillsInDirectDebitBankErr" +
            "orFaultFault", Name="BankErrorFault", Namespace="http://schemas.b2b.is/Bills/2013/02/01/Faults")]
        BillInfo[] GetBillsInDirectDebit();
        
        [OperationContract(Action="http://schemas.b2b.is/Bills/2013/02/01/BillService/IBillService/GetForwardedBills", ReplyAction="http://schemas.b2b.is/Bills/2013/02/01/BillService/IBillService/GetForwardedBillsRes" +
            "ponse")]
        [FaultContract(typeof(BankErrorFault), Action="http://schemas.b2b.is/Bills/2013/02/01/BillService/IBillService/GetForwardedBillsBankErrorFau" +
            "ltFault", Name="BankErrorFault", Namespace="http://schemas.b2b.is/Bills/2013/02/01/Faults")]
        BillInfo[] GetForwardedBills();
    }

}
