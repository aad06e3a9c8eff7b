/*
 * Holds one survey network in memory and writes it out as a text field-book file. Points are keyed
 * by point number, or by name when the number is 0. m_IDs collects every point identifier that
 * addPoint or addObservation has seen. Setups, observations, directions and comments are kept in
 * insertion order, and directions are deduplicated by their endpoint pair. writeFBKFile emits
 * content in a fixed order: network comments, points sorted by number, directions, then each setup
 * with its observations. readLSIFile and readRW5File fill the instance through external parsers.
 */
#pragma warning disable CA1416,CA1977

using System;
using AeccSurveyX;
using System.IO;

using System.Windows.Forms;
using System.Collections;
using Autodesk.AutoCAD.Geometry;


using System.Drawing;

public class Network
{
	/// <summary>
	/// Point number (boxed uint) or name (string) mapped to its SurveyPoint; a uint key and a
	/// string key never match each other.
	/// </summary>
	private Hashtable m_points;
	/// <summary>
	/// Every point identifier seen, mapped to itself, whether it came from a point or from the
	/// target of an observation.
	/// </summary>
	private Hashtable m_IDs;
	private SurveyPoint[] m_pts;
	private ArrayList m_instrumentSetups;
	private ArrayList m_observations;
	private uint m_iAngleUnit;
	private uint m_iDistanceUnit;
	/// <summary>
	/// Direction keyed by "at to" string, holding only the first direction added for each pair.
	/// </summary>
	private Hashtable m_directions;
	/// <summary>
	/// Network-level comment lines, written first by writeFBKFile.
	/// </summary>
	private ArrayList m_comments;

	public Network()
	{
		initialize();
	}

	private void initialize()
	{
		// Default unit codes; they are stored here and only changed through the setters.
		this.m_iAngleUnit = 5u;
		this.m_iDistanceUnit = 0u;
		this.m_points = new Hashtable();
		this.m_IDs = new Hashtable();
		this.m_pts = new SurveyPoint[0];
		this.m_observations = new ArrayList();
		this.m_instrumentSetups = new ArrayList();
		this.m_directions = new Hashtable();
		this.m_comments = new ArrayList();
	}

	/// <summary>
	/// Throws from Hashtable.Add if a point with the same key is already present, because m_points
	/// is not guarded.
	/// </summary>
	public void addPoint(SurveyPoint sp)
	{
		if (sp.pPointNumber == 0u)
		{
			this.m_points.Add(sp.pName, sp);
			// The identifier may already exist because addObservation registers targets; the empty
			// catch tolerates that duplicate.
			try
			{
				this.m_IDs.Add(sp.pName, sp.pName);
			}
			catch
			{
			}
		}
		else
		{
			this.m_points.Add(sp.pPointNumber, sp);
			try
			{
				this.m_IDs.Add(sp.pPointNumber, sp.pPointNumber);
			}
			catch
			{
			}
		}
	}

	/// <summary>
	/// Returns the live table, not a copy, so callers can add or remove points directly.
	/// </summary>
	public Hashtable getPoints()
	{
		return this.m_points;
	}

	public Hashtable pPoints
	{
		get
		{
			return this.m_points;
		}
	}

	public Hashtable getIDs()
	{
		return this.m_IDs;
	}

	public Hashtable pIDs
	{
		get
		{
			return this.getIDs();
		}
	}

	/// <summary>
	/// Looks up by uint key only, so points stored by name are never found here; a missing point
	/// yields a freshly constructed SurveyPoint instead of null.
	/// </summary>
	public SurveyPoint getSurveyPoint(uint iPointNumber)
	{
		SurveyPoint surveyPoint = new SurveyPoint();
		if (this.m_points.ContainsKey(iPointNumber))
		{
			surveyPoint = (SurveyPoint)this.m_points[iPointNumber];
		}
		return surveyPoint;
	}

	/// <summary>
	/// Leaves sp untouched when the number is not present, so the caller's prior value survives.
	/// </summary>
	public void getSurveyPoint(uint iPointNumber, ref SurveyPoint sp)
	{
		if (this.m_points.ContainsKey(iPointNumber))
		{
			sp = (SurveyPoint)this.m_points[iPointNumber];
		}
	}

	/// <summary>
	/// Returns default(Point2d), which is (0,0), both when the point is missing and when either
	/// coordinate is -1E+20.
	/// </summary>
	public Point2d getPoint2d(uint iPointNumber)
	{
		SurveyPoint surveyPoint = new SurveyPoint();
		Point2d result = default(Point2d);
		if (this.m_points.ContainsKey(iPointNumber))
		{
			surveyPoint = (SurveyPoint)this.m_points[iPointNumber];
			if (surveyPoint.pEasting != -1E+20 && surveyPoint.pNorthing != -1E+20)
			{
				result = new Point2d(surveyPoint.pEasting, surveyPoint.pNorthing);
			}
		}
		return result;
	}

	/// <summary>
	/// Copies the hashtable values and insertion-sorts them ascending by pPointNumber; named points
	/// (number 0) end up first.
	/// </summary>
	public SurveyPoint[] getSurveyPoints()
	{
		SurveyPoint[] array = new SurveyPoint[this.getPoints().Count];
		this.getPoints().Values.CopyTo(array, 0);
		for (int i = 1; i < array.Length; i++)
		{
			SurveyPoint surveyPoint = array[i];
			int num;
			// Shifts while the left neighbour is >= the current item, so equal numbers are moved
			// past each other; e.g. numbers 3,0,1 become 0,1,3.
			for (num = i; num > 0 && array[num - 1].pPointNumber >= surveyPoint.pPointNumber; num--)
			{
				array[num] = array[num - 1];
			}
			array[num] = surveyPoint;
		}
		return array;
	}

	public SurveyPoint[] pSurveyPoints
	{
		get
		{
			return this.getSurveyPoints();
		}
	}

	public void addInstrumentSetup(InstrumentSetup setup)
	{
		this.m_instrumentSetups.Add(setup);
	}

	/// <summary>
	/// Returns a copy, so changing the array does not change the network.
	/// </summary>
	public InstrumentSetup[] getInstrumentSetups()
	{
		InstrumentSetup[] array = new InstrumentSetup[this.m_instrumentSetups.Count];
		this.m_instrumentSetups.CopyTo(array);
		return array;
	}

	public InstrumentSetup[] pInstrumentSetups
	{
		get
		{
			return this.getInstrumentSetups();
		}
	}

	public void setAngleUnit(uint iAngleUnit)
	{
		this.m_iAngleUnit = iAngleUnit;
	}

	public uint getAngleUnit()
	{
		return this.m_iAngleUnit;
	}

	public uint pAngleUnit
	{
		get
		{
			return this.getAngleUnit();
		}
		set
		{
			this.setAngleUnit(value);
		}
	}

	public void setDistanceUnit(uint iDistanceUnit)
	{
		this.m_iDistanceUnit = iDistanceUnit;
	}

	public uint getDistanceUnit()
	{
		return this.m_iDistanceUnit;
	}

	public uint pDistanceUnit
	{
		get
		{
			return this.getDistanceUnit();
		}
		set
		{
			this.setDistanceUnit(value);
		}
	}

	/// <summary>
	/// Registers the observation's target in m_IDs by number, or by name when the number is 0,
	/// unless it is already there.
	/// </summary>
	public void addObservation(Observation obs)
	{
		this.m_observations.Add(obs);
		if (obs.pToNumber == 0u)
		{
			if (!this.m_IDs.Contains(obs.pToName))
			{
				this.m_IDs.Add(obs.pToName, obs.pToName);
				return;
			}
		}
		else if (!this.m_IDs.Contains(obs.pToNumber))
		{
			this.m_IDs.Add(obs.pToNumber, obs.pToNumber);
		}
	}

	public Observation[] getObservations()
	{
		Observation[] array = new Observation[this.m_observations.Count];
		this.m_observations.CopyTo(array);
		return array;
	}

	public Observation[] pObservations
	{
		get
		{
			return this.getObservations();
		}
	}

	/// <summary>
	/// Builds the key from the at and to identifiers, each using the number unless it is 0, when it
	/// uses the name; e.g. at 12, to 15 gives "12 15".
	/// </summary>
	public void addDirection(Direction dir)
	{
		string text = "";
		string text2 = "";
		if (dir.pAtNumber == 0u)
		{
			text = dir.pAtName.ToString();
		}
		else
		{
			text = dir.pAtNumber.ToString();
		}
		if (dir.pToNumber == 0u)
		{
			text2 = dir.pToName.ToString();
		}
		else
		{
			text2 = dir.pToNumber.ToString();
		}
		string key = text + " " + text2;
		// A later direction for the same pair is ignored, not overwritten.
		if (!this.m_directions.Contains(key))
		{
			this.m_directions.Add(key, dir);
		}
	}

	public Hashtable getDirs()
	{
		return this.m_directions;
	}

	/// <summary>
	/// Order follows the hashtable, not the order of adding.
	/// </summary>
	public Direction[] getDirections()
	{
		Direction[] array = new Direction[this.getDirs().Count];
		this.getDirs().Values.CopyTo(array, 0);
		return array;
	}

	public Direction[] pDirections
	{
		get
		{
			return this.getDirections();
		}
	}

	public void addComment(string sComment)
	{
		this.m_comments.Add(sComment);
	}

	public string[] getComments()
	{
		string[] array = new string[this.m_comments.Count];
		this.m_comments.CopyTo(array);
		return array;
	}

	public string[] pComments
	{
		get
		{
			return this.getComments();
		}
	}

	/// <summary>
	/// The four extent methods each scan all points for min and max easting and northing, then
	/// return one corner; with an empty array each returns (0,0).
	/// </summary>
	public Point2d getLowerLeftExtent(SurveyPoint[] pts)
	{
		double num = 0.0;
		double num2 = 0.0;
		double num3 = 0.0;
		double num4 = 0.0;
		Point2d point2d = default(Point2d);
		for (int i = 0; i < pts.Length; i++)
		{
			point2d = new Point2d(pts[i].pEasting, pts[i].pNorthing);
			// Seeds all four bounds from the first point so that starting at 0 does not pull the
			// box toward the origin.
			if (i == 0)
			{
				num = point2d.X;
				num2 = point2d.Y;
				num3 = point2d.X;
				num4 = point2d.Y;
			}
			if (point2d.X < num)
			{
				num = point2d.X;
			}
			if (point2d.Y < num2)
			{
				num2 = point2d.Y;
			}
			if (point2d.X > num3)
			{
				num3 = point2d.X;
			}
			if (point2d.Y > num4)
			{
				num4 = point2d.Y;
			}
		}
		// Lower-left is (min easting, min northing).
		return new Point2d(num, num2);
	}

	public Point2d getUpperLeftExtent(SurveyPoint[] pts)
	{
		double num = 0.0;
		double num2 = 0.0;
		double num3 = 0.0;
		double num4 = 0.0;
		Point2d point2d = default(Point2d);
		for (int i = 0; i < pts.Length; i++)
		{
			point2d = new Point2d(pts[i].pEasting, pts[i].pNorthing);
			if (i == 0)
			{
				num = point2d.X;
				num2 = point2d.Y;
				num3 = point2d.X;
				num4 = point2d.Y;
			}
			if (point2d.X < num)
			{
				num = point2d.X;
			}
			if (point2d.Y < num2)
			{
				num2 = point2d.Y;
			}
			if (point2d.X > num3)
			{
				num3 = point2d.X;
			}
			if (point2d.Y > num4)
			{
				num4 = point2d.Y;
			}
		}
		// Upper-left is (min easting, max northing).
		return new Point2d(num, num4);
	}

	public Point2d getUpperRightExtent(SurveyPoint[] pts)
	{
		double num = 0.0;
		double num2 = 0.0;
		double num3 = 0.0;
		double num4 = 0.0;
		Point2d point2d = default(Point2d);
		for (int i = 0; i < pts.Length; i++)
		{
			point2d = new Point2d(pts[i].pEasting, pts[i].pNorthing);
			if (i == 0)
			{
				num = point2d.X;
				num2 = point2d.Y;
				num3 = point2d.X;
				num4 = point2d.Y;
			}
			if (point2d.X < num)
			{
				num = point2d.X;
			}
			if (point2d.Y < num2)
			{
				num2 = point2d.Y;
			}
			if (point2d.X > num3)
			{
				num3 = point2d.X;
			}
			if (point2d.Y > num4)
			{
				num4 = point2d.Y;
			}
		}
		// Upper-right is (max easting, max northing).
		return new Point2d(num3, num4);
	}

	public Point2d getLowerRightExtent(SurveyPoint[] pts)
	{
		double num = 0.0;
		double num2 = 0.0;
		double num3 = 0.0;
		double num4 = 0.0;
		Point2d point2d = default(Point2d);
		for (int i = 0; i < pts.Length; i++)
		{
			point2d = new Point2d(pts[i].pEasting, pts[i].pNorthing);
			if (i == 0)
			{
				num = point2d.X;
				num2 = point2d.Y;
				num3 = point2d.X;
				num4 = point2d.Y;
			}
			if (point2d.X < num)
			{
				num = point2d.X;
			}
			if (point2d.Y < num2)
			{
				num2 = point2d.Y;
			}
			if (point2d.X > num3)
			{
				num3 = point2d.X;
			}
			if (point2d.Y > num4)
			{
				num4 = point2d.Y;
			}
		}
		// Lower-right is (max easting, min northing).
		return new Point2d(num3, num2);
	}

	/// <summary>
	/// Anchors the rectangle at the upper-left corner with width and height from the span; e.g.
	/// points (10,5) and (20,15) give location (10,15) and size 10 by 10.
	/// </summary>
	public RectangleF getExtents()
	{
		SurveyPoint[] surveyPoints = this.getSurveyPoints();
		Point2d upperLeftExtent = this.getUpperLeftExtent(surveyPoints);
		PointF location = new PointF(Convert.ToSingle(upperLeftExtent.X), Convert.ToSingle(upperLeftExtent.Y));
		Point2d lowerLeftExtent = this.getLowerLeftExtent(surveyPoints);
		Point2d upperRightExtent = this.getUpperRightExtent(surveyPoints);
		float width = Convert.ToSingle(upperRightExtent.X - lowerLeftExtent.X);
		float height = Convert.ToSingle(upperRightExtent.Y - lowerLeftExtent.Y);
		SizeF size = new SizeF(width, height);
		return new RectangleF(location, size);
	}

	public void readLSIFile(string sLSI_File)
	{
		// Copied to a local because this cannot be passed by ref.
		Network net = this;
		LSI_Parser.readFile(sLSI_File, ref net);
	}

	public void readRW5File(string sRW5_File)
	{
		Network net = this;
		RW5_Reader.readFile(sRW5_File, ref net);
	}

	/// <summary>
	/// Any exception while writing is caught and shown in a message box, and the method then
	/// continues to the return.
	/// </summary>
	public bool writeFBKFile(string sFBKFile)
	{
		try
		{
			StreamWriter streamWriter = new StreamWriter(sFBKFile, append: false, System.Text.Encoding.UTF8);
			string sep = " ";
			string text = "";
			string text2 = "";
			uint num;
			// Network comments come first, one per line, written verbatim.
			string[] pComments = this.pComments;
			for (int i = 0; i < pComments.Length; i++)
			{
				text = pComments[i];
				streamWriter.WriteLine(text);
			}
			SurveyPoint[] pSurveyPoints = this.pSurveyPoints;
			for (int j = 0; j < pSurveyPoints.Length; j++)
			{
				// Type 1 points get the "NE" code, which becomes "NEZ" when an elevation is
				// present; other types always use "NE SS", even when an elevation follows.
				string text3 = "NE";
				string str = "NE SS";
				bool flag = false;
				string text4 = pSurveyPoints[j].pPointNumber.ToString();
				string text5 = pSurveyPoints[j].pName;
				string text6 = pSurveyPoints[j].pNorthing.ToString();
				string text7 = pSurveyPoints[j].pEasting.ToString();
				string text8 = "";
				if (pSurveyPoints[j].pPointType == 1)
				{
					flag = true;
				}
				else
				{
					flag = false;
				}
				// An elevation of -1E+20 means none, leaving the elevation field empty.
				if (-1E+20 != pSurveyPoints[j].pElevation)
				{
					if (flag)
					{
						text3 = "NEZ";
					}
					text8 = pSurveyPoints[j].pElevation.ToString();
				}
				string text9 = "";
				// A non-empty description is wrapped in double quotes.
				if ("" != pSurveyPoints[j].pDescription)
				{
					text9 = pSurveyPoints[j].pDescription;
					text9 = "\"" + text9 + "\"";
				}
				if (flag)
				{
					// The name replaces the number when the number is 0; e.g. type 1, number 7, N
					// 100, E 200, elevation 50, description IP writes NEZ 7 100 200 50 "IP".
					if (text4 == "0")
					{
						text = text3 + sep + text5 + sep + text6 + sep + text7 + sep + text8 + sep + text9;
					}
					else
					{
						text = text3 + sep + text4 + sep + text6 + sep + text7 + sep + text8 + sep + text9;
					}
				}
				else if (text4 == "0")
				{
					text = str + sep + text5 + sep + text6 + sep + text7 + sep + text8 + sep + text9;
				}
				else
				{
					text = str + sep + text4 + sep + text6 + sep + text7 + sep + text8 + sep + text9;
				}
				streamWriter.WriteLine(text);
				for (int k = 0; k < pSurveyPoints[j].pComments.Length; k++)
				{
					text = pSurveyPoints[j].pComments[k];
					streamWriter.WriteLine(text);
				}
			}
			Direction[] pDirections = this.pDirections;
			for (int l = 0; l < pDirections.Length; l++)
			{
				string text10 = "";
				string text11 = "";
				string text12 = "";
				string text13 = "";
				string text14 = pDirections[l].pDirection.ToString();
				if (pDirections[l].pAtNumber == 0u)
				{
					// Names are quoted here, unlike point names on the NE lines.
					text12 = "\"" + pDirections[l].pAtName.ToString() + "\"";
				}
				else
				{
					num = pDirections[l].pAtNumber;
					text12 = num.ToString();
				}
				if (pDirections[l].pToNumber == 0u)
				{
					text13 = "\"" + pDirections[l].pToName.ToString() + "\"";
				}
				else
				{
					num = pDirections[l].pToNumber;
					text13 = num.ToString();
				}
				num = pDirections[l].pDirectionType;
				// Type 0 writes "AZ" and types 1 to 4 write "B" with the type digit as a trailing
				// field; any other type leaves the code empty.
				switch (num)
				{
				case 0:
					text10 = "AZ";
					break;
				case 1:
					text10 = "B";
					text11 = "1";
					break;
				case 2:
					text10 = "B";
					text11 = "2";
					break;
				case 3:
					text10 = "B";
					text11 = "3";
					break;
				case 4:
					text10 = "B";
					text11 = "4";
					break;
				}
				// E.g. type 2, at 5, to 6, direction 0.5 writes B 5 6 0.5 2.
				text = text10 + sep + text12 + sep + text13 + sep + text14 + sep + text11;
				streamWriter.WriteLine(text);
			}
			InstrumentSetup[] pInstrumentSetups = this.pInstrumentSetups;
			for (int m = 0; m < pInstrumentSetups.Length; m++)
			{
				string str2 = "STN";
				string str3 = "BS";
				string text15 = "";
				num = pInstrumentSetups[m].pStationNumber;
				string text16 = num.ToString();
				string text17 = pInstrumentSetups[m].pStationName.ToString();
				num = pInstrumentSetups[m].pBSNumber;
				string text18 = num.ToString();
				string text19 = pInstrumentSetups[m].pBSName.ToString();
				string text20 = "";
				if (pInstrumentSetups[m].pHI != -1E+20)
				{
					text20 = pInstrumentSetups[m].pHI.ToString();
				}
				// A backsight circle of 0 or -1E+20 is omitted.
				if (pInstrumentSetups[m].pBSCircle != -1E+20 && pInstrumentSetups[m].pBSCircle != 0.0)
				{
					text15 = pInstrumentSetups[m].pBSCircle.ToString();
				}
				// STN and BS lines are written only when the setup has observations.
				if (pInstrumentSetups[m].pObservations.Length != 0)
				{
					if (text16 == "0")
					{
						text = str2 + sep + text17 + sep + text20;
					}
					else
					{
						text = str2 + sep + text16 + sep + text20;
					}
					streamWriter.WriteLine(text);
					// A BS line is written only when exactly one of number and name is set; if
					// both or neither are set, no backsight line is written.
					if (text18 != "0" && text19 == "")
					{
						text = str3 + sep + text18 + sep + text15;
						streamWriter.WriteLine(text);
					}
					else if (text18 == "0" && text19 != "")
					{
						text = str3 + sep + text19 + sep + text15;
						streamWriter.WriteLine(text);
					}
				}
				// Setup comments are written even when the setup has no observations.
				string[] pComments2 = pInstrumentSetups[m].pComments;
				for (int n = 0; n < pComments2.Length; n++)
				{
					text = pComments2[n];
					streamWriter.WriteLine(text);
				}
				if (pInstrumentSetups[m].pObservations.Length == 0)
				{
					continue;
				}
				Observation[] pObservations = pInstrumentSetups[m].pObservations;
				for (int num2 = 0; num2 < pObservations.Length; num2++)
				{
					string text24 = "PRISM";
					string text25 = "";
					num = pObservations[num2].pToNumber;
					string text26 = num.ToString();
					string text27 = pObservations[num2].pToName.ToString();
					string text28 = "";
					string text29 = "";
					string text30 = "";
					string text31 = "";
					string text32 = "\"" + pObservations[num2].pDescription + "\"";
					// text2 holds the last target height written and persists across setups, so a
					// PRISM line appears only when the height changes.
					if (pObservations[num2].pTarget != -1E+20 && text2 != pObservations[num2].pTarget.ToString())
					{
						text2 = pObservations[num2].pTarget.ToString();
						text = text24 + sep + text2;
						streamWriter.WriteLine(text);
					}
					num = pObservations[num2].pAngleType;
					// Types 0 and 2 give F1, 3 gives F2, 1 gives DD and 4 gives ZD; 5, 8, 6 and 7
					// give BD with 1 to 4 in an extra field; 9 leaves the code empty.
					switch (num)
					{
					case 0:
						text25 = "F1";
						break;
					case 4:
						text25 = "ZD";
						break;
					case 5:
						text25 = "BD";
						text31 = "1";
						break;
					case 8:
						text25 = "BD";
						text31 = "2";
						break;
					case 6:
						text25 = "BD";
						text31 = "3";
						break;
					case 7:
						text25 = "BD";
						text31 = "4";
						break;
					case 1:
						text25 = "DD";
						break;
					case 2:
						text25 = "F1";
						break;
					case 3:
						text25 = "F2";
						break;
					case 9:
						break;
					}
					num = pObservations[num2].pVerticalType;
					// Vertical types 0 and 1 append VA and 2 appends VD; other types append
					// nothing.
					switch (num)
					{
					case 1:
						text25 = text25 + sep + "VA";
						break;
					case 2:
						text25 = text25 + sep + "VD";
						break;
					case 0:
						text25 = text25 + sep + "VA";
						break;
					}
					// Values of -1E+20 are written as the literal NULL.
					if (pObservations[num2].pAngle != -1E+20)
					{
						text28 = pObservations[num2].pAngle.ToString();
					}
					else
					{
						text28 = "NULL";
					}
					if (pObservations[num2].pDistance != -1E+20)
					{
						text29 = pObservations[num2].pDistance.ToString();
					}
					else
					{
						text29 = "NULL";
					}
					_ = pObservations[num2].pDistanceType;
					if (pObservations[num2].pVertical != -1E+20)
					{
						text30 = pObservations[num2].pVertical.ToString();
					}
					else
					{
						text30 = "NULL";
					}
					// The BD digit sits between angle and distance, so non-BD lines get a double
					// space; e.g. F1 VA 12 1.2  30 1.5 "".
					if (text26 == "0")
					{
						text = text25 + sep + text27 + sep + text28 + sep + text31 + sep + text29 + sep + text30 + sep + text32;
					}
					else
					{
						text = text25 + sep + text26 + sep + text28 + sep + text31 + sep + text29 + sep + text30 + sep + text32;
					}
					streamWriter.WriteLine(text);
					for (int num3 = 0; num3 < pObservations[num2].pComments.Length; num3++)
					{
						text = pObservations[num2].pComments[num3];
						streamWriter.WriteLine(text);
					}
				}
			}
			// A trailing blank line ends the file; the writer is only closed on the success path.
			streamWriter.WriteLine("");
			streamWriter.Close();
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.ToString());
		}
		return true;
	}
}
