using System;
using System.Collections.Generic;
using System.Text;
using Teamcenter.Net.TcServerProxy.Admin;
using Teamcenter.Net.TcServerProxy.Client;
using Teamcenter.Soa.Common;
using Teamcenter.Soa.Exceptions;
using Teamcenter.Soa.Soap;
using Teamcenter.Soa.Internal.Client;
using Teamcenter.Soa.Internal.Client.Parse;
using Environment = Teamcenter.Net.TcServerProxy.Admin.Environment;

namespace Teamcenter.Soa.Client
{
    /// <summary>
    /// This class provides a representation of a Teamcenter Environment registered in TCCS.
    /// After you invoke the static method GetAllEnvironments or GetEnvironment to obtain a TccsEnvInfo instance,
    /// you can invoke the instance property TccsEnvInfo.TeamcenterPath to get a connection string to the environment.
    /// It can be used by the client as a Teamcenter host path.
    /// </summary>
	public class TccsEnvInfo
    {
        private static readonly String TC_SERVICE_NAME = "tcserver";
        private static readonly String SSO_SERVICE_NAME = "sso";
        private static readonly String PROTOCOL_KEY = "protocol";
        private static readonly String ENDPOINT_KEY = "endpoint";
        private static readonly String TC_ROOT_KEY = "tcroot";
        private static readonly String APP_ID_KEY = "id";
        private static readonly String HTTP_PROTOCOL_VAL = "http";
        /// <summary>
        /// Appended to the tcroot property for two-tier setups, so a root of C:\tc shows as
        /// C:\tc\bin\tcserver.
        /// </summary>
        private static readonly String TC_SERVER_OFFSET = "\\bin\\tcserver";
        /// <summary>
        /// Name padded left-aligned to 16 characters so the server column lines up under the
        /// header.
        /// </summary>
        private static readonly String FORMAT = "{0,-16} {1}";
        private static readonly String HEADER = String.Format(FORMAT, "Environment Name", "Teamcenter Sever");
        /// <summary>
        /// The SSO layout pads the server column to 80 and the URL to 15, and right-aligns the
        /// application ID in 16.
        /// </summary>
        private static readonly String FORMAT_SSO = "{0,-16} {1,-80} {2,-15} {3,16}";
        private static readonly String HEADER_SSO = String.Format(FORMAT_SSO, "Environment Name", "Teamcenter Sever", "SSO Login URL", "Application ID");

        private String name = null;
        private String tcPath = null;  // the Teamcenter connection host path
        private String tcDisplayPath = null;  // the Teamcenter server endpoint or the tcserver executable path, used for display
        private String ssoURL = null;
        private String appID = null;

        /// <summary>
        /// A private constructor of the class. The only way to create an instance is through one of the static method.
        /// </summary>
        /// <param name="env">The TCCS environment object.</param>
        private TccsEnvInfo(Environment env)
        {
            // Both services are assumed present; a missing one gives null and the property reads
            // below throw.
            Service tcServer = env.GetService(TC_SERVICE_NAME);
            Service sso = env.GetService(SSO_SERVICE_NAME);

            this.name = env.GetName();
			// The connection string is built from the name alone, so it is the same whatever
			// protocol the server uses.
			this.tcPath = "tccs://" + this.name;
			// Only an exact "http" protocol takes the endpoint; any other value, including an
			// https string, is treated as a local tcserver path.
			if (tcServer.GetProperty(PROTOCOL_KEY).Equals(HTTP_PROTOCOL_VAL))
			{
				this.tcDisplayPath = tcServer.GetProperty(ENDPOINT_KEY);
			}
			else
				this.tcDisplayPath = tcServer.GetProperty(TC_ROOT_KEY) + TC_SERVER_OFFSET;
		
            // Null properties become empty strings so IsSSOEnabled and the formatting never meet
            // null.
            this.ssoURL = sso.GetProperty(ENDPOINT_KEY) == null ? "" : sso.GetProperty(ENDPOINT_KEY);
            this.appID = sso.GetProperty(APP_ID_KEY) == null ? "" : sso.GetProperty(APP_ID_KEY);
        }

        /// <summary>
        /// Constructs the string that describes the environment information.
        /// </summary>
        /// <returns>The description string of an environment.</returns>
        public override String ToString()
        {
            // The SSO layout is chosen per instance, so in a mixed list a non-SSO row has fewer
            // columns than the SSO header.
            if (IsSSOEnabled)
            {
                return String.Format(FORMAT_SSO, name, this.tcDisplayPath, this.ssoURL, this.appID);
            }
            else
				return String.Format(FORMAT, name, this.tcDisplayPath);
        }

        /// <summary>
        /// Gets the unique name of the environment.
        /// </summary>
        /// <returns>The name of environment.</returns>
        public String Name { get { return name; } }

        /// <summary>
        /// Gets the connection string that can be used in a Teamcenter commun layer.
        /// </summary>
        /// <returns>The Teamcenter connection string.</returns>
        public String TeamcenterPath { get { return tcPath; } }

        /// <summary>
        /// Identifies if the environment utilizes SSO login.
        /// </summary>
        /// <returns>True if the environment uses SSO login.</returns>
        public bool IsSSOEnabled { get { return !ssoURL.Equals(""); } }

        /// <summary>
        /// Gets the single sign on login URL. 
        /// </summary>
        /// <returns>The SSO login URL.</returns>
        public String SSOLoginURL { get { return ssoURL; } }
        
        /// <summary>
        /// Gets the application ID used by the client in SSO authentication.
        /// </summary>
        /// <returns>The application ID that the client should specify in a SAML authentication request.</returns>
        public String ApplicationID { get { return appID; } }

        /// <summary>
        /// Returns one-line brief description string. 
        /// </summary>
        /// <returns>The brief description.</returns>
        public String BriefDescription
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(this.name);
                // Tier is inferred from the display path text, so an endpoint starting with http
                // reads as 4Tier and a tcroot path as 2Tier.
                if (this.tcDisplayPath.StartsWith("http"))
                {
                    sb.Append(" (4Tier");
                }
                else
                {
                    sb.Append(" (2Tier");
                }
                // Same test as IsSSOEnabled; an environment gives, say, "prod (4Tier,SSO)" or "dev
                // (2Tier)".
                if (!ssoURL.Equals(""))
                {
                    sb.Append(",SSO)");
                }
                else
                {
                    sb.Append(")");
                }
                return sb.ToString();
            }

        }

        /// <summary>
        /// Returns the description string of the environment. 
        /// </summary>
        /// <returns>The detailed description.</returns>
        public String DetailedDescription { get { return ToString(); } }

        /// <summary>
        /// This method gets all TCCS environments registered.
        /// </summary>
        /// <returns>A list of the instances of the types <code>TccsEnvInfo</code> or an empty list in case that
        /// there are no environments registered.</returns>
        public static IList<TccsEnvInfo> GetAllEnvironments()
        {
            List<TccsEnvInfo> tccsEnvs = new List<TccsEnvInfo>();

            // Each element is cast to Environment in the loop, so a different item type would
            // throw there.
            System.Collections.ArrayList envs = Connection.getEnvironments();
            foreach (Environment env in envs)
            {
                tccsEnvs.Add(new TccsEnvInfo(env));
            }
            // Empty when nothing is registered, never null.
            return tccsEnvs;
        }

        /// <summary>
        /// This method gets an TCCS environment registered with its unique name.
        /// </summary>
        /// <param name="name">The name under which an environment has been registered. </param>
        /// <returns>An instance of the type <code>TccsEnvInfo</code>.
        /// Or a <code>TSPException</code> will be thrown if the specified environment is not registered.</returns>
        public static TccsEnvInfo GetEnvironment(String name)
        {
            Environment env = Connection.getEnvironment(name);
            // A lookup miss is turned into an exception, so callers never receive a null instance.
            if (env == null)
            {
                throw new TSPException("The Teamcenter environment '" + name + "' does not exist in TCCS.");
            }
            return new TccsEnvInfo(env);

        }

        /// <summary>
        /// Helper method to generate string with the list of environments
        /// </summary>
        /// <param name="envs">The environments to be listed</param>
        /// <returns>A table listing the environments in string format</returns>
        public static String ListEnvironments(IList<TccsEnvInfo> envs)
        {
            // One SSO environment is enough to switch the whole table header to the wider SSO
            // layout.
            bool hasSSO = false;
            for (int i = 0; i < envs.Count; i++)
            {
                if (envs[i].IsSSOEnabled)
                {
                    hasSSO = true;
                }
            }

            String str = "";
            // The row-number column is 3 wide, plus two spaces, matching the "  1: " prefix on
            // each row.
            str += String.Format("{0,3}  ", "#");
            str += hasSSO ? HEADER_SSO : HEADER;
            str += "\n";
            for (int i = 0; i < envs.Count; i++)
            {
                // Rows are numbered from 1, so the first environment is shown as "  1: ".
                str += String.Format("{0,3}: ", (i + 1)) + envs[i].ToString() + "\n";
            }
            return str;
        }
    }

}
