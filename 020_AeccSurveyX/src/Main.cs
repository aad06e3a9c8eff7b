/*
 * Registers AutoCAD commands that open the survey and parcel tools, either as palette sets or as
 * modal dialogs, and all of them share one static Civil3dApi. Each palette set is built on the
 * first run of its command and kept in a static field. Later runs only show it again if it was
 * hidden. The constructor sets up the shared Civil3dApi and the palette titles before any command
 * runs. Initialize starts a DocumentReactor, which saves the parcel palette's changes before the
 * active drawing changes, then refreshes that palette and resets the quick-labels palette
 * afterwards.
 */
using System;
using System.Windows.Forms;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using AeccSurveyX;
using AeccSurveyX.Properties;
using Autodesk.AutoCAD.Windows;
using System.Drawing;

using acaApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

/// <summary>
/// Fixed identifiers, one for each palette set the commands create, passed to the PaletteSet
/// constructor so AutoCAD gives each set a stable identity of its own.
/// </summary>
static class IID
{
    public static readonly Guid LSI = new Guid("{A070A5E7-0195-47B7-92CD-A71700B35600}");
    public static readonly Guid MPP = new Guid("{52763A2B-0161-4DD8-8D34-5186EDAB7872}");
    public static readonly Guid QLs = new Guid("{B45FBEF7-1B33-4CAC-B73F-9B07648E72EA}");
    public static readonly Guid DQC = new Guid("{CB47425D-C357-4398-B0D6-5C22C21942F4}");
    public static readonly Guid MSL = new Guid("{9F6E1C6E-420F-4C72-9838-6ADD4A9B6075}");
}

/**
 * <summary>
 * Auswertevorschrift welche Methoden einer DLL beim laden und entladen sowie mit Document-Aktionen 
 * aufgerufen werden sollen.
 * </summary>
 */
public class Main : Autodesk.AutoCAD.Runtime.IExtensionApplication
{
    /// <summary>
    /// Set only in Initialize, where the reactor subscribes to document events.
    /// </summary>
    private static DocumentReactor m_dr;
    /// <summary>
    /// Shared API object, passed by ref to palettes and forms; documentActivated replaces it while
    /// the parcel properties palette is visible.
    /// </summary>
    private static Civil3dApi m_c3d;
    /// <summary>
    /// Title strings read from resources in the constructor, used when the palette sets are first
    /// built.
    /// </summary>
    private String m_sPS_LSI;
    private String m_sPal_LSI;
    private String m_sPS_MPP;
    private String m_sPal_MPP;
    /// <summary>
    /// Palette sets and palettes stay null until their command first runs, and are then reused for
    /// the rest of the session.
    /// </summary>
    private static PaletteSet m_psLSI;
    private static PaletteSet m_psMPP;
    private static Pal_ManageParcelProps m_palMPP;
    private static Pal_EditLsiFile m_palLSI;
    private static PaletteSet m_psQLs;
    private static Pal_QuickLabels m_palQLs;
    private String m_sPal_QLs = String.Empty;
    private String m_sPS_QLs = String.Empty;
    private static PaletteSet m_psDQC;
    private static PaletteSet m_psMSL;
    
    public static PaletteSet psMPP
    {
        get { return m_psMPP; }
    }

    public static Pal_ManageParcelProps palMPP
    {
        get { return m_palMPP; }
    }

    public static PaletteSet psQL
    {
        get { return m_psQLs; }
    }

    public static Pal_QuickLabels palQL
    {
        get { return m_palQLs; }
    }

    /// <summary>
    /// Creates the shared Civil3dApi only if none exists yet, so a later Main instance reuses the
    /// existing one.
    /// </summary>
    public Main()
    {
        try
        {
            if (m_c3d == null)
            {
                m_c3d = new Civil3dApi();
            }
            
            m_sPS_LSI = Resources.STRING_EDIT_LEAST_SQUARES_INPUT_FILE;
            m_sPal_LSI = Resources.STRING_EDIT_LSI_FILE;
            m_sPS_MPP = Resources.STRING_MANAGE_PARCEL_PROPERTIES;
            m_sPal_MPP = Resources.STRING_PARCEL_PROPERTIES;
            m_sPS_QLs = Resources.QUICK_LABELS;
            m_sPal_QLs = Resources.Str_QuickLabels;
        }
        catch (Autodesk.AutoCAD.Runtime.Exception e)
        {
            MessageBox.Show(e.ToString());
        }
    }

    /// <summary>
    /// Gets the Civil3DApi instance
    /// </summary>
    public static Civil3dApi c3d
    {
        get { return m_c3d; }
        set { m_c3d = value; }
    }

    /// <summary>
    /// Any failure while creating the reactor is swallowed, so document switches then go untracked.
    /// </summary>
    public void Initialize()
    {
        try
        {
            m_dr = new DocumentReactor();
        }
        catch
        {
            // Do Nothing
        }
    }

    public void Terminate()
    {
    }

    [CommandMethod("AeccEditLsiFile")]
    public void cmd_EditLsiFile()
    {
        // A fresh local API object is used only for the open and read-only checks; the palette
        // itself gets the shared m_c3d.
        Civil3dApi Civ3D = new Civil3dApi();
        Form_Custom Frm_EditLsiFile = null;
        string sTitle = Resources.STRING_EDIT_LEAST_SQUARES_INPUT_FILE;

        bool bShowNonModalDlg = true;

        if (bShowNonModalDlg)
        {
            try
            {
                // The survey database must be open, and not read-only, before the palette is built
                // or shown again; otherwise only a message appears.
                if (!Civ3D.pIsSurveyDatabaseOpen)
                {
                    MessageBox.Show(Resources.STRING_SVDB_NOT_OPEN, sTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    if (!Civ3D.pIsSDBReadOnly) // Do nothing when SVDB is already opened in ReadOnly mode
				    {
                        if (m_psLSI == null)
                        {
                            m_psLSI = new PaletteSet(m_sPS_LSI, IID.LSI);
                            m_palLSI = new Pal_EditLsiFile(ref m_c3d);

                            m_psLSI.Style = PaletteSetStyles.ShowPropertiesMenu | PaletteSetStyles.ShowAutoHideButton | PaletteSetStyles.ShowCloseButton | PaletteSetStyles.NameEditable;
                            m_psLSI.Add(m_sPal_LSI, m_palLSI);
                            m_psLSI.Size = new System.Drawing.Size(800, 600);
                            m_psLSI.MinimumSize = new System.Drawing.Size(200, 200);

                            // The set stays hidden while docking is turned off and the palette is
                            // linked to its parent, then it is shown once.
                            m_psLSI.Visible = false;
                            m_psLSI.Dock = DockSides.None;
                            m_palLSI.setParent(ref m_psLSI);

                            m_psLSI.Visible = true;
                        }
                        else
                        {
                            // A set that already exists is only made visible again; its palette
                            // keeps its earlier content.
                            if (!m_psLSI.Visible)
                            {
                                m_psLSI.Visible = true;
                            }
                            // else do nothing...
                        }
                    }
                    else
                    {
                        MessageBox.Show(Resources.STRING_SVDB_IS_READONLY, sTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }
        else
        {
            try
            {
                if (!Civ3D.pIsSurveyDatabaseOpen)
                {
                    MessageBox.Show(Resources.STRING_SVDB_NOT_OPEN, sTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    Frm_EditLsiFile = new Form_Custom();
                    Frm_EditLsiFile.Controls.Add(new Pal_EditLsiFile(ref Civ3D) { Dock = DockStyle.Fill });
                    Frm_EditLsiFile.Text = sTitle;
                    
                    if (!Civ3D.pIsSDBReadOnly) // Do nothing when SVDB is already opened in ReadOnly mode
                    {
                        Frm_EditLsiFile.ShowDialog();
                    }
                    else
                    {
                        MessageBox.Show(Resources.STRING_SVDB_IS_READONLY, sTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }
    }

    /// <summary>
    /// Asks for an RW5 file, then for a target FBK path, then reads the RW5 data into a Network and
    /// writes it out as FBK.
    /// </summary>
    [CommandMethod("AeccConvertRW5ToFBK")]
    public void cmd_ConvertRW5ToFBK()
    {
        Network network = new Network();
        string sFile = "";
        string sFBKFile = "";
        var dlgOpen = new OpenFileDialog();
        var dlgSave = new SaveFileDialog();
        dlgOpen.Title = Resources.STRING_SELECT_RW5_FILE;
        dlgOpen.Filter = Resources.STRING_RW5_FILES_FILTER;

        dlgSave.Title = Resources.STRING_SAVE_FBK_FILE;
        dlgSave.Filter = Resources.STRING_FBK_FILES_FILTER;

        // Starts as Yes so the open dialog is always shown; a cancel there leaves rslt not OK,
        // which skips the save dialog and the conversion.
        DialogResult rslt = DialogResult.Yes;

        if (rslt == DialogResult.Yes)
            rslt = dlgOpen.ShowDialog();

        if (rslt == DialogResult.OK)
        {
            sFile = dlgOpen.FileName;
            // The suggested FBK name is the chosen file name up to its first dot, e.g.
            // "site.a.rw5" gives "site".
            sFBKFile = dlgOpen.SafeFileName.Split('.')[0];
        }

        dlgSave.OverwritePrompt = true;
        dlgSave.FileName = sFBKFile;
        if (rslt == DialogResult.OK)
            rslt = dlgSave.ShowDialog();

        if (rslt == DialogResult.OK)
        {
            // The network is filled by the reader before it is written, so this order must stay.
            RW5_Reader.readFile(sFile, ref network);
            network.writeFBKFile(dlgSave.FileName);
        }
    }

    /// <summary>
    /// Builds the parcel properties palette on first use; the DocumentReactor uses the same static
    /// set and palette.
    /// </summary>
    [CommandMethod("AeccManageParcelProperties")]
    public void cmd_ManageParcelProperties()
    {
        if (m_psMPP == null)
        {
            m_psMPP = new PaletteSet(m_sPS_MPP, IID.MPP);
            m_palMPP = new Pal_ManageParcelProps(ref m_c3d);

            m_psMPP.Style = PaletteSetStyles.ShowPropertiesMenu | PaletteSetStyles.ShowAutoHideButton | PaletteSetStyles.ShowCloseButton | PaletteSetStyles.NameEditable;
            m_psMPP.Add(m_sPal_MPP, m_palMPP);
            m_psMPP.Size = new System.Drawing.Size(800, 600);
            m_psMPP.MinimumSize = new System.Drawing.Size(200, 200);

            m_psMPP.Visible = false;
            m_psMPP.Dock = DockSides.None;
            m_palMPP.setParent(ref m_psMPP);

            m_psMPP.Visible = true;
        }
        else    // already existing...
        {
            // When the hidden set is shown again, pending changes are saved first, then the
            // palette reloads the current document's data.
            if (!m_psMPP.Visible)
            {
                m_psMPP.Visible = true;
                m_palMPP.saveChanges();
                m_palMPP.updateDocumentChanged();
            }
            // else already visible <-- nothing to do...
        }
    }

    [CommandMethod("AeccQuickLabels")]
    public void cmd_QuickLabels()
    {
        if (m_psQLs == null)
        {
            // The palette sizes its palette set itself (collapsed or expanded), so it is given the
            // set before it is added.
            m_psQLs = new PaletteSet(m_sPS_QLs, IID.QLs);
            // Unlike the other palettes, this one is built with the palette set rather than the
            // shared API object.
            m_palQLs = new Pal_QuickLabels(ref m_psQLs);

            m_psQLs.Style = PaletteSetStyles.ShowPropertiesMenu | PaletteSetStyles.ShowAutoHideButton | PaletteSetStyles.ShowCloseButton | PaletteSetStyles.NameEditable;
            m_psQLs.Add(m_sPal_QLs, m_palQLs);
            // No Size is set here, only a smaller minimum height than the other sets.
            m_psQLs.MinimumSize = new System.Drawing.Size(200, 170);

            m_psQLs.Visible = false;
            m_psQLs.Dock = DockSides.None;

            m_psQLs.Visible = true;
        }
        else if (!m_psQLs.Visible)
        {
            m_psQLs.Visible = true;
        }
    }

    /// <summary>
    /// Builds the DTM QA check palette once; the palette is not kept in a field, and nothing links
    /// it back to its set.
    /// </summary>
    [CommandMethod("AeccDtmQaCheck")]
    public void cmd_DtmQaCheck()
    {
        if (m_psDQC == null)
        {
            m_psDQC = new PaletteSet(Resources.STRING_DTM_QA_CHECK, IID.DQC);
            Pal_DtmQaCheck palDQC = new Pal_DtmQaCheck(ref m_c3d);

            m_psDQC.Style = PaletteSetStyles.ShowPropertiesMenu | PaletteSetStyles.ShowAutoHideButton | PaletteSetStyles.ShowCloseButton | PaletteSetStyles.NameEditable;
            m_psDQC.Add(Resources.STRING_DTM_QA_CHECK, palDQC);
            m_psDQC.Size = new System.Drawing.Size(800, 600);
            m_psDQC.MinimumSize = new System.Drawing.Size(200, 200);

            m_psDQC.Visible = false;
            m_psDQC.Dock = DockSides.None;

            m_psDQC.Visible = true;
        }
        else if (!m_psDQC.Visible)
        {
            m_psDQC.Visible = true;
        }
    }

    /// <summary>
    /// Builds the missing parcel segment labels check; its tab name comes from a different resource
    /// than the set title.
    /// </summary>
    [CommandMethod("AeccMissingParcelSegmentLabelsCheck")]
    public void cmd_MissingParcelSegmentLabelsCheck()
    {
        if (m_psMSL == null)
        {
            m_psMSL = new PaletteSet(Resources.STRING_MISSING_PARCEL_SEGMENT_LABELS_CHECK, IID.MSL);
            Pal_MissingParcelSegmentLabelsCheck palMSL = new Pal_MissingParcelSegmentLabelsCheck(ref m_c3d);

            m_psMSL.Style = PaletteSetStyles.ShowPropertiesMenu | PaletteSetStyles.ShowAutoHideButton | PaletteSetStyles.ShowCloseButton | PaletteSetStyles.NameEditable;
            // The palette is added and sized before setParent is called, and the set is shown only
            // after that, as with the other sets.
            m_psMSL.Add(Resources.STRING_SEGMENT_LABELS, palMSL);
            m_psMSL.Size = new System.Drawing.Size(800, 600);
            m_psMSL.MinimumSize = new System.Drawing.Size(200, 200);

            m_psMSL.Visible = false;
            m_psMSL.Dock = DockSides.None;
            palMSL.setParent(ref m_psMSL);

            m_psMSL.Visible = true;
        }
        else if (!m_psMSL.Visible)
        {
            m_psMSL.Visible = true;
        }
    }

    /// <summary>
    /// Modal form, disposed when it closes; any exception it throws is shown as a message instead
    /// of reaching AutoCAD.
    /// </summary>
    [CommandMethod("AeccTranslateNetwork")]
    public void cmd_TranslateNetwork()
    {
        try
        {
            using (Form_TranslateNetwork frm = new Form_TranslateNetwork(ref m_c3d))
            {
                frm.ShowDialog();
            }
        }
        catch (System.Exception e)
        {
            MessageBox.Show(e.ToString());
        }
    }

    /// <summary>
    /// Same modal pattern as cmd_TranslateNetwork, using the shared API object.
    /// </summary>
    [CommandMethod("AeccDefineTraverse")]
    public void cmd_DefineTraverse()
    {
        try
        {
            using (Form_DefineTraverse frm = new Form_DefineTraverse(ref m_c3d))
            {
                frm.ShowDialog();
            }
        }
        catch (System.Exception e)
        {
            MessageBox.Show(e.ToString());
        }
    }

    /// <summary>
    /// Same modal pattern, for figure offsets.
    /// </summary>
    [CommandMethod("AeccFigureOffsets")]
    public void cmd_FigureOffsets()
    {
        try
        {
            using (Form_FigureOffsets frm = new Form_FigureOffsets(ref m_c3d))
            {
                frm.ShowDialog();
            }
        }
        catch (System.Exception e)
        {
            MessageBox.Show(e.ToString());
        }
    }

    #region DocumentReactor
    /// <summary>
    /// Keeps the parcel and quick-labels palettes in step with the active drawing by handling
    /// AutoCAD's document switch events.
    /// </summary>
    public class DocumentReactor
    {
        /// <summary>
        /// Static, so all instances share it; it is the document last seen by either handler, and
        /// documentToBeActivated compares against it.
        /// </summary>
        private static Document m_docActive;

        /// <summary>
        /// Constructor
        /// </summary>
        public DocumentReactor()
        {
            // Both handlers are attached here, once for each reactor that is created.
            acaApp.DocumentManager.DocumentActivated += new Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventHandler(documentActivated);
            acaApp.DocumentManager.DocumentToBeActivated += new Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventHandler(documentToBeActivated);
        }

        /// <summary>
        /// React to the event that a document was activated.
        /// </summary>
        private void documentActivated(object sender, Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventArgs e)
        {
            // A null document means no drawing is open, and then nothing is updated.
            if (e.Document != null)
            {
                m_docActive = e.Document;

                // Only a visible parcel palette is refreshed; a hidden one catches up when
                // cmd_ManageParcelProperties shows it again.
                if (psMPP != null)
                    if (psMPP.Visible)
                    {
                        // A new Civil3dApi replaces the shared one, so later commands and palettes
                        // that read m_c3d work on the newly active document.
                        m_c3d = new Civil3dApi();
                        palMPP.updateDocumentChanged();
                    }

                // The quick-labels palette is reset on every activation, visible or not.
                if (psQL != null)
                {
                    palQL.SetDefaults();
                }
            }
            // else no document is opened -> do nothing...
        }
        /// <summary>
        /// React to the event that a document will be activated.
        /// </summary>
        private void documentToBeActivated(object sender, Autodesk.AutoCAD.ApplicationServices.DocumentCollectionEventArgs e)
        {
            // Runs before the switch; if the target document is already the recorded one, nothing
            // is saved.
            if (m_docActive != e.Document)
            {
                if (e.Document != null)
                {
                    m_docActive = e.Document;

                    if (psMPP != null)
                        if (psMPP.Visible)
                        {
                            // Pending parcel property edits are saved while the old document is
                            // still active, before documentActivated reloads the palette for the
                            // new one.
                            palMPP.saveChanges();
                        }
                }
            }
        }
    }
    #endregion
}
