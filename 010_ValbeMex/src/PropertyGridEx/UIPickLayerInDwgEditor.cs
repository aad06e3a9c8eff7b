/*
 * Lets a property grid fill a layer name by picking any entity in the active drawing. EditValue
 * locks the active document, opens a transaction, prompts with the static pPrompt, and returns the
 * picked entity's layer name as a string. The prompt is static and can be set directly or through
 * setPrompt, so it is shared by every instance.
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
    /// Summary description for UIPickLayerInDwgEditor.
    /// </summary>
    public class UIPickLayerInDwgEditor : UICustomEventEditor
    {
        static public string pPrompt
        {
            get;
            set;
        }

        public UIPickLayerInDwgEditor()
        {
        }

        /// <summary>
        /// Implement the UITypeEditor.GetEditStyle
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Returns Modal whenever there is an instance, so the grid shows a button even for
            // read-only properties.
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
                // The lock lets a modeless grid prompt and read the drawing until the using block
                // ends.
                using (docLock)
                {
                    Database db = doc.Database;
                    {
                        // Opening the picked entity with GetObject needs an active transaction.
                        Transaction trans = db.TransactionManager.StartTransaction();
                        using (trans)
                        {
                            PromptEntityOptions peoOptions = new PromptEntityOptions("\n" + pPrompt);
                            PromptEntityResult perResult = null;

                            // This prompt accepts any entity type, so every successful pick yields
                            // a layer; cancel or Escape leaves the value unchanged.
                            perResult = ed.GetEntity("\n" + pPrompt);

                            if (perResult.Status == PromptStatus.OK)
                            {
                                Entity entity = (Entity)perResult.ObjectId.GetObject(OpenMode.ForRead);
                                value = entity.Layer;
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Failures, such as having no active document, show as an alert, and the old value
                // is returned.
                Autodesk.AutoCAD.ApplicationServices.Application.ShowAlertDialog(ex.ToString());
            }

            return value;
        }

        /// <summary>
        /// Sets the static prompt, so the change applies to every instance of this editor, not only
        /// this one.
        /// </summary>
        public void setPrompt(string sPrompt)
        {
            pPrompt = sPrompt;
        }
    }
}
