/*
 * Routes context-tab rule checks to a helper type in the AeccWindows assembly, reached only
 * through reflection, so this code has no compile-time reference to it. The static constructor
 * resolves that type once. It skips the load entirely when the CPROFILE system variable equals
 * "AutoCAD". Each public predicate works the same way: on its first call it looks up the helper's
 * public method of the same name, caches the MethodInfo in a static field, then invokes it with
 * its arguments packed into an object array and casts the result to bool. A missing helper type or
 * method makes the predicate return false instead of throwing.
 */
using System;
using System.Reflection;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Windows.Data;

namespace Autodesk.Civil.ContextTabRules
{
    /// <summary>
    /// All members are static, and an instance carries no state of its own. The class works as a
    /// call target whose behaviour depends entirely on the static cache declared at the bottom.
    /// </summary>
    public class ContextTabRuleForwarder
    {
        /// <summary>
        /// Runs once, before the first use of any static member. The helper type it resolves here,
        /// or leaves null, gates every predicate for the rest of the process, since nothing else
        /// assigns typeContextRuleHelpers.
        /// </summary>
        static ContextTabRuleForwarder()
        {
            // Under the "AutoCAD" profile the assembly is never loaded, so typeContextRuleHelpers
            // stays null. Every predicate, HasActiveDocument included, then answers false.
            if (!isRunAsAcadProfile())
            {
                // Loaded by simple name, so resolution follows the runtime's normal probing for an
                // assembly called AeccWindows.
                assemblyAeccWindows = Assembly.Load("AeccWindows");
                if (assemblyAeccWindows != null)
                {
                    // The namespace-qualified name is required. Assembly.GetType returns null for
                    // a name it cannot find, which leaves the helper type null just as the profile
                    // check does.
                    typeContextRuleHelpers = assemblyAeccWindows.GetType("Autodesk.Civil.Windows.ContextRuleHelpers");
                }
            }
        }

        /// <summary>
        /// Unlike the other predicates, this one calls no helper method. The helper type serves
        /// only as a gate, so under the "AutoCAD" profile it reports no document even when one is
        /// open.
        /// </summary>
        public static bool HasActiveDocument()
        {
            if (typeContextRuleHelpers == null)
            {
                return false;
            }

            // True exactly when the document manager currently has an active MDI document; no
            // reflection is involved in this step.
            return Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument != null;
        }

        /// <summary>
        /// Base type names arrive as strings and are turned into Type objects on each call. Callers
        /// therefore need no reference to the Civil types themselves, and a name that fails to
        /// resolve reaches the helper as a null entry.
        /// </summary>
        public static bool ContainsOnlyWithDerivedClass(Selection selection, params string[] baseTypes)
        {
            // The cache is tested first, so once the MethodInfo is stored, later calls go straight
            // to the invoke and pay the lookup cost only once. A failed lookup leaves the field
            // null, so the lookup is repeated on every later call.
            if (methodContainsOnlyWithDerivedClass == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }
                // GetMethod with only a name finds a public method. Invoke below passes null as
                // its target, so the helper method has to be static and accept a selection plus a
                // Type array.
                methodContainsOnlyWithDerivedClass = typeContextRuleHelpers.GetMethod("ContainsOnlyWithDerivedClass");
                if (methodContainsOnlyWithDerivedClass == null)
                {
                    return false;
                }
            }

            // The whole Type array travels as one element, matching a helper parameter of type
            // Type[]. For example, baseTypes {"A","B"} becomes parameters {selection, Type[2]},
            // not three separate arguments.
            object[] parameters = { selection, getTypesFromStrings(baseTypes) };
            // Unboxes the helper's bool result. Any exception the helper throws reaches the caller
            // wrapped in TargetInvocationException, since nothing here catches it.
            return (bool)methodContainsOnlyWithDerivedClass.Invoke(null, parameters);
        }

        /// <summary>
        /// Same shape as ContainsOnlyWithDerivedClass, but bound to the helper's Mgd variant
        /// through its own cached MethodInfo, so the two are resolved independently.
        /// </summary>
        public static bool ContainsOnlyWithDerivedClassMgd(Selection selection, params string[] baseTypes)
        {
            if (methodContainsOnlyWithDerivedClassMgd == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }
                methodContainsOnlyWithDerivedClassMgd = typeContextRuleHelpers.GetMethod("ContainsOnlyWithDerivedClassMgd");
                if (methodContainsOnlyWithDerivedClassMgd == null)
                {
                    return false;
                }
            }

            object[] parameters = { selection, getTypesFromStrings(baseTypes) };
            return (bool)methodContainsOnlyWithDerivedClassMgd.Invoke(null, parameters);
        }

        /// <summary>
        /// The names in the params array are resolved to Types the same way. The helper alone
        /// decides what counts as a match without derived classes.
        /// </summary>
        public static bool ContainsOnlyWithoutDerivedClassMgd(Selection selection, params string[] types)
        {
            if (methodContainsOnlyWithoutDerivedClassMgd == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }
                methodContainsOnlyWithoutDerivedClassMgd = typeContextRuleHelpers.GetMethod("ContainsOnlyWithoutDerivedClassMgd");
                if (methodContainsOnlyWithoutDerivedClassMgd == null)
                {
                    return false;
                }
            }

            object[] parameters = { selection, getTypesFromStrings(types) };
            return (bool)methodContainsOnlyWithoutDerivedClassMgd.Invoke(null, parameters);
        }


        /// <summary>
        /// Forwards the tab id string unchanged. A null id is placed into the array as is, and the
        /// helper alone decides visibility.
        /// </summary>
        public static bool IsTabVisible(string strTabId)
        {
            if (methodIsTabVisible == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }
                methodIsTabVisible = typeContextRuleHelpers.GetMethod("IsTabVisible");
                if (methodIsTabVisible == null)
                {
                    return false;
                }
            }

            object[] parameters = { strTabId };
            return (bool)methodIsTabVisible.Invoke(null, parameters);
        }

        /// <summary>
        /// Parameterless, so Invoke receives null for its argument array.
        /// </summary>
        public static bool IsCorridorReferenceObject()
        {
            if (methodIsCorridorReferenceObject == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }
                // The main-window visibility test sits inside the cache check, so it only holds
                // back the lookup. While the window is hidden, nothing is cached and false is
                // returned. Once the method is cached, later calls invoke it whatever the window
                // state.
                if (!Autodesk.AutoCAD.ApplicationServices.Core.Application.MainWindow.Visible)
                {
                    return false;
                }
                methodIsCorridorReferenceObject = typeContextRuleHelpers.GetMethod("IsCorridorReferenceObject");
                if (methodIsCorridorReferenceObject == null)
                {
                    return false;
                }
            }
            // A null argument array matches a helper method declared with no parameters.
            return (bool)methodIsCorridorReferenceObject.Invoke(null, null);
        }

        /// <summary>
        /// Uses the same visibility-gated lazy lookup as IsCorridorReferenceObject, with its own
        /// cache field.
        /// </summary>
        public static bool IsCorridorSectionEditorCommandActive()
        {
            if (methodIsCorridorSectionEditorCommandActive == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }
                if (!Autodesk.AutoCAD.ApplicationServices.Core.Application.MainWindow.Visible)
                {
                    return false;
                }
                methodIsCorridorSectionEditorCommandActive = typeContextRuleHelpers.GetMethod("IsCorridorSectionEditorCommandActive");
                if (methodIsCorridorSectionEditorCommandActive == null)
                {
                    return false;
                }
            }
            return (bool)methodIsCorridorSectionEditorCommandActive.Invoke(null, null);
        }

        /// <summary>
        /// Visibility is checked only until this method's MethodInfo is cached; after that the
        /// helper is invoked directly.
        /// </summary>
        public static bool IsSectionEditorCorridorReferenceObject()
        {
            if (methodIsSectionEditorCorridorReferenceObject == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }
                if (!Autodesk.AutoCAD.ApplicationServices.Core.Application.MainWindow.Visible)
                {
                    return false;
                }
                methodIsSectionEditorCorridorReferenceObject = typeContextRuleHelpers.GetMethod("IsSectionEditorCorridorReferenceObject");
                if (methodIsSectionEditorCorridorReferenceObject == null)
                {
                    return false;
                }
            }
            return (bool)methodIsSectionEditorCorridorReferenceObject.Invoke(null, null);
        }

        /// <summary>
        /// Another parameterless, visibility-gated forwarder. A hidden window on the first call
        /// defers the lookup rather than failing it for good.
        /// </summary>
        public static bool IsDriveCommandActive()
        {
            if (methodIsDriveCommandActive == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }
                if (!Autodesk.AutoCAD.ApplicationServices.Core.Application.MainWindow.Visible)
                {
                    return false;
                }
                methodIsDriveCommandActive = typeContextRuleHelpers.GetMethod("IsDriveCommandActive");
                if (methodIsDriveCommandActive == null)
                {
                    return false;
                }
            }
            return (bool)methodIsDriveCommandActive.Invoke(null, null);
        }

        // Pressure
        public static bool IsPressurePlanLayoutModeActive()
        {
            // The pressure layout predicates share the corridor predicates' visibility gate. Each
            // caches its own MethodInfo, so resolving one does not resolve the others.
            if (methodIsPressurePlanLayoutModeActive == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }

                if (!Autodesk.AutoCAD.ApplicationServices.Core.Application.MainWindow.Visible)
                {
                    return false;
                }

                methodIsPressurePlanLayoutModeActive = typeContextRuleHelpers.GetMethod("IsPressurePlanLayoutModeActive");
                if (methodIsPressurePlanLayoutModeActive == null)
                {
                    return false;
                }
            }
            return (bool)methodIsPressurePlanLayoutModeActive.Invoke(null, null);
        }

        /// <summary>
        /// Bound to the by-path variant of the plan layout check and cached separately from
        /// IsPressurePlanLayoutModeActive.
        /// </summary>
        public static bool IsPressurePlanLayoutByPathModeActive()
        {
            if (methodIsPressurePlanLayoutByPathModeActive == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }

                if (!Autodesk.AutoCAD.ApplicationServices.Core.Application.MainWindow.Visible)
                {
                    return false;
                }

                methodIsPressurePlanLayoutByPathModeActive = typeContextRuleHelpers.GetMethod("IsPressurePlanLayoutByPathModeActive");
                if (methodIsPressurePlanLayoutByPathModeActive == null)
                {
                    return false;
                }
            }
            return (bool)methodIsPressurePlanLayoutByPathModeActive.Invoke(null, null);
        }

        /// <summary>
        /// Same gated pattern as the two plan layout checks, applied to the profile layout mode.
        /// </summary>
        public static bool IsPressureProfileLayoutModeActive()
        {
            if (methodIsPressureProfileLayoutModeActive == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }

                if (!Autodesk.AutoCAD.ApplicationServices.Core.Application.MainWindow.Visible)
                {
                    return false;
                }

                methodIsPressureProfileLayoutModeActive = typeContextRuleHelpers.GetMethod("IsPressureProfileLayoutModeActive");
                if (methodIsPressureProfileLayoutModeActive == null)
                {
                    return false;
                }
            }
            return (bool)methodIsPressureProfileLayoutModeActive.Invoke(null, null);
        }

        /// <summary>
        /// excludePathBased defaults to false here. Because the call goes through Invoke, the value
        /// is always passed explicitly, so any default the helper declares is never used.
        /// </summary>
        public static bool IsInSamePressureNetwork(Selection selection, bool excludePathBased=false)
        {
            if (methodIsInSamePressureNetwork == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }
                methodIsInSamePressureNetwork = typeContextRuleHelpers.GetMethod("IsInSamePressureNetwork");
                if (methodIsInSamePressureNetwork == null)
                {
                    return false;
                }
            }
            // The boxed bool goes after the selection, in the helper's parameter order.
            object[] parameters = { selection, excludePathBased };
            return (bool)methodIsInSamePressureNetwork.Invoke(null, parameters);
        }

        /// <summary>
        /// Selection-based predicates, from here on, have no visibility gate and are evaluated
        /// whatever the window state.
        /// </summary>
        public static bool ContainsOnlyReferenceEnts(Selection selection)
        {
            if (methodContainsOnlyReferenceEnts == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }
                methodContainsOnlyReferenceEnts = typeContextRuleHelpers.GetMethod("ContainsOnlyReferenceEnts");
                if (methodContainsOnlyReferenceEnts == null)
                {
                    return false;
                }
            }
            object[] parameters = { selection };
            return (bool)methodContainsOnlyReferenceEnts.Invoke(null, parameters);
        }

        /// <summary>
        /// Each alignment predicate that follows forwards only the selection to a helper method of
        /// the same name. They differ only in that name and their cache field.
        /// </summary>
        public static bool IsCenterLineAlignment(Selection selection)
        {
            if (methodIsCenterLineAlignment == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }
                methodIsCenterLineAlignment = typeContextRuleHelpers.GetMethod("IsCenterLineAlignment");
                if (methodIsCenterLineAlignment == null)
                {
                    return false;
                }
            }
            object[] parameters = { selection };
            return (bool)methodIsCenterLineAlignment.Invoke(null, parameters);
        }

        public static bool IsOffsetAlignment(Selection selection)
        {
            if (methodIsOffsetAlignment == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }
                methodIsOffsetAlignment = typeContextRuleHelpers.GetMethod("IsOffsetAlignment");
                if (methodIsOffsetAlignment == null)
                {
                    return false;
                }
            }
            object[] parameters = { selection };
            return (bool)methodIsOffsetAlignment.Invoke(null, parameters);
        }

        /// <summary>
        /// A false result covers both a selection the helper rejects and an unavailable helper; the
        /// two cases cannot be told apart here.
        /// </summary>
        public static bool IsRailAlignment(Selection selection)
        {
            if (methodIsRailAlignment == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }
                methodIsRailAlignment = typeContextRuleHelpers.GetMethod("IsRailAlignment");
                if (methodIsRailAlignment == null)
                {
                    return false;
                }
            }
            object[] parameters = { selection };
            return (bool)methodIsRailAlignment.Invoke(null, parameters);
        }

        public static bool IsCurbReturnAlignment(Selection selection)
        {
            if (methodIsCurbReturnAlignment == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }
                methodIsCurbReturnAlignment = typeContextRuleHelpers.GetMethod("IsCurbReturnAlignment");
                if (methodIsCurbReturnAlignment == null)
                {
                    return false;
                }
            }
            object[] parameters = { selection };
            return (bool)methodIsCurbReturnAlignment.Invoke(null, parameters);
        }

        public static bool IsMiscAlignment(Selection selection)
        {
            if (methodIsMiscAlignment == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }
                methodIsMiscAlignment = typeContextRuleHelpers.GetMethod("IsMiscAlignment");
                if (methodIsMiscAlignment == null)
                {
                    return false;
                }
            }
            object[] parameters = { selection };
            return (bool)methodIsMiscAlignment.Invoke(null, parameters);
        }

        /// <summary>
        /// Takes object rather than a typed subassembly, so any value, null included, is forwarded
        /// and the helper decides how to treat it.
        /// </summary>
        public static bool IsFromPolyline(object subassembly)
        {
            if (methodIsFromPolyline == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }
                methodIsFromPolyline = typeContextRuleHelpers.GetMethod("IsFromPolyline");
                if (methodIsFromPolyline == null)
                {
                    return false;
                }
            }
            object[] parameters = { subassembly };
            return (bool)methodIsFromPolyline.Invoke(null, parameters);
        }

        /// <summary>
        /// Uses the same object pass-through as IsFromPolyline, with its own cached method.
        /// </summary>
        public static bool HasParentAssembly(object subassembly)
        {
            if (methodHasParentAssembly == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }
                methodHasParentAssembly = typeContextRuleHelpers.GetMethod("HasParentAssembly");
                if (methodHasParentAssembly == null)
                {
                    return false;
                }
            }
            object[] parameters = { subassembly };
            return (bool)methodHasParentAssembly.Invoke(null, parameters);
        }

        /// <summary>
        /// Both arguments are forwarded in declaration order, and mustSelectParentAssembly is boxed
        /// into the array.
        /// </summary>
        public static bool ContainsSubassembliesOfSameAssembly(Selection selection, bool mustSelectParentAssembly)
        {
            if (methodContainsSubassembliesOfSameAssembly == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }
                methodContainsSubassembliesOfSameAssembly = typeContextRuleHelpers.GetMethod("ContainsSubassembliesOfSameAssembly");
                if (methodContainsSubassembliesOfSameAssembly == null)
                {
                    return false;
                }
            }
            object[] parameters = { selection, mustSelectParentAssembly };
            return (bool)methodContainsSubassembliesOfSameAssembly.Invoke(null, parameters);
        }

        /// <summary>
        /// Parameterless and, unlike the corridor and pressure predicates, not gated on main-window
        /// visibility.
        /// </summary>
        public static bool IsMHLinthisMHV()
        {
            if (methodIsMHLinthisMHV == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }
                methodIsMHLinthisMHV = typeContextRuleHelpers.GetMethod("IsMHLinthisMHV");
                if (methodIsMHLinthisMHV == null)
                {
                    return false;
                }
            }

            return (bool)methodIsMHLinthisMHV.Invoke(null, null);
        }

        /// <summary>
        /// Single-selection forwarder following the same lookup, cache and invoke steps as the
        /// alignment predicates.
        /// </summary>
        public static bool IsSLinSLG(Selection selection)
        {
            if (methodIsSLinSLG == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }
                methodIsSLinSLG = typeContextRuleHelpers.GetMethod("IsSLinSLG");
                if (methodIsSLinSLG == null)
                {
                    return false;
                }
            }
            object[] parameters = { selection };
            return (bool)methodIsSLinSLG.Invoke(null, parameters);
        }

        public static bool IsSurveyPoint(Selection selection)
        {
            if (methodIsSurveyPoint == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }
                methodIsSurveyPoint = typeContextRuleHelpers.GetMethod("IsSurveyPoint");
                if (methodIsSurveyPoint == null)
                {
                    return false;
                }
            }
            object[] parameters = { selection };
            return (bool)methodIsSurveyPoint.Invoke(null, parameters);
        }

        /// <summary>
        /// Forwards the selection. Whether the sections match is decided entirely by the helper.
        /// </summary>
        public static bool IsSameSectionType(Selection selection)
        {
            if (methodIsSameSectionType == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }
                methodIsSameSectionType = typeContextRuleHelpers.GetMethod("IsSameSectionType");
                if (methodIsSameSectionType == null)
                {
                    return false;
                }
            }
            object[] parameters = { selection };
            return (bool)methodIsSameSectionType.Invoke(null, parameters);
        }

        /// <summary>
        /// No argument is passed, so the helper must read whatever state it inspects by itself.
        /// </summary>
        public static bool IsSectionInTheView()
        {
            if (methodIsSectionInTheView == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }
                methodIsSectionInTheView = typeContextRuleHelpers.GetMethod("IsSectionInTheView");
                if (methodIsSectionInTheView == null)
                {
                    return false;
                }
            }
            return (bool)methodIsSectionInTheView.Invoke(null, null);
        }

        /// <summary>
        /// Forwards the selection. An empty or single-type selection is judged by the helper, not
        /// here.
        /// </summary>
        public static bool HasMoreThanOneTypes(Selection selection)
        {
            if (methodHasMoreThanOneTypes == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }
                methodHasMoreThanOneTypes = typeContextRuleHelpers.GetMethod("HasMoreThanOneTypes");
                if (methodHasMoreThanOneTypes == null)
                {
                    return false;
                }
            }
            object[] parameters = { selection };
            return (bool)methodHasMoreThanOneTypes.Invoke(null, parameters);
        }

        /// <summary>
        /// Like IsSectionInTheView, this passes no selection, so the helper works out on its own
        /// which entities to examine.
        /// </summary>
        public static bool ContainsOnlyProfileProjectionEnts()
        {
            if (methodContainsOnlyProfileProjectionEnts == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }
                methodContainsOnlyProfileProjectionEnts = typeContextRuleHelpers.GetMethod("ContainsOnlyProfileProjectionEnts");
                if (methodContainsOnlyProfileProjectionEnts == null)
                {
                    return false;
                }
            }
            return (bool)methodContainsOnlyProfileProjectionEnts.Invoke(null, null);
        }

        public static bool ContainsOnlySectionProjectionEnts()
        {
            if (methodContainsOnlySectionProjectionEnts == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }
                methodContainsOnlySectionProjectionEnts = typeContextRuleHelpers.GetMethod("ContainsOnlySectionProjectionEnts");
                if (methodContainsOnlySectionProjectionEnts == null)
                {
                    return false;
                }
            }
            return (bool)methodContainsOnlySectionProjectionEnts.Invoke(null, null);
        }

        /// <summary>
        /// Single-selection forwarder. Its MethodInfo is cached independently of IsInSameNetwork
        /// and IsInSameView.
        /// </summary>
        public static bool IsInSameVFG(Selection selection)
        {
            if (methodIsInSameVFG == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }
                methodIsInSameVFG = typeContextRuleHelpers.GetMethod("IsInSameVFG");
                if (methodIsInSameVFG == null)
                {
                    return false;
                }
            }
            object[] parameters = { selection };
            return (bool)methodIsInSameVFG.Invoke(null, parameters);
        }

        /// <summary>
        /// Forwards an arbitrary object, using the same pass-through as IsFromPolyline.
        /// </summary>
        public static bool BelongsToOnlyOneIX(object obj)
        {
            if (methodBelongsToOnlyOneIX == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }
                methodBelongsToOnlyOneIX = typeContextRuleHelpers.GetMethod("BelongsToOnlyOneIX");
                if (methodBelongsToOnlyOneIX == null)
                {
                    return false;
                }
            }
            object[] parameters = { obj };
            return (bool)methodBelongsToOnlyOneIX.Invoke(null, parameters);
        }

        /// <summary>
        /// Shares the false fallback with BelongsToOnlyOneIX. Both answer false when the helper is
        /// missing, so two false results do not by themselves show how many IX the object belongs
        /// to.
        /// </summary>
        public static bool BelongsToMoreThanOneIX(object obj)
        {
            if (methodBelongsToMoreThanOneIX == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }
                methodBelongsToMoreThanOneIX = typeContextRuleHelpers.GetMethod("BelongsToMoreThanOneIX");
                if (methodBelongsToMoreThanOneIX == null)
                {
                    return false;
                }
            }
            object[] parameters = { obj };
            return (bool)methodBelongsToMoreThanOneIX.Invoke(null, parameters);
        }

        /// <summary>
        /// Checks the selection through its own cached helper method, separate from the
        /// pressure-network variant, which takes an extra flag.
        /// </summary>
        public static bool IsInSameNetwork(Selection selection)
        {
            if (methodIsInSameNetwork == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }
                methodIsInSameNetwork = typeContextRuleHelpers.GetMethod("IsInSameNetwork");
                if (methodIsInSameNetwork == null)
                {
                    return false;
                }
            }
            object[] parameters = { selection };
            return (bool)methodIsInSameNetwork.Invoke(null, parameters);
        }

        /// <summary>
        /// Same single-selection pattern; the helper decides what counts as the same view.
        /// </summary>
        public static bool IsInSameView(Selection selection)
        {
            if (methodIsInSameView == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }
                methodIsInSameView = typeContextRuleHelpers.GetMethod("IsInSameView");
                if (methodIsInSameView == null)
                {
                    return false;
                }
            }
            object[] parameters = { selection };
            return (bool)methodIsInSameView.Invoke(null, parameters);
        }

        /// <summary>
        /// Forwards the selection to the helper's label check.
        /// </summary>
        public static bool ContainsOnlyLabels(Selection selection)
        {
            if (methodContainsOnlyLabels == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }
                methodContainsOnlyLabels = typeContextRuleHelpers.GetMethod("ContainsOnlyLabels");
                if (methodContainsOnlyLabels == null)
                {
                    return false;
                }
            }
            object[] parameters = { selection };
            return (bool)methodContainsOnlyLabels.Invoke(null, parameters);
        }

        /// <summary>
        /// Forwards an arbitrary object, which may be null, straight to the helper.
        /// </summary>
        public static bool IsC3DPointCloud(object obj)
        {
            if (methodIsC3DPointCloud == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }
                methodIsC3DPointCloud = typeContextRuleHelpers.GetMethod("IsC3DPointCloud");
                if (methodIsC3DPointCloud == null)
                {
                    return false;
                }
            }
            object[] parameters = { obj };
            return (bool)methodIsC3DPointCloud.Invoke(null, parameters);
        }

        /// <summary>
        /// Single-selection forwarder; the helper alone decides what qualifies.
        /// </summary>
        public static bool IsRoundabout(Selection selection)
        {
            if (methodIsRoundabout == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }
                methodIsRoundabout = typeContextRuleHelpers.GetMethod("IsRoundabout");
                if (methodIsRoundabout == null)
                {
                    return false;
                }
            }
            object[] parameters = { selection };
            return (bool)methodIsRoundabout.Invoke(null, parameters);
        }

        /// <summary>
        /// Builds the argument array inline rather than in a local, which gives the same
        /// single-selection call.
        /// </summary>
        public static bool ContainsOnlySuperelevationAlignments(Selection selection)
        {
            if (methodContainsOnlySuperelevationAlignments == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }
                methodContainsOnlySuperelevationAlignments = typeContextRuleHelpers.GetMethod("ContainsOnlySuperelevationAlignments");
                if (methodContainsOnlySuperelevationAlignments == null)
                {
                    return false;
                }
            }
            return (bool)methodContainsOnlySuperelevationAlignments.Invoke(null, new object[] { selection });
        }

        /// <summary>
        /// Same inline-array form as the superelevation check, bound to its own helper method.
        /// </summary>
        public static bool ContainsOnlyCantAlignments(Selection selection)
        {
            if (methodContainsOnlyCantAlignments == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }
                methodContainsOnlyCantAlignments = typeContextRuleHelpers.GetMethod("ContainsOnlyCantAlignments");
                if (methodContainsOnlyCantAlignments == null)
                {
                    return false;
                }
            }
            return (bool)methodContainsOnlyCantAlignments.Invoke(null, new object[] { selection });
        }

        /// <summary>
        /// A false result here can mean either that the selection is not mixed or that the helper
        /// is unavailable.
        /// </summary>
        public static bool ContainsMixedSuperelevationTypeAlignments(Selection selection)
        {
            if (methodContainsMixedSuperelevationTypeAlignments == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }
                methodContainsMixedSuperelevationTypeAlignments = typeContextRuleHelpers.GetMethod("ContainsMixedSuperelevationTypeAlignments");
                if (methodContainsMixedSuperelevationTypeAlignments == null)
                {
                    return false;
                }
            }
            return (bool)methodContainsMixedSuperelevationTypeAlignments.Invoke(null, new object[] { selection });
        }

        /// <summary>
        /// Single-selection forwarder. It is cached separately from HasPipeRunProfile even though
        /// the two are called the same way.
        /// </summary>
        public static bool HasPipeRunPath(Selection selection)
        {
            if (methodHasPipeRunPath == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }
                methodHasPipeRunPath = typeContextRuleHelpers.GetMethod("HasPipeRunPath");
                if (methodHasPipeRunPath == null)
                {
                    return false;
                }
            }
            object[] parameters = { selection };
            return (bool)methodHasPipeRunPath.Invoke(null, parameters);
        }

        /// <summary>
        /// Same pattern as HasPipeRunPath, bound to the profile variant.
        /// </summary>
        public static bool HasPipeRunProfile(Selection selection)
        {
            if (methodHasPipeRunProfile == null)
            {
                if (typeContextRuleHelpers == null)
                {
                    return false;
                }
                methodHasPipeRunProfile = typeContextRuleHelpers.GetMethod("HasPipeRunProfile");
                if (methodHasPipeRunProfile == null)
                {
                    return false;
                }
            }
            object[] parameters = { selection };
            return (bool)methodHasPipeRunProfile.Invoke(null, parameters);
        }

        /// <summary>
        /// Decides whether AeccWindows is loaded at all, and is called only from the static
        /// constructor.
        /// </summary>
        private static bool isRunAsAcadProfile()
        {
            // The system variable comes back as object and is cast straight to string. A failure
            // here happens inside the static constructor, where the runtime reports it as a
            // TypeInitializationException on the class's first use.
            string cprofile = (string)Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("CPROFILE");
            // String equality compares ordinally and case-sensitively, so only the exact name
            // "AutoCAD" matches. For example, "autocad" or any other profile name leads to
            // AeccWindows being loaded.
            return (cprofile == "AutoCAD");
        }

        /// <summary>
        /// Maps each name to a Type in the same order, so positions in the result line up with
        /// positions in the input.
        /// </summary>
        private static Type[] getTypesFromStrings(string[] typeNames)
        {
            // An empty params array yields an empty Type array. A null array fails here on Length.
            int count = typeNames.Length;
            Type[] types = new Type[count];
            for (int index = 0; index < count; ++index)
            {
                // Type.GetType with one string returns null when the name does not resolve,
                // leaving a null slot instead of failing; with {"X","Y"} and only X resolvable the
                // result is {typeX, null}. Names without an assembly qualifier are searched only
                // in the calling assembly and the core library.
                types[index] = Type.GetType(typeNames[index]);
            }
            return types;
        }

        // AeccWindows
        static Assembly assemblyAeccWindows;
        /// <summary>
        /// Null whenever the profile check skipped loading or the type was not found. Every
        /// predicate except HasActiveDocument tests it before looking up its method.
        /// </summary>
        static Type typeContextRuleHelpers;
        /// <summary>
        /// Each MethodInfo field from here down starts null and is filled the first time its
        /// matching predicate finds the helper method. Nothing resets these fields afterwards.
        /// </summary>
        static MethodInfo methodBelongsToMoreThanOneIX;
        static MethodInfo methodBelongsToOnlyOneIX;
        static MethodInfo methodContainsOnlyLabels;
        static MethodInfo methodContainsOnlyProfileProjectionEnts;
        static MethodInfo methodContainsOnlyReferenceEnts;
        static MethodInfo methodContainsOnlySectionProjectionEnts;
        static MethodInfo methodContainsOnlyWithDerivedClass;
        static MethodInfo methodContainsOnlyWithDerivedClassMgd;
        static MethodInfo methodContainsOnlyWithoutDerivedClassMgd;
        static MethodInfo methodContainsSubassembliesOfSameAssembly;
        static MethodInfo methodHasMoreThanOneTypes;
        static MethodInfo methodHasParentAssembly;
        static MethodInfo methodIsC3DPointCloud;
        static MethodInfo methodIsCenterLineAlignment;
        static MethodInfo methodIsCorridorReferenceObject;
        static MethodInfo methodIsCorridorSectionEditorCommandActive;
        static MethodInfo methodIsSectionEditorCorridorReferenceObject;
        static MethodInfo methodIsCurbReturnAlignment;
        static MethodInfo methodIsDriveCommandActive;
        static MethodInfo methodIsFromPolyline;
        static MethodInfo methodIsInSameNetwork;
        static MethodInfo methodIsInSameVFG;
        static MethodInfo methodIsInSameView;
        static MethodInfo methodIsMHLinthisMHV;
        static MethodInfo methodIsMiscAlignment;
        static MethodInfo methodIsOffsetAlignment;
        static MethodInfo methodIsRailAlignment;
        static MethodInfo methodIsSameSectionType;
        static MethodInfo methodIsSectionInTheView;
        static MethodInfo methodIsSLinSLG;
        static MethodInfo methodIsSurveyPoint;
        static MethodInfo methodIsTabVisible;
        static MethodInfo methodIsPressurePlanLayoutModeActive;
        static MethodInfo methodIsPressurePlanLayoutByPathModeActive;
        static MethodInfo methodIsPressureProfileLayoutModeActive;
        static MethodInfo methodIsInSamePressureNetwork;
        static MethodInfo methodIsRoundabout;
        static MethodInfo methodHasPipeRunPath;
        static MethodInfo methodHasPipeRunProfile;
        static MethodInfo methodContainsOnlySuperelevationAlignments;
        static MethodInfo methodContainsOnlyCantAlignments;
        static MethodInfo methodContainsMixedSuperelevationTypeAlignments;
    }
}
