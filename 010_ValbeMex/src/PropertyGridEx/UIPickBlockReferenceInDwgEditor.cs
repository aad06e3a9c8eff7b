/*
 * Lets a property grid fill a value by picking a block reference in the active drawing. EditValue
 * locks the active document, opens a transaction and prompts with the static prompt and reject
 * message. Depending on the static pReturnType, it returns either the block's name or the result
 * of Clone on the picked reference. All three settings are static, so they apply to every instance
 * and must be set before the grid opens the editor.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;

namespace PropertyGridEx
{
    /// <summary>
    /// Summary description for UIPickBlockReferenceInDwgEditor.
    /// </summary>
    public class UIPickBlockReferenceInDwgEditor : UICustomEventEditor
    {
        public UIPickBlockReferenceInDwgEditor()
        {
        }

        /// <summary>
        /// Shown after a newline at the pick prompt and shared by every instance of this editor.
        /// </summary>
        static public string pPrompt
        {
            get;
            set;
        }

        /// <summary>
        /// Shown when the user picks an entity that is not a block reference.
        /// </summary>
        static public string pPrompt_Reject_Msg
        {
            get;
            set;
        }

        /// <summary>
        /// Chooses what EditValue returns; values other than String and BlockReference leave the
        /// edited value as it was.
        /// </summary>
        static public Autodesk.CS.AutoCAD.Support.AcDataType pReturnType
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
            // Read-only state is not checked here, so any property with an instance gets the pick
            // button.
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
                // The lock lets a modeless grid prompt and read the drawing; it is released when
                // the using block ends.
                DocumentLock docLock = doc.LockDocument();
                using (docLock)
                {
                    Database db = doc.Database;
                    // The active document owns its database, so it is not disposed here.
                    {
                        // GetObject on an ObjectId needs an active transaction; the objects are
                        // only opened for read.
                        Transaction trans = db.TransactionManager.StartTransaction();
                        using (trans)
                        {
                            PromptEntityOptions peoOptions = new PromptEntityOptions("\n" + pPrompt);
                            peoOptions.SetRejectMessage(pPrompt_Reject_Msg);
                            PromptEntityResult perResult = null;

                            // Passing true also accepts classes derived from BlockReference; other
                            // entities are refused with the reject message and the user is
                            // prompted again.
                            peoOptions.AddAllowedClass(typeof(BlockReference), true);
                            perResult = ed.GetEntity(peoOptions);

                            if (perResult.Status == PromptStatus.OK)
                            {
                                BlockReference br = (BlockReference)perResult.ObjectId.GetObject(OpenMode.ForRead);

                                switch (pReturnType)
                                {
                                    case Autodesk.CS.AutoCAD.Support.AcDataType.String:
                                        // For a dynamic block, the name comes from its dynamic
                                        // block definition rather than from the reference's own
                                        // block name.
                                        value = br.IsDynamicBlock ? ((BlockTableRecord)br.DynamicBlockTableRecord.GetObject(OpenMode.ForRead)).Name : br.Name;
                                        break;
                                    case Autodesk.CS.AutoCAD.Support.AcDataType.BlockReference:
                                        value = (BlockReference)br.Clone();
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any failure, including having no active document, is shown as an alert, and the
                // unchanged value is returned.
                Autodesk.AutoCAD.ApplicationServices.Application.ShowAlertDialog(ex.ToString());
            }

            return value;
        }
    }
}
