/*
 * Holds one direction reading between an "at" and a "to" station, each known by a number and a
 * name, together with a type code from DirectionType. The value is kept in radians: setAngle
 * converts from any AngleUnit code through ConvertAngle.toRadians, while setDirection and the
 * pDirection setter store what they are given. Each p property just forwards to its get and set
 * methods. The type methods are virtual, so pDirectionType follows any override in a derived
 * class.
 */
#nullable disable
using Autodesk.AutoCAD.Runtime;
using AeccSurveyX;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Colors;
using System.Xml.Serialization;

public class Direction
{
	// The "from" pt number
	private uint m_iAtNumber;
	// The "to" pt number
	private uint m_iToNumber;
	// The "from" pt name
	private string m_sAtName;
	// The "to" pt name
	private string m_sToName;
	//The direction in radians
	private double m_dDirection;
	//The direction type
	private uint m_iDirectionType;

    ////////////////////////////////////////////////////////////////////////////
    //  Direction Constructor
    ////////////////////////////////////////////////////////////////////////////
	public Direction()
	{
        m_iAtNumber = 0;
        m_iToNumber = 0;
        m_sAtName = "";
        m_sToName = "";
        // kNullValue (-1e+20) marks a direction that has not been set.
        m_dDirection = SurveyConstants.kNullValue;
        m_iDirectionType = DirectionType.kAzimuth;
    }

    ////////////////////////////////////////////////////////////////////////////
    //  Direction Methods
    ////////////////////////////////////////////////////////////////////////////

    ////////////////////////////////////////////////////////////////////////////
    //	Set/get at station number:
    ////////////////////////////////////////////////////////////////////////////
    public void setAtNumber(uint iAtNumber)
    {
        // Stored as given; 0 is also what the constructor sets, so a station numbered 0 can't be
        // told apart from one never set.
        m_iAtNumber = iAtNumber;
    }
    public uint getAtNumber()
    {
        return m_iAtNumber;
    }
    public uint pAtNumber
    {
        get { return getAtNumber(); }
        set { setAtNumber(value); }
    }

    ////////////////////////////////////////////////////////////////////////////
    //	Set/get "to" station number:
    ////////////////////////////////////////////////////////////////////////////
    public void setToNumber(uint iToNumber)
    {
        m_iToNumber = iToNumber;
    }
    public uint getToNumber()
    {
        return m_iToNumber;
    }
    public uint pToNumber
    {
        get { return getToNumber(); }
        set { setToNumber(value); }
    }

    ////////////////////////////////////////////////////////////////////////////
    //	Set/get at station name:
    ////////////////////////////////////////////////////////////////////////////
    public void setAtName(string sAtName)
    {
        // Name and number are stored apart; setting one leaves the other unchanged.
        m_sAtName = sAtName;
    }
    public string getAtName()
    {
        return m_sAtName;
    }
    public string pAtName
    {
        get { return getAtName(); }
        set { setAtName(value); }
    }

    ////////////////////////////////////////////////////////////////////////////
    //	Set/get "to" station name:
    ////////////////////////////////////////////////////////////////////////////
    public void setToName(string sToName)
    {
        m_sToName = sToName;
    }
    public string getToName()
    {
        return m_sToName;
    }
    public string pToName
    {
        get { return getToName(); }
        set { setToName(value); }
    }

    ////////////////////////////////////////////////////////////////////////////
    //	Set direction
    ////////////////////////////////////////////////////////////////////////////
    public void setDirection(double dDirection)
    {
        // No conversion: a value in degrees passed here, or through pDirection, is kept as if it
        // were radians.
        m_dDirection = dDirection;
    }
    public virtual void setAngle(double dDirection, uint nAngleUnit)
    {
		// For example, 90 in decimal degrees stores π/2 ≈ 1.5708; a unit code that ConvertAngle
		// doesn't handle leaves the number as passed.
		m_dDirection = ConvertAngle.toRadians(dDirection, nAngleUnit);
    }
    /// Returns the direction in radians.
    /// @return      double
    public double getDirection()
    {
        // Still kNullValue if neither setter has run.
        return m_dDirection;
    }
    public double pDirection
    {
        get { return getDirection(); }
        set { setDirection(value); }
    }
    public virtual uint getDirectionType()
	{
        return m_iDirectionType;
	}
    public virtual void setDirectionType(uint iDirectionType)
	{
        // No range check, so values beyond DirectionType.kNone are kept as given.
        m_iDirectionType = iDirectionType;
	}
    public uint pDirectionType
    {
        get { return getDirectionType(); }
        set { setDirectionType(value); }
    }
}
