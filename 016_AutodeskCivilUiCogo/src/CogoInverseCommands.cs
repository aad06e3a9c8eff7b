/*
 * Implements coordinate-geometry "inverse" commands that turn picked or typed points into drawn
 * lines labelled with their bearing and distance. Every command gets its points through
 * SelectPoint. SelectPoint either parses key-in text as a coordinate, a point number or a point
 * name, or lets the user pick a location or a COGO point. Each line and its midpoint label are
 * added by AddLineBetweenPoints. The radial command adds an angular dimension for every point it
 * measures, and the alignment command labels station and offset.
 */
using System;
using System.Linq;
using System.Text;
using Autodesk.AutoCAD.Runtime;
using Acad = Autodesk.AutoCAD.ApplicationServices.Application;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.Cogo;
using System.Windows;
using System.Windows.Controls;

using ACDB = Autodesk.Civil.DatabaseServices;
using ACAPP = Autodesk.Civil.ApplicationServices;

namespace Autodesk.Civil.UiCogo
{
  /// <summary>
  /// Holds no state; each command reads the active document and editor fresh and adds its entities
  /// to the working database.
  /// </summary>
  public class CogoInverseCommands
  {
    #region user input

    /// <summary>
    /// Scans every COGO point in collection order and returns the first whose name matches exactly,
    /// or null when none matches; properties are read through dynamic binding on the ObjectId.
    /// </summary>
    private Point2d? GetPointFromPointName(string txt) {
      var cdoc = ACAPP.CivilApplication.ActiveDocument;
      CogoPointCollection cogoPts = cdoc.CogoPoints;
      foreach(ObjectId id in cogoPts) {
        dynamic pt = id;
        if(pt.PointName == txt) {
          return new Point2d(pt.Easting, pt.Northing);
        }
      }
      return null;
    }

    /// <summary>
    /// Returns null when the text is not an unsigned integer or the number fails
    /// CogoPoint_IsValidCogoPointNum; coordinates come back through ref arguments, north first.
    /// </summary>
    private Point2d? GetPointFromPointNumber(string txt) {
      uint ptNumber = 0;
      if(UInt32.TryParse(txt, out ptNumber)) {
        if(ptNumber.CogoPoint_IsValidCogoPointNum() == true) {
          double east = double.NaN;
          double north = double.NaN;
          ptNumber.CogoPoint_GetNorthEast(ref north, ref east);
          return new Point2d(east, north);
        }
      }

      return null;
    }

    /// <summary>
    /// Only text containing a comma is tried as a coordinate, so a bare number falls through to the
    /// point-number lookup; the Z of the parsed location is dropped.
    /// </summary>
    private Point2d? GetPointFromCoordination(string txt) {
      if(txt.Contains(",")) {
        Point3d pt = new Point3d();
        if(AeccCogoOpUtils.ParseLocation(txt, ref pt)) {
          return new Point2d(pt.X, pt.Y);
        }
      }
      return null;
    }

    /// <summary>
    /// Returns true with pt set on success and false on cancel or unresolved text; basePt only
    /// affects the rubber-band line of a graphical location pick.
    /// </summary>
    private bool SelectPoint(out Point2d pt, Point2d? basePt = null) {
      Document doc = Acad.DocumentManager.MdiActiveDocument;
      Editor ed = doc.Editor;
      Database db = doc.Database;

      pt = Point2d.Origin;
      PromptKeywordOptions pkoOptions = new PromptKeywordOptions("\n" + Autodesk.Civil.UiCogo.Properties.Resources.STR_INVERSE_ENTER_OPTION);
      pkoOptions.Keywords.Add(Autodesk.Civil.UiCogo.Properties.Resources.STR_INVERSE_KEYWORD_KEY_IN_TEXT);
      pkoOptions.Keywords.Add(Autodesk.Civil.UiCogo.Properties.Resources.STR_INVERSE_KEYWORD_PICK_GRAPHICALLY);
      pkoOptions.Keywords.Default = Autodesk.Civil.UiCogo.Properties.Resources.STR_INVERSE_KEYWORD_PICK_GRAPHICALLY;
      pkoOptions.AllowNone = false;
      pkoOptions.AppendKeywordsToMessage = true;

      PromptResult res = ed.GetKeywords(pkoOptions);
      if(res.Status != PromptStatus.OK)
        return false;

      string strResult = res.StringResult;

      //Key-in text input
      if(strResult == Autodesk.Civil.UiCogo.Properties.Resources.STR_INVERSE_KEYWORD_KEY_IN_TEXT) {
        PromptStringOptions psoOptions = new PromptStringOptions(Autodesk.Civil.UiCogo.Properties.Resources.STR_INVERSE_ENTER_TEXT_FOR_POINT);
        psoOptions.AllowSpaces = true;
        PromptResult res1 = ed.GetString(psoOptions);
        if(res1.Status != PromptStatus.OK)
          return false;
        string strText = res1.StringResult;
        if(string.IsNullOrEmpty(strText))
          return false;

        // Resolution order matters: typed text is tried as coordinates, then as a point number,
        // then as a point name. For example "12" becomes point number 12 whenever that number is
        // accepted, even if some point is named "12".
        Point2d? curPt = null;
        curPt = GetPointFromCoordination(strText);
        if(null == curPt)
          curPt = GetPointFromPointNumber(strText);
        if(null == curPt)
          curPt = GetPointFromPointName(strText);

        if(curPt != null) {
          pt = curPt.Value;
          return true;
        }
        else {
          ed.WriteMessage("\n" + Autodesk.Civil.UiCogo.Properties.Resources.STR_INVERSE_YOUR_INPUT_IS_INVALID);
          return false;
        }
      }
      // Pick graphically
      else if(strResult == Autodesk.Civil.UiCogo.Properties.Resources.STR_INVERSE_KEYWORD_PICK_GRAPHICALLY) {
        PromptKeywordOptions pkoOptions1 = new PromptKeywordOptions("\n" + Autodesk.Civil.UiCogo.Properties.Resources.STR_INVERSE_ENTER_OPTION);
        pkoOptions1.Keywords.Add(Autodesk.Civil.UiCogo.Properties.Resources.STR_INVERSE_KEYWORD_LOCATION);
        pkoOptions1.Keywords.Add(Autodesk.Civil.UiCogo.Properties.Resources.STR_INVERSE_KEYWORD_COGOPOINT);
        pkoOptions1.Keywords.Default = Autodesk.Civil.UiCogo.Properties.Resources.STR_INVERSE_KEYWORD_LOCATION;
        pkoOptions1.AllowNone = false;
        pkoOptions1.AppendKeywordsToMessage = true;
        PromptResult res1 = ed.GetKeywords(pkoOptions1);
        if(res1.Status != PromptStatus.OK)
          return false;

        string strResult1 = res1.StringResult;
        if(strResult1 == Autodesk.Civil.UiCogo.Properties.Resources.STR_INVERSE_KEYWORD_LOCATION) {
          PromptPointOptions ppoOptions = new PromptPointOptions("\n" + Autodesk.Civil.UiCogo.Properties.Resources.STR_INVERSE_PICK_COORDINATION);
          if(basePt.HasValue) {
            ppoOptions.UseBasePoint = true;
            ppoOptions.BasePoint = ToPoint3d(basePt.Value);
          }
          PromptPointResult ppr = ed.GetPoint(ppoOptions);
          if(ppr.Status != Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
            return false;
          pt = new Point2d(ppr.Value.X, ppr.Value.Y);
          return true;
        }
        else if(strResult1 == Autodesk.Civil.UiCogo.Properties.Resources.STR_INVERSE_KEYWORD_COGOPOINT) {
          PromptEntityOptions peo = new PromptEntityOptions("\n" + Autodesk.Civil.UiCogo.Properties.Resources.STR_INVERSE_PICK_COGOPOINT);
          peo.SetRejectMessage(Autodesk.Civil.UiCogo.Properties.Resources.STR_INVERSE_PICK_COGOPOINT_REJECTION);
          peo.AddAllowedClass(typeof(CogoPoint), false);
          PromptEntityResult per = ed.GetEntity(peo);
          if(per.Status != Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
            return false;

          // The entity filter above guarantees a CogoPoint, so Easting and Northing are read
          // dynamically from the selected ObjectId.
          dynamic pt1 = per.ObjectId;
          pt = new Point2d(pt1.Easting, pt1.Northing);
          return true;
        }
      }

      // Reached only when the keyword result matches none of the branches; the exception leaves
      // the command.
      throw new System.Exception("Select point failed.");
    }

    // line angle, from 0 to 360
    // text rotation should keep the surface up
    private static double GetTextRotationFromLineAngle(double angle) {
      // if angle between 110 and 290, reverse text
      double k = Math.PI / 180.0 * 110.0;
      if(angle > k && angle < Math.PI + k)
        return Math.PI + angle;
      return angle;
    }

    /// <summary>
    /// Adds a line and an MText at its midpoint showing bearing over distance, and returns both ids
    /// (line first) so callers can restyle the line.
    /// </summary>
    private Tuple<ObjectId, ObjectId> AddLineBetweenPoints(Point2d ptStart, Point2d ptEnd) {
      // line service
      Line lin = new Line(new Point3d(ptStart.X, ptStart.Y, 0.0), new Point3d(ptEnd.X, ptEnd.Y, 0.0));
      HostApplicationServices.WorkingDatabase.AddEntityToDatabase(lin);

      // text
      MText mtxt = new MText();
      // The vector from start to end supplies the midpoint, the bearing angle and the length, so
      // point order decides the reported bearing.
      Vector2d vec = ptEnd - ptStart;
      Point2d pt = ptStart + vec / 2.0;
      mtxt.Location = ToPoint3d(pt);

      double ang = vec.Angle;
      double len = vec.Length;
      string strBear1 = AeccCogoOpUtils.FormatBearing(ang);
      string strDist1 = AeccCogoOpUtils.FormatDistance(len);

      mtxt.Contents = string.Format("{0}\n{1}", strBear1, strDist1);
      mtxt.Rotation = GetTextRotationFromLineAngle(ang);
      // Centring the attachment keeps the label centred on the midpoint whatever rotation was
      // applied.
      mtxt.Attachment = AttachmentPoint.MiddleCenter;
      HostApplicationServices.WorkingDatabase.AddEntityToDatabase(mtxt);
      return new Tuple<ObjectId, ObjectId>(lin.ObjectId, mtxt.ObjectId);
    }

    private Point2d ToPoint2d(Point3d pt) {
      return new Point2d(pt.X, pt.Y);
    }
    private Point3d ToPoint3d(Point2d pt) {
      return new Point3d(pt.X, pt.Y, 0.0);
    }

    /// <summary>
    /// Adds 10000 full turns before the modulo so negative inputs land in [0, 2π). For example,
    /// −π/2 gives 3π/2; inputs below −10000 turns stay negative.
    /// </summary>
    private double FormalizeAngle(double angle) {
      double angle2PI = Math.PI * 2.0;
      return (angle + 10000.0 * angle2PI) % angle2PI;
    }

    /// <summary>
    /// Measures the angle swept from pt round to the backsight about the centre. The dimension arc
    /// is placed at radius length, on the bisector of that angle.
    /// </summary>
    private void AddArcDimensionBetweenPoints(Point2d ptCenter, Point2d ptBacksight, Point2d pt, double length) {
      Vector2d vecBase = ptBacksight - ptCenter;
      Vector2d vecPoint = pt - ptCenter;
      double centralAngle = FormalizeAngle(vecBase.Angle - vecPoint.Angle);
      // Worked case: backsight at 90° and point at 0° give a central angle of 90°, so the arc
      // point sits at 45°, between the two legs.
      double angle = FormalizeAngle(vecPoint.Angle + centralAngle / 2.0);
      Point2d ptMid = ptCenter + Vector2d.XAxis.RotateBy(angle) * length;

      Database db = HostApplicationServices.WorkingDatabase;
      ObjectId id = db.Dimstyle;
      // Empty text lets the dimension show its measured value, and the database's current
      // dimension style is used.
      Point3AngularDimension dim = new Point3AngularDimension(ToPoint3d(ptCenter), ToPoint3d(pt), ToPoint3d(ptBacksight), ToPoint3d(ptMid), "", id);
      db.AddEntityToDatabase(dim);
    }

    #endregion

    /// <summary>
    /// Point-to-point inverse: asks for a start and an end point and draws one labelled line; a
    /// failed start pick ends the command silently.
    /// </summary>
    [CommandMethod(Autodesk.Civil.UiCogo.ConstantStrings.Cogo_Inverse_Group, ConstantStrings.Cogo_Inverse_PP, CommandFlags.UsePickSet)]
    public void AeccCogoInversePP() {
      Document doc = Acad.DocumentManager.MdiActiveDocument;
      Editor ed = doc.Editor;
      Database db = doc.Database;

      ed.WriteMessage("\n" + Autodesk.Civil.UiCogo.Properties.Resources.STR_INVERSE_INPUT_START_POINT);
      Point2d ptStart = Point2d.Origin;
      if(SelectPoint(out ptStart)) {
        ed.WriteMessage("\n" + Autodesk.Civil.UiCogo.Properties.Resources.STR_INVERSE_INPUT_END_POINT);
        Point2d ptEnd = Point2d.Origin;
        // Passing the start point shows a rubber-band line from it while picking the end location.
        if(!SelectPoint(out ptEnd, ptStart)) {
          return;
        }

        // line service
        AddLineBetweenPoints(ptStart, ptEnd);

      }
    }

    /// <summary>
    /// Continuous inverse: each accepted point is joined to the previous one and then becomes the
    /// next start, building a labelled chain.
    /// </summary>
    [CommandMethod(Autodesk.Civil.UiCogo.ConstantStrings.Cogo_Inverse_Group, ConstantStrings.Cogo_Inverse_Cons, CommandFlags.UsePickSet)]
    public void AeccCogoInverseCons() {
      Document doc = Acad.DocumentManager.MdiActiveDocument;
      Editor ed = doc.Editor;
      Database db = doc.Database;
      ed.WriteMessage("\n" + Autodesk.Civil.UiCogo.Properties.Resources.STR_INVERSE_INPUT_START_POINT);
      Point2d pt1 = Point2d.Origin;
      if(SelectPoint(out pt1)) {
        ed.WriteMessage("\n" + Autodesk.Civil.UiCogo.Properties.Resources.STR_INVERSE_INPUT_END_POINT);

        // Loops until SelectPoint returns false, for example when the user cancels or types text
        // that matches nothing.
        while(true) {
          Point2d pt2 = Point2d.Origin;

          if(!SelectPoint(out pt2, pt1)) {
            return;
          }

          AddLineBetweenPoints(pt1, pt2);
          pt1 = pt2;
        }
      }
    }

    /// <summary>
    /// Radial inverse from a fixed centre. The centre-to-backsight line is drawn red, and each
    /// following point gets a labelled line from the centre. Each point also gets an angular
    /// dimension measured from the backsight.
    /// </summary>
    [CommandMethod(Autodesk.Civil.UiCogo.ConstantStrings.Cogo_Inverse_Group, ConstantStrings.Cogo_Inverse_Radial, CommandFlags.UsePickSet)]
    public void AeccCogoInverseRadial() {
      Document doc = Acad.DocumentManager.MdiActiveDocument;
      Editor ed = doc.Editor;
      Database db = doc.Database;

      ed.WriteMessage("\n" + Autodesk.Civil.UiCogo.Properties.Resources.STR_INVERSE_INPUT_CENTER_POINT);
      Point2d ptCenter = Point2d.Origin;
      if(SelectPoint(out ptCenter)) {
        ed.WriteMessage("\n" + Autodesk.Civil.UiCogo.Properties.Resources.STR_INVERSE_INPUT_BACKSIGHT_POINT);
        Point2d ptBacksight = Point2d.Origin;
        if(SelectPoint(out ptBacksight)) {
          var id = AddLineBetweenPoints(ptCenter, ptBacksight);
          ObjectId idLine = id.Item1;
          // The line was already added by AddLineBetweenPoints, so it is reopened here for write
          // to set its colour.
          using(Transaction trans = db.TransactionManager.StartTransaction()) {
            Line line = trans.GetObject(idLine, OpenMode.ForWrite) as Line;
            line.Color = Color.FromRgb(255, 0, 0);
            trans.Commit();
          }
          ed.WriteMessage("\n" + Autodesk.Civil.UiCogo.Properties.Resources.STR_INVERSE_INPUT_A_POINT);
          Point2d pt2 = Point2d.Origin;
          // Spaces successive dimension arcs outward so they do not overlap: radius 2 for the
          // first point, 4 for the second, 6 for the third.
          int i = 1;
          while(SelectPoint(out pt2)) {
            // line
            AddLineBetweenPoints(ptCenter, pt2);
            // arc dimension
            AddArcDimensionBetweenPoints(ptCenter, ptBacksight, pt2, 2.0 * i);
            i++;
          }
        }
      }
    }

    /// <summary>
    /// Alignment inverse: gets the station and offset of a picked point, draws a line from the
    /// alignment to the point, and places a red station and offset label.
    /// </summary>
    [CommandMethod(Autodesk.Civil.UiCogo.ConstantStrings.Cogo_Inverse_Group, ConstantStrings.Cogo_Inverse_Alignment, CommandFlags.UsePickSet)]
    public void AeccCogoInverseAlignment() {
      Document doc = Acad.DocumentManager.MdiActiveDocument;
      Editor ed = doc.Editor;
      Database db = doc.Database;

      PromptEntityOptions peo = new PromptEntityOptions("\n" + Autodesk.Civil.UiCogo.Properties.Resources.STR_INVERSE_PICK_ALIGNMENT);
      peo.SetRejectMessage(Autodesk.Civil.UiCogo.Properties.Resources.STR_INVERSE_PICK_COGOPOINT_REJECTION);
      peo.AddAllowedClass(typeof(Alignment), false);
      PromptEntityResult per = ed.GetEntity(peo);
      if(per.Status != Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
        return;

      ObjectId idAlign = per.ObjectId;

      ed.WriteMessage("\n" + Autodesk.Civil.UiCogo.Properties.Resources.STR_INVERSE_INPUT_POINT_NEAR_ALIGNMENT);
      Point2d pt = Point2d.Origin;
      if(SelectPoint(out pt)) {
        using(Transaction trans = db.TransactionManager.StartTransaction()) {
          Alignment align = trans.GetObject(idAlign, OpenMode.ForRead) as Alignment;
          double offSet = double.NaN, station = double.NaN;
          try {
            // Station and offset come back through ref arguments; a point that cannot be projected
            // raises PointNotOnEntityException and is caught below.
            align.StationOffset(pt.X, pt.Y, ref station, ref offSet);
            double east = double.NaN;
            double nor = double.NaN;
            // An offset of zero at the same station gives the foot of the point on the alignment,
            // the start of the drawn line.
            align.PointLocation(station, 0.0, ref east, ref nor);
            Point2d ptVert = new Point2d(east, nor);
            AddLineBetweenPoints(ptVert, pt);
            // The label is placed 10% beyond the picked point on the same side. For example, an
            // offset of 20 puts it 22 from the alignment.
            align.PointLocation(station, offSet * 1.1, ref east, ref nor);
            MText stationOffset = new MText();
            stationOffset.Contents = string.Format("STATION {0}\nOFFSET {1}",
              AeccCogoOpUtils.FormatStation(station),
              AeccCogoOpUtils.FormatDistance(offSet));
            stationOffset.Color = Color.FromRgb(255, 0, 0);
            stationOffset.Location = new Point3d(east, nor, 0.0);
            db.AddEntityToDatabase(stationOffset);
          }
          catch(PointNotOnEntityException) {
            ed.WriteMessage("\n" + Autodesk.Civil.UiCogo.Properties.Resources.STR_INVERSE_SHOULD_PICK_POINT_NEAR_ALIGNMENT);
          }
          // Committed on both paths, so entities added before a failed projection are not
          // discarded by the transaction.
          trans.Commit();
        }
      }
    }
  }
}
