/*
 * Watches the cursor in the active AutoCAD editor and records the raw point, the object-snap
 * result and the picked subentities into the shared PickInfo. It prints a one-time message for any
 * hovered corridor that is out of date. The constructor turns on forced picking and subscribes to
 * PointMonitor, and Dispose undoes both, so the monitor stays live until it is disposed.
 * TinSurfaceItem wraps a TIN surface's name, id and object for binding.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using SolteLin.SetFeatureElevCorridor.Properties;

namespace AeccSetFeatureElevCorridor.Domain
{
    public class PointMonitor : IDisposable
    {
        /// <summary>
        /// The History flags of each event are tested against this bit, and snap data is copied
        /// only when it is set.
        /// </summary>
        private const int PickValueComputedBit = 0x80;

        private Editor m_editor = null;
        public PickInfo pickInfo = new PickInfo();
        /// <summary>
        /// Holds the ids of corridors already opened and checked, so the out-of-date message
        /// appears at most once per corridor for each monitor. An id is stored whether or not the
        /// corridor was out of date.
        /// </summary>
        private HashSet<ObjectId> m_reminderCtrlData = new HashSet<ObjectId>();

        public PointMonitor()
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            if (doc != null)
            {
                m_editor = doc.Editor;
                // If there is no active document, the editor stays null, nothing is subscribed and
                // Dispose does nothing.
                m_editor.TurnForcedPickOn();
                m_editor.PointMonitor += new PointMonitorEventHandler(editorPointMonitor);
            }
        }

        public void Dispose()
        {
            if (m_editor != null)
            {
                m_editor.TurnForcedPickOff();
                // A new delegate instance still unsubscribes, because delegates compare equal by
                // target and method.
                m_editor.PointMonitor -= new PointMonitorEventHandler(editorPointMonitor);
            }
        }

        private void editorPointMonitor(object sender, PointMonitorEventArgs e)
        {
            // These fields are reset on every event so that snap data from an earlier cursor
            // position does not survive when the current point fails the check below.
            pickInfo.objectSnapMasks = 0;
            pickInfo.pointOsnap = Point3d.Origin;
            pickInfo.fullSubentityPaths = null;

            //pick entities
            FullSubentityPath[] empList = e.Context.GetPickedEntities();
            if (empList != null)
            {
                foreach (FullSubentityPath oneFull in empList)
                {
                    foreach (ObjectId id in oneFull.GetObjectIds())
                    {
                        if ((id.ObjectClass == RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.Corridor)))
                          && (!m_reminderCtrlData.Contains(id)))
                        {
                            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                            // The document is locked and a transaction is opened only to read the
                            // corridor. The transaction is disposed without a commit.
                            using (doc.LockDocument())
                            {
                                Database db = doc.Database;
                                {
                                    using (Transaction tran = db.TransactionManager.StartTransaction())
                                    {
                                        Autodesk.Civil.DatabaseServices.Corridor cor = id.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Corridor;
                                        if (cor != null)
                                        {
                                            // The id is stored only after the object is confirmed
                                            // to be a Corridor.
                                            m_reminderCtrlData.Add(id);
                                            // The resource string is used as a format string, with
                                            // the corridor name as its argument.
                                            if (cor.IsOutOfDate) m_editor.WriteMessage("\n" + SFECResources.STR_MSG_CORRIDOR_OUT_OF_DATE, cor.Name);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            pickInfo.pointPick = e.Context.RawPoint;
            // For example, PointComputed true with History 0x81 sets the bit, so the snap mask,
            // snap point and paths are copied. History 0x01 leaves them at the reset values.
            if (e.Context.PointComputed == true &&
                  (((int)e.Context.History & PickValueComputedBit) != 0))
            {
                pickInfo.objectSnapMasks = e.Context.ObjectSnapMask;
                pickInfo.pointOsnap = e.Context.ObjectSnappedPoint;
                pickInfo.fullSubentityPaths = e.Context.GetPickedEntities();
            }
        }

        public class PickInfo
        {
            public FullSubentityPath[] fullSubentityPaths;
            public ObjectSnapMasks objectSnapMasks;

            /// <summary>
            /// Returns true as soon as any id in any stored path is a Corridor. It returns false
            /// when the paths are null, which happens whenever the last event failed the
            /// computed-point check.
            /// </summary>
            public bool IsCorridorInPickObjects()
            {
                if (fullSubentityPaths == null)
                {
                    return false;
                }
                foreach (FullSubentityPath oneFullObj in fullSubentityPaths)
                {
                    ObjectId[] ids = oneFullObj.GetObjectIds();
                    foreach (ObjectId id in ids)
                    {
                        if (id.ObjectClass == RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.Corridor))) return true;
                    }
                }
                return false;
            }

            public Point3d pointPick = Point3d.Origin;
            public Point3d pointOsnap = Point3d.Origin;
        }

    }



    //SurfaceItem for convenient of binding
    public class TinSurfaceItem : BaseCivilItem
    {
        public Autodesk.Civil.DatabaseServices.TinSurface pTinSurfacee { get; set; }

        public TinSurfaceItem() { }

        /// <summary>
        /// ts must not be null, since its name and id are read directly.
        /// </summary>
        public TinSurfaceItem(Autodesk.Civil.DatabaseServices.TinSurface ts)
        {
            pName = ts.Name;
            pObjectId = ts.ObjectId;
            pTinSurfacee = ts;
        }
    }
}
