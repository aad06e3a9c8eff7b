/*
 * Draws highlight markers on screen as AutoCAD transient graphics and keeps track of them so they
 * can be removed later. Draw turns an entity into a marker, gives it the requested colour and
 * lineweight, stores it in pMarkers and registers it with the transient manager. DrawGlyph builds
 * a circle, square, X or triangle around a point and passes it to Draw. The first Draw saves
 * LWDISPLAY and switches it on. Clear restores the saved value, erases and disposes each stored
 * marker, and starts a new collection.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Colors;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.CS.AutoCAD.Geometry;

namespace Autodesk.CS.AutoCAD.Graphics
{
    public static class TransientGraphics
    {
        #region "Structures/Enumerations"
        /// <summary>
        /// Transient glyph shapes.
        /// </summary>
        public enum GlyphShape
        {
            Circle,

            Square,

            Triangle,

            X,

            Star,
        }

        /// <summary>
        /// Transient glyph properties.
        /// </summary>
        public struct GlyphProps
        {
            public GlyphShape shape;

            /// <summary>
            /// Full glyph width; DrawGlyph uses half of it as the radius of the circle or of the
            /// circle through the corners.
            /// </summary>
            public double size;

            public System.Drawing.Color color;

            public LineWeight lineWeight;

            public GlyphProps(GlyphShape sh, double sz, System.Drawing.Color cl, LineWeight lw)
            {
                this.shape = sh;
                this.size = sz;
                this.color = cl;
                this.lineWeight = lw;
            }

        }
        #endregion "Structures/Enumerations"

        /// <summary>
        /// Every marker registered by Draw, kept so Clear can erase and dispose them.
        /// </summary>
        public static DBObjectCollection pMarkers { get; set; }

        /// <summary>
        /// Int32.MaxValue means LWDISPLAY has not been saved yet. Clear does not reset it, so later
        /// Draw calls keep the first saved value.
        /// </summary>
        public static int pLwDisplay_Current = System.Int32.MaxValue;

        static TransientGraphics()
        {
            if(pMarkers == null)
            {
                pMarkers = new DBObjectCollection();
            }
        }

        /// <summary>
        /// Draws an entity as transient graphics.
        /// </summary>
        /// <param name="e">AutoCAD Entity</param>
        /// <param name="color">Marker color</param>
        /// <param name="lw">Marker lineweight</param>
        public static void Draw(Entity e, System.Drawing.Color color, LineWeight lw)
        {
            // Save the current "Show Lineweight" setting and set to true.
            if(pLwDisplay_Current == System.Int32.MaxValue)
            {
                // Saved only on the first call, so later calls don't record the value 1 that Draw
                // itself forces.
                pLwDisplay_Current = Convert.ToInt32(Application.GetSystemVariable("LWDISPLAY"));
            }

            Document doc = Application.DocumentManager.MdiActiveDocument;
            // The lock is taken before the try, so a failure to lock is not swallowed by the catch
            // below.
            DocumentLock doclock = doc.LockDocument();
            try
            {
                using(doclock)
                {
                    // Forced on so the marker lineweight is visible.
                    Application.SetSystemVariable("LWDISPLAY", 1);

                    Database db = doc.Database;
                    {
                        Transaction atrans = db.TransactionManager.StartTransaction();

                        using(atrans)
                        {
                            Entity mkr = null;

                            // A leader is exploded into its parts, and each part is drawn by a
                            // recursive call with the same colour and weight. The return skips the
                            // marker steps for the leader itself.
                            if(e is Leader && e.ObjectId != ObjectId.Null)
                            {
                                DBObjectCollection dmktr = new DBObjectCollection();
                                e.Explode(dmktr);

                                foreach(Entity emkr in dmktr)
                                {
                                    Draw(emkr, color, lw);
                                }

                                return;
                            }
                            else if(e is BlockReference && e.ObjectId != ObjectId.Null)
                            {
                                // A block reference is marked by its bounding polyline instead of
                                // a copy of the block.
                                Polyline pl = AcGeom.GetBoundingPolyline(e);
                                mkr = pl;
                            }
                            else if(e.ObjectId != ObjectId.Null)
                            {
                                // Entities that are in the database are cloned, so recolouring the
                                // marker leaves the stored entity unchanged.
                                mkr = (Entity)e.Clone();
                            }
                            else if(e.ObjectId == ObjectId.Null)
                            {
                                // Entities without an ObjectId, such as DrawGlyph's shapes, are
                                // used and recoloured in place; Clear later disposes them.
                                mkr = e;
                            }

                            if(mkr == null)
                            {
                                return;
                            }

                            // Only the RGB channels are copied; the alpha of the
                            // System.Drawing.Color is dropped.
                            mkr.Color = Autodesk.AutoCAD.Colors.Color.FromRgb(color.R, color.G, color.B);
                            mkr.LineWeight = lw;

                            pMarkers.Add(mkr);

                            IntegerCollection intCol = new IntegerCollection();
                            TransientManager tm = TransientManager.CurrentTransientManager;
                            // Drawn in contrast mode with subdrawing marker 128. The empty integer
                            // collection is the viewport list; Clear passes an empty one again
                            // when erasing.
                            tm.AddTransient(mkr, TransientDrawingMode.Contrast, 128, intCol);

                            atrans.Commit();
                        }
                    }
                }
            }
            catch(System.Exception)
            {
            }

        }

        /// <summary>
        /// Draws a list of entities as transient graphics.
        /// </summary>
        /// <param name="ents">AutoCAD Entities</param>
        /// <param name="color">Marker color</param>
        /// <param name="lw">Marker lineweight</param>
        public static void Draw(System.Collections.Generic.List<Entity> ents, System.Drawing.Color color, LineWeight lw)
        {
            // Each entity is drawn independently. The single-entity Draw catches its own
            // exceptions, so one bad entity doesn't stop the rest.
            try
            {
                foreach(Entity ent in ents)
                {
                    Draw(ent, color, lw);
                }
            }
            catch(System.Exception)
            {
            }
        }

        /// <summary>
        /// Draws a glyph at a point.
        /// </summary>
        /// <param name="ptCen">Point</param>
        /// <param name="glyph">GlyphProp for glyph definition</param>
        /// <returns></returns>
        public static Entity DrawGlyph(Point3d ptCen, GlyphProps glyph)
        {
            Entity ent = null;
            // Example: size 10 gives dr = 5.
            double dr = glyph.size / 2;

            try
            {
                switch(glyph.shape)
                {
                case GlyphShape.Circle:
                    Circle cir = new Circle();
                    cir.Center = ptCen;
                    cir.Radius = dr;

                    ent = cir;

                    break;

                case GlyphShape.Square:
                case GlyphShape.X:
                    // Dividing by √2 puts the corners on the circle of radius dr. For dr = 5, mid
                    // ≈ 3.536, each corner is 5 from the centre, and the square's side is ≈ 7.07.
                    double mid = dr / System.Math.Sqrt(2);
                    Point3d tc = new Point3d(ptCen.X, ptCen.Y + mid, ptCen.Z);
                    Point3d tl = new Point3d(tc.X - mid, tc.Y, ptCen.Z);
                    Point3d tr = new Point3d(tc.X + mid, tc.Y, ptCen.Z);
                    Point3d bc = new Point3d(ptCen.X, ptCen.Y - mid, ptCen.Z);
                    Point3d bl = new Point3d(bc.X - mid, bc.Y, ptCen.Z);
                    Point3d br = new Point3d(bc.X + mid, bc.Y, ptCen.Z);

                    Polyline sq_pl;

                    if(glyph.shape == GlyphShape.Square)
                    {
                        sq_pl = AcGeom.CreatePolyline(new Point3dCollection
                                                  {
                                                      tl,
                                                      tr,
                                                      br,
                                                      bl
                                                  }, true);
                    }
                    else
                    {
                        // The X is one open polyline, tl→br→centre→bl→tr. It draws both diagonals
                        // and retraces the centre-to-bl half.
                        sq_pl = AcGeom.CreatePolyline(new Point3dCollection
                                                  {
                                                      tl,
                                                      br,
                                                      ptCen,
                                                      bl,
                                                      tr
                                                  }, false);
                    }

                    ent = sq_pl;

                    break;

                case GlyphShape.Triangle:
                    Vector3d vud = new Vector3d(0, 1, 0);

                    Point3d[] pts = new Point3d[3];

                    for(int i = 0; i < pts.Length; i++)
                    {
                        // The vertices lie at radius dr, starting straight up and turning 120°
                        // counterclockwise each time. For dr = 5 the offsets are (0, 5), (−4.33,
                        // −2.5) and (4.33, −2.5).
                        pts[i] = ptCen + (vud * dr);

                        // The vector is not rotated after the last vertex because it is no longer
                        // needed.
                        if(i < 2)
                        {
                            vud = vud.RotateBy((System.Math.PI * 2) / 3, Vector3d.ZAxis);
                        }
                    }

                    Point3dCollection p3dCol = new Point3dCollection(pts);

                    Polyline tri_pl = AcGeom.CreatePolyline(p3dCol, true);

                    ent = tri_pl;

                    break;
                }

                // The glyph has no ObjectId, so Draw uses this very object as the marker and
                // stores it in pMarkers.
                Draw(ent, glyph.color, glyph.lineWeight);
            }
            catch(System.Exception)
            {
            }

            // The returned entity is the live marker that Clear disposes, so callers should not
            // use it after Clear.
            return ent;
        }

        /// <summary>
        /// Clears all common transient graphics.
        /// </summary>
        public static void Clear()
        {
            try
            {
                Document doc = Application.DocumentManager.MdiActiveDocument;
                using(DocumentLock doclock = doc.LockDocument())
                {
                    // LWDISPLAY is restored only if Draw saved it earlier.
                    if(pLwDisplay_Current != System.Int32.MaxValue)
                    {
                        Application.SetSystemVariable("LWDISPLAY", pLwDisplay_Current);
                    }
                }

                // Erasing is done outside the document lock, which is released after LWDISPLAY is
                // restored.
                TransientManager tm = TransientManager.CurrentTransientManager;
                IntegerCollection intCol = new IntegerCollection();

                if(pMarkers != null)
                {
                    // Each marker is removed from the display and then disposed.
                    foreach(DBObject o in pMarkers)
                    {
                        tm.EraseTransient(o, intCol);
                        o.Dispose();
                    }

                    // A new collection replaces the old one, so the disposed markers are no longer
                    // referenced.
                    pMarkers = new DBObjectCollection();
                }
            }
            catch(System.Exception)
            {
            }
        }
    }
}
