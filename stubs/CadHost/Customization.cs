// Stand-in of the CAD host's user interface customization: plug-ins import the namespace.

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>Stand-in: none of its members is called.</summary>
    public class CustomizationSection { }
}
