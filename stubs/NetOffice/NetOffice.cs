// Stand-in for NetOffice (no vendor source recalled): the types the parts name, with no members,
// since none is called.
namespace NetOffice.MSProjectApi
{
    /// <summary>The MS Project application (named by a using alias; nothing of it is called).</summary>
    public class Application
    {
    }
}

namespace NetOffice.MSProjectApi.Enums
{
    /// <summary>A field of an MS Project task (named as a dictionary key type).</summary>
    public enum PjField
    {
    }

    /// <summary>A custom field of an MS Project task (named as a dictionary value type).</summary>
    public enum PjCustomField
    {
    }
}

namespace NetOffice.OfficeApi
{
    /// <summary>An Office command bar button (named by a using alias; nothing of it is called).</summary>
    public class Button
    {
    }
}
