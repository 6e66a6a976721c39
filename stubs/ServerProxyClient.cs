// Stand-in for the server proxy's client library, which can't be had here: a small working
// replacement that reads the registered environments from the XML file that the environment
// variable PROXY_ENVIRONMENTS names, with only the members that the library calls.
using System;
using System.Collections;
using System.Xml.Linq;
using Environment = Teamcenter.Net.TcServerProxy.Admin.Environment;

namespace Teamcenter.Net.TcServerProxy.Admin
{
    /// <summary>
    /// A registered environment: an element with its name, holding an element per service.
    /// </summary>
    public class Environment
    {
        private XElement element;

        /// <summary>
        /// Creates the environment from its element.
        /// </summary>
        public Environment(XElement element)
        {
            this.element = element;
        }

        /// <summary>
        /// Gets the name under which the environment is registered.
        /// </summary>
        public String GetName()
        {
            return (String)element.Attribute("name");
        }

        /// <summary>
        /// Gets the service of that name, or null when the environment has none.
        /// </summary>
        public Service GetService(String name)
        {
            foreach (XElement service in element.Elements("service"))
            {
                if ((String)service.Attribute("name") == name)
                {
                    return new Service(service);
                }
            }
            return null;
        }
    }

    /// <summary>
    /// A service of an environment, whose properties are the attributes of its element.
    /// </summary>
    public class Service
    {
        private XElement element;

        /// <summary>
        /// Creates the service from its element.
        /// </summary>
        public Service(XElement element)
        {
            this.element = element;
        }

        /// <summary>
        /// Gets the property of that key, or null when it is unset.
        /// </summary>
        public String GetProperty(String key)
        {
            return (String)element.Attribute(key);
        }
    }
}

namespace Teamcenter.Net.TcServerProxy.Client
{
    /// <summary>
    /// Reads the registered environments.
    /// </summary>
    public class Connection
    {
        /// <summary>
        /// Gets every registered environment, in the order of the file.
        /// </summary>
        public static ArrayList getEnvironments()
        {
            ArrayList envs = new ArrayList();
            XDocument file = XDocument.Load(System.Environment.GetEnvironmentVariable("PROXY_ENVIRONMENTS"));
            foreach (XElement env in file.Root.Elements("environment"))
            {
                envs.Add(new Environment(env));
            }
            return envs;
        }

        /// <summary>
        /// Gets the environment of that name, or null when none is registered under it.
        /// </summary>
        public static Environment getEnvironment(String name)
        {
            foreach (Environment env in getEnvironments())
            {
                if (env.GetName() == name)
                {
                    return env;
                }
            }
            return null;
        }
    }
}
