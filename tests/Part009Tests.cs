/*
 * Tests the export view model, which writes each layout of a drawing to its own DWG, or to DGN
 * through TalneZo, next to the source. Site copies export-site.xml into a folder of its own and
 * runs the host once with no drawing, so that the application exists in this process. The export
 * progress and failure counts are read from the static PregressInfo right after each export, since
 * all tests share it.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Autodesk.Civil.AeccExportToDwgDgn.Properties;
using Autodesk.Civil.AeccExportToDwgDgn.ViewModel;
using Xunit;

namespace Tests
{
    public class Part009Tests
    {
        /// <summary>A drawing (Model with a line and a COGO point, Layout1 with a line) in a folder of its own, the host started.</summary>
        private static string Site()
        {
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            var site = Path.Combine(folder, "site.dwg");
            File.Copy(HostSession.Data("export-site.xml"), site);
            // Running with no drawing starts the host in this process without opening a document.
            HostSession.Run(null);
            return site;
        }

        private static ExportViewModel Export(string site, ViewModelEnum.ExportFileType type)
        {
            var model = new ExportViewModel { SelectedExportFileType = type };
            model.AddDrawing(site);
            // The tests read results right after Execute returns, so the export finishes within
            // this call.
            model.ExportCommand.Execute(null);
            return model;
        }

        [Fact]
        public void ExportsEachLayoutToADwgOfItsOwn()
        {
            var site = Site();
            Export(site, ViewModelEnum.ExportFileType.ExAutoCAD);

            // The stand-in keeps the civil objects when it converts; the export then removes them.
            var model = XDocument.Load(Path.Combine(Path.GetDirectoryName(site), "site-Model.dwg")).Root;
            Assert.Contains(model.Elements("Line"), l => (string)l.Attribute("EndPoint") == "100,50,0");
            // The line is kept but the COGO point is gone, so the export removed the civil
            // objects.
            Assert.Empty(model.Elements("CogoPoint"));
            var layout = XDocument.Load(Path.Combine(Path.GetDirectoryName(site), "site-Layout1.dwg")).Root;
            Assert.Equal(new[] { "100,50,0", "297,0,0" }, layout.Elements("Line").Select(l => (string)l.Attribute("EndPoint")).OrderBy(s => s));
            // Two files, one for each layout, with none failed.
            Assert.Equal("Exported 2 of 2 files", ExportViewModel.PregressInfo.Info2);
            Assert.Equal(0, ExportViewModel.PregressInfo.ExportFailedFileListCount);
            // After the export only one document is open.
            Assert.Equal(1, Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.Count);
        }

        [Fact]
        public void TheCheckedLayoutsExportToDgnThroughTalneZoAsTheExportButtonDoes()
        {
            // The export window (WPF, which does not run here) over its view model: a drawing added, layouts checked, DGN chosen.
            var site = Site();
            var model = new ExportViewModel();
            model.AddDrawing(site);
            model.ShowLayouts = false;
            // With ShowLayouts false, the only drawing node lists just its Model layout.
            var drawing = model.ExportLayoutsForBind.ExportLayouts.Single();
            // Hidden layouts are left out; the drawing's check follows its layouts' (none, some) and sets them all.
            Assert.Equal(new[] { "Model" }, drawing.Children.Select(c => c.DisplayName));
            model.ShowLayouts = true;
            // The tree is rebuilt when ShowLayouts changes, so the drawing node is fetched again.
            drawing = model.ExportLayoutsForBind.ExportLayouts.Single();
            drawing.IsChecked = false;
            Assert.All(drawing.Children, c => Assert.False(c.IsChecked));
            drawing.Children.Single(c => c.DisplayName == "Layout1").IsChecked = true;
            // One of two layouts checked leaves the drawing's check as null, neither true nor
            // false.
            Assert.Null(drawing.IsChecked);
            model.SelectedExportFileType = ViewModelEnum.ExportFileType.ExDgn;

            // As the window's Export button: the settings saved, then the export with the progress shown.
            model.SaveSettings(Settings.Default);
            // CanceledByUser is static and is cleared so that no earlier run can stop this export.
            ExportViewModel.PregressInfo.CanceledByUser = false;
            model.ExportCommand.Execute(null);
            ExportViewModel.PregressInfo.CloseProgressWindow();

            var dgn = XDocument.Load(Path.Combine(Path.GetDirectoryName(site), "site-Layout1.dgn")).Root;
            Assert.Equal("V8", (string)dgn.Attribute("Format"));
            Assert.Equal("Roads", (string)dgn.Attribute("WorkSet"));
            // The DGN is converted from the layout's intermediate DWG, not from the source
            // drawing.
            Assert.EndsWith("site-Layout1.dwg", (string)dgn.Attribute("Source"));
            Assert.Equal(new[] { "100,50,0", "297,0,0" }, dgn.Elements("Line").Select(l => (string)l.Attribute("EndPoint")).OrderBy(e => e));
            // Model was unchecked, so it has no DGN.
            Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(site), "site-Model.dgn")));
            Assert.Equal("Exported 1 of 1 files", ExportViewModel.PregressInfo.Info2);
            Assert.Equal(0, ExportViewModel.PregressInfo.ExportFailedFileListCount);
        }

        [Fact]
        public void ADgnExportConvertsTheDrawingNotAnOldDwgOfTheSameName()
        {
            var site = Site();
            // An empty DWG already sits at the intermediate file's name; the DGN must still show
            // the drawing's line.
            File.WriteAllText(Path.Combine(Path.GetDirectoryName(site), "site-Model.dwg"), "<Drawing />");
            Export(site, ViewModelEnum.ExportFileType.ExDgn);

            var dgn = XDocument.Load(Path.Combine(Path.GetDirectoryName(site), "site-Model.dgn")).Root;
            Assert.Contains(dgn.Elements("Line"), l => (string)l.Attribute("EndPoint") == "100,50,0");
        }

        [Fact]
        public void AMissingDrawingIsReportedAsFailed()
        {
            var site = Site();
            var model = new ExportViewModel();
            model.AddDrawing(site);
            // The drawing is deleted after it is added, so its two layouts both fail at export
            // time.
            File.Delete(site);
            model.ExportCommand.Execute(null);

            Assert.Equal(2, ExportViewModel.PregressInfo.ExportFailedFileListCount);
            Assert.Contains(Path.Combine(Path.GetDirectoryName(site), "site-Layout1.dwg"), ExportViewModel.PregressInfo.ExportFailedFileList);
            Assert.Equal("Failed files: 2", ExportViewModel.PregressInfo.Info3);
        }

        [Fact]
        public void SettingsRoundTrip()
        {
            // A separate Settings instance, reset in finally so that later tests see its defaults.
            var settings = new Settings();
            try
            {
                var saved = new ExportSettingsViewModel
                {
                    SelectedDgnVersion = ViewModelEnum.DgnVersion.V7,
                    SeedFile = "/seed.dgn",
                    SelectedDwgVersion = (Autodesk.Civil.AeccUiMgd.ExportSaveFormat)27,
                    SelectedExportFeatureLineType = ViewModelEnum.ExportFeatureLineType.ExportAs2D,
                    LabelBackgroudScaleFactor = -1,
                };
                saved.SaveSettings(settings);
                var loaded = new ExportSettingsViewModel();
                loaded.LoadSettings(settings);

                Assert.Equal(ViewModelEnum.DgnVersion.V7, loaded.SelectedDgnVersion);
                Assert.Equal("/seed.dgn", loaded.SeedFile);
                Assert.Equal(27, (int)loaded.SelectedDwgVersion);
                Assert.Equal(ViewModelEnum.ExportFeatureLineType.ExportAs2D, loaded.SelectedExportFeatureLineType);
                Assert.Equal(1.25, loaded.LabelBackgroudScaleFactor);
                // The loaded view model lists the two export types, DWG then DGN.
                Assert.Equal(new[] { "DWG", "DGN" }, loaded.ItemsExportFileType.Select(i => i.Name));
            }
            finally
            {
                settings.Reset();
            }
        }
    }
}
