/*
 * Wraps the Civil 3D COM survey and land interfaces, the managed Civil style API and direct Jet
 * OLE DB access to a project's Survey.sdb file, all behind one Form-derived object. Callers pick a
 * survey database and a network through the property setters. Those setters cache the chosen
 * network, its traverses and its point, direction and setup collections in fields that later calls
 * read, so a network must be selected and its collections loaded before any method that uses those
 * fields. The main path, translateSurveyNetwork, rotates, moves and datum-shifts a whole network.
 * It first classifies the points, then updates angles, directions and coordinates through COM,
 * then rewrites figure geometry in Survey.sdb with SQL and redraws the figures. The other members
 * read and write style data by reflection, figure and point extended property definitions, and
 * parcel properties and segment labels.
 */
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using AeccAx = Autodesk.AECC.Interop;
using Autodesk.AutoCAD.Geometry;
using SysColor = System.Drawing.Color;
using AcadInterop = Autodesk.AutoCAD.Interop;
using AcadCommommon = Autodesk.AutoCAD.Interop.Common;
using Microsoft.Win32;
using System;
using AeccSurveyX;
using System.IO;
using System.Windows.Forms;
using AeccXLand = Autodesk.AECC.Interop.UiLand;
using AeccXSurvey = Autodesk.AECC.Interop.UiSurvey;
using System.Collections;
using System.Reflection;
using System.Collections.Generic;
using System.Data.OleDb;

public class Civil3dApi : Form
{
    #region Fields
    /// <summary>
    /// Only getSurveyFigure reads this, taking its Database for figure object id lookups; terminate
    /// sets it to null and no other member shown assigns it.
    /// </summary>
    private Document m_doc;
    private AeccAx.Survey.IAeccSurveyNetworks m_oAeccSvNetworks;
    /// <summary>
    /// The network that every point, direction, setup and traverse getter reads from.
    /// setCurrentSurveyNetwork and getSurveyNetwork set it. An empty network name sets it to null,
    /// and a name with no match leaves the previous network in place.
    /// </summary>
    private AeccAx.Survey.IAeccSurveyNetwork m_oAeccSvNetwork;
    /// <summary>
    /// These four collections are copied from m_oAeccSvNetwork by getControlPoints,
    /// getNonControlPoints, getDirections and getSetups. Selecting another network does not refresh
    /// them, so those getters must run again after each selection or they still describe the old
    /// network.
    /// </summary>
    private AeccAx.Survey.IAeccSurveyControlPoints m_oAeccSvControlPoints;
    private AeccAx.Survey.IAeccSurveyNonControlPoints m_oAeccSvNonControlPoints;
    private AeccAx.Survey.IAeccSurveyDirections m_oAeccSvDirections;
    private AeccAx.Survey.IAeccSurveySetups m_oAeccSvSetups;
    /// <summary>
    /// Traverse collection of a network, loaded by either getTraverses overload and searched by
    /// getTraverse, setCurrentTraverse and createNewTraverse; it is null until one of the loaders
    /// succeeds.
    /// </summary>
    private AeccAx.Survey.IAeccSurveyTraverses m_oAeccSvTraverses;
    /// <summary>
    /// Traverse chosen by getTraverse, setCurrentTraverse or createNewTraverse. Clearing the
    /// traverse name in setCurrentTraverse leaves this reference as it was.
    /// </summary>
    private AeccAx.Survey.IAeccSurveyTraverse m_oAeccSvTraverse;
    private string m_sAcadProdID;
    private string m_sAeccAppProgId;
    private string m_sAeccSvAppProgId;
    /// <summary>
    /// Last known survey database name, refreshed as a side effect whenever pSvDb or
    /// pSvDatabaseName is read.
    /// </summary>
    private string m_sSvDatabase;
    /// <summary>
    /// Filled by getSurveyDatabaseNames, one entry per project in the survey document's project
    /// collection.
    /// </summary>
    private string[] m_sSvDatabases;
    private string[] m_sSvNetworks;
    /// <summary>
    /// Names and descriptions of the loaded traverses share indexes: entry i of both arrays comes
    /// from traverse i of m_oAeccSvTraverses.
    /// </summary>
    private string[] m_sSvTraverses;
    private string[] m_sSvTraverseDescriptions;
    /// <summary>
    /// Name of the selected network, or an empty string when none is selected; the
    /// pSvCurrentNetwork getter returns it without asking the survey database.
    /// </summary>
    private string m_sSvCurrentNetwork;
    private string m_sSvCurrentTraverse;
    /// <summary>
    /// Filled by getSurveyFigureNames; an entry stays null when the figure at that index is null.
    /// </summary>
    private string[] m_sSvFigures;
    /// <summary>
    /// Set once in initialize from pIsSurveyDatabaseOpen; opening or closing survey databases later
    /// does not change it.
    /// </summary>
    private bool m_bIsSvDBOpen;
    private bool m_bContinue;

    /// <summary>
    /// One connection serves every table method. Each method opens it, does its work and closes it
    /// again, so it must be closed between calls, because opening an OleDbConnection that is
    /// already open throws InvalidOperationException.
    /// </summary>
    private System.Data.OleDb.OleDbConnection m_cn;
    /// <summary>
    /// Holds the Figure table rows of the network being translated, under the DataTable name
    /// Figure, as filled by getFigureTable.
    /// </summary>
    private System.Data.DataSet m_dsFigure;
    /// <summary>
    /// The one adapter is shared by all fill and update methods. Each assigns SelectCommand or
    /// UpdateCommand just before use, so the adapter's commands reflect whichever method ran last
    /// and must not be relied on between calls.
    /// </summary>
    private System.Data.OleDb.OleDbDataAdapter m_da;
    private System.Data.OleDb.OleDbCommand m_cmdDelete;
    private System.Data.OleDb.OleDbCommand m_cmdInsert;
    private System.Data.OleDb.OleDbCommand m_cmdFigure_Select;
    private System.Data.OleDb.OleDbCommand m_cmdFigure_Update;
    private System.Data.OleDb.OleDbCommand m_cmdFigureNode_Select;
    private System.Data.OleDb.OleDbCommand m_cmdFigureNode_Update;
    /// <summary>
    /// Holds every FigureNode row as loaded by the parameterless getFigureNodeTable, under the
    /// DataTable name FigureNode.
    /// </summary>
    private System.Data.DataSet m_dsFigureNode;
    private System.Data.OleDb.OleDbCommand m_cmdProperty_Select;
    /// <summary>
    /// Holds the Property table rows, including the FiguresNeedRecalc row whose Boolean column
    /// translateSurveyNetwork clears at the end.
    /// </summary>
    private System.Data.DataSet m_dsProperty;
    private System.Data.OleDb.OleDbCommand m_cmdProperty_Update;
    private System.Data.DataSet m_dsPoint;
    private System.Data.OleDb.OleDbCommand m_cmdPoint_Select;
    private System.Data.DataSet m_dsSetup;
    private System.Data.OleDb.OleDbCommand m_cmdSetup_Select;
    private System.Data.DataSet m_dsObservation;
    private System.Data.OleDb.OleDbCommand m_cmdObservation_Select;
    /// <summary>
    /// Transaction started by getAllStyleProperties and used by the index overload of getStyle to
    /// open style objects; that overload only works while this transaction is live.
    /// </summary>
    private Autodesk.AutoCAD.DatabaseServices.Transaction m_ts;

    private System.ComponentModel.IContainer components;
    #endregion

    #region Constructor and Destructor
    /// <summary>
    /// Builds the OLE DB connection, adapter, commands and data sets first, then resets the cached
    /// survey state. initialize also reads pIsSurveyDatabaseOpen, which creates a survey
    /// application object, so constructing this form talks to the running survey application once.
    /// </summary>
    public Civil3dApi()
    {
        InitializeComponent();
        initialize();
    }//public Civil3dApi()
    #endregion

    #region Overridden Methods
    protected override void Dispose(bool disposing)
    {
        // components is only disposed when disposing is true; the Form base then releases its own
        // resources in either case.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose( disposing );
    }
    #endregion

    #region Class Properties
    /// <summary>
    /// Each read goes through pCvDoc to the active Civil document, so the result follows whichever
    /// drawing is active at that moment rather than the one active at construction.
    /// </summary>
    public Autodesk.Civil.DatabaseServices.Styles.SurfaceStyleCollection pSurfaceStyleCol
    {
        get { return pCvDoc.Styles.SurfaceStyles; }
    }

    /// <summary>
    /// COM counterpart of pSurfaceStyleCol. pAeccDb returns null when the COM database cannot be
    /// reached, and member access on that null then throws NullReferenceException out of this
    /// getter.
    /// </summary>
    public AeccAx.Land.IAeccSurfaceStyles pSurfaceStyles
    {
        get { return this.pAeccDb.SurfaceStyles; }
    }

    /// <summary>
    /// Reads CivilApplication.ActiveDocument on every access; nothing is cached, so two reads can
    /// return different documents if the active drawing changes between them.
    /// </summary>
    public Autodesk.Civil.ApplicationServices.CivilDocument pCvDoc
    {
        get
        {
            CivilDocument doc = CivilApplication.ActiveDocument;
            return doc;
        }
    }

    /// <summary>
    /// Computed on every read from the file attribute of Survey.sdb; false when no survey database
    /// is open.
    /// </summary>
    public bool pIsSDBReadOnly
    {
        get { return this.getIsSurveyDatabaseReadOnly(); }
    }

    public bool pIsSurveyDatabaseOpen
    {
        get
        {
            // Any exception, such as one raised while creating the survey application object, is
            // treated as no open database instead of reaching the caller.
            try
            {
                if (this.pSvDoc.CurrentProject != null)
                    return true;
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Refreshes m_sSvDatabases from the project collection before returning it. If the refresh
    /// fails with an Autodesk runtime exception, the array returned may be partly filled or left
    /// from an earlier read.
    /// </summary>
    public string[] pSvDatabaseNames
    {
        get
        {
            this.getSurveyDatabaseNames();
            return m_sSvDatabases;
        }
    }

    /// <summary>
    /// The DefaultValue attribute only informs property grids and serialization; it does not set
    /// the value.
    /// </summary>
    [System.ComponentModel.DefaultValue("")]
    public string pSvDatabaseName
    {
        get
        {
            // Each pSvDb read creates and initializes a new survey application object, so this
            // getter does that work twice when a database is open.
            if (pSvDb != null)
            {
                m_sSvDatabase = pSvDb.Name;
                return m_sSvDatabase;
            }
            return "";
        }
        // Assigning a name closes the current survey database and opens the named one through
        // setCurrentSurveyDatabase; the returned project is discarded.
        set
        {
            this.setCurrentSurveyDatabase(value);
        }
    }

    /// <summary>
    /// Refreshes m_sSvNetworks from the current survey database before returning it.
    /// </summary>
    public string[] pSvNetworkNames
    {
        get
        {
            this.getSurveyNetworkNames();
            return m_sSvNetworks;
        }
    }

    /// <summary>
    /// Returns the cached names only. They are filled by getTraverses, so this stays the empty
    /// array from initialize until a network has been selected.
    /// </summary>
    public string[] pSvTraverseNames
    {
        get
        {
            return m_sSvTraverses;
        }
    }

    public string[] pSvTraverseDescriptions
    {
        get { return m_sSvTraverseDescriptions; }
    }

    /// <summary>
    /// The getter returns the cached name; the setter selects a network by name and reloads its
    /// traverses, but not its point, direction or setup collections.
    /// </summary>
    [System.ComponentModel.DefaultValue("")]
    public string pSvCurrentNetwork
    {
        get
        {
            return m_sSvCurrentNetwork;
        }
        set
        {
            this.setCurrentSurveyNetwork(value);
        }
    }

    public AeccAx.Survey.IAeccSurveyTraverse pSvCurrentTraverse
    {
        // Returns the same reference as getCurrentTraverse, null until a traverse is found or
        // created.
        get { return m_oAeccSvTraverse; }
    }

    /// <summary>
    /// Rebuilds the figure name array from the current survey database on every read, which walks
    /// the whole figure collection.
    /// </summary>
    public string[] pSvFigureNames
    {
        get
        {
            this.getSurveyFigureNames();
            return m_sSvFigures;
        }
    }

    public AeccAx.Survey.IAeccSurveyFigures pSvFiguresCol
    {
        // null when the figure collection cannot be read with an Autodesk runtime exception, after
        // a message box.
        get { return this.getSurveyFiguresCol(); }
    }

    public AcadInterop.IAcadApplication pAcApp
    {
        get
        {
            // Casts the managed application's COM object to the interop interface; every read asks
            // the running application again.
            AcadInterop.IAcadApplication acadApp = (AcadInterop.IAcadApplication)Autodesk.AutoCAD.ApplicationServices.Application.AcadApplication;
            return acadApp;
        }
    }

    public AcadInterop.IAcadDocument pAcDoc
    {
        get
        {
            // ActiveDocument of the running application at the time of the call, through the same
            // cast as pAcApp.
            AcadInterop.IAcadDocument acadDoc = pAcApp.ActiveDocument;
            return acadDoc;
        }
    }

    public AeccXLand.IAeccDocument pAeccDoc
    {
        get
        {
            // Returns null instead of throwing when the active Civil document cannot be reached,
            // so callers such as getLatLongFromNorthEast must be ready for null.
            try
            {
                AeccXLand.IAeccDocument aeccDoc = pAeccApp.ActiveDocument;
                return aeccDoc;
            }
            catch (System.Exception ex)
            {
                return null;
            }
        }
    }

    public AeccXLand.IAeccApplication pAeccApp
    {
        get
        {
            // Each read constructs a new Civil application COM object and initializes it with the
            // running AutoCAD application. Every use of pAeccDoc, pAeccDb and the parcel methods
            // repeats this work, so a loop that reads pAeccDb on each pass does it once per pass.
            AeccXLand.AeccApplicationClass pAeccApp = new AeccXLand.AeccApplicationClass();
            pAeccApp.Init((AcadInterop.AcadApplication)Autodesk.AutoCAD.ApplicationServices.Application.AcadApplication);
            return pAeccApp;
        }
    }

    public AcadCommommon.AcadDatabase pAcDb
    {
        // Database of the active drawing through the AutoCAD COM interface; translateSurveyNetwork
        // passes it to the network and figure update calls.
        get { return ((AcadInterop.IAcadDocument)(this.pAcApp.ActiveDocument)).Database; }
    }

    public AeccAx.Land.IAeccDatabase pAeccDb
    {
        get
        {
            try
            {
                // The drawing database of the Civil COM document is cast to the Civil database
                // interface; any failure, including a failed cast, yields null.
                AeccAx.Land.IAeccDatabase aeccDb = (AeccAx.Land.IAeccDatabase)(((AcadInterop.IAcadDocument)(this.pAeccApp.ActiveDocument)).Database);
                return aeccDb;
            }
            catch (System.Exception ex)
            {
                return null;
            }
        }
    }

    // Open the Survey Applciation
    public AeccXSurvey.IAeccSurveyApplication pSvApp
    {
        get
        {
            // Like pAeccApp, each read creates and initializes a new survey application object.
            // pSvDoc, pSvDb and every collection property below go through it, so loops that index
            // a property such as pSvFiguresCol[i] rebuild that whole chain on each step.
            AeccXSurvey.IAeccSurveyApplication pSvApp = (AeccXSurvey.IAeccSurveyApplication)new AeccXSurvey.AeccSurveyApplication();
            pSvApp.Init((AcadInterop.AcadApplication)Autodesk.AutoCAD.ApplicationServices.Application.AcadApplication);
            return pSvApp;
        }
    }

    public AeccXSurvey.IAeccSurveyDocument pSvDoc
    {
        get
        {
            // Active survey document of a freshly created survey application; the cast throws if
            // the object does not implement the survey document interface.
            AeccXSurvey.IAeccSurveyDocument aeccSvDoc = (AeccXSurvey.IAeccSurveyDocument)pSvApp.ActiveDocument;
            return aeccSvDoc;
        }
    }

    public AeccAx.Survey.IAeccSurveyUserSettings pSvUserSettings
    {
        // User settings hold the name of the current figure prefix database used by
        // pSvCurrentFigPrefDbName and pSvCurrentFigPrefDb.
        get { return this.pSvDoc.GetUserSettings(); }
    }

    public AeccAx.Survey.IAeccSurveyProjectSettings pSvDbSettings
    {
        get
        {
            // Stays null when no survey database is open; other errors are shown in a message box
            // and also give null.
            AeccAx.Survey.IAeccSurveyProjectSettings pSvDbSettings = null;
            try
            {
                if (pSvDb != null)
                    pSvDbSettings = this.pSvDb.GetProjectSettings();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            return pSvDbSettings;
        }
    }

    public string pSvCurrentFigPrefDbName
    {
        get { return this.pSvUserSettings.CurrentFigurePrefixDatabase; }
    }

    public AeccAx.Survey.IAeccSurveyFigurePrefixDatabase pSvCurrentFigPrefDb
    {
        get
        {
            // Resolves the name through getFigurePrefixDatabase, which falls back to the first
            // prefix database when the name has no match, so this never reports that the
            // configured name was missing.
            return this.getFigurePrefixDatabase(this.pSvUserSettings.CurrentFigurePrefixDatabase);
        }
    }

    public AeccAx.Survey.IAeccSurveyFigurePrefixDatabases pSvFigPrefDbs
    {
        get { return this.pSvDoc.FigurePrefixDatabases; }
    }

    public AeccAx.Survey.IAeccSurveyProjects pSvDbCol
    {
        // Project collection of the survey document; members here address it by index or by
        // FindItem with a project name.
        get { return this.pSvDoc.Projects; }
    }

    public AeccAx.Survey.IAeccSurveyProject pSvDb
    {
        get
        {
            // Returns null when no project is current or when reading it fails; the empty catch
            // hides the reason, so null alone cannot tell the two apart.
            AeccAx.Survey.IAeccSurveyProject oAeccSvDatabase = null;

            try
            {
                oAeccSvDatabase = this.pSvDoc.CurrentProject;
                if (oAeccSvDatabase != null)
                    this.m_sSvDatabase = oAeccSvDatabase.Name;
            }
            catch
            {
            }
            return oAeccSvDatabase;
        }
    }

    public AeccAx.Survey.IAeccSurveyNetworks SvNetworks
    {
        get
        {
            AeccAx.Survey.IAeccSurveyNetworks aeccXNws = null;
            try
            {
                // Besides returning the collection, this getter rebuilds m_sSvNetworks, so reading
                // it has a side effect on the cached names. Only Autodesk runtime exceptions are
                // caught and shown; other exception types, including a NullReferenceException when
                // pSvDb is null, reach the caller.
                aeccXNws = this.pSvDb.Networks;
                m_sSvNetworks = new string[aeccXNws.Count];
                for (int i = 0; i < aeccXNws.Count; i++)
                {
                    m_sSvNetworks[i] = aeccXNws[i].Name;
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            return aeccXNws;
        }
    }
    #endregion

    #region Class Methods

    public AeccAx.Land.IAeccPoint setCogoPoint(double dX, double dY, double dZ, string sDesc)
    {
        // The point is added to the drawing's point collection from a three-element array in X, Y,
        // Z order, then given the description; the returned object is the new point.
        AeccAx.Land.AeccPoint cogoPoint = this.pAeccDb.Points.Add(new double[] { dX, dY, dZ });
        cogoPoint.Description = sDesc;
        return cogoPoint;
    }

    public System.Collections.ArrayList getAllStyleProperties()
    {
        // Builds one flat list: for each public property declared on the style root it adds that
        // property, then the declared properties of every style in the collection it returns. For
        // a root with collections A holding one style and B holding two, the list reads A, the
        // properties of A's style, B, then the properties of B's two styles. The transaction is
        // kept in m_ts because the index overload of getStyle opens each style through it; it is
        // disposed without a commit since the styles are only read. On a failure the list built so
        // far is returned.
        System.Collections.ArrayList allstylepropscol = new System.Collections.ArrayList();
        this.m_ts = AcApi.pTm.StartTransaction();
        try
        {
            System.Reflection.PropertyInfo[] rootprops = this.getStylesRootProperties();

            for (int i = 0; i < rootprops.Length; i++)
            {
                allstylepropscol.Add(rootprops[i]);

                Autodesk.Civil.DatabaseServices.Styles.StyleCollectionBase stylecol = this.getStyleCollection(rootprops[i].Name);

                for (int j = 0; j < stylecol.Count; j++)
                {
                    Autodesk.Civil.DatabaseServices.Styles.StyleBase basestyle = this.getStyle(stylecol, j);
                    System.Reflection.PropertyInfo[] stylepropscol = this.getStyleProperties(basestyle);
                    // Styles whose reflection yields no declared properties add nothing to the
                    // list.
                    if (stylepropscol.Length > 0)
                        allstylepropscol.AddRange(stylepropscol);
                }
            }
        }
        catch
        {
            this.m_ts.Dispose();
        }
        this.m_ts.Dispose();
        return allstylepropscol;
    }

    public System.Reflection.PropertyInfo[] getStylesRootProperties()
    {
        BindingFlags bindingflag;
        // DeclaredOnly limits the result to public instance properties declared on the runtime
        // type of the style root itself, so inherited properties are left out; null is returned if
        // reflection fails.
        bindingflag = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public;
        System.Reflection.PropertyInfo[] info = null;
        try
        {
            info = this.pCvDoc.Styles.GetType().GetProperties(bindingflag);
        }
        catch
        {
        }
        return info;
    }

    public System.Reflection.PropertyInfo[] getStyleCollectionProperties(Autodesk.Civil.DatabaseServices.Styles.StyleCollectionBase scb)
    {
        BindingFlags bindingflag;
        // Same filter as getStylesRootProperties, applied to the runtime type of a style
        // collection.
        bindingflag = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public;
        System.Reflection.PropertyInfo[] info = null;
        try
        {
            info = scb.GetType().GetProperties(bindingflag);
        }
        catch
        {
        }
        return info;
    }

    public System.Reflection.PropertyInfo[] getStyleProperties(Autodesk.Civil.DatabaseServices.Styles.StyleBase sb)
    {
        BindingFlags bindingflag;
        // Same filter again, applied to the runtime type of a single style, so properties
        // inherited from StyleBase are not included.
        bindingflag = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public;
        System.Reflection.PropertyInfo[] info = null;
        try
        {
            info = sb.GetType().GetProperties(bindingflag);
        }
        catch
        {
        }
        return info;
    }

    public Autodesk.Civil.DatabaseServices.Styles.StyleCollectionBase getStyleCollection(string sStyleCollection)
    {
        Autodesk.Civil.DatabaseServices.Styles.StyleCollectionBase stylecol = null;
        try
        {
            // Reads the named property from the style root by reflection. The result is null when
            // no such property exists or its value is not a StyleCollectionBase, because both the
            // lookup failure and the cast failure are swallowed.
            stylecol = (Autodesk.Civil.DatabaseServices.Styles.StyleCollectionBase)this.pCvDoc.Styles.GetType().InvokeMember(sStyleCollection, BindingFlags.GetProperty, Type.DefaultBinder, this.pCvDoc.Styles, new Object[] { });
        }
        catch { }
        return stylecol;
    }
    public StyleBase getStyle(Autodesk.Civil.DatabaseServices.Styles.StyleCollectionBase scb, string sStyle)
    {
        Autodesk.Civil.DatabaseServices.Styles.StyleBase stylebase = null;
        try
        {
            // Reads a property of the collection by name through reflection; as above, a missing
            // property or a value that is not a StyleBase gives null.
            stylebase = (Autodesk.Civil.DatabaseServices.Styles.StyleBase)scb.GetType().InvokeMember(sStyle, BindingFlags.GetProperty, Type.DefaultBinder, scb, new Object[] { });
        }
        catch { }
        return stylebase;
    }
    public StyleBase getStyle(Autodesk.Civil.DatabaseServices.Styles.StyleCollectionBase scb, int iIndex)
    {
        Autodesk.Civil.DatabaseServices.Styles.StyleBase stylebase = null;
        try
        {
            // Indexes the collection for an ObjectId and opens it read-only through m_ts, so
            // getAllStyleProperties must have started that transaction; any failure, including an
            // index out of range, gives null.
            ObjectId objectid = scb[iIndex];
            stylebase = (Autodesk.Civil.DatabaseServices.Styles.StyleBase)this.m_ts.GetObject(objectid, OpenMode.ForRead);            
        }
        catch { }
        return stylebase;
    }

    private void initialize()
    {
        // Puts cached names and arrays into an empty state so the network and traverse name
        // properties return empty arrays rather than null before anything is loaded.
        this.m_sSvCurrentNetwork = "";
        this.m_sSvCurrentTraverse = "";
        this.m_sSvDatabase = "";
        this.m_sSvDatabases = new string[0];
        this.m_sSvNetworks = new string[0];
        this.m_sSvTraverses= new string[0];
        this.m_sSvTraverseDescriptions = new string[0];
        // One-time snapshot of whether a survey database is open; later changes are not tracked in
        // this field.
        this.m_bIsSvDBOpen = this.pIsSurveyDatabaseOpen;

        this.m_oAeccSvControlPoints = null;
        this.m_oAeccSvNonControlPoints = null;
        this.m_oAeccSvDirections = null;
        this.m_oAeccSvSetups = null;
        this.m_oAeccSvTraverse = null;
        this.m_oAeccSvTraverses = null;
        this.m_oAeccSvNetwork = null;
        this.m_bContinue = false;
    }

    /// <summary>
    /// This checks the read-only attribute of Survey.sdb in the project folder. It is false when
    /// no survey database is open.
    /// </summary>
    private bool getIsSurveyDatabaseReadOnly()
    {
        bool bIsReadOnly = false;
        if (this.pIsSurveyDatabaseOpen == true)
        {
            // The path of the current project plus the fixed file name Survey.sdb, the same file
            // setConnection points the OLE DB connection at.
            FileInfo sdbFile = new FileInfo(this.pSvDb.Path + "\\Survey.sdb");
            if(sdbFile.IsReadOnly == true)
                bIsReadOnly = true;
            else
                bIsReadOnly = false;
        }
        return bIsReadOnly;
    }

    private void getSurveyDatabaseNames()
    {
        try
        {
            // The array is sized from one read of the project count and filled by index; each
            // pSvDbCol access goes through a new survey application object.
            m_sSvDatabases = new string[pSvDbCol.Count];
            for (int i = 0; i < this.pSvDbCol.Count; i++)
            {
                m_sSvDatabases[i] = pSvDbCol[i].Name;
            }
        }
        catch (Autodesk.AutoCAD.Runtime.Exception ex)
        {
            MessageBox.Show(ex.ToString());
        }
    }//private void getSurveyDatabaseNames()

    private AeccAx.Survey.IAeccSurveyProject getCurrentSurveyDatabase()
    {
        AeccAx.Survey.IAeccSurveyProject oAeccSvDatabase = null;

        try
        {
            oAeccSvDatabase = this.pSvDoc.CurrentProject;
            this.m_sSvDatabase = oAeccSvDatabase.Name;
        }
        catch (Autodesk.AutoCAD.Runtime.Exception ex)
        {
            ex.ToString();
        }

        return oAeccSvDatabase;
    }

    public AeccAx.Survey.IAeccSurveyFigurePrefixDatabase getFigurePrefixDatabase(string sFigPrefDbName)
    {
        AeccAx.Survey.IAeccSurveyFigurePrefixDatabase figpreddb = null;

        // Name matching ignores case by lower-casing both sides, so a request for DEFAULT matches
        // a database named Default. When nothing matches, the first prefix database is returned
        // instead of null, so callers cannot tell a miss from a match on the first entry.
        for (int i = 0; i < this.pSvFigPrefDbs.Count; i++)
        {
            if (this.pSvFigPrefDbs[i].Name.ToLower() == sFigPrefDbName.ToLower())
            {
                figpreddb = this.pSvFigPrefDbs[i];
                break;
            }
        }
        if (figpreddb == null)
        {
            return this.pSvFigPrefDbs[0];
        }
        return figpreddb;
    }

    public AeccAx.Survey.IAeccSurveyFigurePrefix getFigurePrefix(string sFigPrefDbName, string sFigPrefName)
    {
        Autodesk.AECC.Interop.Survey.IAeccSurveyFigurePrefix figpref = null;
        Autodesk.AECC.Interop.Survey.IAeccSurveyFigurePrefixDatabase figpredb = null;
        // Finds the prefix database with the same fallback as getFigurePrefixDatabase, then
        // searches its prefixes by case-insensitive name; with no match it returns the first
        // prefix of that database.
        figpredb = this.getFigurePrefixDatabase(sFigPrefDbName);

        for (int i = 0; i < figpredb.Count; i++)
        {
            if (figpredb[i].Name.ToLower() == sFigPrefName.ToLower())
            {
                figpref = figpredb[i];
                break;
            }
        }
        if (figpref == null)
        {
            return figpredb[0];
        }
        return figpref;
    }

    public void closeSurveyDatabase(string sName)
    {
        try
        {
            // The project is found by name and closed. Autodesk runtime exceptions are shown in a
            // message box; other exception types reach the caller.
            this.pSvDbCol.FindItem(sName).Close();
        }
        catch (Autodesk.AutoCAD.Runtime.Exception ex)
        {
            MessageBox.Show(ex.ToString());
        }
    }

    private AeccAx.Survey.IAeccSurveyProject setCurrentSurveyDatabase(string sName)
    {
        AeccAx.Survey.IAeccSurveyProject oAeccSvDatabase = null;

        try
        {
            // Closes whichever project is current, then opens the named one and returns the
            // document's new current project. Passing the name of the project already open closes
            // and reopens it. On an Autodesk runtime exception the message is shown and null is
            // returned.
            if (pSvDb != null)
                this.pSvDbCol.FindItem(pSvDb.Name).Close();
            this.pSvDbCol.FindItem(sName).Open();
            oAeccSvDatabase = pSvDoc.CurrentProject;
        }
        catch (Autodesk.AutoCAD.Runtime.Exception ex)
        {
            MessageBox.Show(ex.ToString());
        }
        return oAeccSvDatabase;
    }

    public void getSurveyNetworkNames()
    {
        try
        {
            // Each SvNetworks read inside this loop rebuilds m_sSvNetworks in full, so the array
            // left after the loop holds every network name; the loop costs one full rebuild per
            // read.
            m_sSvNetworks = new string[this.SvNetworks.Count];
            for (int i = 0; i < this.SvNetworks.Count; i++)
            {
                m_sSvNetworks[i] = this.SvNetworks[i].Name;
            }
        }
        catch (Autodesk.AutoCAD.Runtime.Exception ex)
        {
            MessageBox.Show(ex.ToString());
        }
    }

    public void getSurveyNetwork(string sNetwork)
    {
        try
        {
            // Selects a network by FindItem and loads its traverses, like setCurrentSurveyNetwork,
            // but does not load the point, direction or setup collections; getNetworkData adds
            // those.
            this.m_oAeccSvNetwork = this.SvNetworks.FindItem(sNetwork);
            this.m_sSvCurrentNetwork = m_oAeccSvNetwork.Name;
            getTraverses();
        }
        catch (Autodesk.AutoCAD.Runtime.Exception ex)
        {
            MessageBox.Show(ex.ToString());
        }
    }

    public void getControlPoints()
    {
        try
        {
            // Requires m_oAeccSvNetwork to be set. With no network selected the resulting
            // exception is caught and shown, and the field keeps the collection of whichever
            // network was loaded before.
            m_oAeccSvControlPoints = m_oAeccSvNetwork.ControlPoints;
        }
        catch (System.Exception ex)
        {
            MessageBox.Show(ex.ToString());
        }
    }
    public void getNonControlPoints()
    {
        try
        {
            // Same precondition as getControlPoints: a selected network, or the field keeps its
            // earlier value.
            m_oAeccSvNonControlPoints = m_oAeccSvNetwork.NonControlPoints;
        }
        catch (System.Exception ex)
        {
            MessageBox.Show(ex.ToString());
        }
    }
    public void getDirections()
    {
        try
        {
            // Same precondition as getControlPoints; translateSurveyNetwork iterates this
            // collection when the rotation is non-zero.
            m_oAeccSvDirections = m_oAeccSvNetwork.Directions;
        }
        catch (System.Exception ex)
        {
            MessageBox.Show(ex.ToString());
        }
    }
    public void getSetups()
    {
        try
        {
            // Same precondition as getControlPoints; the setups also carry the observations that
            // translateSurveyNetwork and getSurveyPointData walk.
            m_oAeccSvSetups = m_oAeccSvNetwork.Setups;
        }
        catch (System.Exception ex)
        {
            MessageBox.Show(ex.ToString());
        }
    }
    public AeccAx.Survey.IAeccSurveyProjectSettings getSurveyDatabaseSettings()
    {
        AeccAx.Survey.IAeccSurveyProjectSettings pSvDbSettings = null;
        try
        {
            // Same lookup as pSvDbSettings but without its null check, so with no open project the
            // resulting exception is shown in a message box and null is returned.
            pSvDbSettings = pSvDb.GetProjectSettings();
        }
        catch (System.Exception ex)
        {
            MessageBox.Show(ex.ToString());
        }
        return pSvDbSettings;
    }

    /// <summary>
    /// The collection getters below read m_oAeccSvNetwork, which getSurveyNetwork sets to the
    /// named network.
    /// </summary>
    public void getNetworkData(string sNetwork)
    {
        this.getSurveyNetwork(sNetwork);
        this.getControlPoints();
        this.getNonControlPoints();
        this.getDirections();
        this.getSetups();
    }

    public void translateSurveyNetwork(String sNetwork,
        double dX_BasePoint, double dY_BasePoint,
        double dX_Destination, double dY_Destination,
        double dRotationAngle,
        double dDatumShift)
    {
        // Packs the coordinate pairs into Point2d values and passes everything on unchanged; the
        // values are still in the survey database's display distance unit and angle unit.
        Point2d ptBasePoint = new Point2d(dX_BasePoint, dY_BasePoint);
        Point2d ptDestination = new Point2d(dX_Destination, dY_Destination);

        this.translateSurveyNetwork(sNetwork,
            ptBasePoint, ptDestination,
            dRotationAngle,
            dDatumShift);
    }

    /// <summary>
    /// Moves a whole network in one pass: coordinates rotate about the base point and then shift by
    /// the vector from base point to destination, elevations rise by the datum shift, and azimuths
    /// and bearings turn by the same angle. The stages run in a fixed order, classification,
    /// observations, directions, non-control points, control points, unclassified points, network
    /// update, figure tables and figure redraw. Each stage has its own try, so a failing stage
    /// shows its error and closes the dialog while the later stages still run.
    /// </summary>
    public void translateSurveyNetwork(String sNetwork, 
        Point2d ptBasePoint, Point2d ptDestination, 
        double dRotationAngle,
        double dDatumShift)
    {
        // All progress and task texts come from the assembly's string resources, so changing
        // wording does not touch this method.
        string STRING_PROGRESS_TRANSLATE_SURVEY_NETWORK = AeccSurveyX.Properties.Resources.STRING_PROGRESS_TRANSLATE_SURVEY_NETWORK;
        string STRING_CLASSIFY_SURVEY_POINTS = AeccSurveyX.Properties.Resources.STRING_CLASSIFY_SURVEY_POINTS;
        string STRING_UPDATING_OBSERVATIONS = AeccSurveyX.Properties.Resources.STRING_UPDATING_OBSERVATIONS;
        string STRING_UPDATING_DIRECTIONS = AeccSurveyX.Properties.Resources.STRING_UPDATING_DIRECTIONS;
        string STRING_UPDATING_NON_CONTROL_POINTS = AeccSurveyX.Properties.Resources.STRING_UPDATING_NON_CONTROL_POINTS;
        string STRING_UPDATING_CONTROL_POINTS = AeccSurveyX.Properties.Resources.STRING_UPDATING_CONTROL_POINTS;
        string STRING_UPDATING_NETWORK = AeccSurveyX.Properties.Resources.STRING_UPDATING_NETWORK;
        string STRING_UPDATING_UNCLASSIFIED_POINTS = AeccSurveyX.Properties.Resources.STRING_UPDATING_UNCLASSIFIED_POINTS;
        string STRING_UPDATING_FIGURES = AeccSurveyX.Properties.Resources.STRING_UPDATING_FIGURES;
        string STRING_UPDATING_FIGURE_VERTICES = AeccSurveyX.Properties.Resources.STRING_UPDATING_FIGURE_VERTICES;
        string STRING_UPDATING_SURVEY_POINTS = AeccSurveyX.Properties.Resources.STRING_UPDATING_SURVEY_POINTS;
        string STRING_UPDATING_SETUP_POINTS = AeccSurveyX.Properties.Resources.STRING_UPDATING_SETUP_POINTS;
        string STRING_UPDATING_OBSERVATION_POINTS = AeccSurveyX.Properties.Resources.STRING_UPDATING_OBSERVATION_POINTS;

        ProgressDlg pgdlg = new ProgressDlg();
        pgdlg.setCaption(STRING_PROGRESS_TRANSLATE_SURVEY_NETWORK);
        // Cancel is hidden, so once started this operation cannot be stopped from the dialog.
        pgdlg.showCancel(false);

        // Selects the network and loads the collections the stages below iterate. setConnection
        // must run before the table reads, because they use the Survey.sdb path it builds from the
        // current project.
        this.setCurrentSurveyNetwork(sNetwork);
        this.getControlPoints();
        this.getNonControlPoints();
        this.getDirections();
        this.getSetups();
        this.setConnection();

        // The network ID is passed as text into the integer query parameter of getFigureTable.
        string sNetworkID = this.m_oAeccSvNetwork.ID.ToString();

        // Figure rows are limited to this network, while getFigureNodeTable loads every FigureNode
        // row of the database; the figure loop below picks out each figure's nodes by FigureId.
        // Both tables are read before any change, so they hold the old geometry.
        this.getFigureTable(sNetworkID);
        this.getFigureNodeTable();

        uint[] varReturnedPointNumbers = new uint[0];
        // Point number to SurveyPoint map, keyed by boxed uint, used to classify every point of
        // the network.
        Hashtable htblSurvPoints = new Hashtable();

        double dSurveyDatabaseDatumShift = 0.0;

        // Coordinates and elevations from the survey database are handled in metres, as
        // getSurveyPointData shows by converting them with ConvertMetricToUi, so inputs in any
        // other distance unit are converted to metres first. With feet as the unit, a datum shift
        // of 10 becomes about 3.048.
        if (pSvDbSettings.DistanceUnit != AeccAx.Survey.AeccSurveyDistanceUnit.aeccSurveyDistanceUnitMeters)
        {
            ptBasePoint = new Point2d(pSvDbSettings.ConvertUiToMetric(ptBasePoint.X), pSvDbSettings.ConvertUiToMetric(ptBasePoint.Y));
            ptDestination = new Point2d(pSvDbSettings.ConvertUiToMetric(ptDestination.X), pSvDbSettings.ConvertUiToMetric(ptDestination.Y));
            dSurveyDatabaseDatumShift = this.pSvDbSettings.ConvertUiToMetric(dDatumShift);
        }
        else
            dSurveyDatabaseDatumShift = dDatumShift;

        // The displacement is taken between the converted points, before any rotation. With base
        // (100, 200) and destination (600, 450) the shift is (500, 250); since the rotation below
        // turns points about the base point, which stays fixed, the base point itself lands
        // exactly on the destination.
        double dX_Displacement = ptDestination.X - ptBasePoint.X;
        double dY_Displacement = ptDestination.Y - ptBasePoint.Y;

        // Rotation angle conversions
        dRotationAngle = this.convertAngleToRadians(dRotationAngle);

        pgdlg.Show(this.Owner);

        try
        {
            // Get the point numbers in the network and what point types they are
            varReturnedPointNumbers = (uint[])m_oAeccSvNetwork.GetPointNumbers();

            // The progress maximum is the number of points, while increment is called only once
            // per newly classified point, so the bar need not reach its end during this stage.
            pgdlg.setTaskText(STRING_CLASSIFY_SURVEY_POINTS);
            pgdlg.setMin(0);
            pgdlg.setMax(varReturnedPointNumbers.Length);
            pgdlg.Refresh();

            // Every point number of the network gets an entry here; the loops below only change
            // the type of entries found in this map and treat a type of 0 as not yet classified.
            // Hashtable.Add throws on a repeated key, which would end the classification stage.
            for (int i = 0; i < varReturnedPointNumbers.Length; i++)
            {
                SurveyPoint ptSurveyPt = new SurveyPoint();
                ptSurveyPt.pPointNumber = varReturnedPointNumbers[i];
                htblSurvPoints.Add(ptSurveyPt.pPointNumber, ptSurveyPt);
            }

            // Find and set the type for all the points
            for (int ii = 0; ii < m_oAeccSvControlPoints.Count; ii++)
            {
                if (m_oAeccSvControlPoints.Count != 0)
                {
                    SurveyPoint pt = new SurveyPoint();
                    AeccAx.Survey.IAeccSurveyControlPoint ctrlPt = m_oAeccSvControlPoints[ii];
                    // The cast to uint matters: the keys were added as boxed uint values, and a
                    // boxed int never equals a boxed uint, so an int key would find nothing and
                    // the point would stay unclassified.
                    pt = ((SurveyPoint)htblSurvPoints[(uint)ctrlPt.PointNumber]);
                    // Check if the point is there
                    if (pt != null)
                    {
                        pt.pPointType = 1;
                        pgdlg.increment();
                    }
                }
            }

            for (int i = 0; i < m_oAeccSvNonControlPoints.Count; i++)
            {
                if (m_oAeccSvNonControlPoints.Count != 0)
                {
                    SurveyPoint pt = new SurveyPoint();
					AeccAx.Survey.IAeccSurveyNonControlPoint nonCtrlPt = m_oAeccSvNonControlPoints[i];
                    pt = ((SurveyPoint)htblSurvPoints[(uint)nonCtrlPt.PointNumber]);
                    // Check if the point is there
                    if (pt != null)
                    {
                        pt.pPointType = 2;
                        pgdlg.increment();
                    }
                }
            }

            // Loop through the setups, the observation and the station point is of type setup point
            // If not found to be of type non local point is of type observation point
            for (int i = 0; i < m_oAeccSvSetups.Count; i++)
            {
                // Setups only fill in points still at 0, so a station that is also a control or
                // non-control point keeps type 1 or 2. Between 3 and 4, whichever setup reaches
                // the point first decides: a point observed from the first setup and used as the
                // station of the second stays 4.
                AeccAx.Survey.IAeccSurveySetup setup = m_oAeccSvSetups[i];
                SurveyPoint ptSurvPt = new SurveyPoint();
                ptSurvPt = ((SurveyPoint)htblSurvPoints[(uint)setup.StationPointNumber]);

                // Check if it is classified yet
                if (ptSurvPt != null)
                {
                    if (ptSurvPt.pPointType == 0)
                    {
                        ptSurvPt.pPointType = 3;
                        pgdlg.increment();
                    }
                }
                // Loop through the observations
                for (int j = 0; j < setup.Observations.Count; j++)
                {
                    AeccAx.Survey.IAeccSurveyObservation obs = setup.Observations[j];
                    SurveyPoint pt = new SurveyPoint();
                    pt = ((SurveyPoint)htblSurvPoints[(uint)obs.PointNumber]);
                    // Check if the point is there
                    if (pt != null)
                    {
                        if (pt.pPointType == 0)
                        {
                            pt.pPointType = 4;
                            pgdlg.increment();
                        }
                    }
                }
            }
        }
        catch (System.Exception ex)
        {
            MessageBox.Show(ex.ToString());
            pgdlg.Close();
        }

        // Update Observations
        try
        {            
            // Observations and directions change only for a non-zero rotation; a pure shift leaves
            // every stored angle as it is.
            if (Math.Abs(dRotationAngle) > 0)
            {
                for (int i = 0; i < m_oAeccSvSetups.Count; i++)
                {
                    AeccAx.Survey.IAeccSurveySetup setup = m_oAeccSvSetups[i];

                    // The task text names the setup, and the progress range restarts for each
                    // setup's observations.
                    pgdlg.setTaskText(STRING_UPDATING_OBSERVATIONS + setup.Name);
                    pgdlg.setMin(0);
                    pgdlg.setMax(setup.Observations.Count);
                    pgdlg.Refresh();

                    for (int j = 0; j < setup.Observations.Count; j++)
                    {
                        AeccAx.Survey.IAeccSurveyObservation obs = setup.Observations[j];

						// Each of the five cases makes the same call and saves;
						// newObsDirectionFromRotationAngle switches on the angle type again to
						// convert bearings. Angle types not listed are neither changed nor saved,
						// but still count toward progress.
						switch (obs.AngleType)
						{
							case AeccAx.Survey.AeccSurveyAngleType.aeccSurveyAngleTypeAzimuth:
								this.newObsDirectionFromRotationAngle(ref obs, dRotationAngle);
								obs.Save();
								break;
							case AeccAx.Survey.AeccSurveyAngleType.aeccSurveyAngleTypeBearingNE:
								this.newObsDirectionFromRotationAngle(ref obs, dRotationAngle);
								obs.Save();
								break;
							case AeccAx.Survey.AeccSurveyAngleType.aeccSurveyAngleTypeBearingSE:
								this.newObsDirectionFromRotationAngle(ref obs, dRotationAngle);
								obs.Save();
								break;
							case AeccAx.Survey.AeccSurveyAngleType.aeccSurveyAngleTypeBearingSW:
								this.newObsDirectionFromRotationAngle(ref obs, dRotationAngle);
								obs.Save();
								break;
							case AeccAx.Survey.AeccSurveyAngleType.aeccSurveyAngleTypeBearingNW:
								this.newObsDirectionFromRotationAngle(ref obs, dRotationAngle);
								obs.Save();
								break;
                            // We do not need to update the straight or classed angular since Civil 3D will calculate the observation angle base of the coordinates of the two points
						}						

						pgdlg.increment();
                    }
                }
            }
        }
        catch (System.Exception ex)
        {
            MessageBox.Show(ex.ToString());
            pgdlg.Close();
        }

        // Update directions
        try
        {
            if (Math.Abs(dRotationAngle) > 0)
            {
                // The whole direction collection is one progress range, independent of the setups
                // above.
                pgdlg.setTaskText(STRING_UPDATING_DIRECTIONS);
                pgdlg.setMin(0);
                pgdlg.setMax(this.m_oAeccSvDirections.Count);
                pgdlg.Refresh();

                for (int i = 0; i < this.m_oAeccSvDirections.Count; i++)
                {
                    // A failure on one direction shows its error and closes the dialog, but the
                    // loop carries on with the next direction.
                    try
                    {
						AeccAx.Survey.IAeccSurveyDirection dir = this.m_oAeccSvDirections[i];
                        this.newDirectionFromRotationAngle(ref dir, dRotationAngle);
                    }
                    catch (System.Exception ex)
                    {
                        MessageBox.Show(ex.ToString());
                        pgdlg.Close();
                    }
                    pgdlg.increment();
                }
            }
        }
        catch (System.Exception ex)
        {
            MessageBox.Show(ex.ToString());
            pgdlg.Close();
        }

        // vTrans carries the displacement that every point and figure update below adds after its
        // rotation.
        Vector2d vTrans = new Vector2d(dX_Displacement, dY_Displacement);
        Matrix2d mOfDisplacement = Matrix2d.Displacement(vTrans);
        Matrix2d mOfRotation = Matrix2d.Rotation(dRotationAngle, ptBasePoint);

        // Update Non Control Points
        try
        {
            pgdlg.setTaskText(STRING_UPDATING_NON_CONTROL_POINTS);
            pgdlg.setMin(0);
            pgdlg.setMax(this.m_oAeccSvNonControlPoints.Count);
            pgdlg.Refresh();

            for (int i = 0; i < this.m_oAeccSvNonControlPoints.Count; i++)
            {
                // Order per point: rotate about the base point, then add the displacement.
                // Rotating by the negated angle turns a point clockwise, the same sense in which
                // adding the angle to an azimuth measured clockwise from north turns a direction,
                // so coordinates and angles stay consistent. With base (0, 0), no shift and a
                // quarter turn, a point due north at (0, 10) moves to (10, 0), due east, just as
                // an azimuth of 0 becomes a quarter turn.
                AeccAx.Survey.IAeccSurveyNonControlPoint pt = this.m_oAeccSvNonControlPoints[i];

                Point2d p2 = new Point2d(pt.Easting, pt.Northing);

                if (Math.Abs(dRotationAngle) > 0)
                    p2 = p2.RotateBy(dRotationAngle * -1, ptBasePoint);

                p2 = p2.Add(vTrans);
                pt.Easting = p2.X;
                pt.Northing = p2.Y;
                // The datum shift, already in metres, is added to the stored elevation of every
                // non-control point.
                pt.Elevation = pt.Elevation + dSurveyDatabaseDatumShift;

                // Each point is saved on its own, so an error halfway through leaves the earlier
                // points already moved.
                pt.Save();
                pgdlg.increment();
            }
        }
        catch (System.Exception ex)
        {
            MessageBox.Show(ex.ToString());
            pgdlg.Close();
        }

        // Update Control Points
        try
        {
            pgdlg.setTaskText(STRING_UPDATING_CONTROL_POINTS);
            pgdlg.setMin(0);
            pgdlg.setMax(this.m_oAeccSvControlPoints.Count);
            pgdlg.Refresh();

            for (int i = 0; i < this.m_oAeccSvControlPoints.Count; i++)
            {
                // Control points get the same rotate, shift and elevation change as the
                // non-control points above.
                AeccAx.Survey.IAeccSurveyControlPoint pt = this.m_oAeccSvControlPoints[i];

                Point2d p2 = new Point2d(pt.Easting, pt.Northing);

                if (Math.Abs(dRotationAngle) > 0)
                    p2 = p2.RotateBy(dRotationAngle * -1, ptBasePoint);

                p2 = p2.Add(vTrans);
                pt.Easting = p2.X;
                pt.Northing = p2.Y;
                pt.Elevation = pt.Elevation + dSurveyDatabaseDatumShift;

                pt.Save();
                pgdlg.increment();
            }
        }
        catch (System.Exception ex)
        {
            MessageBox.Show(ex.ToString());
            pgdlg.Close();
        }


        // Update all the non-classed points
        try
        {
            pgdlg.setTaskText(STRING_UPDATING_UNCLASSIFIED_POINTS);
            pgdlg.setMin(0);
            pgdlg.setMax(varReturnedPointNumbers.Length);
            pgdlg.Refresh();

            for (int i = 0; i < varReturnedPointNumbers.Length; i++)
            {
                SurveyPoint ptSurvey = new SurveyPoint();
                ptSurvey = ((SurveyPoint)htblSurvPoints[varReturnedPointNumbers[i]]);

                // Only points still typed 0, found in no point collection and no setup, are
                // handled here: each is read by number, moved, deleted and created again as a
                // non-control point with its number, name, description and new coordinates. This
                // stage runs after the non-control loop, so the recreated points are not moved a
                // second time. Points typed 3 or 4 get no coordinate update in this method.
                if (ptSurvey.pPointType == 0)
                {
                    // GetPointByNumber takes an int, so the stored uint number is cast back.
                    AeccAx.Survey.IAeccSurveyPoint pt = this.pSvDb.GetPointByNumber((int)(ptSurvey.pPointNumber));
                    Point2d p2 = new Point2d(pt.Easting, pt.Northing);

                    if (Math.Abs(dRotationAngle) > 0)
                        p2 = p2.RotateBy(dRotationAngle * -1, ptBasePoint);

                    p2 = p2.Add(vTrans);
                    ptSurvey.pPointNumber = (uint)(pt.Number);
                    ptSurvey.pName = pt.Name;
                    ptSurvey.pDescription = pt.Description;
                    ptSurvey.pEasting = p2.X;
                    ptSurvey.pNorthing = p2.Y;
                    ptSurvey.pElevation = pt.Elevation + dSurveyDatabaseDatumShift;
                    // The old point is deleted before Create is called with the same number, so
                    // the two never exist at the same time.
                    this.pSvDb.DeletePointByNumber(pt.Number);
                    // create a new Type non control
                    this.m_oAeccSvNonControlPoints.Create((int)(ptSurvey.pPointNumber), ptSurvey.pName, ptSurvey.pDescription, ptSurvey.pEasting, ptSurvey.pNorthing, ptSurvey.pElevation);
                }
                pgdlg.increment();
            }
        }
        catch (System.Exception ex)
        {
            MessageBox.Show(ex.ToString());
            pgdlg.Close();
        }

        // Update Network
        try
        {
            // UpdateNetwork and SynchronizePoints run against the active drawing's COM database
            // only after all coordinates and angles have been saved. The progress range is 2 and
            // starts at 1, so it ends full after these two calls.
            pgdlg.setTaskText(STRING_UPDATING_NETWORK + m_oAeccSvNetwork.Name);
            pgdlg.setMin(0);
            pgdlg.setMax(2);
            pgdlg.increment(1);
            pgdlg.Refresh();
            AcadCommommon.AcadDatabase CivilDb = this.pAcDb;
            this.m_oAeccSvNetwork.UpdateNetwork(CivilDb);
            this.m_oAeccSvNetwork.SynchronizePoints(CivilDb, false);
            pgdlg.increment();
        }

        catch (System.Exception ex)
        {
            MessageBox.Show(ex.ToString());
            pgdlg.Close();
        }

        // Update Figures
        try
        {
            //Updating figure vertices                     
            pgdlg.setTaskText(STRING_UPDATING_FIGURE_VERTICES);
            pgdlg.setMin(0);
            pgdlg.Refresh();

            // Figure geometry is rewritten directly in Survey.sdb, one figure row at a time, using
            // the rows loaded before any change was made.
            int iFigures = this.m_dsFigure.Tables["Figure"].Rows.Count;
            pgdlg.setMax(iFigures);

			for (int i = 0; i < iFigures; i++)
			{
				// The casts assume Id is an integer column and the coordinate and azimuth columns
				// are doubles; a DBNull or another type throws InvalidCastException, which ends
				// the whole figure stage.
				int figid = (int)this.m_dsFigure.Tables["Figure"].Rows[i]["Id"];
				string strFigid = this.m_dsFigure.Tables["Figure"].Rows[i]["Id"].ToString();

				double dblSourceFPX = (double)this.m_dsFigure.Tables["Figure"].Rows[i]["FirstPtX"];
				double dblSourceFPY = (double)this.m_dsFigure.Tables["Figure"].Rows[i]["FirstPtY"];
				double dblSourceLPX = (double)this.m_dsFigure.Tables["Figure"].Rows[i]["LastPtX"];
				double dblSourceLPY = (double)this.m_dsFigure.Tables["Figure"].Rows[i]["LastPtY"];
				double dblSourceAz = (double)this.m_dsFigure.Tables["Figure"].Rows[i]["LastAz"];

				// The first and last figure points get the same rotate-then-shift as the survey
				// points.
				Point2d ptDestFP = new Point2d(dblSourceFPX, dblSourceFPY);
				Point2d ptDestLP = new Point2d(dblSourceLPX, dblSourceLPY);

				if (Math.Abs(dRotationAngle) > 0)
					ptDestFP = ptDestFP.RotateBy(dRotationAngle * -1, ptBasePoint);

				if (Math.Abs(dRotationAngle) > 0)
					ptDestLP = ptDestLP.RotateBy(dRotationAngle * -1, ptBasePoint);

				ptDestFP = ptDestFP.Add(vTrans);
				ptDestLP = ptDestLP.Add(vTrans);

				// Last azimuth is corrected only when it has a value not equal to the null value
				if (dblSourceAz != this.pSvDb.SurveyNullValue)
				{
					// LastAz is kept in the range 0 to 2π with a single wrap. With 6.0 and a
					// rotation of 0.5 the sum 6.5 is at least 2π (about 6.283) and becomes about
					// 0.217; a negative sum such as -0.2 becomes about 6.083.
					dblSourceAz = dblSourceAz + dRotationAngle;
					if (dblSourceAz >= (2 * Math.PI)) { dblSourceAz = dblSourceAz - (2 * Math.PI); }
					if (dblSourceAz < 0) { dblSourceAz = (2 * Math.PI) + dblSourceAz; }
				}

				dblSourceFPX = ptDestFP.X;
				dblSourceFPY = ptDestFP.Y;
				dblSourceLPX = ptDestLP.X;
				dblSourceLPY = ptDestLP.Y;

				// Every FigureNode row is scanned for each figure, so the stage costs the number
				// of figures times the number of node rows in comparisons.
				int ctr = this.m_dsFigureNode.Tables["FigureNode"].Rows.Count;
				for (int k = 0; k < ctr; k++)
				{
					// Nodes belong to a figure through FigureId; only the nodes of the figure
					// being processed are changed.
					if ((int)this.m_dsFigureNode.Tables["FigureNode"].Rows[k]["FigureId"] == figid)
					{
						int vert_id = (int)this.m_dsFigureNode.Tables["FigureNode"].Rows[k]["Id"];
						double dblSourceVertX = (double)this.m_dsFigureNode.Tables["FigureNode"].Rows[k]["X"];
						double dblSourceVertY = (double)this.m_dsFigureNode.Tables["FigureNode"].Rows[k]["Y"];
						// Double0, Double1, Double3 and Z are read for every node even when its
						// code leaves them unchanged, because updateFigureNodeTable writes all of
						// them back.
						double dblDouble0 = (double)this.m_dsFigureNode.Tables["FigureNode"].Rows[k]["Double0"];
						double dblDouble1 = (double)this.m_dsFigureNode.Tables["FigureNode"].Rows[k]["Double1"];
						double dblDouble3 = (double)this.m_dsFigureNode.Tables["FigureNode"].Rows[k]["Double3"];
						int intCode = (int)this.m_dsFigureNode.Tables["FigureNode"].Rows[k]["Code"];
						double dblSourceVertZ = (double)this.m_dsFigureNode.Tables["FigureNode"].Rows[k]["Z"];
						Point2d ptDestVertex = new Point2d(dblSourceVertX, dblSourceVertY);

						if (Math.Abs(dRotationAngle) > 0)
							ptDestVertex = ptDestVertex.RotateBy(dRotationAngle * -1, ptBasePoint);

						ptDestVertex = ptDestVertex.Add(vTrans);
						dblSourceVertX = ptDestVertex.X;
						dblSourceVertY = ptDestVertex.Y;


						// Elevation is corrected only when it has a value not equal to the null value
						if (dblSourceVertZ != this.pSvDb.SurveyNullValue)
							dblSourceVertZ = dblSourceVertZ + dSurveyDatabaseDatumShift;

						// The node code decides which extra values change: codes 1 and 2 copy the
						// moved vertex into Double0 and Double1, codes 1, 5 and 7 turn the angle
						// in Double3, codes 9 and 12 turn the angle in Double0, and codes 3, 4, 6
						// and 8, like any unlisted code, change only X, Y and Z.
						switch (intCode)
						{
							case 1:
								// Linear Type
								// # of Doubles = 6
								// The 5th double (location 1 [dblDouble1])in a linear type of node is always the location of the point
								dblDouble0 = dblSourceVertX;
								dblDouble1 = dblSourceVertY;

                                //Straight type contains bearing
                                dblDouble3 += dRotationAngle;
                                // Same single wrap into 0 to 2π as LastAz above; the spiral and
                                // area boundary cases repeat it for their own angle value.
                                if (dblDouble3 >= (2 * Math.PI))
                                {
                                    dblDouble3 -= (2 * Math.PI);
                                }
                                if (dblDouble3 < 0)
                                {
                                    dblDouble3 = (2 * Math.PI) + dblDouble3;
                                }

								break;
							case 2:
								// Curve Type
								// # of Doubles = 6
								// The 5th double (location 1 [dblDouble1]) in a curve type of node is always the point of Curvature
								dblDouble0 = dblSourceVertX;
								dblDouble1 = dblSourceVertY;
								break;
							case 5:
								// Spiral Type In
								// # of Doubles = 8
								// The 7th double (location 3 [dblDouble3]) is always the tangent direction
                                dblDouble3 += dRotationAngle;
                                if (dblDouble3 >= (2 * Math.PI))
                                {
                                    dblDouble3 -= (2 * Math.PI);
                                }
                                if (dblDouble3 < 0)
                                {
                                    dblDouble3 = (2 * Math.PI) + dblDouble3;
                                }
                                break;
							case 7:
								// Spiral Type Out
								// # of Doubles = 8
								// The 7th double (location 3 [dblDouble3]) is always the tangent direction
                                dblDouble3 += dRotationAngle;
                                if (dblDouble3 >= (2 * Math.PI))
                                {
                                    dblDouble3 -= (2 * Math.PI);
                                }
                                if (dblDouble3 < 0)
                                {
                                    dblDouble3 = (2 * Math.PI) + dblDouble3;
                                }
								break;
							case 9:
								// Area Boundary segment
								// # of Doubles = 5
								// The 0th double (location 0 [dblDouble0]) is always a bearing!!
                                dblDouble0 += dRotationAngle;
                                if (dblDouble0 >= (2 * Math.PI))
                                {
                                    dblDouble0 -= (2 * Math.PI);
                                }
                                if (dblDouble0 < 0)
                                {
                                    dblDouble0 = (2 * Math.PI) + dblDouble0;
                                }
								break;
							case 12:
								// Area Boundary Arc segment
								// # of Doubles = 9
								// The 0th double (location 0 [dblDouble0]) is always a bearing!!
                                dblDouble0 += dRotationAngle;
                                if (dblDouble0 >= (2 * Math.PI))
                                {
                                    dblDouble0 -= (2 * Math.PI);
                                }
                                if (dblDouble0 < 0)
                                {
                                    dblDouble0 = (2 * Math.PI) + dblDouble0;
                                }
								break;
							case 3:
								// Straight Angle
								break;
							case 4:
								// Classified Angle
								break;
							case 6:
								// User Defined Angle
								break;
							case 8:
								// User Defined Linear
								break;
						}

						// Each node update opens the connection and commits its own transaction
						// before the next node, so a failure keeps the nodes already written.
						this.updateFigureNodeTable(vert_id, dblSourceVertX, dblSourceVertY, dblDouble0, dblDouble1, dblDouble3, dblSourceVertZ);
					}
				}
				// The figure row is written after all its nodes, with the moved end points and the
				// turned last azimuth.
				this.updateFigureTable(figid, dblSourceFPX, dblSourceFPY, dblSourceLPX, dblSourceLPY, dblSourceAz);
				pgdlg.increment();
			}
		}

        catch (System.Exception ex)
        {
            MessageBox.Show(ex.ToString());
            pgdlg.Close();
        }

        try
        {
            pgdlg.setTaskText(STRING_UPDATING_FIGURES);
            AcadCommommon.AcadDatabase acadDb = this.pAcDb;
            // Property rows are loaded here so the FiguresNeedRecalc flag can be cleared once the
            // figures are redrawn.
            this.getPropertyTable();
            // Nothing signals this local event, so WaitOne returns after its 5000 ms timeout: a
            // fixed five-second pause on this thread before the figures are redrawn.
            System.Threading.AutoResetEvent waitEvent = new System.Threading.AutoResetEvent(false);
            waitEvent.WaitOne(5000, false);
            pgdlg.setMin(0);
            pgdlg.setMax(this.pSvFiguresCol.Count);
            pgdlg.Refresh();
            for (int i = 0; i < this.pSvFiguresCol.Count; i++)
            {
                AeccAx.Survey.IAeccSurveyFigure fig = this.pSvFiguresCol[i];
                pgdlg.setTaskText(STRING_UPDATING_FIGURES + fig.Name);
                pgdlg.Refresh();                
                // Only figures that IsInDrawing reports as present are passed to AddToDrawing;
                // figures not in the drawing are left out of it.
                if (fig.IsInDrawing(acadDb) == true)
                    fig.AddToDrawing(acadDb);
                pgdlg.increment();
            }
            for (int i = 0; i < this.m_dsProperty.Tables["Property"].Rows.Count; i++)
            {
                // The match on the Property column is exact and case-sensitive.
                if ((string)this.m_dsProperty.Tables["Property"].Rows[i]["Property"] == "FiguresNeedRecalc")
                {
                    // Assigning the value marks the row as modified, which is what lets the
                    // adapter send it below.
                    this.m_dsProperty.Tables["Property"].Rows[i]["Boolean"] = 0;
                }
            }
            // m_cmdProperty_Update sets Boolean on the row whose original Property value matches,
            // and DataAdapter.Update sends only changed rows, so only FiguresNeedRecalc is written
            // back. Update opens the closed shared connection itself and closes it again.
            this.m_da.UpdateCommand = this.m_cmdProperty_Update;
            this.m_da.Update(this.m_dsProperty, "Property");
        }
        catch (System.Exception ex)
        {
            MessageBox.Show(ex.ToString());
            pgdlg.Close();
        }
        // This final close runs whether or not a stage failed; a failed stage has already closed
        // the dialog once.
        pgdlg.Close();
    }

    public double convertAngleToRadians(double dAngle)
    {
        this.getSurveyDatabaseSettings();

        // Converts from the survey database's angle unit to radians. The second argument to
        // ConvertAngle.toRadians is the same code getAngleUnit returns for that unit; radians and
        // any unlisted unit pass through unchanged.
        switch (this.pSvDbSettings.AngleUnit)
        {
            case AeccAx.Survey.AeccSurveyAngleUnit.aeccSurveyAngleUnitDecimalDegree:
                dAngle = ConvertAngle.toRadians(dAngle, 1);
                break;
            case AeccAx.Survey.AeccSurveyAngleUnit.aeccSurveyAngleUnitDegreeDMS:
                dAngle = ConvertAngle.toRadians(dAngle, 2);
                break;
            case AeccAx.Survey.AeccSurveyAngleUnit.aeccSurveyAngleUnitGrads:
                dAngle = ConvertAngle.toRadians(dAngle, 3);
                break;
            case AeccAx.Survey.AeccSurveyAngleUnit.aeccSurveyAngleUnitMils:
                dAngle = ConvertAngle.toRadians(dAngle, 4);
                break;
            case AeccAx.Survey.AeccSurveyAngleUnit.aeccSurveyAngleUnitRadians:
                break;
        }

        return dAngle;
    }

    public double convertAngleFromRadians(double dAngle)
    {
        this.getSurveyDatabaseSettings();

        // The inverse of convertAngleToRadians: radians to the survey database's angle unit, with
        // radians and unlisted units passed through unchanged.
        switch (this.pSvDbSettings.AngleUnit)
        {
            case AeccAx.Survey.AeccSurveyAngleUnit.aeccSurveyAngleUnitDecimalDegree:
                dAngle = ConvertAngle.toDecimalDegrees(dAngle, 0);
                break;
            case AeccAx.Survey.AeccSurveyAngleUnit.aeccSurveyAngleUnitDegreeDMS:
                dAngle = ConvertAngle.toDegreesMinutesSeconds(dAngle, 0);
                break;
            case AeccAx.Survey.AeccSurveyAngleUnit.aeccSurveyAngleUnitGrads:
                dAngle = ConvertAngle.toGradians(dAngle, 0);
                break;
            case AeccAx.Survey.AeccSurveyAngleUnit.aeccSurveyAngleUnitMils:
                dAngle = ConvertAngle.toMils(dAngle, 0);
                break;
            case AeccAx.Survey.AeccSurveyAngleUnit.aeccSurveyAngleUnitRadians:
                break;
        }

        return dAngle;
    }

    public uint getAngleUnit()
    {
        this.getSurveyDatabaseSettings();

        // Codes are 1 to 4 for decimal degrees, DMS, grads and mils, and 0 for radians and for any
        // other unit, so 0 does not tell radians from an unknown unit.
        switch (this.pSvDbSettings.AngleUnit)
        {
            case AeccAx.Survey.AeccSurveyAngleUnit.aeccSurveyAngleUnitDecimalDegree:
                return 1;
            case AeccAx.Survey.AeccSurveyAngleUnit.aeccSurveyAngleUnitDegreeDMS:
                return 2;
            case AeccAx.Survey.AeccSurveyAngleUnit.aeccSurveyAngleUnitGrads:
                return 3;
            case AeccAx.Survey.AeccSurveyAngleUnit.aeccSurveyAngleUnitMils:
                return 4;
            case AeccAx.Survey.AeccSurveyAngleUnit.aeccSurveyAngleUnitRadians:
                return 0;
            default:
                return 0;
        }
    }

    private void newDirectionFromRotationAngle(ref AeccAx.Survey.IAeccSurveyDirection dir, double dRotationAngle)
    {
        // No rotation angle correction is applied for the following direction types:
        // - Area Boundary
        // - Area Boundary Arc
        // - Arc
        // - Spiral
        // - Spiral In
        // - Spiral Out
        // - Straight
        // - User Defined Angle
        // - User Defined Direction

        double dAzimuth = 0;
        // Azimuth directions are turned in place and wrapped into 0 to 2π. Each bearing type is
        // first turned into an azimuth by its quadrant: NE equals the bearing, SE is π minus it,
        // SW is π plus it and NW is 2π minus it.
        switch (dir.DirectionType)
        {
            case AeccAx.Survey.AeccSurveyDirectionType.aeccSurveyDirectionTypeAzimuth:
                dir.Direction = dir.Direction + dRotationAngle;
                if (dir.Direction >= (2 * Math.PI)) { dir.Direction = dir.Direction - (2 * Math.PI); }
                if (dir.Direction < 0) { dir.Direction = (2 * Math.PI) + dir.Direction; }
                // Each handled type is saved right after its change; types not listed in the
                // switch are neither changed nor saved.
                dir.Save();
                break;
            case AeccAx.Survey.AeccSurveyDirectionType.aeccSurveyDirectionTypeBearingNE:
                dAzimuth = 0 + dir.Direction;
                this.newBearingFromRotationAngle(ref dir, dAzimuth, dRotationAngle);
                dir.Save();
                break;
            case AeccAx.Survey.AeccSurveyDirectionType.aeccSurveyDirectionTypeBearingSE:
                dAzimuth = Math.PI - dir.Direction;
                this.newBearingFromRotationAngle(ref dir, dAzimuth, dRotationAngle);
                dir.Save();
                break;
            case AeccAx.Survey.AeccSurveyDirectionType.aeccSurveyDirectionTypeBearingSW:
                dAzimuth = Math.PI + dir.Direction;
                this.newBearingFromRotationAngle(ref dir, dAzimuth, dRotationAngle);
                dir.Save();
                break;
            case AeccAx.Survey.AeccSurveyDirectionType.aeccSurveyDirectionTypeBearingNW:
                dAzimuth = (2 * Math.PI) - dir.Direction;
                this.newBearingFromRotationAngle(ref dir, dAzimuth, dRotationAngle);
                dir.Save();
                break;
        }//switch
    }

    private void newBearingFromRotationAngle(ref AeccAx.Survey.IAeccSurveyDirection dir, double dAz, double dRotationAngle)
    {
        // Turns the azimuth, wraps it once into 0 to 2π and writes it back as a bearing in the
        // quadrant it lands in. An SE bearing of 0.3 gives azimuth π − 0.3 ≈ 2.842; adding 0.5
        // gives 3.342, which lies between π and 3π/2, so the result is SW with bearing 3.342 − π ≈
        // 0.2.
        dAz = dAz + dRotationAngle;
        if (dAz >= (2 * Math.PI)) { dAz = dAz - (2 * Math.PI); }
        if (dAz < 0) { dAz = (2 * Math.PI) + dAz; }

        // An azimuth of exactly π/2 stays NE with a bearing of π/2; the boundaries at π and 3π/2
        // go to SW and NW.
        if (dAz <= (Math.PI / 2))
        {
            dir.DirectionType = AeccAx.Survey.AeccSurveyDirectionType.aeccSurveyDirectionTypeBearingNE;
            dir.Direction = dAz;
        }
        else if (dAz == (2 * Math.PI))
        {
            dir.DirectionType = AeccAx.Survey.AeccSurveyDirectionType.aeccSurveyDirectionTypeBearingNE;
            dir.Direction = 0;
        }
        else if ((dAz < Math.PI) && (dAz > Math.PI / 2))
        {
            dir.DirectionType = AeccAx.Survey.AeccSurveyDirectionType.aeccSurveyDirectionTypeBearingSE;
            dir.Direction = Math.PI - dAz;
        }
        else if ((dAz >= Math.PI) && (dAz < (3 * Math.PI / 2)))
        {
            dir.DirectionType = AeccAx.Survey.AeccSurveyDirectionType.aeccSurveyDirectionTypeBearingSW;
            dir.Direction = dAz - Math.PI;
        }
        else if ((dAz >= (3 * Math.PI / 2)) && (dAz < (2 * Math.PI)))
        {
            dir.DirectionType = AeccAx.Survey.AeccSurveyDirectionType.aeccSurveyDirectionTypeBearingNW;
            dir.Direction = (2 * Math.PI) - dAz;
        }
    }

    private void newObsDirectionFromRotationAngle(ref AeccAx.Survey.IAeccSurveyObservation obs, double dRotationAngle)
    {
        try
        {
            // Observation counterpart of newDirectionFromRotationAngle, working on Angle and
            // AngleType. It does not save, so the caller saves after it returns; errors are shown
            // and swallowed, and the caller still saves the observation.
            double dAzimuth = 0;

            switch (obs.AngleType)
            {
                case AeccAx.Survey.AeccSurveyAngleType.aeccSurveyAngleTypeAzimuth:
                    // Add the rotation to the azimuth
                    dAzimuth = obs.Angle + dRotationAngle;
                    if (dAzimuth >= (2 * Math.PI)) { dAzimuth = dAzimuth - (2 * Math.PI); }
                    if (dAzimuth < 0) { dAzimuth = (2 * Math.PI) + dAzimuth; }
                    obs.Angle = dAzimuth;
                    break;
                case AeccAx.Survey.AeccSurveyAngleType.aeccSurveyAngleTypeBearingNE:
                    dAzimuth = obs.Angle;
                    this.newObsBearingFromRotationAngle(ref obs, dAzimuth, dRotationAngle);
                    break;
                case AeccAx.Survey.AeccSurveyAngleType.aeccSurveyAngleTypeBearingSE:
                    dAzimuth = Math.PI - obs.Angle;
                    this.newObsBearingFromRotationAngle(ref obs, dAzimuth, dRotationAngle);
                    break;
                case AeccAx.Survey.AeccSurveyAngleType.aeccSurveyAngleTypeBearingSW:
                    dAzimuth = Math.PI + obs.Angle;
                    this.newObsBearingFromRotationAngle(ref obs, dAzimuth, dRotationAngle);
                    break;
                case AeccAx.Survey.AeccSurveyAngleType.aeccSurveyAngleTypeBearingNW:
                    dAzimuth = (2 * Math.PI) - obs.Angle;
                    this.newObsBearingFromRotationAngle(ref obs, dAzimuth, dRotationAngle);
                    break;
            }//switch
        }
        catch (System.Exception ex)
        {
            MessageBox.Show(ex.ToString());
        }
    }//private void newObsDirectionFromRotationAngle(ref Autodesk.AECC.Interop.Survey.IAeccSurveyObservation obs, double dRotationAngle)

    private void newObsBearingFromRotationAngle(ref AeccAx.Survey.IAeccSurveyObservation obs, double dAz, double dRotationAngle)
    {
        try
        {
            // Same quadrant selection as newBearingFromRotationAngle, written to the observation's
            // AngleType and Angle instead of a direction.
            dAz = dAz + dRotationAngle;
            if (dAz >= (2 * Math.PI)) { dAz = dAz - (2 * Math.PI); }
            if (dAz < 0) { dAz = (2 * Math.PI) + dAz; }

            if (dAz <= (Math.PI / 2))
            {
                obs.AngleType = AeccAx.Survey.AeccSurveyAngleType.aeccSurveyAngleTypeBearingNE;
                obs.Angle = dAz;
            }
            else if (dAz == (2 * Math.PI))
            {
                obs.AngleType = AeccAx.Survey.AeccSurveyAngleType.aeccSurveyAngleTypeBearingNE;
                obs.Angle = 0;
            }
            else if ((dAz < Math.PI) && (dAz > Math.PI / 2))
            {
                obs.AngleType = AeccAx.Survey.AeccSurveyAngleType.aeccSurveyAngleTypeBearingSE;
                obs.Angle = Math.PI - dAz;
            }
            else if ((dAz >= Math.PI) && (dAz < (3 * Math.PI / 2)))
            {
                obs.AngleType = AeccAx.Survey.AeccSurveyAngleType.aeccSurveyAngleTypeBearingSW;
                obs.Angle = dAz - Math.PI;
            }
            else if ((dAz >= (3 * Math.PI / 2)) && (dAz < (2 * Math.PI)))
            {
                obs.AngleType = AeccAx.Survey.AeccSurveyAngleType.aeccSurveyAngleTypeBearingNW;
                obs.Angle = (2 * Math.PI) - dAz;
            }
        }
        catch (System.Exception ex)
        {
            MessageBox.Show(ex.ToString());
        }
    }

    public void getTraverses()
    {
        try
        {
            // Reloads the traverses of the selected network into the collection field and the
            // parallel name and description arrays; a network must be selected first.
            this.m_oAeccSvTraverses = this.m_oAeccSvNetwork.Traverses;
            m_sSvTraverses = new string[this.m_oAeccSvTraverses.Count];
            m_sSvTraverseDescriptions = new string[this.m_oAeccSvTraverses.Count];
            for (int i = 0; i < this.m_oAeccSvTraverses.Count; i++)
            {
                m_sSvTraverses[i] = this.m_oAeccSvTraverses[i].Name;
                m_sSvTraverseDescriptions[i] = this.m_oAeccSvTraverses[i].Description;
            }
        }
        catch (Autodesk.AutoCAD.Runtime.Exception ex)
        {
            MessageBox.Show(ex.ToString());
        }
    }

    public void getTraverses(String sNetwork)
    {
        try
        {
            // Same as getTraverses but looks the network up by name without selecting it, so
            // afterwards m_oAeccSvTraverses can belong to a different network than
            // m_oAeccSvNetwork.
            m_oAeccSvTraverses = SvNetworks.FindItem(sNetwork).Traverses;
            m_sSvTraverses = new string[m_oAeccSvTraverses.Count];
            m_sSvTraverseDescriptions = new string[m_oAeccSvTraverses.Count];
            for (int i = 0; i < m_oAeccSvTraverses.Count; i++)
            {
                m_sSvTraverses[i] = m_oAeccSvTraverses[i].Name;
                m_sSvTraverseDescriptions[i] = m_oAeccSvTraverses[i].Description;
            }
        }
        catch (Autodesk.AutoCAD.Runtime.Exception ex)
        {
            MessageBox.Show(ex.ToString());
        }
    }

    public void getTraverse(String sTraverse)
    {
        try
        {
            // FindItem runs on the loaded traverse collection, so a getTraverses overload must
            // have run for the intended network first.
            this.m_oAeccSvTraverse = m_oAeccSvTraverses.FindItem(sTraverse);
        }
        catch (Autodesk.AutoCAD.Runtime.Exception ex)
        {
            MessageBox.Show(ex.ToString());
        }
    }

    private string getTraverseName()
    {
        return m_oAeccSvTraverse.Name;
    }

    private string getTraverseDescription()
    {
        return m_oAeccSvTraverse.Description;
    }

    public string[] getTraverseNames()
    {
        // Returns the cached array without reloading it.
        return m_sSvTraverses;
    }

    public string[] getTraverseDescriptions()
    {
        return m_sSvTraverseDescriptions;
    }

    private void setCurrentSurveyNetwork(string sNetwork)
    {
        // An empty name clears the selection. Otherwise the first network whose name matches
        // exactly, with case, is selected and its traverses loaded; with no match the previous
        // selection and traverse lists stay as they were.
        if (sNetwork == "")
        {
            this.m_sSvCurrentNetwork = "";
            this.m_oAeccSvNetwork = null;
            return;
        }
        try
        {
            // SvNetworks is read again on every test and index, and each read rebuilds
            // m_sSvNetworks through a new survey application object.
            for (int i = 0; i < this.SvNetworks.Count; i++)
            {
                if (sNetwork == SvNetworks[i].Name)
                {
                    this.m_oAeccSvNetwork = SvNetworks[i];
                    this.m_sSvCurrentNetwork = m_oAeccSvNetwork.Name;
                    getTraverses();
                    break;
                }
            }
        }
        catch (Autodesk.AutoCAD.Runtime.Exception ex)
        {
            MessageBox.Show(ex.ToString());
        }
    }

    public void setCurrentTraverse(String sTraverse)
    {
        // An empty name clears only the cached name and keeps m_oAeccSvTraverse; otherwise the
        // match is exact and case-sensitive within the loaded traverses, and no match changes
        // nothing.
        if (sTraverse == "")
        {
            this.m_sSvCurrentTraverse = "";
            return;
        }
        try
        {
            for (int i = 0; i < m_oAeccSvTraverses.Count; i++)
            {
                if (sTraverse == m_oAeccSvTraverses[i].Name)
                {
                    this.m_oAeccSvTraverse = m_oAeccSvTraverses[i];
                    this.m_sSvCurrentTraverse = m_oAeccSvTraverse.Name;
                    break;
                }
            }
        }
        catch (Autodesk.AutoCAD.Runtime.Exception ex)
        {
            MessageBox.Show(ex.ToString());
        }
    }

    public void createNewTraverse(string sTraverse, int nInitialStationPointNumber,
                        int nInitialBacksightPointNumber, int[] varStationPointNumbers,
                        int nFinalForesightPointNumber)
    {
        try
        {
            // The interop Create takes the final foresight before the station list, so the
            // arguments are reordered here. On success the new traverse becomes the current one.
            m_oAeccSvTraverse = m_oAeccSvTraverses.Create(sTraverse, nInitialStationPointNumber,
                nInitialBacksightPointNumber, nFinalForesightPointNumber, varStationPointNumbers);
            m_sSvCurrentTraverse = m_oAeccSvTraverse.Name;
        }
        catch (Autodesk.AutoCAD.Runtime.Exception ex)
        {
            MessageBox.Show(ex.ToString());
        }

    }

    public AeccAx.Survey.IAeccSurveyTraverse getCurrentTraverse()
    {
        return this.m_oAeccSvTraverse;
    }

    public AeccAx.Survey.IAeccSurveyNetwork getCurrentSurveyNetwork()
    {
        return this.m_oAeccSvNetwork;
    }

    public void getSurveyFigureNames()
    {
        try
        {
            // Figures that read as null leave a null entry at their index, so the array length
            // always equals the figure count at the time of the call.
            m_sSvFigures = new string[this.pSvFiguresCol.Count];
            for (int i = 0; i < this.pSvFiguresCol.Count; i++)
            {
                if (this.pSvFiguresCol[i] != null)
                {
                    m_sSvFigures[i] = this.pSvFiguresCol[i].Name;
                }
            }
        }
        catch (Autodesk.AutoCAD.Runtime.Exception ex)
        {
            MessageBox.Show(ex.ToString());
        }
    }

    public AeccAx.Survey.IAeccSurveyFigures getSurveyFiguresCol()
    {
        AeccAx.Survey.IAeccSurveyFigures figCol = null;
        try
        {
            figCol = this.pSvDb.Figures;
        }
        catch (Autodesk.AutoCAD.Runtime.Exception ex)
        {
            MessageBox.Show(ex.ToString());
        }
        return figCol;
    }

    public string getSurveyFigure(ObjectId oId)
    {
        string strFig = "";

        // A zero id returns an empty string before any figure lookup; a figure whose drawing
        // object id, truncated to int, equals this one supplies the name, and no match also
        // returns an empty string.
        int objId = (int)(oId.OldId);

        if (objId == 0) 
            return strFig;

        AcadCommommon.AcadDatabase acadDb = (AcadCommommon.AcadDatabase)this.m_doc.Database.AcadDatabase;

        try
        {
            for (int i = 0; i < this.pSvFiguresCol.Count; i++)
            {
                if (this.pSvFiguresCol[i] != null)
                {
                    if ((int)this.pSvFiguresCol[i].GetObjectId(acadDb) == objId)
                    {
                        strFig = this.pSvFiguresCol[i].Name;
                        break;
                    }
                }
            }
        }
        catch (Autodesk.AutoCAD.Runtime.Exception ex)
        {
            MessageBox.Show(ex.ToString());
        }

        return strFig;
    }

    public int[] getFigurePointNumbers(string sName)
    {
        System.Collections.ArrayList numlist = new System.Collections.ArrayList();
        int[] sRet = new int[0];

        try
        {
            for (int i = 0; i < this.pSvFiguresCol.Count; i++)
            {                
                // Only the first figure with exactly this name is read; its nodes' Point0 values
                // are collected except zeros, and an unknown name gives an empty array.
                if (this.pSvFiguresCol[i] != null && sName.Equals(this.pSvFiguresCol[i].Name))
                {
                    AeccAx.Survey.IAeccSurveyFigure tempFig = this.pSvFiguresCol[i];
                    AeccAx.Survey.IAeccSurveyFigureNodes figureNodes = tempFig.FigureNodes;
                    for (int j = 0; j < figureNodes.Count; j++)
                    {
                        if (figureNodes[j].Point0 != 0)
                            numlist.Add(figureNodes[j].Point0);
                    }
                    break;
                }
            }
            sRet = new int[numlist.Count];  
            for (int i = 0; i < numlist.Count; i++)
            {
                sRet[i] = (int)numlist[i];
            }        
        }
        catch (Autodesk.AutoCAD.Runtime.Exception ex)
        {
            MessageBox.Show(ex.ToString());
        }

        return sRet;
    }

    public SurveyPoint getLatLongFromNorthEast(SurveyPoint spt)
    {
        double dX = 0.0;
        double dY = 0.0;
        double dLongitude = 0.0;
        double dLatitude = 0.0;

        try
        {
            // Converts the point's display-unit easting and northing to metres, then, when the
            // survey database has a zone, to longitude and latitude in the database's angle unit
            // and marks the point geodetic. With no zone only pIsGeodetic is set to false. The
            // same object passed in is returned, changed in place.
            this.getSurveyDatabaseSettings();
            dX = this.pSvDbSettings.ConvertUiToMetric(spt.pEasting);
            dY = this.pSvDbSettings.ConvertUiToMetric(spt.pNorthing);
            string szone = this.pSvDbSettings.Zone.ToString().ToLower();
            AeccAx.Land.AeccSettingsDrawing pAeccSetDrw = this.pAeccDoc.Settings.DrawingSettings;
            AeccAx.Land.IAeccSettingsCoordinateSystem pCSSettings = pAeccSetDrw.UnitZoneSettings.CoordinateSystem;
            AeccAx.Land.IAeccSettingsTransformation pTrSettings = pAeccSetDrw.TransformationSettings;            
            string sgrid = pCSSettings.CSCode.ToString().ToLower();
            string strans = pTrSettings.ApplyTransformSettings ? "transform" : "";            
            if (szone != "")
            {
                pSvDbSettings.ConvertEastingNorthingToLongitudeLatitude(dX, dY, out dLongitude, out dLatitude);
                spt.pLongitude = this.convertAngleFromRadians(dLongitude);
                spt.pLatitude = this.convertAngleFromRadians(dLatitude);
                spt.pIsGeodetic = true;
            }
            else
            {
                spt.pIsGeodetic = false;
            }
        }
        catch (System.Exception ex)
        {
            MessageBox.Show(ex.ToString());
        }
        return spt;
    }

    public bool getSurveyPointData(string sNetwork, uint iPointNumber, out SurveyPoint pt)
    {
        // Looks a point up by number in the named network: control points first, then non-control
        // points, then the observations of each setup, stopping at the first match. Coordinates
        // are converted from metres and angles from radians into the database's display units.
        // Returns false for a number below 1, on cancel, on error or with no match.
        string STRING_PROGRESS_TRANSLATE_SURVEY_NETWORK = AeccSurveyX.Properties.Resources.STRING_PROGRESS_TRANSLATE_SURVEY_NETWORK;
        string STRING_SEARCHING_OBSERVATIONS = AeccSurveyX.Properties.Resources.STRING_SEARCHING_OBSERVATIONS;
        string STRING_SEARCHING_NON_CONTROL_POINTS = AeccSurveyX.Properties.Resources.STRING_SEARCHING_NON_CONTROL_POINTS;
        string STRING_SEARCHING_CONTROL_POINTS = AeccSurveyX.Properties.Resources.STRING_SEARCHING_CONTROL_POINTS;

        pt = new SurveyPoint();

        bool bReturn = false;

        bool bContinue = true;

        // Checked before any dialog or network work is done, so an invalid number costs nothing.
        if (iPointNumber < 1)
        {
            return bReturn;
        }

        ProgressDlg pgdlg = new ProgressDlg();
        pgdlg.setCaption(STRING_PROGRESS_TRANSLATE_SURVEY_NETWORK);

        // Refreshes network names and selects the network; a name with no match leaves the
        // previous selection, and the search then runs on that network.
        getSurveyNetworkNames();

        setCurrentSurveyNetwork(sNetwork);
        getControlPoints();
        getNonControlPoints();
        getSetups();

        pgdlg.Show(this.Owner);

        // Find the Control Points
        if (bContinue == true)
        {
            pgdlg.setTaskText(STRING_SEARCHING_CONTROL_POINTS);
            pgdlg.setMin(0);
            pgdlg.setMax(m_oAeccSvControlPoints.Count);
            pgdlg.Refresh();

            try
            {

                for (int i = 0; i < m_oAeccSvControlPoints.Count; i++)
                {

                    // The dialog's cancel state is polled before each comparison, so cancelling
                    // stops within one point.
                    if (pgdlg.getCancelState() == true)
                    {
                        bContinue = false;
                        break;
                    }

                    AeccAx.Survey.IAeccSurveyControlPoint ctrlPt = m_oAeccSvControlPoints[i];
                    if (ctrlPt.PointNumber == iPointNumber)
                    {
                        pt.pEasting = this.pSvDbSettings.ConvertMetricToUi(ctrlPt.Easting);
                        pt.pNorthing = this.pSvDbSettings.ConvertMetricToUi(ctrlPt.Northing);
                        pt.pElevation = this.pSvDbSettings.ConvertMetricToUi(ctrlPt.Elevation);
                        pt.pDescription = ctrlPt.Description;
                        pt.pLatitude = this.convertAngleFromRadians(ctrlPt.Latitude);
                        pt.pLongitude = this.convertAngleFromRadians(ctrlPt.Longitude);
                        bContinue = false;
                        bReturn = true;
                        pgdlg.Close();
                        break;
                    }
                    pgdlg.increment();
                }//for (int i = 0; i < m_oAeccSvControlPoints.Count; i++)
            }//try
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString());
                bContinue = false;
                pgdlg.Close();
            }
        }//if (bContinue == true)


        // Find the Non-Control Points
        if (bContinue == true)
        {
            pgdlg.setTaskText(STRING_SEARCHING_NON_CONTROL_POINTS);
            pgdlg.setMin(0);
            pgdlg.setMax(m_oAeccSvNonControlPoints.Count);
            pgdlg.Refresh();

            try
            {
                for (int i = 0; i < m_oAeccSvNonControlPoints.Count; i++)
                {
                    if (pgdlg.getCancelState() == true)
                    {
                        bContinue = false;
                        break;
                    }

                    AeccAx.Survey.IAeccSurveyNonControlPoint nonCtrlPt = m_oAeccSvNonControlPoints[i];
                    if (nonCtrlPt.PointNumber == iPointNumber)
                    {
                        pt.pEasting = this.pSvDbSettings.ConvertMetricToUi(nonCtrlPt.Easting);
                        pt.pNorthing = this.pSvDbSettings.ConvertMetricToUi(nonCtrlPt.Northing);
                        pt.pElevation = this.pSvDbSettings.ConvertMetricToUi(nonCtrlPt.Elevation);
                        pt.pDescription = nonCtrlPt.Description;
                        pt.pLatitude = this.convertAngleFromRadians(nonCtrlPt.Latitude);
                        pt.pLongitude = this.convertAngleFromRadians(nonCtrlPt.Longitude);
                        bContinue = false;
                        bReturn = true;
                        pgdlg.Close();
                        break;
                    }
                    pgdlg.increment();
                }//for (int i = 0; i < m_oAeccSvNonControlPoints.Count; i++)
            }//try
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString());
                bContinue = false;
                pgdlg.Close();
            }
        }//if (bContinue == true)

        // Find the Observation points
        if (bContinue == true)
        {
            try
            {
                for (int i = 0; i < m_oAeccSvSetups.Count; i++)
                {
                    AeccAx.Survey.IAeccSurveySetup setup = m_oAeccSvSetups[i];

                    pgdlg.setTaskText(STRING_SEARCHING_OBSERVATIONS + setup.Name);
                    pgdlg.setMin(0);
                    pgdlg.setMax(setup.Observations.Count);
                    pgdlg.Refresh();

                    // Catches a cancel or a match from the previous setup's inner loop and stops
                    // the outer loop.
                    if (bContinue == false)
                    {
                        pgdlg.Close();
                        break;
                    }
                    pgdlg.increment();

                    for (int j = 0; j < setup.Observations.Count; j++)
                    {
                        AeccAx.Survey.IAeccSurveyObservation obs = setup.Observations[j];

                        if (pgdlg.getCancelState() == true)
                        {
                            bContinue = false;
                            break;
                        }

                        // A match here does not close the dialog itself; the visibility check
                        // after the loops closes it.
                        if (obs.PointNumber == iPointNumber)
                        {
                            pt.pEasting = this.pSvDbSettings.ConvertMetricToUi(obs.Easting);
                            pt.pNorthing = this.pSvDbSettings.ConvertMetricToUi(obs.Northing);
                            pt.pElevation = this.pSvDbSettings.ConvertMetricToUi(obs.Elevation);
                            pt.pDescription = obs.Description;
                            pt.pLatitude = this.convertAngleFromRadians(obs.Latitude);
                            pt.pLongitude = this.convertAngleFromRadians(obs.Longitude);

                            bContinue = false;
                            bReturn = true;
                            break;
                        }
                    }//for (int j = 0; j < setup.Observations.Count; j++)
                }//for (int i = 0; i < m_oAeccSvSetups.Count; i++)
            }//try
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString());
                bContinue = false;
                pgdlg.Close();
            }
        }//if (bContinue == true)

        // Closes the dialog when no earlier branch has, for example after a match in the last
        // setup or after searching everything without a match.
        if (pgdlg.Visible == true)
            pgdlg.Close();

        return bReturn;
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Creates the OLE DB objects shared by the table methods. setConnection overwrites the
    /// connection string set here before any read, and the fill methods replace the select command
    /// texts and parameters. m_cmdProperty_Update is used with the text and parameters set here.
    /// The adapter's Table-to-Objects mapping does not apply to the fills in this class, which name
    /// their own source tables.
    /// </summary>
    private void InitializeComponent()
    {
        this.m_cn = new System.Data.OleDb.OleDbConnection();
        this.m_dsFigure = new System.Data.DataSet();
        this.m_da = new System.Data.OleDb.OleDbDataAdapter();
        this.m_cmdDelete = new System.Data.OleDb.OleDbCommand();
        this.m_cmdInsert = new System.Data.OleDb.OleDbCommand();
        this.m_cmdFigure_Select = new System.Data.OleDb.OleDbCommand();
        this.m_cmdFigure_Update = new System.Data.OleDb.OleDbCommand();
        this.m_cmdFigureNode_Select = new System.Data.OleDb.OleDbCommand();
        this.m_cmdFigureNode_Update = new System.Data.OleDb.OleDbCommand();
        this.m_dsFigureNode = new System.Data.DataSet();
        this.m_cmdProperty_Select = new System.Data.OleDb.OleDbCommand();
        this.m_dsProperty = new System.Data.DataSet();
        this.m_cmdProperty_Update = new System.Data.OleDb.OleDbCommand();
        this.m_dsPoint = new System.Data.DataSet();
        this.m_cmdPoint_Select = new System.Data.OleDb.OleDbCommand();
        this.m_dsSetup = new System.Data.DataSet();
        this.m_cmdSetup_Select = new System.Data.OleDb.OleDbCommand();
        this.m_dsObservation = new System.Data.DataSet();
        this.m_cmdObservation_Select = new System.Data.OleDb.OleDbCommand();
        ((System.ComponentModel.ISupportInitialize)(this.m_dsFigure)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_dsFigureNode)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_dsProperty)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_dsPoint)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_dsSetup)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_dsObservation)).BeginInit();
        this.SuspendLayout();
        // 
        // m_cn
        // 
        this.m_cn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"C:\\Civil 3D Projects\\20070119_Webcast\\Survey.sdb\"";
        // 
        // m_dsFigure
        // 
        this.m_dsFigure.DataSetName = "NewDataSet";
        this.m_dsFigure.Locale = new System.Globalization.CultureInfo("en-US");
        // 
        // m_da
        // 
        this.m_da.DeleteCommand = this.m_cmdDelete;
        this.m_da.InsertCommand = this.m_cmdInsert;
        this.m_da.SelectCommand = this.m_cmdFigure_Select;
        this.m_da.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "Objects", new System.Data.Common.DataColumnMapping[] {
                new System.Data.Common.DataColumnMapping("ID", "ID"),
                new System.Data.Common.DataColumnMapping("Version", "Version"),
                new System.Data.Common.DataColumnMapping("Guid", "Guid"),
                new System.Data.Common.DataColumnMapping("Name", "Name"),
                new System.Data.Common.DataColumnMapping("Handle", "Handle"),
                new System.Data.Common.DataColumnMapping("DwgName", "DwgName"),
                new System.Data.Common.DataColumnMapping("Type", "Type"),
                new System.Data.Common.DataColumnMapping("AccessControl", "AccessControl"),
                new System.Data.Common.DataColumnMapping("CreateUser", "CreateUser"),
                new System.Data.Common.DataColumnMapping("CreateTime", "CreateTime"),
                new System.Data.Common.DataColumnMapping("AccessUser", "AccessUser"),
                new System.Data.Common.DataColumnMapping("AccessTime", "AccessTime"),
                new System.Data.Common.DataColumnMapping("CheckedOutDwg", "CheckedOutDwg")})});
        this.m_da.UpdateCommand = this.m_cmdFigure_Update;
        // 
        // m_cmdDelete
        // 
        this.m_cmdDelete.Connection = this.m_cn;
        // 
        // m_cmdInsert
        // 
        this.m_cmdInsert.Connection = this.m_cn;
        // 
        // m_cmdFigure_Select
        // 
        this.m_cmdFigure_Select.CommandText = "SELECT     Id, NetworkId\r\nFROM         Figure";
        this.m_cmdFigure_Select.Connection = this.m_cn;
        // 
        // m_cmdFigure_Update
        // 
        this.m_cmdFigure_Update.CommandText = "UPDATE    Figure\r\nSET              FirstPtX = ?, FirstPtY = ?, LastPtX = ?, LastPtY = ?, LastAz = ?";
        this.m_cmdFigure_Update.Connection = this.m_cn;
        this.m_cmdFigure_Update.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
            new System.Data.OleDb.OleDbParameter("FirstPtX", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, false, ((byte)(15)), ((byte)(0)), "FirstPtX", System.Data.DataRowVersion.Current, null),
            new System.Data.OleDb.OleDbParameter("FirstPtY", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, false, ((byte)(15)), ((byte)(0)), "FirstPtY", System.Data.DataRowVersion.Current, null),
            new System.Data.OleDb.OleDbParameter("LastPtX", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, false, ((byte)(15)), ((byte)(0)), "LastPtX", System.Data.DataRowVersion.Current, null),
            new System.Data.OleDb.OleDbParameter("LastPtY", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, false, ((byte)(15)), ((byte)(0)), "LastPtY", System.Data.DataRowVersion.Current, null),
            new System.Data.OleDb.OleDbParameter("LastAz", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, false, ((byte)(15)), ((byte)(0)), "LastAz", System.Data.DataRowVersion.Current, null)});
        // 
        // m_cmdFigureNode_Select
        // 
        this.m_cmdFigureNode_Select.CommandText = "SELECT     Id, FigureId, NodeNumber, X, Y, Bulge, Point0, Point1, Double0, Double1, Double2, Double3, Code, Z\r\nFROM         FigureNode";
        this.m_cmdFigureNode_Select.Connection = this.m_cn;
        // 
        // m_cmdFigureNode_Update
        // 
        this.m_cmdFigureNode_Update.CommandText = "UPDATE    FigureNode\r\nSET              X = ?, Y = ?, Double0 = ?, Double1 = ?, Double3 = ?, Z = ?";
        this.m_cmdFigureNode_Update.Connection = this.m_cn;
        this.m_cmdFigureNode_Update.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
            new System.Data.OleDb.OleDbParameter("X", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, false, ((byte)(15)), ((byte)(0)), "X", System.Data.DataRowVersion.Current, null),
            new System.Data.OleDb.OleDbParameter("Y", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, false, ((byte)(15)), ((byte)(0)), "Y", System.Data.DataRowVersion.Current, null),
            new System.Data.OleDb.OleDbParameter("Double0", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, false, ((byte)(15)), ((byte)(0)), "Double0", System.Data.DataRowVersion.Current, null),
            new System.Data.OleDb.OleDbParameter("Double1", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, false, ((byte)(15)), ((byte)(0)), "Double1", System.Data.DataRowVersion.Current, null),
            new System.Data.OleDb.OleDbParameter("Double3", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, false, ((byte)(15)), ((byte)(0)), "Double3", System.Data.DataRowVersion.Current, null),
            new System.Data.OleDb.OleDbParameter("Z", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, false, ((byte)(15)), ((byte)(0)), "Z", System.Data.DataRowVersion.Current, null)});
        // 
        // m_dsFigureNode
        // 
        this.m_dsFigureNode.DataSetName = "NewDataSet";
        this.m_dsFigureNode.Locale = new System.Globalization.CultureInfo("en-US");
        // 
        // m_cmdProperty_Select
        // 
        this.m_cmdProperty_Select.CommandText = "SELECT   * FROM Property";
        this.m_cmdProperty_Select.Connection = this.m_cn;
        // 
        // m_dsProperty
        // 
        this.m_dsProperty.DataSetName = "NewDataSet";
        this.m_dsProperty.Locale = new System.Globalization.CultureInfo("en-US");
        // 
        // m_cmdProperty_Update
        // 
        this.m_cmdProperty_Update.CommandText = "UPDATE    Property\r\nSET              Boolean = ?\r\nWHERE     [Property] = ?";
        this.m_cmdProperty_Update.Connection = this.m_cn;
        this.m_cmdProperty_Update.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
            new System.Data.OleDb.OleDbParameter("Boolean", System.Data.OleDb.OleDbType.Boolean, 2, "Boolean"),
            new System.Data.OleDb.OleDbParameter("Original_Property", System.Data.OleDb.OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Property", System.Data.DataRowVersion.Original, null)});
        // 
        // m_dsPoint
        // 
        this.m_dsPoint.DataSetName = "NewDataSet";
        this.m_dsPoint.Locale = new System.Globalization.CultureInfo("en-US");
        // 
        // m_cmdPoint_Select
        // 
        this.m_cmdPoint_Select.CommandText = "SELECT * FROM Point";
        this.m_cmdPoint_Select.Connection = this.m_cn;
        // 
        // m_dsSetup
        // 
        this.m_dsSetup.DataSetName = "NewDataSet";
        this.m_dsSetup.Locale = new System.Globalization.CultureInfo("en-US");
        // 
        // m_cmdSetup_Select
        // 
        this.m_cmdSetup_Select.CommandText = "SELECT * FROM Setup";
        this.m_cmdSetup_Select.Connection = this.m_cn;
        // 
        // m_dsObservation
        // 
        this.m_dsObservation.DataSetName = "NewDataSet";
        this.m_dsObservation.Locale = new System.Globalization.CultureInfo("en-US");
        // 
        // m_cmdObservation_Select
        // 
        this.m_cmdObservation_Select.CommandText = "SELECT * FROM Observation";
        this.m_cmdObservation_Select.Connection = this.m_cn;
        // 
        // Civil3dApi
        // 
        this.ClientSize = new System.Drawing.Size(292, 266);
        this.Name = "Civil3dComApi";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        ((System.ComponentModel.ISupportInitialize)(this.m_dsFigure)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_dsFigureNode)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_dsProperty)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_dsPoint)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_dsSetup)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_dsObservation)).EndInit();
        this.ResumeLayout(false);
    }
    #endregion

    private void displayDataErrorMessage(System.Exception ex, bool bIsRead)
    {
        // Closing first leaves the shared connection closed for the next Open, which would throw
        // if it were still open. bIsRead chooses between the read and the update error texts.
        this.m_cn.Close();
        string sMessage = bIsRead
            ? AeccSurveyX.Properties.Resources.STRING_CANNOT_READ_SDB
            : AeccSurveyX.Properties.Resources.STRING_CANNOT_UPDATE_SDB;
        string sCaption = AeccSurveyX.Properties.Resources.STRING_TRANSLATE_SURVEY_NETWORK;
        MessageBox.Show(sMessage + "\n\n" + ex.ToString(), sCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    public bool setConnection()
    {
        try
        {
            // Points the shared connection at Survey.sdb in the current project's folder; nothing
            // is opened here. When the project path cannot be read, for example with no survey
            // database open, a message is shown and false is returned.
            string sSdbPath = this.pSvDb.Path + "\\Survey.sdb";
            this.m_cn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sSdbPath + ";";
            return true;
        }
        catch (System.Exception ex)
        {
            string sMessage = AeccSurveyX.Properties.Resources.STRING_CANNOT_CONNECT_TO_SDB;
            string sCaption = AeccSurveyX.Properties.Resources.STRING_TRANSLATE_SURVEY_NETWORK;
            MessageBox.Show(sMessage + "\n\n" + ex.ToString(), sCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }
    }

    private void getFigureTable(string sNetworkID)
    {
        string sSQL = "SELECT * FROM Figure WHERE (((Figure.NetworkId)=?));";
        try
        {
            // Clear first keeps rows from an earlier network out of the data set, since Fill adds
            // to a table rather than replacing it.
            this.m_dsFigure.Clear();
            this.m_cmdFigure_Select.CommandText = sSQL;
            this.m_cmdFigure_Select.Parameters.Clear();
            // OLE DB parameters are positional, so this single parameter binds to the only ? in
            // the text regardless of its name.
            this.m_cmdFigure_Select.Parameters.Add("NetworkId", OleDbType.Integer).Value = sNetworkID;
            this.m_da.SelectCommand = this.m_cmdFigure_Select;
            this.m_cn.Open();
            this.m_da.Fill(this.m_dsFigure, "Figure");
            this.m_cn.Close();
        }
        catch (System.Exception ex)
        {
            this.displayDataErrorMessage(ex, true);
        }
    }

    private void getFigureNodeTable(string sFigureID)
    {
        string sSQL = "SELECT * FROM FigureNode WHERE (((FigureNode.FigureId)=?));";
        try
        {
            this.m_dsFigureNode.Clear();
            this.m_cmdFigureNode_Select.CommandText = sSQL;
            this.m_cmdFigureNode_Select.Parameters.Clear();
            this.m_cmdFigureNode_Select.Parameters.Add("FigureId", OleDbType.Integer).Value = sFigureID;
            this.m_da.SelectCommand = this.m_cmdFigureNode_Select;
            this.m_cn.Open();
            this.m_da.Fill(this.m_dsFigureNode, "FigureNode");
            this.m_cn.Close();
        }
        catch (System.Exception ex)
        {
            this.displayDataErrorMessage(ex, true);
        }
    }

    private void getFigureNodeTable()
    {
        // Loads every FigureNode row of the database, not only those of one network; callers
        // filter by FigureId.
        string sSQL = "SELECT *FROM FigureNode";
        try
        {
            this.m_dsFigureNode.Clear();
            this.m_cmdFigureNode_Select.CommandText = sSQL;
            this.m_cmdFigureNode_Select.Parameters.Clear();
            this.m_da.SelectCommand = this.m_cmdFigureNode_Select;
            this.m_cn.Open();
            this.m_da.Fill(this.m_dsFigureNode, "FigureNode");
            this.m_cn.Close();
        }
        catch (System.Exception ex)
        {
            this.displayDataErrorMessage(ex, true);
        }
    }

    private void getPropertyTable()
    {
        string sSQL = "SELECT * FROM Property ";
        try
        {
            // Clear then Fill replaces the cached Property rows, so flag changes made to an
            // earlier copy are discarded.
            this.m_dsProperty.Clear();
            this.m_cmdProperty_Select.CommandText = sSQL;
            this.m_da.SelectCommand = this.m_cmdProperty_Select;
            this.m_cn.Open();
            this.m_da.Fill(this.m_dsProperty, "Property");
            this.m_cn.Close();
        }
        catch (System.Exception ex)
        {
            this.displayDataErrorMessage(ex, true);
        }
    }

    private void updateFigureNodeTable()
    {
        string sSQL = "UPDATE FigureNode SET FigureNode.[X] = [?], FigureNode.[Y] = [?], FigureNode.[Double0] = [?], FigureNode.[Double1] = [?], FigureNode.[Double3] = [?], FigureNode.[Z] = [?];";
        try
        {
            this.m_cmdFigureNode_Update.CommandText = sSQL;
            this.m_da.UpdateCommand = this.m_cmdFigureNode_Update;
            this.m_da.Update(this.m_dsFigureNode, "FigureNode");
        }
        catch (System.Exception ex)
        {
            this.displayDataErrorMessage(ex, false);
        }
    }

    private bool updateFigureNodeTable(int iID, double dX, double dY, double dDouble0, double dDouble1, double dDouble3, double dZ)
    {
        bool bSuccess = true;
        // Writes one node row by Id inside its own transaction on the shared connection, rolling
        // back and showing the error on failure. Parameters bind by position, so the AddWithValue
        // order must follow the ? order in the text, with Id last for the WHERE clause. Open sits
        // outside the try, so an exception from it reaches the caller without a rollback.
        string sSQL = "UPDATE FigureNode SET FigureNode.X = ?, FigureNode.Y = ?, FigureNode.Double0 = ?, FigureNode.Double1 = ?, FigureNode.Double3 = ?, FigureNode.Z = ? WHERE FigureNode.Id = ?;";
        OleDbCommand cmd = new OleDbCommand();
        this.m_cn.Open();
        OleDbTransaction trans = this.m_cn.BeginTransaction();
        cmd.Transaction = trans;
        try
        {
            cmd.CommandText = sSQL;
            cmd.Connection = this.m_cn;
            cmd.Parameters.AddWithValue("X", dX);
            cmd.Parameters.AddWithValue("Y", dY);
            cmd.Parameters.AddWithValue("Double0", dDouble0);
            cmd.Parameters.AddWithValue("Double1", dDouble1);
            cmd.Parameters.AddWithValue("Double3", dDouble3);
            cmd.Parameters.AddWithValue("Z", dZ);
            cmd.Parameters.AddWithValue("Id", iID);
            cmd.ExecuteNonQuery();
            trans.Commit();
        }
        catch (System.Exception ex)
        {
            trans.Rollback();
            this.displayDataErrorMessage(ex, false);
            bSuccess = false;
        }
        finally
        {
            this.m_cn.Close();
        }
        return bSuccess;
    }

    private bool updateFigureTable(int iID, double dFirstPtX, double dFirstPtY, double dLastPtX, double dLastPtY, double dLastAz)
    {
        bool bSuccess = true;
        // Same pattern as the node update, for one Figure row: end points and last azimuth bound
        // in text order, Id last.
        string sSQL = "UPDATE Figure SET Figure.FirstPtX = ?, Figure.FirstPtY = ?, Figure.LastPtX = ?, Figure.LastPtY = ?, Figure.LastAz = ? WHERE Figure.Id = ?;";
        OleDbCommand cmd = new OleDbCommand();
        this.m_cn.Open();
        OleDbTransaction trans = this.m_cn.BeginTransaction();
        cmd.Transaction = trans;
        try
        {
            cmd.CommandText = sSQL;
            cmd.Connection = this.m_cn;
            cmd.Parameters.AddWithValue("FirstPtX", dFirstPtX);
            cmd.Parameters.AddWithValue("FirstPtY", dFirstPtY);
            cmd.Parameters.AddWithValue("LastPtX", dLastPtX);
            cmd.Parameters.AddWithValue("LastPtY", dLastPtY);
            cmd.Parameters.AddWithValue("LastAz", dLastAz);
            cmd.Parameters.AddWithValue("Id", iID);
            cmd.ExecuteNonQuery();
            trans.Commit();
        }
        catch (System.Exception ex)
        {
            trans.Rollback();
            this.displayDataErrorMessage(ex, false);
            bSuccess = false;
        }
        finally
        {
            this.m_cn.Close();
        }
        return bSuccess;
    }

    private void getPointTable(string sNetworkID)
    {
        string sSQL = "SELECT * FROM Point WHERE Point.NetworkId =?;";
        try
        {
            this.m_dsPoint.Clear();
            this.m_cmdPoint_Select.CommandText = sSQL;
            this.m_cmdPoint_Select.Parameters.Clear();
            this.m_cmdPoint_Select.Parameters.Add("NetworkId", OleDbType.Integer).Value = sNetworkID;
            this.m_da.SelectCommand = this.m_cmdPoint_Select;
            this.m_cn.Open();
            this.m_da.Fill(this.m_dsPoint, "Point");
            this.m_cn.Close();
        }
        catch (System.Exception ex)
        {
            this.displayDataErrorMessage(ex, true);
        }
    }

    private bool updatePointTable(int iID, double dEasting, double dNorthing, double dElevation)
    {
        bool bSuccess = true;
        string sSQL = "UPDATE Point SET Point.Easting = ?, Point.Northing = ?, Point.Elevation = ? WHERE Point.Id = ?;";
        OleDbCommand cmd = new OleDbCommand();
        this.m_cn.Open();
        OleDbTransaction trans = this.m_cn.BeginTransaction();
        cmd.Transaction = trans;
        try
        {
            cmd.CommandText = sSQL;
            cmd.Connection = this.m_cn;
            cmd.Parameters.AddWithValue("Easting", dEasting);
            cmd.Parameters.AddWithValue("Northing", dNorthing);
            cmd.Parameters.AddWithValue("Elevation", dElevation);
            cmd.Parameters.AddWithValue("Id", iID);
            cmd.ExecuteNonQuery();
            trans.Commit();
        }
        catch (System.Exception ex)
        {
            trans.Rollback();
            this.displayDataErrorMessage(ex, false);
            bSuccess = false;
        }
        finally
        {
            this.m_cn.Close();
        }
        return bSuccess;
    }

    private void getSetupTable(string sNetworkID)
    {
        string sSQL = "SELECT * FROM Setup WHERE Setup.NetworkId =?;";
        try
        {
            this.m_dsSetup.Clear();
            this.m_cmdSetup_Select.CommandText = sSQL;
            this.m_cmdSetup_Select.Parameters.Clear();
            this.m_cmdSetup_Select.Parameters.Add("NetworkId", OleDbType.Integer).Value = sNetworkID;
            this.m_da.SelectCommand = this.m_cmdSetup_Select;
            this.m_cn.Open();
            this.m_da.Fill(this.m_dsSetup, "Setup");
            this.m_cn.Close();
        }
        catch (System.Exception ex)
        {
            this.displayDataErrorMessage(ex, true);
        }
    }

    private bool updateSetupTable(int iID, double dEasting, double dNorthing, double dElevation, double dAzimuth)
    {
        bool bSuccess = true;
        string sSQL = "UPDATE Setup SET Setup.Easting = ?, Setup.Northing = ?, Setup.Elevation = ?, Setup.Azimuth = ? WHERE Setup.Id = ?;";
        OleDbCommand cmd = new OleDbCommand();
        this.m_cn.Open();
        OleDbTransaction trans = this.m_cn.BeginTransaction();
        cmd.Transaction = trans;
        try
        {
            cmd.CommandText = sSQL;
            cmd.Connection = this.m_cn;
            cmd.Parameters.AddWithValue("Easting", dEasting);
            cmd.Parameters.AddWithValue("Northing", dNorthing);
            cmd.Parameters.AddWithValue("Elevation", dElevation);
            cmd.Parameters.AddWithValue("Azimuth", dAzimuth);
            cmd.Parameters.AddWithValue("Id", iID);
            cmd.ExecuteNonQuery();
            trans.Commit();
        }
        catch (System.Exception ex)
        {
            trans.Rollback();
            this.displayDataErrorMessage(ex, false);
            bSuccess = false;
        }
        finally
        {
            this.m_cn.Close();
        }
        return bSuccess;
    }

    private void getObservationTable(string sNetworkID)
    {
        string sSQL = "SELECT * FROM Observation WHERE Observation.NetworkId =?;";
        try
        {
            this.m_dsObservation.Clear();
            this.m_cmdObservation_Select.CommandText = sSQL;
            this.m_cmdObservation_Select.Parameters.Clear();
            this.m_cmdObservation_Select.Parameters.Add("NetworkId", OleDbType.Integer).Value = sNetworkID;
            this.m_da.SelectCommand = this.m_cmdObservation_Select;
            this.m_cn.Open();
            this.m_da.Fill(this.m_dsObservation, "Observation");
            this.m_cn.Close();
        }
        catch (System.Exception ex)
        {
            this.displayDataErrorMessage(ex, true);
        }
    }

    private bool updateObservationTable(int iID, double dData0, double dData1, double dData2)
    {
        bool bSuccess = true;
        string sSQL = "UPDATE Observation SET Observation.Data0 = ?, Observation.Data1 = ?, Observation.Data2 = ? WHERE Observation.Id = ?;";
        OleDbCommand cmd = new OleDbCommand();
        this.m_cn.Open();
        OleDbTransaction trans = this.m_cn.BeginTransaction();
        cmd.Transaction = trans;
        try
        {
            cmd.CommandText = sSQL;
            cmd.Connection = this.m_cn;
            cmd.Parameters.AddWithValue("Data0", dData0);
            cmd.Parameters.AddWithValue("Data1", dData1);
            cmd.Parameters.AddWithValue("Data2", dData2);
            cmd.Parameters.AddWithValue("Id", iID);
            cmd.ExecuteNonQuery();
            trans.Commit();
        }
        catch (System.Exception ex)
        {
            trans.Rollback();
            this.displayDataErrorMessage(ex, false);
            bSuccess = false;
        }
        finally
        {
            this.m_cn.Close();
        }
        return bSuccess;
    }

    public void terminate()
    {
        try
        {
            // Releases the COM references of the cached network and collections and clears m_doc.
            // If any release throws, for example on a field that is still null, the empty catch
            // skips the remaining releases and m_doc stays set.
            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_oAeccSvControlPoints);
            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_oAeccSvNonControlPoints);
            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_oAeccSvDirections);
            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_oAeccSvSetups);
            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_oAeccSvTraverse);
            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_oAeccSvTraverses);
            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_oAeccSvNetwork);
            m_doc = null;
        }
        catch
        {
        }
    }

    #endregion

        /// <summary>
        /// Plain holder for an extended property definition: display name, XML name and a Type that
        /// the point methods set to 0 for LandXML definitions and 1 for user-defined ones.
        /// </summary>
        public class SurveyPointXPropertyInfo
        {
            public string DisplayName { get; set; }
            public string XmlName { get; set; }
            public Int32 Type { get; set; }
        }

    #region Labels

    public string[] getFigureLandXmlPropXmlNames()
    {
        // XML names of the LandXML extended property definitions for figures, in collection order.
        AeccAx.Survey.IAeccSurveyLandXMLXPropertyDefinitions alxml = this.pSvDb.GetLandXMLXPropertyDefinitionsRoot(Autodesk.AECC.Interop.Survey.AeccSurveyFeatureType.aeccSurveyFeatureTypeFigure).GetItems();
        string[] sList = new string[alxml.Count];
        for (int i = 0; i < alxml.Count; i++)
        {
            sList[i] = alxml.Item(i).XmlName;
        }
        alxml = null;
        return sList;
    }

    public System.Collections.Generic.List<string> getFigureLandXmlPropXmlNamesList()
    {
        // Same XML names as getFigureLandXmlPropXmlNames, returned as a List instead of an array.
        AeccAx.Survey.IAeccSurveyLandXMLXPropertyDefinitions alxml = this.pSvDb.GetLandXMLXPropertyDefinitionsRoot(Autodesk.AECC.Interop.Survey.AeccSurveyFeatureType.aeccSurveyFeatureTypeFigure).GetItems();
        System.Collections.Generic.List<string> sList = new System.Collections.Generic.List<string>();
        for (int i = 0; i < alxml.Count; i++)
        {
            sList.Add(alxml.Item(i).XmlName);
        }
		alxml = null;
        return sList;
    }
	
    public System.Collections.Generic.List<string> getFigureLandXmlProplNames()
    {
        // Uses the display name and falls back to the XML name when the display name is empty, so
        // each definition contributes exactly one entry in collection order.
        AeccAx.Survey.IAeccSurveyLandXMLXPropertyDefinitions alxml = this.pSvDb.GetLandXMLXPropertyDefinitionsRoot(Autodesk.AECC.Interop.Survey.AeccSurveyFeatureType.aeccSurveyFeatureTypeFigure).GetItems();
        System.Collections.Generic.List<string> sList = new System.Collections.Generic.List<string>();
        for (int i = 0; i < alxml.Count; i++)
        {
			string sName = string.Empty;
			sName = alxml.Item(i).DisplayName;
			if (sName != string.Empty)
			{
				sList.Add(sName);
			} 
			else
			{
				sList.Add(alxml.Item(i).XmlName);
			}

        }
		alxml = null;
        return sList;
    }
	
    public System.Collections.Generic.List<SurveyPointXPropertyInfo> getSvPtLandXmlPropertyInfos()
    {
        System.Collections.Generic.List<SurveyPointXPropertyInfo> proplist = new System.Collections.Generic.List<SurveyPointXPropertyInfo>();

        // Type 0 marks entries read from the LandXML definitions for points.
        AeccAx.Survey.IAeccSurveyLandXMLXPropertyDefinitions alxml = this.pSvDb.GetLandXMLXPropertyDefinitionsRoot(Autodesk.AECC.Interop.Survey.AeccSurveyFeatureType.aeccSurveyFeatureTypePoint).GetItems();
        for (int i = 0; i < alxml.Count; i++)
        {
            SurveyPointXPropertyInfo sprop = new SurveyPointXPropertyInfo();
            sprop.DisplayName = alxml.Item(i).DisplayName;
            sprop.XmlName = alxml.Item(i).XmlName;
            sprop.Type = 0;
            proplist.Add(sprop);
        }
		alxml = null;
        return proplist;
    }
    
    /// <summary>
    /// Type 1 marks these as user-defined. The definitions are read with the point feature type.
    /// </summary>
    public System.Collections.Generic.List<SurveyPointXPropertyInfo> getSvPtUserDefinedPropertyInfos()
    {
        System.Collections.Generic.List<SurveyPointXPropertyInfo> proplist = new System.Collections.Generic.List<SurveyPointXPropertyInfo>();

        AeccAx.Survey.IAeccSurveyUserDefinedXPropertyDefinitions aeccUserDef = this.pSvDb.GetUserDefinedXPropertyDefinitions(Autodesk.AECC.Interop.Survey.AeccSurveyFeatureType.aeccSurveyFeatureTypePoint);
        for (int i = 0; i < aeccUserDef.Count; i++)
        {
            SurveyPointXPropertyInfo sprop = new SurveyPointXPropertyInfo();
            sprop.DisplayName = aeccUserDef.Item(i).DisplayName;
            sprop.XmlName = aeccUserDef.Item(i).XmlName;
            sprop.Type = 1;
            proplist.Add(sprop);
        }
		aeccUserDef = null;
        return proplist;
    }

    public System.Collections.Generic.List<ProjectInfo.SurveyFigureXPropertyInfo> getFigureLandXmlProplNameInfos()
    {
        System.Collections.Generic.List<ProjectInfo.SurveyFigureXPropertyInfo> proplist = new System.Collections.Generic.List<ProjectInfo.SurveyFigureXPropertyInfo>();

        // Figure version of getSvPtLandXmlPropertyInfos, built into the ProjectInfo figure info
        // type with Type 0.
        AeccAx.Survey.IAeccSurveyLandXMLXPropertyDefinitions alxml = this.pSvDb.GetLandXMLXPropertyDefinitionsRoot(Autodesk.AECC.Interop.Survey.AeccSurveyFeatureType.aeccSurveyFeatureTypeFigure).GetItems();
        for (int i = 0; i < alxml.Count; i++)
        {
            ProjectInfo.SurveyFigureXPropertyInfo sprop = new ProjectInfo.SurveyFigureXPropertyInfo();
            sprop.DisplayName = alxml.Item(i).DisplayName;
            sprop.XmlName = alxml.Item(i).XmlName;
            sprop.Type = 0;
            proplist.Add(sprop);
        }
        alxml = null;
        return proplist;
    }

    public string[] getFigureLandXmlPropDisplayNames()
    {
        // Display names in the same order as getFigureLandXmlPropXmlNames, so both arrays pair up
        // by index.
        AeccAx.Survey.IAeccSurveyLandXMLXPropertyDefinitions alxml = this.pSvDb.GetLandXMLXPropertyDefinitionsRoot(Autodesk.AECC.Interop.Survey.AeccSurveyFeatureType.aeccSurveyFeatureTypeFigure).GetItems();
        string[] sList = new string[alxml.Count];
        for (int i = 0; i < alxml.Count; i++)
        {
            sList[i] = alxml.Item(i).DisplayName;
        }
		alxml = null;
        return sList;
    }
	
    public string[] getFigureUserDefinedPropXmlNames()
    {
        // XML names of user-defined figure property definitions, in collection order.
        AeccAx.Survey.IAeccSurveyUserDefinedXPropertyDefinitions aeccUserDef = this.pSvDb.GetUserDefinedXPropertyDefinitions(Autodesk.AECC.Interop.Survey.AeccSurveyFeatureType.aeccSurveyFeatureTypeFigure);
        string[] sList = new string[aeccUserDef.Count];
        for (int i = 0; i < aeccUserDef.Count; i++)
        {
            sList[i] = aeccUserDef.Item(i).XmlName;
        }
		aeccUserDef = null;
        return sList;
    }

    public System.Collections.Generic.List<string> getFigureUserDefinedPropXmlNamesList()
    {
        AeccAx.Survey.IAeccSurveyUserDefinedXPropertyDefinitions aeccUserDef = this.pSvDb.GetUserDefinedXPropertyDefinitions(Autodesk.AECC.Interop.Survey.AeccSurveyFeatureType.aeccSurveyFeatureTypeFigure);
        System.Collections.Generic.List<string> sList = new System.Collections.Generic.List<string>();
        for (int i = 0; i < aeccUserDef.Count; i++)
        {
            sList.Add(aeccUserDef.Item(i).XmlName);
        }
		aeccUserDef = null;
        return sList;
    }
   
    public System.Collections.Generic.List<string> getFigureUserDefinedPropNames()
    {
        // Same display-name-or-XML-name rule as getFigureLandXmlProplNames, for user-defined
        // figure properties.
        AeccAx.Survey.IAeccSurveyUserDefinedXPropertyDefinitions aeccUserDef = this.pSvDb.GetUserDefinedXPropertyDefinitions(Autodesk.AECC.Interop.Survey.AeccSurveyFeatureType.aeccSurveyFeatureTypeFigure);
        System.Collections.Generic.List<string> sList = new System.Collections.Generic.List<string>();
        for (int i = 0; i < aeccUserDef.Count; i++)
        {
			string sName = string.Empty;
			sName = aeccUserDef.Item(i).DisplayName;
			if (sName != string.Empty)
			{
				sList.Add(sName);
			} 
			else
			{
				sList.Add(aeccUserDef.Item(i).XmlName);
			}
        }
		aeccUserDef = null;
        return sList;
    }
    
    public System.Collections.Generic.List<ProjectInfo.SurveyFigureXPropertyInfo> getFigureUserDefinedPropNameInfos()
    {
        System.Collections.Generic.List<ProjectInfo.SurveyFigureXPropertyInfo> proplist = new System.Collections.Generic.List<ProjectInfo.SurveyFigureXPropertyInfo>();

        // User-defined figure definitions with Type 1, matching the Type 1 used for user-defined
        // point definitions.
        AeccAx.Survey.IAeccSurveyUserDefinedXPropertyDefinitions aeccUserDef = this.pSvDb.GetUserDefinedXPropertyDefinitions(Autodesk.AECC.Interop.Survey.AeccSurveyFeatureType.aeccSurveyFeatureTypeFigure);
        for (int i = 0; i < aeccUserDef.Count; i++)
        {
            ProjectInfo.SurveyFigureXPropertyInfo sprop = new ProjectInfo.SurveyFigureXPropertyInfo();
            sprop.DisplayName = aeccUserDef.Item(i).DisplayName;
            sprop.XmlName = aeccUserDef.Item(i).XmlName;
            sprop.Type = 1;
            proplist.Add(sprop);
        }
        aeccUserDef = null;
        return proplist;
    }

    public string[] getFigureUserDefinedPropDisplayNames()
    {
        // Display names in the same order as getFigureUserDefinedPropXmlNames, so both arrays pair
        // up by index.
        AeccAx.Survey.IAeccSurveyUserDefinedXPropertyDefinitions aeccUserDef = this.pSvDb.GetUserDefinedXPropertyDefinitions(Autodesk.AECC.Interop.Survey.AeccSurveyFeatureType.aeccSurveyFeatureTypeFigure);
        string[] sList = new string[aeccUserDef.Count];
        for (int i = 0; i < aeccUserDef.Count; i++)
        {
            sList[i] = aeccUserDef.Item(i).DisplayName;
        }
		aeccUserDef = null;
        return sList;
    }

	public string[] getSvPtLandXMLPropXMLNames()
    {
        // XML names of the LandXML point property definitions, in collection order.
        AeccAx.Survey.IAeccSurveyLandXMLXPropertyDefinitions alxml = this.pSvDb.GetLandXMLXPropertyDefinitionsRoot(Autodesk.AECC.Interop.Survey.AeccSurveyFeatureType.aeccSurveyFeatureTypePoint).GetItems();
        string[] sList = new string[alxml.Count];
        for (int i = 0; i < alxml.Count; i++)
        {
            sList[i] = alxml.Item(i).XmlName;
        }
		alxml = null;
        return sList;
    }

    public string[] getSvPtUserDefinedPropXMLNames()
    {
        // XML names of user-defined point property definitions, in collection order.
        AeccAx.Survey.IAeccSurveyUserDefinedXPropertyDefinitions aeccUserDef = this.pSvDb.GetUserDefinedXPropertyDefinitions(Autodesk.AECC.Interop.Survey.AeccSurveyFeatureType.aeccSurveyFeatureTypePoint);
        string[] sList = new string[aeccUserDef.Count];
        for (int i = 0; i < aeccUserDef.Count; i++)
        {
            sList[i] = aeccUserDef.Item(i).XmlName;
        }
		aeccUserDef = null;
        return sList;
    }

        /*	Get the property type from the LandXML property schema instead of from a general UDP - these are different and must be investigated independently */

    public uint getFiguretLandXMLPropType(string sXMLName)
    {
        // Returns the definition's type code as uint, looking the item up by XML name. A
        // string-list definition with a non-empty StringArray is reported as uint.MaxValue, a
        // value outside the enum that callers can test for.
        AeccAx.Survey.IAeccSurveyLandXMLXPropertyDefinitions alxml = this.pSvDb.GetLandXMLXPropertyDefinitionsRoot(Autodesk.AECC.Interop.Survey.AeccSurveyFeatureType.aeccSurveyFeatureTypeFigure).GetItems();
        uint iType = (uint)alxml.Item(sXMLName).Type;
        if (iType == (uint)AeccAx.Survey.AeccSurveyXPropertyType.aeccSurveyXPropertyTypeStringList)
        {
            if (alxml.Item(sXMLName).StringArray.Length != 0)
            {
                //value does not have to be from the list
                iType = uint.MaxValue;
            }
        }
		alxml = null;
        return iType;
    }

    public uint getSvPtLandXMLPropType(string sXMLName)
    {
        // Point version of getFiguretLandXMLPropType with the same uint.MaxValue rule.
        AeccAx.Survey.IAeccSurveyLandXMLXPropertyDefinitions alxml = this.pSvDb.GetLandXMLXPropertyDefinitionsRoot(Autodesk.AECC.Interop.Survey.AeccSurveyFeatureType.aeccSurveyFeatureTypePoint).GetItems();
        uint iType = (uint)alxml.Item(sXMLName).Type;
        if (iType == (uint)AeccAx.Survey.AeccSurveyXPropertyType.aeccSurveyXPropertyTypeStringList)
        {
            if (alxml.Item(sXMLName).StringArray.Length != 0)
            {
                //value does not have to be from the list
                iType = uint.MaxValue;
            }
        }
		alxml = null;
        return iType;
    }

    public uint getFigureUserDefinedPropType(string sXMLName)
    {
        // Same rule, applied to user-defined figure property definitions.
        AeccAx.Survey.IAeccSurveyUserDefinedXPropertyDefinitions alxml = this.pSvDb.GetUserDefinedXPropertyDefinitions(Autodesk.AECC.Interop.Survey.AeccSurveyFeatureType.aeccSurveyFeatureTypeFigure);
        uint iType = (uint)alxml.Item(sXMLName).Type;
        if (iType == (uint)AeccAx.Survey.AeccSurveyXPropertyType.aeccSurveyXPropertyTypeStringList)
        {
            if (alxml.Item(sXMLName).StringArray.Length != 0)
            {
                //value does not have to be from the list
                iType = uint.MaxValue;
            }
        }
		alxml = null;
        return iType;
    }

    public uint getSvPtUserDefinedPropType(string sXMLName)
    {
        // Same rule, applied to user-defined point property definitions.
        AeccAx.Survey.IAeccSurveyUserDefinedXPropertyDefinitions alxml = this.pSvDb.GetUserDefinedXPropertyDefinitions(Autodesk.AECC.Interop.Survey.AeccSurveyFeatureType.aeccSurveyFeatureTypePoint);
        uint iType = (uint)alxml.Item(sXMLName).Type;
        if (iType == (uint)AeccAx.Survey.AeccSurveyXPropertyType.aeccSurveyXPropertyTypeStringList)
        {
            if (alxml.Item(sXMLName).StringArray.Length != 0)
            {
                //value does not have to be from the list
                iType = uint.MaxValue;
            }
        }
		alxml = null;
        return iType;
    }
	
	#endregion
	
	
	#region Parcels
	
    public int getTotalParcelCount()
    {
        int iParcels = 0;
        try
        {
            // Adds up parcel counts over all sites of the active Civil database. Errors are
            // swallowed, and the count reached so far is returned, 0 when the database cannot be
            // read.
            AeccAx.Land.IAeccDatabase Db = (AeccAx.Land.IAeccDatabase)((Autodesk.AutoCAD.Interop.IAcadDocument)pAeccApp.ActiveDocument).Database;

            AeccAx.Land.IAeccSites aeccSites = null;
            //Sites
            AeccAx.Land.IAeccSite aeccSite = null;

            aeccSites = Db.Sites;
            //Loop through Sites
            for (int iSite = 0; iSite < aeccSites.Count; iSite++)
            {
                aeccSite = aeccSites.Item(iSite);
                iParcels += aeccSite.Parcels.Count;
            }

        }
        catch
        {
        }
        return iParcels;
    }

    public string getParcelAreaSuffix()
    {
        string strUnits = "";
        try
        {
            // Maps the parcel area unit to a short suffix. Square miles and unlisted units both
            // give an empty string, and errors are shown and also give an empty string.
            switch (this.pAeccDb.Settings.ParcelSettings.AmbientSettings.AreaSettings.Unit.Value)
            {
                case AeccAx.Land.AeccAreaUnitType.aeccAreaUnitAcreUs:
                    strUnits = "acres";
                    break;
                case AeccAx.Land.AeccAreaUnitType.aeccAreaUnitHectare:
                    strUnits = "hectares";
                    break;
                case AeccAx.Land.AeccAreaUnitType.aeccAreaUnitSquareFoot:
                    strUnits = "sq.ft.";
                    break;
                case AeccAx.Land.AeccAreaUnitType.aeccAreaUnitSquareKilometer:
                    strUnits = "sq.km";
                    break;
                case AeccAx.Land.AeccAreaUnitType.aeccAreaUnitSquareMeter:
                    strUnits = "sq.m";
                    break;
                case AeccAx.Land.AeccAreaUnitType.aeccAreaUnitSquareMile:
                    strUnits = "";
                    break;
                case AeccAx.Land.AeccAreaUnitType.aeccAreaUnitSquareYard:
                    strUnits = "sq.yd";
                    break;
            }
        }
        catch(System.Exception ex)
        {
            MessageBox.Show(ex.ToString());
        }
        return strUnits;
    }

    public string getParcelDistanceSuffix()
    {
        string strUnits = "";
        try
        {
            // Maps the parcel distance unit to a short suffix; an unlisted unit or an error gives
            // an empty string.
            switch (this.pAeccDb.Settings.ParcelSettings.AmbientSettings.DistanceSettings.Unit.Value)
            {
                case AeccAx.Land.AeccDistanceUnitType.aeccDistanceUnitCentimeter:
                    strUnits = "cm";
                    break;
                case AeccAx.Land.AeccDistanceUnitType.aeccDistanceUnitDecimeter:
                    strUnits = "dm";
                    break;
                case AeccAx.Land.AeccDistanceUnitType.aeccDistanceUnitFoot:
                    strUnits = "ft";
                    break;
                case AeccAx.Land.AeccDistanceUnitType.aeccDistanceUnitInch:
                    strUnits = "in";
                    break;
                case AeccAx.Land.AeccDistanceUnitType.aeccDistanceUnitKilometer:
                    strUnits = "km";
                    break;
                case AeccAx.Land.AeccDistanceUnitType.aeccDistanceUnitMeter:
                    strUnits = "m";
                    break;
                case AeccAx.Land.AeccDistanceUnitType.aeccDistanceUnitMile:
                    strUnits = "mi";
                    break;
                case AeccAx.Land.AeccDistanceUnitType.aeccDistanceUnitMillimeter:
                    strUnits = "mm";
                    break;
                case AeccAx.Land.AeccDistanceUnitType.aeccDistanceUnitYard:
                    strUnits = "yd";
                    break;
            }
        }
        catch (System.Exception ex)
        {
            MessageBox.Show(ex.ToString());
        }
        return strUnits;
    }

    public void getParcelUserDefinedProperties(ref System.Collections.Generic.List<xParcelInfo> parcelInfos)
    {

        try
        {
            //Parcel
            AeccAx.Land.IAeccUserDefinedPropertyClassification aeccParUDPClass = null;
            AeccAx.Land.IAeccUserDefinedProperties aeccParUDP = null;

            AeccAx.Land.IAeccSites aeccSites = null;
            AeccAx.Land.IAeccSite aeccSite = null;
            AeccAx.Land.IAeccParcels aeccParcels = null;
            AeccAx.Land.IAeccParcel aeccParcel = null;
            AeccAx.Land.IAeccUserDefinedProperty aeccParUDP2 = null;

            // Replaces parcelInfos with a new list holding one entry per parcel of every site.
            // Each field is read in its own try, so a failing field keeps whatever xParcelInfo
            // gave it while the others still fill. Each classification is applied to the site's
            // parcels with the ApplyAll option before its properties are read, which changes the
            // drawing: afterwards the parcels carry the last classification. An error outside the
            // inner tries ends the method silently.
            string strPropValue = "";
            string strPropName = "";
            string strClassName = "";
            string strDesc = "";
            string strUnits = "";

            //xParcel info
            xParcelInfo thisxParInfo = new xParcelInfo();

            //Get the total parcel count
            getTotalParcelCount();

            //Figure out where to place information
            parcelInfos = new System.Collections.Generic.List<xParcelInfo>();

            // round number
            int iRoundArea = this.pAeccDb.Settings.ParcelSettings.AmbientSettings.AreaSettings.Precision.Value;
            // Area and perimeter below are rounded to these drawing precisions.
            int iRoundDist = this.pAeccDb.Settings.ParcelSettings.AmbientSettings.DistanceSettings.Precision.Value;

            int iParcelCounter = 0;

            int iCount = this.pAeccDb.ParcelUserDefinedPropertyClassifications.Count;
            //Sites collection            

            aeccSites = this.pAeccDb.Sites;

            //Loop through Sites
            for (int iSites = 0; iSites < aeccSites.Count; iSites++)
            {
                aeccSite = aeccSites.Item(iSites);

                aeccParcels = aeccSite.Parcels;

                //Loop through Parcels
                for (int iPar = 0; iPar < aeccParcels.Count; iPar++)
                {
                    //xParcel info
                    thisxParInfo = new xParcelInfo();
                    //Get the parcel
                    aeccParcel = aeccParcels.Item(iPar);

                    //Area
                    try
                    {                        
                        // Math.Round with a digit count, then concatenation with an empty string,
                        // turns the number into text in the current culture; an area of 1234.5678
                        // with precision 2 gives 1234.57.
                        thisxParInfo.Properties.Area = System.Math.Round(aeccParcel.Statistics.Area, iRoundArea) + "";                        
                    }
                    catch (System.Exception)
                    {
                    }

                    //Area Label Style
                    try
                    {
                        thisxParInfo.Properties.AreaLabelStyle = aeccParcel.AreaLabelStyle.Name;
                    }
                    catch (System.Exception)
                    {
                    }

                    //Description
                    try
                    {
                        thisxParInfo.Properties.Description = aeccParcel.Description;
                    }
                    catch (System.Exception)
                    {
                    }

                    //Name
                    try
                    {
                        thisxParInfo.Properties.Name = aeccParcel.Name;
                    }
                    catch (System.Exception)
                    {
                    }

                    //Number
                    try
                    {
                        thisxParInfo.Properties.Number = aeccParcel.Number.ToString();
                    }
                    catch (System.Exception)
                    {
                    }

                    //Perimeter
                    try
                    {
                        thisxParInfo.Properties.Perimeter = System.Math.Round(aeccParcel.Statistics.Perimeter, iRoundDist) + "";
                    }
                    catch (System.Exception)
                    {
                    }

                    //Style
                    try
                    {
                        thisxParInfo.Properties.Style = (string)aeccParcel.StyleName;
                    }
                    catch (System.Exception)
                    {
                    }
                    
                    //Site
                    try
                    {
                        thisxParInfo.Properties.Site = aeccSite.Name;
                    }
                    catch (System.Exception)
                    {
                    }

                    //Get user defined properties

                    //Loop through the class of user defined properties
                    for (int iClass = 0; iClass < iCount; iClass++)
                    {
                        //Get the class
                        strClassName = "";
                        //Get the parcel's classification
                        aeccParUDPClass = this.pAeccDb.ParcelUserDefinedPropertyClassifications.Item(iClass);

                        //Get the conatined properties
                        aeccParUDP = aeccParUDPClass.UserDefinedProperties;

                        //Set parcels to given classification
                        aeccParcels.Properties.SetUserDefinedPropertyClassification(AeccAx.Land.AeccUDPClassificationApplyWay.aeccUDPClassificationApplyAll, aeccParUDPClass);

                        //Loop through Parcel's Properties
                        for (int iProp = 0; iProp < aeccParUDP.Count; iProp++)
                        {
                            //Get the property
                            aeccParUDP2 = aeccParUDP.Item(iProp);

                            // Values carry over between iterations: if a read fails, strPropName,
                            // strDesc and strUnits keep the previous property's text, while
                            // strPropValue is reset to empty first and strClassName is reset for
                            // each classification.
                            try
                            {
                                strClassName = aeccParUDPClass.Name;
                            }
                            catch (System.Exception)
                            {
                            }

                            try
                            {
                                strPropName = aeccParUDP2.Name;
                            }
                            catch (System.Exception)
                            {
                            }

                            strPropValue = "";
                            try
                            {
                                // Any failure here, including a null value whose ToString throws,
                                // leaves the value empty.
                                strPropValue = aeccParcel.GetUserDefinedPropertyValue(aeccParUDP2).ToString();
                            }
                            catch (System.Exception)
                            {
                            }

                            try
                            {
                                strDesc = aeccParUDP2.Description;
                            }
                            catch (System.Exception)
                            {
                            }

                            try
                            {
                                // The text of the property's field type enum is stored in the
                                // units slot.
                                strUnits = aeccParUDP2.PropertyFieldType.ToString();
                            }
                            catch (System.Exception)
                            {
                            }

                            // One entry per property per classification is passed to setUDP in the
                            // order class, name, units, value, description.
                            thisxParInfo.setUDP(strClassName, strPropName, strUnits, strPropValue, strDesc);
                        }//end property for
                    }//end classification for

                    parcelInfos.Add(thisxParInfo);
                    iParcelCounter++;
                }//end parcel for
            }//end site for            
        }//end big try
        catch
        {
        }
    }//end public void getParcelUserDefinedProperties(ref System.Collections.Generic.List<xParcelInfo> parcelInfos)

    public void setParcelUserDefinedProperties(ref System.Collections.Generic.List<xParcelInfo> parcelInfos)
    {
        try
        {
            // Writes each entry back to the parcel whose site and parcel names both match exactly,
            // scanning every site and parcel for every entry. An empty list returns before any
            // drawing access. Any error outside the per-value try ends the whole method silently.
            if (parcelInfos.Count == 0)
            {
                //Do nothing - don't even bother
                return;
            }
           
            //xParcel info
            xParcelInfo thisxParInfo = new xParcelInfo();

            //Count the number of parcel user defined properties/classes
            int iCount = this.pAeccDb.ParcelUserDefinedPropertyClassifications.Count;
                      
            //Loop through all the parcel properties
            for (int iParcelCounter = 0; iParcelCounter < parcelInfos.Count; iParcelCounter++)
            {
                thisxParInfo = parcelInfos[iParcelCounter];

                AeccAx.Land.IAeccSites aeccSites = this.pAeccDb.Sites;

                //Loop through Sites
                for (int i = 0; i < aeccSites.Count; i++)
                {
                    AeccAx.Land.IAeccSite aeccSite = aeccSites.Item(i);
                    AeccAx.Land.IAeccParcels aeccParcels = aeccSite.Parcels;
                    
                    //loop through all of the parcels inside
                    for (int ii = 0; ii < aeccParcels.Count; ii++)
                    {
                        AeccAx.Land.IAeccParcel aeccParcel = aeccParcels.Item(ii);
                        
                        if(aeccSite.Name== thisxParInfo.Properties.Site &&
						    aeccParcel.Name == thisxParInfo.Properties.Name)
                        {
							// The area label style is set only when the entry holds a non-blank
							// name; description and style are always written, even when empty.
							if (!string.IsNullOrWhiteSpace(thisxParInfo.Properties.AreaLabelStyle))
							{
                                // The style is looked up by name in the area label style
                                // collection.
                                aeccParcel.AreaLabelStyle = this.pAeccDb.ParcelLabelStyles.AreaLabelStyles[thisxParInfo.Properties.AreaLabelStyle];
                            }
                            aeccParcel.Description = thisxParInfo.Properties.Description;
							aeccParcel.set_Style(thisxParInfo.Properties.Style);

                            //Set the user defined properties
                            //Loop through the class of user defined properties
                            for (int iClass = 0; iClass < iCount; iClass++)
                            {
                                AeccAx.Land.IAeccUserDefinedPropertyClassification aeccClass = this.pAeccDb.ParcelUserDefinedPropertyClassifications.Item(iClass);
                                
                                AeccAx.Land.IAeccUserDefinedProperties aeccUdp = aeccClass.UserDefinedProperties;

                                // Each classification is applied with ApplyAll to the site's
                                // parcels before its values are set, as in
                                // getParcelUserDefinedProperties.
                                aeccParcels.Properties.SetUserDefinedPropertyClassification(AeccAx.Land.AeccUDPClassificationApplyWay.aeccUDPClassificationApplyAll, aeccClass);

                                for (int iUds = 0; iUds < aeccUdp.Count; iUds++)
                                {
                                    //Get the property
                                    AeccAx.Land.IAeccUserDefinedProperty aeccUdp2 = aeccUdp.Item(iUds);

                                    //Get an item that matches this property
                                    foreach (xUserDefinedProperty udp in thisxParInfo.getUDPs())
                                    {
                                        // Matching is by property name only, so a name shared by
                                        // properties of two classifications receives the same
                                        // value in both.
                                        if (udp.Name == aeccUdp2.Name)
                                        {
                                            try
                                            {
                                                aeccParcel.SetUserDefinedPropertyValue(aeccUdp2, udp.Value);
                                            }
                                            catch (System.Exception)
                                            {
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
        catch
        {
        }

    }
    public string[] getParcelStyleNames()
    {
        AeccAx.Land.IAeccParcelStyles aeccParcelStyles = this.pAeccDb.ParcelStyles;
        string[] varStyleNames = new string[aeccParcelStyles.Count];

        // Names by index in collection order.
        for (int i = 0; i < aeccParcelStyles.Count; i++)
        {
            varStyleNames[i] = aeccParcelStyles[i].Name;
        }
        return varStyleNames;
    }  
    public string[] getParcelAreaLabelStyleNames()
    {
        AeccAx.Land.IAeccLabelStyles aeccParcelLabelStyles = this.pAeccDb.ParcelLabelStyles.AreaLabelStyles;
        string[] varStyleNames = new string[aeccParcelLabelStyles.Count];

        // Area label style names by index in collection order, the names
        // setParcelUserDefinedProperties looks styles up by.
        for (int i = 0; i < aeccParcelLabelStyles.Count; i++)
        {
            varStyleNames[i] = aeccParcelLabelStyles[i].Name;
        }
        return varStyleNames;
    }
	
    public void TEST_getParcelSegmentLabels()
    {
        // For each parcel loop element whose label count differs from its sub-element count,
        // builds a two-vertex polyline for each line or curve sub-element and shows them all as
        // red transient graphics, then refreshes the screen. The polylines are never added to the
        // database, and the transaction from the using statement is disposed without a commit.
        using (AcApi.pTm.StartTransaction())
        try
        {
            //Sites
            AeccAx.Land.IAeccSites aeccSites = null;
            AeccAx.Land.IAeccParcels aeccParcels = null;
            AeccAx.Land.IAeccParcel aeccParcel = null;

            System.Collections.Generic.List<Autodesk.AutoCAD.DatabaseServices.Polyline> list = new System.Collections.Generic.List<Polyline>();

            //Get the total parcel count
            getTotalParcelCount();

            // round number
            int iRoundArea = this.pAeccDb.Settings.ParcelSettings.AmbientSettings.AreaSettings.Precision.Value;
            int iRoundDist = this.pAeccDb.Settings.ParcelSettings.AmbientSettings.DistanceSettings.Precision.Value;

            //Loop through Sites
            Autodesk.AutoCAD.DatabaseServices.Polyline pln = null;

            aeccSites = this.pAeccDb.Sites;
            for (int i = 0; i < aeccSites.Count; i++)
            {
                aeccParcels = aeccSites.Item(i).Parcels;

                //Loop through Parcels
                for (int ii = 0; ii < aeccParcels.Count; ii++)
                {
                    aeccParcel = aeccParcels.Item(ii);

                    //Loop through Loops
                    for (int iii = 0; iii < aeccParcel.ParcelLoops.Count; iii++)
                    {
                        AeccAx.Land.IAeccParcelLoop aeccParcelLoop = aeccParcel.ParcelLoops[iii];

                        //Loop through Loop elements
                        for (int iv = 0; iv < aeccParcelLoop.Count; iv++)
                        {
                            AeccAx.Land.IAeccParcelSegmentElement aeccParcelSegmentElement = aeccParcelLoop[iv];

                            AeccAx.Land.AeccParcelSegmentLabels segmentLabels = aeccParcelSegmentElement.ParcelSegment.SegmentLabels;

                            int iLoopIndex = aeccParcelLoop.Count;

                            int iAeccParcelSegmentCount = aeccParcelSegmentElement.ParcelSegment.Count;

                            // A mismatch between label count and sub-element count is what marks
                            // an element for display.
                            if (segmentLabels.Count != iAeccParcelSegmentCount)
                            {
                                for (int iTemp = 0; iTemp < aeccParcelSegmentElement.ParcelSegment.Count; iTemp++)
                                {
                                    AeccAx.Land.IAeccParcelSegmentLine _aeccParcelSegmentLine = null;
                                    AeccAx.Land.IAeccParcelSegmentCurve _aeccParcelSegmentArc = null;
                                    AeccAx.Land.IAeccParcelSegmentElement itemElem = aeccParcelSegmentElement.ParcelSegment.Item(iTemp);

                                    // Sub-elements that are neither lines nor curves are skipped.
                                    if (itemElem is AeccAx.Land.IAeccParcelSegmentLine)
                                    {
                                        _aeccParcelSegmentLine = (AeccAx.Land.IAeccParcelSegmentLine)itemElem;

                                        pln = new Polyline();
                                        pln.AddVertexAt(0, new Point2d(_aeccParcelSegmentLine.StartX, _aeccParcelSegmentLine.StartY), 0, 0, 0);
                                        pln.AddVertexAt(1, new Point2d(_aeccParcelSegmentLine.EndX, _aeccParcelSegmentLine.EndY), 0, 0, 0);
                                        list.Add(pln);

                                    }
                                    else if (itemElem is AeccAx.Land.IAeccParcelSegmentCurve)
                                    {
                                        _aeccParcelSegmentArc = (AeccAx.Land.IAeccParcelSegmentCurve)itemElem;

                                        pln = new Polyline();
                                        pln.AddVertexAt(0, new Point2d(_aeccParcelSegmentArc.StartX, _aeccParcelSegmentArc.StartY), 0, 0, 0);
                                        pln.AddVertexAt(1, new Point2d(_aeccParcelSegmentArc.EndX, _aeccParcelSegmentArc.EndY), _aeccParcelSegmentArc.Bulge, 0, 0);
                                        list.Add(pln);

                                    }
                                }
                            }
                        }
                    }
                }
            }

            for (int i = 0; i < list.Count; i++)
            {
                Autodesk.AutoCAD.DatabaseServices.Polyline line1 = list[i];
                AcApi.drawTransientGraphic(line1, SysColor.Red);
            }

            Autodesk.AutoCAD.ApplicationServices.Core.Application.UpdateScreen();
        }
        catch (System.Exception ex)
        {
            MessageBox.Show(ex.ToString());
        }
    }

    /* Check each parcel for missing labels */    
    public void checkForMissingParcelSegmentLabels(ref Dictionary<string, AeccAx.Land.IAeccParcelSegment> parcelSegments)
    {
        //Parcel parent
        AeccAx.Land.IAeccSites aeccSites = null;
        AeccAx.Land.IAeccSite aeccSite = null;
        //Parcel pieces
        AeccAx.Land.IAeccParcelSegments aeccParcelSegments = null;
        AeccAx.Land.IAeccParcelSegment aeccParcelSegment = null;
        AeccAx.Land.IAeccParcelSegmentLabels aeccSegmentLabels = null;

        // Adds to parcelSegments each site's parcel segment whose label count differs from the
        // segment count of any of its items, keyed by site name, a bar and the segment handle,
        // such as Site 1|1A3F. Entries already in the dictionary are kept. Errors are shown; the
        // transaction is disposed without a commit.
        using (AcApi.pTm.StartTransaction())
        {
            try
            {

                //Loop through Sites
                aeccSites = this.pAeccDb.Sites;
                //Loop through all the sites
                for (int i = 0; i < aeccSites.Count; i++)
                {
                    //Site
                    aeccSite = aeccSites.Item(i);

                    //Parcel segments collection
                    aeccParcelSegments = aeccSites.Item(i).ParcelSegments;

                    //Loop through all of the segments
                    for (int ii = 0; ii < aeccParcelSegments.Count; ii++)
                    {
                        //get the segment at index ii
                        aeccParcelSegment = aeccParcelSegments.Item(ii);

                        //get the segment labels
                        aeccSegmentLabels = aeccParcelSegment.SegmentLabels;

                        //loop through each of the segments
                        for (int iii = 0; iii < aeccParcelSegment.Count; iii++)
                        {
                            //The key is designed to have the site name in it as well as the parcel segment handle
                            string strCompKey = aeccSite.Name + "|" + aeccParcelSegment.Handle.ToString();

                            //get the value
                            int iAeccParcelSegmentCount = aeccParcelSegment.Item(iii).ParcelSegment.Count;

                            if (aeccSegmentLabels.Count != iAeccParcelSegmentCount)
                            {
                                // Dictionary.Add throws on a duplicate key, and one segment can
                                // mismatch for several items, so the key is checked first.
                                if (!parcelSegments.ContainsKey(strCompKey))
                                {
                                    parcelSegments.Add(strCompKey, aeccParcelSegment);
                                }
                            }
                        }
                    }
                }

                return;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
    }
	
	
	#endregion
}
