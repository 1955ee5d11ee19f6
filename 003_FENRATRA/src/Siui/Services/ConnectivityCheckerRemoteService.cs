using System;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using FENRATRA.Siui.Utils;

namespace FENRATRA.Siui.Services;

/// <summary>
/// Checks that the SIUI web service answers: it asks for the service description (url?wsdl).
/// Note the argument order: the OCSP url comes right after the service url.
/// </summary>
public class ConnectivityCheckerRemoteService
{
    private readonly string _url;
    private readonly string _ocspUrl;
    private readonly string _username;
    private readonly string _password;
    private readonly X509Certificate2 _certificate;
    private readonly int _timeout;
    private readonly bool _validateUser;

    /// <summary>
    /// When validateUser is true, the user is first logged in at the OCSP validator. timeout is in
    /// milliseconds.
    /// </summary>
    public ConnectivityCheckerRemoteService(string url, string ocspUrl, string username, string password, X509Certificate2 certificate, int timeout, bool validateUser)
    {
        _url = url;
        _ocspUrl = ocspUrl;
        _username = username;
        _password = password;
        _certificate = certificate;
        _timeout = timeout;
        _validateUser = validateUser;
    }

    /// <summary>
    /// Returns true when the service answers with success; otherwise it throws (callers only look
    /// at whether the call faulted).
    /// </summary>
    public bool GetResponse()
    {
        if (_validateUser)
        {
            OcspValidator.Validate(_ocspUrl, _username, _password, _certificate, _timeout);
        }

        var request = (HttpWebRequest)WebRequest.Create(new Uri(_url + "?wsdl"));
        request.Timeout = _timeout;
        request.Credentials = new NetworkCredential(_username, _password);
        request.CookieContainer = CookieJar.Cookies;
        request.ClientCertificates.Add(_certificate);

        using (request.GetResponse())
        {
        }

        return true;
    }
}
