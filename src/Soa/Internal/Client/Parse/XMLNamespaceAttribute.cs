using System;

namespace Teamcenter.Soa.Internal.Client.Parse
{
    /// <summary>
    /// Gives the schema URI in which a service contract or a response type is written in XML.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public class XMLNamespaceAttribute : Attribute
    {
        private String uri;

        /// <summary>
        /// Creates the attribute with the schema URI.
        /// </summary>
        /// <param name="uri">The schema URI.</param>
        public XMLNamespaceAttribute(String uri)
        {
            this.uri = uri;
        }

        /// <summary>
        /// Gets the schema URI.
        /// </summary>
        public String Namespace { get { return uri; } }
    }
}
