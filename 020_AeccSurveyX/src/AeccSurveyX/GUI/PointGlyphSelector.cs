using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace AeccSurveyX.GUI
{
    /// <summary>
    /// The settings grid's editor of a point glyph: its button opens Form_PointGlyphSelector on the
    /// current glyph and gives back the glyph picked there (its position in the list) on OK.
    /// </summary>
    public class PointGlyphSelector : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) => UITypeEditorEditStyle.Modal;

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            using (Form_PointGlyphSelector dlg = new Form_PointGlyphSelector())
            {
                dlg.setSelectedItem(Convert.ToUInt32(value));
                if (dlg.ShowDialog() == DialogResult.OK)
                    return dlg.getSelectedItem();
            }
            return value;
        }
    }
}
