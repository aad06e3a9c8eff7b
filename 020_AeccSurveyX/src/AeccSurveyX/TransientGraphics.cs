/*
 * Colors each polyline, adds it to a list that outlives the call, and hands that whole list to
 * AcApi to draw. Clearing passes the same list back before replacing it.
 */
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.GraphicsInterface;

namespace AeccSurveyX
{
    /// <summary>
    /// Shows polylines as transient graphics over the drawing until cleared (through AcApi's
    /// transient graphics helpers).
    /// </summary>
    public class TransientGraphics
    {
        private List<Drawable> m_drawables = new List<Drawable>();

        public void drawPolylines(List<Polyline> polylines, System.Drawing.Color color, double lineWidth)
        {
            foreach (Polyline pL in polylines)
            {
                pL.Color = Autodesk.AutoCAD.Colors.Color.FromColor(color);
                // The list is not reset here, so each call draws the earlier polylines again.
                m_drawables.Add(pL);
            }
            // The width is cut to a whole number, so 2.9 becomes 2.
            AcApi.drawTransientGraphics(m_drawables, color, (uint)lineWidth);
        }

        public void clearGraphics()
        {
            AcApi.clearTransientGraphics(m_drawables);
            // The list is replaced only after AcApi has taken the old one, so the clear gets what
            // was drawn.
            m_drawables = new List<Drawable>();
        }
    }
}
