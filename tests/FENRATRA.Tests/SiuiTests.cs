/*
 * Runs the SIUI client code against a local SiuiService, with the UiThread context installed for
 * each test so that every result or error callback is queued instead of run. A test starts an
 * operation, takes one queued callback with RunPosted and only then checks state, so the
 * callback's effects are settled before the asserts. The constructor gives SiuiOperations a
 * freshly built self-signed certificate and the service's URLs; Dispose puts the previous context
 * back. SiuiLast orders the test collections so this class runs after the others.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Text;
using System.Threading;
using FENRATRA.common;
using FENRATRA.common.SiuiWS;
using FENRATRA.Siui.Services.Parameters;
using FENRATRA.SiuiServices;
using Stubs;
using Xunit;
using Xunit.Abstractions;

// Under Mono the first SOAP call of System.Web.Services points ConfigurationManager at the web
// configuration, so the appSettings that other tests read come back empty after it: SIUI runs last.
[assembly: TestCollectionOrderer("FENRATRA.Tests.SiuiLast", "FENRATRA.Tests")]

namespace FENRATRA.Tests
{
    /// <summary>
    /// The SIUI clients against the SIUI stand-in (stubs/SiuiService.cs, catalogues from stubs/siui-catalogues.txt).
    /// </summary>
    public class SiuiTests : IDisposable
    {
        private readonly SiuiService _service = new SiuiService("laborator", "parola");
        private readonly UiThread _ui = new UiThread();
        private readonly SynchronizationContext _previous = SynchronizationContext.Current;

        public SiuiTests()
        {
            // Installed before any SIUI call, so callbacks those calls post land in _ui's queue
            // and run only when a test calls RunPosted.
            SynchronizationContext.SetSynchronizationContext(_ui);
            SiuiOperations.UserCertificate = MakeCertificate();
            SiuiOperations.Setup("laborator", "parola", _service.OcspUrl, _service.ServiceUrl, 10000);
        }

        public void Dispose()
        {
            // Restores the context captured when the instance was built, so later tests on this
            // thread do not post into a queue nobody drains.
            SynchronizationContext.SetSynchronizationContext(_previous);
            _service.Dispose();
        }

        [Fact]
        public void SiuiOperations_TestsConnectionThenDownloadsCataloguesOfCategoryFromDate()
        {
            SiuiOperations.TestConnection();
            _ui.RunPosted();
            Assert.True(SiuiOperations.ConnectionExists);

            using (var dialogs = new Dialogs())
            {
                SiuiOperations.GetCatalogues("LAB", new DateTime(2024, 1, 1));
                _ui.RunPosted();
                Assert.Empty(dialogs.Seen); // a fault or an empty list would show a message box
            }
            Assert.Equal(new[] { "PRETURI_ANALIZE;2024-01-01;Preturi analize de laborator", "ANALIZE_LABORATOR;2024-04-01;Catalog analize de laborator (actualizare)" },
                _service.LastCatalogues);
        }

        [Fact]
        public void SiuiWSClient_GetCatalogues_ReturnsCataloguesOfCategoryFromDate()
        {
            var client = new SiuiWSClient(new BasicHttpBinding(), new EndpointAddress(_service.ServiceUrl));

            Assert.Equal(new[] { "SERVICII_CLINICE;2024-01-01;Catalog servicii medicale clinice" }, client.getCatalogues("CLINIC", new DateTime(2023, 6, 1)));
            var fault = Assert.Throws<FaultException>(() => client.getReportFeedback("raport.xml"));
            Assert.Equal("Operatia getReportFeedback nu este servita.", fault.Message);
        }

        [Fact]
        public void TestConnection_ServiceNotAnswering_ClearsConnectionExists()
        {
            SiuiOperations.Setup("laborator", "parola", _service.OcspUrl, _service.ServiceUrl + "/nu", 10000);
            // Set to true first, so reading false afterwards shows that the failed call's callback
            // cleared it.
            SiuiOperations.ConnectionExists = true;

            SiuiOperations.TestConnection();
            _ui.RunPosted();

            Assert.False(SiuiOperations.ConnectionExists);
        }

        [Theory]
        [InlineData("parola", "", "Categoria de partener si data de inceput sunt obligatorii.")] // SOAP fault
        [InlineData("gresita", "LAB", "(401) Unauthorized")] // the OCSP validator refuses the login
        public void CatalogueWebService_ErrorReachesErrorCallback(string password, string category, string expected)
        {
            Exception error = null;
            new CatalogueWebService(_service.ServiceUrl, "laborator", password, SiuiOperations.UserCertificate, _service.OcspUrl, 10000)
                .SendRequest(new CataloguesParameters(category, new DateTime(2024, 1, 1)), (p, result) => { }, (p, e) => error = e);
            _ui.RunPosted();

            // If no error callback ran, error stays null, and Assert.Contains fails on the null
            // message.
            Assert.Contains(expected, error?.Message);
        }

        /// <summary>
        /// A self-signed certificate, written out in DER: Mono 6.8 has no CertificateRequest.
        /// </summary>
        private static X509Certificate2 MakeCertificate()
        {
            using (var rsa = new RSACryptoServiceProvider(1024))
            {
                // Only the public half is exported: Modulus and Exponent go into the certificate,
                // while rsa itself signs it below.
                RSAParameters key = rsa.ExportParameters(false);
                byte[] none = { 0x05, 0x00 };
                byte[] sha256WithRsa = Der(0x30, Der(0x06, 0x2A, 0x86, 0x48, 0x86, 0xF7, 0x0D, 0x01, 0x01, 0x0B), none);
                // Used as both issuer and subject in tbs, which makes the certificate self-signed.
                byte[] name = Der(0x30, Der(0x31, Der(0x30, Der(0x06, 0x55, 0x04, 0x03), Der(0x0C, Encoding.ASCII.GetBytes("FENRATRA test")))));
                byte[] validity = Der(0x30, Der(0x17, Encoding.ASCII.GetBytes("240101000000Z")), Der(0x17, Encoding.ASCII.GetBytes("491231000000Z")));
                // In DER the BIT STRING starts with its unused-bits count (0), and the zero byte
                // put before the modulus keeps that INTEGER positive even when its top bit is set.
                byte[] publicKey = Der(0x30, Der(0x30, Der(0x06, 0x2A, 0x86, 0x48, 0x86, 0xF7, 0x0D, 0x01, 0x01, 0x01), none),
                    Der(0x03, new byte[] { 0 }, Der(0x30, Der(0x02, new byte[] { 0 }, key.Modulus), Der(0x02, key.Exponent))));
                // X.509 to-be-signed part: the explicit [0] version, serial number 1, signature
                // algorithm, issuer, validity, subject and public key, in that order.
                byte[] tbs = Der(0x30, Der(0xA0, Der(0x02, 2)), Der(0x02, 1), sha256WithRsa, name, validity, name, publicKey);
                byte[] signature = rsa.SignData(tbs, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                // The certificate repeats the algorithm after tbs, and the signature goes into a
                // BIT STRING with zero unused bits.
                return new X509Certificate2(Der(0x30, tbs, sha256WithRsa, Der(0x03, new byte[] { 0 }, signature)));
            }
        }

        private static byte[] Der(byte tag, params byte[] content)
        {
            // Single-array form; a call passing two or more byte arrays, such as the modulus
            // INTEGER, resolves to the byte[][] overload instead.
            return Der(tag, new[] { content });
        }

        private static byte[] Der(byte tag, params byte[][] parts)
        {
            byte[] content = parts.SelectMany(part => part).ToArray();
            // DER lengths: short form below 128, then 0x81 with one byte or 0x82 with two. For
            // example, 200 bytes gives 0x81 0xC8 and 300 bytes gives 0x82 0x01 0x2C.
            byte[] length = content.Length < 0x80 ? new[] { (byte)content.Length }
                : content.Length < 0x100 ? new byte[] { 0x81, (byte)content.Length }
                : new byte[] { 0x82, (byte)(content.Length >> 8), (byte)content.Length };
            return new[] { tag }.Concat(length).Concat(content).ToArray();
        }
    }

    public class SiuiLast : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            // Sorting on a bool puts false before true, and OrderBy is stable, so collections
            // whose name contains SiuiTests move to the end while the rest keep their order.
            return testCollections.OrderBy(c => c.DisplayName.Contains(nameof(SiuiTests)));
        }
    }

    /// <summary>
    /// Stands for the UI thread that the SIUI calls come back to: the callbacks posted to it run when
    /// the test takes them.
    /// </summary>
    internal sealed class UiThread : SynchronizationContext
    {
        private readonly BlockingCollection<Action> _posted = new BlockingCollection<Action>();

        /// <summary>
        /// Queues the callback instead of running it, so it later runs on the test's own thread.
        /// </summary>
        public override void Post(SendOrPostCallback callback, object state)
        {
            _posted.Add(() => callback(state));
        }

        public void RunPosted()
        {
            // Takes one callback per call, waiting up to 20 seconds, and fails the test if none
            // arrives.
            Assert.True(_posted.TryTake(out Action callback, 20000), "no callback came back");
            callback();
        }
    }
}
