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
            HostSession.Run(null);
            return site;
        }

        private static ExportViewModel Export(string site, ViewModelEnum.ExportFileType type)
        {
            var model = new ExportViewModel { SelectedExportFileType = type };
            model.AddDrawing(site);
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
            Assert.Empty(model.Elements("CogoPoint"));
            var layout = XDocument.Load(Path.Combine(Path.GetDirectoryName(site), "site-Layout1.dwg")).Root;
            Assert.Equal(new[] { "100,50,0", "297,0,0" }, layout.Elements("Line").Select(l => (string)l.Attribute("EndPoint")).OrderBy(s => s));
            Assert.Equal("Exported 2 of 2 files", ExportViewModel.PregressInfo.Info2);
            Assert.Equal(0, ExportViewModel.PregressInfo.ExportFailedFileListCount);
            Assert.Equal(1, Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.Count);
        }

        [Fact]
        public void ExportsToDgnThroughTalneZo()
        {
            var site = Site();
            Export(site, ViewModelEnum.ExportFileType.ExDgn);

            foreach (var layout in new[] { "Model", "Layout1" })
            {
                var dgn = XDocument.Load(Path.Combine(Path.GetDirectoryName(site), "site-" + layout + ".dgn")).Root;
                Assert.Equal("V8", (string)dgn.Attribute("Format"));
                Assert.Equal("Roads", (string)dgn.Attribute("WorkSet"));
                Assert.EndsWith("site-" + layout + ".dwg", (string)dgn.Attribute("Source"));
                Assert.Contains(dgn.Elements("Line"), l => (string)l.Attribute("EndPoint") == "100,50,0");
            }
            Assert.Equal(0, ExportViewModel.PregressInfo.ExportFailedFileListCount);
        }

        [Fact]
        public void AMissingDrawingIsReportedAsFailed()
        {
            var site = Site();
            var model = new ExportViewModel();
            model.AddDrawing(site);
            File.Delete(site);
            model.ExportCommand.Execute(null);

            Assert.Equal(2, ExportViewModel.PregressInfo.ExportFailedFileListCount);
            Assert.Contains(Path.Combine(Path.GetDirectoryName(site), "site-Layout1.dwg"), ExportViewModel.PregressInfo.ExportFailedFileList);
            Assert.Equal("Failed files: 2", ExportViewModel.PregressInfo.Info3);
        }

        [Fact]
        public void LayoutChecksAreTriState()
        {
            var model = new ExportViewModel();
            model.AddDrawing(Site());
            var drawing = model.ExportLayoutsForBind.ExportLayouts.Single();
            Assert.Equal(2, model.GetTotalOutputFileNum());

            drawing.Children[1].IsChecked = false;
            Assert.Null(drawing.IsChecked);
            Assert.Equal(1, model.GetTotalOutputFileNum());
            drawing.Children[0].IsChecked = false;
            Assert.False(drawing.IsChecked);
            Assert.Equal(0, model.GetTotalOutputFileNum());
            drawing.IsChecked = true;
            Assert.True(drawing.Children.All(c => c.IsChecked == true));

            model.ShowLayouts = false;
            Assert.Equal(new[] { "Model" }, model.ExportLayoutsForBind.ExportLayouts.Single().Children.Select(c => c.DisplayName));
            Assert.Equal(1, model.GetTotalOutputFileNum());
        }

        [Fact]
        public void SettingsRoundTrip()
        {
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
                Assert.Equal(new[] { "DWG", "DGN" }, loaded.ItemsExportFileType.Select(i => i.Name));
            }
            finally
            {
                settings.Reset();
            }
        }
    }
}
