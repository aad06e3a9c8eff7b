/*
 * Static helpers that find, create, renumber and delete Civil 3D COGO points in the active
 * document. They also keep a traverse's polyline and sideshot lines in step with the rows being
 * edited. Each method fetches the active document afresh and works inside its own open-close
 * transaction, locking the document for every call except GetCOGOPointNumAndName, so no state is
 * shared between calls. Text that Utilities.IsPointNumber accepts is treated as a point number,
 * and any other text as a point name. Most failures are caught, written through
 * Utils.WriteDebugLog and turned into a null, ObjectId.Null or false result rather than an
 * exception.
 */
#region Namespaces
using System;
using System.Collections.Generic;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Colors;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using Autodesk.Civil.Settings;
using System.Windows.Forms;
#endregion

namespace IxmeLin
{
    using Autodesk.AutoCAD.Colors;
    using database = Autodesk.AutoCAD.DatabaseServices.Database;
    using DataGridView = System.Windows.Forms.DataGridView;
    using Exception = System.Exception;
    using TransactionManager = Autodesk.AutoCAD.DatabaseServices.TransactionManager;
    using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;


    public class CogoTools
    {
        /// <summary>
        /// Returns the point number and name of the COGO point behind oId. It returns null when the
        /// id is invalid, when the object is not a CogoPoint or when reading it throws. The
        /// transaction is only read from and is disposed without a commit.
        /// </summary>
        internal static Tuple<uint, string> GetCOGOPointNumAndName(ObjectId oId)
        {
            if (oId.IsValid)
            {
                Document doc = Application.DocumentManager.MdiActiveDocument;
                TransactionManager topTransMan = doc.Database.TransactionManager;

                using (Transaction tr = topTransMan.StartOpenCloseTransaction())
                {
                    try
                    {
                        CogoPoint cgPoint = tr.GetObject(oId, OpenMode.ForRead) as CogoPoint;
                        if (cgPoint != null)
                        {
                            return Tuple.Create(cgPoint.PointNumber, cgPoint.PointName);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Utils.WriteDebugLog(ex);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Resolves a point number or name to the id of an existing COGO point, returning
        /// ObjectId.Null when nothing matches. For example "105" is looked up as number 105, while
        /// "A1" is matched by scanning every point's name.
        /// </summary>
        internal static ObjectId GetCOGOPointFromString(string pointName)
        {
            // Text rejected by isNullOrEmpty returns ObjectId.Null before the document is touched.
            if (pointName.isNullOrEmpty())
            {
                return ObjectId.Null;
            }

            ObjectId id = ObjectId.Null;

            CivilDocument civilDoc = CivilApplication.ActiveDocument;
            Document doc = Application.DocumentManager.MdiActiveDocument;
            TransactionManager topTransMan = doc.Database.TransactionManager;

            using (doc.LockDocument())
            {
                using (Transaction tr = topTransMan.StartOpenCloseTransaction())
                {
                    try
                    {
                        // Numeric text uses the collection's number lookup, guarded by Contains,
                        // so a missing number leaves id as ObjectId.Null.
                        if (Utilities.IsPointNumber(pointName))
                        {

                            uint pointNumber = Convert.ToUInt32(pointName);
                            if (civilDoc.CogoPoints.Contains(pointNumber))
                            {
                                id = civilDoc.CogoPoints.GetPointByPointNumber(pointNumber);
                            }
                        }
                        else
                        {
                            // Names are matched by opening every point in turn; string.Equals is
                            // exact and case-sensitive, and the first match ends the loop.
                            ObjectIdCollection pointIds = civilDoc.GetAllPointIds();

                            foreach (ObjectId pointId in pointIds)
                            {
                                CogoPoint cgPoint = tr.GetObject(pointId, OpenMode.ForRead) as CogoPoint;
                                if (string.Equals(pointName,
                                    cgPoint.PointName))
                                {
                                    id = cgPoint.ObjectId;
                                    break;
                                }
                            }
                        }

                    }
                    catch (System.Exception ex)
                    {
                        Utils.WriteDebugLog(ex);
                    }

                    // The commit also runs after a logged exception; this transaction only reads.
                    tr.Commit();
                }
            }
            return id;
        }

        /// <summary>
        /// Writes the easting and northing of the point named or numbered by pointName into pt,
        /// dropping the elevation so Z is always 0. It returns false when the text is empty, no
        /// point matches or the read throws, and pt is then left unchanged.
        /// </summary>
        internal static bool GetPoint3DFromString(string pointName, ref Point3d pt)
        {
            if (pointName.isNullOrEmpty())
            {
                return false;
            }

            // The lookup takes and releases its own lock and transaction; the point is then
            // reopened here in a second transaction to read its coordinates.
            ObjectId id = GetCOGOPointFromString(pointName);

            if (!id.IsValid)
            {
                return false;
            }

            Document doc = Application.DocumentManager.MdiActiveDocument;
            TransactionManager topTransMan = doc.Database.TransactionManager;

            using (doc.LockDocument())
            {
                using (Transaction tr = topTransMan.StartOpenCloseTransaction())
                {
                    try
                    {
                        CogoPoint cgPoint = tr.GetObject(id, OpenMode.ForRead) as CogoPoint;
                        double x = cgPoint.Easting;
                        double y = cgPoint.Northing;

                        pt = new Point3d(x, y, 0);
                        return true;

                    }
                    catch (System.Exception ex)
                    {
                        Utils.WriteDebugLog(ex);
                    }

                    tr.Commit();
                }
            }
            return false;
        }

        /// <summary>
        /// Scans every COGO point for one whose easting and northing both lie within 1e-6 of pt's X
        /// and Y, ignoring elevation. On the first hit it stores that id in ptId and returns true;
        /// otherwise ptId keeps what the caller passed in and the result is false.
        /// </summary>
        internal static bool CheckCOGOPointExisted(Point3d pt, ref ObjectId ptId)
        {
            CivilDocument civilDoc = CivilApplication.ActiveDocument;
            Document doc = Application.DocumentManager.MdiActiveDocument;
            TransactionManager topTransMan = doc.Database.TransactionManager;

            using (doc.LockDocument())
            {
                using (Transaction tr = topTransMan.StartOpenCloseTransaction())
                {
                    try
                    {
                        ObjectIdCollection pointIds = civilDoc.GetAllPointIds();

                        foreach (ObjectId pointId in pointIds)
                        {
                            CogoPoint cgPoint = tr.GetObject(pointId, OpenMode.ForRead) as CogoPoint;
                            // Math.Pow(0.1, 6) is the 1e-6 tolerance, so a point at easting
                            // 100.0000004 matches an X of 100.
                            if (Math.Abs(pt.X - cgPoint.Easting) < Math.Pow(0.1, 6) && Math.Abs(pt.Y - cgPoint.Northing) < Math.Pow(0.1, 6))
                            {
                                ptId = cgPoint.Id;
                                return true;
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Utils.WriteDebugLog(ex);
                    }

                    tr.Commit();
                }
            }
            return false;
        }

        /// <summary>
        /// Places a COGO point at pt and reports the number or name it ended up with through
        /// newPointNumOrName. A point already at the same XY is reused when no identifier is given
        /// or when the identifier matches it. Otherwise a new point is added and numbered after
        /// sLastPointNumOrName, or a point is created or overwritten under sThisPointNumOrName,
        /// depending on Option_Point_Conflict.
        /// </summary>
        internal static ObjectId AddPoint(Point3d pt,
            string sLastPointNumOrName,
            string sThisPointNumOrName, ref string newPointNumOrName,
            string sDescription)
        {
            // Cleared first so the fallback at the end can tell whether any branch chose a label.
            newPointNumOrName = string.Empty;
            CogoPoint cgPoint = null;
            ObjectId ptId = ObjectId.Null;

            CivilDocument civilDoc = CivilApplication.ActiveDocument;
            Document doc = Application.DocumentManager.MdiActiveDocument;
            TransactionManager topTransMan = doc.Database.TransactionManager;
            using (doc.LockDocument())
            {
                using (Transaction tr = topTransMan.StartOpenCloseTransaction())
                {
                    try
                    {

                        // A point already sits at these coordinates. With no requested identifier
                        // its number is returned at once, and with an identifier equal to its name
                        // or number it is returned unchanged. A different identifier falls through
                        // to the branches below.
                        if (CheckCOGOPointExisted(pt, ref ptId))
                        {
                            cgPoint = tr.GetObject(ptId, OpenMode.ForWrite) as CogoPoint;
                            string name = cgPoint.PointName;
                            string number = cgPoint.PointNumber.ToString();
                            string desc = cgPoint.RawDescription;

                            if (sThisPointNumOrName.isNullOrEmpty())
                            {
                                newPointNumOrName = number;
                                return ptId;
                            }
                            else if (sThisPointNumOrName.IsNotNullOrEmpty())
                            {
                                if (name == sThisPointNumOrName || number == sThisPointNumOrName)
                                {
                                    newPointNumOrName = sThisPointNumOrName;
                                    return ptId;
                                }
                            }
                        }


                        if (sThisPointNumOrName.isNullOrEmpty())
                        {
                            // add point without name or number provided, use the last
                            // allow duplicate points
                            ptId = civilDoc.CogoPoints.Add(pt, true);
                            // The new point gets the document's default point style and label
                            // style from the Civil point settings.
                            cgPoint = tr.GetObject(ptId, OpenMode.ForWrite) as CogoPoint;

                            Autodesk.Civil.Settings.SettingsPoint settings = civilDoc.Settings.GetSettings<SettingsPoint>();
                            cgPoint.StyleId = settings.Styles.PointStyleId.Value;
                            cgPoint.LabelStyleId = settings.Styles.PointLabelStyleId.Value;

                            // Without a last identifier the new point keeps the number Civil
                            // assigned it, and the fallback below reports that number.
                            if (!string.IsNullOrEmpty(sLastPointNumOrName))
                            {
                                // For a numeric last identifier, the search starts one above it
                                // and skips occupied numbers. It stops early if it reaches the
                                // number Civil already gave this point, and newPointNumOrName is
                                // later filled by the fallback.
                                if (Utilities.IsPointNumber(sLastPointNumOrName))
                                {
                                    uint iBase = Convert.ToUInt32(sLastPointNumOrName);

                                    // increment until point number is not occupied
                                    ++iBase;
                                    // Example: last "12", with 13 and 14 taken and the new point
                                    // numbered 20, ends the loop at 15, which is then assigned.
                                    while (iBase != cgPoint.PointNumber &&
                                        civilDoc.CogoPoints.Contains(iBase))
                                    {
                                        iBase++;
                                    }
                                    if (iBase != cgPoint.PointNumber)
                                    {
                                        cgPoint.PointNumber = iBase;
                                    }
                                    cgPoint.RecordGraphicsModified(true);
                                }
                                else
                                {
                                    // For a named last identifier, Utilities.IncrementString is
                                    // applied until Utilities.IsPointNameAvailable accepts the
                                    // result. An empty string ends the loop and skips the rename.
                                    string sName = Utilities.IncrementString(sLastPointNumOrName);

                                    while (sName != string.Empty && !Utilities.IsPointNameAvailable(civilDoc.CogoPoints, sName))
                                    {
                                        sName = Utilities.IncrementString(sName);
                                    }

                                    if (!string.IsNullOrEmpty(sName))
                                    {
                                        // A rename that throws is logged and skipped, so the point
                                        // stays and the caller gets its number from the fallback.
                                        try
                                        {
                                            if (cgPoint.PointName != sName)
                                            {
                                                cgPoint.PointName = sName;
                                                newPointNumOrName = cgPoint.PointName;
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            Utils.WriteDebugLog(ex);
                                        }
                                    }
                                }
                            }
                        }
                        else if (sThisPointNumOrName.IsNotNullOrEmpty())
                        {
                            // add point with new coordinates and point number/name
                            ObjectId cgPointId = ObjectId.Null;
                            // Look up any point that already carries the requested number or name.
                            bool bIsNumber = Utilities.IsPointNumber(sThisPointNumOrName);
                            if (bIsNumber)
                            {
                                uint pointNumber = Convert.ToUInt32(sThisPointNumOrName);
                                if (civilDoc.CogoPoints.Contains(pointNumber))
                                {
                                    cgPointId = civilDoc.CogoPoints.GetPointByPointNumber(pointNumber);
                                }
                            }
                            else
                            {
                                // Names are resolved through Utilities.GetObjIdByPointName; a
                                // result that is not valid is treated as no match.
                                CogoPointCollection cogoPoints = CivilApplication.ActiveDocument.CogoPoints;
                                cgPointId = Utilities.GetObjIdByPointName(cogoPoints, sThisPointNumOrName);
                            }

                            // When the option is 0, the description and all three coordinates,
                            // including elevation, are written over the existing point instead of
                            // making a second one.
                            if (cgPointId.IsValid &&
                                Properties.Settings.Default.Option_Point_Conflict == 0)
                            {
                                // if the point exists already, in the settings overwrite as default
                                // update it with new provided value
                                cgPoint = tr.GetObject(cgPointId, OpenMode.ForWrite) as CogoPoint;
                                cgPoint.RawDescription = sDescription;
                                cgPoint.Easting = pt.X;
                                cgPoint.Northing = pt.Y;
                                cgPoint.Elevation = pt.Z;
                                // The reported label follows the form the caller used: number text
                                // for numeric input, otherwise the stored name.
                                if (bIsNumber)
                                {
                                    newPointNumOrName = cgPoint.PointNumber.ToString();
                                }
                                else
                                {
                                    newPointNumOrName = cgPoint.PointName;
                                }
                                cgPoint.RecordGraphicsModified(true);
                            }
                            else
                            {
                                // if the point doesn't exist, create a new one.

                                ptId = civilDoc.CogoPoints.Add(pt, true);
                                // Reached when no point carries the identifier, or when the
                                // conflict option is not 0.
                                cgPoint = tr.GetObject(ptId, OpenMode.ForWrite) as CogoPoint;

                                SettingsPoint settings = civilDoc.Settings.GetSettings<SettingsPoint>();
                                cgPoint.StyleId = settings.Styles.PointStyleId.Value;
                                cgPoint.LabelStyleId = settings.Styles.PointLabelStyleId.Value;

                                // The description is written before any renumbering or renaming.
                                cgPoint.RawDescription = sDescription;
                                if (bIsNumber)
                                {
                                    // user input number
                                    uint pointNumber = Convert.ToUInt32(sThisPointNumOrName);
                                    // Renumber runs only when Civil's assigned number differs from
                                    // the requested one, using
                                    // PointNumberResolveType.ResolveByMovingExisting for a number
                                    // already in use.
                                    if (pointNumber != cgPoint.PointNumber)
                                    {
                                        cgPoint.Renumber(pointNumber, PointNumberResolveType.ResolveByMovingExisting);
                                    }
                                }
                                else if (cgPointId.IsValid) // the point name is used
                                {
                                    // The name is taken, so Utilities.AppendPointName is tried
                                    // with counts 1, 2, 3 and so on until a free name appears;
                                    // count++ in both calls keeps the sequence moving.
                                    int count = 1;
                                    string pointName = Utilities.AppendPointName(sThisPointNumOrName, count++);
                                    while (!Utilities.IsPointNameAvailable(civilDoc.CogoPoints, pointName))
                                    {
                                        pointName = Utilities.AppendPointName(sThisPointNumOrName, count++);
                                    }

                                    if (pointName.IsNotNullOrEmpty())
                                    {
                                        try
                                        {
                                            if (cgPoint.PointName != pointName)
                                            {
                                                cgPoint.PointName = pointName;
                                                newPointNumOrName = cgPoint.PointName;
                                            }
                                        }
                                        catch
                                        { }
                                    }
                                }
                                else
                                {
                                    // The name was found free, so it is set directly.
                                    cgPoint.PointName = sThisPointNumOrName;
                                    newPointNumOrName = cgPoint.PointName;
                                }
                            }
                        }

                        // Any path that made or opened a point but chose no label reports its
                        // number, for example a point added with no last identifier.
                        if (string.IsNullOrEmpty(newPointNumOrName) &&
                            cgPoint != null)
                            newPointNumOrName = cgPoint.PointNumber.ToString();
                    }
                    catch (Exception ex)
                    {
                        Utils.WriteDebugLog(ex);
                    }

                    // The commit also runs after a logged exception, so changes made before the
                    // failure are kept.
                    tr.Commit();
                }
            }

            return ptId;
        }

        /// <summary>
        /// Adds a COGO point at pt with the default styles and no name. It returns the new id and
        /// the number Civil assigned, or null if adding or styling throws.
        /// </summary>
        internal static Tuple<ObjectId, uint> AddPointToLocation(Point3d pt)
        {
            CogoPoint cgPoint;
            uint pointNum = uint.MaxValue;
            ObjectId ptId = ObjectId.Null;

            CivilDocument civilDoc = CivilApplication.ActiveDocument;
            Document doc = Application.DocumentManager.MdiActiveDocument;
            TransactionManager topTransMan = doc.Database.TransactionManager;

            using (doc.LockDocument())
            using (Transaction tr = topTransMan.StartOpenCloseTransaction())
            {
                try
                {
                    ptId = civilDoc.CogoPoints.Add(pt, true);
                    cgPoint = tr.GetObject(ptId, OpenMode.ForWrite) as CogoPoint;

                    Autodesk.Civil.Settings.SettingsPoint settings = civilDoc.Settings.GetSettings<SettingsPoint>();
                    cgPoint.StyleId = settings.Styles.PointStyleId.Value;
                    cgPoint.LabelStyleId = settings.Styles.PointLabelStyleId.Value;
                    pointNum = cgPoint.PointNumber;

                }
                catch (System.Exception ex)
                {
                    Utils.WriteDebugLog(ex);
                    // Returning inside the using blocks disposes the transaction without a commit.
                    return null;
                }
                tr.Commit();
            }
            return Tuple.Create(ptId, pointNum);
        }

        /// <summary>
        /// Moves an existing COGO point to pt's X and Y, leaving its elevation alone, optionally
        /// replaces the description, and relabels it from sName. sName works both ways: empty text
        /// comes back as the current number, numeric text comes back as the number actually
        /// assigned, and any other text is set as the point name.
        /// </summary>
        internal static void EditPoint(ObjectId cgId, Point3d pt, ref string sName, string sDesc)
        {
            CivilDocument civilDoc = CivilApplication.ActiveDocument;
            Document doc = Application.DocumentManager.MdiActiveDocument;
            TransactionManager topTransMan = doc.Database.TransactionManager;
            using (doc.LockDocument())
            {
                using (Transaction tr = topTransMan.StartOpenCloseTransaction())
                {
                    try
                    {
                        // Queues a graphics flush on the document's transaction manager so the
                        // moved point is redrawn.
                        topTransMan.QueueForGraphicsFlush();
                        CogoPoint cgPoint = tr.GetObject(cgId, OpenMode.ForWrite) as CogoPoint;
                        cgPoint.Northing = pt.Y;
                        cgPoint.Easting = pt.X;
                        // A null sDesc keeps the current description, while an empty string
                        // replaces it.
                        if (sDesc != null)
                        {
                            cgPoint.RawDescription = sDesc;
                        }
                        // Description keys are reapplied after the description may have changed.
                        cgPoint.ApplyDescriptionKeys();

                        if (string.IsNullOrEmpty(sName))
                        {
                            sName = cgPoint.PointNumber.ToString();
                        }
                        else if (Utilities.IsPointNumber(sName))
                        {
                            uint newNumber = Convert.ToUInt32(sName);
                            // If another point holds the requested number, the next free number
                            // above it is used. Asking for 7 when 7 and 8 are taken assigns 9 and
                            // returns "9" in sName.
                            if (newNumber != cgPoint.PointNumber)
                            {
                                if (!civilDoc.CogoPoints.Contains(newNumber))
                                {
                                    cgPoint.PointNumber = newNumber;
                                    sName = newNumber.ToString();
                                    cgPoint.RecordGraphicsModified(true);
                                }
                                else
                                {
                                    do
                                    {
                                        ++newNumber;
                                    } while (civilDoc.CogoPoints.Contains(newNumber));

                                    cgPoint.PointNumber = newNumber;
                                    sName = newNumber.ToString();
                                    cgPoint.RecordGraphicsModified(true);
                                }
                            }
                        }
                        else
                        {
                            cgPoint.PointName = sName;
                        }
                        // The commit sits inside the try, so any exception leaves the transaction
                        // uncommitted and the edits are dropped when it is disposed.
                        tr.Commit();
                    }
                    catch (System.Exception ex)
                    {
                        Utils.WriteDebugLog(ex);
                    }
                }
            }

        }

        /// <summary>
        /// Keeps a traverse polyline in step with one grid row. On first use it creates an empty
        /// polyline in model space and writes its id back through polyId. It then adds or moves the
        /// vertex for side.ForePoint at side.VertexIndex and sets the bulge of the segment ending
        /// there.
        /// </summary>
        internal static void UpdatePolyline(ref ObjectId polyId,
            DataGridViewRow row,
            TraverseSide side)
        {
            CivilDocument civilDoc = CivilApplication.ActiveDocument;
            Document doc = Application.DocumentManager.MdiActiveDocument;
            using (doc.LockDocument())
            {
                // ObjectId.Null means no polyline is drawn yet; addEntitiesToDwg commits the empty
                // polyline in its own transaction before this one opens.
                if (polyId == ObjectId.Null)
                {
                    Polyline poly = new Polyline();
                    polyId = addEntitiesToDwg(poly);
                }

                TransactionManager topTransMan = doc.Database.TransactionManager;
                using (Transaction tr = topTransMan.StartOpenCloseTransaction())
                {
                    try
                    {
                        Polyline poly = tr.GetObject(polyId, OpenMode.ForWrite) as Polyline;

                        // ConstantWidth is read once and used as both start and end width for
                        // every vertex added.
                        double width = poly.ConstantWidth;

                        // first vertex
                        if (poly.NumberOfVertices == 0 &&
                            row.Index > 0 )
                        {
                            // An empty polyline reached from a later row gets both ends of that
                            // side at once, occupied point then fore point, with the bulge on
                            // segment 0. Points are projected to 2D through the plane
                            // Utilities.xyz.
                            Point2d firstPoint = side.OccupiedPoint.Convert2d(Utilities.xyz);
                            Point2d secondPoint = side.ForePoint.Convert2d(Utilities.xyz);
                            poly.AddVertexAt(0, firstPoint, 0.0, width, width);
                            poly.AddVertexAt(1, secondPoint, 0.0, width, width);
                            poly.SetBulgeAt(0, side.Bulge);
                        }
                        else
                        {
                            Point2d foreP = side.ForePoint.Convert2d(Utilities.xyz);
                            // An index at or past the end appends a vertex, while an index inside
                            // the polyline moves the existing vertex, so re-editing a row reshapes
                            // the line rather than lengthening it.
                            if (poly.NumberOfVertices <= side.VertexIndex)
                            {
                                poly.AddVertexAt(side.VertexIndex,
                                    foreP, 0.0, width, width);
                            }
                            else
                            {
                                poly.SetPointAt(side.VertexIndex, foreP);
                            }
                      
                            // The bulge belongs to the segment ending at this vertex, index
                            // VertexIndex - 1; row 0 has no segment before it.
                            if (row.Index > 0)
                            {
                                poly.SetBulgeAt(side.VertexIndex - 1, side.Bulge);
                            }
                        }

                        tr.Commit();
                    }
                    catch (System.Exception ex)
                    {
                        Utils.WriteDebugLog(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Appends ent to the active drawing's model space and returns its id. If appending fails,
        /// the error is logged and ent.Id is returned as it stands, which is ObjectId.Null for an
        /// entity never added to a database.
        /// </summary>
        internal static ObjectId addEntitiesToDwg(Entity ent)
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            TransactionManager topTransMan = doc.Database.TransactionManager;
            using (doc.LockDocument())
            {
                // The database here is the active document's own database, not a copy, so it is
                // not disposed.
                database db = doc.Database;
                {
                    using (Transaction tr = topTransMan.StartOpenCloseTransaction())
                    {
                        try
                        {
                            BlockTable bt =
                                tr.GetObject(
                                    db.BlockTableId,
                                    OpenMode.ForRead) as BlockTable;

                            BlockTableRecord btr = tr.GetObject(
                                            bt[BlockTableRecord.ModelSpace],
                                            OpenMode.ForWrite) as BlockTableRecord;

                            btr.AppendEntity(ent);
                            // Registers the new entity with the transaction so the commit makes it
                            // part of the database.
                            tr.AddNewlyCreatedDBObject(ent, true);
                            tr.Commit();
                        }
                        catch (System.Exception ex)
                        {
                            Utils.WriteDebugLog(ex);
                        }
                        return ent.Id;
                    }
                }
            }
        }

        /// <summary>
        /// Creates or moves the line drawn from side.OccupiedPoint to side.ForePoint. On first use
        /// the line is added and its id is stored in side.SideShotId, which is why side is passed
        /// by ref; later calls only move both ends.
        /// </summary>
        internal static void UpdateSideshot(ref TraverseSide side)
        {
            CivilDocument civilDoc = CivilApplication.ActiveDocument;
            Document doc = Application.DocumentManager.MdiActiveDocument;
            using (doc.LockDocument())
            {
                // An id of ObjectId.Null marks a sideshot that has no line yet.
                if (side.SideShotId == ObjectId.Null)
                {
                    Line line = new Line(side.OccupiedPoint, side.ForePoint);
                    side.SideShotId = addEntitiesToDwg(line);
                    return;
                }

                TransactionManager topTransMan = doc.Database.TransactionManager;
                using (Transaction tr = topTransMan.StartOpenCloseTransaction())
                {
                    try
                    {
                        Line line = tr.GetObject(side.SideShotId, OpenMode.ForWrite) as Line;
                        line.StartPoint = side.OccupiedPoint;
                        line.EndPoint = side.ForePoint;
                        tr.Commit();
                    }
                    catch (System.Exception ex)
                    {
                        Utils.WriteDebugLog(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Erases the sideshot line with the given id. An object that is not a Line makes the cast
        /// yield null, so Erase throws, the error is logged and nothing is committed.
        /// </summary>
        internal static void DeleteSideshot(ObjectId sideId)
        {
            CivilDocument civilDoc = CivilApplication.ActiveDocument;
            Document doc = Application.DocumentManager.MdiActiveDocument;
            using (doc.LockDocument())
            {
                TransactionManager topTransMan = doc.Database.TransactionManager;
                using (Transaction tr = topTransMan.StartOpenCloseTransaction())
                {

                    try
                    {
                        Line side = tr.GetObject(sideId, OpenMode.ForWrite) as Line;
                        side.Erase();
                        tr.Commit();
                    }
                    catch (System.Exception ex)
                    {
                        Utils.WriteDebugLog(ex);
                    }

                }
            }
        }

        /// <summary>
        /// Removes trailing vertices until at most iLastVertex remain. A polyline with 5 vertices
        /// and iLastVertex 3 loses indices 4 and 3, and a shorter polyline is left as it is.
        /// </summary>
        internal static void CheckPolyline(ObjectId polyId, int iLastVertex)
        {
            CivilDocument civilDoc = CivilApplication.ActiveDocument;
            Document doc = Application.DocumentManager.MdiActiveDocument;
            using (doc.LockDocument())
            {
                TransactionManager topTransMan = doc.Database.TransactionManager;
                using (Transaction tr = topTransMan.StartOpenCloseTransaction())
                {
                    try
                    {
                        Polyline pline = tr.GetObject(polyId, OpenMode.ForWrite) as Polyline;
                        while (pline.NumberOfVertices > iLastVertex)
                        {
                            pline.RemoveVertexAt(pline.NumberOfVertices - 1);
                        }
                        tr.Commit();
                    }
                    catch (System.Exception ex)
                    {
                        Utils.WriteDebugLog(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Removes a COGO point from the active document's collection. Invalid ids are ignored, and
        /// errors from locking, the transaction or the removal are logged.
        /// </summary>
        public static void RemoveCogoPoint(ObjectId ptId)
        {
            if (!ptId.IsValid)
            {
                return;
            }

            try
            {
                Document doc = Application.DocumentManager.MdiActiveDocument;
                TransactionManager topTransMan = doc.Database.TransactionManager;
                using (doc.LockDocument())
                {
                    using (Transaction tr = topTransMan.StartOpenCloseTransaction())
                    {
                        CivilDocument civilDoc = CivilApplication.ActiveDocument;
                        // Removal goes through the CogoPoints collection, and the transaction is
                        // committed afterwards.
                        civilDoc.CogoPoints.Remove(ptId);
                        tr.Commit();
                    }
                }
            }
            catch (System.Exception ex)
            {
                Utils.WriteDebugLog(ex);
            }
        }
    }
}
