/*
 * Connects the plug-in to the host application's load and unload cycle and reacts to
 * cloud-collaboration and document events. Initialize hands a Proxy to CloudCollaboration and then
 * subscribes to connector errors, file lock changes, cloud file opens and document-manager events.
 * The two document-creation handlers share the static sDrawingOpenStartTime: the start handler
 * stores a time, and the completion handler uses it to time the open and record a usage waypoint.
 * Lock-state changes update CloudDrawingMap and may show a warning dialog or raise
 * FileLockNotifier events. Terminate shuts down CloudCollaboration and detaches the three
 * document-manager handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Windows;
using Autodesk.Civil.AeccUiMgd;
using Autodesk.Civil.Internal;
using AeccCollaborationInterop;
using Autodesk.AutoCAD.ApplicationServices;
using AeccDesktopConnectorInterop;
using ACADApp = Autodesk.AutoCAD.ApplicationServices.Application;

namespace Autodesk.Civil.Collaboration
{
  /// <summary>
  /// The host calls Initialize when this extension loads and Terminate when it unloads.
  /// </summary>
  public class ExtensionApplication : IExtensionApplication
  {
    public void Initialize()
    {
      CloudCollaboration.Initialize(new Proxy());
      EventNotifier.Instance.DesktopConnectorError += Collaboration_DesktopConnectorError;
      EventNotifier.Instance.FileLockStateChanged += Collaboration_FileLockStateChanged;
      EventNotifier.Instance.CloudFileOpen += Collaboration_CloudFileOpen;
      ACADApp.DocumentManager.DocumentActivated += DocumentManager_DocumentActivated;
      ACADApp.DocumentManager.DocumentCreateStarted += DocumentCreateStarted_ADP;
      ACADApp.DocumentManager.DocumentCreated += DocumentCreated_ADP;
    }

    public void Terminate()
    {
      CloudCollaboration.Terminate();
      ACADApp.DocumentManager.DocumentActivated -= DocumentManager_DocumentActivated;
      ACADApp.DocumentManager.DocumentCreateStarted -= DocumentCreateStarted_ADP;
      ACADApp.DocumentManager.DocumentCreated -= DocumentCreated_ADP;
    }

    /// <summary>
    /// Stays null until the first DocumentCreateStarted and is never reset, so each DocumentCreated
    /// measures from the most recent start.
    /// </summary>
    private static DateTime? sDrawingOpenStartTime;

    private static void DocumentCreateStarted_ADP(object sender, DocumentCollectionEventArgs e)
    {
      sDrawingOpenStartTime = DateTime.Now;
    }

    private static void DocumentCreated_ADP(Object sender, DocumentCollectionEventArgs e)
    {
      // Any exception here, including file-system errors from Directory.GetFiles, is caught and
      // ignored, so it never reaches the document manager.
      try
      {
        if (e.Document == null || e.Document.Database == null)
        {
          return;
        }
        var document = e.Document;
        var dwgPath = document.Database.Filename;
        // A waypoint is recorded only when the drawing exists as a file on disk and a start time
        // was captured earlier.
        if (File.Exists(dwgPath) && sDrawingOpenStartTime.HasValue)
        {
          var waypoint = new AdpWaypoint("CIV3D.OpenDrawing");
          // The elapsed time is truncated to whole milliseconds; for example, a start at
          // 10:00:00.000 and creation at 10:00:02.3507 give 2350.
          waypoint.addAttribute("TimeInMilliseconds", (int)(DateTime.Now - sDrawingOpenStartTime.Value).TotalMilliseconds);

          //Drawing Type
          var isCloudData = DesktopConnectorDrive.IsFileInDrives(dwgPath);
          waypoint.addAttribute("IsCloud", isCloudData);

          //Check MMS
          var drawingName = Path.GetFileNameWithoutExtension(dwgPath);
          var directoryName = Path.GetDirectoryName(dwgPath);
          var mmsFiles = Directory.GetFiles(directoryName, $"{drawingName}_*.mms");
          var hasMMS = mmsFiles.Any();
          var grsFiles = Directory.GetFiles(directoryName, $"{drawingName}_*.grs");
          var hasGRS = grsFiles.Any();

          waypoint.addAttribute("HasMMS", hasMMS);
          waypoint.addAttribute("HasGRS", hasGRS);

          //Check BIM360 Project Id
          var docsDrive = new DocsDrive();
          waypoint.addAttribute("BIM360ProjectId", docsDrive.GetProjectId(dwgPath), false);

          // Check Entitlement
          waypoint.addAttribute("Entitlement", WebServiceUtils.HasServiceEntitlement());
          waypoint.reached();
        }
      }
      catch
      {
      }
    }

    private static void DocumentManager_DocumentActivated(Object sender, DocumentCollectionEventArgs e)
    {
      // A null Document on activation means no drawing is active, which is reported as a switch to
      // the start page.
      if (e.Document == null)
      {
        var waypoint = new AdpWaypoint("CIV3D.SwitchToStartPage");
        waypoint.reached();
      }
    }

    private static void Collaboration_DesktopConnectorError(DesktopConnectorErrorArgs e)
    {
      DataSharingUtils.ShowDesktopConnectorErrorMessage(e.Availablility);
    }

    private static void Collaboration_FileLockStateChanged(FileLockStateEventArgs e)
    {
      // Each handled lock state is written to CloudDrawingMap under the file path; a state not
      // listed here leaves the map unchanged.
      switch (e.State)
      {
        case FileLockState.notLocked:
          {
            CloudDrawingMap.Set(e.FilePath, CloudDrawingMap.DrawingStatus.openInCloud);
          }
          break;

        case FileLockState.locked:
        // A newly created lock is treated the same as an existing one: the status becomes
        // lockedByMe and listeners are told the file is locked.
        case FileLockState.newLockCreated:
          {
            CloudDrawingMap.Set(e.FilePath, CloudDrawingMap.DrawingStatus.lockedByMe);
            Collaboration.FileLockNotifier.Instance.RaiseLockEvent(e.FilePath, true);
          }
          break;

        case FileLockState.lockedByOther:
          {
            string taskDialogTitle = Resources.TASKDIALOG_TITLE_LOCKEDBYOTHER;
            string mainInstruction = Resources.TASKDIALOG_MAININSTRUCTION_LOCKEDBYOTHER;
            string contentTextFormat = Resources.TASKDIALOG_CONTENTTEXT_LOCKEDBYOTHER;
            string lockOwner = e.LockOwner;
            string fileName = Path.GetFileName(e.FilePath);
            string contentText;
            int tdResult;
            DateTime date = e.LockTime;
            date = date.ToLocalTime();
            // The format string receives the lock owner as {0}, the file name as {1} and the lock
            // time as {2}, converted to local time and formatted with the current culture.
            contentText = string.Format(contentTextFormat, lockOwner, fileName, date.ToString());
            tdResult = ShowTaskDialog(taskDialogTitle, mainInstruction, contentText, TaskDialogCommonButtons.Ok);

            var extendedProps = new Dictionary<string, string>
            {
              { "LockOwner", e.LockOwner }
            };
            // The owner's name is stored with the status so that readers of the map can show who
            // holds the lock.
            CloudDrawingMap.Set(e.FilePath, CloudDrawingMap.DrawingStatus.lockedByOther, extendedProps);
          }
          break;

        // A reference that cannot be locked produces a warning dialog, and the same status is set
        // as for cannotExtendExistedLock, which sets it without a dialog.
        case FileLockState.cannotLockReference:
          {
            string diagTitle = Resources.TASKDIALOG_TITLE_CANNOTLOCK;
            string diagMainInstruction = Resources.TASKDIALOG_MAININSTRUCTION_CANNOTLOCK;
            string diagContentText = string.Format(Resources.TASKDIALOG_CONTENTTEXT_CANNOTLOCK, Path.GetFileName(e.FilePath));
            var tdResult = ShowTaskDialog(diagTitle, diagMainInstruction, diagContentText, TaskDialogCommonButtons.Ok);
            CloudDrawingMap.Set(e.FilePath, CloudDrawingMap.DrawingStatus.couldNotExtendRefLock);
          }
          break;

        case FileLockState.cannotExtendExistedLock:
          {
            CloudDrawingMap.Set(e.FilePath, CloudDrawingMap.DrawingStatus.couldNotExtendRefLock);
            break;
          }

        case FileLockState.lockedByMe:
          {
            // For this state the file's entry is removed rather than updated, and listeners
            // receive false for the lock status.
            CloudDrawingMap.Remove(e.FilePath);
            Collaboration.FileLockNotifier.Instance.RaiseLockEvent(e.FilePath, false);
          }
          break;
      }
    }

    private static void Collaboration_CloudFileOpen(Object sender, CloudFileEventArgs e)
    {
      // One warning event is added for each related file, with that file's name inserted into the
      // message.
      foreach (string file in e.RelatedFiles)
      {
        Event.AddEvent(Event.EventType.Warning, Resources.OPEN_BIM360_DRAWING_TEXT, string.Format(Resources.MSG_REFERENCE_DRAWING_IS_IN_RELATEDDATA_FOLDER, file));
      }

    }

    /// <summary>
    /// Returns the ID of the button the user last clicked, or 0 if no button-click notification
    /// arrives.
    /// </summary>
    private static int ShowTaskDialog(string sTitle, string sMainInstruction, string sContentText, TaskDialogCommonButtons buttons)
    {
      int tdResult = 0;
      var taskDialog = new TaskDialog
      {
        AllowDialogCancellation = false,
        WindowTitle = sTitle,
        Width = 200,
        UseCommandLinks = true,
        MainIcon = TaskDialogIcon.Warning,
        MainInstruction = sMainInstruction,
        ContentText = sContentText,
      };

      taskDialog.CommonButtons = buttons;
      taskDialog.Callback = (atd, e, sender) =>
              {
                if (e.Notification == TaskDialogNotification.ButtonClicked)
                {
                  tdResult = e.ButtonId;
                }
                return false;
              };
      // The dialog is owned by the host's main window; tdResult is captured by the callback and
      // read after Show returns.
      taskDialog.Show(ACADApp.MainWindow.Handle);

      return tdResult;
    }

  }
}
