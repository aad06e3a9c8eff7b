/*
 * Holds one surveyed point: its identifiers, grid coordinates with standard errors, latitude and
 * longitude, a type code, free-text comments and a table of named user-defined properties. Each
 * value is reached through a get/set method pair and a matching p-property that calls the pair,
 * with no validation on the way in. Numeric fields start at SurveyConstants.kNullValue, the point
 * number and type at 0 and strings empty, so an untouched field can be told apart from a set one
 * by comparing against these defaults.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;
namespace AeccSurveyX
{
	public class SurveyPoint
	{

		private uint m_iPointNumber;
		private string m_sName;
		private double m_dEasting;
		private double m_dNorthing;
		private double m_dElevation;
		private double m_dNorthingStandardError;
		private double m_dEastingStandardError;
		private double m_dElevationStandardError;
		private string m_sDescription;
		private double m_dLatitude;
		private double m_dLongitude;
		private bool m_bGeodetic;
		private uint m_iPointType;
		ArrayList m_comments;

		/// <summary>
		/// This table is public and also exposed by pUDPs; its keys are property names and its
		/// values are the xUserDefinedProperty entries built by setUDP.
		/// </summary>
		public System.Collections.Hashtable m_UDPs;

		public SurveyPoint()
		{
			m_iPointNumber = 0;
			m_sName = "";
			m_dEasting = SurveyConstants.kNullValue;
			m_dNorthing = SurveyConstants.kNullValue;
			m_dElevation = SurveyConstants.kNullValue;
			m_dEastingStandardError = SurveyConstants.kNullValue;
			m_dNorthingStandardError = SurveyConstants.kNullValue;
			m_dElevationStandardError = SurveyConstants.kNullValue;
			m_sDescription = "";
			m_dLatitude = SurveyConstants.kNullValue;
			m_dLongitude = SurveyConstants.kNullValue;
			m_bGeodetic = false;
			// 0 matches SurveyPointType.kUnclassified.
			m_iPointType = 0;
			m_comments = new ArrayList();
			m_UDPs = new System.Collections.Hashtable();
		}

		public void addComment(string sComment)
		{
			m_comments.Add(sComment);
		}
		/// <summary>
		/// Copies the comments into a fresh array in insertion order, so changing the returned
		/// array leaves the stored comments alone; with none added it returns an empty array.
		/// </summary>
		public string[] getComments()
		{
			string[] result = new string[m_comments.Count];
			m_comments.CopyTo(result);
			return result;
		}

		/// <summary>
		/// Each read builds a new array through getComments.
		/// </summary>
		public string[] pComments {
			get { return getComments(); }
		}

		public uint getPointType()
		{
			return m_iPointType;
		}

		/// <summary>
		/// Any uint is stored; nothing limits it to the SurveyPointType codes.
		/// </summary>
		public void setPointType(uint iPointType)
		{
			m_iPointType = iPointType;
		}

		public uint getPointNumber()
		{
			return m_iPointNumber;
		}

		public string getName()
		{
			return m_sName;
		}

		public double getEasting()
		{
			return m_dEasting;
		}

		public double getNorthing()
		{
			return m_dNorthing;
		}

		public double getElevation()
		{
			return m_dElevation;
		}

		public double getEastingStandardError()
		{
			return m_dEastingStandardError;
		}

		public double getNorthingStandardError()
		{
			return m_dNorthingStandardError;
		}

		public double getElevationStandardError()
		{
			return m_dElevationStandardError;
		}

		public string getDescription()
		{
			return m_sDescription;
		}

		public double getLatitude()
		{
			return m_dLatitude;
		}

		public double getLongitude()
		{
			return m_dLongitude;
		}

		/// <summary>
		/// 0 is the default. DoubleBufferedControl.drawPoint labels a point by name only when its
		/// number is 0, and by number only when its name is empty.
		/// </summary>
		public void setPointNumber(uint iPointNumber)
		{
			m_iPointNumber = iPointNumber;
		}

		public void setName(string sName)
		{
			m_sName = sName;
		}
		public void setEasting(double dEasting)
		{
			m_dEasting = dEasting;
		}

		public void setNorthing(double dNorthing)
		{
			m_dNorthing = dNorthing;
		}

		public void setElevation(double dElevation)
		{
			m_dElevation = dElevation;
		}

		public void setEastingStandardError(double dEastingStandardError)
		{
			m_dEastingStandardError = dEastingStandardError;
		}

		public void setNorthingStandardError(double dNorthingStandardError)
		{
			m_dNorthingStandardError = dNorthingStandardError;
		}

		public void setElevationStandardError(double dElevationStandardError)
		{
			m_dElevationStandardError = dElevationStandardError;
		}

		public void setDescription(string sDescription)
		{
			m_sDescription = sDescription;
		}

		public void setLatitude(double dLatitude)
		{
			m_dLatitude = dLatitude;
		}

		public void setIsGeodetic(bool bGeodetic)
		{
			m_bGeodetic = bGeodetic;
		}
		public bool getIsGeodetic()
		{
			return m_bGeodetic;
		}

		public void setLongitude(double dLongitude)
		{
			m_dLongitude = dLongitude;
		}

		public uint pPointNumber {
			get { return getPointNumber(); }
			set { setPointNumber(value); }
		}

		public string pName {
			get { return getName(); }
			set { setName(value); }
		}

		public double pEasting {
			get { return getEasting(); }
			set { setEasting(value); }
		}

		public double pNorthing {
			get { return getNorthing(); }
			set { setNorthing(value); }
		}

		public double pElevation {
			get { return getElevation(); }
			set { setElevation(value); }
		}

		public double pEastingStandardError {
			get { return getEastingStandardError(); }
			set { setEastingStandardError(value); }
		}
		public double pNorthingStandardError {
			get { return getNorthingStandardError(); }
			set { setNorthingStandardError(value); }
		}

		public double pElevationStandardError {
			get { return getElevationStandardError(); }
			set { setElevationStandardError(value); }
		}

		public string pDescription {
			get { return getDescription(); }
			set { setDescription(value); }
		}

		public double pLatitude {
			get { return getLatitude(); }
			set { setLatitude(value); }
		}

		public double pLongitude {
			get { return getLongitude(); }
			set { setLongitude(value); }
		}

		public bool pIsGeodetic {
			get { return getIsGeodetic(); }
			set { setIsGeodetic(value); }
		}

		public uint pPointType {
			get { return getPointType(); }
			set { setPointType(value); }
		}

		public System.Collections.Hashtable pUDPs {
			get { return m_UDPs; }
			set {
				// The table being replaced is emptied before the new one is stored, so any other
				// holder of the old table sees it empty.
				m_UDPs.Clear();
				m_UDPs = value;
			}
		}

		/// <summary>
		/// Each overload builds an entry and adds it under sName. Hashtable.Add throws
		/// ArgumentException if that name is already present and ArgumentNullException for a null
		/// name, so an existing property cannot be overwritten this way.
		/// </summary>
		public void setUDP(string sName, string sValue, string sDescription)
		{
			xUserDefinedProperty xUDP = default(xUserDefinedProperty);
			xUDP.Name = sName;
			xUDP.Value = sValue;
			xUDP.Type = "";
			xUDP.Description = sDescription;
			m_UDPs.Add(sName, xUDP);
		}
		/// <summary>
		/// Type and Description are both left as empty strings.
		/// </summary>
		public void setUDP(string sName, string sValue)
		{
			xUserDefinedProperty xUDP = default(xUserDefinedProperty);
			xUDP.Name = sName;
			xUDP.Value = sValue;
			xUDP.Type = "";
			xUDP.Description = "";
			m_UDPs.Add(sName, xUDP);
		}

		/// <summary>
		/// Only this overload sets Type; the others store an empty string.
		/// </summary>
		public void setUDP(string sName, string sType, string sValue, string sDescription)
		{
			xUserDefinedProperty xUDP = default(xUserDefinedProperty);
			xUDP.Name = sName;
			xUDP.Type = sType;
			xUDP.Value = sValue;
			xUDP.Description = sDescription;
			m_UDPs.Add(sName, xUDP);
		}
		/// <summary>
		/// A missing key returns default(xUserDefinedProperty) instead of throwing;
		/// pUDPs.ContainsKey tests whether a property is present.
		/// </summary>
		public xUserDefinedProperty getUDP(string sKey)
		{
			xUserDefinedProperty xUDP = default(xUserDefinedProperty);
			if (m_UDPs.ContainsKey(sKey)) {
				xUDP = (xUserDefinedProperty)m_UDPs[sKey];
			}
			return xUDP;
		}
	}
}
