using System;
using System.Collections.ObjectModel;

using Autodesk.Civil.UiCogo.ViewModel;

namespace Autodesk.Civil.UiCogo.Report
{
    /// <summary>
    /// Class of adjustment report object.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "15.0.0.0")]
    public class AdjustmentReport : AdjustmentReportBase
    {
        #region Member Variables
        public string ClientContact = string.Empty;
        public string ClientCompany = string.Empty;
        public string ClientAddress1 = string.Empty;
        public string OwnerPreparer = string.Empty;
        public string OwnerCompany = string.Empty;
        public string OwnerAddress1 = string.Empty;
        public string TraverseFile = string.Empty;
        public string AdjustmentMethod = string.Empty;
        public string StartPt = string.Empty;
        public string EndPt = string.Empty;
        public string POC = string.Empty;
        public bool IsAngularBalance = false;
        public string BacksightDirection = string.Empty;
        public string ClosureDirection = string.Empty;
        public ObservableCollection<ClosureSummaryViewModel> ClosureSummaries = new ObservableCollection<ClosureSummaryViewModel>();
        public ObservableCollection<AdjustedResultViewModel> InputAndAdjustedResults = new ObservableCollection<AdjustedResultViewModel>();
        public string TraverseImageName = string.Empty;
        #endregion

        /// <summary>
        /// Gets the generated transformation result
        /// </summary>
        public virtual string TransformText()
        {
            this.Write("\r\n<html>\r\n  <head>\r\n    <meta http-equiv=\"Content-Type\" content=\"text/html; cha" +
                    "rset=utf-8\" />\r\n    <style type=\"text/css\">\r\n      table\r\n      {\r\n      border-colla" +
                    "pse:collapse;\r\n      }\r\n      td \r\n      {\r\n      white-space:nowrap;\r\n      }\r\n    " +
                    "</style>\r\n    <title>\r\n      ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Autodesk.Civil.UiCogo.Properties.Resources.STR_REPORT_TITLE));
            this.Write("\r\n    </title>\r\n  </head><body>\r\n    <h1 align=\"center\">\r\n      ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Autodesk.Civil.UiCogo.Properties.Resources.STR_REPORT_H1));
            this.Write("\r\n    </h1>\r\n    <table border=\"0\" width=\"100%\">\r\n      <tr>\r\n        <td align=\"le" +
                    "ft\"><b>");
            this.Write(this.ToStringHelper.ToStringWithCulture(Autodesk.Civil.UiCogo.Properties.Resources.STR_REPORT_CLIENT));
            this.Write("</b></td><td align=\"left\"><b>");
            this.Write(this.ToStringHelper.ToStringWithCulture(Autodesk.Civil.UiCogo.Properties.Resources.STR_REPORT_PREPARED_BY));
            this.Write("</b></td>\r\n      </tr><tr>\r\n        <td align=\"left\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(ClientContact));
            this.Write("</td><td align=\"left\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(OwnerPreparer));
            this.Write("</td>\r\n      </tr><tr>\r\n        <td align=\"left\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(ClientCompany));
            this.Write("</td><td align=\"left\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(OwnerCompany));
            this.Write("</td>\r\n      </tr><tr>\r\n        <td align=\"left\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(ClientAddress1));
            this.Write("</td><td align=\"left\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(OwnerAddress1));
            this.Write("</td>\r\n      </tr>\r\n    </table>\r\n    <h2 align=\"left\">\r\n      ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Autodesk.Civil.UiCogo.Properties.Resources.STR_REPORT_H2_TRAVERSE));
            this.Write("\r\n    </h2>\r\n    <table border=\"0\" width=\"100%\">\r\n      <tr>\r\n        <td align=" +
                    "\"left\"><b>");
            this.Write(this.ToStringHelper.ToStringWithCulture(Autodesk.Civil.UiCogo.Properties.Resources.STR_REPORT_TRAVERSE));
            this.Write("</b></td>\r\n        <td align=\"left\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(TraverseFile));
            this.Write("</td>\r\n        <td align=\"left\"><b>");
            this.Write(this.ToStringHelper.ToStringWithCulture(Autodesk.Civil.UiCogo.Properties.Resources.STR_REPORT_ADJUSTMENT_METHOD_APPLIED));
            this.Write("</b></td>\r\n        <td align=\"left\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(AdjustmentMethod));
            this.Write("</td>\r\n      </tr>\r\n      <tr>\r\n        <td align=\"left\"><b>");
            this.Write(this.ToStringHelper.ToStringWithCulture(Autodesk.Civil.UiCogo.Properties.Resources.STR_REPORT_START_POINT));
            this.Write("</b></td>\r\n        <td align=\"left\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(StartPt));
            this.Write("</td>\r\n        <td align=\"left\"><b>");
            this.Write(this.ToStringHelper.ToStringWithCulture(Autodesk.Civil.UiCogo.Properties.Resources.STR_REPORT_END_POINT));
            this.Write("</b></td>\r\n        <td align=\"left\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(EndPt));
            this.Write("</td>\r\n      </tr>\r\n      <tr>\r\n        <td align=\"left\"><b>");
            this.Write(this.ToStringHelper.ToStringWithCulture(Autodesk.Civil.UiCogo.Properties.Resources.STR_REPORT_ANGULAR_BALANCE));
            this.Write("</b></td>\r\n        ");
 if(IsAngularBalance){ 
            this.Write("            <td align=\"left\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(Autodesk.Civil.UiCogo.Properties.Resources.STR_REPORT_CHECKED));
            this.Write("</td>\r\n          ");
 }else{ 
            this.Write("            <td align=\"left\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(Autodesk.Civil.UiCogo.Properties.Resources.STR_REPORT_UNCHECKED));
            this.Write("</td>\r\n          ");
 } 
            this.Write("        <td align=\"left\"><b>");
            this.Write(this.ToStringHelper.ToStringWithCulture(Autodesk.Civil.UiCogo.Properties.Resources.STR_REPORT_POINT_OF_CLOSURE));
            this.Write("</b></td>\r\n        <td align=\"left\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(POC));
            this.Write("</td>\r\n      </tr>\r\n      ");
 if(IsAngularBalance){ 
            this.Write("            <tr>\r\n              <td align=\"left\"><b>");
            this.Write(this.ToStringHelper.ToStringWithCulture(Autodesk.Civil.UiCogo.Properties.Resources.STR_REPORT_BACKSIGHT_DIRECTION));
            this.Write("</b></td>\r\n              <td align=\"left\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(BacksightDirection));
            this.Write("</td>\r\n              <td align=\"left\"><b>");
            this.Write(this.ToStringHelper.ToStringWithCulture(Autodesk.Civil.UiCogo.Properties.Resources.STR_REPORT_CLOSURE_DIRECTION));
            this.Write("</b></td>\r\n              <td align=\"left\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(ClosureDirection));
            this.Write("</td>\r\n            </tr>\r\n        ");
 } 
            this.Write("    </table>\r\n    <h2 align=\"left\">\r\n      ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Autodesk.Civil.UiCogo.Properties.Resources.STR_REPORT_H2_CLOSURE_SUMMARY));
            this.Write("\r\n    </h2>\r\n    <table border=\"1\" width=\"100%\">\r\n      <tr>\r\n        <td align" +
                    "=\"center\"><b>");
            this.Write(this.ToStringHelper.ToStringWithCulture(Autodesk.Civil.UiCogo.Properties.Resources.STR_REPORT_METHOD));
            this.Write("</b></td>\r\n        <td align=\"center\"><b>");
            this.Write(this.ToStringHelper.ToStringWithCulture(Autodesk.Civil.UiCogo.Properties.Resources.STR_REPORT_PRECISION));
            this.Write("</b></td>\r\n        <td align=\"center\"><b>");
            this.Write(this.ToStringHelper.ToStringWithCulture(Autodesk.Civil.UiCogo.Properties.Resources.STR_REPORT_ERROR_DISTANCE));
            this.Write("</b></td>\r\n        <td align=\"center\"><b>");
            this.Write(this.ToStringHelper.ToStringWithCulture(Autodesk.Civil.UiCogo.Properties.Resources.STR_REPORT_ERROR_DIRECTION));
            this.Write("</b></td>\r\n        <td align=\"center\"><b>");
            this.Write(this.ToStringHelper.ToStringWithCulture(Autodesk.Civil.UiCogo.Properties.Resources.STR_REPORT_ANGULAR_MISCLOSURE));
            this.Write("</b></td>\r\n        <td align=\"center\"><b>");
            this.Write(this.ToStringHelper.ToStringWithCulture(Autodesk.Civil.UiCogo.Properties.Resources.STR_REPORT_AREA));
            this.Write("</b></td>\r\n        <td align=\"center\"><b>");
            this.Write(this.ToStringHelper.ToStringWithCulture(Autodesk.Civil.UiCogo.Properties.Resources.STR_REPORT_PERIMETER));
 if(AdjustmentMethod == "Grant Line"){
            this.Write("</b></td>\r\n        <td align=\"center\"><b>");
            this.Write(this.ToStringHelper.ToStringWithCulture(Autodesk.Civil.UiCogo.Properties.Resources.STR_REPORT_ROTATION));
            this.Write("</b></td>\r\n        <td align=\"center\"><b>");
            this.Write(this.ToStringHelper.ToStringWithCulture(Autodesk.Civil.UiCogo.Properties.Resources.STR_REPORT_SCALE));
}
            this.Write("</b></td>\r\n      </tr>\r\n      ");
 foreach(var consTag in ClosureSummaries){ 
            this.Write("            <tr>\r\n              <td align=\"left\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(consTag.Name));
            this.Write("</td>\r\n              <td align=\"right\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(consTag.Precision));
            this.Write("</td>\r\n              <td align=\"right\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(consTag.ErrorDistance));
            this.Write("</td>\r\n              <td align=\"right\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(consTag.ErrorDirection));
            this.Write("</td>\r\n              <td align=\"right\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(consTag.AngleMisclosure));
            this.Write("</td>\r\n              <td align=\"right\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(consTag.Area));
            this.Write("</td>\r\n              <td align=\"right\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(consTag.Perimeter));
 if(AdjustmentMethod == "Grant Line"){
     if(consTag.Name == "Grant Line"){ 
            this.Write("</td>\r\n              <td align=\"right\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(consTag.Rotation));
            this.Write("</td>\r\n              <td align=\"right\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(consTag.Scale));
     }else{
            this.Write("</td>\r\n              <td align=\"right\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(0));
            this.Write("</td>\r\n              <td align=\"right\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(1));
     }
}
            this.Write("</td>\r\n            </tr>\r\n        ");
 } 
            this.Write("    </table>\r\n    <h2 align=\"left\">\r\n      ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Autodesk.Civil.UiCogo.Properties.Resources.STR_REPORT_H2_ADJUSTMENT_STATISTICS));
            this.Write("\r\n    </h2>\r\n    <table border=\"1\" width=\"100%\">\r\n      <tr>\r\n        <td align" +
                    "=\"center\"><b>");
            this.Write(this.ToStringHelper.ToStringWithCulture(Autodesk.Civil.UiCogo.Properties.Resources.STR_REPORT_SIDE));
            this.Write("</b></td>\r\n        <td align=\"center\"><b>");
            this.Write(this.ToStringHelper.ToStringWithCulture(Autodesk.Civil.UiCogo.Properties.Resources.STR_REPORT_ADJUSTMENT_METHOD));
            this.Write("</b></td>\r\n        <td align=\"center\"><b>");
            this.Write(this.ToStringHelper.ToStringWithCulture(Autodesk.Civil.UiCogo.Properties.Resources.STR_REPORT_OCCUPIED_POINT));
            this.Write("</b></td>\r\n        <td align=\"center\"><b>");
            this.Write(this.ToStringHelper.ToStringWithCulture(Autodesk.Civil.UiCogo.Properties.Resources.STR_REPORT_ENDING_POINT));
            this.Write("</b></td>\r\n        <td align=\"center\"><b>");
            this.Write(this.ToStringHelper.ToStringWithCulture(Autodesk.Civil.UiCogo.Properties.Resources.STR_REPORT_NORTHING));
            this.Write("</b></td>\r\n        <td align=\"center\"><b>");
            this.Write(this.ToStringHelper.ToStringWithCulture(Autodesk.Civil.UiCogo.Properties.Resources.STR_REPORT_EASTING));
            this.Write("</b></td>\r\n        <td align=\"center\"><b>");
            this.Write(this.ToStringHelper.ToStringWithCulture(Autodesk.Civil.UiCogo.Properties.Resources.STR_REPORT_BEARING));
            this.Write("</b></td>\r\n        <td align=\"center\"><b>");
            this.Write(this.ToStringHelper.ToStringWithCulture(Autodesk.Civil.UiCogo.Properties.Resources.STR_REPORT_DISTANCE));
            this.Write("</b></td>\r\n        <td align=\"center\"><b>");
            this.Write(this.ToStringHelper.ToStringWithCulture(Autodesk.Civil.UiCogo.Properties.Resources.STR_REPORT_DELTA_X));
            this.Write("</b></td>\r\n        <td align=\"center\"><b>");
            this.Write(this.ToStringHelper.ToStringWithCulture(Autodesk.Civil.UiCogo.Properties.Resources.STR_REPORT_DELTA_Y));
            this.Write("</b></td>\r\n        <td align=\"center\"><b>");
            this.Write(this.ToStringHelper.ToStringWithCulture(Autodesk.Civil.UiCogo.Properties.Resources.STR_REPORT_DELTA_ANGLE));
            this.Write("</b></td>\r\n        <td align=\"center\"><b>");
            this.Write(this.ToStringHelper.ToStringWithCulture(Autodesk.Civil.UiCogo.Properties.Resources.STR_REPORT_DELTA_DISTANCE));
            this.Write("</b></td>\r\n      </tr>\r\n      ");
 string sideAndType = string.Empty; 
            this.Write("      ");
 for (int i = 0; i < InputAndAdjustedResults.Count; i++ )
{         
            this.Write("          <tr>\r\n            ");
 if(InputAndAdjustedResults[i].SideAndType != sideAndType){ 
            this.Write("                  <td align=\"left\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(InputAndAdjustedResults[i].SideAndType));
            this.Write("</td>\r\n              ");
 sideAndType = InputAndAdjustedResults[i].SideAndType; 
            } else{ 
            this.Write("                <td align=\"left\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(string.Empty));
            this.Write("</td>\r\n              ");
 } 
            this.Write("            <td align=\"left\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(InputAndAdjustedResults[i].Method));
            this.Write("</td>\r\n            <td align=\"right\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(InputAndAdjustedResults[i].OccupiedPoint));
            this.Write("</td>\r\n            <td align=\"right\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(InputAndAdjustedResults[i].EndingPoint));
            this.Write("</td>\r\n            <td align=\"right\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(InputAndAdjustedResults[i].Northing));
            this.Write("</td>\r\n            <td align=\"right\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(InputAndAdjustedResults[i].Easting));
            this.Write("</td>\r\n            <td align=\"right\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(InputAndAdjustedResults[i].Bearing));
            this.Write("</td>\r\n            <td align=\"right\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(InputAndAdjustedResults[i].Distance));
            this.Write("</td>\r\n            <td align=\"right\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(InputAndAdjustedResults[i].DeltaX));
            this.Write("</td>\r\n            <td align=\"right\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(InputAndAdjustedResults[i].DeltaY));
            this.Write("</td>\r\n            <td align=\"right\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(InputAndAdjustedResults[i].DeltaAngle));
            this.Write("</td>\r\n            <td align=\"right\">");
            this.Write(this.ToStringHelper.ToStringWithCulture(InputAndAdjustedResults[i].DeltaDistance));
            this.Write("</td>\r\n          </tr>\r\n        ");
}  
            this.Write("    </table>\r\n\r\n    <h2 align=\"left\">\r\n      ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Autodesk.Civil.UiCogo.Properties.Resources.STR_REPORT_ADJUSTED_TRAVERSE));
            this.Write("\r\n    </h2>\r\n    <br />\r\n    <img border=\"0\" width=\"100%\" src=\"");
            this.Write(this.ToStringHelper.ToStringWithCulture(TraverseImageName));
            this.Write("\"/>\r\n      <center>");
            this.Write(this.ToStringHelper.ToStringWithCulture(Autodesk.Civil.UiCogo.Properties.Resources.STR_REPORT_IMAGE_DESCRIPTION));
            this.Write("</center>\r\n  </body>\r\n</html>");
            return this.GenerationEnvironment.ToString();
        }
    }
}
