using System;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Services.Protocols;
using FENRATRA.Siui.Utils;

namespace FENRATRA.Siui.Services.Abstracts;

/// <summary>
/// One SOAP request to a SIUI web service: a subclass makes the call on the service proxy and turns
/// the response into the result. The request runs in the background.
/// </summary>
public abstract class AbstractWebService<TService, TResult, TResponse, TParams>
    where TService : SoapHttpClientProtocol, new()
{
    private readonly string _url;
    private readonly string _username;
    private readonly string _password;
    private readonly X509Certificate2 _certificate;
    private readonly string _ocspUrl;
    private readonly int _requestTimeout;
    private readonly bool _validateUser;

    /// <summary>
    /// When validateUser is true, every request first logs the user in at the OCSP validator.
    /// requestTimeout is in milliseconds.
    /// </summary>
    protected AbstractWebService(string url, string username, string password, X509Certificate2 certificate, string ocspUrl, int requestTimeout, bool validateUser)
    {
        _url = url;
        _username = username;
        _password = password;
        _certificate = certificate;
        _ocspUrl = ocspUrl;
        _requestTimeout = requestTimeout;
        _validateUser = validateUser;
    }

    protected abstract TResponse CallWebServiceMethod(TService webService, TParams parameters);

    protected abstract TResult ProcessResponse(TParams parameters, TResponse response);

    /// <summary>
    /// Returns at once. onCompleted or onFaulted (with the innermost exception) runs on the caller's
    /// synchronisation context, or on the default scheduler when the caller has none.
    /// </summary>
    public void SendRequest(TParams parameters, Action<TParams, TResult> onCompleted, Action<TParams, Exception> onFaulted)
    {
        TaskScheduler scheduler = SynchronizationContext.Current != null
            ? TaskScheduler.FromCurrentSynchronizationContext()
            : TaskScheduler.Default;

        Task.Factory.StartNew(() => Execute(parameters), TaskCreationOptions.LongRunning).ContinueWith(delegate (Task<TResult> prev)
        {
            if (prev.IsFaulted)
            {
                onFaulted(parameters, prev.Exception.GetBaseException());
            }
            else
            {
                onCompleted(parameters, prev.Result);
            }
        }, CancellationToken.None, TaskContinuationOptions.ExecuteSynchronously, scheduler);
    }

    private TResult Execute(TParams parameters)
    {
        if (_validateUser)
        {
            OcspValidator.Validate(_ocspUrl, _username, _password, _certificate, _requestTimeout);
        }

        using (var webService = new TService())
        {
            webService.Url = _url;
            webService.Timeout = _requestTimeout;
            webService.Credentials = new NetworkCredential(_username, _password);
            webService.CookieContainer = CookieJar.Cookies;
            webService.ClientCertificates.Add(_certificate);

            TResponse response = CallWebServiceMethod(webService, parameters);
            return ProcessResponse(parameters, response);
        }
    }
}
