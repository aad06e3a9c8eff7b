// Stand-in of the civil data shortcuts: plug-ins import the namespace; the stand-in drawing has no shortcuts.

namespace Autodesk.Civil.DataShortcuts
{
    /// <summary>Stand-in: none of its members is called.</summary>
    public static class DataShortcuts { }
}
