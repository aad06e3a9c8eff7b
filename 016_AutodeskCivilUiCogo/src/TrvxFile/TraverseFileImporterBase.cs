/*
 * Shared frame for traverse file importers. DoImport opens the stored path and hands the reader to
 * a subclass's ImportToImp, which appends rows to _cogo2Data. On success it adjusts a single-row
 * result. Fields may carry a placeholder instead of commas so that lines can be split on commas,
 * and ReplaceCommaSymbol converts between the two.
 */
using Autodesk.Civil.Cogo;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Civil.UiCogo.Properties;

namespace Autodesk.Civil.UiCogo.TrvxFile
{
    public abstract class TraverseFileImporterBase
    {
        public const string TRVX_HEADER = "Traverse Data";
        public const string TRVX_POINT = "Point";
        public const string TRVX_LINE = "Line";
        public const string TRVX_ARC = "Arc";
        public const string TRVX_SIDE_SHOT = "Side Shot";
        public const string COMMA_SYMBOL_STRING = ",";
        public const char COMMA_SYMBOL_CHAR = ',';
        /// <summary>
        /// Stands in for a comma inside a field, so splitting a line on commas does not cut that
        /// field.
        /// </summary>
        public const string COMMA_SYMBOL_REPLACEMENT = "{B238651D-COMMA-REPLACEMENT-8FFCD77DC530}";


        private String sFile;
        protected List<CogoPaletteData> _cogo2Data = new List<CogoPaletteData>();

        public List<CogoPaletteData> Cogo2Data
        {
            get { return _cogo2Data; }
        }

        public TraverseFileImporterBase(string fileInput)
        {
            this.sFile = fileInput;
        }

        public abstract bool ImportToImp(StreamReader sr);

        /// <summary>
        /// Works in place and leaves null or empty entries alone. With true, placeholders become
        /// commas; with false, commas become placeholders.
        /// </summary>
        public static void ReplaceCommaSymbol(string[] sNewline, bool replacementToComma)
        {
            for (int i = 0; i < sNewline.Length; ++i)
            {
                string sOne = sNewline[i];
                if (sOne.IsNotNullOrEmpty())
                {
                    if (replacementToComma)
                    {
                        if (sOne.Contains(TraverseFileImporterBase.COMMA_SYMBOL_REPLACEMENT))
                        {
                            sNewline[i] = sOne.Replace(TraverseFileImporterBase.COMMA_SYMBOL_REPLACEMENT, TraverseFileImporterBase.COMMA_SYMBOL_STRING);
                        }
                    }
                    else
                    {
                        if (sOne.Contains(TraverseFileImporterBase.COMMA_SYMBOL_STRING))
                        {
                            sNewline[i] = sOne.Replace(TraverseFileImporterBase.COMMA_SYMBOL_STRING, TraverseFileImporterBase.COMMA_SYMBOL_REPLACEMENT);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Any exception, whether from opening the file or from ImportToImp, is shown in a warning
        /// box and gives false. The reader is disposed in both cases.
        /// </summary>
        public bool DoImport()
        {
            try
            {
                Utils.WriteLog("-------------- DoImport begin ---------");
                using (StreamReader sr = new StreamReader(this.sFile))
                {
                    bool result = this.ImportToImp(sr);

                    if (result)
                    {
                        this.fixLastSideType();
                    }

                    return result;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.TITLE_IMPORT_TRVX_FILE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return false;
        }

        /// <summary>
        /// When exactly one row was imported, it becomes a Point so it can serve as the point of
        /// beginning. With no rows or several rows, nothing changes.
        /// </summary>
        private void fixLastSideType()
        {
            int pos = _cogo2Data.Count - 1;
            if (pos < 0)
                return;

            var lastItem = _cogo2Data[pos];
            if (pos == 0)
            {
                lastItem.Side = TraverseFileImporterBase.TRVX_POINT;
            }
        }
    }
}
