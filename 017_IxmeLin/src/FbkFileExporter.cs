/*
 * Writes one STN line per DataGridView row to sFilename; the StreamWriter replaces any existing
 * file and is closed by the using block even if writing throws.
 */
using System.IO;
using System.Windows.Forms;

using Autodesk.AutoCAD.EditorInput;
using ACadAp = Autodesk.AutoCAD.ApplicationServices.Application;
using Acaddbsrvices = Autodesk.AutoCAD.DatabaseServices;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace IxmeLin
{
	public class FbkFileExporter
	{
		public FbkFileExporter()
		{
		}

		internal void Export(string sFilename, DataGridViewRowCollection rows)
		{
			using (StreamWriter streamWriter = new StreamWriter(sFilename))
			{
				foreach (DataGridViewRow row in rows)
				{
                    streamWriter.WriteLine("STN {0}", "");
				}
			}
		}

	}
}
