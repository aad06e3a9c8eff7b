/*
 * Gives Civil 3D add-in code one static entry point to a Civil document. It holds a cached
 * CivilDocument that is bound on first use, and read-only properties that walk from it to the
 * drawing settings and to every style, band, label-set, label and table style collection. It also
 * has helpers that read settings by name, pull styles out of another DWG, and list surfaces and
 * feature lines of the active drawing. Every property reaches its result through the CvDoc getter,
 * which binds the active document when the cache is empty. GetAmbientSettings and GetSettings read
 * the _cvDoc field directly, so CvDoc or a SetCivilDocument overload must have run before them.
 * The surface and feature-line helpers report failure as false, while the other members let
 * exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;

using AcCo = Autodesk.AutoCAD.Colors;
using AcDb = Autodesk.AutoCAD.DatabaseServices;
using Acad = Autodesk.AutoCAD.ApplicationServices.Application;
using Autodesk.CS.AutoCAD.Services;

using Civil = Autodesk.Civil;
using Exception = System.Exception;


namespace Autodesk.CS.Civil3d.Services
{
    /// <summary>
    /// Static class, so the one cached document field is shared by every caller in the application
    /// domain, including code that works on different drawings one after another.
    /// </summary>
    public static class CvDbService
    {

        #region ********** Class-level variables **********

        /// <summary>
        /// Cached Civil document that the whole class shares. SetCivilDocument() and
        /// SetCivilDocument(db) replace it. GetStyleIds reads its source drawing without changing
        /// it.
        /// </summary>
        private static Civil.ApplicationServices.CivilDocument _cvDoc = null;
        
        #endregion

        #region ********** Properties ********** 

        #region ********** Core object containers ********** 

        /// <summary>
        /// Binds the cache lazily: when _cvDoc is null it calls SetCivilDocument() and then returns
        /// the field. Once the field is bound it is never checked again, and nothing in this class
        /// sets it back to null. After the user switches drawings it still returns the earlier
        /// document until a SetCivilDocument overload replaces it. Every other property in the
        /// class starts from this getter.
        /// </summary>
        public static Civil.ApplicationServices.CivilDocument CvDoc
        {
            get
            {
                try
                {
                    if (_cvDoc == null)
                    {
                        // SetCivilDocument() either assigns the field or throws, so past this line
                        // _cvDoc holds whatever CivilApplication.ActiveDocument returned.
                        SetCivilDocument();
                    }

                    return _cvDoc;
                }
                catch (Exception ex)
                {
                    // The same catch-and-rethrow wrapper recurs in almost every getter below; it
                    // adds no handling of its own, so the exception type the Civil API raised
                    // reaches the caller unchanged.
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Reads CvDoc.Settings anew on each call rather than storing it, so it follows whichever
        /// document the cache holds at that moment; every drawing-level settings property below
        /// descends from this one.
        /// </summary>
        public static Civil.Settings.SettingsRoot Settings
        { 
            get 
            {
                try
                {
                    return CvDoc.Settings;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        /// <summary>
        /// Second link of the settings chain CvDoc → Settings → DrawingSettings; the four
        /// sub-settings properties that follow re-walk this whole path on every read.
        /// </summary>
        public static Civil.Settings.SettingsDrawing DrawingSettings
        { 
            get 
            {
                try
                {
                    return Settings.DrawingSettings;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        /// <summary>
        /// Nothing along the chain is stored, so two reads taken before and after a
        /// SetCivilDocument(db) call can return objects from different drawings.
        /// </summary>
        public static Civil.Settings.SettingsObjectLayers ObjectLayerSettings
        { 
            get 
            {
                try
                {
                    return DrawingSettings.ObjectLayerSettings;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.Settings.SettingsTransformation TransformationSettings 
        {
            get 
            {
                try
                {
                    return DrawingSettings.TransformationSettings;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        /// <summary>
        /// Typed counterpart of GetAmbientSettings, which reaches the same AmbientSettings object
        /// through _cvDoc instead of CvDoc and then calls one of its getters by name.
        /// </summary>
        public static Civil.Settings.SettingsAmbient AmbientSettings 
        {
            get 
            {
                try
                {
                    return DrawingSettings.AmbientSettings;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        /// <summary>
        /// Like its siblings, a first read triggers the lazy bind in CvDoc when no document is
        /// cached yet.
        /// </summary>
        public static Civil.Settings.SettingsUnitZone UnitZoneSettings 
        {
            get 
            {
                try
                {
                    return DrawingSettings.UnitZoneSettings;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        #endregion

        #region ********** Project settings ********** 

        /// <summary>
        /// Read from the root settings object, not from DrawingSettings; the string comes straight
        /// from the Civil API and is not checked for null or empty here.
        /// </summary>
        public static string ShortcutProjectId 
        { 
            get 
            {
                try
                {
                    return Settings.AssociateShortcutProjectId;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        #endregion


        #region ********** CvDoc.Styles (element collection) ********** 

        /// <summary>
        /// Root of every style collection in the following regions: each of them reads Styles,
        /// which reads CvDoc.Styles, so a failure in binding or in this read makes all of them fail
        /// the same way.
        /// </summary>
        public static Civil.DatabaseServices.Styles.StylesRoot Styles 
        {
            get 
            {
                try
                {
                    return CvDoc.Styles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        /// <summary>
        /// First of the StylesRoot collections: each property in this region reads one property of
        /// Styles, so every access costs the CvDoc null check plus two reads against the Civil API,
        /// and nothing is cached between reads.
        /// </summary>
        public static Civil.DatabaseServices.Styles.AlignmentDesignCheckSetCollection AlignmentDesignCheckSets 
        {
            get 
            {
                try
                {
                    return Styles.AlignmentDesignCheckSets;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        /// <summary>
        /// Because the collection is fetched again on each access, a loop that reads this property
        /// inside its condition walks the chain every time; a local reference avoids that.
        /// </summary>
        public static Civil.DatabaseServices.Styles.AlignmentStyleCollection AlignmentStyles 
        {
            get 
            {
                try
                {
                    return Styles.AlignmentStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.AssemblyStyleCollection AssemblyStyles 
        {
            get 
            {
                try
                {
                    return Styles.AssemblyStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.BuildingSiteStyleCollection BuildingSiteStyles 
        {
            get 
            {
                try
                {
                    return Styles.BuildingSiteStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.CantViewStyleCollection CantViewStyles 
        {
            get 
            {
                try
                {
                    return Styles.CantViewStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.CatchmentStyleCollection CatchmentStyles 
        {
            get 
            {
                try
                {
                    return Styles.CatchmentStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.CodeSetStyleCollection CodeSetStyles 
        {
            get 
            {
                try
                {
                    return Styles.CodeSetStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.CorridorStyleCollection CorridorStyles 
        {
            get 
            {
                try
                {
                    return Styles.CorridorStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.FeatureLineStyleCollection FeatureLineStyles 
        {
            get 
            {
                try
                {
                    return Styles.FeatureLineStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        /// <summary>
        /// Sits on the same StylesRoot as the display style collections and is reached by the same
        /// two-step walk from CvDoc.
        /// </summary>
        public static Civil.DatabaseServices.Styles.GradingCriteriaSetCollection GradingCriteriaSets 
        {
            get 
            {
                try
                {
                    return Styles.GradingCriteriaSets;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.GradingStyleCollection GradingStyles 
        {
            get 
            {
                try
                {
                    return Styles.GradingStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.GroupPlotStyleCollection GroupPlotStyles 
        {
            get 
            {
                try
                {
                    return Styles.GroupPlotStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.InterferenceStyleCollection InterferenceStyles 
        {
            get 
            {
                try
                {
                    return Styles.InterferenceStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.IntersectionStyleCollection IntersectionStyles 
        {
            get 
            {
                try
                {
                    return Styles.IntersectionStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.LinkStyleCollection LinkStyles 
        {
            get 
            {
                try
                {
                    return Styles.LinkStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }
        
        public static Civil.DatabaseServices.Styles.MarkerStyleCollection MarkerStyles 
        {
            get 
            {
                try
                {
                    return Styles.MarkerStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.MassHaulLineStyleCollection MassHaulLineStyles 
        {
            get 
            {
                try
                {
                    return Styles.MassHaulLineStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.MassHaulViewStyleCollection MassHaulViewStyles 
        {
            get 
            {
                try
                {
                    return Styles.MassHaulViewStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.MatchLineStyleCollection MatchLineStyles 
        {
            get 
            {
                try
                {
                    return Styles.MatchLineStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.ParcelStyleCollection ParcelStyles 
        {
            get 
            {
                try
                {
                    return Styles.ParcelStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        /// <summary>
        /// Returned through the same Styles walk as the style collections around it; the property
        /// keeps the name PartsListSet that the Civil API uses.
        /// </summary>
        public static Civil.DatabaseServices.Styles.PartsListCollection PartsListSet 
        {
            get 
            {
                try
                {
                    return Styles.PartsListSet;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.PipeRuleSetStyleCollection PipeRuleSetStyles 
        {
            get 
            {
                try
                {
                    return Styles.PipeRuleSetStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.PipeStyleCollection PipeStyles 
        {
            get 
            {
                try
                {
                    return Styles.PipeStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.PointCloudStyleCollection PointCloudStyles 
        {
            get 
            {
                try
                {
                    return Styles.PointCloudStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.PointStyleCollection PointStyles 
        {
            get 
            {
                try
                {
                    return Styles.PointStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        /// <summary>
        /// Has no try/catch and calls the pressure-pipe extension method in its static form on
        /// CvDoc.Styles instead of going through the Styles property; exceptions still propagate
        /// unchanged, and the lazy bind in CvDoc still runs.
        /// </summary>
        public static Civil.DatabaseServices.Styles.PressureAppurtenanceStyleCollection PressureAppurtenanceStyles
        {
            get
            {
                return Civil.DatabaseServices.Styles.StylesRootPressurePipesExtension.GetPressureAppurtenanceStyles(CvDoc.Styles);
            }
        }

        /// <summary>
        /// Same static extension call pattern as PressureAppurtenanceStyles, reading the fitting
        /// styles from CvDoc.Styles.
        /// </summary>
        public static Civil.DatabaseServices.Styles.PressureFittingStyleCollection PressureFittingStyles
        {
            get
            {
                return Civil.DatabaseServices.Styles.StylesRootPressurePipesExtension.GetPressureFittingStyles(CvDoc.Styles);
            }
        }

        /// <summary>
        /// Same static extension call pattern, reading the pressure pipe styles from CvDoc.Styles.
        /// </summary>
        public static Civil.DatabaseServices.Styles.PressurePipeStyleCollection PressurePipeStyles
        {
            get
            {
                return Civil.DatabaseServices.Styles.StylesRootPressurePipesExtension.GetPressurePipeStyles(CvDoc.Styles);
            }
        }

        public static Civil.DatabaseServices.Styles.ProfileDesignCheckSetCollection ProfileDesignCheckSets 
        {
            get 
            {
                try
                {
                    return Styles.ProfileDesignCheckSets;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.ProfileStyleCollection ProfileStyles 
        {
            get 
            {
                try
                {
                    return Styles.ProfileStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.ProfileViewBandSetStyleCollection ProfileViewBandSetStyles 
        {
            get 
            {
                try
                {
                    return Styles.ProfileViewBandSetStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.ProfileViewStyleCollection ProfileViewStyles 
        {
            get 
            {
                try
                {
                    return Styles.ProfileViewStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.ProjectionStyleCollection ProjectionStyles 
        {
            get 
            {
                try
                {
                    return Styles.ProjectionStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        /// <summary>
        /// Reached by the same Styles walk; the collection type is
        /// QuantityTakeoffCriteriaCollection rather than a style collection.
        /// </summary>
        public static Civil.DatabaseServices.Styles.QuantityTakeoffCriteriaCollection QuantityTakeoffCriterias 
        {
            get 
            {
                try
                {
                    return Styles.QuantityTakeoffCriterias;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.SampleLineStyleCollection SampleLineStyles 
        {
            get 
            {
                try
                {
                    return Styles.SampleLineStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.SectionStyleCollection SectionStyles 
        {
            get 
            {
                try
                {
                    return Styles.SectionStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.SectionViewBandSetStyleCollection SectionViewBandSetStyles 
        {
            get 
            {
                try
                {
                    return Styles.SectionViewBandSetStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.SectionViewStyleCollection SectionViewStyles 
        {
            get 
            {
                try
                {
                    return Styles.SectionViewStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.ShapeStyleCollection ShapeStyles 
        {
            get 
            {
                try
                {
                    return Styles.ShapeStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.SheetStyleCollection SheetStyles 
        {
            get 
            {
                try
                {
                    return Styles.SheetStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.SlopePatternStyleCollection SlopePatternStyles 
        {
            get 
            {
                try
                {
                    return Styles.SlopePatternStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.StructureRuleSetStyleCollection StructureRuleSetStyles 
        {
            get 
            {
                try
                {
                    return Styles.StructureRuleSetStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.StructureStyleCollection StructureStyles 
        {
            get 
            {
                try
                {
                    return Styles.StructureStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.SuperelevationViewStyleCollection SuperelevationViewStyles 
        {
            get 
            {
                try
                {
                    return Styles.SuperelevationViewStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.SurfaceStyleCollection SurfaceStyles 
        {
            get 
            {
                try
                {
                    return Styles.SurfaceStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.SurveyFigureStyleCollection SurveyFigureStyles 
        {
            get 
            {
                try
                {
                    return Styles.SurveyFigureStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.SurveyNetworkStyleCollection SurveyNetworkStyles 
        {
            get 
            {
                try
                {
                    return Styles.SurveyNetworkStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.ViewFrameStyleCollection ViewFrameStyles 
        {
            get 
            {
                try
                {
                    return Styles.ViewFrameStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }
        #endregion

        #region ********** Styles.BandStyles *********

        /// <summary>
        /// Second-level root for band styles: the eight band style properties below each read
        /// Styles.BandStyles and then one property of it, so they re-walk CvDoc → Styles →
        /// BandStyles on every access.
        /// </summary>
        public static Civil.DatabaseServices.Styles.BandStylesRoot BandStylesRoot
        {
            get
            {
                try
                {
                    return Styles.BandStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

        }

        /// <summary>
        /// Three reads deep from CvDoc: Styles, then BandStyles, then this collection.
        /// </summary>
        public static Civil.DatabaseServices.Styles.BandStyleCollection ProfileViewHorizontalGeometryBandStyles
        {
            get
            {
                try
                {
                    return BandStylesRoot.ProfileViewHorizontalGeometryBandStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public static Civil.DatabaseServices.Styles.BandStyleCollection ProfileViewPipeNetworkBandStyles
        {
            get
            {
                try
                {
                    return BandStylesRoot.ProfileViewPipeNetworkBandStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public static Civil.DatabaseServices.Styles.BandStyleCollection ProfileViewProfileDataBandStyles
        {
            get
            {
                try
                {
                    return BandStylesRoot.ProfileViewProfileDataBandStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public static Civil.DatabaseServices.Styles.BandStyleCollection ProfileViewSectionalDataBandStyles
        {
            get
            {
                try
                {
                    return BandStylesRoot.ProfileViewSectionalDataBandStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public static Civil.DatabaseServices.Styles.BandStyleCollection ProfileViewSuperElevationBandStyles
        {
            get
            {
                try
                {
                    return BandStylesRoot.ProfileViewSuperElevationBandStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public static Civil.DatabaseServices.Styles.BandStyleCollection ProfileViewVerticalGeometryBandStyles
        {
            get
            {
                try
                {
                    return BandStylesRoot.ProfileViewVerticalGeometryBandStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Section view band collections share the same BandStylesRoot as the profile view ones
        /// above.
        /// </summary>
        public static Civil.DatabaseServices.Styles.BandStyleCollection SectionViewSectionDataBandStyles
        {
            get
            {
                try
                {
                    return BandStylesRoot.SectionViewSectionDataBandStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public static Civil.DatabaseServices.Styles.BandStyleCollection SectionViewSegmentsBandStyles
        {
            get
            {
                try
                {
                    return BandStylesRoot.SectionViewSegmentsBandStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        #endregion

        #region ********** Styles.LabelSetStyles ********** 

        /// <summary>
        /// Second-level root for label-set styles; the alignment, profile and section label-set
        /// collections below each read through it.
        /// </summary>
        public static Civil.DatabaseServices.Styles.LabelSetStylesRoot LabelSetStylesRoot 
        {
            get 
            {
                try
                {
                    return Styles.LabelSetStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        /// <summary>
        /// Resolves CvDoc → Styles → LabelSetStyles → AlignmentLabelSetStyles on each read.
        /// </summary>
        public static Civil.DatabaseServices.Styles.AlignmentLabelSetStyleCollection AlignmentLabelSetStyles 
        {
            get 
            {
                try
                {
                    return LabelSetStylesRoot.AlignmentLabelSetStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.ProfileLabelSetStyleCollection ProfileLabelSetStyles 
        {
            get 
            {
                try
                {
                    return LabelSetStylesRoot.ProfileLabelSetStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.SectionLabelSetStyleCollection SectionLabelSetStyles 
        {
            get 
            {
                try
                {
                    return LabelSetStylesRoot.SectionLabelSetStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        #endregion

        #region ********** Styles.LabelStyles (and nested collections) ********** 

        /// <summary>
        /// Root for label styles. The General* collections are read from it directly. Each object
        /// kind (alignment, catchment, intersection, match line, parcel, pipe, point, profile,
        /// profile view, projection, sample line, section, section view, structure, surface, view
        /// frame) has its own root property, and the indented properties beneath each root read
        /// through it.
        /// </summary>
        public static Civil.DatabaseServices.Styles.LabelStylesRoot LabelStylesRoot 
        {
            get 
            {
                try
                {
                    return Styles.LabelStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        /// <summary>
        /// Third-level root; every indented alignment property below reads through it, so each of
        /// them re-reads Styles.LabelStyles.AlignmentLabelStyles first.
        /// </summary>
        public static Civil.DatabaseServices.Styles.LabelStylesAlignmentRoot AlignmentLabelStylesRoot 
        {
            get 
            {
                try
                {
                    return LabelStylesRoot.AlignmentLabelStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

            /// <summary>
            /// Alignment leaf collections take five property reads from CvDoc: Styles, LabelStyles,
            /// AlignmentLabelStyles and then the leaf itself.
            /// </summary>
            public static Civil.DatabaseServices.Styles.LabelStyleCollection AlignmentCantCriticalPointsLabelStyles
            {
                get
                {
                    try
                    {
                        return AlignmentLabelStylesRoot.CantCriticalPointsLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
            }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection AlignmentCurveLabelStyles 
            {
                get 
                {
                    try
                    {
                        return AlignmentLabelStylesRoot.CurveLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection AlignmentDesignSpeedLabelStyles 
            {
                get 
                {
                    try
                    {
                        return AlignmentLabelStylesRoot.DesignSpeedLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection AlignmentGeometryPointLabelStyles 
            {
                get 
                {
                    try
                    {
                        return AlignmentLabelStylesRoot.GeometryPointLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection AlignmentLineLabelStyles 
            {
                get 
                {
                    try
                    {
                        return AlignmentLabelStylesRoot.LineLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

            /// <summary>
            /// Reads the alignment root even though the name has no Alignment prefix;
            /// ProfileMajorStationLabelStyles further down reads the profile root instead.
            /// </summary>
            public static Civil.DatabaseServices.Styles.LabelStyleCollection MajorStationLabelStyles 
            {
                get 
                {
                    try
                    {
                        return AlignmentLabelStylesRoot.MajorStationLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection AlignmentMinorStationLabelStyles 
            {
                get 
                {
                    try
                    {
                        return AlignmentLabelStylesRoot.MinorStationLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection AlignmentPointOfIntersectionLabelStyles 
            {
                get 
                {
                    try
                    {
                        return AlignmentLabelStylesRoot.PointOfIntersectionLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection AlignmentSpiralLabelStyles 
            {
                get 
                {
                    try
                    {
                        return AlignmentLabelStylesRoot.SpiralLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

            /// <summary>
            /// Also read from the alignment label style root, although its name has no Alignment
            /// prefix.
            /// </summary>
            public static Civil.DatabaseServices.Styles.LabelStyleCollection StationEquationLabelStyles 
            {
                get 
                {
                    try
                    {
                        return AlignmentLabelStylesRoot.StationEquationLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection AlignmentStationOffsetLabelStyles 
            {
                get 
                {
                    try
                    {
                        return AlignmentLabelStylesRoot.StationOffsetLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection AlignmentSuperelevationCriticalPointsLabelStyles 
            {
                get 
                {
                    try
                    {
                        return AlignmentLabelStylesRoot.SuperelevationCriticalPointsLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection AlignmentTangentIntersectionLabelStyles 
            {
                get 
                {
                    try
                    {
                        return AlignmentLabelStylesRoot.TangentIntersectionLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection AlignmentVerticalGeometryPointLabelStyles 
            {
                get 
                {
                    try
                    {
                        return AlignmentLabelStylesRoot.VerticalGeometryPointLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

        /// <summary>
        /// Catchment root; the area and flow segment collections below read through it.
        /// </summary>
        public static Civil.DatabaseServices.Styles.LabelStylesCatchmentRoot CatchmentLabelStylesRoot 
        {
            get 
            {
                try
                {
                    return LabelStylesRoot.CatchmentLabelStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection CatchmentAreaLabelStyles 
            {
                get 
                {
                    try
                    {
                        return CatchmentLabelStylesRoot.AreaLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection CatchmentFlowSegmentLabelStyles 
            {
                get 
                {
                    try
                    {
                        return CatchmentLabelStylesRoot.FlowSegmentLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

        /// <summary>
        /// The General* collections sit directly on LabelStylesRoot, one step shallower than the
        /// per-object leaves, and have no root property of their own.
        /// </summary>
        public static Civil.DatabaseServices.Styles.LabelStyleCollection GeneralCurveLabelStyles 
        {
            get 
            {
                try
                {
                    return LabelStylesRoot.GeneralCurveLabelStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.LabelStyleCollection GeneralLineLabelStyles 
        {
            get 
            {
                try
                {
                    return LabelStylesRoot.GeneralLineLabelStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.LabelStyleCollection GeneralLinkLabelStyles 
        {
            get 
            {
                try
                {
                    return LabelStylesRoot.GeneralLinkLabelStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.LabelStyleCollection GeneralMarkerLabelStyles 
        {
            get 
            {
                try
                {
                    return LabelStylesRoot.GeneralMarkerLabelStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.LabelStyleCollection GeneralNoteLabelStyles 
        {
            get 
            {
                try
                {
                    return LabelStylesRoot.GeneralNoteLabelStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        public static Civil.DatabaseServices.Styles.LabelStyleCollection GeneralShapeLabelStyles 
        {
            get 
            {
                try
                {
                    return LabelStylesRoot.GeneralShapeLabelStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

        /// <summary>
        /// Intersection root; only the location label collection below reads through it.
        /// </summary>
        public static Civil.DatabaseServices.Styles.LabelStylesIntersectionRoot IntersectionLabelStylesRoot 
        {
            get 
            {
                try
                {
                    return LabelStylesRoot.IntersectionLabelStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection IntersectionLocationLabelStyles 
            {
                get 
                {
                    try
                    {
                        return IntersectionLabelStylesRoot.LocationLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

        /// <summary>
        /// Match line root; the left and right label collections below each re-read it.
        /// </summary>
        public static Civil.DatabaseServices.Styles.LabelStylesMatchLineRoot MatchLineLabelStylesRoot 
        {
            get 
            {
                try
                {
                    return LabelStylesRoot.MatchLineLabelStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection MatchLineLeftLabelStyles 
            {
                get 
                {
                    try
                    {
                        return MatchLineLabelStylesRoot.LeftLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }
 
            public static Civil.DatabaseServices.Styles.LabelStyleCollection MatchLineRightLabelStyles 
            {
                get 
                {
                    try
                    {
                        return MatchLineLabelStylesRoot.RightLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

        /// <summary>
        /// Returns the parcel root object, not a LabelStyleCollection. Unlike the other kinds, the
        /// root keeps the short name without a Root suffix, and the parcel area, curve and line
        /// leaves read through it.
        /// </summary>
        public static Civil.DatabaseServices.Styles.LabelStylesParcelRoot ParcelLabelStyles 
        {
            get 
            {
                try
                {
                    return LabelStylesRoot.ParcelLabelStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection ParcelAreaLabelStyles 
            {
                get 
                {
                    try
                    {
                        return ParcelLabelStyles.AreaLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection ParcelCurveLabelStyles 
            {
                get 
                {
                    try
                    {
                        return ParcelLabelStyles.CurveLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection ParcelLineLabelStyles 
            {
                get 
                {
                    try
                    {
                        return ParcelLabelStyles.LineLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

        /// <summary>
        /// Pipe root; the cross-section and plan/profile collections below read through it.
        /// </summary>
        public static Civil.DatabaseServices.Styles.LabelStylesPipeRoot PipeLabelStylesRoot 
        {
            get 
            {
                try
                {
                    return LabelStylesRoot.PipeLabelStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection PipeCrossSectionLabelStyles 
            {
                get 
                {
                    try
                    {
                        return PipeLabelStylesRoot.CrossSectionLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection PipePlanProfileLabelStyles 
            {
                get 
                {
                    try
                    {
                        return PipeLabelStylesRoot.PlanProfileLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }


        /// <summary>
        /// Point root; it exposes a single LabelStyles collection, read by the indented property
        /// below.
        /// </summary>
        public static Civil.DatabaseServices.Styles.LabelStylesPointRoot PointLabelStylesRoot 
        {
            get 
            {
                try
                {
                    return LabelStylesRoot.PointLabelStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

            /// <summary>
            /// Reads the point root's only collection. The sample line, structure and view frame
            /// roots further down have the same single-collection shape.
            /// </summary>
            public static Civil.DatabaseServices.Styles.LabelStyleCollection PointLabelStyles 
            {
                get 
                {
                    try
                    {
                        return PointLabelStylesRoot.LabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

        /// <summary>
        /// Profile root; six leaf collections read through it, including major and minor station
        /// collections that are separate from the alignment ones.
        /// </summary>
        public static Civil.DatabaseServices.Styles.LabelStylesProfileRoot ProfileLabelStylesRoot 
        {
            get 
            {
                try
                {
                    return LabelStylesRoot.ProfileLabelStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection ProfileCurveLabelStyles 
            {
                get 
                {
                    try
                    {
                        return ProfileLabelStylesRoot.CurveLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection ProfileGradeBreakLabelStyles 
            {
                get 
                {
                    try
                    {
                        return ProfileLabelStylesRoot.GradeBreakLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection ProfileHorizontalGeometryPointLabelStyles 
            {
                get 
                {
                    try
                    {
                        return ProfileLabelStylesRoot.HorizontalGeometryPointLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection ProfileLineLabelStyles 
            {
                get 
                {
                    try
                    {
                        return ProfileLabelStylesRoot.LineLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

            /// <summary>
            /// Reads the profile root, not the alignment root that serves MajorStationLabelStyles.
            /// </summary>
            public static Civil.DatabaseServices.Styles.LabelStyleCollection ProfileMajorStationLabelStyles 
            {
                get 
                {
                    try
                    {
                        return ProfileLabelStylesRoot.MajorStationLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection ProfileMinorStationLabelStyles 
            {
                get 
                {
                    try
                    {
                        return ProfileLabelStylesRoot.MinorStationLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

        /// <summary>
        /// Profile view root; the depth and station elevation collections below read through it.
        /// </summary>
        public static Civil.DatabaseServices.Styles.LabelStylesProfileViewRoot ProfileViewLabelStylesRoot
        {
            get
            {
                try
                {
                    return LabelStylesRoot.ProfileViewLabelStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection ProfileViewDepthLabelStyles
            {
                get
                {
                    try
                    {
                        return ProfileViewLabelStylesRoot.DepthLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
            }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection ProfileViewStationElevationLabelStyles
            {
                get
                {
                    try
                    {
                        return ProfileViewLabelStylesRoot.StationElevationLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
            }

        /// <summary>
        /// Projection root; its two leaves return the profile view and section view projection
        /// label collections.
        /// </summary>
        public static Civil.DatabaseServices.Styles.LabelStylesProjectionRoot ProjectionLabelStylesRoot 
        {
            get 
            {
                try
                {
                    return LabelStylesRoot.ProjectionLabelStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection ProjectionProfileViewLabelStyles 
            {
                get 
                {
                    try
                    {
                        return ProjectionLabelStylesRoot.ProfileViewProjectionLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection ProjectionSectionViewLabelStyles 
            {
                get 
                {
                    try
                    {
                        return ProjectionLabelStylesRoot.SectionViewProjectionLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

        /// <summary>
        /// Sample line root, single-collection shape like the point root.
        /// </summary>
        public static Civil.DatabaseServices.Styles.LabelStylesSampleLineRoot SampleLineLabelStylesRoot 
        {
            get 
            {
                try
                {
                    return LabelStylesRoot.SampleLineLabelStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection SampleLineLabelStyles 
            {
                get 
                {
                    try
                    {
                        return SampleLineLabelStylesRoot.LabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

        /// <summary>
        /// Section root; the grade break, major offset, minor offset and segment collections below
        /// read through it.
        /// </summary>
        public static Civil.DatabaseServices.Styles.LabelStylesSectionRoot SectionLabelStylesRoot 
        {
            get 
            {
                try
                {
                    return LabelStylesRoot.SectionLabelStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection SectionGradeBreakLabelStyles 
            {
                get 
                {
                    try
                    {
                        return SectionLabelStylesRoot.GradeBreakLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection SectionMajorOffsetLabelStyles 
            {
                get 
                {
                    try
                    {
                        return SectionLabelStylesRoot.MajorOffsetLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection SectionMinorOffsetLabelStyles 
            {
                get 
                {
                    try
                    {
                        return SectionLabelStylesRoot.MinorOffsetLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection SectionSegmentLabelStyles 
            {
                get 
                {
                    try
                    {
                        return SectionLabelStylesRoot.SegmentLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }


        /// <summary>
        /// Section view root; the grade and offset-elevation collections below read through it.
        /// </summary>
        public static Civil.DatabaseServices.Styles.LabelStylesSectionViewRoot SectionViewLabelStylesRoot 
        {
            get 
            {
                try
                {
                    return LabelStylesRoot.SectionViewLabelStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection SectionViewGradeLabelStyles 
            {
                get 
                {
                    try
                    {
                        return SectionViewLabelStylesRoot.GradeLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection SectionViewOffsetElevationLabelStyles 
            {
                get 
                {
                    try
                    {
                        return SectionViewLabelStylesRoot.OffsetElevationLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

        /// <summary>
        /// Structure root; the leaf below keeps the short name StructureLabelStyles while the root
        /// carries the Root suffix.
        /// </summary>
        public static Civil.DatabaseServices.Styles.LabelStylesStructureRoot StructureLabelStylesRoot 
        {
            get 
            {
                try
                {
                    return LabelStylesRoot.StructureLabelStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection StructureLabelStyles 
            {
                get 
                {
                    try
                    {
                        return StructureLabelStylesRoot.LabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

        /// <summary>
        /// Surface root; contour, slope, spot elevation and watershed collections read through it.
        /// </summary>
        public static Civil.DatabaseServices.Styles.LabelStylesSurfaceRoot SurfaceLabelStylesRoot 
        {
            get 
            {
                try
                {
                    return LabelStylesRoot.SurfaceLabelStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection SurfaceContourLabelStyles 
            {
                get 
                {
                    try
                    {
                        return SurfaceLabelStylesRoot.ContourLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection SurfaceSlopeLabelStyles 
            {
                get 
                {
                    try
                    {
                        return SurfaceLabelStylesRoot.SlopeLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection SurfaceSpotElevationLabelStyles 
            {
                get 
                {
                    try
                    {
                        return SurfaceLabelStylesRoot.SpotElevationLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection SurfaceWatershedLabelStyles 
            {
                get 
                {
                    try
                    {
                        return SurfaceLabelStylesRoot.WatershedLabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

        /// <summary>
        /// View frame root, single-collection shape like the point root.
        /// </summary>
        public static Civil.DatabaseServices.Styles.LabelStylesViewFrameRoot ViewFrameLabelStylesRoot 
        {
            get 
            {
                try
                {
                    return LabelStylesRoot.ViewFrameLabelStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } 
        }

            public static Civil.DatabaseServices.Styles.LabelStyleCollection ViewFrameLabelStyles 
            {
                get 
                {
                    try
                    {
                        return ViewFrameLabelStylesRoot.LabelStyles;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                } 
            }

        #endregion

        #region ********** Styles.TableStyles *********

        /// <summary>
        /// Second-level root for table styles; each table style property below re-reads
        /// Styles.TableStyles before taking its own collection.
        /// </summary>
        public static Civil.DatabaseServices.Styles.TableStylesRoot TableStylesRoot
        {
            get
            {
                try
                {
                    return Styles.TableStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Resolves CvDoc → Styles → TableStyles → AlignmentCurveTableStyles on each read.
        /// </summary>
        public static Civil.DatabaseServices.Styles.TableStyleCollection AlignmentCurveTableStyles
        {
            get
            {
                try
                {
                    return TableStylesRoot.AlignmentCurveTableStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public static Civil.DatabaseServices.Styles.TableStyleCollection AlignmentLineTableStyles
        {
            get
            {
                try
                {
                    return TableStylesRoot.AlignmentLineTableStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public static Civil.DatabaseServices.Styles.TableStyleCollection AlignmentSegmentTableStyles
        {
            get
            {
                try
                {
                    return TableStylesRoot.AlignmentSegmentTableStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public static Civil.DatabaseServices.Styles.TableStyleCollection AlignmentSpiralTableStyles
        {
            get
            {
                try
                {
                    return TableStylesRoot.AlignmentSpiralTableStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public static Civil.DatabaseServices.Styles.TableStyleCollection ParcelAreaTableStyles
        {
            get
            {
                try
                {
                    return TableStylesRoot.ParcelAreaTableStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public static Civil.DatabaseServices.Styles.TableStyleCollection ParcelCurveTableStyles
        {
            get
            {
                try
                {
                    return TableStylesRoot.ParcelCurveTableStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public static Civil.DatabaseServices.Styles.TableStyleCollection ParcelLineTableStyles
        {
            get
            {
                try
                {
                    return TableStylesRoot.ParcelLineTableStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public static Civil.DatabaseServices.Styles.TableStyleCollection ParcelSegmentTableStyles
        {
            get
            {
                try
                {
                    return TableStylesRoot.ParcelSegmentTableStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public static Civil.DatabaseServices.Styles.TableStyleCollection PipeTableStyles
        {
            get
            {
                try
                {
                    return TableStylesRoot.PipeTableStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public static Civil.DatabaseServices.Styles.TableStyleCollection PointTableStyles
        {
            get
            {
                try
                {
                    return TableStylesRoot.PointTableStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public static Civil.DatabaseServices.Styles.TableStyleCollection QuantityTakeoffMaterialTableStyles
        {
            get
            {
                try
                {
                    return TableStylesRoot.QuantityTakeoffMaterialTableStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public static Civil.DatabaseServices.Styles.TableStyleCollection QuantityTakeoffTotalVolumeTableStyles
        {
            get
            {
                try
                {
                    return TableStylesRoot.QuantityTakeoffTotalVolumeTableStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public static Civil.DatabaseServices.Styles.TableStyleCollection SectionViewMaterialTableStyles
        {
            get
            {
                try
                {
                    return TableStylesRoot.SectionViewMaterialTableStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public static Civil.DatabaseServices.Styles.TableStyleCollection SectionViewTotalVolumeTableStyles
        {
            get
            {
                try
                {
                    return TableStylesRoot.SectionViewTotalVolumeTableStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public static Civil.DatabaseServices.Styles.TableStyleCollection StructureTableStyles
        {
            get
            {
                try
                {
                    return TableStylesRoot.StructureTableStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// The surface table collections below all share the one TableStylesRoot walk and differ
        /// only in the final property.
        /// </summary>
        public static Civil.DatabaseServices.Styles.TableStyleCollection SurfaceContourTableStyles
        {
            get
            {
                try
                {
                    return TableStylesRoot.SurfaceContourTableStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public static Civil.DatabaseServices.Styles.TableStyleCollection SurfaceDirectionTableStyles
        {
            get
            {
                try
                {
                    return TableStylesRoot.SurfaceDirectionTableStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public static Civil.DatabaseServices.Styles.TableStyleCollection SurfaceElevationTableStyles
        {
            get
            {
                try
                {
                    return TableStylesRoot.SurfaceElevationTableStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public static Civil.DatabaseServices.Styles.TableStyleCollection SurfaceSlopeArrowContourTableStyles
        {
            get
            {
                try
                {
                    return TableStylesRoot.SurfaceSlopeArrowContourTableStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public static Civil.DatabaseServices.Styles.TableStyleCollection SurfaceSlopeTableStyles
        {
            get
            {
                try
                {
                    return TableStylesRoot.SurfaceSlopeTableStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public static Civil.DatabaseServices.Styles.TableStyleCollection SurfaceUserDefinedContourTableStyles
        {
            get
            {
                try
                {
                    return TableStylesRoot.SurfaceUserDefinedContourTableStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public static Civil.DatabaseServices.Styles.TableStyleCollection SurfaceWatershedTableStyles
        {
            get
            {
                try
                {
                    return TableStylesRoot.SurfaceWatershedTableStyles;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        #endregion

        #region ********** CvDbService.PressureNetwork *********

        /// <summary>
        /// Returns the pressure pipe network ids of CvDoc.
        /// </summary>
        public static AcDb.ObjectIdCollection PressureNetworkIds
        {
            // Calls the pressure-pipe extension in static form on CvDoc, so a first read also
            // binds the cache. The result holds ObjectIds only, so a caller still needs a
            // transaction or an open call to read the networks themselves.
            get
            {
                return Civil.ApplicationServices.CivilDocumentPressurePipesExtension.GetPressurePipeNetworkIds(CvDoc);
            }
        }

        /// <summary>
        /// Takes the appurtenance label style root from the extension method and returns its
        /// LabelStyles collection, so the caller gets a plain LabelStyleCollection rather than the
        /// root.
        /// </summary>
        public static Civil.DatabaseServices.Styles.LabelStyleCollection PressureAppurtanceLabelStyles
        {
            get
            {
                return Civil.DatabaseServices.Styles.LabelStylesRootPressurePipesExtension.GetPressureAppurtenanceLabelStyles(CvDoc.Styles.LabelStyles).LabelStyles;
            }
        }

        /// <summary>
        /// Same two-step pattern: the extension returns the fitting label root, and its LabelStyles
        /// collection is returned.
        /// </summary>
        public static Civil.DatabaseServices.Styles.LabelStyleCollection PressureFittingLabelStyles
        {
            get
            {
                return Civil.DatabaseServices.Styles.LabelStylesRootPressurePipesExtension.GetPressureFittingLabelStyles(CvDoc.Styles.LabelStyles).LabelStyles;
            }
        }

        /// <summary>
        /// Same two-step pattern for pressure pipe label styles, again with no try/catch around it.
        /// </summary>
        public static Civil.DatabaseServices.Styles.LabelStyleCollection PressurePipeLabelStyles
        {
            get
            {
                return Civil.DatabaseServices.Styles.LabelStylesRootPressurePipesExtension.GetPressurePipeLabelStyles(CvDoc.Styles.LabelStyles).LabelStyles;
            }
        }

        #endregion


        #region ********** Constants and Helpers ********** 

        /// <summary>
        /// Civil namespaces required to drill into API
        /// </summary>
        public struct CivilNamespaces
        {
            /// <summary>
            /// Constants on a struct are read through the type name, so the struct never has to be
            /// instantiated to use them.
            /// </summary>
            public const string Autodesk_Civil_DatabaseServices = "Autodesk.Civil.DatabaseServices";
            /// <summary>
            /// Namespace of StylesRoot and the collection types the properties above return; joined
            /// with a class name and an assembly name it forms the kind of string Type.GetType
            /// resolves, as GetSettings does for the settings namespace.
            /// </summary>
            public const string Autodesk_Civil_DatabaseServices_Styles = "Autodesk.Civil.DatabaseServices.Styles";
        }

        /// <summary>
        /// A public, mutable List rather than a fixed array, so any caller can add or remove names
        /// and the change is seen process-wide. Entries are bare class names without a namespace,
        /// grouped by blank lines into entities, tables, labels and label groups. Contains on this
        /// list is a linear, case-sensitive ordinal search.
        /// </summary>
        public static List<string> CivilEntityClasses = new List<string>()
        {
            "Catchment",
            "Alignment",
            "Assembly",
            "CogoPoint",
            "Corridor",
            "FeatureLine",
            "Grading",
            "GridSurface",
            "GridVolumeSurface",
            "Interference",
            "InterferenceCheck",
            "Intersection",
            "MassHaulLine",
            "MassHaulView",
            "MatchLine",
            "Network",
            "Parcel",
            "ParcelSegment",
            "Pipe",
            "Profile",
            "ProfileProjection",
            "ProfileView",
            "ProfileViewPart",
            "SampleLine",
            "SampleLineGroup",
            "Section",
            "SectionView",
            "Sheet",
            "Site",
            "Structure",
            "Subassembly",
            "SurveyFigure",
            "SurveyNetworkEntity",
            "TinSurface",
            "TinVolumeSurface",
            "ViewFrame",
            "ViewFrameGroup",

            "AlignmentTable",
            "LegendTable",
            "ParcelSegmentTable",
            "ParcelTable",
            "PointTable",
            "SectionViewQuantityTakeoffTable",

            "AlignmentCurveLabel",
            "AlignmentIndexedPILabel",
            "AlignmentPILabel",
            "AlignmentSpiralLabel",
            "AlignmentTangentLabel",
            "CatchmentLabel",
            "FlowSegmentLabel",
            "GeneralSegmentLabel",
            "IntersectionLocationLabel",
            "NoteLabel",
            "ParcelAreaLabel",
            "PipeLabel",
            "PipeProfileLabel",
            "PipeSectionLabel",
            "ProfileProjectionLabel",
            "ProfileViewDepthLabel",
            "SectionProjectionLabel",
            "SectionViewDepthLabel",
            "SectionViewOffsetElevationLabel",
            "SpanningPipeLabel",
            "SpanningPipeProfileLabel",
            "StationElevationLabel",
            "StationOffsetLabel",
            "StructureLabel",
            "StructureProfileLabel",
            "StructureSectionLabel",
            "SurfaceElevationLabel",
            "SurfaceSlopeLabel",

            "AlignmentCantLabelGroup",
            "AlignmentDesignSpeedLabelGroup",
            "AlignmentGeometryPointLabelGroup",
            "AlignmentLabelGroup",
            "AlignmentMinorStationLabelGroup",
            "AlignmentStationEquationLabelGroup",
            "AlignmentStationLabelGroup",
            "AlignmentSuperelevationLabelGroup",
            "AlignmentVerticalGeometryPointLabelGroup",
            "HorizontalGeometryBandLabelGroup",
            "MatchLineLabelGroup",
            "PipeNetworkBandLabelGroup",
            "ProfileBandLabelGroup",
            "ProfileCrestCurveLabelGroup",
            "ProfileDataBandLabelGroup",
            "ProfileHorizontalGeometryPointLabelGroup",
            "ProfileLabelGroup",
            "ProfileLineLabelGroup",
            "ProfileMinorStationLabelGroup",
            "ProfilePVILabelGroup",
            "ProfileSagCurveLabelGroup",
            "ProfileStationLabelGroup",
            "SampleLineLabelGroup",
            "SectionalDataBandLabelGroup",
            "SectionBandLabelGroup",
            "SectionDataBandLabelGroup",
            "SectionGradeBreakLabelGroup",
            "SectionLabelGroup",
            "SectionOffsetLabelGroup",
            "SectionSegmentBandLabelGroup",
            "SectionSegmentLabelGroup",
            "SuperElevationBandLabelGroup",
            "SurfaceContourLabelGroup",
            "VerticalGeometryBandLabelGroup",
            "ViewFrameLabelGroup"
    
        };


        #endregion


        #region ********** Methods ********** 

        /// <summary>
        /// Assigns the currently active Civil3d drawing to CvDoc.
        /// </summary>
        /// <returns>True if CvDoc is successfully set.</returns>
        public static bool SetCivilDocument()
        {
            // Starts true and can only become false in the catch, which rethrows straight away, so
            // a caller receives either true or an exception.
            bool bRetVal = true;
            try
            {
                // Takes the Civil document of the drawing AutoCAD reports as active at this
                // moment; CvDoc and GetTinSurfaces call this overload when the cache is empty.
                _cvDoc = Civil.ApplicationServices.CivilApplication.ActiveDocument;
            }
            catch (Exception ex)
            {
                bRetVal = false;
                throw ex;
            }

            return bRetVal;

        }

        /// <summary>
        /// Binds the cache to the Civil document of a given database, which need not be the active
        /// drawing; afterwards every property reads that drawing's settings and styles. Like the
        /// parameterless overload, it returns true or throws.
        /// </summary>
        public static bool SetCivilDocument(AcDb.Database db)
        {
            bool bRetVal = true;
            try
            {
                // The field is replaced only after GetCivilDocument returns, so a failing lookup
                // leaves the previous cached document in place.
                _cvDoc = Civil.ApplicationServices.CivilDocument.GetCivilDocument(db);
            }
            catch (Exception ex)
            {
                bRetVal = false;
                throw ex;
            }

            return bRetVal;

        }

        /// <summary>
        /// Writes only to the ref argument and leaves _cvDoc untouched, so a second drawing can be
        /// inspected while the properties keep pointing at the cached one; GetStyleIds depends on
        /// this.
        /// </summary>
        public static bool SetCivilDocument(AcDb.Database db, ref Civil.ApplicationServices.CivilDocument cvDoc)
        {
            bool bRetVal = true;
            try
            {
                // If GetCivilDocument throws, the assignment never happens and cvDoc keeps
                // whatever value the caller passed in.
                cvDoc = Civil.ApplicationServices.CivilDocument.GetCivilDocument(db);
            }
            catch (Exception ex)
            {
                bRetVal = false;
                throw ex;
            }

            return bRetVal;

        }

        /// <summary>
        /// Returns an ambient setting with the specified name. Note that these settings are common to 
        /// both Civil3d and AutoCAD.
        /// </summary>
        /// <param name="sAmbientSettingsCategory">This is the name of the ambient setting to be returned.
        /// Use the ObjectBrowser inside Civil3d to list all members of the AmbientSettings Type.</param>
        /// <returns>The setting object. Note that not all settings are Enums.</returns>
        public static object GetAmbientSettings(string sAmbientSettingsCategory)
        {
            try
            {

                object oSetting = null;

                // Reads _cvDoc directly instead of CvDoc, so the cache must already be bound; on
                // an empty cache this line throws NullReferenceException. The category name
                // becomes the property's get accessor name, so a name X is looked up as get_X,
                // case-sensitively, and invoked with no arguments. An unknown name makes GetMethod
                // return null and the Invoke call throw NullReferenceException.
                oSetting = CvDbService._cvDoc.Settings.DrawingSettings.AmbientSettings.GetType().GetMethod("get_" + sAmbientSettingsCategory).Invoke(
                    CvDbService._cvDoc.Settings.DrawingSettings.AmbientSettings, new Object[] { });
                // Returned as object; the caller casts it to the setting's own type.
                return oSetting;

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Uses reflection to dynamically return Civil Settings as a specified Civil Type.
        /// </summary>
        /// <param name="sSettingsClassName">This is the actual setting Class name.</param>
        /// Example: SettingsAlignment.SettingsStation.ShowStationEquationSymbol.
        /// --> CvDbService.GetSettings("SettingsStation").GetType().GetProperty("ShowStationEquationSymbol").GetValue(_cvDoc.Settings.GetSettings<SettingsAlignment>().SettingsStation, new Object[] { });
        /// <returns>Returns the specified Civil settings object.</returns>
        public static object GetSettings(string sSettingsClassName)
        {
            try
            {
                object oSetting = null;
                // Uses the full name of the assembly that defines the cached document's type.
                // Type.GetType needs an assembly-qualified name for a type outside the calling
                // assembly and the core library. This line also reads _cvDoc directly, so an empty
                // cache throws here.
                string sAssembly = System.Reflection.Assembly.GetAssembly(_cvDoc.GetType()).FullName;
                // For example, "SettingsStation" becomes "Autodesk.Civil.Settings.SettingsStation,
                // " followed by that assembly's full name.
                string sFullTypeName = "Autodesk.Civil.Settings." + sSettingsClassName + ", " + sAssembly;
                // This overload of Type.GetType returns null rather than throwing when no type
                // matches; MakeGenericMethod then fails with ArgumentNullException, which the
                // catch rethrows.
                Type tSettingClassName = Type.GetType(sFullTypeName);

                // Finds the public method named GetSettings on the settings root, closes it over
                // the resolved type and invokes it with no arguments. This is the runtime form of
                // Settings.GetSettings<T>() and returns that settings object as object.
                oSetting = CvDbService._cvDoc.Settings.GetType().GetMethod(
                    "GetSettings").MakeGenericMethod(
                    new Type[] { tSettingClassName }).Invoke(CvDbService._cvDoc.Settings, new Object[] { });
                return oSetting;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// This method opens the specified DWG file. It then
        /// iterates the Styles collection of the specified object style type.
        /// </summary>
        /// <param name="sDwgFile">Full name and path of file from which to get styles</param>
        /// <param name="sStyleCollectionPropName">String name of .Styles.CollectionName Colletion Property from which to construct a StyleBase object.<para/>e.g. StylesRoot.LabelSetStyles.StationLabelSetStyles</param>
        /// <returns>Lst of StyleBase output objects</returns>
        public static List<Civil.DatabaseServices.Styles.StyleBase> GetStyleIds(string sDwgFile, string sStyleCollectionPropName)
        {

            // Created before the try, so a path that resolves to something other than a style
            // collection yields an empty list; when an exception escapes, the list is not returned
            // at all.
            List<Civil.DatabaseServices.Styles.StyleBase> oStyleBases = new List<Civil.DatabaseServices.Styles.StyleBase>();
            try
            {
                // Read the source dwg into a temp database
                AcDb.Database sourceDb = null;
                // Opens the file as a side database with shared read access, so the drawing can
                // stay open elsewhere. It is never added to the editor. It is not disposed here:
                // the returned styles live in it, and the caller disposes it (their Database).
                AcDbService.SetDatabaseFromFile(ref sourceDb, sDwgFile, AcDb.FileOpenMode.OpenForReadAndAllShare);
                {
                    object oStyleColl = null;
                    // Filled by the ref overload below, so the source drawing's Civil document
                    // never enters the shared cache.
                    Civil.ApplicationServices.CivilDocument srcCvDoc = null;

                    // Looks up the source drawing's Civil document without touching the shared
                    // cache, because getPropertyValue below reads its Styles.
                    SetCivilDocument(sourceDb, ref srcCvDoc);

                    // Start a transaction on SourceDb
                    using (AcDb.Transaction tran = sourceDb.TransactionManager.StartTransaction())
                    {

                        // Resolves the dotted property path against the source drawing's
                        // StylesRoot through getPropertyValue. For example,
                        // "LabelSetStyles.AlignmentLabelSetStyles" reads LabelSetStyles and then
                        // its AlignmentLabelSetStyles collection. The transaction is started first
                        // so that the ids inside the collection can be opened below.
                        oStyleColl = getPropertyValue(srcCvDoc.Styles, sStyleCollectionPropName);

                        // Only values that derive from StyleCollectionBase are enumerated; a path
                        // ending on any other object falls through without error and the list
                        // comes back empty.
                        if (oStyleColl != null && oStyleColl is Civil.DatabaseServices.Styles.StyleCollectionBase)
                        {
                            Civil.DatabaseServices.Styles.StyleCollectionBase oStyles = (Civil.DatabaseServices.Styles.StyleCollectionBase)oStyleColl;
                            // Indexes by position from 0 to Count-1; each entry is an ObjectId,
                            // not a style, so it has to be opened before it can be listed.
                            for (int j = 0; j < oStyles.Count; j++)
                            {

                                AcDb.ObjectId oId = oStyles[j];
                                // Opened ForRead through the transaction running on sourceDb. If
                                // an entry is not a StyleBase, the cast throws
                                // InvalidCastException, which ends the whole call through the
                                // rethrow below.
                                Civil.DatabaseServices.Styles.StyleBase ojb = (Civil.DatabaseServices.Styles.StyleBase)oId.GetObject(AcDb.OpenMode.ForRead);
                                // Keeps the opened object itself, so each listed style belongs to
                                // the side database loaded above rather than to the active
                                // drawing.
                                oStyleBases.Add(ojb);
                            }
                        }

                    }

                }

            }
            catch (System.Exception ex)
            {
                throw ex;
            }

            return oStyleBases;
        }

        /// <summary>
        /// Resolves a dotted property path by recursion. It first tries the whole string as one
        /// property name; only when that fails and a dot is present does it split at the first dot,
        /// read that property and recurse on the rest. Example: for "A.B" on object o it looks up
        /// "A.B", finds nothing, reads o.A, then looks up "B" on that value and returns it. Lookups
        /// find public properties only and are case-sensitive.
        /// </summary>
        private static object getPropertyValue(object oFrom, string sPropertyName)
        {
            Type t = oFrom.GetType();
            PropertyInfo MI = t.GetProperty(sPropertyName);
            // The whole-name lookup comes first, so a name that matches a property outright is
            // read without splitting.
            if (MI == null && sPropertyName.Contains('.'))
            {
                string sProp = sPropertyName.Substring(0, sPropertyName.IndexOf('.'));
                // If the first segment is not a property, MI is null and the GetValue call throws
                // NullReferenceException; a null intermediate value fails the same way at
                // oFrom.GetType() in the recursive call.
                MI = t.GetProperty(sProp);
                return getPropertyValue(MI.GetValue(oFrom, null), sPropertyName.Substring(sPropertyName.IndexOf('.') + 1));
            }
            else
            {
                // Last segment, or a dot-free name: when no such property exists MI is null here
                // and this throws NullReferenceException, which GetStyleIds passes on to its
                // caller.
                return MI.GetValue(oFrom, null);
            }
        }

        /// <summary>
        /// Gets all TinSurface type Surface names in a drawing
        /// </summary>
        /// <param name="tinSurfs">References a Lst of TinSurface objects.</param>
        /// <returns>True if successful.</returns>
        public static bool GetTinSurfaces(ref List<Civil.DatabaseServices.TinSurface> tinSurfs)
        {
            bool bDidSucceed = true;
            // Replaces the caller's list before anything can fail, so earlier contents are
            // dropped. On failure the caller holds this fresh list with whatever surfaces were
            // added before the exception.
            tinSurfs = new List<Civil.DatabaseServices.TinSurface>();
            try
            {
                // Uses the database of the document AutoCAD reports as active; when there is no
                // active document, this access throws and the method returns false.
                AcDb.Database db = Acad.DocumentManager.MdiActiveDocument.Database;
                // The active drawing's database stays open; AutoCAD owns it.
                {
                    // Needed for the GetObject calls below, which open each surface through the
                    // database's top transaction.
                    AcDb.Transaction tran = db.TransactionManager.StartTransaction();
                    using (tran)
                    {
                        // Binds the cache only if it is empty. Surfaces themselves come from the
                        // Civil document of the database the transaction was started on.
                        if (_cvDoc == null)
                            SetCivilDocument();

                        // Surface ids come from GetCivilDocument(db) rather than from _cvDoc, so
                        // the result describes the active drawing even when the cache holds a
                        // different document.
                        foreach (AcDb.ObjectId oSurfId in Civil.ApplicationServices.CivilDocument.GetCivilDocument(db).GetSurfaceIds())
                        {
                            // Every id is opened ForRead and cast to the Surface base type before
                            // the two filters below choose what to keep.
                            Civil.DatabaseServices.Surface oSurf = (Civil.DatabaseServices.Surface)oSurfId.GetObject(AcDb.OpenMode.ForRead);

                            // No Volume Surfaces
                            if (!oSurf.IsVolumeSurface)
                            {

                                // Of the non-volume surfaces, only TinSurface instances are kept,
                                // so grid surfaces are skipped. For example, a drawing with one
                                // TIN surface, one grid surface and one TIN volume surface yields
                                // a list of one.
                                if (oSurf is Civil.DatabaseServices.TinSurface)
                                    tinSurfs.Add((Civil.DatabaseServices.TinSurface)oSurf);

                            }
                        }

                        // Nothing was modified, so committing only closes the transaction before
                        // the method returns.
                        tran.Commit();
                    }
                }
            }

            catch (System.Exception)
            {
                // Any exception, from a missing document, a failed cast or the Civil API, is
                // caught here; the caller only sees false and gets no message.
                bDidSucceed = false;
            }
            return bDidSucceed;

        }

        /// <summary>
        /// Gets surface names
        /// </summary>
        /// <param name="sSurfaces"></param>
        /// <returns>True if successful.</returns>
        public static bool GetTinSurfaceNames(ref List<string> sSurfaces)
        {
            bool bDidSucceed = true;
            // As in GetTinSurfaces, the ref list is replaced up front, so previous contents are
            // lost even when the call fails.
            sSurfaces = new List<string>();
            try
            {
                AcDb.Database db = Acad.DocumentManager.MdiActiveDocument.Database;
                // The active drawing's database stays open; AutoCAD owns it.
                {
                    AcDb.Transaction tran = db.TransactionManager.StartTransaction();
                    // The using block disposes this transaction without Commit, which aborts it;
                    // the loop only reads, so no change to the drawing is lost.
                    using (tran)
                    {
                        // Names come from the Civil document of the database the transaction
                        // was started on.
                        if (_cvDoc == null)
                            SetCivilDocument();

                        // Same volume and TIN filtering as GetTinSurfaces, but only the Name
                        // strings leave the transaction, so the result does not depend on any open
                        // object.
                        foreach (AcDb.ObjectId oSurfId in Civil.ApplicationServices.CivilDocument.GetCivilDocument(db).GetSurfaceIds())
                        {
                            Civil.DatabaseServices.Surface oSurf = (Civil.DatabaseServices.Surface)oSurfId.GetObject(AcDb.OpenMode.ForRead);

                            // No Volume Surfaces
                            if (!oSurf.IsVolumeSurface)
                            {

                                // Names are added in the order GetSurfaceIds returns them, and
                                // nothing checks for duplicates.
                                if (oSurf is Civil.DatabaseServices.TinSurface)
                                    sSurfaces.Add(oSurf.Name);

                            }
                        }

                    }
                }
            }

            catch (System.Exception)
            {
                // Every failure is swallowed and reported as false; the list may then hold the
                // names gathered before the exception.
                bDidSucceed = false;
            }
            return bDidSucceed;

        }

        /// <summary>
        /// Gets all feature lines in a drawing
        /// </summary>
        /// <param name="flList"></param>
        /// <returns>True if successful.</returns>
        public static bool GetFeatureLines(ref List<Civil.DatabaseServices.FeatureLine> flList)
        {
            // Unlike the surface helpers, flList is not reset, so feature lines are appended to
            // the caller's list and repeated calls add them again. A null list throws at the first
            // Add, which is reported as false; if the drawing has no feature lines, a null list
            // stays null and the result is true.
            bool bDidSucceed = true;
            try
            {
                // When no document is active this is null, and the LockDocument call below throws,
                // which ends in a false return.
                Document acDoc = Acad.DocumentManager.MdiActiveDocument;

                // This lock is required to be called
                // before modifying the database
                DocumentLock docLock = acDoc.LockDocument();

                // Site ids come from CivilApplication.ActiveDocument; this method neither reads
                // nor sets the shared cache.
                Civil.ApplicationServices.CivilDocument cDoc = Civil.ApplicationServices.CivilApplication.ActiveDocument;
                // The lock is created before this using block, and disposing it at the end of the
                // block releases it.
                using (docLock)
                {
                    AcDb.Database db = acDoc.Database;
                    // The active drawing's database stays open; AutoCAD owns it.
                    {
                        // Disposed without Commit, which aborts the transaction; nothing is
                        // written, so only the reads matter.
                        AcDb.Transaction tran = db.TransactionManager.StartTransaction();
                        using (tran)
                        {

                            // Walks each site and then that site's feature lines, so only feature
                            // lines returned by a site's GetFeatureLineIds end up in the list.
                            foreach (AcDb.ObjectId siteId in cDoc.GetSiteIds())
                            {
                                Civil.DatabaseServices.Site oSite = (Civil.DatabaseServices.Site)siteId.GetObject(AcDb.OpenMode.ForRead);

                                foreach (AcDb.ObjectId objId in oSite.GetFeatureLineIds())
                                {
                                    // Each id is opened ForRead within the transaction and cast.
                                    // An id that is not a FeatureLine makes the cast throw, and
                                    // the method returns false with the lines gathered so far left
                                    // in flList.
                                    Civil.DatabaseServices.FeatureLine oFeatureLine = (Civil.DatabaseServices.FeatureLine)objId.GetObject(AcDb.OpenMode.ForRead);
                                    flList.Add(oFeatureLine);
                                }
                            }

                        }
                    }
                }


            }
            catch (System.Exception)
            {
                // All exceptions end here and become false; no message or exception reaches the
                // caller.
                bDidSucceed = false;
            }
            return bDidSucceed;
        }
        #endregion

        #endregion

    }

}
