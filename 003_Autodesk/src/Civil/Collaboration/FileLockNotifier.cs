using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using AcMgd = Autodesk.AutoCAD.Windows;
using System.IO;
using System.Windows;

namespace Autodesk.Civil.Collaboration
{
	/// <summary>
	/// Single shared notifier reached only through Instance.
	/// </summary>
	public class FileLockNotifier
	{
		private static FileLockNotifier _instance = null;

		/// <summary>
		/// Get the static instance of this object
		/// </summary>
		public static FileLockNotifier Instance
		{
			get
			{
				// Created on first access; later calls return the same instance.
				if (_instance == null)
				{
					_instance = new FileLockNotifier();
				}
				return _instance;
			}
		}

		/// <summary>
		/// Private class Instantiater.  Use Instance to get FileLockNotifier.
		/// </summary>
		private FileLockNotifier() { }

		public event FileLockEventHandler FileLockChanged;

		/// <summary>
		/// Raise a lock event
		/// </summary>
		/// <param name="filePath">File path for the file that is locked/unlocked</param>
		/// <param name="isLocked">Indicates whether the file is now locked or not locked.</param>
		internal void RaiseLockEvent(string filePath, bool isLocked)
		{
			// With no subscribers nothing is raised and no event args are created.
			if (this.FileLockChanged != null)
			{
				try
				{
					// An exception from a listener is swallowed so it never reaches the caller,
					// but listeners after the failing one in the invocation list are not called.
					this.FileLockChanged(this, new FileLockEventArgs(filePath, isLocked));
				}
				catch { }
			}
		}

		public delegate void FileLockEventHandler(object sender, FileLockEventArgs e);
	}
}
