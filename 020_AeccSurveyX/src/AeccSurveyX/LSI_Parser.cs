/*
 * Reads a plain-text survey data file line by line into a Network, and writes a one-line file
 * back. Coordinate lines become SurveyPoint objects, and angle, azimuth, distance and vertical
 * lines become Observation objects. readFile is the entry point: it takes the first token of each
 * line and passes the whole line to the read method for that keyword. Each read method splits the
 * line again, strips quotes, converts its tokens, and adds a result to the shared Network only if
 * every conversion succeeded. Lines starting with "!" are never dispatched; unit keywords inside
 * them set the network's angle and distance unit codes instead.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace AeccSurveyX
{
    /// <summary>
    /// Holds only static methods that share no state. Everything parsed goes straight into the
    /// Network passed by reference; the methods change it through its own members and never replace
    /// the reference.
    /// </summary>
    public sealed class LSI_Parser
    {

        #region File Read

        /// <summary>
        /// Read data for LSI Adjust.
        /// </summary>
        /// <param name="sFile"></param>
        /// <param name="network"></param>
        public static void readFile(string sFile, ref Network network)
        {
            // File.OpenText opens the file for UTF-8 reading and throws if it is missing, so
            // nothing is added to the network in that case.
            System.IO.StreamReader cFile = File.OpenText(sFile);
            // Recomputed for every line, so it only describes the line being handled.
            bool comment = false;
            string currLine = "";
            string delimiter = " ";
            while ((currLine = cFile.ReadLine()) != null)
            {
                char[] delim = delimiter.ToCharArray();

                // Only leading spaces are removed. An indented "  NE ..." still has its keyword as
                // the first token, and an indented "!" line still counts as a comment; leading
                // tabs are kept.
                currLine = currLine.TrimStart(delim);
                // Ordinal comparison, so a line is a comment only when its first non-space
                // character is a literal "!".
                comment = currLine.StartsWith("!", StringComparison.Ordinal);
                string[] parsed = null;
                // Each pass overwrites parsed, so only the last call counts: Split with a maximum
                // count of Length - 1. For "NE 1 2 3" (8 characters, count 7) this gives NE, 1, 2,
                // 3. A one-character line such as "A" gets count 0, which returns an empty array.
                // An empty line skips the loop, so parsed stays null. The check below ignores both
                // cases.
                for (int i = 0; i < currLine.Length; i++)
                {
                    parsed = currLine.Split(delim, i);
                }
                if (parsed != null && parsed.Length > 0)
                {
                    // Upper-casing makes dispatch case-insensitive, so "ne" or "Ne" reaches
                    // read_NE like "NE". The read methods upper-case again for their own checks.
                    string newD = parsed[0].ToUpper();

                    #region Instruction Control
                    if (!comment)
                    {
                        // Each case passes the whole trimmed line rather than the tokens, because
                        // each read method splits it again with empty entries removed. An unknown
                        // keyword is passed over silently. All four point forms share read_NE,
                        // which switches on the keyword again to choose the token layout.
                        switch (newD)
                        {
                            case "NE":
                                read_NE(currLine, ref network);
                                break;
                            case "?NE":
                                read_NE(currLine, ref network);
                                break;
                            case "NEZ":
                                read_NE(currLine, ref network);
                                break;
                            case "?NEZ":
                                read_NE(currLine, ref network);
                                break;
                            case "A":
                                read_A(currLine, ref network);
                                break;
                            case "AZ":
                                read_AZ(currLine, ref network);
                                break;
                            case "D":
                                read_D(currLine, ref network);
                                break;
                            case "SD":
                                read_SD(currLine, ref network);
                                break;
                            case "VA":
                                read_VA(currLine, ref network);
                                break;
                            case "VD":
                                read_VD(currLine, ref network);
                                break;  
                        }
                    }
                    #endregion

                    #region Comment Settings

                    // All tests run on the same comment line, and a later match overwrites an
                    // earlier one. A line naming two angle units therefore keeps the last one in
                    // this order. Matching is case-sensitive and can occur anywhere in the line:
                    // "! units METERS" counts, but "! meters" does not. This parser only records
                    // the unit codes; values already read are left as they are.
                    if (comment)
                    {
                        if (currLine.Contains("RADIANS"))
                        {
                           network.pAngleUnit = 0;
                        }
                        if (currLine.Contains("MILS"))
                        {
                           network.pAngleUnit = 4;
                        }
                        if (currLine.Contains("DEC DEGREES"))
                        {
                           network.pAngleUnit = 1;
                        }
                        if (currLine.Contains("DMS"))
                        {
                           network.pAngleUnit = 2;
                        }
                        if (currLine.Contains("GRADS"))
                        {
                           network.pAngleUnit = 3;
                        }
                        if (currLine.Contains("METERS"))
                        {
                           network.pDistanceUnit = 2;
                        }
                        if (currLine.Contains("FEET"))
                        {
                           network.pDistanceUnit = 1;
                        }
                        // This test must stay after the FEET test, because "US SURVEY FEET" also
                        // contains "FEET". A line with "US SURVEY FEET" first sets pDistanceUnit
                        // to 1, then here to 3.
                        if (currLine.Contains("US SURVEY FEET"))
                        {
                           network.pDistanceUnit = 3;
                        }      
                    }
                    #endregion
                }
            }
            cFile.Close();
        }

        /// <summary>
        /// Read N,E,Z coordinate instruction.
        /// </summary>
        /// <param name="sLine"></param>
        /// <param name="network"></param>
        public static void read_NE(string sLine, ref Network network)
        {
            // success becomes false when any conversion in the chosen branch throws, and then no
            // point is created. The numeric fields start at -1.0E+20 and keep that value when
            // their tokens are not read.
            bool success = true;
            // Set to true for NE and NEZ. It decides below whether the point gets type 1 with
            // standard errors, or type 3.
            bool adjusted = false;
            bool hasElevation = false;
            bool fStdHasXY = false;
            bool hasElevStdErr = false;
            uint number = 0;
            double northing = -1.0E+20;
            double easting = -1.0E+20;
            double elevation = -1.0E+20;
            double localStdY = -1.0E+20;
            double localStdX = -1.0E+20;
            double localStdZ = -1.0E+20;
            char[] delimiter = " ".ToCharArray();
            // Remove Any Spaces
            sLine = sLine.Trim();
            // Remove Any Quotes
            sLine = sLine.Replace("\"", "");

            string[] parsed = null;

            // RemoveEmptyEntries collapses runs of spaces, so "NE 1  100.0  200.0" still yields
            // four tokens. Quotes were already removed, so a quoted number converts like a bare
            // one.
            parsed = sLine.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);

            // When called from readFile, parsed[0] is always one of the four point keywords. The
            // token count then selects the field layout within each case.
            switch (parsed[0].ToUpper())
            {
                case "NE":
                    {
                        adjusted = true;
                        try
                        {
                            // NE with 4 or 5 tokens gives number, northing, easting and an
                            // optional elevation. Trace for "NE 10 5000.0 2000.0 100.0" (5
                            // tokens): the i == 0 block reads tokens 1 to 3 and leaves i at 4. The
                            // next block reads parsed[4] as the elevation and sets i to 5, and the
                            // loop increment ends it. With 4 tokens, i reaches 4 and the elevation
                            // block is skipped.
                            if (parsed.Length == 4 || parsed.Length == 5)
                            {
                                fStdHasXY = false;
                                hasElevStdErr = false;
                                for (int i = 0; i < parsed.Length; i++)
                                {
                                    if (i == 0)
                                    {
                                        i++;
                                        number = System.Convert.ToUInt32(parsed[1]);
                                        i++;
                                        northing = System.Convert.ToDouble(parsed[2]);
                                        i++;
                                        easting = System.Convert.ToDouble(parsed[3]);
                                        i++;
                                    }
                                    if (i < parsed.Length)
                                    {
                                        // A non-numeric fifth token only clears hasElevation; the
                                        // point is still added with its horizontal position.
                                        try
                                        {
                                            elevation = System.Convert.ToDouble(parsed[i]);
                                            hasElevation = true;
                                        }
                                        catch
                                        {
                                            hasElevation = false;
                                        }
                                        i++;
                                    }
                                }
                            }
                            // Six tokens give number, northing, easting and then the northing and
                            // easting standard errors, with no elevation token. hasElevation is
                            // set anyway, so the point receives elevation's starting value of
                            // -1.0E+20.
                            if (parsed.Length == 6)
                            {
                                fStdHasXY = true;
                                hasElevStdErr = false;
                                hasElevation = true;
                                // The i == 0 block reads every field and pushes i past the array
                                // length, so the loop body runs once.
                                for (int i = 0; i < parsed.Length; i++)
                                {
                                    if (i == 0)
                                    {
                                        i++;
                                        number = System.Convert.ToUInt32(parsed[1]);
                                        i++;
                                        northing = System.Convert.ToDouble(parsed[2]);
                                        i++;
                                        easting = System.Convert.ToDouble(parsed[3]);
                                        i++;
                                        localStdY = System.Convert.ToDouble(parsed[4]);
                                        i++;
                                        localStdX = System.Convert.ToDouble(parsed[5]);
                                        i++;
                                    }
                                }
                            }
                            // Eight tokens give number, northing, easting and elevation, then the
                            // standard errors in the order northing (localStdY), easting
                            // (localStdX), elevation (localStdZ).
                            if (parsed.Length == 8)
                            {
                                fStdHasXY = true;
                                hasElevStdErr = true;
                                hasElevation = true;
                                for (int i = 0; i < parsed.Length; i++)
                                {
                                    if (i == 0)
                                    {
                                        i++;
                                        number = System.Convert.ToUInt32(parsed[1]);
                                        i++;
                                        northing = System.Convert.ToDouble(parsed[2]);
                                        i++;
                                        easting = System.Convert.ToDouble(parsed[3]);
                                        i++;
                                        elevation = System.Convert.ToDouble(parsed[4]);
                                        i++;
                                        localStdY = System.Convert.ToDouble(parsed[5]);
                                        i++;
                                        localStdX = System.Convert.ToDouble(parsed[6]);
                                        i++;
                                        localStdZ = System.Convert.ToDouble(parsed[7]);
                                        i++;
                                    }
                                }
                            }
                        }
                        catch
                        {
                            success = false;
                        }
                    }
                    break;
                case "NEZ":
                    {
                        adjusted = true;
                        try
                        {
                            // NEZ with 5 tokens is handled like NE's five-token form: the
                            // elevation comes from the fifth token and there are no standard
                            // errors.
                            if (parsed.Length == 5)
                            {
                                fStdHasXY = false;
                                hasElevStdErr = false;
                                for (int i = 0; i < parsed.Length; i++)
                                {
                                    if (i == 0)
                                    {
                                        i++;
                                        number = System.Convert.ToUInt32(parsed[1]);
                                        i++;
                                        northing = System.Convert.ToDouble(parsed[2]);
                                        i++;
                                        easting = System.Convert.ToDouble(parsed[3]);
                                        i++;
                                    }
                                    if (i < parsed.Length)
                                    {
                                        try
                                        {
                                            elevation = System.Convert.ToDouble(parsed[i]);
                                            hasElevation = true;
                                        }
                                        catch
                                        {
                                            hasElevation = false;
                                        }
                                        i++;
                                    }
                                }
                            }
                            // A fixed point is written with its elevation's standard error or without it.
                            if (parsed.Length == 7 || parsed.Length == 8)
                            {
                                fStdHasXY = true;
                                // Example: "NEZ 7 100 200 50 0.01 0.02" has 7 tokens, so
                                // hasElevStdErr is false. localStdZ then stays unread and is never
                                // copied to the point. With an eighth token, parsed[7] is read as
                                // the elevation error.
                                hasElevStdErr = parsed.Length == 8;
                                hasElevation = true;
                                for (int i = 0; i < parsed.Length; i++)
                                {
                                    if (i == 0)
                                    {
                                        i++;
                                        number = System.Convert.ToUInt32(parsed[1]);
                                        i++;
                                        northing = System.Convert.ToDouble(parsed[2]);
                                        i++;
                                        easting = System.Convert.ToDouble(parsed[3]);
                                        i++;
                                        elevation = System.Convert.ToDouble(parsed[4]);
                                        i++;
                                        localStdY = System.Convert.ToDouble(parsed[5]);
                                        i++;
                                        localStdX = System.Convert.ToDouble(parsed[6]);
                                        i++;
                                        if (hasElevStdErr)
                                            localStdZ = System.Convert.ToDouble(parsed[7]);
                                        i++;
                                    }
                                }
                            }
                        }
                        catch
                        {
                            success = false;
                        }
                    }
                    break;
                // ?NE accepts any token count. Tokens 1 to 3 are required; fewer than four tokens
                // throws IndexOutOfRangeException, and the catch drops the line. From token 4 on,
                // the loop steps two tokens at a time, trying parsed[4], parsed[6] and so on as
                // elevation; the last attempt decides elevation and hasElevation.
                case "?NE":
                    {
                        adjusted = false;
                        try
                        {
                            for (int i = 0; i < parsed.Length; i++)
                            {
                                if (i == 0)
                                {
                                    i++;
                                    number = System.Convert.ToUInt32(parsed[1]);
                                    i++;
                                    northing = System.Convert.ToDouble(parsed[2]);
                                    i++;
                                    easting = System.Convert.ToDouble(parsed[3]);
                                    i++;
                                }
                                if (i < parsed.Length)
                                {
                                    try
                                    {
                                        elevation = System.Convert.ToDouble(parsed[i]);
                                        hasElevation = true;
                                    }
                                    catch
                                    {
                                        hasElevation = false;
                                    }
                                    i++;
                                }
                            }
                        }
                        catch
                        {
                            success = false;
                        }
                    }
                    break;
                case "?NEZ":
                    {
                        // ?NEZ is parsed exactly like ?NE, with any token count. Neither form
                        // reads standard errors.
                        adjusted = false;
                        try
                        {
                            for (int i = 0; i < parsed.Length; i++)
                            {
                                if (i == 0)
                                {
                                    i++;
                                    number = System.Convert.ToUInt32(parsed[1]);
                                    i++;
                                    northing = System.Convert.ToDouble(parsed[2]);
                                    i++;
                                    easting = System.Convert.ToDouble(parsed[3]);
                                    i++;
                                }
                                if (i < parsed.Length)
                                {
                                    try
                                    {
                                        elevation = System.Convert.ToDouble(parsed[i]);
                                        hasElevation = true;
                                    }
                                    catch
                                    {
                                        hasElevation = false;
                                    }
                                    i++;
                                }
                            }
                        }
                        catch
                        {
                            success = false;
                        }
                    }
                    break;


            }

            // The point is built only on success. Its elevation is assigned only when hasElevation
            // is true; otherwise the SurveyPoint keeps its own default.
            if (success)
            {
                SurveyPoint newPoint = new SurveyPoint();
                newPoint.pPointNumber = number;
                newPoint.pEasting = easting;
                newPoint.pNorthing = northing;
                if (hasElevation)
                {
                    newPoint.pElevation = elevation;
                }
                if (adjusted)
                {
                    // NE and NEZ points get type 1 plus whichever standard errors their form
                    // carried. ?NE and ?NEZ points get type 3 and no standard errors.
                    newPoint.pPointType = 1;
                    if (fStdHasXY)
                    {
                        newPoint.pNorthingStandardError = localStdY;
                        newPoint.pEastingStandardError = localStdX;
                    }
                    if (hasElevStdErr)
                    {
                        newPoint.pElevationStandardError = localStdZ;
                    }
                }
                else
                {
                    newPoint.pPointType = 3;
                }
                // The first point read with a given number is kept. A later line with the same
                // number, of any form, is dropped without notice.
                if (!network.getPoints().ContainsKey(newPoint.pPointNumber))
                {
                    network.addPoint(newPoint);
                }
            }
        }

        /// <summary>
        /// Read A (Angle) instruction.
        /// </summary>
        /// <param name="sLine"></param>
        /// <param name="network"></param>
        public static void read_A(string sLine, ref Network network)
        {
            // All tokens are converted inside one try. Too few tokens, a non-numeric value, or a
            // point number that is negative or fractional (ToUInt32 throws) drops the whole line.
            bool success = true;

            uint fromNumber = 0;
            uint atNumber = 0;
            uint toNumber = 0;
            double angle = -1.0E+20;
            double angleError = -1.0E+20;
            char[] delimiter = " ".ToCharArray();
            // Remove Any Spaces
            sLine = sLine.Trim();
            // Remove Any Quotes
            sLine = sLine.Replace("\"", "");

            string[] parsed = null;

            parsed = sLine.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);

            // readFile calls this only for lines whose first token upper-cases to "A", so on that
            // path the try always runs.
            if (parsed[0].ToUpper() == "A")
            {
                try
                {
                    fromNumber = System.Convert.ToUInt32(parsed[1]);
                    atNumber = System.Convert.ToUInt32(parsed[2]);
                    toNumber = System.Convert.ToUInt32(parsed[3]);
                    angle = System.Convert.ToDouble(parsed[4]);
                    angleError = System.Convert.ToDouble(parsed[5]);
                }
                catch
                {
                    success = false;
                }
            }

            if (success)
            {
                Observation newO = new Observation();
                newO.pFromNumber = fromNumber;
                newO.pAtNumber = atNumber;
                newO.pToNumber = toNumber;
                newO.pAngle = angle;
                // The angle is stored as read, in whatever unit the comment lines selected. Angle
                // type 0 marks it as a three-point angle; read_AZ stores azimuths with type 4.
                newO.pAngleType = 0;
                newO.pAngleStandardError = angleError;
                // No duplicate check happens here, so repeated observation lines are each passed
                // to the network.
                network.addObservation(newO);
            }
        }

        /// <summary>
        /// Read instruction AZ (Azimuth)
        /// </summary>
        /// <param name="sLine"></param>
        /// <param name="network"></param>
        public static void read_AZ(string sLine, ref Network network)
        {
            bool success = true;

            // An azimuth names only two points, so pFromNumber is never set and keeps the
            // Observation's default.
            uint atNumber = 0;
            uint toNumber = 0;
            double angle = -1.0E+20;
            double angleError = -1.0E+20;
            char[] delimiter = " ".ToCharArray();
            // Remove Any Spaces
            sLine = sLine.Trim();
            // Remove Any Quotes
            sLine = sLine.Replace("\"", "");

            string[] parsed = null;

            parsed = sLine.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);

            if (parsed[0].ToUpper() == "AZ")
            {
                try
                {
                    // Layout is at, to, azimuth and its standard error; at least five tokens are
                    // needed, or the line adds nothing.
                    atNumber = System.Convert.ToUInt32(parsed[1]);
                    toNumber = System.Convert.ToUInt32(parsed[2]);
                    angle = System.Convert.ToDouble(parsed[3]);
                    angleError = System.Convert.ToDouble(parsed[4]);
                }
                catch
                {
                    success = false;
                }
            }

            if (success)
            {
                Observation newO = new Observation();
                newO.pAtNumber = atNumber;
                newO.pToNumber = toNumber;
                newO.pAngle = angle;
                newO.pAngleType = 4;
                newO.pAngleStandardError = angleError;
                network.addObservation(newO);
            }
        }

        /// <summary>
        /// Read instruction D (Distance).
        /// </summary>
        /// <param name="sLine"></param>
        /// <param name="network"></param>
        public static void read_D(string sLine, ref Network network)
        {
            bool success = true;

            // Same pattern as read_A: one try around all conversions, and any failure drops the
            // line without adding an observation.
            uint atNumber = 0;
            uint toNumber = 0;
            double distance = -1.0E+20;
            double distanceError = -1.0E+20;
            char[] delimiter = " ".ToCharArray();
            // Remove Any Spaces
            sLine = sLine.Trim();
            // Remove Any Quotes
            sLine = sLine.Replace("\"", "");

            string[] parsed = null;

            parsed = sLine.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);

            if (parsed[0].ToUpper() == "D")
            {
                try
                {
                    // Layout is at, to, distance and its standard error; tokens after the fifth
                    // are ignored.
                    atNumber = System.Convert.ToUInt32(parsed[1]);
                    toNumber = System.Convert.ToUInt32(parsed[2]);
                    distance = System.Convert.ToDouble(parsed[3]);
                    distanceError = System.Convert.ToDouble(parsed[4]);
                }
                catch
                {
                    success = false;
                }
            }

            if (success)
            {
                Observation newO = new Observation();
                newO.pAtNumber = atNumber;
                newO.pToNumber = toNumber;
                newO.pDistance = distance;
                // D and SD lines share the same token layout and differ only in this code: 1 here,
                // 0 in read_SD.
                newO.pDistanceType = 1;
                newO.pDistanceStandardError = distanceError;
                network.addObservation(newO);
            }
        }

        /// <summary>
        /// Read instruction SD (Slope Distance).
        /// </summary>
        /// <param name="sLine"></param>
        /// <param name="network"></param>
        public static void read_SD(string sLine, ref Network network)
        {
            bool success = true;

            uint atNumber = 0;
            uint toNumber = 0;
            double distance = -1.0E+20;
            double distanceError = -1.0E+20;
            char[] delimiter = " ".ToCharArray();
            // Remove Any Spaces
            sLine = sLine.Trim();
            // Remove Any Quotes
            sLine = sLine.Replace("\"", "");

            string[] parsed = null;

            parsed = sLine.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);

            if (parsed[0].ToUpper() == "SD")
            {
                try
                {
                    // Same layout as D: at, to, slope distance and its standard error, with a
                    // five-token minimum.
                    atNumber = System.Convert.ToUInt32(parsed[1]);
                    toNumber = System.Convert.ToUInt32(parsed[2]);
                    distance = System.Convert.ToDouble(parsed[3]);
                    distanceError = System.Convert.ToDouble(parsed[4]);
                }
                catch
                {
                    success = false;
                }
            }

            if (success)
            {
                Observation newO = new Observation();
                newO.pAtNumber = atNumber;
                newO.pToNumber = toNumber;
                newO.pDistance = distance;
                // The distance type 0 is what separates a slope distance from a D line, which
                // read_D stores as 1.
                newO.pDistanceType = 0;
                newO.pDistanceStandardError = distanceError;
                network.addObservation(newO);
            }
        }

        /// <summary>
        /// Read instruction VA (Vertical Angle).
        /// </summary>
        /// <param name="sLine"></param>
        /// <param name="network"></param>
        public static void read_VA(string sLine, ref Network network)
        {
            bool success = true;

            uint atNumber = 0;
            uint toNumber = 0;
            double vertical = -1.0E+20;
            double verticalError = -1.0E+20;
            char[] delimiter = " ".ToCharArray();
            // Remove Any Spaces
            sLine = sLine.Trim();
            // Remove Any Quotes
            sLine = sLine.Replace("\"", "");

            string[] parsed = null;

            parsed = sLine.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);

            if (parsed[0].ToUpper() == "VA")
            {
                try
                {
                    // Layout is at, to, vertical angle and its standard error; the value is stored
                    // as read, in the unit set by the comment lines.
                    atNumber = System.Convert.ToUInt32(parsed[1]);
                    toNumber = System.Convert.ToUInt32(parsed[2]);
                    vertical = System.Convert.ToDouble(parsed[3]);
                    verticalError = System.Convert.ToDouble(parsed[4]);
                }
                catch
                {
                    success = false;
                }
            }

            if (success)
            {
                Observation newO = new Observation();
                newO.pAtNumber = atNumber;
                newO.pToNumber = toNumber;
                newO.pVertical = vertical;
                // VA lines are stored with vertical type 0; read_VD stores type 2 in the same
                // fields.
                newO.pVerticalType = 0;
                newO.pVerticalStandardError = verticalError;
                network.addObservation(newO);
            }
        }

        /// <summary>
        /// Read instruction VD (Vertical).
        /// </summary>
        /// <param name="sLine"></param>
        /// <param name="network"></param>
        public static void read_VD(string sLine, ref Network network)
        {
            bool success = true;

            uint atNumber = 0;
            uint toNumber = 0;
            double vertical = -1.0E+20;
            double verticalError = -1.0E+20;
            char[] delimiter = " ".ToCharArray();
            // Remove Any Spaces
            sLine = sLine.Trim();
            // Remove Any Quotes
            sLine = sLine.Replace("\"", "");

            string[] parsed = null;

            parsed = sLine.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);

            if (parsed[0].ToUpper() == "VD")
            {
                try
                {
                    // Same four-field layout as VA. Only the vertical type written below tells the
                    // two forms apart.
                    atNumber = System.Convert.ToUInt32(parsed[1]);
                    toNumber = System.Convert.ToUInt32(parsed[2]);
                    vertical = System.Convert.ToDouble(parsed[3]);
                    verticalError = System.Convert.ToDouble(parsed[4]);
                }
                catch
                {
                    success = false;
                }
            }

            if (success)
            {
                Observation newO = new Observation();
                newO.pAtNumber = atNumber;
                newO.pToNumber = toNumber;
                newO.pVertical = vertical;
                // Type 2 distinguishes VD data from VA's type 0, which lets code reading pVertical
                // tell them apart.
                newO.pVerticalType = 2;
                newO.pVerticalStandardError = verticalError;
                network.addObservation(newO);
            }
        }

        #endregion

        #region File Write

        /// <summary>
        /// Creates a basic LSI Adjust data file.
        /// </summary>
        /// <param name="sFile"></param>
        public static void writeFile(string sFile, ref Network network)
        {
            // File.CreateText creates the file, or overwrites an existing one, as UTF-8 text.
            System.IO.StreamWriter cFile = File.CreateText(sFile);
            string delimiter = " ";
            // The header starts with "!" and a space, so readFile treats it as a comment when the
            // file is read back. Application.ProductName comes from the running Windows Forms
            // application's product information. If it contains a unit keyword such as "FEET",
            // readFile would apply that unit.
            string delim = "!" + delimiter + Application.ProductName.ToString();
            cFile.WriteLine(delim);
            int counter = network.getPoints().Count;
            // Only the header line is written; no points or observations go into the file.
            cFile.Close();
        }


        #endregion


    }
}
