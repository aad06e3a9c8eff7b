/*
 * Keeps one named figure and the ordered list of command strings added to it. addCommand appends
 * to an ArrayList, and getCommands copies the list into a new array in insertion order, so
 * changing that array leaves the stored commands as they were.
 */
#nullable disable
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Colors;
using System.Xml.Serialization;

internal class FigureDef
{
    // The Name of the Figure
    private string m_sName;
    // Array list for the figure's commands
    private System.Collections.ArrayList m_sCmds;

    ////////////////////////////////////////////////////////////////////////////
    //  FigureDef Constructor
    ////////////////////////////////////////////////////////////////////////////
	public FigureDef()
	{
        m_sName = "";
        m_sCmds = new System.Collections.ArrayList();
    }

    ////////////////////////////////////////////////////////////////////////////
    //  FigureDef Methods
    ////////////////////////////////////////////////////////////////////////////
    public void setName(string sName)
    {
        m_sName = sName;
    }
    public string getName()
	{
        return m_sName;
	}
    public string pName
    {
        get { return getName(); }
        set { setName(value); }
    }
    public void addCommand(string sCmd)
    {
        // Null and duplicate strings are kept; each call adds one entry.
        m_sCmds.Add(sCmd);
    }
    public string[] getCommands()
    {
        string[] cmds = new string[m_sCmds.Count];
        m_sCmds.CopyTo(cmds);
        return cmds;
    }
}
