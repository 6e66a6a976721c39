namespace Teamcenter.Soa.Common
{
    /// <summary>
    /// A policy defined by the client and specific to its ID; it holds no state.
    /// </summary>
    public class ObjectPropertyPolicy
    {}
}
