/*
 * Answers yes-or-no questions about the active drawing and the current selection, so that context
 * rules can decide whether a command or ribbon tab applies. Most selection checks read each item's
 * ObjectId and test its native class through IsDerivedFrom or an exact class match, which needs no
 * transaction. When a check must read properties, it opens objects for read inside a
 * RibbonTransaction from StartRibbonTransaction, and every such caller first confirms
 * HasTransactionManager and otherwise keeps a default result. Several checks ignore any passed
 * selection and read the editor's implied selection instead. The network checks take a candidate
 * network from the first object and then test every object against it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WINDOWS = Autodesk.AutoCAD.Windows;
using DB = Autodesk.AutoCAD.DatabaseServices;
using GE = Autodesk.AutoCAD.Geometry;
using AC = Autodesk.AutoCAD.ApplicationServices;
using AM = Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;


namespace Autodesk.Civil.Windows
{
    /// <summary>
    /// The static methods keep no state between calls: each predicate reads the active document
    /// again, opens its own transaction when it needs one, and returns a new answer.
    /// </summary>
    public class ContextRuleHelpers
    {
        /// <summary>
        /// Checks whether there is an ActiveDocument.
        /// </summary>
        /// <returns></returns>
        public static bool HasActiveDocument()
        {
            return null != GetActiveDocument();
        }

        /// <summary>
        /// Returns false before touching the database when no document is active, so callers need
        /// no separate null check on the document.
        /// </summary>
        public static bool HasActiveDatabase()
        {
            if (!HasActiveDocument())
                return false;
            return null != GetActiveDatabase();
        }

        public static bool HasActiveEditor()
        {
            if (!HasActiveDocument())
                return false;

            return null != GetActiveEditor();
        }

        /// <summary>
        /// Both the database and its TransactionManager must be non-null. StartRibbonTransaction
        /// dereferences both without checking, so every method here that starts a RibbonTransaction
        /// calls this first.
        /// </summary>
        public static bool HasTransactionManager()
        {
            if (!HasActiveDocument())
                return false;

            DB.Database db = GetActiveDatabase();
            if (null == db || null == db.TransactionManager)
                return false;

            return true;
        }
        /// <summary>
        /// Returns the ActiveDocument.
        /// </summary>
        /// <returns></returns>
        public static AC.Document GetActiveDocument()
        {
            // Reads MdiActiveDocument on every call rather than caching it, so the answer follows
            // document switches; HasActiveDocument relies on this returning null when there is no
            // active document.
            return AC.Core.Application.DocumentManager.MdiActiveDocument;
        }

        /// <summary>
        /// Returns the Database of the ActiveDocument.
        /// </summary>
        /// <returns></returns>
        public static DB.Database GetActiveDatabase()
        {
            if (null != GetActiveDocument())
                return GetActiveDocument().Database;

            return null;
        }

        /// <summary>
        /// Returns the Editor the ActiveDocument.
        /// </summary>
        /// <returns></returns>
        public static AM.Editor GetActiveEditor()
        {
            if (null != GetActiveDocument())
                return GetActiveDocument().Editor;

            return null;
        }

        /// <summary>
        /// Wraps a database transaction so callers can read objects inside a using block. When
        /// reusingTopTrans is false the wrapper owns innerTrans and commits and disposes it on
        /// Dispose; when true, it leaves the transaction to whoever started it. Only GetObject
        /// overloads are exposed, so callers cannot commit or abort the wrapped transaction
        /// directly.
        /// </summary>
        public class RibbonTransaction : IDisposable
        {
            /// <summary>
            /// Set once Dispose has run, so repeated Dispose calls do nothing.
            /// </summary>
            protected Boolean disposed = false;
            private DB.Transaction innerTrans = null;
            /// <summary>
            /// When true the wrapped transaction belongs to an outer caller, so Dispose must
            /// neither commit nor dispose it.
            /// </summary>
            private bool reusingTopTrans;

            public RibbonTransaction(DB.Transaction innerTrans, bool reusingTopTrans)
            {
                this.innerTrans = innerTrans;
                this.reusingTopTrans = reusingTopTrans;
            }

            /// <summary>
            /// Defaults to OpenMode.ForRead, the mode every caller in this class uses; the other
            /// overloads pass their arguments straight through to the wrapped transaction.
            /// </summary>
            public DB.DBObject GetObject(DB.ObjectId id)
            {
                return innerTrans.GetObject(id, DB.OpenMode.ForRead);
            }

            public DB.DBObject GetObject(DB.ObjectId id, DB.OpenMode openMode)
            {
                return innerTrans.GetObject(id, openMode);
            }

            public DB.DBObject GetObject(DB.ObjectId id, DB.OpenMode openMode, bool openErased)
            {
                return innerTrans.GetObject(id, openMode, openErased);
            }

            /// <summary>
            /// forceOpenOnLockedLayer allows opening an entity that sits on a locked layer;
            /// ContainsOnlyReferenceEnts is the one caller here that uses this overload, and it
            /// passes true.
            /// </summary>
            public DB.DBObject GetObject(DB.ObjectId id, DB.OpenMode openMode, bool openErased, bool forceOpenOnLockedLayer)
            {
                return innerTrans.GetObject(id, openMode, openErased, forceOpenOnLockedLayer);
            }

            public void Dispose()
            {
                Dispose(true);
                // Once Dispose(true) has released the transaction, the finalizer has nothing left
                // to do, so it is suppressed.
                System.GC.SuppressFinalize(this);
            }

            protected void Dispose(Boolean disposing)
            {
                if (!disposed)
                {
                    // Commit comes before Dispose because disposing an uncommitted transaction
                    // aborts it; every object opened here is opened for read, so committing writes
                    // no changes. From the finalizer disposing is false, and the managed
                    // transaction is left alone.
                    if (disposing && !reusingTopTrans)
                    {
                        if(null != innerTrans)
                        {
                            innerTrans.Commit();
                            innerTrans.Dispose();
                        }
                    }

                    // The reference is dropped on both the explicit and the finalizer path, so any
                    // later GetObject call on this wrapper fails with a NullReferenceException
                    // instead of reaching a finished transaction.
                    innerTrans = null;
                    disposed = true;
                }
            }

            // destruct, if they forget to call Dispose()
            ~RibbonTransaction()
            {
                // Passes false, so from the finalizer only the flag and the reference are cleared
                // and the wrapped transaction is never committed.
                Dispose(false);
            }
        };

        /// <summary>
        /// Starts an open-close transaction on the active database and hands it to the wrapper with
        /// reusingTopTrans false, so the using block that holds the result commits and disposes it.
        /// GetActiveDatabase is dereferenced without a null check, which is why callers test
        /// HasTransactionManager first.
        /// </summary>
        public static RibbonTransaction StartRibbonTransaction()
        {
            DB.TransactionManager tm = GetActiveDatabase().TransactionManager;
            return new RibbonTransaction(tm.StartOpenCloseTransaction(), false);
        }

        /// <summary>
        /// Checks if the object referenced at the passed in id is or inherits from the class
        /// type described in the passed in T.
        /// </summary>
        /// <typeparam name="T">The type to compare the passed in id against.</typeparam>
        /// <param name="dbId">The ObjectId of the object we are comparing to.</param>
        /// <returns>Returns true if the passed in dbId's object class either is or inherits from the passed in class type.</returns>
        public static bool IsDerivedFrom<T>(DB.ObjectId dbId)
        {
            // Routes through the Type overload, so IsDerivedFrom<LabelGroup> also gets the rule
            // that excludes Label objects.
            return IsDerivedFrom(dbId, typeof(T));
        }

        /// <summary>
        /// Checks if the object referenced at the passed in id is or inherits from the class
        /// type passed in.
        /// </summary>
        /// <param name="dbId">The ObjectId of the object we are comparing to.</param>
        /// <param name="baseType">The class type to compare dbId against.</param>
        /// <returns>Returns true if the passed in dbId's object class either is or inherits from the passed in class type.</returns>
        public static bool IsDerivedFrom(DB.ObjectId dbId, Type baseType)
        {
            // LabelGroup class is the base parent class of Label class. To make clear
            // distinction, passing LabelGroup as baseType means strictly LabelGroup,
            // i.e. a derived Label class object id is not acceptable.
            if ((baseType == typeof(LabelGroup)))
            {
                // Example: for a Label id with baseType LabelGroup, the first test is true because
                // Label derives from LabelGroup, but the second is also true, so the result is
                // false; an id of a plain LabelGroup passes both tests and gives true.
                return dbId.ObjectClass.IsDerivedFrom(RXObject.GetClass(baseType))
                    && !dbId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Label)));
            }

            // Only the ObjectId's native runtime class is consulted, so the object is never opened
            // and no transaction is needed.
            return dbId.ObjectClass.IsDerivedFrom(RXObject.GetClass(baseType));
        }

        /// <summary>
        /// Checks to see if all objects in the selection set are all the same passed in type or inherit from that class.
        /// </summary>
        /// <param name="selection">The selection set to examine.</param>
        /// <param name="baseTypes">The base types to compare against.</param>
        /// <returns>Returns true if all objects in the selection are the same passed in type.</returns>
        public static bool ContainsOnlyWithDerivedClass(WINDOWS.Data.Selection selection, params Type[] baseTypes)
        {
            // Starts true only when both the selection and the type list are non-empty, so an
            // empty selection or an empty type list gives false. Items whose ObjectId is null are
            // skipped and never make the result false.
            bool containsOnlyEntsWithDerivedClass = (0 < selection.Count && 0 < baseTypes.Length);

            foreach (WINDOWS.Data.IDataItem itm in selection)
            {
                DB.ObjectId id = itm.ObjectId;
                if (!id.IsNull)
                {
                    bool hasClass = false;
                    // The listed types are alternatives: an item passes if it derives from any one
                    // of them. Example: baseTypes {Alignment, Profile} with one alignment and one
                    // profile gives true; adding a surface makes that item stop the outer loop
                    // with false.
                    foreach (Type baseType in baseTypes)
                    {
                        if (IsDerivedFrom(id, baseType))
                        {
                            hasClass = true;
                            break;
                        }
                    }

                    if (!hasClass)
                    {
                        containsOnlyEntsWithDerivedClass = false;
                        break;
                    }
                }
            }

            return containsOnlyEntsWithDerivedClass;
        }

        /// <summary>
        /// Checks to see if all objects in the selection set are all the same passed in type or inherit from that class.
        /// </summary>
        /// <param name="selection">The selection set to examine.</param>
        /// <param name="types">The types to compare against.</param>
        /// <returns>Returns true if all objects in the selection are the same passed in type.</returns>
        public static bool ContainsOnlyWithoutDerivedClass(WINDOWS.Data.Selection selection, params Type[] types)
        {
            // Same counting rule as ContainsOnlyWithDerivedClass: an empty selection or empty type
            // list gives false, and null ids are skipped.
            bool containsOnlyEntsWithDerivedClass = (0 < selection.Count && 0 < types.Length);

            foreach (WINDOWS.Data.IDataItem itm in selection)
            {
                DB.ObjectId id = itm.ObjectId;
                if (!id.IsNull)
                {
                    bool hasClass = false;
                    foreach (Type type in types)
                    {
                        // Requires the item's native class to be exactly the listed class, so an
                        // object whose class merely derives from a listed type fails.
                        if (id.ObjectClass == RXObject.GetClass(type))
                        {
                            hasClass = true;
                            break;
                        }
                    }

                    if (!hasClass)
                    {
                        containsOnlyEntsWithDerivedClass = false;
                        break;
                    }
                }
            }

            return containsOnlyEntsWithDerivedClass;
        }

        /// <summary>
        /// Checks to see if all objects in the selection set are all the same passed in type or inherit from that class.
        /// </summary>
        /// <param name="selection">The selection set to examine.</param>
        /// <param name="baseTypes">The base types to compare against.</param>
        /// <returns>Returns true if all objects in the selection are the same passed in type.</returns>
        public static bool ContainsOnlyWithDerivedClassMgd(WINDOWS.Data.Selection selection, params Type[] baseTypes)
        {
            // Compares the .NET wrapper type returned by GetObject instead of the native RXClass,
            // so the test follows the managed class hierarchy rather than the native class tree.
            bool containsOnlyEntsWithDerivedClass = (0 < selection.Count && 0 < baseTypes.Length);

            // Without a transaction manager no item is inspected, and the value computed from the
            // counts is returned as it stands.
            if (ContextRuleHelpers.HasTransactionManager())
            {
                using (RibbonTransaction trans = ContextRuleHelpers.StartRibbonTransaction())
                {
                    foreach (WINDOWS.Data.IDataItem itm in selection)
                    {
                        DB.ObjectId id = itm.ObjectId;
                        if (!id.IsNull)
                        {
                            Type dbType = null;
                            DB.DBObject obj = trans.GetObject(id, DB.OpenMode.ForRead);
                            if (null != obj)
                            {
                                dbType = obj.GetType();

                                bool hasClass = false;
                                foreach (Type baseType in baseTypes)
                                {
                                    // IsSubclassOf is false when a type is compared with itself,
                                    // so the equality test is what admits objects of exactly a
                                    // listed type.
                                    if (dbType == baseType || dbType.IsSubclassOf(baseType))
                                    {
                                        hasClass = true;
                                        break;
                                    }
                                }

                                if (!hasClass)
                                {
                                    containsOnlyEntsWithDerivedClass = false;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return containsOnlyEntsWithDerivedClass;
        }

        /// <summary>
        /// Checks to see if all objects in the selection set are all the same passed in type or inherit from that class.
        /// </summary>
        /// <param name="selection">The selection set to examine.</param>
        /// <param name="types">The types to compare against.</param>
        /// <returns>Returns true if all objects in the selection are the same passed in type.</returns>
        public static bool ContainsOnlyWithoutDerivedClassMgd(WINDOWS.Data.Selection selection, params Type[] types)
        {
            // Counting rule as in the other checks: an empty selection or empty type list gives
            // false.
            bool containsOnlyEntsWithDerivedClass = (0 < selection.Count && 0 < types.Length);

            if (ContextRuleHelpers.HasTransactionManager())
            {
                using (RibbonTransaction trans = ContextRuleHelpers.StartRibbonTransaction())
                {
                    foreach (WINDOWS.Data.IDataItem itm in selection)
                    {
                        DB.ObjectId id = itm.ObjectId;
                        if (!id.IsNull)
                        {
                            Type dbType = null;
                            DB.DBObject obj = trans.GetObject(id, DB.OpenMode.ForRead);
                            if (null != obj)
                            {
                                dbType = obj.GetType();

                                bool hasClass = false;
                                foreach (Type type in types)
                                {
                                    // Exact Type equality only, so a wrapper class derived from a
                                    // listed type fails.
                                    if (dbType == type)
                                    {
                                        hasClass = true;
                                        break;
                                    }
                                }

                                if (!hasClass)
                                {
                                    containsOnlyEntsWithDerivedClass = false;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return containsOnlyEntsWithDerivedClass;
        }


        public static bool IsTabVisible(string strTabId)
        {
            bool bFound = false;

            Autodesk.Windows.RibbonControl pRibCtl = Autodesk.AutoCAD.Ribbon.RibbonServices.RibbonPaletteSet.RibbonControl;

            if (pRibCtl != null)
            {
                Autodesk.Windows.RibbonTab pRibTab = pRibCtl.FindTab(strTabId);
                if (pRibTab != null)
                {
                    bFound = pRibTab.IsVisible;
                }
            }

            return bFound;
        }


        public static bool IsCorridorSectionEditorCommandActive()
        {
            bool isActive = false;
            if(ContextRuleHelpers.HasActiveDocument()
                && ContextRuleHelpers.HasActiveDatabase())
            {
                isActive = CivilApplication.ActiveDocument.IsCorridorSectionViewActive;
            }

            return isActive;
        }

        public static bool IsSectionEditorCorridorReferenceObject()
        {
            return CivilApplication.ActiveDocument.IsSectionEditorCorridorReferenceObject;
        }

        public static bool IsDriveCommandActive()
        {
            bool isActive = false;
            if (ContextRuleHelpers.HasActiveDocument()
                && ContextRuleHelpers.HasActiveDatabase())
            {
                isActive = CivilApplication.ActiveDocument.IsDriveActive;
            }

            return isActive;
        }

        public static bool IsPressurePlanLayoutModeActive()
        {
            bool isActive = false;
            if (ContextRuleHelpers.HasActiveDocument()
                && ContextRuleHelpers.HasActiveDatabase())
            {
                isActive = CivilDocumentPressurePipesExtension.IsPressurePlanLayoutActive(CivilApplication.ActiveDocument);
            }
            return isActive;
        }

        public static bool IsPressurePlanLayoutByPathModeActive()
        {
            bool isActive = false;
            if (ContextRuleHelpers.HasActiveDocument()
                && ContextRuleHelpers.HasActiveDatabase())
            {
                isActive = CivilDocumentPressurePipesExtension.IsPressurePlanLayoutByPathActive(CivilApplication.ActiveDocument);
            }
            return isActive;
        }

        public static bool IsPressureProfileLayoutModeActive()
        {
            bool isActive = false;
            if (ContextRuleHelpers.HasActiveDocument()
                && ContextRuleHelpers.HasActiveDatabase())
            {
                isActive = CivilDocumentPressurePipesExtension.IsPressureProfileLayoutActive(CivilApplication.ActiveDocument);
            }
            return isActive;
        }

        /// <summary>
        /// We want to make sure that all objects that are PressureParts that are selected are
        /// reference objects and not the real thing and if they are not PressureParts that
        /// they are all reference objects.
        /// </summary>
        /// <param name="selection"></param>
        /// <returns>True if all objects are reference objects.</returns>
        public static bool ContainsOnlyReferenceEnts(WINDOWS.Data.Selection selection)
        {
            // Starts true, so an empty selection, entries that are not IDataItem, null ids,
            // non-entity objects, or a missing transaction manager all leave the result true; only
            // an entity that fails its reference test makes it false.
            bool isAllReferenceObject = true;

            if (ContextRuleHelpers.HasTransactionManager())
            {
                using (RibbonTransaction trans = ContextRuleHelpers.StartRibbonTransaction())
                {
                    foreach (var itm in selection)
                    {
                        WINDOWS.Data.IDataItem item = itm as WINDOWS.Data.IDataItem;
                        if (null != item)
                        {
                            DB.ObjectId id = item.ObjectId;
                            if (id != DB.ObjectId.Null)
                            {
                                // Erased objects are not opened and locked layers are overridden;
                                // the cast to Entity drops non-entity objects, which are then not
                                // checked at all.
                                Entity obj = trans.GetObject(id, DB.OpenMode.ForRead, false, true) as Entity;
                                if (null != obj)
                                {
                                    // Pressure parts are judged by IsReferenceSubObject and all
                                    // other entities by IsReferenceObject. Example: a pressure
                                    // pipe with IsReferenceSubObject true plus a line with
                                    // IsReferenceObject true gives true; if the pipe's
                                    // IsReferenceSubObject is false the loop stops with false,
                                    // whatever its IsReferenceObject says.
                                    if (obj.GetRXClass().IsDerivedFrom(RXObject.GetClass(typeof(PressurePart))))
                                    {
                                        if (!obj.IsReferenceSubObject)
                                        {
                                            isAllReferenceObject = false;
                                            break;
                                        }
                                    }
                                    else if (!obj.IsReferenceObject)
                                    {
                                        isAllReferenceObject = false;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return isAllReferenceObject;
        }

        /// <summary>
        /// Returns true when no Alignment in the selection has a different AlignmentType. Objects
        /// that are not alignments are ignored, but an item with a null ObjectId makes the result
        /// false; an empty selection or one with no alignments gives true. Example: two centerline
        /// alignments and a profile, with alignType Centerline, give true; adding an offset
        /// alignment gives false.
        /// </summary>
        private static bool IsSpecificAlignment(WINDOWS.Data.Selection selection, AlignmentType alignType)
        {
            bool isType = true;

            if (ContextRuleHelpers.HasTransactionManager())
            {
                using (RibbonTransaction trans = ContextRuleHelpers.StartRibbonTransaction())
                {
                    foreach (WINDOWS.Data.IDataItem itm in selection)
                    {
                        DB.ObjectId dbId = itm.ObjectId;
                        if (dbId != DB.ObjectId.Null)
                        {
                            Alignment algn = trans.GetObject(dbId, DB.OpenMode.ForRead) as Alignment;
                            if (null != algn && (algn.AlignmentType != alignType))
                            {
                                isType = false;
                                break;
                            }
                        }
                        else
                        {
                            isType = false;
                            break;
                        }
                    }
                }
            }

            return isType;
        }

        /// <summary>
        /// Each of these wrappers passes a single AlignmentType to IsSpecificAlignment and takes on
        /// its handling of empty selections and non-alignment items.
        /// </summary>
        public static bool IsCenterLineAlignment(WINDOWS.Data.Selection selection)
        {
            return IsSpecificAlignment(selection, AlignmentType.Centerline);
        }

        public static bool IsOffsetAlignment(WINDOWS.Data.Selection selection)
        {
            return IsSpecificAlignment(selection, AlignmentType.Offset);
        }

        public static bool IsRailAlignment(WINDOWS.Data.Selection selection)
        {
            return IsSpecificAlignment(selection, AlignmentType.Rail);
        }

        public static bool IsCurbReturnAlignment(WINDOWS.Data.Selection selection)
        {
            return IsSpecificAlignment(selection, AlignmentType.CurbReturn);
        }

        public static bool IsMiscAlignment(WINDOWS.Data.Selection selection)
        {
            return IsSpecificAlignment(selection, AlignmentType.Miscellaneous);
        }

        /// <summary>
        /// Collects the distinct SuperelevationType values of the Alignments in the selection;
        /// non-alignments and null ids add nothing, so an empty set means no alignment was read.
        /// The SortedSet drops duplicates, so Count is the number of distinct types found.
        /// </summary>
        private static ISet<SuperelevationType> GetSuperelevationTypes(WINDOWS.Data.Selection selection)
        {
            SortedSet<SuperelevationType> sltns = new SortedSet<SuperelevationType>();

            if (ContextRuleHelpers.HasTransactionManager())
            {
                using (RibbonTransaction trans = ContextRuleHelpers.StartRibbonTransaction())
                {
                    foreach (WINDOWS.Data.IDataItem itm in selection)
                    {
                        DB.ObjectId dbId = itm.ObjectId;
                        if (!dbId.IsNull)
                        {
                            Alignment algn = trans.GetObject(dbId, DB.OpenMode.ForRead) as Alignment;
                            if (null != algn)
                            {
                                // The type is added before the count test, so the loop can stop
                                // right after the item that brought the set to three distinct
                                // values.
                                sltns.Add(algn.SuperelevationType);
                            }

                            if (3 == sltns.Count)
                            {
                                break; // All three criteria exist so none will be applicable.  Don't need to keep checking.
                            }
                        }
                    }
                }
            }

            return sltns;
        }

        public static bool ContainsOnlySuperelevationAlignments(WINDOWS.Data.Selection selection)
        {
            ISet<SuperelevationType> sltns = GetSuperelevationTypes(selection);
            // Example: three alignments all of type Superelevation give the set {Superelevation},
            // so this returns true; an empty set, or one that also holds Cant, gives false.
            return (1 == sltns.Count && sltns.Contains(SuperelevationType.Superelevation));
        }

        public static bool ContainsOnlyCantAlignments(WINDOWS.Data.Selection selection)
        {
            ISet<SuperelevationType> sltns = GetSuperelevationTypes(selection);
            // Example: {Cant} gives true; {Cant, Superelevation} fails the count test and gives
            // false.
            return (1 == sltns.Count && sltns.Contains(SuperelevationType.Cant));
        }

        public static bool ContainsMixedSuperelevationTypeAlignments(WINDOWS.Data.Selection selection)
        {
            ISet<SuperelevationType> sltns = GetSuperelevationTypes(selection);
            // Mixed means more than one distinct value, or the single value Both. Example:
            // {Superelevation, Cant} is true through the first test, {Both} is true through the
            // second, and {Cant} alone is false.
            return (1 < sltns.Count || (1 == sltns.Count && sltns.Contains(SuperelevationType.Both)));
        }

        /// <summary>
        /// Accepts an untyped argument and gives false when it is not an IDataItem, when no
        /// transaction manager exists, or when the object is not a Subassembly.
        /// </summary>
        public static bool IsFromPolyline(object subassembly)
        {
            bool isFromPoly = false;

            WINDOWS.Data.IDataItem dataItem = subassembly as WINDOWS.Data.IDataItem;
            if (null != dataItem && ContextRuleHelpers.HasTransactionManager())
            {
                using (RibbonTransaction trans = ContextRuleHelpers.StartRibbonTransaction())
                {
                    Subassembly sub = trans.GetObject(dataItem.ObjectId, DB.OpenMode.ForRead) as Subassembly;
                    if (null != sub)
                    {
                        try
                        {
                            isFromPoly = (sub.GeometryGenerator.GeometryGenerateMode == SubassemblyGeometryGenerateMode.FromPolyline);
                        }
                        catch (System.Exception)
                        {
                            // The geometry generator may not be available for this subassembly,
                            // so just ignore the exception and return isFromPoly as false.
                        }
                    }
                }
            }

            return isFromPoly;
        }

        /// <summary>
        /// Gives false for a non-IDataItem argument, a missing transaction manager, or an object
        /// that is not a Subassembly.
        /// </summary>
        public static bool HasParentAssembly(object subassembly)
        {
            bool hasParent = false;

            WINDOWS.Data.IDataItem dataItem = subassembly as WINDOWS.Data.IDataItem;
            if (null != dataItem && ContextRuleHelpers.HasTransactionManager())
            {
                using (RibbonTransaction trans = ContextRuleHelpers.StartRibbonTransaction())
                {
                    Subassembly sub = trans.GetObject(dataItem.ObjectId, DB.OpenMode.ForRead) as Subassembly;
                    if (null != sub)
                    {
                        // A subassembly counts as attached exactly when its AssemblyId is
                        // non-null.
                        hasParent = (DB.ObjectId.Null != sub.AssemblyId);
                    }
                }
            }

            return hasParent;
        }

        /// <summary>
        /// Walks the selection once: at most one Assembly may appear (a second returns false), each
        /// Subassembly must have a non-null AssemblyId shared by every subassembly, and any other
        /// class returns false at once. Early returns leave the using block, which still commits
        /// and disposes the transaction.
        /// </summary>
        public static bool ContainsSubassembliesOfSameAssembly(WINDOWS.Data.Selection selection, bool mustSelectParentAssembly)
        {
            DB.ObjectId parent = DB.ObjectId.Null;
            DB.ObjectId asmbId = DB.ObjectId.Null;

            // Without a transaction manager the loop is skipped, both ids stay null, and both
            // final tests give false.
            if (ContextRuleHelpers.HasTransactionManager())
            {
                using (RibbonTransaction trans = ContextRuleHelpers.StartRibbonTransaction())
                {
                    foreach (WINDOWS.Data.IDataItem itm in selection)
                    {
                        DB.ObjectId id = itm.ObjectId;
                        if (DB.ObjectId.Null != id)
                        {
                            // The class tests use only the ObjectId, so only subassemblies are
                            // opened to read their AssemblyId.
                            if (ContextRuleHelpers.IsDerivedFrom<Assembly>(id))
                            {
                                if (DB.ObjectId.Null == parent)
                                {
                                    parent = id;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else if (ContextRuleHelpers.IsDerivedFrom<Subassembly>(id))
                            {
                                Subassembly sub = trans.GetObject(id, DB.OpenMode.ForRead) as Subassembly;
                                if (null != sub)
                                {
                                    if (DB.ObjectId.Null == sub.AssemblyId)
                                    {
                                        // Can't have subassemblies without parent
                                        return false;
                                    }
                                    else if (DB.ObjectId.Null == asmbId)
                                    {
                                        asmbId = sub.AssemblyId;
                                    }
                                    else if (asmbId != sub.AssemblyId)
                                    {
                                        // Here, more than one different asmb was found
                                        return false;
                                    }
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                }
            }

            // When the parent need not be selected, at least one subassembly must have been seen
            // and no assembly may be in the selection. Example: two subassemblies of assembly A
            // give true; adding A itself gives false.
            if (!mustSelectParentAssembly)
            {
                return (DB.ObjectId.Null != asmbId && DB.ObjectId.Null == parent);
            }

            // When the parent must be selected, the selected assembly has to be the one the
            // subassemblies belong to. Example: A plus two of its subassemblies gives true; A
            // alone gives false because no subassembly set asmbId; B plus subassemblies of A gives
            // false.
            return (DB.ObjectId.Null != asmbId) ? (parent == asmbId) : false;
        }

        /// <summary>
        /// Reads the editor's implied selection rather than a passed selection. Returns true only
        /// for exactly two objects, one MassHaulView and one MassHaulLine, where the view's
        /// MassHaulLineId is that line; no active editor gives false.
        /// </summary>
        public static bool IsMHLinthisMHV()
        {
            bool isLineInView = false;

            if (!ContextRuleHelpers.HasActiveEditor())
            {
                return isLineInView;
            }

            Autodesk.AutoCAD.EditorInput.Editor ed = ContextRuleHelpers.GetActiveEditor();
            // Only a status of OK carries a selection; any other status, or a count other than
            // two, leaves the result false.
            AM.PromptSelectionResult psr = ed.SelectImplied();
            if (psr.Status == AM.PromptStatus.OK)
            {
                AM.SelectionSet sset = psr.Value;
                if (sset.Count != 2)
                {
                    isLineInView = false;
                }
                else
                {
                    if (ContextRuleHelpers.HasTransactionManager())
                    {
                        using (RibbonTransaction trans = ContextRuleHelpers.StartRibbonTransaction())
                        {
                            DB.ObjectId idMHL = DB.ObjectId.Null;
                            DB.ObjectId idMHV = DB.ObjectId.Null;
                            // Both orders are tried because the two objects may appear either way
                            // round; if neither pairing matches, both ids stay null and the view
                            // is never opened.
                            if (ContextRuleHelpers.IsDerivedFrom<MassHaulView>(sset[0].ObjectId) &&
                                ContextRuleHelpers.IsDerivedFrom<MassHaulLine>(sset[1].ObjectId))
                            {
                                idMHV = sset[0].ObjectId;
                                idMHL = sset[1].ObjectId;
                            }
                            else if (ContextRuleHelpers.IsDerivedFrom<MassHaulView>(sset[1].ObjectId) &&
                                ContextRuleHelpers.IsDerivedFrom<MassHaulLine>(sset[0].ObjectId))
                            {
                                idMHV = sset[1].ObjectId;
                                idMHL = sset[0].ObjectId;
                            }

                            if (!idMHL.IsNull && !idMHV.IsNull)
                            {
                                MassHaulView huldv = trans.GetObject(idMHV, DB.OpenMode.ForRead) as MassHaulView;
                                if (null != huldv)
                                {
                                    if (huldv.MassHaulLineId == idMHL)
                                    {
                                        isLineInView = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return isLineInView;
        }

        /// <summary>
        /// Every item must have a non-null id and be a SampleLine, and all must share the first
        /// one's GroupId; any other object or a null id gives false. An empty selection or a
        /// missing transaction manager gives true. Example: two sample lines of group G give true;
        /// one of G and one of H give false at the second.
        /// </summary>
        public static bool IsSLinSLG(WINDOWS.Data.Selection selection)
        {
            bool sameSLG = true;
            if (ContextRuleHelpers.HasTransactionManager())
            {
                using (RibbonTransaction trans = ContextRuleHelpers.StartRibbonTransaction())
                {
                    DB.ObjectId idSLG = DB.ObjectId.Null;
                    foreach (WINDOWS.Data.IDataItem itm in selection)
                    {
                        DB.ObjectId id = itm.ObjectId;
                        if (id != DB.ObjectId.Null)
                        {
                            SampleLine sl = trans.GetObject(id, DB.OpenMode.ForRead) as SampleLine;
                            if (null != sl)
                            {
                                if (idSLG == DB.ObjectId.Null)
                                {
                                    idSLG = sl.GroupId;
                                }
                                else if (idSLG != sl.GroupId)
                                {
                                    sameSLG = false;
                                    break;
                                }
                            }
                            else
                            {
                                sameSLG = false;
                                break;
                            }
                        }
                        else
                        {
                            sameSLG = false;
                            break;
                        }
                    }
                }
            }

            return sameSLG;
        }

        /// <summary>
        /// True only when at least one CogoPoint is found and every CogoPoint found has
        /// IsSurveyPoint set; entries that are not IDataItem or not CogoPoints are skipped without
        /// changing the result. Example: a survey point and a line give true; a line alone gives
        /// false; a survey point followed by a non-survey point gives false.
        /// </summary>
        public static bool IsSurveyPoint(WINDOWS.Data.Selection selection)
        {
            bool isSurveyPt = false;
            if (ContextRuleHelpers.HasTransactionManager())
            {
                using (RibbonTransaction trans = ContextRuleHelpers.StartRibbonTransaction())
                {
                    foreach (var itm in selection)
                    {
                        WINDOWS.Data.IDataItem item = itm as WINDOWS.Data.IDataItem;
                        if (null != item)
                        {
                            CogoPoint cpt = trans.GetObject(item.ObjectId, DB.OpenMode.ForRead) as CogoPoint;
                            if (null != cpt)
                            {
                                if (cpt.IsSurveyPoint)
                                {
                                    isSurveyPt = true;
                                }
                                else
                                {
                                    isSurveyPt = false;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return isSurveyPt;
        }

        public static bool IsSameSectionType(WINDOWS.Data.Selection selection)
        {
            // Same type means every item shares the first item's native ObjectClass, as
            // HasMoreThanOneTypes compares them; an empty or single-item selection counts as the
            // same type.
            bool isSameType = !HasMoreThanOneTypes(selection);
            return isSameType;
        }

        /// <summary>
        /// Works on the implied selection: it needs exactly two objects, a SectionView and a
        /// Section in either order, and reports whether they belong together. Any other status or
        /// count gives false.
        /// </summary>
        public static bool IsSectionInTheView()
        {
            bool isInView = true;
            if (!ContextRuleHelpers.HasActiveEditor())
            {
                return isInView;
            }

            Autodesk.AutoCAD.EditorInput.Editor ed = ContextRuleHelpers.GetActiveEditor();
            AM.PromptSelectionResult psr = ed.SelectImplied();
            if (psr.Status == AM.PromptStatus.OK)
            {
                AM.SelectionSet sset = psr.Value;
                if (sset.Count == 2)
                {
                    if (ContextRuleHelpers.HasTransactionManager())
                    {
                        using (RibbonTransaction trans = ContextRuleHelpers.StartRibbonTransaction())
                        {
                            SectionView su = null;
                            Section se = null;
                            // The first object is tried as the view; if it is not one, the roles
                            // are swapped and both objects are read the other way round. Two views
                            // or two sections leave su or se null, which gives false.
                            su = trans.GetObject(sset[0].ObjectId, DB.OpenMode.ForRead) as SectionView;
                            if (null != su)
                            {
                                se = trans.GetObject(sset[1].ObjectId, DB.OpenMode.ForRead) as Section;
                            }
                            else
                            {
                                su = trans.GetObject(sset[1].ObjectId, DB.OpenMode.ForRead) as SectionView;
                                se = trans.GetObject(sset[0].ObjectId, DB.OpenMode.ForRead) as Section;
                            }

                            if (null != su && null != se)
                            {
                                // A section belongs in this view when the view's ParentEntityId is
                                // the same object as the section's SampleLineId.
                                if (su.ParentEntityId == se.SampleLineId)
                                {
                                    isInView = true;
                                }
                                else
                                {
                                    isInView = false;
                                }
                            }
                            else
                            {
                                isInView = false;
                            }
                        }
                    }
                }
                else
                {
                    isInView = false;
                }
            }
            else
            {
                isInView = false;
            }

            return isInView;
        }

        /// <summary>
        /// Compares each item's native ObjectClass with that of selection[0]. Zero or one item, or
        /// a first entry that is not an IDataItem, gives false, and later non-IDataItem entries are
        /// skipped. Only class identity counts, so a subclass and its base are two types. Example:
        /// alignment, alignment, profile gives true at the third item.
        /// </summary>
        public static bool HasMoreThanOneTypes(WINDOWS.Data.Selection selection)
        {
            bool isManyTypes = false;
            if (selection.Count > 1)
            {
                WINDOWS.Data.IDataItem item = selection[0] as WINDOWS.Data.IDataItem;
                if (null != item)
                {
                    RXObject cls = item.ObjectId.ObjectClass;
                    for (int i = 1; i < selection.Count; i++)
                    {
                        WINDOWS.Data.IDataItem itmI = selection[i] as WINDOWS.Data.IDataItem;
                        if (null != itmI)
                        {
                            if (cls != itmI.ObjectId.ObjectClass)
                            {
                                isManyTypes = true;
                                break;
                            }
                        }
                    }
                }
            }

            return isManyTypes;
        }

        /// <summary>
        /// Uses the implied selection and passes each picked object's ObjectId together with its
        /// GraphicsSystemMarkerPtr to ProjectionUtil. Returns true only if the set is non-empty and
        /// every object passes; the first failing object stops the loop with false, and no active
        /// editor or a non-OK status gives false.
        /// </summary>
        public static bool ContainsOnlyProfileProjectionEnts()
        {
            bool isAllProfileProj = false;
            if (!ContextRuleHelpers.HasActiveEditor())
            {
                return isAllProfileProj;
            }

            Autodesk.AutoCAD.EditorInput.Editor ed = ContextRuleHelpers.GetActiveEditor();
            AM.PromptSelectionResult psr = ed.SelectImplied();
            if (psr.Status == AM.PromptStatus.OK)
            {
                AM.SelectionSet sset = psr.Value;
                foreach(AM.SelectedObject so in sset)
                {
                    if (ProjectionUtil.IsProfileProjectionObject(so.ObjectId, so.GraphicsSystemMarkerPtr))
                    {
                        isAllProfileProj = true;
                    }
                    else
                    {
                        isAllProfileProj = false;
                        break;
                    }
                }
            }

            return isAllProfileProj;
        }

        /// <summary>
        /// Same pattern as ContainsOnlyProfileProjectionEnts, using the section projection test:
        /// true only for a non-empty implied selection in which every object passes.
        /// </summary>
        public static bool ContainsOnlySectionProjectionEnts()
        {
            bool isAllSectProj = false;
            if (!ContextRuleHelpers.HasActiveEditor())
            {
                return isAllSectProj;
            }

            Autodesk.AutoCAD.EditorInput.Editor ed = ContextRuleHelpers.GetActiveEditor();
            AM.PromptSelectionResult psr = ed.SelectImplied();
            if (psr.Status == AM.PromptStatus.OK)
            {
                AM.SelectionSet sset = psr.Value;
                foreach (AM.SelectedObject so in sset)
                {
                    if (ProjectionUtil.IsSectionProjectionObject(so.ObjectId, so.GraphicsSystemMarkerPtr))
                    {
                        isAllSectProj = true;
                    }
                    else
                    {
                        isAllSectProj = false;
                        break;
                    }
                }
            }

            return isAllSectProj;
        }

        /// <summary>
        /// Maps one item to a ViewFrameGroup id: a ViewFrameGroup maps to itself, a ViewFrame or
        /// MatchLine maps to its GroupId, and any other object or a null id maps to ObjectId.Null.
        /// The direct cast throws InvalidCastException when obj is not an IDataItem.
        /// </summary>
        private static DB.ObjectId GetPlanProdVFGId(object obj)
        {
            DB.ObjectId idMvfg = DB.ObjectId.Null;

            DB.ObjectId id = ((WINDOWS.Data.IDataItem)obj).ObjectId;
            if (id != DB.ObjectId.Null)
            {
                // Tested before the transaction-manager check, so a selected group yields its own
                // id even when no transaction can be started.
                if (IsDerivedFrom<ViewFrameGroup>(id))
                {
                    idMvfg = id;
                }
                else if (ContextRuleHelpers.HasTransactionManager())
                {
                    using (RibbonTransaction trans = ContextRuleHelpers.StartRibbonTransaction())
                    {
                        if (IsDerivedFrom<ViewFrame>(id))
                        {
                            ViewFrame vf = trans.GetObject(id, DB.OpenMode.ForRead) as ViewFrame;
                            if (null != vf)
                            {
                                idMvfg = vf.GroupId;
                            }
                        }
                        else if (IsDerivedFrom<MatchLine>(id))
                        {
                            MatchLine ml = trans.GetObject(id, DB.OpenMode.ForRead) as MatchLine;
                            if (null != ml)
                            {
                                idMvfg = ml.GroupId;
                            }
                        }
                    }
                }
            }

            return idMvfg;
        }

        /// <summary>
        /// A first pass counts selected ViewFrameGroups and gives false at the second one.
        /// Otherwise each item is mapped to its group and compared with the first item's group,
        /// ignoring items that map to Null. Example: two view frames of group G and a match line of
        /// G give true; a view frame of G plus group H give false in the second pass.
        /// </summary>
        public static bool IsInSameVFG(WINDOWS.Data.Selection selection)
        {
            bool inSameVfg = true;
            int numMVFG = 0;
            foreach (WINDOWS.Data.IDataItem itm in selection)
            {
                DB.ObjectId id = itm.ObjectId;
                if (id != DB.ObjectId.Null && IsDerivedFrom<ViewFrameGroup>(id))
                {
                    numMVFG++;

                    if (numMVFG >= 2)
                    {
                        inSameVfg = false;
                        break;
                    }
                }
            }

            if (numMVFG < 2)
            {
                // selection[0] sets the reference group; if it maps to Null, any later item that
                // has a group makes the result false.
                DB.ObjectId idMvfg = GetPlanProdVFGId(selection[0]);
                foreach (var itm in selection)
                {
                    DB.ObjectId id = GetPlanProdVFGId(itm);
                    if (id != DB.ObjectId.Null && id != idMvfg)
                    {
                        inSameVfg = false;
                        break;
                    }
                }
            }

            return inSameVfg;
        }

        /// <summary>
        /// Returns a count from IntersectionUtil for one item: a CurbReturn alignment or profile
        /// gives 1 when IntersectionUtil accepts it and 0 otherwise, an Offset alignment or profile
        /// gives NumOffsetBelongsToIX, and a corridor gives NumIXsInCorridor. Any other object or
        /// type, a null id, or a missing transaction manager gives 0; a non-IDataItem argument
        /// throws InvalidCastException from the direct cast.
        /// </summary>
        public static int NumBelongsToIX(object obj)
        {
            int numBelongsToIX = 0;

            DB.ObjectId id = ((WINDOWS.Data.IDataItem)obj).ObjectId;
            if (!id.IsNull && ContextRuleHelpers.HasTransactionManager())
            {
                using (RibbonTransaction trans = ContextRuleHelpers.StartRibbonTransaction())
                {
                    if (ContextRuleHelpers.IsDerivedFrom<Alignment>(id))
                    {
                        Alignment algn = trans.GetObject(id, DB.OpenMode.ForRead) as Alignment;
                        if (null != algn)
                        {
                            // Alignment types other than CurbReturn and Offset leave the count at
                            // 0.
                            if (algn.AlignmentType == AlignmentType.CurbReturn)
                            {
                                if (IntersectionUtil.IsIXCRAlignment(algn))
                                {
                                    numBelongsToIX = 1;
                                }
                            }
                            else if (algn.AlignmentType == AlignmentType.Offset)
                            {
                                numBelongsToIX = IntersectionUtil.NumOffsetBelongsToIX(algn);
                            }
                        }
                    }
                    else if (ContextRuleHelpers.IsDerivedFrom<Profile>(id))
                    {
                        Profile pro = trans.GetObject(id, DB.OpenMode.ForRead) as Profile;
                        if (null != pro)
                        {
                            if (pro.ProfileType == ProfileType.CurbReturn)
                            {
                                if (IntersectionUtil.IsIXCRProfile(pro))
                                {
                                    numBelongsToIX = 1;
                                }
                            }
                            else if (pro.ProfileType == ProfileType.Offset)
                            {
                                numBelongsToIX = IntersectionUtil.NumOffsetBelongsToIX(pro);
                            }
                        }
                    }
                    else if (ContextRuleHelpers.IsDerivedFrom<Corridor>(id))
                    {
                        Corridor cr = trans.GetObject(id, DB.OpenMode.ForRead) as Corridor;
                        if (null != cr)
                        {
                            numBelongsToIX = IntersectionUtil.NumIXsInCorridor(cr);
                        }
                    }
                }
            }

            return numBelongsToIX;
        }

        /// <summary>
        /// BelongsToOnlyOneIX and BelongsToMoreThanOneIX each recompute the count, so each call
        /// opens its own transaction. Example: a count of 2 makes this false and
        /// BelongsToMoreThanOneIX true.
        /// </summary>
        public static bool BelongsToOnlyOneIX(object obj)
        {
            return 1 == NumBelongsToIX(obj);
        }

        public static bool BelongsToMoreThanOneIX(object obj)
        {
            return 1 < NumBelongsToIX(obj);
        }

        /// <summary>
        /// Tests every id against idNetwork: a Part must have that NetworkId, a ProfileViewPart is
        /// resolved through ModelPartId to its Part and tested the same way, and an Interference
        /// passes if either of its networks is idNetwork. Objects of other classes are not tested.
        /// FindCommonNetwork calls this while its own transaction is still open, so this one runs
        /// alongside it.
        /// </summary>
        private static bool HasCommonNetwork(DB.ObjectIdCollection objs, DB.ObjectId idNetwork)
        {
            bool hasIt = true;
            if (!idNetwork.IsNull && ContextRuleHelpers.HasTransactionManager())
            {
                using (RibbonTransaction trans = ContextRuleHelpers.StartRibbonTransaction())
                {
                    foreach (DB.ObjectId id in objs)
                    {
                        if (IsDerivedFrom<Part>(id))
                        {
                            Part prt = trans.GetObject(id, DB.OpenMode.ForRead) as Part;
                            // A Part that cannot be read or belongs to another network ends the
                            // loop with false.
                            if (null != prt && prt.NetworkId == idNetwork)
                            {
                                continue;
                            }

                            hasIt = false;
                            break;
                        }
                        else if (IsDerivedFrom<ProfileViewPart>(id))
                        {
                            ProfileViewPart pvp = trans.GetObject(id, DB.OpenMode.ForRead) as ProfileViewPart;
                            if (null != pvp)
                            {
                                Part prt = trans.GetObject(pvp.ModelPartId, DB.OpenMode.ForRead) as Part;
                                if (null != prt && prt.NetworkId == idNetwork)
                                {
                                    continue;
                                }

                                hasIt = false;
                                break;
                            }
                        }
                        else if (IsDerivedFrom<Interference>(id))
                        {
                            Interference inter = trans.GetObject(id, DB.OpenMode.ForRead) as Interference;
                            // An Interference joins two networks, so either side is accepted.
                            // Example: an interference between networks N1 and N2 passes for
                            // idNetwork N2.
                            if (null == inter || (inter.Network1Id != idNetwork && inter.Network2Id != idNetwork))
                            {
                                hasIt = false;
                                break;
                            }
                        }
                    }
                }
            }

            return hasIt;
        }

        /// <summary>
        /// Returns the network every id belongs to, or ObjectId.Null for an empty collection, a
        /// first object of an unsupported class, or a failed check. One id is read directly; with
        /// several, the candidate comes from objs[0] and HasCommonNetwork confirms it against the
        /// whole collection, including objs[0].
        /// </summary>
        public static DB.ObjectId FindCommonNetwork(DB.ObjectIdCollection objs)
        { 
            DB.ObjectId idNetwork = DB.ObjectId.Null;
            if (objs.Count == 1)
            {
                if (ContextRuleHelpers.HasTransactionManager())
                {
                    using (RibbonTransaction trans = ContextRuleHelpers.StartRibbonTransaction())
                    {
                        DB.ObjectId id = objs[0];
                        if (IsDerivedFrom<Part>(id))
                        {
                            Part prt = trans.GetObject(id, DB.OpenMode.ForRead) as Part;
                            if (null != prt)
                            {
                                idNetwork = prt.NetworkId;
                            }
                        }
                        else if (IsDerivedFrom<ProfileViewPart>(id))
                        {
                            ProfileViewPart pvp = trans.GetObject(id, DB.OpenMode.ForRead) as ProfileViewPart;
                            if (null != pvp)
                            {
                                Part prt = trans.GetObject(pvp.ModelPartId, DB.OpenMode.ForRead) as Part;
                                if (null != prt)
                                {
                                    idNetwork = prt.NetworkId;
                                }
                            }
                        }
                        else if (IsDerivedFrom<Interference>(id))
                        {
                            // For a single Interference the interference's own id becomes the
                            // result; IsInSameNetwork only tests the result for null.
                            idNetwork = id;
                        }
                    }
                }
            }
            else if (objs.Count > 1)
            {
                if (ContextRuleHelpers.HasTransactionManager())
                {
                    using (RibbonTransaction trans = ContextRuleHelpers.StartRibbonTransaction())
                    {
                        DB.ObjectId id = objs[0];
                        if (IsDerivedFrom<Part>(id))
                        {
                            Part prt = trans.GetObject(id, DB.OpenMode.ForRead) as Part;
                            if (HasCommonNetwork(objs, prt.NetworkId))
                            {
                                idNetwork = prt.NetworkId;
                            }
                        }
                        else if (IsDerivedFrom<ProfileViewPart>(id))
                        {
                            ProfileViewPart pvp = trans.GetObject(id, DB.OpenMode.ForRead) as ProfileViewPart;
                            if (null != pvp)
                            {
                                Part prt = trans.GetObject(pvp.ModelPartId, DB.OpenMode.ForRead) as Part;
                                if (null != prt && HasCommonNetwork(objs, prt.NetworkId))
                                {
                                    idNetwork = prt.NetworkId;
                                }
                            }
                        }
                        else if (IsDerivedFrom<Interference>(id))
                        {
                            Interference inter = trans.GetObject(id, DB.OpenMode.ForRead) as Interference;
                            if (null != inter)
                            {
                                // Network1Id is tried first, so when every object fits both
                                // networks the result is Network1Id. Example: an interference
                                // between N1 and N2 plus a part in N2 fails the N1 test and
                                // returns N2.
                                if (HasCommonNetwork(objs, inter.Network1Id))
                                {
                                    idNetwork = inter.Network1Id;
                                }
                                else if (HasCommonNetwork(objs, inter.Network2Id))
                                {
                                    idNetwork = inter.Network2Id;
                                }
                            }
                        }
                    }
                }
            }

            return idNetwork;
        }

        /// <summary>
        /// Copies each item's ObjectId into an array so the selection can go through the collection
        /// overload; a non-IDataItem entry throws InvalidCastException.
        /// </summary>
        private static DB.ObjectId FindCommonNetwork(WINDOWS.Data.Selection selection)
        {
            DB.ObjectId[] ids = new DB.ObjectId[selection.Count];
            for (int i = 0; i < selection.Count; i++)
            {
                ids[i] = ((WINDOWS.Data.IDataItem)selection[i]).ObjectId;
            }

            return FindCommonNetwork(new DB.ObjectIdCollection(ids));
        }

        /// <summary>
        /// True whenever FindCommonNetwork gives any non-null id, so an empty selection gives
        /// false.
        /// </summary>
        public static bool IsInSameNetwork(WINDOWS.Data.Selection selection)
        {
            bool sameNetwork = true;
            if (FindCommonNetwork(selection).IsNull)
            {
                sameNetwork = false;
            }

            return sameNetwork;
        }

        /// <summary>
        /// Maps each item to a view id, a Graph to itself and a Label or LabelGroup to the
        /// FeatureId of its LabelBase, and requires every item with a non-null id to map to the
        /// same non-null id. Any other class gives false; null ids are skipped, so an empty
        /// selection gives true. Example: two labels whose FeatureId is graph V plus V itself give
        /// true.
        /// </summary>
        public static bool IsInSameView(WINDOWS.Data.Selection selection)
        {
            bool isInSameView = true;
            DB.ObjectId idUsingView = DB.ObjectId.Null;
            foreach (WINDOWS.Data.IDataItem itm in selection)
            {
                DB.ObjectId id = itm.ObjectId;
                if (id != DB.ObjectId.Null)
                {
                    DB.ObjectId idCurrentView = DB.ObjectId.Null;
                    if (IsDerivedFrom<Graph>(id))
                    {
                        // Objects of tables and graph styles are graph objects themselves
                        idCurrentView = id;
                    }
                    else if (IsDerivedFrom<LabelGroup>(id) || IsDerivedFrom<Label>(id))
                    {
                        // Each label opens its own transaction inside the loop; without a
                        // transaction manager idCurrentView stays null and the test below gives
                        // false.
                        if (ContextRuleHelpers.HasTransactionManager())
                        {
                            using (RibbonTransaction trans = ContextRuleHelpers.StartRibbonTransaction())
                            {
                                LabelBase lbl = trans.GetObject(id, DB.OpenMode.ForRead) as LabelBase;
                                if (null != lbl)
                                {
                                    idCurrentView = lbl.FeatureId;
                                }
                                else
                                {
                                    isInSameView = false;
                                    break;
                                }
                            }
                        }
                    }

                    if (idCurrentView == DB.ObjectId.Null)
                    {
                        isInSameView = false;
                        break;
                    }

                    if (idUsingView == DB.ObjectId.Null)
                    {
                        idUsingView = idCurrentView;
                    }
                    else if (idUsingView != idCurrentView)
                    {
                        isInSameView = false;
                        break;
                    }
                }
            }

            return isInSameView;
        }

        /// <summary>
        /// Every item must expose a non-null ObjectId of a Label or LabelGroup class; an
        /// InvalidOperationException while reading ObjectId, a null id, or any other class gives
        /// false at once, and an empty selection gives true.
        /// </summary>
        public static bool ContainsOnlyLabels(WINDOWS.Data.Selection selection)
        {
            bool onlyLabels = true;
            foreach (WINDOWS.Data.IDataItem item in selection)
            {
                DB.ObjectId id = DB.ObjectId.Null;
                try
                {
                    id = item.ObjectId;
                }
                catch (System.InvalidOperationException)
                {
                    onlyLabels = false;
                    break;
                }

                if (id != DB.ObjectId.Null)
                {
                    // IsDerivedFrom<LabelGroup> rejects labels, so the separate Label test is what
                    // admits them.
                    if (IsDerivedFrom<Label>(id) || IsDerivedFrom<LabelGroup>(id))
                    {
                        continue;
                    }

                    onlyLabels = false;
                    break;
                }

                onlyLabels = false;
                break;
            }

            return onlyLabels;
        }

        /// <summary>
        /// Returns true if the selected object is a PointCloud that is a Civil point cloud.
        /// </summary>
        /// <param name="obj">PointCloud</param>
        /// <returns>true or false.</returns>
        public static bool IsC3DPointCloud(object obj)
        {
            // Requires the exact PointCloud class, so an object whose class derives from it is not
            // passed to PointCloudUtility; a non-IDataItem argument throws InvalidCastException
            // from the direct cast.
            bool pointCloudIsCivil = false;
            DB.ObjectId id = ((WINDOWS.Data.IDataItem)obj).ObjectId;
            if (id.ObjectClass == RXObject.GetClass(typeof(PointCloud)))
            {
                pointCloudIsCivil = PointCloudUtility.IsCivilPointCloud(id);
            }

            return pointCloudIsCivil;
        }

        /// <summary>
        /// Every id must be a PressurePart in idNetwork, a ProfileViewPressurePart whose model part
        /// is in idNetwork, or an Alignment or Profile whose pipe-run network, read through
        /// CivilDocumentPressurePipesExtension, is idNetwork. Unlike HasCommonNetwork, any other
        /// class gives false.
        /// </summary>
        private static bool HasCommonPressureNetwork(DB.ObjectIdCollection objs, DB.ObjectId idNetwork)
        {
            bool hasIt = true;
            if (!idNetwork.IsNull && ContextRuleHelpers.HasTransactionManager())
            {
                using (RibbonTransaction trans = ContextRuleHelpers.StartRibbonTransaction())
                {
                    foreach (DB.ObjectId id in objs)
                    {
                        if (IsDerivedFrom<PressurePart>(id))
                        {
                            PressurePart prt = trans.GetObject(id, DB.OpenMode.ForRead) as PressurePart;
                            if (null != prt && prt.NetworkId == idNetwork)
                            {
                                continue;
                            }

                            hasIt = false;
                            break;
                        }
                        else if (IsDerivedFrom<ProfileViewPressurePart>(id))
                        {
                            ProfileViewPressurePart pvp = trans.GetObject(id, DB.OpenMode.ForRead) as ProfileViewPressurePart;
                            if (null != pvp)
                            {
                                PressurePart prt = trans.GetObject(pvp.ModelPartId, DB.OpenMode.ForRead) as PressurePart;
                                if (null != prt && prt.NetworkId == idNetwork)
                                {
                                    continue;
                                }
                            }

                            // Unlike HasCommonNetwork, a ProfileViewPressurePart that cannot be
                            // read, or whose model part lies in another network, fails the test.
                            hasIt = false;
                            break;
                        }
                        else if (IsDerivedFrom<Alignment>(id))
                        {
                            // An alignment whose pipe-run path network differs from idNetwork
                            // fails.
                            if (CivilDocumentPressurePipesExtension.GetPressureNetworkIdFromPipeRunPath(CivilApplication.ActiveDocument, id) == idNetwork)
                            {
                                continue;
                            }

                            hasIt = false;
                            break;
                        }
                        else if (IsDerivedFrom<Profile>(id))
                        {
                            if (CivilDocumentPressurePipesExtension.GetPressureNetworkIdFromPipeRunProfile(CivilApplication.ActiveDocument, id) == idNetwork)
                            {
                                continue;
                            }

                            hasIt = false;
                            break;
                        }
                        else
                        {
                            hasIt = false;
                            break;
                        }
                    }
                }
            }

            return hasIt;
        }

        /// <summary>
        /// Same structure as FindCommonNetwork: one id yields its network directly, while several
        /// ids take the candidate from objs[0] and confirm it with HasCommonPressureNetwork.
        /// Alignments are resolved as pipe-run paths and profiles as pipe-run profiles.
        /// </summary>
        public static DB.ObjectId FindCommonPressureNetwork(DB.ObjectIdCollection objs)
        {
            DB.ObjectId idNetwork = DB.ObjectId.Null;
            if (objs.Count == 1)
            {
                if (ContextRuleHelpers.HasTransactionManager())
                {
                    using (RibbonTransaction trans = ContextRuleHelpers.StartRibbonTransaction())
                    {
                        DB.ObjectId id = objs[0];
                        if (IsDerivedFrom<PressurePart>(id))
                        {
                            PressurePart prt = trans.GetObject(id, DB.OpenMode.ForRead) as PressurePart;
                            if (null != prt)
                            {
                                idNetwork = prt.NetworkId;
                            }
                        }
                        else if (IsDerivedFrom<ProfileViewPressurePart>(id))
                        {
                            ProfileViewPressurePart pvp = trans.GetObject(id, DB.OpenMode.ForRead) as ProfileViewPressurePart;
                            if (null != pvp)
                            {
                                PressurePart prt = trans.GetObject(pvp.ModelPartId, DB.OpenMode.ForRead) as PressurePart;
                                if (null != prt)
                                {
                                    idNetwork = prt.NetworkId;
                                }
                            }
                        }
                        else if (IsDerivedFrom<Alignment>(id))
                        {
                            idNetwork = CivilDocumentPressurePipesExtension.GetPressureNetworkIdFromPipeRunPath(CivilApplication.ActiveDocument, id);
                        }
                        else if (IsDerivedFrom<Profile>(id))
                        {
                            idNetwork = CivilDocumentPressurePipesExtension.GetPressureNetworkIdFromPipeRunProfile(CivilApplication.ActiveDocument, id);
                        }
                    }
                }
            }
            else if (objs.Count > 1)
            {
                if (ContextRuleHelpers.HasTransactionManager())
                {
                    using (RibbonTransaction trans = ContextRuleHelpers.StartRibbonTransaction())
                    {
                        DB.ObjectId id = objs[0];
                        if (IsDerivedFrom<PressurePart>(id))
                        {
                            PressurePart prt = trans.GetObject(id, DB.OpenMode.ForRead) as PressurePart;
                            if (HasCommonPressureNetwork(objs, prt.NetworkId))
                            {
                                idNetwork = prt.NetworkId;
                            }
                        }
                        else if (IsDerivedFrom<ProfileViewPressurePart>(id))
                        {
                            ProfileViewPressurePart pvp = trans.GetObject(id, DB.OpenMode.ForRead) as ProfileViewPressurePart;
                            if (null != pvp)
                            {
                                PressurePart prt = trans.GetObject(pvp.ModelPartId, DB.OpenMode.ForRead) as PressurePart;
                                if (null != prt && HasCommonPressureNetwork(objs, prt.NetworkId))
                                {
                                    idNetwork = prt.NetworkId;
                                }
                            }
                        }
                        else if (IsDerivedFrom<Alignment>(id))
                        {
                            DB.ObjectId netId = CivilDocumentPressurePipesExtension.GetPressureNetworkIdFromPipeRunPath(CivilApplication.ActiveDocument, id);

                            // netId is tested for null first because HasCommonPressureNetwork
                            // returns true for a null idNetwork, which would otherwise pass the
                            // check without testing any object.
                            if (!netId.IsNull && HasCommonPressureNetwork(objs, netId))
                            {
                                idNetwork = netId;
                            }
                        }
                        else if (IsDerivedFrom<Profile>(id))
                        {
                            DB.ObjectId netId = CivilDocumentPressurePipesExtension.GetPressureNetworkIdFromPipeRunProfile(CivilApplication.ActiveDocument, id);
                            if (!netId.IsNull && HasCommonPressureNetwork(objs, netId))
                            {
                                idNetwork = netId;
                            }
                        }
                    }
                }
            }

            return idNetwork;
        }

        private static DB.ObjectId FindCommonPressureNetwork(WINDOWS.Data.Selection selection)
        {
            DB.ObjectId[] ids = new DB.ObjectId[selection.Count];
            for (int i = 0; i < selection.Count; i++)
            {
                ids[i] = ((WINDOWS.Data.IDataItem)selection[i]).ObjectId;
            }

            return FindCommonPressureNetwork(new DB.ObjectIdCollection(ids));
        }

        /// <summary>
        /// Check if given selection is in a common pressure network.
        /// </summary>
        /// <param name="selection"></param>
        /// <param name="excludePathBased">If true, return false for path-based networks.</param>
        /// <returns></returns>
        public static bool IsInSamePressureNetwork(WINDOWS.Data.Selection selection, bool excludePathBased = false)
        {
            // A null result from FindCommonPressureNetwork, including for an empty selection,
            // makes the answer false before the optional step.
            bool sameNetwork = true;
            DB.ObjectId idPrsNetwork = FindCommonPressureNetwork(selection);

            if (idPrsNetwork.IsNull)
            {
                sameNetwork = false;
            }

            // With excludePathBased the network is also opened and must be non-empty and have no
            // pipe run; if it cannot be opened as a PressurePipeNetwork, or no transaction manager
            // exists, the result is false.
            if (excludePathBased && sameNetwork)
            {
                if (ContextRuleHelpers.HasTransactionManager())
                {
                    using (RibbonTransaction trans = ContextRuleHelpers.StartRibbonTransaction())
                    {
                        var prsNetwork = trans.GetObject(idPrsNetwork, DB.OpenMode.ForRead) as PressurePipeNetwork;
                        sameNetwork = (null != prsNetwork && !prsNetwork.IsEmpty && !prsNetwork.HasPipeRun);
                    }
                }
                else
                {
                    sameNetwork = false;
                }
            }

            return sameNetwork;
        }

        /// <summary>
        /// Returns true as soon as any alignment maps to a pressure network as a pipe-run path;
        /// other items are ignored, and an empty selection gives false.
        /// </summary>
        public static bool HasPipeRunPath(WINDOWS.Data.Selection selection)
        {
            for (int i = 0; i < selection.Count; i++)
            {
                // Direct cast: a non-IDataItem entry throws InvalidCastException.
                var id = ((WINDOWS.Data.IDataItem)selection[i]).ObjectId;
                if (ContextRuleHelpers.IsDerivedFrom<Alignment>(id))
                {
                    if (!CivilDocumentPressurePipesExtension.GetPressureNetworkIdFromPipeRunPath(CivilApplication.ActiveDocument, id).IsNull)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same as HasPipeRunPath, but for profiles that map to a pressure network as a pipe-run
        /// profile.
        /// </summary>
        public static bool HasPipeRunProfile(WINDOWS.Data.Selection selection)
        {
            for (int i = 0; i < selection.Count; i++)
            {
                var id = ((WINDOWS.Data.IDataItem)selection[i]).ObjectId;
                if (ContextRuleHelpers.IsDerivedFrom<Profile>(id))
                {
                    if (!CivilDocumentPressurePipesExtension.GetPressureNetworkIdFromPipeRunProfile(CivilApplication.ActiveDocument, id).IsNull)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// An item passes when its native class, or that class's immediate parent, has the DXF name
        /// VehicleTrackingJunction, so only one level of subclassing is accepted. An empty
        /// selection gives false, and the first failing item returns false.
        /// </summary>
        public static bool IsRoundabout(WINDOWS.Data.Selection selection)
        {
            if (selection.Count < 1)
            {
                return false;
            }

            foreach (WINDOWS.Data.IDataItem itm in selection)
            {
                RXClass rxClass = itm.ObjectId.ObjectClass;
                if (rxClass.DxfName != "VehicleTrackingJunction" && rxClass.MyParent.DxfName != "VehicleTrackingJunction")
                {
                    return false;
                }
            }

            return true;
        }
    }
}
