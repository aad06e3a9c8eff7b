/*
 * Builds the choice lists for export file type and XREF option. As with the other ItemsSource
 * collections, Append adds a Name and Value pair and returns the new item's index, which is Count
 * before the add.
 */
using System.Collections.ObjectModel;

namespace Autodesk.Civil.AeccExportToDwgDgn.ViewModel
{
    public class ItemsSourceExportFileType : ObservableCollection<ComboBoxItemExportType>
    {
        public int Append(string Name, ViewModelEnum.ExportFileType exType)
        {
            int retIndex = Count;

            ComboBoxItemExportType type = new ComboBoxItemExportType
            {
                Name = Name,
                Value = exType,
            };
            // Add raises the collection-changed notification for any bound list.
            Add(type);

            return retIndex;
        }
    }


    public class ItemsSourceXrefOption : ObservableCollection<ComboBoxItemXrefOption>
    {
        public int Append(string Name, ViewModelEnum.XREFOption xrefOption)
        {
            int retIndex = Count;

            ComboBoxItemXrefOption type = new ComboBoxItemXrefOption
            {
                Name = Name,
                Value = xrefOption,
            };
            Add(type);

            return retIndex;
        }
    }
}
