/*
 * Talks to remote web services using a client certificate chosen from the current user's store,
 * and keeps the connection settings in static state. Setup stores the user name, password, OCSP
 * and service URLs and timeout that TestConnection and GetCatalogues later pass to the service
 * classes, so Setup must run first. TestConnection checks connectivity on a background task and
 * records the outcome in ConnectionExists and LastMessage back on the calling synchronization
 * context. GetCatalogues sends a catalogue request whose callbacks report failures in message
 * boxes. GetTokenOld makes one direct HTTPS request and returns a response header.
 */
using FENRATRA.Siui.Services;
using FENRATRA.Siui.Services.Abstracts;
using FENRATRA.Siui.Services.Parameters;
using FENRATRA.Siui.Utils;
using FENRATRA.SiuiServices;
using System;
using System.Net.Cache;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace FENRATRA.common
{
    public static class SiuiOperations
    {
        /// <summary>
        /// The cached certificate is shared by every request in the process; it stays null until
        /// UserCertificate is read or assigned.
        /// </summary>
        private static X509Certificate2 _userCertificate;
        /// <summary>
        /// Unless a certificate was set, the first read opens a certificate-picker dialog, and the
        /// chosen certificate is cached for the rest of the process. This has to run on a UI thread.
        /// </summary>
        public static X509Certificate2 UserCertificate
        {
            get
            {
                if (_userCertificate == null)
                {
                    _userCertificate = GetCurrentHardwareCertificate();
                }

                return _userCertificate;
            }
            set
            {
                _userCertificate = value;
            }
        }

        public static string UserName { get; set; }
        private static string Password { get; set; }
        private static int Timeout { get; set; }
        private static string OCSPUrl { get; set; }
        private static string ServiceUrl { get; set; }
        /// <summary>
        /// Written only by TestConnection: it becomes true when a check completes without error and
        /// returns true, and it stays false until then.
        /// </summary>
        public static bool ConnectionExists { get; set; }
        private static string LastMessage { get; set; }

        /// <summary>
        /// Only stores the values; nothing is checked or contacted here.
        /// </summary>
        public static void Setup(string userName, string password, string ocspUrl, string serviceUrl, int timeout)
        {
            UserName = userName;
            Password = password;
            OCSPUrl = ocspUrl;
            ServiceUrl = serviceUrl;
            Timeout = timeout;
        }

        private static X509Certificate2 GetCurrentHardwareCertificate()
        {
            // Opens the current user's personal (My) store read-only, so no certificate is
            // changed.
            var x509Store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            x509Store.Open(OpenFlags.ReadOnly);

            // With SingleSelection the collection holds at most one certificate. If the user
            // cancels, it is empty and null is returned.
            X509Certificate2Collection td = X509Certificate2UI.SelectFromCollection(x509Store.Certificates, "Title", "MSG", X509SelectionFlag.SingleSelection);
            return td.Count > 0 ? td[0] : null;
        }

        /// <summary>
        /// Sends one HTTPS GET to the OCSP validator, with the user name in the query string, the
        /// user certificate as client certificate and Basic credentials. It returns the
        /// OSCP_RESPONSE header value, which is null when that header is absent. It ignores the
        /// values stored by Setup.
        /// </summary>
        public static string GetTokenOld(
            string userName,
            string password)
        {
            // These ServicePointManager settings are process-wide, so they also apply to every
            // later request the process makes, not only to this one.
            System.Net.ServicePointManager.ServerCertificateValidationCallback = ValidateServerCertificate;
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.SystemDefault;
            System.Net.ServicePointManager.Expect100Continue = false;

            var url = string.Format("https://www.siui.ro/OCSP/validator?username={0}", userName);
            var uri = new Uri(url);
            var httpWebRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(uri);

            httpWebRequest.KeepAlive = false;
            httpWebRequest.AllowAutoRedirect = false;
            httpWebRequest.ProtocolVersion = System.Net.HttpVersion.Version10;
            httpWebRequest.Proxy = System.Net.WebProxy.GetDefaultProxy();
            httpWebRequest.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.NoCacheNoStore);

            // Reading UserCertificate here opens the picker dialog if no certificate is cached
            // yet.
            httpWebRequest.ClientCertificates.Add(UserCertificate);

            var credentialCache = new System.Net.CredentialCache();
            credentialCache.Add(uri, "Basic", new System.Net.NetworkCredential(userName, password));
            httpWebRequest.Credentials = credentialCache;

            httpWebRequest.CookieContainer = CookieJar.Cookies;

            // GetResponse throws WebException on an error status; the using block disposes the
            // response once the header has been read.
            using (var httpWebReponse = httpWebRequest.GetResponse())
            {
                return httpWebReponse.Headers["OSCP_RESPONSE"];
            }
        }

        /// <summary>
        /// Accepts the server certificate only when TLS reported no policy errors, so a name
        /// mismatch, an untrusted chain or a missing certificate fails the request.
        /// </summary>
        private static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Returns at once: the check runs on a long-running task and its outcome is applied later
        /// in the continuation, so ConnectionExists has not been updated yet when this method
        /// returns.
        /// </summary>
        public static void TestConnection()
        {
            try
            {
                // The certificate is read on the calling thread because the getter may show the
                // picker dialog, which has to run on a UI thread and not inside the task.
                var certificate = UserCertificate;
                // The continuation is scheduled on the caller's synchronization context, so the
                // static fields are written there. FromCurrentSynchronizationContext throws if the
                // calling thread has no such context.
                Task.Factory.StartNew((() => new FENRATRA.Siui.Services.ConnectivityCheckerRemoteService(ServiceUrl, OCSPUrl, UserName, Password, certificate, Timeout, false).GetResponse()), TaskCreationOptions.LongRunning).ContinueWith(delegate (Task<bool> prev)
                {
                    if (!prev.IsFaulted)
                    {
                        LastMessage = string.Empty;
                        ConnectionExists = prev.Result;
                    }
                    else
                    {
                        LastMessage = ((prev.Exception != null)
                            ? prev.Exception.GetBaseException().Message
                            : "A aparut o eroare neasteptata.");

                        ConnectionExists = false;
                    }
                }, CancellationToken.None, TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.FromCurrentSynchronizationContext());
            }
            catch (AggregateException aggregateException)
            {
                // Catches only an AggregateException thrown while the task is being started;
                // errors from the remote check itself are handled in the continuation.
                LastMessage = aggregateException.GetBaseException().Message;
                ConnectionExists = false;
            }
        }

        /// <summary>
        /// When no successful check is on record, a check is started. Because TestConnection does
        /// not wait for it, the request below is sent before that check's outcome is known.
        /// </summary>
        public static void GetCatalogues(string partnerCategory, DateTime start)
        {
            if (!ConnectionExists)
                TestConnection();

            var webService = new CatalogueWebService(ServiceUrl, UserName, Password, UserCertificate, OCSPUrl, Timeout);
            var catalogueParameters = new CataloguesParameters(partnerCategory, start);

            webService.SendRequest(catalogueParameters, OnCompletedCatalogue, OnFaultedCatalogue);
        }

        private static void OnFaultedCatalogue(CataloguesParameters catalogueParameters, Exception exception)
        {
            MessageBox.Show(string.Format("Serviciul-Web a transmis urmatorul raspuns:\n\n{0}",
            exception.GetBaseException().Message), "Descare nereusita", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// An empty response is treated as a failed download and only shows a warning; otherwise
        /// only the first element is written to debug output.
        /// </summary>
        private static void OnCompletedCatalogue(CataloguesParameters catalogueParameters, string[] response)
        {
            if (response.Length == 0)
            {
                MessageBox.Show("Lista nu a fost descarcata!", "Descarcare nereusita", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            System.Diagnostics.Debug.Print(response[0]);
        }
    }
}
