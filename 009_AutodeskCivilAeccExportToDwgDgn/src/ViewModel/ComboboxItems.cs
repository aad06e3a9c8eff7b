/*
 * Defines the rows the export settings combo boxes list: each item pairs a display Name with the
 * Value it represents, and each ItemsSource collection builds its items through Append. The
 * collections derive from ObservableCollection, so adding an item raises a collection-changed
 * notification to any bound control. ExportSettingsViewModel fills these collections in its
 * constructor and keeps the chosen entries as plain Value fields, not as item objects.
 */
using System.Collections.ObjectModel;

namespace Autodesk.Civil.AeccExportToDwgDgn.ViewModel
{
    public class ComboBoxItemExportType
    {
        public ViewModelEnum.ExportFileType Value { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// Entry for an XREF option; ItemsSourceXrefOption builds lists of these.
    /// </summary>
    public class ComboBoxItemXrefOption
    {
        public ViewModelEnum.XREFOption Value { get; set; }
        public string Name { get; set; }
    }

    public class ComboBoxItemDwgVersion
    {
        /// <summary>
        /// Holds an AeccUiMgd.ExportSaveFormat, which ExportSettingsViewModel fills partly from raw
        /// integer casts and stores in settings as an int.
        /// </summary>
        public AeccUiMgd.ExportSaveFormat Value { get; set; }
        public string Name { get; set; }
    }
    public class ItemsSourceDwgVersion : ObservableCollection<ComboBoxItemDwgVersion>
    {
        /// <summary>
        /// Returns the index the new item gets, which is Count read before Add: on an empty
        /// collection the first call returns 0 and the second returns 1. The sibling Append methods
        /// work the same way.
        /// </summary>
        public int Append(string name, AeccUiMgd.ExportSaveFormat dwgVersion)
        {
            int retIndex = Count;

            ComboBoxItemDwgVersion item = new ComboBoxItemDwgVersion
            {
                Name = name,
                Value = dwgVersion,
            };
            Add(item);

            return retIndex;
        }
    }

    public class ComboBoxItemExportFeatureLineType
    {
        public ViewModelEnum.ExportFeatureLineType Value { get; set; }
        public string Name { get; set; }
    }
    public class ItemsSourceExportFeatureLineType : ObservableCollection<ComboBoxItemExportFeatureLineType>
    {
        public int Append(string name, ViewModelEnum.ExportFeatureLineType exportFeatureLineType)
        {
            int retIndex = Count;

            ComboBoxItemExportFeatureLineType item = new ComboBoxItemExportFeatureLineType
            {
                Name = name,
                Value = exportFeatureLineType,
            };
            Add(item);

            return retIndex;
        }
    }

    public class ComboBoxItemDgnVersion
    {
        public ViewModelEnum.DgnVersion Value { get; set; }
        public string Name { get; set; }
    }
    public class ItemsSourceDgnVersion : ObservableCollection<ComboBoxItemDgnVersion>
    {
        public int Append(string name, ViewModelEnum.DgnVersion dgnVersion)
        {
            int retIndex = Count;

            ComboBoxItemDgnVersion item = new ComboBoxItemDgnVersion
            {
                Name = name,
                Value = dgnVersion,
            };
            Add(item);

            return retIndex;
        }
    }

    public class ComboBoxItemDgnConversionUnits
    {
        public ViewModelEnum.DgnConversionUnits Value { get; set; }
        public string Name { get; set; }
    }
    public class ItemsSourceDgnConversionUnits : ObservableCollection<ComboBoxItemDgnConversionUnits>
    {
        public int Append(string name, ViewModelEnum.DgnConversionUnits dgnConversionUnits)
        {
            int retIndex = Count;

            ComboBoxItemDgnConversionUnits item = new ComboBoxItemDgnConversionUnits
            {
                Name = name,
                Value = dgnConversionUnits,
            };
            Add(item);

            return retIndex;
        }
    }

    public class ComboBoxItemDgnMappingSetup
    {
        /// <summary>
        /// A string rather than an enum, because the setup names are read from an ini file by
        /// ExportSettingsViewModel and the name itself serves as the value.
        /// </summary>
        public string Value { get; set; }
        public string Name { get; set; }
    }
    public class ItemsSourceDgnMappingSetup : ObservableCollection<ComboBoxItemDgnMappingSetup>
    {
        /// <summary>
        /// Takes only a name and stores it in both Name and Value, so selecting by value is the
        /// same as selecting by the displayed name; a duplicate name adds a duplicate entry.
        /// </summary>
        public int Append(string name)
        {
            int retIndex = Count;

            ComboBoxItemDgnMappingSetup item = new ComboBoxItemDgnMappingSetup
            {
                Name = name,
                Value = name,
            };
            Add(item);

            return retIndex;
        }
    }

    public class ComboBoxItemDgnAutoCADColorBook
    {
        public ViewModelEnum.AcadColorBookRemapOption Value { get; set; }
        public string Name { get; set; }
    }
    public class ItemsSourceDgnAutoCADColorBook : ObservableCollection<ComboBoxItemDgnAutoCADColorBook>
    {
        public int Append(string name, ViewModelEnum.AcadColorBookRemapOption dgnAutoCADColorBook)
        {
            int retIndex = Count;

            ComboBoxItemDgnAutoCADColorBook item = new ComboBoxItemDgnAutoCADColorBook
            {
                Name = name,
                Value = dgnAutoCADColorBook,
            };            
            Add(item);

            return retIndex;
        }
    }
}
