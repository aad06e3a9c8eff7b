/*
 * Reads two survey preferences, the F2F definition folder and the current F2F definition name,
 * from the current user's AutoCAD profile in the registry. It then builds the definition file path
 * from them and pulls the inner XML of that file's kBegin, kEnd or kPointOnCurve element. Nothing
 * is cached: every property read calls getPreferences again, and each code property also reopens
 * and scans the whole file, so each result follows the registry and the file as they stand at that
 * call.
 */
#nullable disable
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Colors;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Win32;

public class Civil3dSurveyPreferences
{
    string m_sF2FDefinitionPath;
    string m_sCurrentF2FDefinition;
    public Civil3dSurveyPreferences()
    {
        m_sF2FDefinitionPath = "";
        m_sCurrentF2FDefinition = "";
    }
    void getPreferences()
    {
        const string kNotFound = "Not found!";
        const string kProfileKey = "HKEY_CURRENT_USER\\Software\\Autodesk\\AutoCAD\\R18.2\\ACAD-A000:409\\Profiles";

        //get the active profile
        string sActiveProfile = (string)Microsoft.Win32.Registry.GetValue(kProfileKey, "", kNotFound);

        // define Preferences key
        string sPREFKey = kProfileKey + '\\' + sActiveProfile +
                                    "\\Preferences\\AeccUiSurvey90";

        // get the f2f Definition Path and the Current F2F Definition.
        m_sF2FDefinitionPath = (string)Microsoft.Win32.Registry.GetValue(
                sPREFKey,
                "F2FDefinitionPath",
                kNotFound);
        m_sCurrentF2FDefinition = (string)Microsoft.Win32.Registry.GetValue(
                sPREFKey,
                "CurrentF2FDefinition",
                kNotFound);
    }
    public string getF2FDefintionPath()
    {
        getPreferences();
        return m_sF2FDefinitionPath;
    }
    public string pF2FDefintionPath
    {
        get{ return getF2FDefintionPath();}
    }
    public string getCurrentF2FDefinition()
    {
        getPreferences();
        return m_sCurrentF2FDefinition;
    }
    public string pCurrentF2FDefinition
    {
        get{ return getCurrentF2FDefinition();}
    }
    public string pCurrentF2FDefinitionFile
    {
        // The parts are joined with no separator, so the stored path must end in one: D:\Survey\
        // and Standard give D:\Survey\Standard.f2f_xdef. Each read runs getPreferences twice, once
        // per property.
        get{ return pF2FDefintionPath + pCurrentF2FDefinition + ".f2f_xdef";}
    }
    public string pF2f_Code_Begin
    {
        get {
            string sCode = "";
            XmlTextReader CurrentF2FReader =
                    new XmlTextReader(pCurrentF2FDefinitionFile);
            // With no resolver, DTDs and external entities named in the file are not fetched.
            CurrentF2FReader.XmlResolver = null;
            while (	CurrentF2FReader.Read()	)
            {
                if (CurrentF2FReader.NodeType == XmlNodeType.Element)
                {
                    if (CurrentF2FReader.Name == "kBegin")
                    {
                        // ReadInnerXml returns the element's content as markup text, nested tags
                        // included, and moves the reader past it. The loop goes on, so a later
                        // kBegin replaces an earlier one, and sCode stays empty when there is
                        // none.
                        sCode = CurrentF2FReader.ReadInnerXml();
                    }
                }
            }
            return sCode;
        }
    }
    public string pF2f_Code_End
    {
        get {
            string sCode = "";
            XmlTextReader CurrentF2FReader =
                    new XmlTextReader(pCurrentF2FDefinitionFile);
            CurrentF2FReader.XmlResolver = null;
            while (	CurrentF2FReader.Read()	)
            {
                if (CurrentF2FReader.NodeType == XmlNodeType.Element)
                {
                    if (CurrentF2FReader.Name == "kEnd")
                    {
                        // Same scan as pF2f_Code_Begin, keyed on kEnd.
                        sCode = CurrentF2FReader.ReadInnerXml();
                    }
                }
            }
            return sCode;
        }
    }
    public string pF2f_Code_PointOnCurve
    {
        get {
            string sCode = "";
            XmlTextReader CurrentF2FReader =
                    new XmlTextReader(pCurrentF2FDefinitionFile);
            CurrentF2FReader.XmlResolver = null;
            while (	CurrentF2FReader.Read()	)
            {
                if (CurrentF2FReader.NodeType == XmlNodeType.Element)
                {
                    if (CurrentF2FReader.Name == "kPointOnCurve")
                    {
                        sCode = CurrentF2FReader.ReadInnerXml();
                    }
                }
            }
            return sCode;
        }
    }
}
