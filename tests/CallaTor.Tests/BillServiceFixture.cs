/*
 * Runs the bill service in-process for the tests: the host is built from the bills.json in the
 * test output folder and started synchronously, then stopped on Dispose. Through the collection
 * definition, xUnit creates one instance and shares it with every class in the BillService
 * collection. Handler builds a handler from JSON settings that point at this host, and each
 * argument can be overridden.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using CallaTor;
using Microsoft.AspNetCore.Builder;
using Xunit;

namespace CallaTor.Tests
{
    // Starts the stand-in bill service on a free loopback port for the tests of one class.
    public class BillServiceFixture : IDisposable
    {
        /// <summary>
        /// A field initializer runs before the constructor body, so Port is already set when Build
        /// uses it.
        /// </summary>
        public readonly int Port = FreePort();
        readonly WebApplication _app;

        public BillServiceFixture()
        {
            _app = BillService.BillServiceHost.Build(Port, Path.Combine(AppContext.BaseDirectory, "bills.json"));
            _app.StartAsync().GetAwaiter().GetResult();
        }

        public string Url => "https://localhost:" + Port + "/BillService.svc";

        /// <summary>
        /// By default the handler uses this host's URL, the password the host accepts and no
        /// certificate.
        /// </summary>
        public ZaldavexBillServiceHandler Handler(string password = "demo-pass", string thumbprint = "", string url = null) =>
            new ZaldavexBillServiceHandler(Newtonsoft.Json.JsonConvert.SerializeObject(new
            {
                Username = "demo", Password = password, ARIONURL = url ?? Url, CertThumbprint = thumbprint, OpenTimeout = "20", SendTimeout = "20"
            }));

        /// <summary>
        /// Binding to port 0 lets the OS choose an unused port. The port is read and then released,
        /// so the caller can bind to it next.
        /// </summary>
        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose() => _app.StopAsync().GetAwaiter().GetResult();
    }

    [CollectionDefinition("BillService")]
    public class BillServiceCollection : ICollectionFixture<BillServiceFixture> { }
}
