using System.Collections;

namespace Autodesk.Civil.AeccExportToDwgDgn.Controls.Tree
{
    /// <summary>
    /// The data of a tree view: the children of an item (of the root for null), and whether it has any.
    /// </summary>
    public interface ITreeModel
    {
        IEnumerable GetChildren(object parent);
        bool HasChildren(object parent);
    }
}
