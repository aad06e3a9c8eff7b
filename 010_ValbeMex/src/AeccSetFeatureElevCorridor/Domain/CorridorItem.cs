/*
 * Finds the TIN surfaces of the active drawing that depend on one corridor, either because they
 * were built from it or because they paste in a surface built from it. Both searches scan every
 * surface id of the active Civil document under a document lock and a read transaction, store
 * their results in list properties and set the inherited pCvDoc as a side effect. pCorridor must
 * be set before either search is called. FeatureLineItem runs the first search and then the
 * second, so it rebuilds both kinds of surface in that order.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using System;
using System.Collections.Generic;

namespace AeccSetFeatureElevCorridor.Domain
{
    public class CorridorItem : BaseCivilItem
    {
        public Autodesk.Civil.DatabaseServices.Corridor pCorridor { get; set; }
        public List<TinSurface> pSurfacesFromCorridor { get; set; }
        public List<TinSurface> pSurfacesWithPastedCorridorSurface { get; set; }
        public bool pIsCorridorProcessed { get; set; }

        public CorridorItem() : base() { }

        public CorridorItem(Autodesk.Civil.DatabaseServices.Corridor corridor, Autodesk.AutoCAD.DatabaseServices.Database db) : base(db) { this.pCorridor = corridor; }

        /// <summary>
        /// Resets pSurfacesFromCorridor, then adds every TIN surface that has a "created from
        /// corridor" operation whose corridor id equals this corridor's id. Returns true when at
        /// least one match is found. An exception shows an alert and leaves res as it was, so
        /// matches found before the failure still yield true.
        /// </summary>
        public bool GetSurfacesFromCorridor()
        {
            bool res = false;

            try
            {
                pSurfacesFromCorridor = new List<TinSurface>();
                Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                // The using below disposes this lock, which releases it both on normal exit and
                // when the scan throws.
                Autodesk.AutoCAD.ApplicationServices.DocumentLock docLock = doc.LockDocument();
                this.pCvDoc = CivilApplication.ActiveDocument;

                using (docLock)
                {
                    // The active document's database is only borrowed here and is not disposed;
                    // callers reuse doc.Database afterwards.
                    Autodesk.AutoCAD.DatabaseServices.Database db = doc.Database;
                    {
                        using (Transaction trans = db.TransactionManager.StartTransaction())
                        {
                            foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId surface in pCvDoc.GetSurfaceIds())
                            {
                                // Surfaces are only opened read-only through the transaction
                                // started above, so nothing needs committing.
                                Autodesk.Civil.DatabaseServices.Surface srf = (Autodesk.Civil.DatabaseServices.Surface)surface.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead);

                                if (srf is TinSurface)
                                {
                                    TinSurface tinSrf = (TinSurface)srf;

                                    // Every operation is checked without breaking, so a surface
                                    // holding two operations built from this corridor is added
                                    // twice.
                                    for (int i = 0; i < tinSrf.Operations.Count; i++)
                                    {
                                        Autodesk.Civil.DatabaseServices.SurfaceOperation op = tinSrf.Operations[i];

                                        if (op is SurfaceOperationCreatedFromCorridor)
                                        {
                                            Autodesk.Civil.DatabaseServices.SurfaceOperationCreatedFromCorridor opSrfFromCrr = (SurfaceOperationCreatedFromCorridor)op;

                                            // Only the object id is compared, so surfaces built
                                            // from other corridors in the same drawing are
                                            // ignored.
                                            if (this.pCorridor.Id == opSrfFromCrr.CorridorId)
                                            {
                                                pSurfacesFromCorridor.Add(tinSrf);
                                                res = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowAlertDialog(ex.ToString());
            }

            return res;
        }

        /// <summary>
        /// Resets pSurfacesWithPastedCorridorSurface, then adds each TIN surface that pastes in
        /// another TIN surface which itself has a "created from corridor" operation for this
        /// corridor. Only one level of pasting is followed: a surface that pastes a surface that in
        /// turn pastes the corridor surface is not found. Returns true when something is added, and
        /// failures show an alert as in GetSurfacesFromCorridor.
        /// </summary>
        public bool GetSurfacesWithPastedCorridorSurface()
        {
            bool res = false;

            try
            {
                pSurfacesWithPastedCorridorSurface = new List<TinSurface>();
                Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                Autodesk.AutoCAD.ApplicationServices.DocumentLock docLock = doc.LockDocument();
                this.pCvDoc = CivilApplication.ActiveDocument;

                using (docLock)
                {
                    Autodesk.AutoCAD.DatabaseServices.Database db = doc.Database;
                    {
                        using (Transaction trans = db.TransactionManager.StartTransaction())
                        {
                            foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId surface in pCvDoc.GetSurfaceIds())
                            {
                                Autodesk.Civil.DatabaseServices.Surface srf = (Autodesk.Civil.DatabaseServices.Surface)surface.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead);

                                if (srf is TinSurface)
                                {
                                    TinSurface tinSrf = (TinSurface)srf;

                                    for (int i = 0; i < tinSrf.Operations.Count; i++)
                                    {
                                        Autodesk.Civil.DatabaseServices.SurfaceOperation op = tinSrf.Operations[i];

                                        if (op is SurfaceOperationPasteSurface)
                                        {
                                            Autodesk.Civil.DatabaseServices.SurfaceOperationPasteSurface opSrfPaste = (SurfaceOperationPasteSurface)op;
                                            // A pasted surface of another surface type is skipped.
                                            TinSurface pastedSrf = opSrfPaste.SurfaceId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as TinSurface;
                                            if (pastedSrf == null)
                                                continue;

                                            for (int j = 0; j < pastedSrf.Operations.Count; j++)
                                            {
                                                Autodesk.Civil.DatabaseServices.SurfaceOperation op1 = pastedSrf.Operations[j];

                                                if (op1 is SurfaceOperationCreatedFromCorridor)
                                                {
                                                    Autodesk.Civil.DatabaseServices.SurfaceOperationCreatedFromCorridor opSrfFromCrr = (SurfaceOperationCreatedFromCorridor)op1;

                                                    // The surface added is the outer one, tinSrf, not
                                                    // the pasted one. The break only leaves the loop
                                                    // over the pasted surface's operations, so a surface
                                                    // pasting two matching surfaces is added once per
                                                    // paste operation.
                                                    if (this.pCorridor.Id == opSrfFromCrr.CorridorId)
                                                    {
                                                        pSurfacesWithPastedCorridorSurface.Add(tinSrf);
                                                        res = true;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowAlertDialog(ex.ToString());
            }

            return res;
        }
    }
}
