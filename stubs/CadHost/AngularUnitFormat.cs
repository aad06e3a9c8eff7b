// Stand-in of the CAD host's runtime: the formats of angles in text.

namespace Autodesk.AutoCAD.Runtime
{
    public enum AngularUnitFormat
    {
        Degrees = 0,
        DegreesMinutesSeconds = 1,
        Gradians = 2,
        Radians = 3,
        Surveyor = 4,
        /// <summary>The names that other plug-ins give to decimal degrees and to surveyor's bearings.</summary>
        Decimal = Degrees,
        SurveyQuadrant = Surveyor,
    }
}
