// Stand-in for the server, a whole host program that is not rebuilt here: it listens on the
// loopback prefix that it is given and answers the three Session operations in SOAP, in the
// namespace that each came in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace Teamcenter.Services.Loose.Core
{
    /// <summary>
    /// Answers Logout, TcServerSleep and AddObjectPropertyPolicies for one session.
    /// </summary>
    public class SessionServer
    {
        private static readonly XNamespace SOAP = "http://schemas.xmlsoap.org/soap/envelope/";

        private HttpListener listener = new HttpListener();
        private List<String> policies = new List<String>();  // the IDs of the policies on the session

        /// <summary>
        /// Starts listening on the prefix, such as http://127.0.0.1:18080/tc/.
        /// </summary>
        public SessionServer(String prefix)
        {
            listener.Prefixes.Add(prefix);
            listener.Start();
            Thread thread = new Thread(Serve);
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Stops listening.
        /// </summary>
        public void Stop()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;  // stopped
                }
                XElement operation = XDocument.Load(context.Request.InputStream).Root.Element(SOAP + "Body").Elements().First();
                XElement answer = new XElement(SOAP + "Envelope", new XElement(SOAP + "Body", Answer(operation)));
                byte[] body = Encoding.UTF8.GetBytes(answer.ToString());
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private XElement Answer(XElement operation)
        {
            XNamespace ns = operation.Name.Namespace;
            if (operation.Name.LocalName == "Logout")
            {
                policies.Clear();
                return new XElement(ns + "LogoutResponse", true);
            }
            if (operation.Name.LocalName == "TcServerSleep")
            {
                int seconds = (int)operation.Element(ns + "Seconds");
                Thread.Sleep(seconds * 1000);
                return new XElement(ns + "TcServerSleepResponse", "Slept " + seconds + " seconds on the server");
            }
            XElement response = new XElement(ns + "AddPoliciesResponse");
            if (!operation.HasElements)
            {
                response.Add(new XElement(ns + "PartialErrors", new XElement(ns + "Messages",
                    new XElement(ns + "string", "Either list of policies can be empty but not both."))));
            }
            XElement ids = new XElement(ns + "PolicyIDs");
            foreach (XElement policy in operation.Elements())
            {
                // A client policy gets a new ID; a named policy is added under its own name.
                String id = policy.Name.LocalName == "ClientPolicies" ? "ClientPolicy" + (policies.Count + 1) : policy.Value;
                policies.Add(id);
                ids.Add(new XElement(ns + "string", id));
            }
            response.Add(ids);
            return response;
        }
    }
}
