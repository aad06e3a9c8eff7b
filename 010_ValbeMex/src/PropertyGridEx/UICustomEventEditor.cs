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
    /// Summary description for UICustomEventEditor.
    /// </summary>
    public class UICustomEventEditor : UITypeEditor
    {
        /// <summary>
        /// Define the attribute which is used to specify that
        /// call-back event handler of the item will be called.
        /// </summary>
        [AttributeUsage(AttributeTargets.Property)]
        public class DelegateAttribute : Attribute
        {
            protected OnClick m_MethodDelegate;

            public OnClick GetMethod
            {
                get { return m_MethodDelegate; }
            }

            public DelegateAttribute(OnClick MethodDelegate)
            {
                m_MethodDelegate = MethodDelegate;
            }
        }

        /// <summary>
        /// Define the delegate event handle for the item.
        /// Please make sure the parameter table and return value are
        /// consistent.
        /// </summary>
        public delegate object OnClick(object sender, EventArgs e);

        /// <summary>
        /// Define the event handler for the item.
        /// </summary>
        protected OnClick m_MethodDelegate;
        /// <summary>
        /// The PropertDescriptor for the item.
        /// </summary>
        protected CustomProperty.CustomPropertyDescriptor m_sender;

        /// <summary>
        /// Implement the UITypeEditor.GetEditStyle.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Modal shows the ellipsis button; read-only properties, or a grid with no selected
            // object, get no button.
            if (context != null && context.Instance != null && !context.PropertyDescriptor.IsReadOnly)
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
            // Without a grid context there is no property descriptor to read attributes from, so
            // the base editor handles the value.
            if (context == null || provider == null || context.Instance == null)
            {
                return base.EditValue(provider, value);
            }

            // The handler and descriptor are cached on the first edit, so later edits through this
            // editor instance reuse the first property's handler and sender.
            if (m_MethodDelegate == null)	// Has not do the initialization yet.
            {
                // The handler is taken from the DelegateAttribute placed on the edited property.
                DelegateAttribute dAttr = (DelegateAttribute)(context.PropertyDescriptor.Attributes[typeof(DelegateAttribute)]);
                m_MethodDelegate = dAttr.GetMethod;
            }

            if (m_sender == null)
            {
                m_sender = context.PropertyDescriptor as CustomProperty.CustomPropertyDescriptor;
            }

            // Whatever the handler returns becomes the new property value; EventArgs is always
            // passed as null.
            return m_MethodDelegate(m_sender, null);
        }
    }
}
