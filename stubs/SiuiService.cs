// Stands in for the SIUI web service (the national health-insurance information system: its SOAP
// service SiuiWS and its OCSP validator), which cannot be reached here. An HTTP listener on
// http://127.0.0.1:<free port>/ answers what FENRATRA's SIUI clients send: the service description
// (connection check), the validator's login, and the SOAP getCatalogues call, answered from the
// catalogue entries in siui-catalogues.txt next to this assembly. Anything else gets a SOAP fault.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;

namespace Stubs
{
    public sealed class SiuiService : IDisposable
    {
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string SiuiNamespace = "http://webservices.utils.svapnt.siveco.ro";

        private readonly HttpListener _listener = new HttpListener();
        private readonly string _userName;
        private readonly string _password;
        private readonly string[][] _catalogues;

        /// <summary>
        /// Starts listening; the validator accepts only this user name and password.
        /// </summary>
        public SiuiService(string userName, string password)
        {
            _userName = userName;
            _password = password;
            string file = Path.Combine(Path.GetDirectoryName(new Uri(typeof(SiuiService).Assembly.CodeBase).LocalPath), "siui-catalogues.txt");
            _catalogues = File.ReadAllLines(file)
                .Where(line => line.Trim().Length > 0 && !line.StartsWith("#"))
                .Select(line => line.Split(new[] { '|' }, 3))
                .ToArray();

            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string root = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            ServiceUrl = root + "siui/services/SiuiWS";
            OcspUrl = root + "OCSP/validator";

            _listener.Prefixes.Add(root);
            _listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public string ServiceUrl { get; }
        public string OcspUrl { get; }

        /// <summary>
        /// The catalogue entries of the last getCatalogues answer.
        /// </summary>
        public string[] LastCatalogues { get; private set; }

        public void Dispose()
        {
            _listener.Close();
        }

        private void Listen()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return; // closed
                }

                using (HttpListenerResponse response = context.Response)
                {
                    try
                    {
                        Answer(context.Request, response);
                    }
                    catch (Exception exception)
                    {
                        Send(response, 500, Fault(exception.Message));
                    }
                }
            }
        }

        private void Answer(HttpListenerRequest request, HttpListenerResponse response)
        {
            string url = request.Url.GetLeftPart(UriPartial.Path);
            if (url == ServiceUrl && request.HttpMethod == "GET" && request.Url.Query == "?wsdl")
            {
                Send(response, 200, Wsdl());
            }
            else if (url == OcspUrl && request.HttpMethod == "GET")
            {
                Validate(request, response);
            }
            else if (url == ServiceUrl && request.HttpMethod == "POST")
            {
                Call(request, response);
            }
            else
            {
                response.StatusCode = 404;
            }
        }

        /// <summary>
        /// Basic authentication of the user named in the query: 401 until the right credentials come,
        /// then 200 with the validator's answer in the OSCP_RESPONSE header.
        /// </summary>
        private void Validate(HttpListenerRequest request, HttpListenerResponse response)
        {
            string expected = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(_userName + ":" + _password));
            if (request.QueryString["username"] != _userName || request.Headers["Authorization"] != expected)
            {
                response.StatusCode = 401;
                response.AddHeader("WWW-Authenticate", "Basic realm=\"SIUI\"");
                return;
            }

            response.AddHeader("OSCP_RESPONSE", Guid.NewGuid().ToString("N"));
        }

        /// <summary>
        /// getCatalogues(partnerCategory, start): the entries of that category valid from start's day on.
        /// </summary>
        private void Call(HttpListenerRequest request, HttpListenerResponse response)
        {
            var document = new XmlDocument();
            document.Load(request.InputStream);

            var names = new XmlNamespaceManager(document.NameTable);
            names.AddNamespace("soapenv", SoapNamespace);
            var call = document.SelectSingleNode("/soapenv:Envelope/soapenv:Body/*", names) as XmlElement;
            // This stub serves only getCatalogues, and any other operation gets a fault. The SIUI
            // service serves more operations.
            if (call == null || call.LocalName != "getCatalogues" || call.NamespaceURI != SiuiNamespace)
            {
                Send(response, 500, Fault("Operatia " + call?.LocalName + " nu este servita."));
                return;
            }

            string category = call["partnerCategory", SiuiNamespace]?.InnerText;
            string start = call["start", SiuiNamespace]?.InnerText;
            if (string.IsNullOrEmpty(category) || string.IsNullOrEmpty(start))
            {
                Send(response, 500, Fault("Categoria de partener si data de inceput sunt obligatorii."));
                return;
            }

            DateTime from = XmlConvert.ToDateTime(start, XmlDateTimeSerializationMode.RoundtripKind).Date;
            LastCatalogues = _catalogues
                .Where(entry => entry[0] == category && XmlConvert.ToDateTime(entry[1], XmlDateTimeSerializationMode.Unspecified) >= from)
                .Select(entry => entry[2])
                .ToArray();
            Send(response, 200, Envelope(writer =>
            {
                writer.WriteStartElement("getCataloguesResponse", SiuiNamespace);
                foreach (string catalogue in LastCatalogues)
                {
                    writer.WriteElementString("getCataloguesReturn", SiuiNamespace, catalogue);
                }
                writer.WriteEndElement();
            }));
        }

        private static string Fault(string message)
        {
            return Envelope(writer =>
            {
                writer.WriteStartElement("soapenv", "Fault", SoapNamespace);
                writer.WriteElementString("faultcode", "soapenv:Client");
                writer.WriteElementString("faultstring", message);
                writer.WriteEndElement();
            });
        }

        private static string Envelope(Action<XmlWriter> writeBody)
        {
            var text = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                writer.WriteStartElement("soapenv", "Envelope", SoapNamespace);
                writer.WriteStartElement("soapenv", "Body", SoapNamespace);
                writeBody(writer);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            return text.ToString();
        }

        /// <summary>
        /// The service description: the one operation served, at this address.
        /// </summary>
        private string Wsdl()
        {
            return "<definitions xmlns=\"http://schemas.xmlsoap.org/wsdl/\" xmlns:soap=\"http://schemas.xmlsoap.org/wsdl/soap/\""
                + " xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:tns=\"" + SiuiNamespace + "\" targetNamespace=\"" + SiuiNamespace + "\">"
                + "<types><xsd:schema elementFormDefault=\"qualified\" targetNamespace=\"" + SiuiNamespace + "\">"
                + "<xsd:element name=\"getCatalogues\"><xsd:complexType><xsd:sequence><xsd:element name=\"partnerCategory\" type=\"xsd:string\"/>"
                + "<xsd:element name=\"start\" type=\"xsd:dateTime\"/></xsd:sequence></xsd:complexType></xsd:element>"
                + "<xsd:element name=\"getCataloguesResponse\"><xsd:complexType><xsd:sequence>"
                + "<xsd:element name=\"getCataloguesReturn\" type=\"xsd:string\" maxOccurs=\"unbounded\"/></xsd:sequence></xsd:complexType></xsd:element>"
                + "</xsd:schema></types>"
                + "<message name=\"getCataloguesRequest\"><part name=\"parameters\" element=\"tns:getCatalogues\"/></message>"
                + "<message name=\"getCataloguesResponse\"><part name=\"parameters\" element=\"tns:getCataloguesResponse\"/></message>"
                + "<portType name=\"SiuiWS\"><operation name=\"getCatalogues\"><input message=\"tns:getCataloguesRequest\"/>"
                + "<output message=\"tns:getCataloguesResponse\"/></operation></portType>"
                + "<binding name=\"SiuiWSSoapBinding\" type=\"tns:SiuiWS\"><soap:binding transport=\"http://schemas.xmlsoap.org/soap/http\"/>"
                + "<operation name=\"getCatalogues\"><soap:operation soapAction=\"\"/><input><soap:body use=\"literal\"/></input>"
                + "<output><soap:body use=\"literal\"/></output></operation></binding>"
                + "<service name=\"SiuiWSService\"><port name=\"SiuiWS\" binding=\"tns:SiuiWSSoapBinding\"><soap:address location=\"" + ServiceUrl + "\"/></port></service>"
                + "</definitions>";
        }

        private static void Send(HttpListenerResponse response, int status, string xml)
        {
            byte[] body = Encoding.UTF8.GetBytes(xml);
            response.StatusCode = status;
            response.ContentType = "text/xml; charset=utf-8";
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
        }
    }
}
