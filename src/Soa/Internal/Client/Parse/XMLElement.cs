/*
 * Declares an empty public class with no fields, methods or behavior.
 */
namespace Teamcenter.Soa.Internal.Client.Parse
{
    public class XMLElement
    {}
}
