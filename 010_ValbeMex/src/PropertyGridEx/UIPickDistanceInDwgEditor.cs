/*
 * Lets a property grid fill a number by measuring a distance in the active drawing. EditValue
 * locks the active document, asks the editor for a distance with the static prompt, and rounds the
 * result to the static precision before returning it. Both settings are static, so they apply to
 * every instance.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;

namespace PropertyGridEx
{
    /// <summary>
    /// Summary description for UIPickDistanceInDwgEditor.
    /// </summary>
    public class UIPickDistanceInDwgEditor : UICustomEventEditor
    {

        static public string pPrompt
        {
            get;
            set;
        }

        public UIPickDistanceInDwgEditor()
        {
        }

        /// <summary>
        /// Decimal places kept by EditValue. Math.Round accepts 0 to 15, and the default of 0
        /// rounds to whole units.
        /// </summary>
        static public int pPrecision
        {
            get;
            set;
        }

        /// <summary>
        /// Implement the UITypeEditor.GetEditStyle
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if (context != null && context.Instance != null)
            {
                return UITypeEditorEditStyle.Modal;
            }

            return UITypeEditorEditStyle.None;
        }

        /// <summary>
        /// Implement the UITypeEditor.EditValue
        /// </summary>
        /// <param name="context"></param>
        /// <param name="provider"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        [RefreshProperties(RefreshProperties.All)]
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (context == null || provider == null || context.Instance == null)
            {
                return base.EditValue(provider, value);
            }

            try
            {
                Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                Editor ed = doc.Editor;
                DocumentLock docLock = doc.LockDocument();
                using (docLock)
                {
                    // The user can pick two points or type a value; the distance is in drawing
                    // units, and cancelling leaves the value unchanged.
                    PromptDoubleResult pr = ed.GetDistance("\n" + pPrompt);

                    if (pr.Status == PromptStatus.OK)
                    {
                        // Math.Round rounds midpoints to even: with precision 2, 12.3456 becomes
                        // 12.35, and with precision 0, 2.5 becomes 2.
                        value = Math.Round(pr.Value, pPrecision);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // A precision outside 0 to 15 throws at the rounding step, and like any other
                // failure it shows as an alert while the old value is returned.
                Autodesk.AutoCAD.ApplicationServices.Application.ShowAlertDialog(ex.ToString());
            }

            return value;
        }
    }
}
