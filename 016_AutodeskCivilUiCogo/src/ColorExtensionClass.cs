/*
 * Converts colors between the WPF and WinForms color structs by copying the alpha, red, green and
 * blue channels one to one.
 */
using System.Drawing;
using WPFColor = System.Windows.Media.Color;
using WFColor = System.Drawing.Color;

namespace Autodesk.Civil.UiCogo
{
    public static class ColorExtensionClass
    {
        public static WFColor ToWinformColor(this WPFColor color)
        {
            var wfColor = WFColor.FromArgb(color.A, color.R, color.G, color.B);
            return wfColor;
        }

        public static WPFColor ToWpfColor(this WFColor color)
        {
            var wpfColor = WPFColor.FromArgb(color.A, color.R, color.G, color.B);
            return wpfColor;
        }
    }
}
