using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;

using Autodesk.Civil.DatabaseServices;
using SolteLin.SetFeatureElevCorridor.Properties;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.Windows;
using Autodesk.AutoCAD.Geometry;

namespace SolteLin.SetFeatureElevCorridor.UI
{
    public partial class CorridorSelector : Form
    {
        /// <summary>
        /// One row of the list: the id goes into the item Tag, the name into the first column and
        /// the description into the second.
        /// </summary>
        public struct CorridorInfo
        {
            public ObjectId objectId;
            public string name;
            public string description;
        }

        /// <summary>
        /// ObjectId.Null means no corridor is chosen, and Result reports that as canceled.
        /// </summary>
        private ObjectId m_SelectedObjectId = ObjectId.Null; 

        List<CorridorInfo> m_CorridorInfos = new List<CorridorInfo>();

        /// <summary>
        /// Set only by the picker button, and reported through Result.IsPicking.
        /// </summary>
        bool m_bIsPicking = false;

        /// <summary>
        /// Scaling must follow InitializeComponent, which creates the controls. RefreshListView
        /// must follow the field assignments, because it reads them.
        /// </summary>
        public CorridorSelector(List<CorridorInfo> infos, ObjectId selectedObjectId)
        {
            InitializeComponent();
            ScaleIcons(); 
            ScaleListViewColumns(); 

            m_CorridorInfos = infos;
            m_SelectedObjectId = selectedObjectId; 
            RefreshListView();

        }
        public class ResultInfo
        {
            public bool IsCanceled
            {
                get;
                set;
            }

            public ObjectId SelectObjecId
            {
                get;
                set;
            }

            public bool IsPicking
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Cancel always yields a Null id. Any other close, Retry included, counts as canceled only
        /// when no id is held, so OK on an empty list reports canceled.
        /// </summary>
        public ResultInfo Result
        {
            get
            {
                if (DialogResult == DialogResult.Cancel)
                {
                    return new ResultInfo() { IsCanceled = true, SelectObjecId = ObjectId.Null, IsPicking = m_bIsPicking};
                }
                else
                {
                    return new ResultInfo() { IsCanceled = m_SelectedObjectId == ObjectId.Null , SelectObjecId = m_SelectedObjectId, IsPicking = m_bIsPicking};
                }
            }
        }
       

        /// <summary>
        /// Refreshes the list view.
        /// </summary>
        private void RefreshListView()
        {
            CorridorsListView.BeginUpdate();

            // clear all items in the listview
            CorridorsListView.Items.Clear();

            // With no preset id, the first corridor becomes the choice, so OK without a click
            // still returns one. An empty list leaves the id Null.
            if (m_SelectedObjectId == ObjectId.Null && m_CorridorInfos.Count() > 0)
            {
                m_SelectedObjectId = m_CorridorInfos[0].objectId;
            }
            for (int i = 0; i < m_CorridorInfos.Count(); i++)
            {
                // create the listview item and add it to the viev.
                CorridorInfo info = m_CorridorInfos[i];
                ListViewItem item = new ListViewItem();

                item.ImageIndex = 0;// the corridor ico
                item.Text = info.name;
                item.SubItems.Add(info.description);
                item.Tag = info.objectId;

                ListViewItem itemadded = CorridorsListView.Items.Add(item);

                // A preset id missing from the list highlights no row but stays in
                // m_SelectedObjectId, so Result still returns it.
                if (info.objectId == m_SelectedObjectId)
                {
                    itemadded.Selected = true;
                }
            }

            CorridorsListView.Select();
            CorridorsListView.EndUpdate();
        }

        /// <summary>
        /// UI helper to pick a Corridor (not matching specific restraints).
        /// </summary>
        /// <returns>PromptEntityResult</returns>
        public static PromptEntityResult PickCorridor()
        {
            PromptEntityOptions oOptions = new PromptEntityOptions("\n" + SFECResources.STR_PROMPT_CORRIDOR);
            oOptions.SetRejectMessage("\n" + SFECResources.STR_REJECT_MSG_CORRIDOR);
            // The false argument also admits classes derived from Corridor, not only Corridor
            // itself.
            oOptions.AddAllowedClass(typeof(Corridor), false);
            // Enter with no pick returns PromptStatus.None, which PickInDwg treats as ending
            // without a cancel.
            oOptions.AllowNone = true;
            PromptEntityResult oResult = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.GetEntity(oOptions);
            return oResult;
        }

        /// <summary>
        /// Prompts again until the picked corridor includes the monitored point. Returns Null
        /// unless one does. Only Cancel sets bIsCanceled and clears monitoredPromptPoint.result.
        /// </summary>
        public static ObjectId PickInDwg(ref ValbeMex.UI.Main.MonitoredPromptPoint monitoredPromptPoint, ref bool bIsCanceled)
        {
            ObjectId idSelectedCorridor = ObjectId.Null;
            bIsCanceled = false;
            while (true)
            {
                PromptEntityResult result = CorridorSelector.PickCorridor();
                if (null != result && result.Status == PromptStatus.OK)
                {
                    if (monitoredPromptPoint.pointCorridorRelation.IsCorridorIncluded(result.ObjectId))
                    {
                        idSelectedCorridor = result.ObjectId;
                        break;
                    }
                    else
                    {
                        Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("\n" + SFECResources.STR_PICKED_CORRIDOR_DONT_INCLUDE_SECOND_POINT);
                    }
                }
                else
                {
                    if (null != result && result.Status == PromptStatus.Cancel)
                    {
                        monitoredPromptPoint.result = null;
                        bIsCanceled = true;
                    }
                    break;
                }
            }
            return idSelectedCorridor;
        }

        /// <summary>
        /// Handles the Click event of the CorridorPickerButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void CorridorPickerButton_Click(object sender, EventArgs e)
        {
            m_bIsPicking = true;
            // Retry rather than Cancel keeps Result from forcing a canceled, Null answer.
            DialogResult = DialogResult.Retry;
            Close();
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the CorridorsListView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void CorridorsListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // check if anything is actually selected
            ListView.SelectedListViewItemCollection selectedItems = CorridorsListView.SelectedItems;
            // Deselection also fires this event with nothing selected. Returning early keeps the
            // last choice instead of clearing it.
            if (selectedItems.Count == 0) return;

            // Cache the Id of the object associated to the selected item in a member variable
            m_SelectedObjectId = (ObjectId)selectedItems[0].Tag;
        }

        /// <summary>
        /// Handles the Click event of the Help_Button control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void Help_Button_Click(object sender, EventArgs e)
        {
            Autodesk.AutoCAD.ApplicationServices.Application.InvokeHelp(String.Empty, "SetFeatureElevCorridor");
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Rescales the icons for the listview according to the scaling factor
        /// </summary>
        private void ScaleIcons()
        {
            // The int cast truncates. At a factor of 1.25 the icons are 20 px, and at 1.5 they are
            // 24 px.
            int size = (int)(ScaleFactor.System.ToDouble() * 16);

            ScaledImageList.ImageSize = new Size(size, size);

            // Images are added in source order, so index 0 stays the corridor icon that
            // RefreshListView uses.
            for (int i = 0; i < CorridorIconImageList.Images.Count; i++)
            {
                Bitmap b = new Bitmap(size, size);
                Graphics g = Graphics.FromImage(b);
                Image img = CorridorIconImageList.Images[i];
                g.DrawImage(img, new Rectangle(0, 0, b.Width, b.Height), new Rectangle(0, 0, img.Width, img.Height), GraphicsUnit.Pixel);
                ScaledImageList.Images.Add(b);
            }

            CorridorsListView.SmallImageList = ScaledImageList;
            CorridorPickerButton.ImageList = ScaledImageList;
        }

        /// <summary>
        /// Rescales the listview column widths according to the scaling factor
        /// </summary>
        private void ScaleListViewColumns()
        {
            // At a factor of 1.5 the columns are 130 and 202 px, since 130.5 and 202.5 are
            // truncated.
            NameCol.Width = (int)(ScaleFactor.System.ToDouble() * 87);
            DescriptionCol.Width = (int)(ScaleFactor.System.ToDouble() * 135);
        }
    }
}
