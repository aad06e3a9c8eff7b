/*
 * Builds in code a dialog that lists the drawing's TIN surfaces by name in a drop-down list. Each
 * time it becomes visible, it rebuilds _surfaces and fills the list in the same order, so a list
 * index is also an index into _surfaces.pItems. The pick button matches a surface picked in the
 * drawing to the list by its handle. OK copies the selected item into pTinSurfaceItem before
 * closing with OK, and Cancel closes without touching it.
 */
using System;
using System.Windows.Forms;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Civil.DatabaseServices;
using ValbeMex.Domain;

using SFGProperties = SolteLin.SetFeatureGrade.Properties.SFGResources;

namespace ValbeMex.UI
{
    /// <summary>
    /// Lists the drawing's TIN surfaces to take an elevation from; one can also be picked in the
    /// drawing. OK leaves the chosen surface in pTinSurfaceItem.
    /// </summary>
    public class Form_SelectSurface : Form
    {
        private readonly System.Windows.Forms.Label labelSurfaces = new System.Windows.Forms.Label();
        private readonly ComboBox comboBoxSurfaces = new ComboBox();
        private readonly Button buttonPickSurface = new Button();
        private readonly Button buttonOK = new Button();
        private readonly Button buttonCancel = new Button();
        private readonly ToolTip toolTip = new ToolTip();
        /// <summary>
        /// The surfaces behind the list, replaced on every show; their pItems order matches the
        /// combo box items.
        /// </summary>
        private TinSurfaceItemCol _surfaces;

        /// <summary>
        /// Set only by OK; after Cancel it keeps whatever value it held before.
        /// </summary>
        public TinSurfaceItem pTinSurfaceItem { get; set; }

        public Form_SelectSurface()
        {
            Text = SFGProperties.Caption_SelectSurface;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new System.Drawing.Size(300, 90);

            labelSurfaces.Name = "labelSurfaces";
            labelSurfaces.Text = SFGProperties.Label_Surfaces;
            labelSurfaces.SetBounds(12, 15, 70, 20);
            comboBoxSurfaces.Name = "comboBoxSurfaces";
            comboBoxSurfaces.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxSurfaces.SetBounds(85, 12, 170, 21);
            buttonPickSurface.Name = "buttonPickSurface";
            buttonPickSurface.Image = SFGProperties.png_surface_tin;
            buttonPickSurface.SetBounds(262, 11, 26, 23);
            buttonPickSurface.Click += buttonPickSurface_Click;
            toolTip.SetToolTip(buttonPickSurface, SFGProperties.ToolTip_PickSurface);
            buttonOK.Name = "buttonOK";
            buttonOK.Text = SFGProperties.Button_OK;
            buttonOK.SetBounds(132, 55, 75, 23);
            buttonOK.Click += buttonOK_Click;
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Text = SFGProperties.Button_Cancel;
            // Cancel closes the dialog through this DialogResult alone; OK gets no DialogResult
            // here, so buttonOK_Click can keep the dialog open when nothing is selected.
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(213, 55, 75, 23);

            Controls.AddRange(new Control[] { labelSurfaces, comboBoxSurfaces, buttonPickSurface, buttonOK, buttonCancel });
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }

        /// <summary>
        /// The list is read from the drawing each time the dialog opens.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Hiding the dialog also raises this event; the list is rebuilt only when the dialog
            // is shown.
            if (!Visible)
            {
                return;
            }
            _surfaces = new TinSurfaceItemCol();
            comboBoxSurfaces.Items.Clear();
            foreach (BaseItem item in _surfaces.pItems)
            {
                comboBoxSurfaces.Items.Add(((TinSurfaceItem)item).pName);
            }
            // Preselecting the first surface lets OK work at once; with no surfaces the index
            // stays -1.
            if (comboBoxSurfaces.Items.Count > 0)
            {
                comboBoxSurfaces.SelectedIndex = 0;
            }
        }

        private void buttonPickSurface_Click(object sender, EventArgs e)
        {
            Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            PromptEntityOptions peo = new PromptEntityOptions("\n" + SFGProperties.Prompt_Select_Surface);
            peo.SetRejectMessage("\n" + SFGProperties.Reject_Message_TinSurface);
            // The true argument accepts only TinSurface itself, not derived classes; other
            // entities get the reject message.
            peo.AddAllowedClass(typeof(TinSurface), true);
            PromptEntityResult per = ed.GetEntity(peo);
            // A cancelled pick, or a surface absent from the list, leaves the selection unchanged.
            if (per.Status == PromptStatus.OK && _surfaces.ContainsKey(per.ObjectId.Handle.ToString()))
            {
                // The handle string is the collection's key, and the item's position in pItems is
                // its combo box index.
                comboBoxSurfaces.SelectedIndex = _surfaces.pItems.IndexOf(_surfaces[per.ObjectId.Handle.ToString()]);
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (comboBoxSurfaces.SelectedIndex < 0)
            {
                return;
            }
            pTinSurfaceItem = (TinSurfaceItem)_surfaces.pItems[comboBoxSurfaces.SelectedIndex];
            DialogResult = DialogResult.OK;
        }
    }
}
