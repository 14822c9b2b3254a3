// Stand-in for the bank's bill web service (IBillService), written for this project so that CallaTor can be run
// and tested on this machine. It is not the bank's service: it serves HTTPS on 127.0.0.1 with a self-signed
// certificate for localhost (added to the current user's trusted roots), issues a security context token for a
// user and password of its data file, and answers the calls that the client makes from the bills of that file.
// Start: dotnet run --project stubs/BillService -- PORT [DATAFILE]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using CallaTor.srv.zaldavexBillService;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace BillService
{
    public class BillData
    {
        public List<User> Users { get; set; }
        public List<BillInfo> Bills { get; set; }
        public class User
        {
            public string Username { get; set; }
            public string Password { get; set; }
            public List<string> PayorIds { get; set; }
        }
    }

    public class BillServiceHost
    {
        static readonly XNamespace S = "http://www.w3.org/2003/05/soap-envelope";
        static readonly XNamespace A = "http://www.w3.org/2005/08/addressing";
        static readonly XNamespace O = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        static readonly XNamespace U = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";
        static readonly XNamespace T = "http://schemas.xmlsoap.org/ws/2005/02/trust";
        static readonly XNamespace C = "http://schemas.xmlsoap.org/ws/2005/02/sc";
        const string Svc = "http://schemas.b2b.is/Bills/2013/02/01/BillService";
        const string Sct = "http://schemas.xmlsoap.org/ws/2005/02/sc/sct";

        readonly BillData _data;
        readonly Dictionary<string, BillData.User> _sessions = new Dictionary<string, BillData.User>();

        public BillServiceHost(string dataFile)
        {
            _data = JsonConvert.DeserializeObject<BillData>(File.ReadAllText(dataFile));
        }

        public static void Main(string[] args)
        {
            string dataFile = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "bills.json");
            var app = Build(int.Parse(args[0]), dataFile);
            Console.WriteLine("BillService stand-in: https://localhost:" + args[0] + "/BillService.svc");
            app.Run();
        }

        public static WebApplication Build(int port, string dataFile)
        {
            var host = new BillServiceHost(dataFile);
            var builder = WebApplication.CreateBuilder();
            builder.Logging.ClearProviders();
            var cert = LocalhostCertificate();
            builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, port, l => l.UseHttps(cert)));
            var app = builder.Build();
            app.Run(host.Handle);
            return app;
        }

        // A self-signed certificate for localhost, made once and kept in CurrentUser/My, trusted through CurrentUser/Root.
        static X509Certificate2 LocalhostCertificate()
        {
            const string subject = "CN=localhost, O=BillService stand-in";
            using (var my = new X509Store(StoreName.My, StoreLocation.CurrentUser))
            {
                my.Open(OpenFlags.ReadWrite);
                var found = my.Certificates.Cast<X509Certificate2>()
                    .FirstOrDefault(c => c.Subject == subject && c.HasPrivateKey && c.NotAfter > DateTime.Now.AddDays(1));
                if (found != null) return found;
                using var rsa = RSA.Create(2048);
                var req = new CertificateRequest(subject, rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                var san = new SubjectAlternativeNameBuilder();
                san.AddDnsName("localhost");
                san.AddIpAddress(IPAddress.Loopback);
                req.CertificateExtensions.Add(san.Build());
                req.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
                var cert = X509CertificateLoader.LoadPkcs12(
                    req.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(2)).Export(X509ContentType.Pkcs12), null,
                    X509KeyStorageFlags.Exportable);
                my.Add(cert);
                using (var root = new X509Store(StoreName.Root, StoreLocation.CurrentUser))
                {
                    root.Open(OpenFlags.ReadWrite);
                    root.Add(X509CertificateLoader.LoadCertificate(cert.RawData));
                }
                return cert;
            }
        }

        async System.Threading.Tasks.Task Handle(HttpContext ctx)
        {
            var request = await XDocument.LoadAsync(ctx.Request.Body, LoadOptions.None, ctx.RequestAborted);
            var header = request.Root.Element(S + "Header");
            var body = request.Root.Element(S + "Body").Elements().FirstOrDefault();
            string action = (string)header.Element(A + "Action");
            string messageId = (string)header.Element(A + "MessageID");
            var security = header.Element(O + "Security");
            XElement answer;
            string answerAction;
            try
            {
                if (action == "http://schemas.xmlsoap.org/ws/2005/02/trust/RST/SCT")
                {
                    answerAction = "http://schemas.xmlsoap.org/ws/2005/02/trust/RSTR/SCT";
                    answer = Issue(security?.Element(O + "UsernameToken"));
                }
                else if (action == "http://schemas.xmlsoap.org/ws/2005/02/trust/RST/SCT/Cancel")
                {
                    answerAction = "http://schemas.xmlsoap.org/ws/2005/02/trust/RSTR/SCT/Cancel";
                    lock (_sessions) _sessions.Remove((string)body.Element(T + "CancelTarget")?.Descendants().FirstOrDefault(e => e.Attribute("URI") != null)?.Attribute("URI") ?? "");
                    answer = new XElement(T + "RequestSecurityTokenResponse", new XElement(T + "RequestedTokenCancelled"));
                }
                else
                {
                    BillData.User user;
                    // The stub looks up the session by the token's Identifier alone and checks no
                    // signature on the message. Under WS-SecureConversation, a service accepts a
                    // message bound to a security context token only when the message is signed
                    // with a key derived from that context.
                    lock (_sessions) _sessions.TryGetValue((string)security?.Element(C + "SecurityContextToken")?.Element(C + "Identifier") ?? "", out user);
                    if (user == null) throw new SoapFault("The security context token is unknown or has expired.", null, "wsse:InvalidSecurityToken");
                    string op = action?.StartsWith(Svc + "/IBillService/") == true ? action.Substring(Svc.Length + 14) : "";
                    answerAction = action + "Response";
                    answer = Operation(op, body, user);
                }
            }
            catch (SoapFault f)
            {
                answerAction = f.Detail != null ? action + "BankErrorFaultFault" : "http://www.w3.org/2005/08/addressing/soap/fault";
                answer = new XElement(S + "Fault",
                    new XElement(S + "Code", new XElement(S + "Value", "s:Sender"),
                        f.SubCode == null ? null : new XElement(S + "Subcode", new XElement(S + "Value", new XAttribute(XNamespace.Xmlns + "wsse", O), f.SubCode))),
                    new XElement(S + "Reason", new XElement(S + "Text", new XAttribute(XNamespace.Xml + "lang", "is-IS"), f.Message)),
                    f.Detail == null ? null : new XElement(S + "Detail", f.Detail));
                ctx.Response.StatusCode = 500;
            }
            DateTime now = DateTime.UtcNow;
            var envelope = new XElement(S + "Envelope",
                new XAttribute(XNamespace.Xmlns + "s", S), new XAttribute(XNamespace.Xmlns + "a", A), new XAttribute(XNamespace.Xmlns + "u", U),
                new XElement(S + "Header",
                    new XElement(A + "Action", new XAttribute(S + "mustUnderstand", "1"), answerAction),
                    new XElement(A + "RelatesTo", messageId),
                    new XElement(O + "Security", new XAttribute(S + "mustUnderstand", "1"), new XAttribute(XNamespace.Xmlns + "o", O),
                        new XElement(U + "Timestamp", new XAttribute(U + "Id", "_0"),
                            new XElement(U + "Created", Time(now)), new XElement(U + "Expires", Time(now.AddMinutes(5)))))),
                new XElement(S + "Body", answer));
            ctx.Response.ContentType = "application/soap+xml; charset=utf-8";
            await ctx.Response.WriteAsync(envelope.ToString(SaveOptions.DisableFormatting), Encoding.UTF8);
        }

        XElement Issue(XElement token)
        {
            string name = (string)token?.Element(O + "Username"), password = (string)token?.Element(O + "Password");
            var user = _data.Users.FirstOrDefault(u => u.Username == name && u.Password == password);
            if (user == null) throw new SoapFault("Notandanafn eða lykilorð er rangt.", null, "wsse:FailedAuthentication");
            string id = "urn:uuid:" + Guid.NewGuid(), uid = "uuid-" + Guid.NewGuid() + "-1";
            // The session stays in the map until a Cancel request removes it, so the stub never
            // enforces the 15-hour Lifetime it sends below. Under WS-SecureConversation, a context
            // token past its Expires time is no longer valid.
            lock (_sessions) _sessions[id] = user;
            DateTime now = DateTime.UtcNow;
            XElement Reference(string uri) => new XElement(O + "SecurityTokenReference",
                new XElement(O + "Reference", new XAttribute("URI", uri), new XAttribute("ValueType", Sct)));
            return new XElement(T + "RequestSecurityTokenResponse",
                new XElement(T + "TokenType", Sct),
                new XElement(T + "RequestedSecurityToken",
                    new XElement(C + "SecurityContextToken", new XAttribute(U + "Id", uid), new XElement(C + "Identifier", id))),
                new XElement(T + "RequestedAttachedReference", Reference("#" + uid)),
                new XElement(T + "RequestedUnattachedReference", Reference(id)),
                new XElement(T + "RequestedProofToken", new XElement(T + "ComputedKey", "http://schemas.xmlsoap.org/ws/2005/02/trust/CK/PSHA1")),
                new XElement(T + "Entropy", new XElement(T + "BinarySecret",
                    new XAttribute("Type", "http://schemas.xmlsoap.org/ws/2005/02/trust/Nonce"), Convert.ToBase64String(RandomNumberGenerator.GetBytes(32)))),
                new XElement(T + "Lifetime", new XElement(U + "Created", Time(now)), new XElement(U + "Expires", Time(now.AddHours(15)))),
                new XElement(T + "KeySize", 256));
        }

        XElement Operation(string op, XElement body, BillData.User user)
        {
            IEnumerable<BillInfo> bills;
            lock (_data) bills = _data.Bills.Where(b => user.PayorIds.Contains(b.PayorId)).ToList();
            switch (op)
            {
                case "GetBills":
                    return Result(op, bills.Where(b => !b.IsHidden).ToArray());
                case "GetHiddenBills":
                    return Result(op, bills.Where(b => b.IsHidden).ToArray());
                case "GetOptionalBills":
                    return Result(op, bills.Where(b => b.ClaimType == ClaimType.Optional).ToArray());
                case "GetBillsInDirectDebit":
                    return Result(op, bills.Where(b => b.IsDebited).ToArray());
                case "GetForwardedBills":
                    return Result(op, bills.Where(b => b.IsForwardPayment).ToArray());
                case "GetBillDetails":
                    return Result(op, Find(bills, Read<BillKey>(body, "key"), b => true));
                case "UnHideBill":
                    Find(bills, Read<BillKey>(body, "key"), b => true).IsHidden = false;
                    return new XElement(XName.Get(op + "Response", Svc));
                case "CancelOptionalClaim":
                    var optional = Find(bills, Read<BillKey>(body, "key"), b => b.ClaimType == ClaimType.Optional);
                    lock (_data) _data.Bills.Remove(optional);
                    return new XElement(XName.Get(op + "Response", Svc));
                case "GetSpecifiedBills":
                    var f = Read<GetSpecifedBillsRequest>(body, "request")?.IncludeFilter ?? new BillFilter();
                    return Result(op, bills.Where(b =>
                        (string.IsNullOrEmpty(f.Bank) || b.Bank == f.Bank) && (string.IsNullOrEmpty(f.Ledger) || b.Ledger == f.Ledger)
                        && (string.IsNullOrEmpty(f.ClaimantId) || b.ClaimantId == f.ClaimantId) && (string.IsNullOrEmpty(f.PayorId) || b.PayorId == f.PayorId)
                        && (f.BillType == null || b.BillType == f.BillType)
                        && (f.DateFrom == null || b.DueDate >= f.DateFrom) && (f.DateTo == null || b.DueDate <= f.DateTo)).ToArray());
                default:
                    throw new SoapFault("Aðgerð er ekki studd: " + op, null, "a:ActionNotSupported");
            }
        }

        // The bill of the key among those that the condition allows; none gives a BankErrorFault.
        static BillInfo Find(IEnumerable<BillInfo> bills, BillKey key, Func<BillInfo, bool> condition) =>
            bills.FirstOrDefault(b => Matches(b, key) && condition(b))
            ?? throw new SoapFault("Krafa fannst ekki: " + key?.Bank + "-" + key?.Ledger + "-" + key?.Number + ".", new BankErrorFault());

        static bool Matches(BillInfo b, BillKey key) =>
            key != null && b.Bank == key.Bank && b.Ledger == key.Ledger && b.Number == key.Number
            && (string.IsNullOrEmpty(key.Identifier) || b.Identifier == key.Identifier) && (key.BillType == null || b.BillType == key.BillType);

        static TValue Read<TValue>(XElement body, string parameter)
        {
            var element = body.Element(XName.Get(parameter, Svc));
            if (element == null) return default;
            using var reader = element.CreateReader();
            return (TValue)new DataContractSerializer(typeof(TValue), parameter, Svc).ReadObject(reader);
        }

        static XElement Result<TValue>(string op, TValue value) =>
            new XElement(XName.Get(op + "Response", Svc), Write(value, new DataContractSerializer(typeof(TValue), op + "Result", Svc)));

        static XElement Write(object value, DataContractSerializer serializer)
        {
            var doc = new XDocument();
            using (var writer = doc.CreateWriter())
                serializer.WriteObject(writer, value);
            return doc.Root;
        }

        static string Time(DateTime t) => XmlConvert.ToString(t, "yyyy-MM-ddTHH:mm:ss.fffZ");

        class SoapFault : Exception
        {
            public readonly XElement Detail;
            public readonly string SubCode;
            public SoapFault(string reason, object detail, string subCode = null) : base(reason)
            {
                SubCode = subCode;
                if (detail != null) Detail = Write(detail, new DataContractSerializer(detail.GetType()));
            }
        }
    }
}
