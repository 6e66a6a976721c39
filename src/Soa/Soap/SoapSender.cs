using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Xml.Linq;
using Teamcenter.Net.TcServerProxy.Client;

namespace Teamcenter.Soa.Soap
{
    /// <summary>
    /// Sends one operation at a time to the server in a SOAP envelope over HTTP.
    /// </summary>
    public class SoapSender
    {
        private static readonly XNamespace SOAP = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly HttpClient client = new HttpClient();

        private String endpoint;

        /// <summary>
        /// Creates a sender for a host path: an http endpoint, or the tccs://name connection
        /// string of a registered environment, which sends to the endpoint of its tcserver service.
        /// </summary>
        /// <param name="hostPath">The host path.</param>
        public SoapSender(String hostPath)
        {
            this.endpoint = hostPath;
            if (hostPath.StartsWith("tccs://"))
            {
                String name = hostPath.Substring("tccs://".Length);
                this.endpoint = Connection.getEnvironment(name).GetService("tcserver").GetProperty("endpoint");
            }
        }

        /// <summary>
        /// Posts the operation to the endpoint.
        /// </summary>
        /// <param name="operation">The element of the operation.</param>
        /// <returns>The element in the body of the answer.</returns>
        public XElement Send(XElement operation)
        {
            String envelope = new XElement(SOAP + "Envelope", new XElement(SOAP + "Body", operation)).ToString();
            HttpResponseMessage response = client.PostAsync(endpoint, new StringContent(envelope, Encoding.UTF8, "text/xml")).Result;
            return XDocument.Parse(response.Content.ReadAsStringAsync().Result).Root.Element(SOAP + "Body").Elements().First();
        }
    }
}
