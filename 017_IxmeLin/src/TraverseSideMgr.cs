/*
 * Keeps the ordered list of traverse sides whose positions match the rows of the grid, along with
 * the transient drawer used to show them. Rows are created by inserting at an index, looked up by
 * index, and deleted by index. Deleting a side shot also deletes its drawing object through
 * CogoTools. UpdateLabelTextSize walks the same list to resize each side's MText labels from its
 * distance, then regenerates the display through the shared drawer.
 */
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IxmeLin
{
    public class TraverseSideMgr
    {
        #region Member Variables
        /// <summary>
        /// A side's position in this list is its grid row index, so inserts and deletes must stay
        /// in step with the grid rows.
        /// </summary>
        private List<TraverseSide> m_traverseSideList = new List<TraverseSide>();
        /// <summary>
        /// One drawer per manager; TraverseDocsMgr clears it when the document is deactivated.
        /// </summary>
        private TraverseTransientDrawer m_transientDrawer = new TraverseTransientDrawer();

        #endregion

        #region Constructor
        public TraverseSideMgr() { }
        #endregion

        #region Public Methods

        public TraverseTransientDrawer TransientDrawer { get { return m_transientDrawer; } }
        public List<TraverseSide> TraverseSideList { get { return m_traverseSideList; } }
        public void Clear() 
        {
            m_traverseSideList.Clear();
        }
        /// <summary>
        /// This function means get current row numbers.
        /// </summary>
        /// <param name="side"></param>
        /// <returns></returns>
        public int RowIndex(TraverseSide side)
        {
            // Returns -1 when the side is not in the list, as IndexOf would.
            if (m_traverseSideList.Contains(side))
                return m_traverseSideList.IndexOf(side);
            return -1;
        }

        public TraverseSide GetTraverseSide(int rowIndex)
        {
            // Out-of-range indices, including negative ones, give null rather than throwing.
            if (rowIndex < m_traverseSideList.Count &&
                rowIndex >= 0)
            {
                return m_traverseSideList[rowIndex];
            }
            return null;
        }
        /// <summary>
        /// Insert TraverseSide offset index.
        /// </summary>
        /// <param name="index">insert offset index.</param>
        /// <returns>created TraverseSide</returns>
        public TraverseSide CreateTraverseSide(int index)
        {
            TraverseSide side = new TraverseSide(this);
            // List.Insert accepts 0 through Count. An index of Count appends, and anything outside
            // that range throws.
            m_traverseSideList.Insert(index, side);
            return side;
        }
        /// <summary>
        /// This method is specifically for deletion on row action performed
        /// on the DataGridView.
        /// </summary>
        /// <param name="rowIndex"></param>
        public void DeleteRow(int rowIndex)
        {
            if (rowIndex < m_traverseSideList.Count)
            {
                var side = m_traverseSideList[rowIndex];
                // A side shot's drawing object is deleted, and its id is cleared first, so the
                // removed side no longer refers to a deleted object.
                if (side.Side == SideType.eSideShot && side.SideShotId.IsValid)
                {
                    CogoTools.DeleteSideshot(side.SideShotId);
                    side.SideShotId = ObjectId.Null;
                }
                m_traverseSideList.RemoveAt(rowIndex);
            }
        }

        /* re-flow label size */
        internal void UpdateLabelTextSize()
        {
            // Set only when at least one MText was resized, so the costly regen is skipped when
            // nothing changed.
            bool reflow = false;

            try
            {
                int count = 0;

                foreach (TraverseSide traverseSide in m_traverseSideList)
                {
                    // count is 1-based, so count == 1 means the first side in the list.
                    ++count;
                    
                    // We shouldn't process the first side's distance label.
                    if (traverseSide.GraphicList == null || count == 1)
                        continue;

                    foreach (Drawable drawable in traverseSide.GraphicList)
                    {
                        // Only do process MText label.
                        MText mText = drawable as MText;
                        if (mText != null)
                        {
                            m_transientDrawer.SetMtextHeight(mText, traverseSide.Distance);
                            reflow = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // An exception stops the loop, but any sizes already changed are kept, and the
                // regen below still runs if reflow was set before the failure.
                Utils.WriteDebugLog(e);
            }

            if (reflow)
                Utilities.AcadRegen(m_transientDrawer);
        }
        #endregion
    }
}
