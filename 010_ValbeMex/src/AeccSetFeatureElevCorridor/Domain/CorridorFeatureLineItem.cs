/*
 * Picks, from a corridor feature line, the vertex nearest to a reference point and stores it as
 * this item's inherited base point. The item wraps the corridor feature line together with an
 * optional code name. GetClosestPoint is the only method that reads the wrapped line, so
 * pCorridorFeatureLine must be set before it is called.
 */
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Autodesk.CS.AutoCAD.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AeccSetFeatureElevCorridor.Domain
{
    public class CorridorFeatureLineItem : BaseCivilItem
    {
        public CorridorFeatureLine pCorridorFeatureLine { get; set; }
        public string pCode { get; set; }

        public CorridorFeatureLineItem() : base() { }

        public CorridorFeatureLineItem(CorridorFeatureLine cfl, string sCode = null)
        {
            pCode = sCode;
            pCorridorFeatureLine = cfl;
        }

        public bool GetClosestPoint(Point3d p3dRef)
        {
            bool res = false;

            try
            {
                // Keying by distance makes the first key the smallest. A point whose distance
                // equals one already stored makes Add throw, the throw is swallowed and the
                // earlier point wins: distances 5.0, 2.0, 2.0 keep keys 2.0 and 5.0 and return the
                // first point at 2.0.
                SortedDictionary<double, Point3d> pntDictCorridorFtLn = new SortedDictionary<double, Point3d>();

                foreach (FeatureLinePoint flPnt in pCorridorFeatureLine.FeatureLinePoints)
                {
                    double dDistance = AcGeom.Distance2D(flPnt.XYZ, p3dRef);

                    try
                    {
                        pntDictCorridorFtLn.Add(dDistance, flPnt.XYZ);
                    }
                    catch
                    {

                    }
                }

                if (pntDictCorridorFtLn.Count > 0)
                {
                    res = true;
                    double[] keys = pntDictCorridorFtLn.Keys.ToArray<double>();
                    this.pBasePoint = pntDictCorridorFtLn[keys[0]];
                }
            }
            catch (Exception ex)
            {
                res = false;
                Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowAlertDialog(ex.ToString());
            }

            return res;
        }
    }
}
