using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.AeccExportToDwgDgn.Source;

namespace Autodesk.Civil.AeccExportToDwgDgn.ViewModel
{
    /// <summary>
    /// The export window's data: the export settings, the drawings with their layouts (checked to
    /// export), the xref option and the command that exports them. The files of a drawing go to its
    /// own folder, named after the drawing and the layout.
    /// </summary>
    public class ExportViewModel : ExportSettingsViewModel
    {
        /// <summary>The progress of the running export, shown by the progress window.</summary>
        public static ProgressViewModel PregressInfo { get; } = new ProgressViewModel();

        /// <summary>The temporary drawings that the export opened, to be closed.</summary>
        public static List<string> DocsShouldBeClosed { get; } = new List<string>();

        private readonly List<ExportTreeViewItem> _drawings = new List<ExportTreeViewItem>();

        public ExportViewModel()
        {
            ExportCommand = new ExportCommand(this);
        }

        public ExportCommand ExportCommand { get; }

        public bool CanceledByUser => PregressInfo.CanceledByUser;

        private ViewModelEnum.XREFOption _selectedXrefOption;
        public ViewModelEnum.XREFOption SelectedXrefOption
        {
            get { return _selectedXrefOption; }
            set { _selectedXrefOption = value; NotifyPropertyChanged("SelectedXrefOption"); }
        }

        private bool _showLayouts = true;
        /// <summary>Shows the paper layouts of each drawing beside its model space; hidden layouts are not exported.</summary>
        public bool ShowLayouts
        {
            get { return _showLayouts; }
            set { _showLayouts = value; RefreshExportLayouts(); NotifyPropertyChanged("ShowLayouts"); }
        }

        /// <summary>The drawings and layouts as the tree shows them.</summary>
        public ExportLayoutsViewModel ExportLayoutsForBind { get; private set; }

        /// <summary>Adds a drawing with its model space and its paper layouts, all checked.</summary>
        public void AddDrawing(string dwgFile)
        {
            Database db = Utils.GetDbByReadDwgFile(dwgFile);
            if (db == null)
            {
                return;
            }
            var drawing = new ExportTreeViewItem(dwgFile, Path.GetFileNameWithoutExtension(dwgFile), Path.GetDirectoryName(dwgFile));
            drawing.Children.Add(new ExportTreeViewItem(Layout.ModelName, Layout.ModelName, drawing.SourceLocation));
            using (Transaction trans = db.TransactionManager.StartTransaction())
            {
                var layouts = new List<Layout>();
                BlockTable bt = (BlockTable)trans.GetObject(db.BlockTableId, OpenMode.ForRead);
                foreach (ObjectId btrId in bt)
                {
                    BlockTableRecord btr = (BlockTableRecord)trans.GetObject(btrId, OpenMode.ForRead);
                    if (btr.IsLayout && !btr.LayoutId.IsNull && btrId != db.CurrentSpaceId)
                    {
                        layouts.Add((Layout)trans.GetObject(btr.LayoutId, OpenMode.ForRead));
                    }
                }
                foreach (Layout layout in layouts.OrderBy(l => l.TabOrder))
                {
                    drawing.Children.Add(new ExportTreeViewItem(layout.LayoutName, layout.LayoutName, drawing.SourceLocation) { IsModelSpace = false });
                }
                trans.Commit();
            }
            db.Dispose();
            _drawings.Add(drawing);
            RefreshExportLayouts();
        }

        private void RefreshExportLayouts()
        {
            var items = _drawings.Select(d => new ExportTreeViewItem(d, ShowLayouts)).ToList();
            items.ForEach(i => i.SetParentForChildren());
            ExportLayoutsForBind = new ExportLayoutsViewModel { ExportLayouts = items };
            NotifyPropertyChanged("ExportLayoutsForBind");
        }

        /// <summary>The number of files to write: the checked layouts of the drawings shown.</summary>
        public int GetTotalOutputFileNum()
        {
            if (ExportLayoutsForBind == null)
            {
                return 0;
            }
            return ExportLayoutsForBind.ExportLayouts.Where(d => d.IsChecked != false).Sum(d => d.Children.Count(c => c.IsChecked == true));
        }

        public string GetDetinationDwgFileName(string dwgFile, string layoutName) => GetDestinationFileName(dwgFile, layoutName, ".dwg");

        public string GetDetinationDgnFileName(string dwgFile, string layoutName) => GetDestinationFileName(dwgFile, layoutName, ".dgn");

        /// <summary>The drawing's folder, the drawing's name and the layout's: C:\a\site.dwg, Layout1 → C:\a\site-Layout1.dwg.</summary>
        private static string GetDestinationFileName(string dwgFile, string layoutName, string extension)
        {
            return Path.Combine(Path.GetDirectoryName(dwgFile), Path.GetFileNameWithoutExtension(dwgFile) + "-" + layoutName + extension);
        }
    }
}
