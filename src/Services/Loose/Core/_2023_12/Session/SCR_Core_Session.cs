namespace Teamcenter.Services.Loose.Core._2023_12.Session
{ 
    /// <summary>
    /// The namespace URI ties this contract to the 2023-12 schema; the same interface name exists
    /// under other dated namespaces, so each version keeps its own URI.
    /// </summary>
    [Teamcenter.Soa.Internal.Client.Parse.XMLNamespace("http://teamcenter.com/Schemas/Core/2023-12/Session")]
    public interface Session
    {
        /// <summary>
        ///        Requires that the client connection to the server be valid and active.  Logout of the session with the server.  Some methods allow to specify which session to logout of by passing a list of client IDs.Use method setCurrentClientId to create threads for different users. 
        /// </summary>
        bool Logout(string[] ClientIDs);
	}
}

namespace Teamcenter.Services.Loose.Core._2022_12.Session
{ 
    /// <summary>
    /// Maps to the 2022-12 schema; the seconds are applied on the server after the operation
    /// finishes, so the call returns only after that delay.
    /// </summary>
    [Teamcenter.Soa.Internal.Client.Parse.XMLNamespace("http://teamcenter.com/Schemas/Core/2022-12/Session")]
    public interface Session
    { 
        /// <summary>
        ///        Sleep, in seconds, on the server at the end of the SOA operation. 
        /// </summary>
        string TcServerSleep(int Seconds);

	}
}

namespace Teamcenter.Services.Loose.Core._2021_12.Session
{ 
	/// <summary>
	/// Response type for the 2021-12 addPolicies operation; it shares that schema URI with the
	/// interface below so both parse in the same namespace.
	/// </summary>
	[Teamcenter.Soa.Internal.Client.Parse.XMLNamespace("http://teamcenter.com/Schemas/Core/2021-12/Session")]
	public class AddPoliciesResponse
	{ 
		/// <summary>
		/// A sequence of objects which failed to be added to the session.Failures can also be specified in SOAP fault details with partial errors. 
		/// </summary>
		public Teamcenter.Soa.Client.Model.PartialErrors PartialErrors;

		/// <summary>
		/// The IDs of the policies added to the session.  Any new policies will remain on the session through the lifetime of the session unless overwritten by the client.  The client can continue adding policies throughout their session. 
		/// </summary>
		public string[] PolicyIDs = new string[0];
	}

	/// <summary>
	/// Interface definition  for operation: addPolicies
	/// </summary>
	[Teamcenter.Soa.Internal.Client.Parse.XMLNamespace("http://teamcenter.com/Schemas/Core/2021-12/Session")]
	public interface Session
	{    
		/// <summary>
        ///  Adds both the Client policies and specified Named policies to the session. Either list can be empty but not both. Client policies are policies defined by the client and are specific to the ID of the client making the request. Named policies are policies that have been already defined on the server and can be picked from the server by their name. Once policies are added they can be edited in place as any edits need only be sent across as a difference between the client and server cache. 
        /// </summary>
        AddPoliciesResponse AddObjectPropertyPolicies(Teamcenter.Soa.Common.ObjectPropertyPolicy[] ClientPolicies, string[] NamedPolicies);
	}
}
