/*
 * Static accessors for Civil 3D's COM interop. Each getter builds a new land, survey or roadway
 * application object, initialises it with the running AutoCAD COM application and takes the active
 * document or database from it, so every property read repeats this setup. The land getters show
 * failures in a message box and return null. The survey and roadway document and database getters
 * return null without a message, while the survey and roadway application getters let exceptions
 * escape. InitCivil3D_COM_API checks that the land document and database can be reached, then
 * switches the resource and thread UI culture to the product's LCID.
 */
using System;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using Autodesk.AutoCAD.ApplicationServices;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using Autodesk.AutoCAD.Runtime;

using Autodesk.AECC.Interop.Land;
using Autodesk.AECC.Interop.UiLand;
using Autodesk.AECC.Interop.UiRoadway;
using Autodesk.AECC.Interop.UiSurvey;

using System.Runtime.InteropServices;
using Autodesk.AECC.Interop.Roadway;
using Autodesk.AECC.Interop.UiCorridor;
using Autodesk.AECC.Interop.Corridor;
using Autodesk.AECC.Interop.Survey;

public static class C3DCOM
{

    public static IAeccApplication AeccApp
    {
        get
        {
            try
            {
                // A new application object is created and initialised on each read. Callers that
                // need several values should keep the returned reference instead of reading the
                // property again.
                var aeccCivil3dApp = new AeccApplicationClass();
                // The managed AcadApplication is cast through object so the COM interop type can
                // be passed to Init.
                aeccCivil3dApp.Init((AcadApplication)(object)Autodesk.AutoCAD.ApplicationServices.Application.AcadApplication);
                return (IAeccApplication)aeccCivil3dApp;
                
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return null;
            }
        }
    }


    public static IAeccDocument AeccDoc
    {
        get
        {
            try
            {
                // If AeccApp failed and returned null, this throws NullReferenceException. It is
                // caught below, so one failure can show two message boxes.
                return (IAeccDocument)AeccApp.ActiveDocument;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return null;
            }
        }
    }

    public static Autodesk.AECC.Interop.Land.IAeccDatabase AeccDb
    {
        get
        {
            try
            { 
                // The active document is cast to IAcadDocument to reach its Database, which is
                // then treated as the Civil 3D land database.
                return (Autodesk.AECC.Interop.Land.IAeccDatabase)((IAcadDocument)(AeccApp.ActiveDocument)).Database;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return null;
            }
        }
    }


    public static IAeccSurveyApplication AeccSurveyApp
    {
        get
        {
            // The survey application is created by its class, as Civil3dApi.pSvApp does (creating
            // the COM class by its class id aborts the runtime under Mono).
            var aeccSurveyApp =  (IAeccSurveyApplication)new AeccSurveyApplication();
            aeccSurveyApp.Init((Autodesk.AutoCAD.Interop.AcadApplication)(object)Autodesk.AutoCAD.ApplicationServices.Application.AcadApplication);
            return aeccSurveyApp;
        }
    }


    public static IAeccSurveyDocument AeccSurveyDoc
    {
        get
        {
            try
            {
                // An exception from AeccSurveyApp itself also lands in this catch, so any failure
                // is reported only as null.
                return (IAeccSurveyDocument)(AeccSurveyDocument)AeccSurveyApp.ActiveDocument;
            }
            catch (System.Exception)
            {
                return null;
            }            
        }
    }


    public static Autodesk.AECC.Interop.Land.IAeccDatabase AeccSurveyDb
    {
        get
        {
            try
            {
                // Reads the Database of the survey application's active document and casts it to
                // AeccSurveyDatabase before exposing it as the land IAeccDatabase interface.
                return (Autodesk.AECC.Interop.Land.IAeccDatabase)(AeccSurveyDatabase)((IAcadDocument)(AeccSurveyApp.ActiveDocument)).Database;
            }
            catch (System.Exception)
            {
                return null;
            }
        }
    }


    public static IAeccRoadwayApplication AeccRoadApp
    {
        get
        {
            // Unlike AeccApp, this getter has no try/catch, so creation or Init errors reach the
            // caller, or the AeccRoadDb catch.
            var aeccRoadApp = new AeccRoadwayApplicationClass();
            aeccRoadApp.Init((AcadApplication)(object)Autodesk.AutoCAD.ApplicationServices.Application.AcadApplication);
            return (IAeccRoadwayApplication)aeccRoadApp;
        }
    }


    public static Autodesk.AECC.Interop.Land.IAeccDatabase AeccRoadDb
    {
        get
        {
            try
            {
                return (Autodesk.AECC.Interop.Land.IAeccDatabase)(AeccRoadwayDatabase)((IAcadDocument)AeccRoadApp.ActiveDocument).Database;
            }
            catch (System.Exception)
            {
                return null;
            }
        }
    }



    /// <summary>
    /// This function initialises the Civil 3D API and sets the UI culture to the product's language. Call this function once for proper usage and when you make changes to your document as well.
    /// </summary>
    public static bool InitCivil3D_COM_API()
    {
        bool initialisationSuccessfullCompleted = false;
        // The non-short-circuit | always evaluates both getters, so two land application objects
        // are created, and a failure can produce up to four message boxes.
        if (AeccDoc == null | AeccDb == null) {
            initialisationSuccessfullCompleted = false;
        } else {
            int intCurrentLCID = SystemObjects.DynamicLinker.ProductLcid;
            CultureInfo tempUICulture;

            //  Make current UI culture the culture specified in ProductLcid
            tempUICulture = new CultureInfo(intCurrentLCID, true);
            // Setting both the resource culture and the thread's UI culture makes localized
            // resource lookups on this thread use the product language.
            AeccSurveyX.Properties.Resources.Culture = tempUICulture;
            Thread.CurrentThread.CurrentUICulture = tempUICulture;

            initialisationSuccessfullCompleted = true;
        }
        return initialisationSuccessfullCompleted;
    }

}
