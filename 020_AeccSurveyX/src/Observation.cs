/*
 * Holds one survey measurement from a station toward a target, with angle, distance and vertical
 * values, each paired with a type code and a standard error. Endpoints are held both as numbers
 * and as names, and Network treats a number of 0 as meaning the name applies. Measurements start
 * as SurveyConstants.kNullValue and types start as their kNone constants, except the angle type,
 * which starts at 9. The unit-taking setters convert through ConvertAngle.toRadians, while the
 * properties store values unchanged. setVertical with a unit depends on the vertical type, so
 * setVerticalType must be called first.
 */
using System.Collections;
using AeccSurveyX;

public class Observation
{
	private uint m_iFromNumber;
	private uint m_iAtNumber;
	private uint m_iToNumber;
	private string m_sFromName;
	private string m_sAtName;
	private string m_sToName;
	private double m_dAngle;
	private double m_dAngleStandardError;
	private uint m_iAngleType;
	private double m_dDistance;
	private double m_dDistanceStandardError;
	private uint m_iDistanceType;
	private double m_dVertical;
	private double m_dVerticalStandardError;
	private uint m_iVerticalType;
	private double m_dTarget;
	private uint m_iTargetType;
	private string m_sDescription;
	/// <summary>
	/// Free-text lines that writeFBKFile prints after this observation's own line.
	/// </summary>
	private ArrayList m_comments;

	public Observation()
	{
		initialize();
	}

	/// <summary>
	/// The standard errors are not set here and keep the field default of 0.0.
	/// </summary>
	private void initialize()
	{
		this.m_iFromNumber = 0u;
		this.m_iAtNumber = 0u;
		this.m_iToNumber = 0u;
		this.m_sFromName = "";
		this.m_sAtName = "";
		this.m_sToName = "";
		this.m_dAngle = SurveyConstants.kNullValue;
		// 9 is the angle type for which writeFBKFile writes no angle code.
		this.m_iAngleType = 9u;
		this.m_dDistance = SurveyConstants.kNullValue;
		this.m_iDistanceType = DistanceType.kNone;
		this.m_dVertical = SurveyConstants.kNullValue;
		this.m_iVerticalType = VerticalType.kNone;
		this.m_dTarget = SurveyConstants.kNullValue;
		this.m_iTargetType = TargetType.kNone;
		this.m_sDescription = "";
		this.m_comments = new ArrayList();
	}

	public void addComment(string sComment)
	{
		this.m_comments.Add(sComment);
	}

	/// <summary>
	/// Returns a copy, so editing the array does not change the stored comments.
	/// </summary>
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
	/// Every property routes through these virtual accessors, so a subclass override also changes
	/// property reads and writes.
	/// </summary>
	public virtual uint getFromNumber()
	{
		return this.m_iFromNumber;
	}

	public virtual void setFromNumber(uint iFromNumber)
	{
		this.m_iFromNumber = iFromNumber;
	}

	public uint pFromNumber
	{
		get
		{
			return this.getFromNumber();
		}
		set
		{
			this.setFromNumber(value);
		}
	}

	public virtual uint getAtNumber()
	{
		return this.m_iAtNumber;
	}

	public virtual void setAtNumber(uint iAtNumber)
	{
		this.m_iAtNumber = iAtNumber;
	}

	public uint pAtNumber
	{
		get
		{
			return this.getAtNumber();
		}
		set
		{
			this.setAtNumber(value);
		}
	}

	public virtual uint getToNumber()
	{
		return this.m_iToNumber;
	}

	public virtual void setToNumber(uint iToNumber)
	{
		this.m_iToNumber = iToNumber;
	}

	public uint pToNumber
	{
		get
		{
			return this.getToNumber();
		}
		set
		{
			this.setToNumber(value);
		}
	}

	public virtual string getFromName()
	{
		return this.m_sFromName;
	}

	public virtual void setFromName(string sFromName)
	{
		this.m_sFromName = sFromName;
	}

	public string pFromName
	{
		get
		{
			return this.getFromName();
		}
		set
		{
			this.setFromName(value);
		}
	}

	public virtual string getAtName()
	{
		return this.m_sAtName;
	}

	public virtual void setAtName(string sAtName)
	{
		this.m_sAtName = sAtName;
	}

	public string pAtName
	{
		get
		{
			return this.getAtName();
		}
		set
		{
			this.setAtName(value);
		}
	}

	public virtual string getToName()
	{
		return this.m_sToName;
	}

	public virtual void setToName(string sToName)
	{
		this.m_sToName = sToName;
	}

	public string pToName
	{
		get
		{
			return this.getToName();
		}
		set
		{
			this.setToName(value);
		}
	}

	public virtual double getAngle()
	{
		return this.m_dAngle;
	}

	/// <summary>
	/// Converts dAngle from the given unit code through ConvertAngle.toRadians before storing it.
	/// </summary>
	public virtual void setAngle(double dAngle, uint nAngleUnit)
	{
		this.m_dAngle = ConvertAngle.toRadians(dAngle, nAngleUnit);
	}

	/// <summary>
	/// Stores the value unchanged; the pAngle setter uses this overload, so it expects an already
	/// converted value.
	/// </summary>
	public virtual void setAngle(double dAngle)
	{
		this.m_dAngle = dAngle;
	}

	public double pAngle
	{
		get
		{
			return this.getAngle();
		}
		set
		{
			this.setAngle(value);
		}
	}

	public virtual uint getAngleType()
	{
		return this.m_iAngleType;
	}

	public virtual void setAngleType(uint iAngleType)
	{
		this.m_iAngleType = iAngleType;
	}

	public uint pAngleType
	{
		get
		{
			return this.getAngleType();
		}
		set
		{
			this.setAngleType(value);
		}
	}

	public virtual double getDistance()
	{
		return this.m_dDistance;
	}

	public virtual void setDistance(double dDistance)
	{
		this.m_dDistance = dDistance;
	}

	public double pDistance
	{
		get
		{
			return this.getDistance();
		}
		set
		{
			this.setDistance(value);
		}
	}

	public virtual uint getDistanceType()
	{
		return this.m_iDistanceType;
	}

	public virtual void setDistanceType(uint iDistanceType)
	{
		this.m_iDistanceType = iDistanceType;
	}

	public uint pDistanceType
	{
		get
		{
			return this.getDistanceType();
		}
		set
		{
			this.setDistanceType(value);
		}
	}

	public virtual double getVertical()
	{
		return this.m_dVertical;
	}

	/// <summary>
	/// The result depends on m_iVerticalType at the time of the call, so the type must be set
	/// beforehand.
	/// </summary>
	public virtual void setVertical(double dVertical, uint iAngleUnit)
	{
		switch (this.m_iVerticalType)
		{
		// For any vertical type other than 0, 1 or 2, the call is ignored and the previous value
		// stays.
		default:
			return;
		// Type 2 is stored as given, without any unit conversion.
		case 2u:
		{
			this.m_dVertical = dVertical;
			break;
		}
		// Types 0 and 1 are converted through ConvertAngle.toRadians using the unit code.
		case 0u:
		case 1u:
		{
			this.m_dVertical = ConvertAngle.toRadians(dVertical, iAngleUnit);
			break;
		}
		}
	}

	public virtual void setVertical(double dVertical)
	{
		this.m_dVertical = dVertical;
	}

	public double pVertical
	{
		get
		{
			return this.getVertical();
		}
		set
		{
			this.setVertical(value);
		}
	}

	public virtual uint getVerticalType()
	{
		return this.m_iVerticalType;
	}

	public virtual void setVerticalType(uint iVerticalType)
	{
		this.m_iVerticalType = iVerticalType;
	}

	public uint pVerticalType
	{
		get
		{
			return this.getVerticalType();
		}
		set
		{
			this.setVerticalType(value);
		}
	}

	public virtual double getTarget()
	{
		return this.m_dTarget;
	}

	/// <summary>
	/// Sets the target value and its type together; the single-argument overload leaves the type
	/// unchanged.
	/// </summary>
	public virtual void setTarget(double dTarget, uint iTargetType)
	{
		this.m_dTarget = dTarget;
		this.m_iTargetType = iTargetType;
	}

	public virtual void setTarget(double dTarget)
	{
		this.m_dTarget = dTarget;
	}

	public double pTarget
	{
		get
		{
			return this.getTarget();
		}
		set
		{
			this.setTarget(value);
		}
	}

	public virtual uint getTargetType()
	{
		return this.m_iTargetType;
	}

	public virtual void setTargetType(uint iTargetType)
	{
		this.m_iTargetType = iTargetType;
	}

	public uint pTargetType
	{
		get
		{
			return this.getTargetType();
		}
		set
		{
			this.setTargetType(value);
		}
	}

	public virtual string getDescription()
	{
		return this.m_sDescription;
	}

	public virtual void setDescription(string sDescription)
	{
		this.m_sDescription = sDescription;
	}

	public string pDescription
	{
		get
		{
			return this.getDescription();
		}
		set
		{
			this.setDescription(value);
		}
	}

	/// <summary>
	/// Unlike the accessors above, these standard-error accessors are not virtual.
	/// </summary>
	public double getAngleStandardError()
	{
		return this.m_dAngleStandardError;
	}

	public void setAngleStandardError(double dAngleStandardError)
	{
		this.m_dAngleStandardError = dAngleStandardError;
	}

	public double pAngleStandardError
	{
		get
		{
			return this.getAngleStandardError();
		}
		set
		{
			this.setAngleStandardError(value);
		}
	}

	public double getDistanceStandardError()
	{
		return this.m_dDistanceStandardError;
	}

	public void setDistanceStandardError(double dDistanceStandardError)
	{
		this.m_dDistanceStandardError = dDistanceStandardError;
	}

	public double pDistanceStandardError
	{
		get
		{
			return this.getDistanceStandardError();
		}
		set
		{
			this.setDistanceStandardError(value);
		}
	}

	public double getVerticalStandardError()
	{
		return this.m_dVerticalStandardError;
	}

	public void setVerticalStandardError(double dVerticalStandardError)
	{
		this.m_dVerticalStandardError = dVerticalStandardError;
	}

	public double pVerticalStandardError
	{
		get
		{
			return this.getVerticalStandardError();
		}
		set
		{
			this.setVerticalStandardError(value);
		}
	}
}
