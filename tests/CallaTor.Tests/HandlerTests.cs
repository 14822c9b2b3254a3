/*
 * Tests ZaldavexBillServiceHandler against the shared host from BillServiceFixture. Each call
 * returns a result whose Success, ErrorMessage and RequestResult are checked, and RequestResult
 * holds the bills as JSON. The tests cover listing, detail lookup, filtering, the failures for a
 * wrong password and an unreachable service, and finding a client certificate by thumbprint.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CallaTor.Tests
{
    [Collection("BillService")]
    public class HandlerTests
    {
        readonly BillServiceFixture _service;
        /// <summary>
        /// xUnit injects the collection's single fixture, so every test here talks to the same
        /// host.
        /// </summary>
        public HandlerTests(BillServiceFixture service) { _service = service; }

        static string[] Numbers(Types.DkZaldavexBillQueryResult r)
        {
            // Success is checked first, so a failed call reports its ErrorMessage instead of a
            // JSON parse error.
            Assert.True(r.Success, r.ErrorMessage);
            return JArray.Parse(r.RequestResult).Select(b => (string)b["Number"]).OrderBy(n => n).ToArray();
        }

        [Fact]
        public void GetBills_ReturnsTheUsersBillsAsJson()
        {
            var r = _service.Handler().GetBills("");
            // Seven bills; hidden bill 100003 is not among them.
            Assert.Equal(new[] { "100001", "100002", "200310", "200311", "200312", "300078", "400001" }, Numbers(r));
            var bill = JArray.Parse(r.RequestResult).First(b => (string)b["Number"] == "200311");
            // AmountDue is a nested object with Value and Currency, and the bill type is written
            // as its name.
            Assert.Equal(1250.50m, (decimal)bill["AmountDue"]["Value"]);
            Assert.Equal("EUR", (string)bill["AmountDue"]["Currency"]);
            Assert.Equal("Claim", (string)bill["BillType"]);
        }

        [Fact]
        public void GetBillDetails_KeyFindsItsBill_EmptyOrUnknownKeyFails()
        {
            var handler = _service.Handler();
            var r = handler.GetBillDetails("{\"Bank\":\"0115\",\"Ledger\":\"26\",\"Number\":\"200310\",\"Identifier\":\"B-200310\",\"BillType\":\"Claim\"}");
            Assert.True(r.Success, r.ErrorMessage);
            Assert.Equal("Sími og net", (string)JObject.Parse(r.RequestResult)["Description"]);

            // Empty input fails with this exact message.
            var empty = handler.GetBillDetails("");
            Assert.False(empty.Success);
            Assert.Equal("GetBillDetails: input JSON er tómt eða ógilt.", empty.ErrorMessage);

            // Bank, ledger and number match bill 200310, but the identifier A-100001 does not, so
            // the lookup fails and the error names the key.
            var unknown = handler.GetBillDetails("{\"Bank\":\"0115\",\"Ledger\":\"26\",\"Number\":\"200310\",\"Identifier\":\"A-100001\"}");
            Assert.False(unknown.Success);
            Assert.Contains("Krafa fannst ekki: 0115-26-200310.", unknown.ErrorMessage);
        }

        [Fact]
        public void GetSpecifiedBills_FilterSelectsBills()
        {
            var handler = _service.Handler();
            Assert.Equal(new[] { "100002" }, Numbers(handler.GetSpecifiedBills("{\"ClaimantId\":\"5405060120\",\"DateFrom\":\"2026-12-01\",\"DateTo\":\"2026-12-31\"}")));
            Assert.Equal(new[] { "200311" }, Numbers(handler.GetSpecifiedBills("{\"Bank\":\"0115\",\"PayorId\":\"5501692829\",\"BillType\":\"Claim\"}")));
            // A DateFrom after the matching bills gives an empty array, not a failure.
            Assert.Empty(Numbers(handler.GetSpecifiedBills("{\"ClaimantId\":\"5405060120\",\"DateFrom\":\"2027-06-01\"}")));
            // An empty filter returns eight bills, one more than GetBills returns.
            Assert.Equal(8, Numbers(handler.GetSpecifiedBills("")).Length);
        }

        [Fact]
        public void Failures_WrongPasswordAndNoService()
        {
            var wrong = _service.Handler(password: "wrong").GetBills("");
            Assert.False(wrong.Success);
            Assert.Contains("Notandanafn eða lykilorð er rangt.", wrong.ErrorMessage);

            // FreePort returns a port that nothing listens on, so the connection is refused and
            // RequestResult stays null.
            var down = _service.Handler(url: "https://localhost:" + BillServiceFixture.FreePort() + "/BillService.svc").GetBills("");
            Assert.False(down.Success);
            Assert.Contains("refused", down.ErrorMessage);
            Assert.Null(down.RequestResult);
        }

        [Fact]
        public void CertThumbprint_FindsTheCertificateInCurrentUserMy()
        {
            // The error shows the thumbprint with its spaces removed: "00 11 22 33" becomes
            // 00112233.
            var unknown = _service.Handler(thumbprint: "00 11 22 33").GetBills("");
            Assert.False(unknown.Success);
            Assert.Equal("Skírteini fannst ekki í CurrentUser/My (thumbprint: 00112233).", unknown.ErrorMessage.Trim());

            // A self-signed certificate, valid from a day before now until a day after, is added
            // to CurrentUser/My and removed in finally.
            using var rsa = RSA.Create(2048);
            var cert = new CertificateRequest("CN=CallaTor test client", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1)
                .CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1));
            using var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            store.Add(cert);
            try
            {
                // The 40 hex digits of the thumbprint are split into 20 pairs joined by spaces and
                // lowercased, so the call succeeds only if the lookup ignores spaces and case.
                string spaced = string.Join(" ", Enumerable.Range(0, 20).Select(i => cert.Thumbprint.Substring(i * 2, 2))).ToLowerInvariant();
                Assert.Equal(7, Numbers(_service.Handler(thumbprint: spaced).GetBills("")).Length);
            }
            finally { store.Remove(cert); }
        }
    }
}
