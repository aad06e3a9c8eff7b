/*
 * Captures one station of a rehab report region: the applied assembly there and its applied
 * subassemblies, the target surface, the baseline alignment and profile, and the profile elevation
 * at that station. Everything is set once in the constructor and exposed read-only. Other code can
 * then resolve plan positions, ground heights and baseline-relative elevations from this one
 * object.
 */
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.AeccRehabReports.ViewModel
{
    public class AeccRegionStationData
    {
        private Surface _targetSurface;
        private Alignment _baselineAlignment;
        private Profile _baselineProfile;
        private RehabReportRegion _regionData;
        private AppliedAssembly _appliedAssembly;
        private AppliedSubassemblyCollection _appliedSubassemblies;

        public RehabReportRegion RegionData { get { return _regionData; } }

        public AppliedAssembly AppliedAssembly { get { return _appliedAssembly; } }

        public AppliedSubassemblyCollection AppliedSubassemblies { get { return _appliedSubassemblies; } }

        public Surface TargetSurface { get { return _targetSurface; } }

        public Alignment BaselineAlignment { get { return _baselineAlignment; } }

        public Profile BaselineProfile { get { return _baselineProfile; } }

        private double _station;
        public double Station {
            get { return this._station; }
        }

        private double _baselineElevation;
        public double BaselineElevation {
            get { return _baselineElevation; }
        }

        public AeccRegionStationData(double station, RehabReportRegion reportRegion, Surface targetSurface, Alignment baselineAlignment, Profile baselineProfile)
        {
            _station = station;
            _regionData = reportRegion;
            // The region's applied assembly at this station supplies the subassemblies, so
            // reportRegion is dereferenced here and must not be null.
            _appliedAssembly = _regionData.RegionAppliedAssemblies.GetItemAt(station);
            _appliedSubassemblies = _appliedAssembly.GetAppliedSubassemblies();
          
            _targetSurface = targetSurface;
            _baselineAlignment = baselineAlignment;
            _baselineProfile = baselineProfile;
            // The profile elevation is read only when a profile exists and the station lies
            // between its start and end stations. Otherwise BaselineElevation stays 0, and code
            // that subtracts it works with absolute heights instead of baseline-relative ones.
            if (BaselineProfile != null && station.GreaterEqualThan(BaselineProfile.StartingStation) && BaselineProfile.EndingStation.GreaterEqualThan(station))
            {
                _baselineElevation = BaselineProfile.ElevationAt(station);
            }
        }
    }
}
