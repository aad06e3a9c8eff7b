using System.Windows;
using System.Windows.Controls;

namespace Autodesk.Civil.AeccExportToDwgDgn.Controls.Tree
{
    /// <summary>
    /// A tree view filled from an ITreeModel: the root items and each item's children are asked of
    /// the model; each item is shown with the tree's item template.
    /// </summary>
    public class TreeList : TreeView
    {
        public static readonly DependencyProperty ModelProperty = DependencyProperty.Register(
            "Model", typeof(ITreeModel), typeof(TreeList), new PropertyMetadata(null, (d, e) => ((TreeList)d).Fill()));

        public ITreeModel Model
        {
            get { return (ITreeModel)GetValue(ModelProperty); }
            set { SetValue(ModelProperty, value); }
        }

        private void Fill()
        {
            Items.Clear();
            if (Model == null)
                return;
            foreach (object item in Model.GetChildren(null))
                Items.Add(Node(item));
        }

        private TreeViewItem Node(object item)
        {
            var node = new TreeViewItem { Header = item, HeaderTemplate = ItemTemplate, IsExpanded = true };
            if (Model.HasChildren(item))
                foreach (object child in Model.GetChildren(item))
                    node.Items.Add(Node(child));
            return node;
        }
    }
}
