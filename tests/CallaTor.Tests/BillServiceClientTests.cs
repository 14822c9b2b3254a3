/*
 * Calls the bill service through the generated WCF client, with the same binding and credentials
 * the handler uses, and checks the operations the handler tests do not cover. The one test runs
 * its steps in order: each later assertion depends on the change made just before it, such as
 * unhiding 100003 or cancelling 400001.
 */
using System;
using System.Linq;
using System.ServiceModel;
using CallaTor.srv.zaldavexBillService;
using Xunit;

namespace CallaTor.Tests
{
    [Collection("BillService")]
    public class BillServiceClientTests
    {
        /// <summary>
        /// Sorts the numbers so the assertions do not depend on the order in which the service
        /// returns bills.
        /// </summary>
        static string[] Numbers(BillInfo[] bills) => bills.Select(b => b.Number).OrderBy(n => n).ToArray();

        [Fact]
        public void OtherCalls_ListAndChangeTheBills()
        {
            // Starts a second host on its own free port instead of taking the collection fixture,
            // so its changes go through that host; the BillService collection keeps it from
            // running in parallel with HandlerTests.
            using var service = new BillServiceFixture();
            // The binding that ZaldavexBillServiceHandler builds.
            var binding = new WSHttpBinding(SecurityMode.TransportWithMessageCredential);
            // Message security with UserName credentials over HTTPS, so the name and password set
            // below travel in the message header.
            binding.Security.Message.ClientCredentialType = MessageCredentialType.UserName;
            binding.Security.Message.EstablishSecurityContext = true;
            var client = new BillServiceClient(binding, new EndpointAddress(service.Url));
            client.ClientCredentials.UserName.UserName = "demo";
            client.ClientCredentials.UserName.Password = "demo-pass";
            try
            {
                // 100003 must be checked as hidden and absent from GetBills before it is unhidden;
                // afterwards the hidden list is empty and GetBills includes it.
                Assert.Equal(new[] { "100003" }, Numbers(client.GetHiddenBills()));
                Assert.DoesNotContain("100003", Numbers(client.GetBills()));
                client.UnHideBill(new BillKey { Bank = "0301", Ledger = "66", Number = "100003" });
                Assert.Empty(client.GetHiddenBills());
                Assert.Contains("100003", Numbers(client.GetBills()));

                Assert.Equal(new[] { "400001" }, Numbers(client.GetOptionalBills()));
                // 0301-66-100001 is not an optional claim, so cancelling it faults with
                // BankErrorFault whose message names the key as bank-ledger-number.
                var notOptional = Assert.Throws<FaultException<BankErrorFault>>(() =>
                    client.CancelOptionalClaim(new BillKey { Bank = "0301", Ledger = "66", Number = "100001" }));
                Assert.Equal("Krafa fannst ekki: 0301-66-100001.", notOptional.Message);
                client.CancelOptionalClaim(new BillKey { Bank = "0152", Ledger = "26", Number = "400001" });
                Assert.Empty(client.GetOptionalBills());
                Assert.DoesNotContain("400001", Numbers(client.GetBills()));

                // These two listings are only read, so they can run after the changes above.
                Assert.Equal(new[] { "200312" }, Numbers(client.GetBillsInDirectDebit()));
                Assert.Equal(new[] { "300078" }, Numbers(client.GetForwardedBills()));
            }
            finally { client.Close(); }
        }
    }
}
