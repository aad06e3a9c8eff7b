/*
 * Connects to the running AutoCAD and Civil 3D session and gathers the active drawing and the
 * current survey project into objects built on one shared XmlDocument. Construction runs
 * initialize, which makes sure a drawing is active and locks it. It then wraps any open survey
 * project in a SurveyDatabase loaded with figure property names and with figures from the current
 * drawing, and wraps the drawing in a Drawing object. Each read of CurrentSvDb runs initialize
 * again, rebuilding this state. openSvDb and closeCurrentSvDb switch the open survey project
 * through the survey document.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace ProjectInfo
{
    public class SurveyProjectInfo
    {
        // ===========================================
        //  P R I V A T E    V A R I A B L E S
        // ===========================================
        Autodesk.AECC.Interop.UiSurvey.IAeccSurveyDocument m_svDoc;
        /// <summary>
        /// This is null when no survey project was open at the last initialize.
        /// </summary>
        Autodesk.AECC.Interop.Survey.IAeccSurveyProject m_svCurProj;
        SurveyDatabase m_sdbCur;
        Civil3dApi m_c3d;
        DocumentCollection m_dm;
        Document m_docCur;
        Database m_dbCur;
        Drawing m_dwgCur;
        string m_sSvWorkingFolder = string.Empty;
        /// <summary>
        /// Its xmlDoc is the document in which the SurveyDatabase and Drawing built here create
        /// their elements.
        /// </summary>
        ProjectSummary m_ps = new ProjectSummary();
        List<SurveyDatabase> m_surveyDBs = new List<SurveyDatabase>();

        // ===========================================
        //  C O N S T R U C T O R S
        // ===========================================
        public SurveyProjectInfo()
        {
            initialize();
        }

        // ===========================================
        //  P U B L I C    M E T H O D S
        // ===========================================
        public void initialize()
        {
            // This is declared outside the try so that finally can release the lock even when a
            // later step throws.
            DocumentLock docLock = null;
            try
            {
                m_c3d = new Civil3dApi();
                System.Xml.XmlDocument xmlDoc = m_ps.xmlDoc;
                m_dm = Application.DocumentManager;
                //Check to see if there is a dwg drawing open
                if (m_dm.MdiActiveDocument == null)
                {
                    // This runs only when no document is active, and createNewDwg may still add
                    // nothing.
                    createNewDwg();
                }

                m_docCur = m_dm.MdiActiveDocument;
                m_dbCur = m_docCur.Database;
                // The lock is held while the drawing and survey data are read and released when
                // initialization ends.
                docLock = m_docCur.LockDocument();

                m_svDoc = m_c3d.pSvDoc;
                if (m_svDoc.CurrentProject != null)
                {
                    m_svCurProj = m_svDoc.CurrentProject;
                    // Passing the shared document ties this database's XML to m_ps.xmlDoc.
                    m_sdbCur = new SurveyDatabase(ref xmlDoc, m_svCurProj.Name, m_svCurProj.Path);
                    m_sdbCur.SvDoc = m_svDoc;
                    m_sdbCur.SvProj = m_svCurProj;
                    m_sdbCur.ProjectGUID = m_svCurProj.ProjectGUID;
                    m_sdbCur.Name = m_svCurProj.Name;
                    // The unit info and all figure property name lists are assigned before
                    // getSurveyFigureInfosInCurrentDwg runs last.
                    m_sdbCur.getUnitInfo();
                    m_sdbCur.FigureLandXml_XmlNames = m_c3d.getFigureLandXmlPropXmlNamesList();
                    m_sdbCur.FigureUdp_XmlNames = m_c3d.getFigureUserDefinedPropXmlNamesList();
                    m_sdbCur.FigureLandXmlPropNames = m_c3d.getFigureLandXmlProplNames();
                    m_sdbCur.FigureUdpPropNames = m_c3d.getFigureUserDefinedPropNames();
                    m_sdbCur.SvDbFigureLandXmlPropNames = m_c3d.getFigureLandXmlProplNameInfos();
                    m_sdbCur.SvDbFigureUdpPropNames = m_c3d.getFigureUserDefinedPropNameInfos();
                    m_sdbCur.getSurveyFigureInfosInCurrentDwg();

                }
                else
                {
                    // With no open project both fields are cleared, so CurrentSvDb returns null
                    // rather than a database from an earlier run.
                    m_svCurProj = null;
                    m_sdbCur = null;
                }
                // The Drawing is created whether or not a survey project is open, and it replaces
                // the previous one on each run.
                m_dwgCur = new Drawing(ref xmlDoc);
                m_dwgCur.getUnitInfo();
            }
            catch (Exception e)
            {
                // Failures are shown in a message box and not rethrown, so callers, including the
                // constructor, continue with whatever fields were set before the failure.
                MessageBox.Show(e.ToString());
            }
            finally
            {
                // docLock stays null if the failure happened before LockDocument.
                if (docLock != null)
                {
                    docLock.Dispose();
                }
            }
        }

        public void closeCurrentSvDb()
        {
            // A non-empty name means a current project exists; with none, nothing is closed.
            if (CurrentSvDbName != string.Empty)
            {
                m_c3d.pSvDoc.CurrentProject.Close();
            }
        }

        public void openSvDb(String sName)
        {
            closeCurrentSvDb();
            m_c3d.pSvDoc.Projects.FindItem(sName).Open();
        }


        private void createNewDwg()
        {
            // DWGTITLED is 0 when the drawing has not been saved under a name, and only then is a
            // new drawing added.
            object systemVariable = Application.GetSystemVariable("DWGTITLED");
            bool bUntitled = false;
            if (Convert.ToInt16(systemVariable) == 0)
            {
                bUntitled = true;
            }

            if (!bUntitled)
                return;

            IConfigurationSection userConfigurationSection = Application.UserConfigurationManager.OpenCurrentProfile();
            string sTemplateName = "";
            if (userConfigurationSection.ContainsSubsection("General"))
            {
                // This reads the profile's QNEW template setting; if the General subsection is
                // absent, the name stays empty.
                sTemplateName = userConfigurationSection.OpenSubsection("General").ReadProperty("QnewTemplate", "").ToString();
            }

            m_dm.Add(sTemplateName);
        }

        #region Properties

        public string SvWorkingFolder
        {
            get
            {
                try
                {
                    // On a read that finds m_svDoc null, the survey document is only fetched and
                    // the cached folder (initially empty) is returned; the working folder is
                    // queried only on later reads.
                    if (m_svDoc == null)
                    {
                        m_svDoc = m_c3d.pSvDoc;
                    }
                    else
                    {
                        m_sSvWorkingFolder = m_svDoc.Projects.GetWorkingFolder();
                    }
                }
                catch(Exception)
                {
                    // Any failure while reading the folder yields an empty string.
                    m_sSvWorkingFolder = string.Empty;
                }
                return m_sSvWorkingFolder;
            }
            set
            {
                // As in the getter, a call that finds m_svDoc null only fetches it, and the given
                // folder is not applied.
                if (m_svDoc == null)
                {
                    m_svDoc = m_c3d.pSvDoc;
                    return;
                }
                m_svDoc.Projects.SetWorkingFolder(value);
                m_sSvWorkingFolder = value;
            }
        }

        public SurveyDatabase CurrentSvDb
        {
            get
            {
                try
                {
                    // Every read re-runs initialize, so the result reflects the project open at
                    // that moment, or null if none is open.
                    this.initialize();
                }
                catch
                {
                }
                return m_sdbCur; 
            }
        }

        public Drawing CurrentDwg
        {
            get { 
                    // getUnitInfo is called again on each read, not only during initialize.
                    m_dwgCur.getUnitInfo();                    
                    return m_dwgCur; 
            }
        }

        public string CurrentSvDbName
        {
            get
            {
                string sName = string.Empty;
                // This queries the survey document directly instead of using the m_svCurProj
                // snapshot from the last initialize.
                if (m_c3d.pSvDoc.CurrentProject != null)
                {
                    sName = m_c3d.pSvDoc.CurrentProject.Name;
                }
                return sName;
            }
        }

        public string[] SurveyDatabaseNames
        {
            get
            {
                string[] items = m_c3d.pSvDatabaseNames;
                return items;
            }
        }
        #endregion
    }
}
