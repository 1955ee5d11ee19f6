/*
 * Fetches catalogue entries by calling getCatalogues on a SiuiWSService client with the
 * parameters' partner category and start value, while connection settings and a fixed true flag
 * pass to the base class.
 */
using System.Security.Cryptography.X509Certificates;
using FENRATRA.Siui.Services.Abstracts;
using FENRATRA.Siui.Services.Parameters;
using FENRATRA.Siui.SiuiWS;

namespace FENRATRA.SiuiServices;

public class CatalogueWebService : AbstractWebService<SiuiWSService, string[], string[], CataloguesParameters>
{
    public CatalogueWebService(string url, string username, string password, X509Certificate2 certificate, string ocspUrl, int requestTimeout) 
        : base(url, username, password, certificate, ocspUrl, requestTimeout, true)
    {
    }

    protected override string[] CallWebServiceMethod(SiuiWSService webService, CataloguesParameters parameters)
    {
        return webService.getCatalogues(parameters.PartnerCategory, parameters.Start);
    }

    /// <summary>
    /// Returns the service's array as is, null included, with no filtering or mapping.
    /// </summary>
    protected override string[] ProcessResponse(CataloguesParameters parameters, string[] response)
    {
        return response;
    }
}
