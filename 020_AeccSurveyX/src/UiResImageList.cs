/*
 * Builds a WinForms ImageList from the project's resource bitmaps for use by its controls. The
 * position of each image is its index in the list, so index 0 is Resources.Null and Glyph_X is the
 * last at 48. Each read of the property builds a new list and stores it in the static field, which
 * means callers never share one instance across reads.
 */
using System.Drawing;
using System.Windows.Forms;
using AeccSurveyX;
using AeccSurveyX.Properties;

public sealed class UiResImageList
{
    /// <summary>
    /// Overwritten on every ImageList read; the list it held before is not disposed here.
    /// </summary>
    private static System.Windows.Forms.ImageList m_il;
    static UiResImageList()
    {
    }

    public static System.Windows.Forms.ImageList ImageList
    {
        get
        {
            // A fresh list on each access, so a control given one list is unaffected by later
            // reads.
            m_il = new System.Windows.Forms.ImageList();
            // White pixels in the added bitmaps draw as transparent.
            m_il.TransparentColor = Color.White;
            // Images are indexed in insertion order, Null at 0 and BuildingPad at 1 through
            // Glyph_X at 48; inserting, removing or reordering a line here shifts every later
            // index.
            m_il.Images.Add(Resources.Null);
            m_il.Images.Add(Resources.BuildingPad);
            m_il.Images.Add(Resources.BuildingPadWidth);
            m_il.Images.Add(Resources.BuildingPadDepth);
            m_il.Images.Add(Resources.Setbacks);
            m_il.Images.Add(Resources.FrontYard);
            m_il.Images.Add(Resources.SideYard);
            m_il.Images.Add(Resources.RearYard);
            m_il.Images.Add(Resources.SVUI_Go_Button);
            m_il.Images.Add(Resources.SvUiSurveyDatabase);
            m_il.Images.Add(Resources.SvUiNetwork);
            m_il.Images.Add(Resources.Traverse);
            m_il.Images.Add(Resources.TaskCompleted);
            m_il.Images.Add(Resources.Pick);
            m_il.Images.Add(Resources.SvUiReload);
            m_il.Images.Add(Resources.SvUiApply);
            m_il.Images.Add(Resources.Help);
            m_il.Images.Add(Resources.SvUiDotDotDot);
            m_il.Images.Add(Resources.SvUiFigure);
            m_il.Images.Add(Resources.SvUiSurveyCol);
            // The Glyph images start at index 20.
            m_il.Images.Add(Resources.Glyph_Circle);
            m_il.Images.Add(Resources.Glyph_CircleSolid);
            m_il.Images.Add(Resources.Glyph_Rectangle);
            m_il.Images.Add(Resources.Glyph_RectangleSolid);
            m_il.Images.Add(Resources.Glyph_Triangle);
            m_il.Images.Add(Resources.Glyph_TriangleSolid);
            m_il.Images.Add(Resources.Glyph_Cross);
            m_il.Images.Add(Resources.Glyph_Cross_Rotated);
            m_il.Images.Add(Resources.Glyph_Circle_Cross);
            m_il.Images.Add(Resources.Glyph_Circle_Dot);
            m_il.Images.Add(Resources.Glyph_Circle_Solid);
            m_il.Images.Add(Resources.Glyph_Circle_Tick);
            m_il.Images.Add(Resources.Glyph_Circle_X);
            m_il.Images.Add(Resources.Glyph_Dot);
            m_il.Images.Add(Resources.Glyph_Square);
            m_il.Images.Add(Resources.Glyph_Square_Circle);
            m_il.Images.Add(Resources.Glyph_Square_Circle_Cross);
            m_il.Images.Add(Resources.Glyph_Square_Circle_Dot);
            m_il.Images.Add(Resources.Glyph_Square_Circle_Tick);
            m_il.Images.Add(Resources.Glyph_Square_Circle_X);
            m_il.Images.Add(Resources.Glyph_Square_Cross);
            m_il.Images.Add(Resources.Glyph_Square_Dot);
            m_il.Images.Add(Resources.Glyph_Square_Solid);
            m_il.Images.Add(Resources.Glyph_Square_Tick);
            m_il.Images.Add(Resources.Glyph_Square_X);
            m_il.Images.Add(Resources.Glyph_Tick);
            m_il.Images.Add(Resources.Glyph_Triangle_Dot);
            m_il.Images.Add(Resources.Glyph_Triangle_Solid);
            m_il.Images.Add(Resources.Glyph_X);
            return m_il;
        }
    }
}
