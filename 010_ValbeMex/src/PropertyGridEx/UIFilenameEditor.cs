/*
 * Lets a property grid edit a file path through a standard Windows file dialog. The grid asks
 * GetEditStyle whether to show a button, then calls EditValue, which reads two marker attributes
 * from the property being edited. SaveFileAttribute switches the dialog from open to save, and
 * FileDialogFilterAttribute supplies the file-type filter. The chosen path replaces the value only
 * when the user confirms.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.IO;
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
    /// Summary description for UIFilenameEditor.
    /// </summary>
    public class UIFilenameEditor : UITypeEditor
    {
        /// <summary>
        /// Define the variable types of the Dialog.
        /// </summary>
        public enum FileDialogType
        {
            LoadFileDialog,
            SaveFileDialog
        };

        /// <summary>
        /// Specify the filter for the Microsoft FileDialog.
        /// </summary>
        [AttributeUsage(AttributeTargets.Property)]
        public class FileDialogFilterAttribute : Attribute
        {
            private string _filter = null;
            public string Filter
            {
                get { return _filter; }
            }

            /// <summary>
            /// The filter uses the FileDialog.Filter format of description and pattern pairs
            /// separated by bars, for example "Drawings (*.dwg)|*.dwg".
            /// </summary>
            public FileDialogFilterAttribute(string filter)
            {
                _filter = filter;
            }
        }

        /// <summary>
        /// Specify that the Selection Dialog is a Save File Dialog.
        /// The default is Load File Dialog.
        /// </summary>
        [AttributeUsage(AttributeTargets.Property)]
        public class SaveFileAttribute : Attribute
        {
            /// <summary>
            /// Carries no data; only its presence on a property matters, since EditValue looks it
            /// up by type.
            /// </summary>
            public SaveFileAttribute()
            {
            }
        }

        /// <summary>
        /// Implement the UITypeEditor.GetEditStyle
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Read-only properties get no button, so the user cannot pick a file for them.
            if (context != null
                && context.Instance != null
                && !context.PropertyDescriptor.IsReadOnly)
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
                // Without a context, provider or instance there is nothing to edit, and the base
                // editor hands the value back unchanged.
                return base.EditValue(provider, value);
            }

            FileDialog dlg;

            // When the property has no SaveFileAttribute, the lookup returns null, so an open
            // dialog is the default.
            if (context.PropertyDescriptor.Attributes[typeof(SaveFileAttribute)] == null)
            {
                dlg = new OpenFileDialog();
            }
            else
            {
                dlg = new SaveFileDialog();
            }

            dlg.Title = "Select " + context.PropertyDescriptor.DisplayName;
            // The current value seeds the dialog and must be a string or null, since it is cast
            // directly.
            dlg.FileName = (string)value;

            FileDialogFilterAttribute dlgAttr = (FileDialogFilterAttribute)(context.PropertyDescriptor.Attributes[typeof(FileDialogFilterAttribute)]);
            if (dlgAttr != null)
            {
                dlg.Filter = dlgAttr.Filter;
            }

            // Cancel or closing the dialog keeps the old path; only OK replaces it.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                value = dlg.FileName;
            }

            dlg.Dispose();
            return value;
        }
    }
}
