/*
 * Keeps one list for each inverse kind: point to point, consecutive, radial and station-offset.
 * Each list is created with the manager and returned by reference, so callers add and remove
 * entries directly. Instance creates a manager on its first read, stores it in a static field and
 * returns that object afterwards.
 */
using System.Collections.Generic;

namespace Autodesk.Civil.UiCogo.Inverse
{
	class CogoInverseManager
	{
		private static CogoInverseManager _mgr;

		public CogoInverseManager Instance
		{
			get
			{
				// Only the first read constructs a manager. Every later read returns the stored
				// one.
				if (_mgr == null)
				{
					_mgr = new CogoInverseManager();
				}

				return _mgr;
			}
		}
		public List<CogoInversePoint2Point> PPInverses
		{
			get
			{
				return _ppInverses;
			}
		}
		public List<CogoInverseConsective> ConsectiveInverses
		{
			get
			{
				return _consectiveInverses;
			}
		}
		public List<CogoInverseRadial> RadialInverses
		{
			get
			{
				return _radialInverses;
			}
		}
		public List<CogoInverseStationOffset> StationOffsetInverses
		{
			get
			{
				return _stationOffsetInverses;
			}
		}

		/// <summary>
		/// The manager never fills these lists itself. Their entries come only from callers.
		/// </summary>
		private List<CogoInversePoint2Point> _ppInverses = new List<CogoInversePoint2Point>();
		private List<CogoInverseConsective> _consectiveInverses = new List<CogoInverseConsective>();
		private List<CogoInverseRadial> _radialInverses = new List<CogoInverseRadial>();
		private List<CogoInverseStationOffset> _stationOffsetInverses = new List<CogoInverseStationOffset>();

	}
}
