/*
 * Records one instrument setup in a survey: the station and backsight by number and name, HI,
 * elevations, backsight direction and face readings, coordinates, comment lines and the
 * observations taken from it. Every numeric value starts at kNullValue and every setter stores its
 * argument unchanged, so an unset value can only be spotted by comparing with kNullValue.
 * addObservation also enters each observation's target ID into the pIDs of the Network given to
 * the constructor, so that constructor is the one to use whenever observations will be added. The
 * copy constructor carries the values and observations over, but not the network or the comments.
 */
#nullable disable
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Colors;
using System.Xml.Serialization;

public class InstrumentSetup
{
	// The instrument's point number
	private uint m_iStaNumber;
	// The backsight's point number
	private uint m_iBSNumber;
    // The instrument's point name
    private string m_sStaName;
    // The instrument's point description
    private string m_sStaDesc;
    // The backsight's point name
    private string m_sBSName;
	// The instrument's HI
	private double m_dHI;
	// The instrument's elevation
	private double m_dInstrumentElevation;
	// The azimuth of the backsight
	private double m_dBSDirection;
	// The instruments easting
	private double m_dEasting;
	// The instruments northing
	private double m_dNorthing;
	// The instruments elevation
	private double m_dElevation;
	// The instruments circle at 0
	private double m_dBSCircle;
	// The instruments backsight reading
	private double m_dBSFace1;
	// The instruments backsight reading
	private double m_dBSFace2;
	// an array of observations to this instrument
	private System.Collections.ArrayList m_observations;
	// any comment lines that proceed the DA or SS directive
	private System.Collections.ArrayList m_comments;
    //network for the instrument set up
    private Network m_network;

    ////////////////////////////////////////////////////////////////////////////
    //  InstrumentSetup Constructors
    ////////////////////////////////////////////////////////////////////////////
    public InstrumentSetup()
    {
        // kNullValue (-1e+20) marks each numeric value that has not been set.
        m_iStaNumber = 0;
        m_iBSNumber = 0;
        m_sStaName = "";
        m_sBSName = "";
        m_dHI = AeccSurveyX.SurveyConstants.kNullValue;
        m_dInstrumentElevation = AeccSurveyX.SurveyConstants.kNullValue;
        m_dBSDirection = AeccSurveyX.SurveyConstants.kNullValue;
        m_dEasting = AeccSurveyX.SurveyConstants.kNullValue;
        m_dNorthing = AeccSurveyX.SurveyConstants.kNullValue;
        m_dElevation = AeccSurveyX.SurveyConstants.kNullValue;
        // m_network is not assigned here and stays null, so addObservation, which reads
        // m_network.pIDs, needs a setup built with the Network constructor.
        m_observations = new System.Collections.ArrayList();
        m_dBSCircle = AeccSurveyX.SurveyConstants.kNullValue;
        m_dBSFace1 = AeccSurveyX.SurveyConstants.kNullValue;
        m_dBSFace2 = AeccSurveyX.SurveyConstants.kNullValue;
        m_sStaDesc = "";
        m_comments = new System.Collections.ArrayList();
    }

    public InstrumentSetup(Network network)
    {
        // Apart from this line, the fields start exactly as in the default constructor.
        m_network = network;
        m_iStaNumber = 0;
        m_iBSNumber = 0;
        m_sStaName = "";
        m_sBSName = "";
        m_dHI = AeccSurveyX.SurveyConstants.kNullValue;
        m_dInstrumentElevation = AeccSurveyX.SurveyConstants.kNullValue;
        m_dBSDirection = AeccSurveyX.SurveyConstants.kNullValue;
        m_dEasting = AeccSurveyX.SurveyConstants.kNullValue;
        m_dNorthing = AeccSurveyX.SurveyConstants.kNullValue;
        m_dElevation = AeccSurveyX.SurveyConstants.kNullValue;
        m_observations = new System.Collections.ArrayList();
        m_dBSCircle = AeccSurveyX.SurveyConstants.kNullValue;
        m_dBSFace1 = AeccSurveyX.SurveyConstants.kNullValue;
        m_dBSFace2 = AeccSurveyX.SurveyConstants.kNullValue;
        m_sStaDesc = "";
        m_comments = new System.Collections.ArrayList();
    }

    public InstrumentSetup(InstrumentSetup setup)
    {
        // Values are read through the source's p properties; m_network is not set, so the copy has
        // no network either and the same limit on addObservation applies.
        m_iStaNumber = setup.pStationNumber;
        m_iBSNumber = setup.pBSNumber;
        m_sStaName = setup.pStationName;
        m_sBSName = setup.pBSName;
        m_dHI = setup.pHI;
        m_dInstrumentElevation = setup.pInstrumentElevation;
        m_dBSDirection = setup.pBSDirection;
        m_dEasting = setup.pEasting;
        m_dNorthing = setup.pNorthing;
        m_dElevation = setup.pElevation;
        // A new list is filled from the array that pObservations returns, so later adds or
        // deleteObservations on either setup leave the other's list as it was.
        m_observations = new System.Collections.ArrayList( setup.pObservations);
        m_dBSCircle = setup.pBSCircle;
        m_dBSFace1 = setup.pBSFace1;
        m_dBSFace2 = setup.pBSFace2;
        m_sStaDesc = setup.pStationDesc;
        // Comments are not copied; the new setup starts with none.
        m_comments = new System.Collections.ArrayList();
    }

    ////////////////////////////////////////////////////////////////////////////
    //  InstrumentSetup Methods
    ////////////////////////////////////////////////////////////////////////////

    ////////////////////////////////////////////////////////////////////////////
    //	Add / get comments:
    ////////////////////////////////////////////////////////////////////////////
    public void addComment(string sComment)
    {
        // Comments are kept in call order with no check, so duplicates and null are stored too.
        m_comments.Add(sComment);
    }
    /// @return      string[]
    public string[] getComments()
    {
        // A fresh array is built on each call; writing to it leaves the stored comments unchanged.
        string[] comments = new string[m_comments.Count];
        m_comments.CopyTo(comments);
        return comments;
    }
    public string[] pComments
    {
        // Read-only: comments change only through addComment.
        get { return getComments(); }
    }
    ////////////////////////////////////////////////////////////////////////////
    //	Set/get station number:
    ////////////////////////////////////////////////////////////////////////////
    public void setStaNumber(uint iStaNumber)
    {
        // 0 is also the constructor default, so a station numbered 0 looks the same as one never
        // set.
        m_iStaNumber = iStaNumber;
    }
    /// @return      uint
    public uint getStaNumber()
    {
        return m_iStaNumber;
    }
    public uint pStationNumber
    {
        get { return getStaNumber(); }
        set { setStaNumber(value); }
    }
    ////////////////////////////////////////////////////////////////////////////
    //	Set/get backsight number:
    ////////////////////////////////////////////////////////////////////////////
    public void setBSNumber(uint iBSNumber)
    {
        // The same rule as the station number: 0 is the starting value.
        m_iBSNumber = iBSNumber;
    }

    /// @return      uint
    public uint getBSNumber()
    {
        return m_iBSNumber;
    }
    public uint pBSNumber
    {
        get { return getBSNumber(); }
        set { setBSNumber(value); }
    }
    ////////////////////////////////////////////////////////////////////////////
    //	Set/get station name:
    ////////////////////////////////////////////////////////////////////////////
    public void setStaName(string sStaName)
    {
        // Names are kept apart from numbers; setting one does not clear or change the other.
        m_sStaName = sStaName;
    }
    public string getStaName()
    {
        return m_sStaName;
    }
    public string pStationName
    {
        get { return getStaName(); }
        set { setStaName(value); }
    }
    ////////////////////////////////////////////////////////////////////////////
    //	Set/get station description:
    ////////////////////////////////////////////////////////////////////////////
    public void setStaDesc(string sStaDesc)
    {
        // The description has no number counterpart; it starts as an empty string in the default
        // and Network constructors and is carried over by the copy constructor.
        m_sStaDesc = sStaDesc;
    }
    public string getStaDesc()
    {
        return m_sStaDesc;
    }
    public string pStationDesc
    {
        get { return getStaDesc(); }
        set { setStaDesc(value); }
    }
    ////////////////////////////////////////////////////////////////////////////
    //	Set/get backsight name:
    ////////////////////////////////////////////////////////////////////////////
    public void setBSName(string sBSName)
    {
        // Backsight name and number are independent, like the station's.
        m_sBSName = sBSName;
    }
    public string getBSName()
    {
        return m_sBSName;
    }
    public string pBSName
    {
        get { return getBSName(); }
        set { setBSName(value); }
    }
    ////////////////////////////////////////////////////////////////////////////
    //	Set/get HI:
    ////////////////////////////////////////////////////////////////////////////
    public void setHI(double dHI)
    {
        // Stored as given, with no unit conversion or range check. Until it is set, pHI reads
        // kNullValue, so a sum such as elevation plus HI comes out near -1e+20.
        m_dHI = dHI;
    }

	/// @return      double
    public double getHI()
    {
        return m_dHI;
    }
    public double pHI
    {
        get { return getHI(); }
        set { setHI(value); }
    }

    ////////////////////////////////////////////////////////////////////////////
    //	Get/set BS Circle
    ////////////////////////////////////////////////////////////////////////////
    public void setBSCircle(double dBSCircle)
    {
        // The BS circle and both face readings are stored independently; nothing in this class
        // derives one from another or from pBSDirection.
        m_dBSCircle = dBSCircle;
    }

    /// @return      double
    public double getBSCircle()
    {
        return m_dBSCircle;
    }
    public double pBSCircle
    {
        get { return getBSCircle(); }
        set { setBSCircle(value); }
    }

    ////////////////////////////////////////////////////////////////////////////
    //	Get/set BS Face 1
    ////////////////////////////////////////////////////////////////////////////
    public void setBSFace1(double dBSFace1)
    {
        // Each face starts at kNullValue, so a setup with only one face set keeps kNullValue in
        // the other.
        m_dBSFace1 = dBSFace1;
    }
    /// @return      double
    public double getBSFace1()
    {
        return m_dBSFace1;
    }
    public double pBSFace1
    {
        get { return getBSFace1(); }
        set { setBSFace1(value); }
    }

    ////////////////////////////////////////////////////////////////////////////
    //	Get/set BS Face 2
    ////////////////////////////////////////////////////////////////////////////
    public void setBSFace2(double dBSFace2)
    {
        m_dBSFace2 = dBSFace2;
    }
    /// @return      double
    public double getBSFace2()
    {
        return m_dBSFace2;
    }
    public double pBSFace2
    {
        get { return getBSFace2(); }
        set { setBSFace2(value); }
    }
    ////////////////////////////////////////////////////////////////////////////
    //	Set/get Instrument Elevation:
    ////////////////////////////////////////////////////////////////////////////

    public void setInstrumentElevation(double dInstrumentElevation)
    {
        // Separate from m_dElevation: setElevation(100) and setHI(1.5) still leave
        // pInstrumentElevation at kNullValue, since nothing here adds HI to the station elevation.
        m_dInstrumentElevation = dInstrumentElevation;
    }

    public double getInstrumentElevation()
    {
        return m_dInstrumentElevation;
    }

    ////////////////////////////////////////////////////////////////////////////
    //	Set/get BS Azimuth:
    ////////////////////////////////////////////////////////////////////////////

    public void setBSDirection(double dBSDirection)
    {
        // Stored as given; no angle unit is applied or converted here.
        m_dBSDirection = dBSDirection;
    }

    public double getBSDirection()
    {
        return m_dBSDirection;
    }
    public double pBSDirection
    {
        get { return getBSDirection(); }
        set { setBSDirection(value); }
    }
    public double pInstrumentElevation
    {
        get { return getInstrumentElevation(); }
        set { setInstrumentElevation(value); }
    }

    ////////////////////////////////////////////////////////////////////////////
    //	Set/get easting:
    ////////////////////////////////////////////////////////////////////////////
    public void setEasting(double dEasting)
    {
        // Easting, northing and elevation are each set on their own, so a setup can hold some of
        // them and keep kNullValue in the others.
        m_dEasting = dEasting;
    }
    public double getEasting()
    {
        return m_dEasting;
    }
    public double pEasting
    {
        get { return getEasting(); }
        set { setEasting(value); }
    }
    ////////////////////////////////////////////////////////////////////////////
    //	Set/get northing:
    ////////////////////////////////////////////////////////////////////////////
    public void setNorthing(double dNorthing)
    {
        m_dNorthing = dNorthing;
    }

    /// @return      double
    public double getNorthing()
    {
        return m_dNorthing;
    }
    public double pNorthing
    {
        get { return getNorthing(); }
        set { setNorthing(value); }
    }
    ////////////////////////////////////////////////////////////////////////////
    //	Set/get elevation:
    ////////////////////////////////////////////////////////////////////////////
    public void setElevation(double dElevation)
    {
        m_dElevation = dElevation;
    }

    /// @return      double
    public double getElevation()
    {
        return m_dElevation;
    }
    public double pElevation
    {
        get { return getElevation(); }
        set { setElevation(value); }
    }

    ////////////////////////////////////////////////////////////////////////////
    //	Add to get observations:
    ////////////////////////////////////////////////////////////////////////////
    public void addObservation(Observation obs)
    {
        // The observation is appended first, and then its target is registered in the network.
        m_observations.Add(obs);
        // A to-number of 0 means the target is keyed by name: number 0 with name CP1 registers
        // "CP1", while number 105 with name CP1 registers 105 and ignores the name.
        if( obs.pToNumber == 0 )
        {
            // Checking Contains before Add keeps one entry per target, so several observations to
            // the same point register it once; the ID is stored as both key and value.
            if( m_network.pIDs.Contains(obs.pToName) == false ) 
                 m_network.pIDs.Add(obs.pToName, obs.pToName);
        }
        else
        {
            if( m_network.pIDs.Contains( obs.pToNumber ) == false ) 
                m_network.pIDs.Add(obs.pToNumber, obs.pToNumber);
        }
    }

    /// If this instrument has sideshots, this function will
    /// return a list of these observations
    /// @return      Observation[]
    public Observation[] getObservations()
    {
        // A new array in the order the observations were added; editing it leaves the stored list
        // as it was.
        Observation[] observations = new Observation[m_observations.Count];
        m_observations.CopyTo(observations);
        return observations;
    }
    public Observation[] pObservations
    {
        // Each read builds a new array, so a loop that indexes pObservations copies the list on
        // every access.
        get { return getObservations(); }
    }
    public void deleteObservations()
    {
        // Only the local list is cleared; IDs already registered in the network's pIDs stay there.
        m_observations.Clear();
    }
}
