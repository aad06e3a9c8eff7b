/*
 * String helpers for parsing numbers and booleans, checking for empty values, testing whether a
 * file can be opened for exclusive read-write, and stripping unit marks from distance and location
 * text before export.
 */
using System;
using System.IO;


namespace Autodesk.Civil.UiCogo
{
    public static class StringExtensionClass
    {
        public static double ToDouble(this string value)
        {
            try
            {
               // Parses with the current culture; null or malformed input is logged and gives NaN
               // instead of an exception.
               return  double.Parse(value);
            }
            catch (Exception e)
            {
               Utils.WriteDebugLog(e);
            }

            return Double.NaN;
        }

        public static bool IsDouble(this string value)
        {
            try
            { 
                double dbl = 0;
                // TryParse reports failure by returning false, also for null input.
                return double.TryParse(value, out dbl);
            }
            catch (Exception e)
            {
                Utils.WriteDebugLog(e);
            }
            return false;
        }

        public static bool IsNotNullOrEmpty(this string  value)
        {
            return !string.IsNullOrEmpty(value);
        }

        public static bool isNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static bool ToBool( this string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            // Comparison ignores case and surrounding spaces, so " True " and "1" give true while
            // "yes" gives false.
            value = value.Trim().ToLower();
            if (value == "1" || value == "true")
            {
                return true;
            }
            return false;
        }

        public static string AddContentWithComma(this string value, string con)
        {
            // Appends the content and then a comma: "a" with "b" gives "ab,".
            return value + con + ",";
        }

        public static bool FileWriteable(this string filePath)
        {
            bool isOK = false;
            try
            {
                var fi = new FileInfo(filePath);
                FileStream stream = null;
                try
                {
                    // An exclusive read-write open fails for a missing, locked or read-only file,
                    // and any such failure leaves the result false.
                    stream = fi.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                    isOK = true; //file exists and writable.
                }
                catch (Exception)
                {
                    //nothing
                }
                finally
                {
                    // The stream is closed at once, so the check does not hold the file open.
                    if (stream != null)
                        stream.Close();
                }
            }
            catch (Exception)
            {

                //nothing
            }
            return isOK;


        }

       public static string ExportDistance(this string sValue)
        {
            if (sValue.IsNotNullOrEmpty())
            {
                // Removes every apostrophe and every lowercase 'm', so "12.5'" and "12.5m" both
                // give "12.5".
                return sValue.Replace("'", "").Replace("m", "");
            }

            return sValue;
        }

        public static string ExportLocation(this string sValue)
        {
            // Commas become tabs before the unit marks are stripped; a null sValue throws here,
            // while ExportDistance returns null unchanged.
            sValue = sValue.Replace(',', '\t');
            return sValue.ExportDistance();
        }



    }
}
