// Stand-in of the host's data-sharing messages and services for cloud drawings.
using System.Collections.Generic;
using AeccCollaborationUtils;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.AeccUiMgd
{
    public static partial class DataSharingUtils
    {
        public static ErrorInfo GetErrorInfo(ReturnCode errorCode) =>
            new ErrorInfo { Text = "The file-sync connector could not complete the operation (error " + (int)errorCode + ")." };

        public static void ShowDesktopConnectorErrorMessage(ReturnCode errorCode) =>
            AutoCAD.ApplicationServices.Core.Application.ShowAlertDialog(GetErrorInfo(errorCode).Text);

        /// <summary>The files that the drawing depends on; the stand-in's drawings hold no external references.</summary>
        public static List<string> GetDependencyFiles(Database db) => new List<string>();

        /// <summary>Reopens the document read-only: the stand-in marks it so.</summary>
        public static void DowngradeDocOpen(Document doc) => doc.IsReadOnly = true;
    }
}
