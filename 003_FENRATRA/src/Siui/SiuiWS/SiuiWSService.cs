using System;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace FENRATRA.Siui.SiuiWS;

/// <summary>
/// SOAP 1.1 client of the SIUI web service (document/literal, wrapped), the same service that
/// FENRATRA.common's SiuiWS proxy talks to. Url is set by the caller.
/// </summary>
[WebServiceBinding(Name = "SiuiWSSoapBinding", Namespace = Namespace)]
public class SiuiWSService : SoapHttpClientProtocol
{
    private const string Namespace = "http://webservices.utils.svapnt.siveco.ro";

    [SoapDocumentMethod("", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("getCataloguesReturn")]
    public string[] getCatalogues(string partnerCategory, DateTime start)
    {
        object[] results = Invoke("getCatalogues", new object[] { partnerCategory, start });
        return (string[])results[0];
    }
}
