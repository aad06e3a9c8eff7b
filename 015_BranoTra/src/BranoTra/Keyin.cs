/*
 * Adds a key-in that switches the active workset. The static Keyin entry passes its raw argument
 * text to the single loaded add-in, which reads quoted workspace and workset names and calls
 * SetWorkSet. SetWorkSet does nothing if the active workset already matches. Otherwise it searches
 * the workspaces for the pair, makes it active, writes it into the active design file and issues a
 * follow-up key-in.
 */
using System;

using Bentley.DgnPlatformNET;
using Bentley.MstnPlatformNET;
using Bentley.MstnPlatformNET.Internal;

namespace BranoTra
{
    /// <summary>
    /// Key-in entry point. It needs the add-in to be constructed first, because Instance() returns
    /// the field that the constructor sets.
    /// </summary>
    public sealed class Keyin
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        public static void CmdSetConnectWorkset(string unparsed)
        {
            BranoTra.Instance().CmdSetConnectWorkset(unparsed);
        }
    }

    [Bentley.MstnPlatformNET.AddIn(MdlTaskID = "BranoTra")]
    public sealed class BranoTra : Bentley.MstnPlatformNET.AddIn
    {
        #region MEMBERS

        static BranoTra s_SetConnectWorksetAddin;
        #endregion

        public BranoTra(System.IntPtr mdlDesc)
            : base(mdlDesc)
        {
            // Stores this object so the static key-in path can reach it; until this line runs,
            // Instance() returns null.
            s_SetConnectWorksetAddin = this;

            MessageCenter.Instance.ShowInfoMessage("AddIn BranoTra is loaded.", null, false);

        }

        #region AddIn implementation

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        protected override int Run(string[] commandLine)
        {
            // Nothing todo on start of DGN file.

            return 0;
        }

        #endregion

        // Static functions

        #region SetConnectWorkset Addin specific code
        internal static BranoTra Instance()
        {
            return s_SetConnectWorksetAddin;
        }
        internal void CmdSetConnectWorkset(string unparsed)
        {
            // Splitting on quotes keeps the space between quoted items as its own entry, since
            // RemoveEmptyEntries drops only empty strings. For example, "WS" "Set" gives WS, a
            // space and Set, so the names are at indexes 0 and 2. Quotes that touch, as in
            // "WS""Set", give only two entries, and no workset is set.
            char[] delimiters = { '"' };
            string[] args = unparsed.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);

            // Text after the second name adds a fourth entry and turns file logging on for this
            // and later calls, as "WS" "Set" log does; otherwise logging is turned off.
            Utils.IsWriteLog = (args.Length > 3);
            Utils.WriteLog("BranoTra SetConnectWorkset " + unparsed);

            if (args.Length >= 3)
            {
                SetWorkSet(args[0], args[2]); 
            }
        }
        public static void SetWorkSet(string workSpaceName, string workSetName)
        {
            Utils.WriteLog(string.Format("SetWorkSet Start. Input workSpaceName={0} workSetName={1} ", workSpaceName, workSetName));

            // The switch is skipped when both active names already match; with no active workset,
            // the search still runs.
            var workSet = WorkSpaceManager.ActiveWorkSet;
            if (workSet == null)
            {
                Utils.WriteLog(string.Format("BranoTra curWorksetName is null"));

            }
            else
            {
                //get the workset name
                string curWorksetName = workSet.Name;
                string curWorkspaceName = workSet.WorkSpaceName;
                Utils.WriteLog(string.Format("BranoTra curWorkspaceName={0} curWorksetName={1} ", curWorkspaceName, curWorksetName));

                if (workSpaceName == curWorkspaceName && curWorksetName == workSetName)
                {
                    Utils.WriteLog(string.Format("BranoTra set not needed - the same name"));

                    return;
                }
            }

            DgnWorkSpace foundWorkSpace = null;
            DgnWorkSet foundWorkSet = null;
            // Takes the first matching workset inside a workspace with the requested name. If such
            // a workspace lacks it, later workspaces with the same name are still checked.
            var workSpaces = WorkSpaceManager.FetchWorkSpaces();
            foreach (DgnWorkSpace workspace in workSpaces)
            {
                if (workspace.Name == workSpaceName)
                {
                    foundWorkSpace = workspace;
                    foreach (DgnWorkSet workset in foundWorkSpace.WorkSets)
                    {
                        if (workset.Name == workSetName)
                        {
                            foundWorkSet = workset;
                            break;
                        }
                    }

                    if (foundWorkSet != null)
                    {
                        break;
                    }
                }
            }

            if (foundWorkSet == null)
            {
                Utils.WriteLog("Failed to find a proper WorkSet");
                MessageCenter.Instance.ShowInfoMessage("Failed to find a proper WorkSet", null, false);

                return;
            }


            if (foundWorkSpace != null && foundWorkSet != null)
            {
                Utils.WriteLog(string.Format("BranoTra find and set the workspace={0} workset={1}", workSpaceName, workSetName));
                // The active workset is read back after it is set, and the file is written only if
                // that read returns a workset.
                WorkSpaceManager.ActiveWorkSet = foundWorkSet;
                workSet = WorkSpaceManager.ActiveWorkSet;

                if (workSet != null)
                {
                    //get the workset name
                    string curWorksetName = workSet.Name;
                    //get currentworkspace
                    string curWorkspaceName = workSet.WorkSpaceName;
                    Utils.WriteLog(string.Format("BranoTra get current active workspace={0} workset={1}", curWorkspaceName, curWorksetName));

                    //set model property
                    DgnFile dgnFile = Session.Instance.GetActiveDgnFile();

                    // Writes the found workset's info into the active design file before the
                    // filedesign key-in is issued.
                    foundWorkSet.WorkSetInfo.Write(dgnFile);

                    Session.Instance.Keyin("filedesign");
                    return;
                }

                else
                {
                    Utils.WriteLog("Error no active workset");

                }
            }
        }


        #endregion

    }

}
