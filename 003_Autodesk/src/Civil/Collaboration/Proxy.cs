/*
 * Implements the collaboration library's IProxy callbacks. The waypoint callback forwards each
 * waypoint under a "CIV3D." prefix. The other callbacks map return codes to error info, list a
 * drawing's dependency files, name the JavaScript callbacks and the process, and downgrade
 * document opens, delegating most work to DataSharingUtils.
 */
using System.Collections.Generic;
using AeccCollaborationUtils;
using ACADApp = Autodesk.AutoCAD.ApplicationServices.Application;
using AcDataSharingUtilities = Autodesk.Civil.AeccUiMgd.DataSharingUtils;

namespace Autodesk.Civil.Collaboration
{
  public class Proxy : IProxy
  {
    public override void WayPointReached(AdpWaypoint wp)
    {
      try
      {
        // For example, a waypoint named "Save" is forwarded as "CIV3D.Save".
        var wpOfC3D = $"CIV3D.{wp.Name}";
        Civil.Internal.AdpWaypoint waypoint = new Civil.Internal.AdpWaypoint(wpOfC3D);
        // Attribute types are tested in the order string, bool, int; an attribute of any other
        // type is not copied.
        foreach (var attrName in wp.Attributes.Keys)
        {
          if (wp.isAttribute<string>(attrName))
          {
            waypoint.addAttribute(attrName, wp.getAttributeValue<string>(attrName), false);
          }
          else if (wp.isAttribute<bool>(attrName))
          {
            waypoint.addAttribute(attrName, wp.getAttributeValue<bool>(attrName));
          }
          else if (wp.isAttribute<int>(attrName))
          {
            waypoint.addAttribute(attrName, wp.getAttributeValue<int>(attrName));
          }
        }
        // Any failure while building or recording the waypoint is caught and ignored.
        waypoint.reached();
      }
      catch
      {
      }
    }

    public override ErrorInfo GetErrorInfo(ReturnCode errorCode)
    {
      ErrorInfo errorInfo = null;
      switch (errorCode)
      {
        // ReadOnly/Conflict Rename/BackupFileFailed error case
        case ReturnCode.pathWithoutWriteAccess:
        case ReturnCode.cannotMoveBakcupFiles:
        case ReturnCode.cannotDeleteBakcupFiles:
          errorInfo = AcDataSharingUtilities.GetErrorInfo(errorCode);
          // For these three codes the message text is cleared.
          errorInfo.Text = "";
          break;

        // Set current project failed error case
        case ReturnCode.setProjectFailed:
          errorInfo = AcDataSharingUtilities.GetErrorInfo(errorCode);
          break;

        // Every code other than the four listed returns null.
        default:
          break;
      }

      return errorInfo;
    }

    public override List<string> GetReferenceFiles(Autodesk.AutoCAD.DatabaseServices.Database db)
    {
      return AcDataSharingUtilities.GetDependencyFiles(db);
    }

    public override string GetJSCallbackFuncName(JSCallbackIndex index)
    {
      string[] names = new string[] {
        "c3d_homepage.homePageActivated",
        "c3d_homepage.loggedOut",
        "c3d_homepage.loggedIn"
      };
      // The enum value is used as an array index, so the order of the names must match
      // JSCallbackIndex; an index of 1 gives "c3d_homepage.loggedOut", and any value outside 0 to
      // 2 throws IndexOutOfRangeException.
      return names[(int)index];
    }

    public override void DowngradeDocOpen(Autodesk.AutoCAD.ApplicationServices.Document doc)
    {
      AcDataSharingUtilities.DowngradeDocOpen(doc);
    }

    public override string GetAltenateProcessName()
    {
      return "Civil3D";
    }
  }
}
