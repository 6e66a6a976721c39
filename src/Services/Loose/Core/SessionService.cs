using System;
using System.Reflection;
using System.Xml.Linq;
using System.Xml.Serialization;
using Teamcenter.Soa.Common;
using Teamcenter.Soa.Internal.Client.Parse;
using Teamcenter.Soa.Soap;
using AddPoliciesResponse = Teamcenter.Services.Loose.Core._2021_12.Session.AddPoliciesResponse;

namespace Teamcenter.Services.Loose.Core
{
    /// <summary>
    /// The client of the Session service: each operation of the three dated interfaces goes to
    /// the server in the schema URI of the interface that declares it.
    /// </summary>
    public class SessionService : _2023_12.Session.Session, _2022_12.Session.Session, _2021_12.Session.Session
    {
        private SoapSender sender;

        /// <summary>
        /// Creates the service for a host path, such as the TeamcenterPath of an environment.
        /// </summary>
        /// <param name="hostPath">An http endpoint or a tccs:// connection string.</param>
        public SessionService(String hostPath)
        {
            this.sender = new SoapSender(hostPath);
        }

        /// <summary>
        /// Logs out of the session with the server.
        /// </summary>
        public bool Logout(String[] ClientIDs)
        {
            return (bool)Send(typeof(_2023_12.Session.Session), "Logout", new Object[] { ClientIDs });
        }

        /// <summary>
        /// Sleeps on the server for the seconds given; returns after that delay.
        /// </summary>
        public String TcServerSleep(int Seconds)
        {
            return Send(typeof(_2022_12.Session.Session), "TcServerSleep", new Object[] { Seconds }).Value;
        }

        /// <summary>
        /// Adds the client policies and the named policies to the session.
        /// </summary>
        public AddPoliciesResponse AddObjectPropertyPolicies(ObjectPropertyPolicy[] ClientPolicies, String[] NamedPolicies)
        {
            XElement answer = Send(typeof(_2021_12.Session.Session), "AddObjectPropertyPolicies", new Object[] { ClientPolicies, NamedPolicies });
            XmlSerializer serializer = new XmlSerializer(typeof(AddPoliciesResponse), SchemaURI(typeof(AddPoliciesResponse)));
            return (AddPoliciesResponse)serializer.Deserialize(answer.CreateReader());
        }

        private static String SchemaURI(Type type)
        {
            return type.GetCustomAttribute<XMLNamespaceAttribute>().Namespace;
        }

        /// <summary>
        /// Sends the operation as an element in the contract's URI, with a child element per
        /// argument, named after its parameter: one per item of an array, and an empty one for a
        /// client policy, as it holds nothing.
        /// </summary>
        private XElement Send(Type contract, String operation, Object[] arguments)
        {
            XNamespace ns = SchemaURI(contract);
            ParameterInfo[] parameters = contract.GetMethod(operation).GetParameters();
            XElement request = new XElement(ns + operation);
            for (int i = 0; i < arguments.Length; i++)
            {
                foreach (Object value in arguments[i] as Array ?? new Object[] { arguments[i] })
                {
                    request.Add(new XElement(ns + parameters[i].Name, value is ObjectPropertyPolicy ? null : value));
                }
            }
            return sender.Send(request);
        }
    }
}
