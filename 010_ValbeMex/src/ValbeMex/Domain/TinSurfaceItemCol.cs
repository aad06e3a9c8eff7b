/*
 * Wraps the active drawing's TIN surfaces for lookup by handle and for elevation queries.
 * TinSurfaceItemCol's constructor reads the surfaces in a read transaction and registers one
 * TinSurfaceItem per handle, both in the keyed base collection and in pItems. A caller then asks
 * an item for the elevation under a point through GetElevation.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Customization;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DataShortcuts;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;
using Autodesk.CS.AutoCAD.Geometry;

namespace ValbeMex.Domain
{
    public class TinSurfaceItem : BaseCivilItem
    {
        public Autodesk.Civil.DatabaseServices.TinSurface pTinSurface { get; set; }

        public TinSurfaceItem() : base()
        {
        }
        public TinSurfaceItem(TinSurface ts) : base(ts)
        {
            pTinSurface = ts;
        }
        /// <summary>
        /// Reopens the surface by its ObjectId in an open-close transaction and reads the elevation
        /// at the point's X and Y; p3d.Z is ignored. On any exception dElev keeps its previous
        /// value and false is returned.
        /// </summary>
        public bool GetElevation(Point3d p3d, ref double dElev)
        {
            bool bSuccess = false;
            try
            {
                using (Transaction tr = pTinSurface.ObjectId.Database.TransactionManager.StartOpenCloseTransaction())
                {
                    TinSurface ts = (TinSurface)tr.GetObject(pTinSurface.ObjectId, OpenMode.ForRead);
                    dElev = ts.FindElevationAtXY(p3d.X, p3d.Y);
                }
                bSuccess = true;
            }
            catch (System.Exception)
            {
            }

            return bSuccess;
        }
    }
    public class TinSurfaceItemCol : BaseCivilItemCol
    {
        public TinSurfaceItemCol() : base()
        {
            getItems();
        }
        protected override void getItems()
        {
            base.getItems();
            List<TinSurface> listTS = new List<TinSurface>();
            // An exception stops the scan silently and keeps the surfaces registered before it.
            try
            {


                Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                CivilDocument cdoc = CivilApplication.ActiveDocument;
                Database db = doc.Database;
                {
                    Transaction tr = db.TransactionManager.StartTransaction();
                    using (tr)
                    {
                        foreach (ObjectId id in cdoc.GetSurfaceIds())
                        {
                            Autodesk.Civil.DatabaseServices.Surface surf = (Autodesk.Civil.DatabaseServices.Surface)id.GetObject(OpenMode.ForRead);
                            // Volume surfaces, and surfaces that are not TinSurface, are skipped.
                            if (!surf.IsVolumeSurface && surf is TinSurface)
                            {
                                var ts = (TinSurface)surf;
                                listTS.Add(ts);

                            }
                        }

                        foreach (TinSurface ts in listTS)
                        {
                            // Items are built inside the transaction, and a handle already in the
                            // collection is not added again.
                            if (!ContainsKey(ts.Handle.ToString()))
                            {
                                TinSurfaceItem li = new TinSurfaceItem(ts);
                                Add(ts.Handle.ToString(), li);
                                pItems.Add(li);
                            }


                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }
    }
}
