/*
 * Supplies tree data for choosing which layouts to export: ExportLayoutsViewModel answers the tree
 * control's child queries over a list of ExportTreeViewItem roots, and each item keeps a
 * three-state check value linked to its parent and children. Checking a node pushes the value down
 * to all descendants, then re-derives each ancestor's state from its children, so a parent shows
 * null when its children disagree. SetParentForChildren must run on a tree before changes can
 * propagate upward.
 */
using System.Collections;
using System.Collections.Generic;
using Autodesk.Civil.AeccExportToDwgDgn.Controls.Tree;

namespace Autodesk.Civil.AeccExportToDwgDgn.ViewModel
{
    public class ExportLayoutsViewModel : ITreeModel
    {
        #region ITreeDataModel
        public List<ExportTreeViewItem> ExportLayouts { get; set; }

        /// <summary>
        /// A null or non-ExportTreeViewItem argument is treated as the root request and gets the
        /// ExportLayouts list itself, which may be null.
        /// </summary>
        public IEnumerable GetChildren(object parent)
        {
            ExportTreeViewItem data = parent as ExportTreeViewItem;
            if (data == null)
            {
                return ExportLayouts;
            }

            return (data.Children);
        }

        public bool HasChildren(object parent)
        {
            ExportTreeViewItem data = parent as ExportTreeViewItem;
            return data != null && data.Children != null && data.Children.Count > 0;
        }
        #endregion
    }

    // for treeview data drawing
    public class ExportTreeViewItem: ViewModelBase
    {
        public string OriginalName { get; set; }
        public string DisplayName { get; set; }
        public string SourceLocation { get; set; }
        public List<ExportTreeViewItem> Children;
        public bool TopLevel
        {
            get 
            {
                // False only for an empty child list; a null list also counts as top level.
                if (Children == null || Children.Count > 0)
                    return true;
                else
                    return false;
            }
        }
        public bool IsModelSpace = true;

        public ExportTreeViewItem(string name, string diplayname, string sourceLocation)
        {
            OriginalName = name;
            DisplayName = diplayname;
            SourceLocation = sourceLocation;
            Children = new List<ExportTreeViewItem>();
        }

        /// <summary>
        /// For a source item, keeps only model-space children unless showLayouts is true, and adds
        /// the same child objects rather than copies, so their check state is shared with the
        /// original tree.
        /// </summary>
        public ExportTreeViewItem(ExportTreeViewItem original, bool showLayouts)
        {
            OriginalName = original.OriginalName;
            DisplayName = original.DisplayName;
            SourceLocation = original.SourceLocation;
            IsModelSpace = original.IsModelSpace;
            Children = new List<ExportTreeViewItem>();

            if (original.TopLevel)
            {
                // this is a source item
                bool hasTrue = false;
                bool hasFalse = false;

                foreach (ExportTreeViewItem layout in original.Children)
                {
                    if (showLayouts || layout.IsModelSpace)
                    {
                        Children.Add(layout);
                        // A null child sets neither flag. Example: kept children true and false
                        // give null, all true give true, and no kept children or only null ones
                        // give false.
                        if (layout._isSelected == true)
                            hasTrue = true;
                        else if (layout._isSelected == false)
                            hasFalse = true;
                    }
                }
                // update source item
                if (hasTrue && hasFalse)
                    _isSelected = null;
                else if (hasTrue)
                    _isSelected = true;
                else
                    _isSelected = false;
            }
            else
            {
                _isSelected = original._isSelected;
            }
        }

        /// <summary>
        /// Rewires _parent through the whole subtree; the copy constructor leaves shared children
        /// pointing at their original parent until this runs.
        /// </summary>
        public void SetParentForChildren()
        {
            if (Children != null)
            {
                foreach (ExportTreeViewItem e in Children)
                {
                    e._parent = this;
                    e.SetParentForChildren();
                }
            }
        }

        #region IsSelected
        private System.Nullable<bool> _isSelected = true;
        private ExportTreeViewItem _parent;

        public System.Nullable<bool> IsChecked
        {
            get { return _isSelected; }
            set { SetIsChecked(value, true, true); }
        }

        /// <summary>
        /// The early return on an unchanged value also ends the upward walk. Children are updated
        /// with updateParent false so they do not each re-evaluate this node, and a null value
        /// leaves them as they are.
        /// </summary>
        void SetIsChecked(System.Nullable<bool> value, bool updateChildren, bool updateParent)
        {
            if (value == _isSelected)
                return;

            _isSelected = value;

            if (updateChildren && _isSelected.HasValue)
                Children.ForEach(c => c.SetIsChecked(_isSelected, true, false));

            if (updateParent && _parent != null)
                _parent.VerifyCheckState();

            NotifyPropertyChanged("IsChecked");
        }

        /// <summary>
        /// Takes the first child's state and switches to null as soon as another child differs;
        /// with no children the state stays null. The result is applied without touching children
        /// and continues upward.
        /// </summary>
        void VerifyCheckState()
        {
            System.Nullable<bool> state = null;
            for (int i = 0; i < Children.Count; ++i)
            {
                System.Nullable<bool> current = Children[i].IsChecked;
                if (i == 0)
                    state = current;
                else if (state != current)
                {
                    state = null;
                    break;
                }
            }
            SetIsChecked(state, false, true);
        }


        #endregion

    }
}
