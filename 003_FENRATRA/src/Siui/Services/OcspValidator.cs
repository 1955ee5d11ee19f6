using System;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using FENRATRA.Siui.Utils;

namespace FENRATRA.Siui.Services;

/// <summary>
/// Logs the user in at the SIUI OCSP validator (basic authentication plus the client certificate).
/// The session cookie it sets lands in CookieJar, so the web-service calls that follow carry it.
/// </summary>
internal static class OcspValidator
{
    /// <summary>
    /// Throws (WebException) when the validator does not answer with success.
    /// </summary>
    public static void Validate(string ocspUrl, string username, string password, X509Certificate2 certificate, int timeout)
    {
        var uri = new Uri(string.Format("{0}?username={1}", ocspUrl, Uri.EscapeDataString(username ?? string.Empty)));
        var request = (HttpWebRequest)WebRequest.Create(uri);
        request.Timeout = timeout;
        request.AllowAutoRedirect = false;

        var credentialCache = new CredentialCache();
        credentialCache.Add(uri, "Basic", new NetworkCredential(username, password));
        request.Credentials = credentialCache;
        request.CookieContainer = CookieJar.Cookies;
        request.ClientCertificates.Add(certificate);

        using (request.GetResponse())
        {
        }
    }
}
