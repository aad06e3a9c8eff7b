/*
 * Treats a uint as a cogo point number in the active Civil document. It can check that the point
 * exists, and read or write its northing and easting inside a transaction on the active document's
 * database. CogoPoint_GetCogoPoint opens the point through the ObjectId, so it needs the
 * transaction that the get and set methods start before calling it.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Autodesk.Civil.UiCogo
{
    public static class UintExtensionClass
    {
        public static bool CogoPoint_IsValidCogoPointNum(this uint pointNum)
        {
            CivilDocument civilDocument = CivilApplication.ActiveDocument;
            if (civilDocument != null)
            {
                var pointCollection = civilDocument.CogoPoints;
                if (pointCollection != null)
                {
                    // Membership is tested on point numbers, not on object IDs.
                    return pointCollection.Contains(pointNum);
                }
            }
            return false;
        }

        public static bool CogoPoint_SetNorthEast(this uint pointNum, double northing, double easting)
        {
            // Started first so that the GetObject call inside CogoPoint_GetCogoPoint has a top
            // transaction to open the point in.
            using (var trans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                var point = CogoPoint_GetCogoPoint(pointNum);
                if (point == null)
                {
                    // Leaving the using block without a commit disposes the transaction, aborting
                    // it.
                    return false;
                }
                // The point was opened for read, so it is upgraded to write before its coordinates
                // change.
                point.UpgradeOpen();

                point.Northing = northing;
                point.Easting = easting;

                trans.Commit();
            }
            return true;
        }

        public static bool CogoPoint_GetNorthEast(this uint pointNum, ref double northing, ref double easting  )
        {
            using (var trans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                var point = CogoPoint_GetCogoPoint(pointNum);
                if (point == null)
                {
                    // On failure, northing and easting keep the values the caller passed in;
                    // DirectionStringParser checks that the number is valid before calling.
                    return false;
                }

                northing = point.Northing;
                easting = point.Easting;
                trans.Commit();
            }
            return true;
        }

        public static CogoPoint CogoPoint_GetCogoPoint(this uint pointNum)
        {
            // The object is opened in the caller's top transaction, which must be active.
            {
                CivilDocument civilDocument = CivilApplication.ActiveDocument;
                if (civilDocument != null)
                {
                    var pointCollection = civilDocument.CogoPoints;
                    if (pointCollection != null)
                    {
                        // Unknown numbers return null here before any lookup by number is
                        // attempted.
                        if (pointCollection.Contains(pointNum) == false)
                        {
                            return null;
                        }
                        var pointId = pointCollection.GetPointByPointNumber(pointNum);
                        if (pointId.IsValid)
                        {
                            return pointId.GetObject(OpenMode.ForRead) as CogoPoint;
                        }
                    }
                }
            }
            return null;
        }
    }
}
