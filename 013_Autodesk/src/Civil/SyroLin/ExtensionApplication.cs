using System;
using System.Reflection;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.PlottingServices;
using Autodesk.AutoCAD.Runtime;
using Microsoft.Win32;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Autodesk.Civil.SyroLin {
	public class ExtensionApplication : IExtensionApplication {
		public void Initialize() {

			// In a plain AutoCAD profile the collaboration add-in is never loaded.
			if (IsAcad()) return;

			//The collaboration add-in may not have been loaded through the Extension Loader API,
			//so load the dll here when it is not loaded yet.
			if (!ExtensionLoader.IsLoaded("BelretecCollaboration.dll")) {
				// Load by assembly name, so the file must be resolvable from the probing path.
				Assembly.Load("BelretecCollaboration");
			}
		}

		public void Terminate() {
		}

		/// <summary> Check if it is AutoCAD by looking for properties
		/// that tell that it is pure AutoCAD profile.
		/// </summary>
		/// <returns>true when pure AutoCAD profile</returns>
		private static bool IsAcad() {
			bool isAcad;
			try {
				// Missing key, a null profile key or a non-numeric value all throw and end in the
				// catch, so failure counts as not pure AutoCAD.
				string userRegistryProductRootKey = HostApplicationServices.Current.UserRegistryProductRootKey;
				string profileRegistryKeyName = Application.GetSystemVariable("CPROFILE").ToString();
				string profileRegistryPath = userRegistryProductRootKey + @"\Profiles\" + profileRegistryKeyName;
				RegistryKey currentUserKey = Registry.CurrentUser;
				RegistryKey profileRegistryKey = currentUserKey.OpenSubKey(profileRegistryPath);
				// An absent value defaults to 0, which converts to false.
				object value = profileRegistryKey.GetValue("IsPureAcadProfile", 0);
				double doubleValue = Convert.ToDouble(value);
				// Any nonzero number converts to true.
				isAcad = Convert.ToBoolean(doubleValue);
			}
			catch (System.Exception) {
				isAcad = false;
			}
			return isAcad;
		}

	}//class ExtensionApplication
}
