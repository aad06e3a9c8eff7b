/*
 * Holds the export options the settings dialog binds to: each option has a list of choices and a
 * selected value, and the hand-written setters raise PropertyChanged. The constructor fills the
 * choice lists from resource strings and, for DGN mapping setups, from an ini file, sets fixed
 * defaults, then replaces them with values loaded from Settings.Default. SaveSettings writes the
 * same values back and persists them, so LoadSettings and SaveSettings have to stay in step field
 * by field.
 */
using Autodesk.Civil.AeccUiMgd;
using System.Collections.Generic;

using Autodesk.Civil.AeccExportToDwgDgn.Properties;
using Autodesk.Civil.AeccExportToDwgDgn.Source;

namespace Autodesk.Civil.AeccExportToDwgDgn.ViewModel
{
    using Settings = Autodesk.Civil.AeccExportToDwgDgn.Properties.Settings;

    public class ExportSettingsViewModel: ViewModelBase
    {
        /// <summary>
        /// Each choice list is built and assigned before its selection is set, and every selection
        /// is set by value rather than by index.
        /// </summary>
        public ExportSettingsViewModel()
        {
            // The indexes that Append returns are not used here; selections are kept by value in
            // the Selected properties.
            ItemsSourceExportFileType exportTpye = new ItemsSourceExportFileType();
            exportTpye.Append(Resources.ExportFileTypeDWG, ViewModelEnum.ExportFileType.ExAutoCAD);
            exportTpye.Append(Resources.ExportFileTypeDGN, ViewModelEnum.ExportFileType.ExDgn);
            
            ItemsExportFileType = exportTpye;
            // The export file type is neither loaded nor saved, so every new instance starts on
            // ExAutoCAD.
            SelectedExportFileType = ViewModelEnum.ExportFileType.ExAutoCAD;

            ItemsSourceDgnVersion itemsDgnVersion = new ItemsSourceDgnVersion();
            itemsDgnVersion.Append(Resources.DGNVersionV7, ViewModelEnum.DgnVersion.V7);
            itemsDgnVersion.Append(Resources.DGNVersionV8, ViewModelEnum.DgnVersion.V8);

            ItemsDgnVersion = itemsDgnVersion;
            SelectedDgnVersion = ViewModelEnum.DgnVersion.V8;

            ItemsSourceDgnConversionUnits itemsDgnConversionUnits = new ItemsSourceDgnConversionUnits();
            itemsDgnConversionUnits.Append(Resources.DGNConversionUnitsMaster, ViewModelEnum.DgnConversionUnits.Master);
            itemsDgnConversionUnits.Append(Resources.DGNConversionUnitsSub, ViewModelEnum.DgnConversionUnits.Sub);

            ItemsDgnConversionUnits = itemsDgnConversionUnits;
            SelectedDgnConversionUnits = ViewModelEnum.DgnConversionUnits.Master;

            ItemsSourceDgnMappingSetup dgnMappingSetupItems= new ItemsSourceDgnMappingSetup();
            List<string> dgnMappingSetupNames;
            // Setup names are listed in the order Utils returns them, each one as both display
            // text and value.
            Utils.GetDgnMappingSetupsFromIniFile(out dgnMappingSetupNames, false);
            dgnMappingSetupNames.ForEach(n=>
            {
                dgnMappingSetupItems.Append(n);
            });
            ItemsDgnMappingSetup = dgnMappingSetupItems;
            // The selection is a name, not an index, so it matches an entry only when the list
            // holds an identical string.
            SelectedDgnMappingSetup = Resources.DGNMappingSetupStandard;

            ItemsSourceDgnAutoCADColorBook autocadColorBooks = new ItemsSourceDgnAutoCADColorBook();
            autocadColorBooks.Append(Resources.STRING_USE_ACAD_COLOR_INDEX,
                                     ViewModelEnum.AcadColorBookRemapOption.UseAcadColorIndex);
            autocadColorBooks.Append(Resources.STRING_USE_ACAD_COLOR_BOOK_COLOR,
                                     ViewModelEnum.AcadColorBookRemapOption.UseAcadColorBookColor);
            autocadColorBooks.Append(Resources.STRING_USE_RGB_COLOR,
                                     ViewModelEnum.AcadColorBookRemapOption.UseRgbColor);
            ItemsDgnAutoCADColorBook = autocadColorBooks;
            SelectedDgnAutoCADColorBook = ViewModelEnum.AcadColorBookRemapOption.UseAcadColorIndex;

            ItemsSourceDwgVersion itemsDwgVersion = new ItemsSourceDwgVersion();
            // These give the save format values offered for DWG; the last item is the current file version.
            itemsDwgVersion.Append(Resources.DWGVersion2000, (ExportSaveFormat)23);
            itemsDwgVersion.Append(Resources.DWGVersion2004, (ExportSaveFormat)25);
            itemsDwgVersion.Append(Resources.DWGVersion2007, ExportSaveFormat.Microstation27);
            itemsDwgVersion.Append(Resources.DWGVersion2010, (ExportSaveFormat)29);
            itemsDwgVersion.Append(Resources.DWGVersion2013, (ExportSaveFormat)31);
            itemsDwgVersion.Append(Resources.DWGVersion2018, (ExportSaveFormat)33);
            // The only named member besides Microstation27 among the DWG entries; it is the last
            // of seven, at index 6.
            itemsDwgVersion.Append(Resources.DWGVersionCurrent, ExportSaveFormat.USE_CURRENT_FILE_VERSION);

            ItemsDwgVersion = itemsDwgVersion;
            SelectedDwgVersion = (ExportSaveFormat)33;

            ItemsSourceExportFeatureLineType itemsFeatureLine = new ItemsSourceExportFeatureLineType();
            itemsFeatureLine.Append(Resources.ExportAs3D, ViewModelEnum.ExportFeatureLineType.ExportAs3D);
            itemsFeatureLine.Append(Resources.ExportAs2D, ViewModelEnum.ExportFeatureLineType.ExportAs2D);

            ItemsExportFeatureLineType = itemsFeatureLine;
            SelectedExportFeatureLineType = ViewModelEnum.ExportFeatureLineType.ExportAs3D;

            LabelBackgroudScaleFactor = 1.25; 

            // Runs last, so stored values override every default above except the export file
            // type; the choice lists are left as built.
            LoadSettings(Settings.Default);
        }

        /// <summary>
        /// Copies every persisted option from the given Settings object into the bound properties,
        /// raising PropertyChanged for each.
        /// </summary>
        internal void LoadSettings(Settings settings)
        {
            // Stored integers become enum values again through plain casts, so the numbering must
            // match the int casts in SaveSettings; a stored number is not checked against the
            // entries in the choice lists.
            SelectedDgnVersion = (ViewModelEnum.DgnVersion)settings.DgnFileFormat;
            SelectedDgnConversionUnits = (ViewModelEnum.DgnConversionUnits)settings.DgnConversionUnit;
            SeedFile = settings.DgnSeedFile;
            SelectedDgnMappingSetup = settings.DgnMappingSetup;
            // Settings names differ from property names here: MappingTableFile feeds RemappingFile
            // and AssignByLayerProps feeds ReplaceByLayerPropertiesWithLayerProperties.
            UseRemappingFile = settings.UseMappingTableFile;
            RemappingFile = settings.MappingTableFile;
            DwsFile = settings.DwsFile;
            SelectedDgnAutoCADColorBook = (ViewModelEnum.AcadColorBookRemapOption)settings.AcadColorBookRemapOption;
            ReplaceByLayerPropertiesWithLayerProperties = settings.AssignByLayerProps;
            RemapColorBookToIndexChecked = settings.RemapColorBookToIndexChecked;
            SelectedDwgVersion = (ExportSaveFormat)settings.DwgFileFormat;
            // The feature line type is stored as a bool: true maps to ExportAs3D and false to
            // ExportAs2D.
            SelectedExportFeatureLineType = settings.ExportFeatureLineAs3D ? ViewModelEnum.ExportFeatureLineType.ExportAs3D :
                                                                             ViewModelEnum.ExportFeatureLineType.ExportAs2D;
            // Loaded without the non-negative check that SaveSettings applies.
            LabelBackgroudScaleFactor = settings.LabelBackgroudScaleFactor;
        }
        /// <summary>
        /// Writes each option into the given Settings object and then calls Save, so the next
        /// LoadSettings sees these values.
        /// </summary>
        internal void SaveSettings(Settings settings)
        {
            settings.DgnFileFormat = (int)SelectedDgnVersion;
            settings.DgnConversionUnit = (int)SelectedDgnConversionUnits;
            settings.DgnSeedFile = SeedFile;
            settings.DgnMappingSetup = SelectedDgnMappingSetup;
            settings.UseMappingTableFile = UseRemappingFile;
            settings.MappingTableFile = RemappingFile;
            settings.DwsFile = DwsFile;
            settings.AcadColorBookRemapOption = (int)SelectedDgnAutoCADColorBook;
            settings.AssignByLayerProps = ReplaceByLayerPropertiesWithLayerProperties;
            settings.RemapColorBookToIndexChecked = RemapColorBookToIndexChecked;
            settings.DwgFileFormat = (int)SelectedDwgVersion;
            // Any type other than ExportAs3D is saved as false and reloads as ExportAs2D.
            settings.ExportFeatureLineAs3D = SelectedExportFeatureLineType == ViewModelEnum.ExportFeatureLineType.ExportAs3D;
            // A negative factor is not written, so the stored value survives: with 1.25 stored and
            // a current value of -1, settings keep 1.25. Zero is accepted.
            if (LabelBackgroudScaleFactor >= 0)
            {
                settings.LabelBackgroudScaleFactor = LabelBackgroudScaleFactor;
            }

            // Save persists the whole Settings object, including values this method did not
            // assign.
            settings.Save();
        }


        #region Export File Type

        private ViewModelEnum.ExportFileType _selectedExportFileType;
        public ViewModelEnum.ExportFileType SelectedExportFileType
        {
            get { return _selectedExportFileType; }
            set 
            { 
                // Only this setter skips notification when the value is unchanged; the other
                // hand-written setters raise PropertyChanged on every assignment.
                if(value != _selectedExportFileType)
                {
                    _selectedExportFileType = value;
                    NotifyPropertyChanged("SelectedExportFileType");
                }
            }
        }

        /// <summary>
        /// The list properties declared as auto-properties raise no change notification; they are
        /// assigned once in the constructor.
        /// </summary>
        public ItemsSourceExportFileType ItemsExportFileType { get; set; }

        #endregion

        #region DWG

        /// <summary>
        /// Same value as the constructor default, the sixth of the seven DWG entries.
        /// </summary>
        private ExportSaveFormat _selectedDwgVersion = (ExportSaveFormat)33;
        public ExportSaveFormat SelectedDwgVersion
        {
            get { return _selectedDwgVersion; }
            set
            {
                _selectedDwgVersion = value;
                NotifyPropertyChanged("SelectedDwgVersion");
            }
        }

        /// <summary>
        /// Starts at 1.25 both here and in the constructor; LoadSettings then takes the stored
        /// value.
        /// </summary>
        private double _labelBackgroudScaleFactor = 1.25;
        public double LabelBackgroudScaleFactor
        {
            get { return _labelBackgroudScaleFactor; }
            set
            {
                _labelBackgroudScaleFactor = value;
                NotifyPropertyChanged("LabelBackgroudScaleFactor");
            }
        }

        public ItemsSourceDwgVersion ItemsDwgVersion { get; set; }

        private ViewModelEnum.ExportFeatureLineType _selectedExportFeatureLineType;
        public ViewModelEnum.ExportFeatureLineType SelectedExportFeatureLineType
        {
            get { return _selectedExportFeatureLineType; }
            set
            {
                _selectedExportFeatureLineType = value;
                NotifyPropertyChanged("SelectedExportFeatureLineType");
            }
        }

        public ItemsSourceExportFeatureLineType ItemsExportFeatureLineType { get; set; }

        #endregion

        #region DGN

        private ViewModelEnum.DgnVersion _selectedDgnVersion = ViewModelEnum.DgnVersion.V8;
        public ViewModelEnum.DgnVersion SelectedDgnVersion
        {
            get { return _selectedDgnVersion; }
            set
            {
                _selectedDgnVersion = value;
                NotifyPropertyChanged("SelectedDgnVersion");
            }
        }

        public ItemsSourceDgnVersion ItemsDgnVersion { get; set; }

        private ViewModelEnum.DgnConversionUnits _selectedDgnConversionUnits;
        public ViewModelEnum.DgnConversionUnits SelectedDgnConversionUnits
        {
            get { return _selectedDgnConversionUnits; }
            set
            {
                _selectedDgnConversionUnits = value;
                NotifyPropertyChanged("SelectedDgnConversionUnits");
            }
        }

        public ItemsSourceDgnConversionUnits ItemsDgnConversionUnits { get; set; }

        /// <summary>
        /// Holds a setup name, which matches the Value of an ItemsDgnMappingSetup entry only when
        /// the strings are equal.
        /// </summary>
        public string SelectedDgnMappingSetup
        {
            get { return _selectedDgnMappingSetup; }
            set
            {
                _selectedDgnMappingSetup = value;
                NotifyPropertyChanged("SelectedDgnMappingSetup");
            }
        }

        /// <summary>
        /// Unlike the other list properties, this one notifies on assignment, so a new list of
        /// mapping setups can replace the old one after construction.
        /// </summary>
        private ItemsSourceDgnMappingSetup _itemsDgnMappingSetup;
        public ItemsSourceDgnMappingSetup ItemsDgnMappingSetup
        {
            get
            {
                return _itemsDgnMappingSetup;
            }
            set
            {
                _itemsDgnMappingSetup = value;
                NotifyPropertyChanged("ItemsDgnMappingSetup");
            }
        }

        private ViewModelEnum.AcadColorBookRemapOption _selectedDgnAutoCADColorBook;
        public ViewModelEnum.AcadColorBookRemapOption SelectedDgnAutoCADColorBook
        {
            get { return _selectedDgnAutoCADColorBook; }
            set
            {
                _selectedDgnAutoCADColorBook = value;
                NotifyPropertyChanged("SelectedDgnAutoCADColorBook");
            }
        }

        public ItemsSourceDgnAutoCADColorBook ItemsDgnAutoCADColorBook { get; set; }

        /// <summary>
        /// Backing field for SelectedDgnMappingSetup, kept apart from its property; field
        /// initializers run before the constructor body, so the standard name is set before the
        /// constructor assigns it again.
        /// </summary>
        private string _selectedDgnMappingSetup = Resources.DGNMappingSetupStandard;
        private string _seedFile = string.Empty;
        public string SeedFile
        {
            get { return _seedFile; }
            set
            {
                _seedFile = value;
                NotifyPropertyChanged("SeedFile");
            }
        }

        /// <summary>
        /// Saved as UseMappingTableFile; RemappingFile is loaded and saved whether or not this is
        /// set.
        /// </summary>
        private bool _useRemappingFile;
        public bool UseRemappingFile
        {
            get { return _useRemappingFile; }
            set
            {
                _useRemappingFile = value;
                NotifyPropertyChanged("UseRemappingFile");
            }
        }

        private string _remappingFilePath = string.Empty;
        public string RemappingFile
        {
            get { return _remappingFilePath; }
            set
            {
                _remappingFilePath = value;
                NotifyPropertyChanged("RemappingFile");
            }
        }

        private string _DWSFile = string.Empty;
        public string DwsFile
        {
            get { return _DWSFile; }
            set
            {
                _DWSFile = value;
                NotifyPropertyChanged("DwsFile");
            }
        }

        private bool _replaceByLayerPropertiesWithLayerProperties;
        public bool ReplaceByLayerPropertiesWithLayerProperties
        {
            get { return _replaceByLayerPropertiesWithLayerProperties; }
            set
            {
                _replaceByLayerPropertiesWithLayerProperties = value;
                NotifyPropertyChanged("ReplaceByLayerPropertiesWithLayerProperties");
            }
        }

        private bool _remapColorBookToIndexChecked;
        public bool RemapColorBookToIndexChecked
        {
            get { return _remapColorBookToIndexChecked; }
            set
            {
                _remapColorBookToIndexChecked = value;
                NotifyPropertyChanged("RemapColorBookToIndexChecked");
            }
        }

        #endregion
    }
}
