/*
 * Relates a picked point to the corridors whose drawn geometry contains it. Setting PickInfo
 * gathers the corridors named in the pick's subentity paths and drops those without a
 * feature-line-based main baseline. For each remaining corridor it then looks for a corridor
 * feature line or subassembly link passing within 0.01 in plan of the snap point, and stores the
 * point, its station and the matching baseline point. Callers check the count helpers, narrow to
 * one corridor with RemoveOtherCorridors when several match, and then read the accessor
 * properties, which require exactly one corridor. Static helpers project points onto segments in
 * 2D and interpolate elevation or station linearly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using SolteLin.SetFeatureElevCorridor.UI;
using Autodesk.AutoCAD.ApplicationServices;
using static AeccSetFeatureElevCorridor.Domain.PointMonitor;

using FeatureLine = Autodesk.Civil.DatabaseServices.FeatureLine;
using CorridorFeatureLine = Autodesk.Civil.DatabaseServices.CorridorFeatureLine;
using Corridor = Autodesk.Civil.DatabaseServices.Corridor;
using SFECRes = SolteLin.SetFeatureElevCorridor.Properties.SFECResources;
using Autodesk.AutoCAD.Runtime;

namespace AeccSetFeatureElevCorridor.Domain
{
  public class PointCorridorRelation
  {
    /// <summary>
    /// One entry per candidate corridor. GetCorridors adds keys with null values, and GetInfos
    /// fills them and drops entries that stay null. The field is null until a non-null PickInfo is
    /// assigned.
    /// </summary>
    private Dictionary<Corridor, PointInfo> m_CorridorInfos;
    /// <summary>
    /// Snap point of the current pick, used as the reference for every 2D nearest-segment search.
    /// </summary>
    private Point3d                         m_inputSnapPoint;
    private PickInfo                        m_pickInfo;
    /// <summary>
    /// How many picked corridors were discarded for lacking a feature-line-based main baseline;
    /// reset to 0 when PickInfo is cleared.
    /// </summary>
    private int                             m_noneFeatureLineBasedCorridorCount;

    /// <summary>
    /// Raised by the accessors when the corridor set is not narrowed to one, and by SetPoint when
    /// no corridor yields point information.
    /// </summary>
    public class Exception : System.Exception
    {
      public Exception(string message) : base(message)
      {
      } 
    }

    /// <summary>
    /// Leaves the corridor dictionary null, so members other than PickInfo and the count property
    /// must wait until a PickInfo has been assigned.
    /// </summary>
    public PointCorridorRelation()
    {
    }

    public Corridor Corridor
    {
      get {
        // A single corridor is required because the value comes from the only dictionary entry;
        // with none or several, the caller must first narrow the set.
        if( m_CorridorInfos.Count() != 1 ) {
          throw new Exception(SFECRes.STR_ERROR_MSG_ASK_CORRIDOR_BEFORE_POINT);
        }
        return m_CorridorInfos.First().Key; 
      }
    }

    public FeatureLine FeatureLine
    {
      get { 
        if( m_CorridorInfos.Count() != 1 ) {
          throw new Exception( SFECRes.STR_ERROR_MSG_ASK_FEATURE_LINE_BEFORE_POINT );
        }
        return m_CorridorInfos.First().Value.featureLine; 
      }
    }

    public Point3d PointOnBaseFeatureLine
    {
      get {
        if( m_CorridorInfos.Count() != 1 ) {
          // Unlike the sibling properties, this throws a plain System.Exception, so a handler
          // catching only the nested Exception type will not see it.
          throw new System.Exception( SFECRes.STR_ERROR_MSG_ASK_POINT_ON_BASE_FEATURE_LINE_BEFORE_SELECT_POINT );
        }
        return m_CorridorInfos.First().Value.pointOnFeatureLine;
      }
    }

    //-----------------------------------------------
    public PickInfo PickInfo {
      get { return m_pickInfo; }
      // Assigning a PickInfo runs the whole corridor search at once; any failure there surfaces as
      // an exception from this setter.
      set {
        m_pickInfo = value;
        if( m_pickInfo == null ) {
          // Null resets all pick-derived state, after which the dictionary-reading members cannot
          // be used until another pick is set.
          m_CorridorInfos = null;
          m_noneFeatureLineBasedCorridorCount = 0;
          m_inputSnapPoint = new Point3d();
          return;
        }

        SetPoint( m_pickInfo.pointOsnap );
      }
    }

    public Point3d PointForCalculate
    {
      get {
        if( m_CorridorInfos.Count() != 1 ) {
          throw new Exception(SFECRes.STR_ERROR_MSG_ASK_POINT_FOR_CALCULATE_BEFORE_POINT);
        }
        return m_CorridorInfos.First().Value.pointForCalculate;
      }
    }

    //-----------------------------------------------

    public int NoneFeatureLineBasedCorridorCount
    {
      get { 
        return m_noneFeatureLineBasedCorridorCount; 
      }
    }

    //-----------------------------------------------

    public bool IsCorridorIncluded( ObjectId oid )
    {
      // Compares by ObjectId, so a corridor matches even when it is a different managed wrapper of
      // the same database object.
      foreach( KeyValuePair<Corridor, PointInfo> kv in m_CorridorInfos ) {
        if( kv.Key.ObjectId == oid ) {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Keeps only the entry whose ObjectId equals oid. When no entry matches, the dictionary ends
    /// up empty and the single-corridor accessors throw.
    /// </summary>
    public void RemoveOtherCorridors( ObjectId oid )
    {
      var WantToRemain = new Dictionary<Corridor, PointInfo> ();
      foreach(KeyValuePair<Corridor, PointInfo> kv in m_CorridorInfos) {
        if( kv.Key.ObjectId == oid ) {
          WantToRemain.Add( kv.Key, kv.Value );
          break;
        }
      }

      m_CorridorInfos = WantToRemain;
    }

    /// <summary>
    /// The order matters: the corridor set is rebuilt, then filtered to feature-line-based
    /// corridors, then filled with point data. When nothing survives, the pick is cleared before
    /// throwing so the object is not left claiming a pick it could not resolve.
    /// </summary>
    private void SetPoint( Point3d pt )
    {
      m_inputSnapPoint = pt;
      m_CorridorInfos = new Dictionary<Corridor, PointInfo> ();
      GetCorridors();
      m_noneFeatureLineBasedCorridorCount = RemoveNoneFeatureLineBasedCorridors();
      if( !GetInfos() ) {
        m_pickInfo = null;
        throw new Exception( SFECRes.STR_MSG_SELECTED_POINT_NOT_SUPPORTED );
      }
    }

    /// <summary>
    /// Rebuilds the dictionary with only the corridors that pass IsCorridorBasedOnFeatureLine and
    /// returns how many were dropped. For example, three picked corridors with one qualifying
    /// return 2.
    /// </summary>
    private int RemoveNoneFeatureLineBasedCorridors()
    {
      int startCount = m_CorridorInfos.Count();
      var unBasedFeatureLineCorridorRemoved = new Dictionary<Corridor, PointInfo>();
      foreach(KeyValuePair<Corridor, PointInfo> kv in m_CorridorInfos) {
        if( IsCorridorBasedOnFeatureLine(kv.Key) ) {
          unBasedFeatureLineCorridorRemoved.Add( kv.Key, kv.Value );
        }
      }
      m_CorridorInfos = unBasedFeatureLineCorridorRemoved;
      return startCount - m_CorridorInfos.Count();
    }

    private bool IsCorridorBasedOnFeatureLine( Corridor corridor )
    {
      // Opens its own transaction so the check can read the corridor's baselines whatever
      // transaction state the caller is in.
      using( Transaction tr = corridor.ObjectId.Database.TransactionManager.StartTransaction() ) {
        Corridor openCorridor = (Corridor)tr.GetObject( corridor.ObjectId, OpenMode.ForRead );
        foreach( Baseline baseline in openCorridor.Baselines ) {
          if( baseline.BaselineType == CorridorBaselineType.Main && baseline.IsFeatureLineBased() ) {
            return true;
          }
        }
      }
      return false;
    }


    /// <summary>
    /// True after a pick when no corridor produced point data; SetPoint throws in that case, so it
    /// is mostly seen after RemoveOtherCorridors matched nothing.
    /// </summary>
    public bool IsNoCorridorContainThisPoint()
    {
      return m_CorridorInfos.Count() == 0;
    }

    public bool IsMultiCorridorsContainThisPoint()
    {
      return m_CorridorInfos.Count() > 1;
    }
    
    /// <summary>
    /// Builds the id, name and description list that CorridorSelector uses to let the user choose
    /// among several matching corridors.
    /// </summary>
    public List<CorridorSelector.CorridorInfo>  GetCorridorInfos()
    {
      var infos = new List< CorridorSelector.CorridorInfo >();
      foreach( KeyValuePair<Corridor, PointInfo> kv in m_CorridorInfos ) {
        Corridor      crdr = kv.Key;
        infos.Add(  new CorridorSelector.CorridorInfo(
                    ){ 
                      objectId      = crdr.ObjectId, 
                      name          = crdr.Name,
                      description   = crdr.Description                      
                    } 
                );
      }
      return infos;
    }

    /// <summary>
    /// Reads every vertex of the first corridor's base feature line. It returns false when one of
    /// them lies within 0.01 in X and Y of the computed baseline point, and true when that point
    /// falls between vertices. It throws if the dictionary is empty.
    /// </summary>
    public bool IsPINeeded()
    {
      PointInfo pi = m_CorridorInfos.First().Value;
      Point3dCollection fPoints;
      using( Transaction tr = pi.featureLine.ObjectId.Database.TransactionManager.StartTransaction() ) {
        FeatureLine openFeatureLine = (FeatureLine)tr.GetObject( pi.featureLine.ObjectId, OpenMode.ForRead );
        fPoints = openFeatureLine.GetPoints( FeatureLinePointType.AllPoints );
      }
      double tolerance = 0.01;
      foreach( Point3d pt in fPoints ) {
        if( FuzzyEqual2d( pt, pi.pointOnFeatureLine, tolerance ) ) {
          return false;
        }
      }
      return true;
    }

    //-----------------------------------------------

    private void GetCorridors()
    {
      // Works on the active document under a document lock and a transaction, because corridors
      // are opened by id while walking the pick's subentity paths.
      Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
      using( doc.LockDocument() ) {
        Database db = doc.Database;
          using( db.TransactionManager.StartTransaction() ) {
            foreach( FullSubentityPath fepath in m_pickInfo.fullSubentityPaths ) {
              foreach( ObjectId oid in fepath.GetObjectIds() ) {
                // Only ids whose runtime class is exactly Corridor are kept; other entities in the
                // same path, such as the block or drawing objects it runs through, are skipped.
                if( oid.ObjectClass == RXObject.GetClass( typeof( Corridor ) ) ) {
                  Corridor corridor = oid.GetObject( OpenMode.ForRead, false ) as Corridor;
                  if( !m_CorridorInfos.ContainsKey( corridor ) ) {  // 2009にて3点横断&上下線に適用すると、同一のコリドーが2つ入っていることがある。
                    // The null value is a placeholder until GetInfos computes the point data for
                    // this corridor.
                    m_CorridorInfos.Add( corridor, null );
                  } 
                }
              }
            }
          }
      }
    }
    
    // --------------------------------
    public static int GetNearestTo( Point3d[] points, Point3d datumPoint )
    {
      if( points.Count() < 1 ) {
        throw new System.InvalidOperationException();
      }
      int nearest = 0;
      double minimalInterval = datumPoint.DistanceTo( points[ nearest ] );
      for( int i = 1; i < points.Count(); i++ ) {
        // A point identical to the current nearest cannot improve the distance, so it is skipped.
        if( points[i] == points[nearest] ) {
          continue;
        }
        double interval = datumPoint.DistanceTo( points[i] );
        if( minimalInterval > interval ) {
          nearest = i;
          minimalInterval = interval;
        }
      }
      return nearest;
    }

    /// <summary>
    /// Fills each corridor's PointInfo from its main feature-line-based baseline. Corridors where
    /// no point data was found keep a null value and are removed at the end. Returns whether any
    /// corridor remains.
    /// </summary>
    private bool GetInfos()
    {
      Corridor[] corridors = m_CorridorInfos.Keys.ToArray();
      foreach( Corridor corridor in corridors ) {
        Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
        using( doc.LockDocument() ) {
          Database db = doc.Database;
          using( db.TransactionManager.StartTransaction() ) {
        Corridor openCorridor = (Corridor)corridor.ObjectId.GetObject( OpenMode.ForRead );
        var mainBaselines = new List<Baseline> ();
        foreach( Baseline baseline in openCorridor.Baselines ) {
          if( baseline.BaselineType == CorridorBaselineType.Main && baseline.IsFeatureLineBased() ) {
            mainBaselines.Add( baseline );
            // Only the first qualifying main baseline is collected.
            break;
          }
        }
        if( mainBaselines.Count() == 0 ) {
          continue;
        }

              var pointInfos = new List<PointInfo> ();
              foreach( Autodesk.Civil.DatabaseServices.Baseline baseline in mainBaselines ) {
                PointInfo pointInfo = GetPointInfo( baseline );
                if( pointInfo != null ) {
                  pointInfos.Add( pointInfo );
                }
              }
              if( pointInfos.Count() == 0 ) {
                continue;
              }
              int pointInfoNo = 0;
              if( pointInfos.Count() > 1 ) {

                // 上下線でPIが同一箇所にあっても、どちらだかわからないため、ピックした座標から近い方を選択する。
                Point3d[] pointsOnCorridorFeatureLine = new Point3d[ pointInfos.Count() ];
                for( int i = 0; i < pointsOnCorridorFeatureLine.Count(); i++ ) {
                  pointsOnCorridorFeatureLine[i] = pointInfos[i].pointOnCorridorFeatureLine;
                }
                // The candidate whose corridor feature line point is closest to the snap point is
                // chosen.
                pointInfoNo = GetNearestTo( pointsOnCorridorFeatureLine, m_inputSnapPoint );
              }
              m_CorridorInfos[ corridor ] = pointInfos[ pointInfoNo ];
          }
        }
      }

      // infoがなかったコリドーを取り除く。
      var infoExisted = new Dictionary<Corridor, PointInfo> ();
      foreach( KeyValuePair<Corridor, PointInfo> kv in m_CorridorInfos ) {
        if( kv.Value != null ) {
          infoExisted.Add( kv.Key, kv.Value );
        }
      }
      m_CorridorInfos = infoExisted;
      return m_CorridorInfos.Count() > 0;
    }
    
    /// <summary>
    /// Returns null when the point lies on neither kind of geometry; in that case GetInfos leaves
    /// the corridor's entry null.
    /// </summary>
    private PointInfo GetPointInfo( Autodesk.Civil.DatabaseServices.Baseline baseline )
    {
      ObjectId oid = baseline.FeatureLineId;
      FeatureLine featureLine = (FeatureLine)oid.GetObject( OpenMode.ForRead );
      var pointInfo = new PointInfo(){ featureLine = featureLine };

      // CPLにつなぎある場合
      bool isGot = GetPointInfoOnCorridorFeatureLine( baseline, ref pointInfo );
      if( isGot ) { return pointInfo; }

      // ストリングにつなぎある場合
      isGot = GetPointInfoOnFrequency( baseline, ref pointInfo );
      if( isGot ) { return pointInfo; }
      return null;
    }

    /// <summary>
    /// Scans every sorted station of the baseline. At each one it checks the links of subassemblies
    /// hooked directly to a Baseline; each link with at least two calculated points is treated as a
    /// polyline whose points all carry that station. Among links within 0.01 of the snap point in
    /// plan, the one whose projected point is highest wins.
    /// </summary>
    private bool GetPointInfoOnFrequency( Autodesk.Civil.DatabaseServices.Baseline baseline, ref PointInfo pointInfo )
    {
      bool isGot = false;
      var nearestLines = new List< NearestLine > ();
      int nearestNo = 0;         // nealestLinesの中で、最も有効なものを指し示す。

      var stations = baseline.SortedStations();
      foreach( double station in stations ) {
        var appliedAssembly = baseline.GetAppliedAssemblyAtStation( station );
        var asmts = appliedAssembly.GetAppliedSubassemblies();
        foreach( AppliedSubassembly asmt in asmts ) {
          // Compares exact runtime types, so only subassemblies whose hook object is a Baseline
          // itself are examined.
          if( asmt.BaselineHookedTo.GetType() != typeof( Baseline ) ) {
            continue;
          }
          foreach( CalculatedLink link in asmt.Links ) {
            if( link.CalculatedPoints.Count <= 1 ) {
              continue;
            }
            var pcs = link.CalculatedPoints.ToList< CalculatedPoint >();
            var unsortedFlPoints = new List< PointStation > ();
            for( int i = 0; i < pcs.Count; ++i ) {
              Point3d pt = pcs[ i ].XYZ;
              unsortedFlPoints.Add( new PointStation(){ m_XYZ = pt, m_dStation = station } );
            }
            NearestLine nl = GetNearestLine2D( unsortedFlPoints, null );
            if( nl.IsValid() && nl.distance  < 0.01 ) {
              isGot = true;
              nearestLines.Add( nl );
              // The first match is compared with itself and leaves nearestNo at 0; later matches
              // take over only when their projected Z is strictly greater.
              if( nl.pointOnLine.Z > nearestLines[ nearestNo ].pointOnLine.Z ) {
                nearestNo = nearestLines.Count - 1;
              }
            }
          }
        }
      }
      if( isGot ) {
        pointInfo.corridorFeatureLine = nearestLines[ nearestNo ].corridorFeatureLine;           // nullのはず・・・。調子に乗ってると痛い目に合う。
        pointInfo.pointForCalculate   = nearestLines[ nearestNo ].pointOnLine;
        
        pointInfo.pointOnCorridorFeatureLine = nearestLines[ nearestNo ].pointOnLine;
        // All points of a link share one station, so the start point's station of the nearest
        // segment is that link's station.
        pointInfo.station                    = 
          nearestLines[ nearestNo ].lines[ nearestLines[ nearestNo ].nearestLineNo ].Key.m_dStation;
        pointInfo.pointOnFeatureLine = 
          baseline.StationOffsetElevationToXYZ( new Point3d( pointInfo.station, 0.0, 0.0 ) );
      }
      return isGot;
    }

    /// <summary>
    /// Checks every corridor feature line under the main baseline that has at least three points.
    /// Each one is treated as a polyline ordered by station. Among those within 0.01 of the snap
    /// point in plan, the highest projected point is chosen, and its station is interpolated
    /// between the nearest segment's end stations.
    /// </summary>
    private bool GetPointInfoOnCorridorFeatureLine( Autodesk.Civil.DatabaseServices.Baseline baseline, ref PointInfo pointInfo )
    {
      bool isGot = false;
      var nearestLines = new List< NearestLine > ();
      int nearestNo = 0;
      foreach( FeatureLineCollection collection in baseline.MainBaselineFeatureLines.FeatureLineCollectionMap ) {
        foreach( CorridorFeatureLine cFeatureLine in collection ) {
          if( cFeatureLine.FeatureLinePoints.Count <= 2 ) {
            continue;
          }
          var unsortedFlPoints = new List< PointStation > ();
          foreach( FeatureLinePoint fLPoint in cFeatureLine.FeatureLinePoints ) {
            unsortedFlPoints.Add( new PointStation(){ m_XYZ = fLPoint.XYZ, m_dStation = fLPoint.Station } );
          }
          NearestLine nl = GetNearestLine2D( unsortedFlPoints, cFeatureLine );
          if( nl.IsValid() && nl.distance  < 0.01 ) {
              isGot = true;
              nearestLines.Add( nl );
              if( nl.pointOnLine.Z > nearestLines[ nearestNo ].pointOnLine.Z ) {
                nearestNo = nearestLines.Count - 1;
              }
          }
        }
      }
      if( isGot ) {
        pointInfo.corridorFeatureLine = nearestLines[ nearestNo ].corridorFeatureLine;
        pointInfo.pointForCalculate   = nearestLines[ nearestNo ].pointOnLine;
        
        pointInfo.pointOnCorridorFeatureLine = nearestLines[ nearestNo ].pointOnLine;
        pointInfo.station                    = 
          GetStationFromTerminals2D( nearestLines[ nearestNo ].lines[ nearestLines[ nearestNo ].nearestLineNo ], 
                                     nearestLines[ nearestNo ].pointOnLine );
        pointInfo.pointOnFeatureLine = 
          baseline.StationOffsetElevationToXYZ( new Point3d( pointInfo.station, 0.0, 0.0 ) );
      }
      return isGot;
    }

    /// <summary>
    /// Linear interpolation of Z along the plan segment t1–t2, with weights from the plan distances
    /// to each end. For example, with t1.Z = 10, t2.Z = 20, a length of 10 and mid 3 from t1 and 7
    /// from t2, the result is (3·20 + 7·10)/10 = 13.
    /// </summary>
    private static double GetMidZ( Point3d t1, Point3d t2, Point2d mid )
    {
      var t12 = new Point2d( t1.X, t1.Y );
      var t22 = new Point2d( t2.X, t2.Y );
      double distT12 = t12.GetDistanceTo( t22 );
      double distToT1 = mid.GetDistanceTo( t12 );
      double distToT2 = mid.GetDistanceTo( t22 );
      return ( distToT1 * t2.Z + distToT2 * t1.Z ) / distT12;
    }

    /// <summary>
    /// Puts each end's station into the Z slot so that GetMidZ interpolates station rather than
    /// elevation. For example, stations 100 and 120 with midPt a quarter of the way along give 105.
    /// </summary>
    private static double GetStationFromTerminals2D( 
      KeyValuePair< PointStation, PointStation > terminals, Point3d midPt )
    {
      Point3d t1    = new Point3d( terminals.Key.m_XYZ.X, terminals.Key.m_XYZ.Y, terminals.Key.m_dStation );
      Point3d t2    = new Point3d( terminals.Value.m_XYZ.X, terminals.Value.m_XYZ.Y, terminals.Value.m_dStation );
      Point2d mid   = new Point2d( midPt.X, midPt.Y );
      return GetMidZ( t1, t2, mid );
    }

    /// <summary>
    /// Sorts the caller's list in place by station, then hands the ordered points on as an array to
    /// build consecutive segments.
    /// </summary>
    private NearestLine GetNearestLine2D( List<PointStation> unsortedFlPoints, CorridorFeatureLine corridorFl )
    {
      List<PointStation> sortedPoints = unsortedFlPoints;
      sortedPoints.Sort( (p1, p2) => p1.m_dStation.CompareTo( p2.m_dStation ) ); 
      return GetNearestLine2DSorted( sortedPoints.ToArray(), corridorFl );
    }

    /// <summary>
    /// Pairs each point with the next one, so n points make n−1 segments; the NearestLine
    /// constructor runs the search immediately.
    /// </summary>
    private NearestLine GetNearestLine2DSorted( PointStation[] sortedPoints, CorridorFeatureLine corridorFl )
    {
      var lines = new List< KeyValuePair<PointStation, PointStation> >();
      for( int i = 0; i < ( sortedPoints.Count() - 1); i++ ) {
        lines.Add( new KeyValuePair<PointStation, PointStation> ( sortedPoints[ i ], sortedPoints[ i + 1 ] ) );
      }
      return new NearestLine( lines, corridorFl, m_inputSnapPoint );
    }

    /// <summary>
    /// A 3D position paired with the station it belongs to, so sorting and segment building can be
    /// done by station.
    /// </summary>
    private class PointStation
    {
      public Point3d    m_XYZ;
      public double     m_dStation;

      public PointStation()
      {
      }
    }

    /// <summary>
    /// Result of projecting the reference point onto a chain of segments in plan. It holds the
    /// index of the closest segment whose perpendicular foot lies inside it, the plan distance, and
    /// the projected 3D point.
    /// </summary>
    private class NearestLine
    {
      public Point3d pointOnLine;
      public CorridorFeatureLine corridorFeatureLine;
      public List<KeyValuePair<PointStation, PointStation>> lines = 
        new List<KeyValuePair<PointStation, PointStation>> ();

      /// <summary>
      /// A value of -1 means no segment qualified; in that case pointOnLine is never set and
      /// IsValid returns false.
      /// </summary>
      public int    nearestLineNo = -1;
      public double distance      = double.MaxValue;

      public NearestLine( List<KeyValuePair<PointStation, PointStation>> flPointPairs, 
                          CorridorFeatureLine corridorFl,
                          Point3d refPoint )
      {
        lines           = flPointPairs;
        corridorFeatureLine = corridorFl;
        GetNearest2D( refPoint );
      }

      public bool IsValid()
      {
        return nearestLineNo >= 0;
      }

      /// <summary>
      /// Mirrors the reference point across each segment's line. The midpoint of the point and its
      /// mirror is the perpendicular foot, and half their separation is the plan distance. For
      /// example, segment (0,0)–(10,0) and point (3,4) mirror to (3,−4), giving foot (3,0) and
      /// distance 4.
      /// </summary>
      private void GetNearest2D( Point3d pt3d )
      {
        var basePosXY     = new Point2d( pt3d.X, pt3d.Y );
        var nearestPosXY  = new Point2d();
        for( int i = 0; i < lines.Count; ++i ) {

          KeyValuePair<PointStation, PointStation> kv = lines[ i ];
          
          // 透視図ビューにて点線側のみ描画されているLineは1点を2回参照するため、同じ座標がペアで入Ůている。
          // それによって、distanceが2となりnearestLineNoが決定できないことがあった(2008年10月)。
          if( PointCorridorRelation.FuzzyEqual2d( kv.Key.m_XYZ, pt3d, 0.00001 ) ||
              PointCorridorRelation.FuzzyEqual2d( kv.Value.m_XYZ, pt3d, 0.00001 ) ) {
            // An exact endpoint hit ends the search; nearestPosXY is set to the reference point,
            // so the mean computed below is the reference point itself.
            distance          = 0;          // 十分0.01以下という結果。
            nearestLineNo     = i;
            nearestPosXY      = basePosXY;
            break;
          }

          var mStart       = new Point2d( kv.Key.m_XYZ.X, kv.Key.m_XYZ.Y );
          var mGoal        = new Point2d( kv.Value.m_XYZ.X, kv.Value.m_XYZ.Y );
          var nearestLine  = new Line2d(  mStart, mGoal );
          Point2d mirrored = basePosXY.Mirror( nearestLine );
          var mid          = new Point2d( ( mirrored.X + pt3d.X ) / 2, ( mirrored.Y + pt3d.Y ) / 2 );
          
          double segmentLength = mStart.GetDistanceTo( mGoal );
          // The foot lies on the segment only when neither of its distances to the two ends
          // exceeds the segment length; feet beyond either end are rejected.
          bool isMidWithinSegment = segmentLength >= mid.GetDistanceTo( mStart ) &&
                                    segmentLength >= mid.GetDistanceTo( mGoal  );

          if( !isMidWithinSegment ) {
            continue;
          }

          // for reference point whose foot lies between start and goal
          double distance2d   = basePosXY.GetDistanceTo( mirrored ) / 2;
          if( distance2d < distance ) {
            distance          = distance2d;
            nearestLineNo     = i;
            nearestPosXY      = mirrored;
          }
        }

        if( nearestLineNo >= 0 ) {
          // Averaging the mirrored point with the reference point recovers the foot in plan; its Z
          // is then interpolated from the segment's end elevations.
          var meanPosXY  = new Point2d( ( nearestPosXY.X + pt3d.X ) / 2,
                                        ( nearestPosXY.Y + pt3d.Y ) / 2 );
          KeyValuePair<PointStation, PointStation> nearestKv 
            = lines[ nearestLineNo ];  
          double nearestZ           
            = PointCorridorRelation.GetMidZ( nearestKv.Key.m_XYZ, nearestKv.Value.m_XYZ, meanPosXY );
          pointOnLine   = new Point3d( meanPosXY.X, meanPosXY.Y, nearestZ );
        }
      }
    }

    /// <summary>
    /// Per-corridor result of the search. The base feature line, the matched corridor feature line
    /// (null for links), the projected point and its station, and the station's position on the
    /// baseline are filled by the GetPointInfoOn methods.
    /// </summary>
    private class PointInfo
    {
      public FeatureLine          featureLine;

      public CorridorFeatureLine  corridorFeatureLine;
      public Point3d              pointOnCorridorFeatureLine;
      public double               station;

      /// <summary>
      /// Set to the same projected point as pointOnCorridorFeatureLine by both search paths.
      /// </summary>
      public Point3d              pointForCalculate;
      public Point3d              pointOnFeatureLine;

      public PointInfo()
      {
      }
    }

    //------------------------------------------------------
    public static bool FuzzyEqual( double d1, double d2, double tolerance )
    {
      if( d1 == d2 ) {
        return true;
      }
      return System.Math.Abs( d1 - d2 ) <= System.Math.Abs( tolerance );
    }

    /// <summary>
    /// Compares X and Y only; Z plays no part.
    /// </summary>
    public static bool FuzzyEqual2d( Point3d p1, Point3d p2, double tolerance )
    {
      // 日本測量ならば標高も重要だが。
      return FuzzyEqual( p1.X, p2.X, tolerance ) && FuzzyEqual( p1.Y, p2.Y, tolerance );
    }
  }
}
