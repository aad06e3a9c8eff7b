/*
 * Extracts the value after the last backslash in traverse input text and converts it to a string,
 * a double or a 2D location from comma-separated coordinates. The three parse methods split the
 * text the same way before converting.
 */
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.UiCogo;

namespace Autodesk.Civil.UiCogo
{
    public static class UserInputParser
    {
        public const char CHAR_SLASH = '\\';
        public const char CHAR_COMMA = ',';
        public const string STR_SLASH = "\\";
        public const int TRVFILE_VERSION = 2;

        //TraverseFileHeader Tags:
        public const string TRVHEADER = "TrvFileHeader";
        public const string VERSION = "Version";

      
        /// <summary>
        /// Get contents after '\\' e.g. input: A\\1 output 1
        /// </summary>
        /// <param name="inputStr"></param>
        /// <returns></returns>
        public static string ParseUserInputDataForString(this string inputStr, int version)
        {
            string str = inputStr;
            if (inputStr.Contains(STR_SLASH))
            {
                // Empty segments are dropped, so A\1 gives "1" and A\ gives "A"; text made only of
                // backslashes leaves no segment and Last throws.
                var strArray = inputStr.Split(new char[] {CHAR_SLASH}, System.StringSplitOptions.RemoveEmptyEntries);
                str = strArray.Last();
            }
            return str ;
        }

        public static double ParseUserInputDataForDouble(this string inputStr, int version)
        {
            string str = inputStr;
            if (inputStr.Contains(STR_SLASH))
            {
                var strArray = inputStr.Split(new char[] { CHAR_SLASH }, System.StringSplitOptions.RemoveEmptyEntries);
                str = strArray.Last();
            }

            // Parses with the current culture and throws on text that is not a number.
            return double.Parse(str);
        }

        public static Point2d ParseUserInputDataForLocation(this string inputStr, int version)
        {
            string str = inputStr;
            if (inputStr.Contains(STR_SLASH))
            {
                var strArray = inputStr.Split(new char[] { CHAR_SLASH }, System.StringSplitOptions.RemoveEmptyEntries);
                str = strArray.Last();
            }

            // "10.5,20" gives (10.5, 20); extra parts are ignored, and fewer than two parts throw
            // an index error.
            var posArray = str.Split(new char[] { CHAR_COMMA }, System.StringSplitOptions.RemoveEmptyEntries);
            return new Point2d(double.Parse(posArray[0]), double.Parse(posArray[1]));
        }

        
    }
}
