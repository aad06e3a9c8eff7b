// Stand-in of the CAD host's COM interop: a survey database (project) with its settings, kept in
// the drawing: <AeccSurveyProject Name=".." Path="folder" Current="True" AngleUnit=".." DistanceUnit=".." />.
// Its Path is the project's folder (relative paths are taken from the drawing file's folder).
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Autodesk.AECC.Interop.Survey
{
    public partial interface IAeccSurveyProject
    {
        string Name { get; }
        string Path { get; }
        string ProjectGUID { get; }
        double SurveyNullValue { get; }
        IAeccSurveyNetworks Networks { get; }
        IAeccSurveyFigures Figures { get; }
        AeccSurveyPoint GetPointByNumber(int number);
        object GetPointNumbers();
        void DeletePointByNumber(int number);
        IAeccSurveyProjectSettings GetProjectSettings();
        IAeccSurveyUserDefinedXPropertyDefinitions GetUserDefinedXPropertyDefinitions(AeccSurveyFeatureType featureType);
        IAeccSurveyLandXMLXPropertyDefinitions GetLandXMLXPropertyDefinitionsRoot(AeccSurveyFeatureType featureType);
        void Open();
        void Close();
    }

    public partial interface IAeccSurveyProjects : IAeccSurveyItems<IAeccSurveyProject>
    {
        string GetWorkingFolder();
        void SetWorkingFolder(string path);
    }

    public partial interface IAeccSurveyProjectSettings
    {
        AeccSurveyAngleUnit AngleUnit { get; }
        AeccSurveyDistanceUnit DistanceUnit { get; }
        AeccSurveyDirectionUnitType DirectionUnit { get; }
        AeccSurveyTemperatureUnitType TemperatureUnit { get; }
        AeccSurveyPressureUnitType PressureUnit { get; }
        int CoordinatePrecision { get; }
        int DistancePrecision { get; }
        string Zone { get; }
        double ConvertMetricToUi(double value);
        double ConvertUiToMetric(double value);
        void ConvertEastingNorthingToLongitudeLatitude(double easting, double northing, out double longitude, out double latitude);
    }

    public partial class AeccSurveyProject : AeccSurveyObject, IAeccSurveyProject
    {
        private string path = "";
        public string Name { get; set; } = "";
        public string Path
        {
            get
            {
                var folder = Database == null || string.IsNullOrEmpty(Database.Filename) ? "" : System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(Database.Filename));
                return string.IsNullOrEmpty(path) ? path : System.IO.Path.GetFullPath(System.IO.Path.Combine(folder, path));
            }
            set { path = value; }
        }
        public string ProjectGUID { get; set; } = Guid.NewGuid().ToString("B").ToUpperInvariant();
        /// <summary>Whether this is the survey database that is open.</summary>
        public bool Current { get; set; }
        public double SurveyNullValue => -1e+20;

        // The database settings.
        public AeccSurveyAngleUnit AngleUnit { get; set; } = AeccSurveyAngleUnit.aeccSurveyAngleUnitDegreeDMS;
        public AeccSurveyDistanceUnit DistanceUnit { get; set; } = AeccSurveyDistanceUnit.aeccSurveyDistanceUnitMeters;
        public AeccSurveyDirectionUnitType DirectionUnit { get; set; } = AeccSurveyDirectionUnitType.aecc_surv_diru_NAZM;
        public AeccSurveyTemperatureUnitType TemperatureUnit { get; set; } = AeccSurveyTemperatureUnitType.aecc_surv_tmpu_C;
        public AeccSurveyPressureUnitType PressureUnit { get; set; } = AeccSurveyPressureUnitType.aecc_surv_pru_MBAR;
        public int CoordinatePrecision { get; set; } = 4;
        public int DistancePrecision { get; set; } = 3;
        public string Zone { get; set; } = "";

        public IAeccSurveyNetworks Networks => new AeccSurveyNetworks(Children<AeccSurveyNetwork>());
        public IAeccSurveyFigures Figures => new AeccSurveyFigures(Children<AeccSurveyFigure>());

        internal System.Collections.Generic.IEnumerable<AeccSurveyPoint> Points =>
            Children<AeccSurveyNetwork>().SelectMany(n => n.Points);

        public AeccSurveyPoint GetPointByNumber(int number)
        {
            var p = Points.FirstOrDefault(x => x.PointNumber == number);
            if (p == null) throw new ArgumentException("No survey point numbered " + number + ".");
            return p;
        }

        public object GetPointNumbers() => Children<AeccSurveyNetwork>().SelectMany(n => n.PointNumbers).Distinct().OrderBy(n => n).Select(n => (int)n).ToArray();

        public void DeletePointByNumber(int number)
        {
            foreach (var p in Points.Where(x => x.PointNumber == number).ToList()) p.Erase();
        }

        public IAeccSurveyProjectSettings GetProjectSettings() => new AeccSurveyProjectSettings(this);

        public IAeccSurveyUserDefinedXPropertyDefinitions GetUserDefinedXPropertyDefinitions(AeccSurveyFeatureType featureType) =>
            new AeccSurveyUserDefinedXPropertyDefinitions(Children<AeccSurveyXPropertyDefinition>().Where(d => !d.LandXml && d.FeatureType == featureType));

        public IAeccSurveyLandXMLXPropertyDefinitions GetLandXMLXPropertyDefinitionsRoot(AeccSurveyFeatureType featureType) =>
            new AeccSurveyLandXMLXPropertyDefinitions(Children<AeccSurveyXPropertyDefinition>().Where(d => d.LandXml && d.FeatureType == featureType));

        /// <summary>Opens this survey database: it becomes the current one of the drawing.</summary>
        public void Open()
        {
            // Opening here only clears the Current flag on every survey project of the drawing and
            // sets it on this one, so no survey database file is read from the project's folder,
            // unlike the host, which opens the survey database itself.
            foreach (var p in Database.ObjectsOf<AeccSurveyProject>()) p.Current = false;
            Current = true;
        }

        public void Close() => Current = false;
    }

    public class AeccSurveyProjects : AeccSurveyItems<AeccSurveyProject, IAeccSurveyProject>, IAeccSurveyProjects
    {
        /// <summary>The folder that holds the survey databases (the drawing file's folder unless set).</summary>
        private static string workingFolder;
        private readonly Autodesk.AutoCAD.DatabaseServices.Database database;
        internal AeccSurveyProjects(Autodesk.AutoCAD.DatabaseServices.Database database) : base(database.ObjectsOf<AeccSurveyProject>(), p => p.Name) { this.database = database; }
        public string GetWorkingFolder() => workingFolder ?? System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(database.Filename));
        public void SetWorkingFolder(string path) => workingFolder = path;
    }

    /// <summary>The settings of a survey database, read from its project; distances convert between meters and its distance unit.</summary>
    public class AeccSurveyProjectSettings : IAeccSurveyProjectSettings
    {
        private readonly AeccSurveyProject project;
        internal AeccSurveyProjectSettings(AeccSurveyProject project) { this.project = project; }
        public AeccSurveyAngleUnit AngleUnit => project.AngleUnit;
        public AeccSurveyDistanceUnit DistanceUnit => project.DistanceUnit;
        public AeccSurveyDirectionUnitType DirectionUnit => project.DirectionUnit;
        public AeccSurveyTemperatureUnitType TemperatureUnit => project.TemperatureUnit;
        public AeccSurveyPressureUnitType PressureUnit => project.PressureUnit;
        public int CoordinatePrecision => project.CoordinatePrecision;
        public int DistancePrecision => project.DistancePrecision;
        public string Zone => project.Zone;

        /// <summary>Meters in one distance unit of the database.</summary>
        private double Meters =>
            project.DistanceUnit == AeccSurveyDistanceUnit.aeccSurveyDistanceUnitFeet ? 0.3048 :
            project.DistanceUnit == AeccSurveyDistanceUnit.aeccSurveyDistanceUnitSurveyFeet ? 1200.0 / 3937.0 : 1.0;

        public double ConvertMetricToUi(double value) => value / Meters;
        public double ConvertUiToMetric(double value) => value * Meters;

        /// <summary>Needs the coordinate system of the zone, which only the real host has: the stand-in reports that it cannot convert.</summary>
        public void ConvertEastingNorthingToLongitudeLatitude(double easting, double northing, out double longitude, out double latitude) =>
            throw new NotSupportedException("The coordinate zone " + project.Zone + " cannot be converted by the stand-in.");
    }
}
