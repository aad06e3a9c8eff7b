// Stand-in of the civil collection of the assemblies applied in a corridor region, one a station.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Exception = Autodesk.AutoCAD.Runtime.Exception;
using ErrorStatus = Autodesk.AutoCAD.Runtime.ErrorStatus;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class AppliedAssemblyCollection : ReadOnlyCollection<AppliedAssembly>
    {
        internal AppliedAssemblyCollection(IList<AppliedAssembly> applied) : base(applied) { }

        /// <summary>The assembly applied at the station; throws where none is applied.</summary>
        public AppliedAssembly GetItemAt(double station) =>
            this.FirstOrDefault(a => Math.Abs(a.Station - station) < 1e-6)
            ?? throw new Exception(ErrorStatus.InvalidInput, "No assembly is applied at station " + station + ".");
    }
}
