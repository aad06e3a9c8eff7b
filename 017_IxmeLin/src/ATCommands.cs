/*
 * Runs a self-test of the string parsers in Utilities inside the host drawing editor, and reports
 * the outcome on the command line. TestFunction is the single entry point. It checks a gate, sets
 * precision and then calls each Test method in a fixed order inside one try block. Each Test
 * method feeds literal strings to a parser and passes the checked outcome to DebugAssert.
 * DebugAssert records a failure in the shared static _hasErrors flag and prints the calling method
 * and line, so TestFunction's finally block prints "OK" only when nothing failed. WriteLog can
 * also append every input and result to a text file in the temp folder.
 */
namespace IxmeLin {
    using System;
    using System.Linq;
    using Autodesk.AutoCAD.ApplicationServices;
    using Autodesk.Civil.ApplicationServices;
    using Autodesk.Civil.DatabaseServices;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Geometry;
    using Autodesk.AutoCAD.Runtime;
    using uint32 = System.UInt32;
    using Autodesk.AutoCAD.EditorInput;
    using Autodesk.AutoCAD.Windows;
    using Autodesk.AutoCAD.Colors;
    using Autodesk.Civil;
    using System.IO;

    /// <summary>
    /// Holds only static members, so the _hasErrors flag is shared by every test for the lifetime
    /// of the process and must be reset at the start of each run.
    /// </summary>
    public class ATCommands {       
    /// <summary>
    /// Runs all parser tests and prints either per-failure messages or a single "OK". The gate, the
    /// precision setting, the tests and the exception handler all share one try block. The finally
    /// block therefore runs on every path, including the early return when the gate fails, and it
    /// decides the final "OK" purely from _hasErrors.
    /// </summary>
    public static void TestFunction() {
      // The flag is static and keeps its value between runs, so it must be cleared here; otherwise
      // one earlier failure would suppress "OK" on every later run.
      _hasErrors = false;
      try {
        // When the gate check fails, none of the tests run. The early return still passes through
        // the finally block below.
        if (Utilities.IsQaFlagsEqToOne() == false) {
          // Marking the run as failed here is what stops the finally block from printing "OK"
          // after the refusal message.
          _hasErrors = true;
          Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
          doc.Editor.WriteMessage("!! This command is innser use only. !!");
          return;
          }
        // Called once before any test, so every EqualsTo comparison and parse below runs with this
        // precision in place.
        Utilities.SetPrecision();
        // These calls share one try block. An exception in any test skips all the tests after it
        // and goes straight to the catch, while a plain assertion failure only sets the flag and
        // lets the run continue.
        TestIsPointNumber();
        TestIncrementString();
        TestGetDeltaAngleFromString();
        TestGetAngleFromString();
        TestGetDistanceFromString();
        TestGetDistanceFromString_For_DrawingSettings();
        TestGetDistanceFromString_CogoPoints();
        TestGetAngleFromString_CogoPoints();
        }
      catch (System.Exception ex) {
        // An unexpected exception counts as a failure, so the finally block prints only the
        // exception message and not "OK".
        _hasErrors = true;
        Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
        doc.Editor.WriteMessage($@"!! TraverseEditor test exception: {ex.Message} {System.Environment.NewLine}");
        }
      finally {
        // Reached after success, after a failed assertion, after an exception and after the gate
        // refusal, and "OK" prints only when none of those set the flag.
        if (_hasErrors == false) {
          Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
          doc.Editor.WriteMessage("OK");
          }
        }
      }
    /// <summary>
    /// Records a failed check without throwing, so a test method keeps running its remaining cases
    /// after a failure. Several failures in one run each print their own line, and any one of them
    /// keeps _hasErrors true until the next TestFunction call.
    /// </summary>
    public static void DebugAssert(bool rtn) {
      if (rtn == false) {
        _hasErrors = true;
        // Frame 1 is the caller of DebugAssert, meaning the Test method whose check failed. The
        // true argument asks for file information, and the line number reads as 0 when no debug
        // symbols are present.
        System.Diagnostics.StackFrame s = new System.Diagnostics.StackFrame(1, true);
        // The message names the calling method and line, so a maintainer can find the exact
        // failing case among the many near-identical blocks.
        string str =  $@"!! TraverseEditor test fail at method:{s.GetMethod()}, line:{s.GetFileLineNumber()} {System.Environment.NewLine}";
        Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
        doc.Editor.WriteMessage(str);
        }
      }
    /// <summary>
    /// Checks distance expressions built from the three-dot form between two endpoint tokens. The
    /// first six inputs must be rejected; the next group must give the square root of 2. The last
    /// ones show that a three-dot term can sit inside ordinary arithmetic. The dist value is
    /// written on every call, and its value on a rejected input is logged but not asserted.
    /// </summary>
    public static void TestGetDistanceFromString_CogoPoints() {
      WriteLog(@"TestGettDistanceFromString_CogoPoints");
      double dist = 0.0;
      string str = string.Empty;
      bool rtn = true;
      // A single token with no three-dot separator must fail, so a lone reference is not a
      // distance.
      str = "p0";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn == false);
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      // "p00" on the left is rejected, while "p0...p01" further down is accepted with the
      // zero-padded token on the right.
      str = "p00...p01";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn == false);  
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      // Exactly three dots are required: four dots here and two dots in the next case must both
      // fail. Two dots is the separate quadrant-bearing form tested in TestGetAngleFromString.
      str = "p1....p0";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn == false);
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      str = "p1..p0";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn == false);
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      // A token mixing a letter and digits in the middle must be rejected even when the separator
      // is correct.
      str = "1...p3d0";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn == false);
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      // This pair of plain numbers fails, although "2...5" and "p1...7" below succeed, so not
      // every numeric endpoint is accepted.
      str = "1...20";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn == false);
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      // Expected value 1.414213562373095 is the square root of 2. The same value is required for
      // "2...5", "p1...p2", "p1...5" and "2...p2", so these four endpoint spellings must resolve
      // to the same pair of positions.
      str = "2...5";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn == true && dist.EqualsTo(1.414213562373095));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      str = "p1...p2";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn == true && dist.EqualsTo(1.414213562373095));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      str = "p1...5";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn == true && dist.EqualsTo(1.414213562373095));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      str = "2...p2";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn == true && dist.EqualsTo(1.414213562373095));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      // Swapping the endpoints must leave the distance unchanged. The angle test below expects the
      // direction to turn by π for the same swap.
      str = "5...2";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn == true && dist.EqualsTo(1.414213562373095));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      str = "p2...p1";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn == true && dist.EqualsTo(1.414213562373095));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      str = "5...p1";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn == true && dist.EqualsTo(1.414213562373095));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      str = "p2...2";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn == true && dist.EqualsTo(1.414213562373095));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      // Another accepted pair that also gives the square root of 2. The angle test gives its
      // direction as 7π/4.
      str = "p1...7";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn == true && dist.EqualsTo(1.414213562373095));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      // Expected 1.0. This case accepts a zero-padded token on the right, in contrast to the
      // rejected "p00...p01" above.
      str = "p0...p01";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn == true && dist.EqualsTo(1.0));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      // Expected 2.0, a different pair from the cases above.
      str = "p0...p20";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn == true && dist.EqualsTo(2));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");


      // A three-dot term works as one operand inside brackets. Tracing it: p0...p01 is 1, so 120 −
      // (1 + 30) = 89.
      str = "120-(p0...p01+30)";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn == true && dist.EqualsTo(89.0));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      // Two three-dot terms in one expression. The expected 87.17157287525381 equals 90 −
      // 2×1.414213562373095, so p0...p1 must also give the square root of 2 here.
      str = "90-(p1...p2+p0...p1)";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn == true && dist.EqualsTo(87.17157287525381));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}"); }
    /// <summary>
    /// Runs the same three-dot inputs through the angle parser, which returns a radian value and an
    /// AngleType through ref parameters. The rejected set matches the distance test. Accepted
    /// single pairs must come back as eBearing, and an expression containing pairs must come back
    /// as eCourseAngleRight.
    /// </summary>
    public static void TestGetAngleFromString_CogoPoints() {
      WriteLog(@"TestGetAngleFromString_CogoPoints");
      double da = 0.0;
      AngleType ang = AngleType.eUnknown;
      string str = string.Empty;
      bool rtn = true;
      // The same six malformed inputs that the distance parser rejects must also fail here.
      // Neither da nor ang is asserted after these failures.
      str = "p0";
      rtn = Utilities.GetAngleFromString(str, ref da, ref ang);
      DebugAssert(rtn == false);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {da} | {ExMethod.AngleTypeToString(ang)}");
      str = "p00...p01";
      rtn = Utilities.GetAngleFromString(str, ref da, ref ang);
      DebugAssert(rtn == false);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {da} | {ExMethod.AngleTypeToString(ang)}");
      str = "p1....p0";
      rtn = Utilities.GetAngleFromString(str, ref da, ref ang);
      DebugAssert(rtn == false);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {da} | {ExMethod.AngleTypeToString(ang)}");
      str = "p1..p0";
      rtn = Utilities.GetAngleFromString(str, ref da, ref ang);
      DebugAssert(rtn == false);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {da} | {ExMethod.AngleTypeToString(ang)}");
      str = "1...p3d0";
      rtn = Utilities.GetAngleFromString(str, ref da, ref ang);
      DebugAssert(rtn == false);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {da} | {ExMethod.AngleTypeToString(ang)}");
      str = "1...20";
      rtn = Utilities.GetAngleFromString(str, ref da, ref ang);
      DebugAssert(rtn == false);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {da} | {ExMethod.AngleTypeToString(ang)}");
      // Expected π/4 (0.785398163397448) as eBearing for each of the four spellings of this
      // endpoint pair, matching their shared distance of the square root of 2.
      str = "2...5";
      rtn = Utilities.GetAngleFromString(str, ref da, ref ang);
      DebugAssert(rtn == true && da.EqualsTo(0.785398163397448) && ang == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {da} | {ExMethod.AngleTypeToString(ang)}");
      str = "p1...p2";
      rtn = Utilities.GetAngleFromString(str, ref da, ref ang);
      DebugAssert(rtn == true && da.EqualsTo(0.785398163397448) && ang == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {da} | {ExMethod.AngleTypeToString(ang)}");
      str = "p1...5";
      rtn = Utilities.GetAngleFromString(str, ref da, ref ang);
      DebugAssert(rtn == true && da.EqualsTo(0.785398163397448) && ang == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {da} | {ExMethod.AngleTypeToString(ang)}");
      str = "2...p2";
      rtn = Utilities.GetAngleFromString(str, ref da, ref ang);
      DebugAssert(rtn == true && da.EqualsTo(0.785398163397448) && ang == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {da} | {ExMethod.AngleTypeToString(ang)}");
      // The reversed pair must give 3.926990816987238, which is π/4 + π, so swapping the endpoints
      // turns the direction by half a circle.
      str = "5...2";
      rtn = Utilities.GetAngleFromString(str, ref da, ref ang);
      DebugAssert(rtn == true && da.EqualsTo(3.926990816987238) && ang == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {da} | {ExMethod.AngleTypeToString(ang)}");
      str = "p2...p1";
      rtn = Utilities.GetAngleFromString(str, ref da, ref ang);
      DebugAssert(rtn == true && da.EqualsTo(3.926990816987238) && ang == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {da} | {ExMethod.AngleTypeToString(ang)}");
      str = "5...p1";
      rtn = Utilities.GetAngleFromString(str, ref da, ref ang);
      DebugAssert(rtn == true && da.EqualsTo(3.926990816987238) && ang == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {da} | {ExMethod.AngleTypeToString(ang)}");
      str = "p2...2";
      rtn = Utilities.GetAngleFromString(str, ref da, ref ang);
      DebugAssert(rtn == true && da.EqualsTo(3.926990816987238) && ang == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {da} | {ExMethod.AngleTypeToString(ang)}");
      // Expected 7π/4 (5.4977871437821384), the third distinct direction among these pairs.
      str = "p1...7";
      rtn = Utilities.GetAngleFromString(str, ref da, ref ang);
      DebugAssert(rtn == true && da.EqualsTo(5.4977871437821384) && ang == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {da} | {ExMethod.AngleTypeToString(ang)}");
      // The distance parser evaluates this expression to 89, but here the test expects 0 as
      // eCourseAngleRight. Mixing pair terms with arithmetic therefore does not yield a bearing
      // from the angle parser.
      str = "120-(p0...p01+30)";
      rtn = Utilities.GetAngleFromString(str, ref da, ref ang);
      DebugAssert(rtn == true && da.EqualsTo(0.0) && ang == AngleType.eCourseAngleRight);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {da} | {ExMethod.AngleTypeToString(ang)}");
      str = "90-(p1...p2+p0...p1)";
      rtn = Utilities.GetAngleFromString(str, ref da, ref ang);
      DebugAssert(rtn == true && da.EqualsTo(0.0) && ang == AngleType.eCourseAngleRight);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {da} | {ExMethod.AngleTypeToString(ang)}"); }
    /// <summary>
    /// Checks parsing of delta angles to radians with the decimal-DMS option forced on. Plain
    /// numbers, bearings, L/R deflections and arithmetic offsets are covered. Bearings come out as
    /// counter-clockwise angles from east, and an added offset turns them clockwise.
    /// </summary>
    public static void TestGetDeltaAngleFromString() {
      // Saves the user's option so it can be written back at the end of the method, since the
      // method changes a persisted application setting.
      bool decimalDMS = Properties.Settings.Default.Option_Default_DecimalDMS;
      // With this option on, a decimal such as 15.123456 is read as degrees, minutes and seconds
      // (15°12'34.56"), not as decimal degrees. Every expected value in this method depends on it.
      Properties.Settings.Default.Option_Default_DecimalDMS = true;
      WriteLog(@"TestGetDeltaAngleFromString");
      double deltaAngle = 0.0;
      bool rtn = true;
      string str = string.Empty;

      // Traced: 15 + 12/60 + 34.56/3600 = 15.2096°, and 15.2096 × π/180 = 0.26545759791133 rad.
      str = "15.123456";
      rtn = Utilities.GetDeltaAngleFromString(str, ref deltaAngle);
      DebugAssert(rtn && deltaAngle.EqualsTo(0.26545759791133));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {deltaAngle}");
      str = "-15.123456";
      rtn = Utilities.GetDeltaAngleFromString(str, ref deltaAngle);
      DebugAssert(rtn && deltaAngle.EqualsTo(-0.26545759791133));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {deltaAngle}");
      // A whole number is plain degrees: −15 × π/180 = −0.26179938779914941.
      str = "-15";
      rtn = Utilities.GetDeltaAngleFromString(str, ref deltaAngle);
      DebugAssert(rtn && deltaAngle.EqualsTo(-0.26179938779914941));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {deltaAngle}");
      // Traced: 13.3 reads as 13°30' = 13.5°, and 13.5 − 34 = −20.5°, which is −0.357792496658838
      // rad. The subtraction is applied after the DMS conversion.
      str = "13.3-34";
      rtn = Utilities.GetDeltaAngleFromString(str, ref deltaAngle);
      DebugAssert(rtn && deltaAngle.EqualsTo(-0.357792496658838));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {deltaAngle}");
      // The leading minus applies to the first term only: −13.5 − 34 = −47.5°, which is
      // −0.829031394697306 rad. The spaces around the operator are accepted.
      str = "-13.3 - 34";
      rtn = Utilities.GetDeltaAngleFromString(str, ref deltaAngle);
      DebugAssert(rtn && deltaAngle.EqualsTo(-0.829031394697306));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {deltaAngle}");
      // A quadrant bearing with a DMS angle: S30°12'34.56"E comes out as 270 + 30.2096 =
      // 300.2096°, which is 5.2396459660951698 rad. The angle is measured counter-clockwise from
      // east.
      str = "S30.123456E";
      rtn = Utilities.GetDeltaAngleFromString(str, ref deltaAngle);
      DebugAssert(rtn && deltaAngle.EqualsTo(5.2396459660951698));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {deltaAngle}");
      // A lone cardinal letter is accepted, and east is the zero direction.
      str = "E";
      rtn = Utilities.GetDeltaAngleFromString(str, ref deltaAngle);
      DebugAssert(rtn && deltaAngle.EqualsTo(0.0));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {deltaAngle}");
      // S30W is 270 − 30 = 240°, which is 4.1887902047863905 rad.
      str = "S30W";
      rtn = Utilities.GetDeltaAngleFromString(str, ref deltaAngle);
      DebugAssert(rtn && deltaAngle.EqualsTo(4.1887902047863905));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {deltaAngle}");
      // The offset turns the bearing clockwise: 240 − 20 = 220°, the same value as S50W on the
      // next case. The test pairs each offset case with the equivalent plain bearing.
      str = "S30W + 20";
      rtn = Utilities.GetDeltaAngleFromString(str, ref deltaAngle);
      DebugAssert(rtn && deltaAngle.EqualsTo(3.8397243543875252));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {deltaAngle}");
      str = "S50W";
      rtn = Utilities.GetDeltaAngleFromString(str, ref deltaAngle);
      DebugAssert(rtn && deltaAngle.EqualsTo(3.8397243543875252));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {deltaAngle}");
      // Subtracting turns counter-clockwise: 240 + 20 = 260°, which equals S10W.
      str = "S30W - 20";
      rtn = Utilities.GetDeltaAngleFromString(str, ref deltaAngle);
      DebugAssert(rtn && deltaAngle.EqualsTo(4.5378560551852569));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {deltaAngle}");
      str = "S10W";
      rtn = Utilities.GetDeltaAngleFromString(str, ref deltaAngle);
      DebugAssert(rtn && deltaAngle.EqualsTo(4.5378560551852569));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {deltaAngle}");
      // N40E is 90 − 40 = 50°, which is 0.87266462599716477 rad. N30E + 10 must match it, again a
      // clockwise turn of 10°.
      str = "N40E";
      rtn = Utilities.GetDeltaAngleFromString(str, ref deltaAngle);
      DebugAssert(rtn && deltaAngle.EqualsTo(0.87266462599716477));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {deltaAngle}");
      str = "N30E + 10";
      rtn = Utilities.GetDeltaAngleFromString(str, ref deltaAngle);
      DebugAssert(rtn && deltaAngle.EqualsTo(0.87266462599716477));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {deltaAngle}");
      // N20E is 70°. N30E − 10 must equal it, because the offset moves 60° up to 70°.
      str = "N20E";
      rtn = Utilities.GetDeltaAngleFromString(str, ref deltaAngle);
      DebugAssert(rtn && deltaAngle.EqualsTo(1.2217304763960306));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {deltaAngle}");
      str = "N30E - 10";
      rtn = Utilities.GetDeltaAngleFromString(str, ref deltaAngle);
      DebugAssert(rtn && deltaAngle.EqualsTo(1.2217304763960306));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {deltaAngle}");
      // A leading space, the degree sign, the minute and second marks, and the embedded double
      // quote are all accepted. N30°12'34.56"E gives 90 − 30.2096 = 59.7904°, which is
      // 1.0435393410844189 rad.
      str = " N30°12'34.56\"E";
      rtn = Utilities.GetDeltaAngleFromString(str, ref deltaAngle);
      DebugAssert(rtn && deltaAngle.EqualsTo(1.0435393410844189));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {deltaAngle}");
      // A left deflection is positive and counter-clockwise: 30.2096° gives 0.52725698571047936
      // rad.
      str = " L30°12'34.56\"";
      rtn = Utilities.GetDeltaAngleFromString(str, ref deltaAngle);
      DebugAssert(rtn && deltaAngle.EqualsTo(0.52725698571047936));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {deltaAngle}");
      // A right deflection maps to 360 − a, so R30°12'34.56" is 329.7904°. The leading minus
      // negates the whole value, giving −5.7559283214691108.
      str = " -R30°12'34.56\"";
      rtn = Utilities.GetDeltaAngleFromString(str, ref deltaAngle);
      DebugAssert(rtn && deltaAngle.EqualsTo(-5.7559283214691108));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {deltaAngle}");
      // The decimal-DMS reading also applies after L: 160.123456 is 160.2096°, negated to
      // −2.7961850133031103.
      str = "-L160.123456";
      rtn = Utilities.GetDeltaAngleFromString(str, ref deltaAngle);
      DebugAssert(rtn && deltaAngle.EqualsTo(-2.7961850133031103));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {deltaAngle}");
      // −L160 with a whole number is −160° = −2.7925268031909269 rad.
      str = "-L160";
      rtn = Utilities.GetDeltaAngleFromString(str, ref deltaAngle);
      DebugAssert(rtn && deltaAngle.EqualsTo(-2.7925268031909269));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {deltaAngle}");
      // −R30 traces to −(360 − 30) = −330°, which is −5.7595865315812926 rad.
      str = "-R30";
      rtn = Utilities.GetDeltaAngleFromString(str, ref deltaAngle);
      DebugAssert(rtn && deltaAngle.EqualsTo(-5.7595865315812926));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {deltaAngle}");
      // A sign directly after the R must fail. The expected 0 shows the ref result is reset on
      // failure, because the previous case left −5.7596 in deltaAngle.
      str = "-R+30";
      rtn = Utilities.GetDeltaAngleFromString(str, ref deltaAngle);
      DebugAssert(rtn == false && deltaAngle.EqualsTo(0.0));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {deltaAngle}");
      // These stacked or misplaced sign combinations must also fail and leave deltaAngle at 0.
      str = "-=R+30";
      rtn = Utilities.GetDeltaAngleFromString(str, ref deltaAngle);
      DebugAssert(rtn == false && deltaAngle.EqualsTo(0.0));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {deltaAngle}");
      str = "-+R+30";
      rtn = Utilities.GetDeltaAngleFromString(str, ref deltaAngle);
      DebugAssert(rtn == false && deltaAngle.EqualsTo(0.0));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {deltaAngle}");
      str = "+R+30";
      rtn = Utilities.GetDeltaAngleFromString(str, ref deltaAngle);
      DebugAssert(rtn == false && deltaAngle.EqualsTo(0.0));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {deltaAngle}");

      // Writes back the option saved at the top of the method, so the forced decimal-DMS setting
      // does not carry into later tests or the user's session.
      Properties.Settings.Default.Option_Default_DecimalDMS = decimalDMS; }
    /// <summary>
    /// Checks that a letter suffix scales a number before arithmetic is applied, using exact
    /// expected values. The method sets no setting of its own, so the factors it asserts are those
    /// in force when it runs. TestGetDistanceFromString below feeds the same strings and checks
    /// only that parsing succeeds.
    /// </summary>
    public static void TestGetDistanceFromString_For_DrawingSettings() {
      WriteLog(@"TestGetDistanceFromString_For_DrawingSettings");
      double dist = 0.0;
      bool rtn = true;
      string str = string.Empty;

      // Link in New drawings / Force Distance Line link:
      str = "100L";
      // The L suffix scales by 0.66: 100 × 0.66 = 66.
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn && dist.EqualsTo(66.0));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      // Ambiguous. Chain case.
      str = "-100.1R";
      // The R suffix scales by 16.5: −100.1 × 16.5 = −1651.65.
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn && dist.EqualsTo(-1651.65));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      // Ambiguous. Chain case.
      str = "-100M";
      // The M suffix divides by 0.3048: −100 / 0.3048 = −328.08398950131232.
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn && dist.EqualsTo(-328.08398950131232));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      // Ambiguous. Chain case.
      str = "100C";
      // The C suffix scales by 66: 100 × 66 = 6600.
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn && dist.EqualsTo(6600.0));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      // Ambiguous. Chain case.
      str = "-36.362V";
      // The V suffix scales by 25/9: −36.362 × 25/9 = −101.00555555555557.
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn && dist.EqualsTo(-101.00555555555557));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");

      // Link in New drawings / Force Distance Line link:
      str = "100L + 34";
      // Only the suffixed term is scaled; the bare 34 is added unchanged: 66 + 34 = 100.
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn && dist.EqualsTo(100.0));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      // Ambiguous. Chain case.
      str = "77-100.1R-34+23C";
      // Traced: 77 − 1651.65 − 34 + 23 × 66 = 77 − 1651.65 − 34 + 1518 = −90.65. The expected
      // −90.65000000000012 carries floating-point residue, which EqualsTo must absorb.
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn && dist.EqualsTo(-90.65000000000012));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      // Ambiguous. Chain case.
      str = "(-100M-45.4)+899";
      // Traced: (−328.08399 − 45.4) + 899 = 525.5160104986877. Brackets around a suffixed term are
      // accepted.
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn && dist.EqualsTo(525.5160104986877));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      // Ambiguous. Chain case.
      str = "-123-100C+100M";
      // Traced: −123 − 6600 + 328.08399 = −6394.916010498687.
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn && dist.EqualsTo(-6394.916010498687));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      // Ambiguous. Chain case.
      str = "-36.362V-345-12V";
      // Two V terms in one expression: −101.00556 − 345 − 12 × 25/9 (33.33333) =
      // −479.3388888888889.
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn && dist.EqualsTo(-479.3388888888889));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}"); }
    /// <summary>
    /// Checks the distance parser on arithmetic, signs and rejection of malformed input. For
    /// success cases it mostly asserts the value; for the suffix cases it asserts only that parsing
    /// succeeds.
    /// </summary>
    public static void TestGetDistanceFromString() {
      WriteLog(@"TestGetDistanceFromString");
      double dist = 0.0;
      bool rtn = true;
      string str = string.Empty;

      // Only success is asserted for multiplication and division, so the parser must accept * and
      // / between numbers. Their values are logged but not checked.
      str = "15 * 4";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn);
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      str = "15 / 4";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn);
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");

      // A bare letter operand, a letter glued to a number and an @ must each make the whole
      // expression fail, even when the other terms are valid.
      str = "15 + 4 + D";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn == false);
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      str = "15d + 4 + D";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn == false);
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      str = "1@5d + 4 + D";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn == false);
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      // An expression cannot start with !, ^ or *. A leading + or − is allowed, as the cases
      // further down show.
      str = "!1";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn == false);
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      str = "^1";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn == false);
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      str = "*1";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn == false);
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      // Brackets must balance: an unclosed bracket and an extra opening bracket both fail.
      str = "(1 + 98";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn == false);
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      str = "((1 + 98 )";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn == false);
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");

      // A leading minus or plus on a lone number is a sign: −15.123456, −15, +15 and 15 parse to
      // themselves.
      str = "-15.123456";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn == true && dist.EqualsTo(-15.123456));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      str = "-15";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn == true && dist.EqualsTo(-15.0));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      str = "+15";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn == true && dist.EqualsTo(15.0));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      str = "15";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn == true && dist.EqualsTo(15.0));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      str = "12-15.123456";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn == true && dist.EqualsTo(-3.123456));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      // Terms combine left to right: −4 − 15.123456 + 34 = 14.876544, and 343 − 15.123456 − 34 +
      // 45 = 338.876544.
      str = "-4-15.123456+34";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn == true && dist.EqualsTo(14.876544));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      str = "343-15.123456-34+45";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn == true && dist.EqualsTo(338.876544));
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      // Not ambiguous. Normal link. Not chain case.
      str = "100L";
      // The same suffix inputs as the drawing-settings test, but only rtn is asserted, so this
      // case passes whatever scale factor is in force.
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn);
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      // Not ambiguous. Normal link. Not chain case.
      str = "-100.1R";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn);
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      // Not ambiguous. Normal link. Not chain case.
      str = "-100M";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn);
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      // Not ambiguous. Normal link. Not chain case.
      str = "100C";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn);
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      // Not ambiguous. Normal link. Not chain case.
      str = "-36.362V";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn);
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");

      // Not ambiguous. Normal link. Not chain case.
      str = "100L + 34";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn); // Return true with no message box !!
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      // Not ambiguous. Normal link. Not chain case.
      str = "77-100.1R-34+23C";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn); // Return true with no message box !!
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      str = "(-100M-45.4)+899";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn); // Return true with no message box !!
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      str = "-123-100C+100M";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn); // Return true with no message box !!
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}");
      str = "-36.362V-345-12V";
      rtn = Utilities.GetDistanceFromString(str, out dist);
      DebugAssert(rtn); // Return true with no message box !!
      WriteLog( $@"{str} | {ExtensionClass.BoolToString(rtn)} | {dist}"); }
    /// <summary>
    /// Checks the angle parser, which returns radians plus an AngleType, with decimal-DMS forced
    /// on. The "q..a" form is a quadrant bearing: quadrant 1 gives 90 − a, 2 gives 270 + a, and 3
    /// gives 270 − a. Plain numbers and arithmetic give eCourseAngleRight. The results are not
    /// always wrapped into 0 to 2π.
    /// </summary>
    public static void TestGetAngleFromString() {
      bool decimalDMS = Properties.Settings.Default.Option_Default_DecimalDMS;
      Properties.Settings.Default.Option_Default_DecimalDMS = true;
      WriteLog(@"TestGetAngleFromString");
      double ang = 0.0;
      AngleType angleType = AngleType.eUnknown;
      string str = string.Empty;
      bool rtn = true;

      // A negative left side is not taken as a quadrant. The expected −20° (−0.34906585039886591)
      // as eCourseAngleRight differs from "−1..30" below.
      str = "-20..30";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(-0.34906585039886591) && angleType == AngleType.eCourseAngleRight);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      // Quadrant 0 is accepted and gives 30°, the angle itself.
      str = "0..30";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(0.52359877559829882) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      // Quadrant 5 gives the same 60° as quadrant 1.
      str = "5..30";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(1.0471975511965976) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      // "−1..30" negates the quadrant-1 result: −(90 − 30) = −60°, still eBearing.
      str = "-1..30";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(-1.0471975511965976) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      // Quadrant 1 traced: 90 − 0 = 90° = π/2. The next case gives 90 − 90 = 0.
      str = "1..0";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(1.5707963267948966) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      str = "1..90";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(0.0) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      // 90 − 120 = −30°, so an angle over 90 in quadrant 1 is accepted and the result is not
      // wrapped into 0 to 2π.
      str = "1..120";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(-0.52359877559829882) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      // 3600 gives 90° and 361 gives 89° (1.5533430342749534), so the angle is reduced modulo 360
      // before 90 − a is applied.
      str = "1..3600";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(1.5707963267948966) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      str = "1..361";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(1.5533430342749534) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      // Quadrant 2 with 361 gives 271° (4.7298422729046325) after the same reduction to 1.
      str = "2..361";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(4.7298422729046325) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      // Quadrant 2 with 181 gives 270 + 181 = 451° (7.87143492649443), so the sum is not wrapped
      // back below 360.
      str = "2..181";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(7.87143492649443) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      // Quadrant 3 traced: 270 − 180 = 90° and 270 − 181 = 89°.
      str = "3..180";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(1.5707963267948966) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      str = "3..181";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(1.5533430342749534) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");

      str = "1..30";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(1.0471975511965976) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      // A negative angle after the quadrant must be rejected.
      str = "1..-30";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn == false);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      // Quadrant 2 traced: 270 + 30 = 300° (5.2359877559829879). With 0 it gives 270°
      // (4.71238898038469).
      str = "2..30";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(5.2359877559829879) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      str = "2..0";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(4.71238898038469) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      str = "2..30";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(5.2359877559829879) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      // The offset turns clockwise: 300 − 30 = 270°.
      str = "2..30 + 30";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(4.71238898038469) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      // Traced: 300 + 30 − 4000 = −3670°, plus 11 × 360 = 290° (5.06145483078355). A negative
      // result is brought back into range, unlike 451° above.
      str = "2..30 - 30 + 4000";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(5.06145483078355) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      // Brackets with a leading number make the result eCourseAngleRight. The expected −258°
      // matches 12 − (300 − 30), so inside this expression the offset is plain subtraction, not a
      // clockwise turn.
      str = "12-(2..30 - 30)";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(-4.5029494701453687) && angleType == AngleType.eCourseAngleRight);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      // Traced: 300 + 30 − 67 = 263° (4.5902159327450855).
      str = "2..30 - 30 + 67";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(4.5902159327450855) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      // 300 + 300 = 600° (10.471975511965976) and, in the next case, 300 + 180 = 480°, so sums
      // above 360 stay unwrapped.
      str = "2..30 - 300";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(10.471975511965976) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      str = "2..30 - 180";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(8.3775804095727813) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      str = "2..30 - 1233480.098";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(7.3333887031997765) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");

      // A plain number is an eCourseAngleRight in degrees: 90 gives π/2, and 15.123456 reads as
      // 15.2096° under decimal-DMS.
      str = "90";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(1.5707963267948966) && angleType == AngleType.eCourseAngleRight);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      str = "15.123456";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(0.26545759791133) && angleType == AngleType.eCourseAngleRight);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      // Arithmetic on a plain angle is ordinary addition: 15.2096 + 10 = 25.2096°
      // (0.43999052311076293).
      str = "15.123456 + 10";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(0.43999052311076293) && angleType == AngleType.eCourseAngleRight);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      str = "-15.123456";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(-0.26545759791133) && angleType == AngleType.eCourseAngleRight);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      // Traced: −15.2096 + 20 = 4.7904° and −15.2096 − 50 = −65.2096°, both as eCourseAngleRight.
      str = "-15.123456 + 20";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(0.083608252487536) && angleType == AngleType.eCourseAngleRight);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      str = "-15.123456 - 50";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(-1.1381222239084933) && angleType == AngleType.eCourseAngleRight);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      // N30E is 90 − 30 = 60° as eBearing. S30.123456W is 270 − 30.2096 = 239.7904°
      // (4.18513199467421).
      str = "N30E";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(1.0471975511965976) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      str = "S30.123456W";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(4.18513199467421) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      str = "S30°12'34.56\"E";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(5.2396459660951698) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      // Lone cardinal letters: N is π/2, S is −π/2 rather than 3π/2, W is π and E is 0.
      str = "N";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(1.5707963267948966) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      str = "S";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(-1.5707963267948966) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      str = "W";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(3.1415926535897931) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      str = "E";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(0.0) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      // Deflections set their own AngleType. −L30 gives −30° as eDeflectionAngleLeft, and R160
      // gives 360 − 160 = 200° (3.4906585039886591) as eDeflectionAngleRight.
      str = "-L30";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(-0.52359877559829882) && angleType == AngleType.eDeflectionAngleLeft);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      str = "R160";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(3.4906585039886591) && angleType == AngleType.eDeflectionAngleRight);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      str = "-L160.123456";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(-2.7961850133031103) && angleType == AngleType.eDeflectionAngleLeft);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      // R30.123456 is 360 − 30.2096 = 329.7904°, which is 5.7559283214691108 rad.
      str = "R30.123456";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(5.7559283214691108) && angleType == AngleType.eDeflectionAngleRight);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      str = "L30°12'34.56\"";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(0.52725698571047936) && angleType == AngleType.eDeflectionAngleLeft);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      str = "-R30°12'34.56\"";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(-5.7559283214691108) && angleType == AngleType.eDeflectionAngleRight);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      // Each offset case repeats the delta-angle checks and adds the AngleType: S30W + 20 must
      // equal S50W, and S30W − 20 must equal S10W.
      str = "S30W";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(4.1887902047863905) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      str = "S30W + 20";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(3.8397243543875252) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      str = "S50W";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(3.8397243543875252) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      str = "S30W - 20";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(4.5378560551852569) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      str = "S10W";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(4.5378560551852569) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      str = "N40E";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(0.87266462599716477) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      str = "N30E + 10";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(0.87266462599716477) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      str = "N20E";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(1.2217304763960306) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      str = "N30E - 10";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(1.2217304763960306) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      // In the north-west quadrant N40W is 90 + 40 = 130°. N30W − 10 must equal it (120 + 10), and
      // N30W + 10 must equal N20W (110°), consistent with a clockwise "+".
      str = "N40W";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(2.2689280275926285) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      str = "N30W - 10";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(2.2689280275926285) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      str = "N20W";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(1.9198621771937625) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");
      str = "N30W + 10";
      rtn = Utilities.GetAngleFromString(str, ref ang, ref angleType);
      DebugAssert(rtn && ang.EqualsTo(1.9198621771937625) && angleType == AngleType.eBearing);
      WriteLog( $@"{ExtensionClass.BoolToString(rtn)} | {str} | {ang} | {ExMethod.AngleTypeToString(angleType)}");

      // Restores the decimal-DMS option saved at the top of this method.
      Properties.Settings.Default.Option_Default_DecimalDMS = decimalDMS; }
    /// <summary>
    /// Checks which strings count as a point number. Only non-negative whole numbers with digits
    /// alone, an optional leading + and leading zeros are accepted. Zero, negatives, decimals,
    /// embedded letters and inner spaces are rejected.
    /// </summary>
    public static void TestIsPointNumber() {
      uint32 number = 9999;
      bool rt;
      // "0" is rejected, yet number must read 0 afterwards. The starting value of 9999 therefore
      // has to be overwritten even on failure.
      rt = Utilities.IsPointNumber("0", out number);
      DebugAssert(!rt && number == 0);
      // Each of these inputs must fail: a sign other than +, a dot, letters, or a space between
      // digits.
      rt = Utilities.IsPointNumber("-10", out number);
      DebugAssert(!rt);
      rt = Utilities.IsPointNumber("1.1", out number);
      DebugAssert(!rt);
      rt = Utilities.IsPointNumber("1.1.1", out number);
      DebugAssert(!rt);
      rt = Utilities.IsPointNumber("-1.1", out number);
      DebugAssert(!rt);
      rt = Utilities.IsPointNumber("0d1.1", out number);
      DebugAssert(!rt);
      rt = Utilities.IsPointNumber("sadf11", out number);
      DebugAssert(!rt);
      rt = Utilities.IsPointNumber("1 1", out number);
      DebugAssert(!rt);
      rt = Utilities.IsPointNumber("0 1", out number);
      DebugAssert(!rt);
      rt = Utilities.IsPointNumber("10", out number);
      DebugAssert(rt && number == 10);
      rt = Utilities.IsPointNumber("101", out number);
      DebugAssert(rt && number == 101);
      // A leading zero is dropped ("010" gives 10) and a leading + is accepted ("+10" gives 10).
      rt = Utilities.IsPointNumber("010", out number);
      DebugAssert(rt && number == 10);
      rt = Utilities.IsPointNumber("+10", out number);
      DebugAssert(rt && number == 10); }
    /// <summary>
    /// Checks that the last run of digits in a label is increased by one while every other
    /// character stays in place. Strings with no usable digits, and a bare "0" or "00", must return
    /// an empty string.
    /// </summary>
    public static void TestIncrementString() {
      // No digit at all, with or without signs or dots, must give an empty string, not the input
      // back.
      string str = "kkd";
      string newStr = Utilities.IncrementString(str);
      bool rtn = newStr == string.Empty;
      DebugAssert(rtn);
      // A label consisting only of zeros returns empty. Zeros inside a longer label, as in ".0."
      // or "00 -000", are incremented.
      str = "0";
      newStr = Utilities.IncrementString(str);
      rtn = newStr == string.Empty;
      DebugAssert(rtn);
      str = "00";
      newStr = Utilities.IncrementString(str);
      rtn = newStr == string.Empty;
      DebugAssert(rtn);
      str = "-kkd";
      newStr = Utilities.IncrementString(str);
      rtn = newStr == string.Empty;
      DebugAssert(rtn);
      str = "+kkd";
      newStr = Utilities.IncrementString(str);
      rtn = newStr == string.Empty;
      DebugAssert(rtn);
      str = "kkd.";
      newStr = Utilities.IncrementString(str);
      rtn = newStr == string.Empty;
      DebugAssert(rtn);
      str = ".kkd";
      newStr = Utilities.IncrementString(str);
      rtn = newStr == string.Empty;
      DebugAssert(rtn);
      str = ".";
      newStr = Utilities.IncrementString(str);
      rtn = newStr == string.Empty;
      DebugAssert(rtn);
      str = "..";
      newStr = Utilities.IncrementString(str);
      rtn = newStr == string.Empty;
      DebugAssert(rtn);

      // The surrounding dots are kept: ".1." becomes ".2." and ".0." becomes ".1.".
      str = ".1.";
      newStr = Utilities.IncrementString(str);
      rtn = newStr == ".2.";
      DebugAssert(rtn);
      str = ".0.";
      newStr = Utilities.IncrementString(str);
      rtn = newStr == ".1.";
      DebugAssert(rtn);
      // The minus is not read as a sign: "−1." becomes "−2.", not "0.".
      str = "-1.";
      newStr = Utilities.IncrementString(str);
      rtn = newStr == "-2.";
      DebugAssert(rtn);
      str = "a(1).";
      newStr = Utilities.IncrementString(str);
      rtn = newStr == "a(2).";
      DebugAssert(rtn);
      str = "a(1";
      newStr = Utilities.IncrementString(str);
      rtn = newStr == "a(2";
      DebugAssert(rtn);
      str = "a(1234";
      newStr = Utilities.IncrementString(str);
      rtn = newStr == "a(1235";
      DebugAssert(rtn);
      // A carry widens the run: "a(99" becomes "a(100" with nothing else shifted.
      str = "a(99";
      newStr = Utilities.IncrementString(str);
      rtn = newStr == "a(100";
      DebugAssert(rtn);
      // Only the last digit run changes: "a(1 345" becomes "a(1 346", and "1.1.1" becomes "1.1.2".
      str = "a(1 345";
      newStr = Utilities.IncrementString(str);
      rtn = newStr == "a(1 346";
      DebugAssert(rtn);

      str = "1.1.1";
      newStr = Utilities.IncrementString(str);
      rtn = newStr == "1.1.2";
      DebugAssert(rtn);
      str = "kkk - 3";
      newStr = Utilities.IncrementString(str);
      rtn = newStr == "kkk - 4";
      DebugAssert(rtn);
      str = "kkk - 13";
      newStr = Utilities.IncrementString(str);
      rtn = newStr == "kkk - 14";
      DebugAssert(rtn);
      // Text after the last number is kept, and 9 rolls over to 10 in place: "kkk − 9 −" becomes
      // "kkk − 10 −".
      str = "kkk - 9 -";
      newStr = Utilities.IncrementString(str);
      rtn = newStr == "kkk - 10 -";
      DebugAssert(rtn);
      str = "d 70 dfl - 23";
      newStr = Utilities.IncrementString(str);
      rtn = newStr == "d 70 dfl - 24";
      DebugAssert(rtn);
      // Earlier numbers, including "70" and "0.08", are left alone; only the final run 1223
      // becomes 1224.
      str = "d 70 d0.08fl - .1223 -.iu";
      newStr = Utilities.IncrementString(str);
      rtn = newStr == "d 70 d0.08fl - .1224 -.iu";
      DebugAssert(rtn);
      // Leading zeros in the run keep their width ("000" becomes "001") unless a carry needs one
      // more digit ("99" becomes "100").
      str = "00 -000";
      newStr = Utilities.IncrementString(str);
      rtn = newStr == "00 -001";
      DebugAssert(rtn);
      str = "00 -99";
      newStr = Utilities.IncrementString(str);
      rtn = newStr == "00 -100";
      DebugAssert(rtn); }

    /// <summary>
    /// Appends one line to the log file and the trace output when _showLog is set. The catch
    /// swallows any I/O failure, so a logging problem never becomes a test failure or an exception
    /// in TestFunction.
    /// </summary>
    internal static void WriteLog(string str) {
      if (_showLog == true) {
        try {
          // The temp folder normally exists, but the folder is created if missing so that opening
          // the file in append mode does not fail.
          string folder = System.IO.Path.GetDirectoryName(_logFile);
          if (System.IO.Directory.Exists(folder) == false) System.IO.Directory.CreateDirectory(folder);
          // Append mode keeps the lines from earlier runs, so the file grows across runs until it
          // is deleted by hand.
          FileStream newFile = new FileStream(_logFile, FileMode.Append, FileAccess.Write);
          StreamWriter stream2 = new StreamWriter(newFile);
          // Also sends the line to the trace listeners, so it is visible in a debugger output
          // window without opening the file.
          System.Diagnostics.Trace.WriteLine(str);
          stream2.WriteLine(str);
          stream2.Close();
          newFile.Close(); }
        catch { } } }

    /// <summary>
    /// Compile-time switch for WriteLog. Being readonly and static, it can only change by editing
    /// this line.
    /// </summary>
    readonly static bool _showLog = false;

    /// <summary>
    /// Path.GetTempPath returns a path ending in a directory separator, so plain concatenation
    /// yields a file directly inside the temp folder.
    /// </summary>
    readonly static string _logFile = System.IO.Path.GetTempPath() + "IxmeLinLog.txt";
    /// <summary>
    /// Shared by TestFunction and DebugAssert: any failed assertion, an exception or the gate
    /// refusal sets it, and only a false value at the end prints "OK".
    /// </summary>
    static bool _hasErrors = false;
    }
  }
