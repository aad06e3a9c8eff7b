/*
 * Reads a comma-separated text file line by line and builds up a Network of survey points,
 * instrument setups, observations, directions and comments. readFile trims each line and splits it
 * on commas. It takes the first two letters of the first field as the record type and hands the
 * field array to one read_ method, which scans the remaining fields by two-character prefix. All
 * parsing state lives in static fields: the open InstrumentSetup, the latest Observation and
 * SurveyPoint, the last HI and HR values and an OC flag, so each record depends on the records
 * before it and only one file can be read at a time. An open setup reaches the network only when a
 * later record replaces it or when readFile finishes, after which every static is reset.
 */
namespace AeccSurveyX;

public sealed class RW5_Reader
{
    /// <summary>
    /// The setup that records are currently attached to. It is not yet in the network and is handed
    /// to m_network.addInstrumentSetup only when another setup replaces it or when readFile reaches
    /// the end of the file.
    /// </summary>
    private static InstrumentSetup m_setupCurrent;
    /// <summary>
    /// Most recent Observation built by an observation record. While a setup is open, comment lines
    /// attach to it.
    /// </summary>
    private static Observation m_obsCurrent;
    /// <summary>
    /// Most recent SurveyPoint, created by SP, GS, AP, DE or GK, or by read_OC for a station not
    /// yet in pIDs. Comment lines go to it while no setup is open.
    /// </summary>
    private static SurveyPoint m_spCurrent;
    /// <summary>
    /// Last HR value read by read_LS, starting at -1E+20. It is copied into pTarget of every later
    /// observation unless that record carries its own HR field.
    /// </summary>
    private static double m_dTH_Current;
    /// <summary>
    /// Last HI value read by read_LS, starting at -1E+20. Setups opened by read_BK, addObservation,
    /// read_FD and read_FR take it as their pHI.
    /// </summary>
    private static double m_dHI_Current;
    /// <summary>
    /// Network that records are written into. readFile points it at the caller's object and sets it
    /// to null on exit, so the read_ methods only have a target during a readFile call.
    /// </summary>
    private static Network m_network;
    /// <summary>
    /// Set by readFile right after an OC record is read, and cleared by read_OC itself and by
    /// read_BK. While it is true, the next BK record fills in the setup the OC record opened
    /// instead of starting its own.
    /// </summary>
    private static bool m_bOC;
    /// <summary>
    /// Gives the statics the same starting values that readFile restores on exit, with -1E+20
    /// standing for an HI or HR value not yet read. The Network made here is replaced by the first
    /// readFile call.
    /// </summary>
    static RW5_Reader()
    {
        m_spCurrent = null;
        m_setupCurrent = null;
        m_obsCurrent = null;
        m_network = new Network();
        m_dTH_Current = -1E+20;
        m_dHI_Current = -1E+20;
        m_bOC = false;
    }

    /// <summary>
    /// Parses sFile into network and returns true whenever it returns. An error on an individual
    /// line is shown in a message box and skipped rather than ending the read. The network argument
    /// is never reassigned, so the caller's object is filled in place. The file is decoded with
    /// Encoding.Default.
    /// </summary>
    public static bool readFile(string sFile, ref Network network)
    {
        // The statics are bound to the caller's network first, because every read_ method writes
        // through m_network.
        m_network = network;
        var reader = new System.IO.StreamReader(sFile, System.Text.Encoding.Default);
        // Reassigned on every line by the StartsWith test below; the dispatch default can set it
        // back to true for unknown record types.
        bool isComment = false;
        string line = "";
        // One iteration per physical line. Lines are handled independently except for the shared
        // static state they read and update.
        while ((line = reader.ReadLine()) != null)
        {
            // Any exception from parsing or from a read_ method is confined to this line, so a bad
            // record does not stop the rest of the file from loading.
            try
            {
                char[] trimChars = " ".ToCharArray();
                // Only leading spaces are removed, not tabs. Indented records are still
                // recognised, and comment lines are stored without their leading spaces.
                line = line.TrimStart(trimChars);
                char[] separators = ",".ToCharArray();
                // A line starting with -- is a comment line. It skips splitting and dispatch and
                // goes straight to the comment routing below.
                isComment = line.StartsWith("--", System.StringComparison.Ordinal);
                string[] fields = null;
                if (!isComment)
                {
                    // Each pass re-splits the line on commas with a piece limit of i, so only the
                    // last pass counts: fields ends up as the split limited to line length minus
                    // one pieces. An empty line leaves fields null, and a one-character line gives
                    // an empty array, so neither reaches the dispatch or the comment routing.
                    int lastIndex = line.Length - 1;
                    for (int i = 0; i <= lastIndex; i++)
                    {
                        fields = line.Split(separators, i);
                    }
                    if (fields != null && fields.Length != 0)
                    {
                        // The record type is the first two characters of the first field,
                        // upper-cased, so sp and SPX both dispatch as SP. Field prefixes inside
                        // the read_ methods are matched case-sensitively, so their codes must be
                        // upper case. A first field shorter than two characters throws here and is
                        // reported by the catch below.
                        string recordType = fields[0].ToUpper().Substring(0, 2);
                        switch (recordType)
                        {
                            case "JB":
                                read_JB(fields);
                                break;
                            case "MO":
                                read_MO(fields);
                                break;
                            case "SP":
                                read_SP(fields);
                                break;
                            case "GS":
                                read_GS(fields);
                                break;
                            case "AP":
                                read_AP(fields);
                                break;
                            case "DE":
                                read_DE(fields);
                                break;
                            case "GK":
                                read_GK(fields);
                                break;
                            // read_OC clears m_bOC on entry. Setting the flag afterwards marks
                            // that an OC record was just read, which read_BK checks in order to
                            // reuse that setup.
                            case "OC":
                                read_OC(fields);
                                m_bOC = true;
                                break;
                            case "LS":
                                read_LS(fields);
                                break;
                            case "BK":
                                read_BK(fields);
                                break;
                            case "BD":
                                read_BD(fields);
                                break;
                            // BV is handled exactly like BR.
                            case "BV":
                                read_BR(fields);
                                break;
                            case "BR":
                                read_BR(fields);
                                break;
                            case "RF":
                                read_RF(fields);
                                break;
                            case "RB":
                                read_RB(fields);
                                break;
                            case "SS":
                                read_SS(fields);
                                break;
                            case "SK":
                                read_SK(fields);
                                break;
                            case "TR":
                                read_TR(fields);
                                break;
                            case "OB":
                                read_OB(fields);
                                break;
                            case "CL":
                                read_CL(fields);
                                break;
                            case "FD":
                                read_FD(fields);
                                break;
                            case "FR":
                                read_FR(fields);
                                break;
                            // An unrecognised record type is kept as a comment rather than
                            // dropped, so its text is routed by the same rules as lines starting
                            // with --.
                            default:
                                isComment = true;
                                break;
                        }
                    }
                }
                // Comments go to the innermost open object. Before any point or setup exists they
                // go to the network, and while no setup is open they go to the latest point. Once
                // a setup exists they go to m_obsCurrent, or to the setup itself when no
                // observation has been read yet. Each stored line gets a leading exclamation mark.
                if (isComment)
                {
                    if (m_setupCurrent == null && m_spCurrent == null)
                    {
                        m_network.addComment("!" + line);
                    }
                    // The point is used only while no setup is open. Once an OC, BK, LS or
                    // observation record opens a setup, comments go there instead.
                    if (m_spCurrent != null && m_setupCurrent == null)
                    {
                        m_spCurrent.addComment("!" + line);
                    }
                    if (m_setupCurrent != null)
                    {
                        if (m_obsCurrent != null)
                        {
                            m_obsCurrent.addComment("!" + line);
                        }
                        else
                        {
                            m_setupCurrent.addComment("!" + line);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Shows the full exception text to the user and continues with the next line;
                // nothing is rethrown.
                _ = System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }
        // Setups are added to the network only when they are replaced, so the last open setup is
        // still pending here. It must be flushed before the statics are cleared, or it would be
        // lost.
        if (m_setupCurrent != null)
        {
            m_network.addInstrumentSetup(m_setupCurrent);
        }
        reader.Close();
        // Every static returns to its starting state, so a later call begins with no open setup,
        // point or observation, no HI or HR value and a cleared OC flag.
        m_spCurrent = null;
        m_setupCurrent = null;
        m_obsCurrent = null;
        m_network = null;
        m_dTH_Current = -1E+20;
        m_dHI_Current = -1E+20;
        m_bOC = false;
        return true;
    }

    /// <summary>
    /// Fills sp from the fields after the record type. It then removes any entry with the same
    /// number or name from the network's point collection, so the caller's addPoint that follows
    /// does not meet the old entry. It returns true in every case. A parse failure leaves the
    /// affected property untouched, except for PN, which falls back to a quoted name.
    /// </summary>
    private static bool initializeSurveyPoint(string[] sCmdParams, SurveyPoint sp)
    {
        bool result = true;
        string token = "";
        string value = "";
        checked
        {
            int lastIndex = sCmdParams.Length - 1;
            // Index 0 holds the record type, so scanning starts at 1. Each field is tested against
            // every prefix, and a later field with the same prefix overwrites an earlier one.
            for (int i = 1; i <= lastIndex; i++)
            {
                token = sCmdParams[i];
                // PN12 sets pPointNumber to 12. A value that Convert.ToUInt32 rejects, such as CP1
                // or -5, is stored as a quoted name instead, so PNCP1 gives pName "CP1" with the
                // quotes included.
                if (token.StartsWith("PN", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    _ = value.Replace(" ", "");
                    try
                    {
                        sp.pPointNumber = System.Convert.ToUInt32(value);
                    }
                    catch
                    {
                        value = "\"" + value + "\"";
                        sp.pName = value;
                    }
                }
                // The space after N is part of the prefix, so only fields written as N followed by
                // a space set pNorthing. A value that does not parse as a double under the current
                // culture is ignored.
                if (token.StartsWith("N ", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        sp.pNorthing = System.Convert.ToDouble(value);
                    }
                    catch
                    {
                    }
                }
                // Requiring E followed by a space keeps this check from catching EL fields, which
                // are handled next.
                if (token.StartsWith("E ", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        sp.pEasting = System.Convert.ToDouble(value);
                    }
                    catch
                    {
                    }
                }
                // EL followed by a number sets pElevation. EL fields never match the E check above
                // because their second character is L, not a space.
                if (token.StartsWith("EL", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        sp.pElevation = System.Convert.ToDouble(value);
                    }
                    catch
                    {
                    }
                }
                // A field starting with -- carries the point description; everything after the two
                // dashes is kept as written.
                if (token.StartsWith("--", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    sp.pDescription = value;
                }
            }
            // A point without a number is looked up by its quoted name, and a numbered point by
            // its number. PN0 also counts as unnumbered. For example, a second SP record for PN12
            // removes the earlier point 12 here before read_SP adds the new one.
            if (sp.pPointNumber == 0u)
            {
                if (m_network.getPoints().ContainsKey(sp.pName))
                {
                    m_network.getPoints().Remove(sp.pName);
                }
            }
            else if (m_network.getPoints().ContainsKey(sp.pPointNumber))
            {
                m_network.getPoints().Remove(sp.pPointNumber);
            }
            return result;
        }
    }

    /// <summary>
    /// Shared handler for SS, SK, TR, OB and CL records. It builds an Observation from the fields
    /// and makes sure the open setup is the one at the observation's OP point, flushing and
    /// replacing it when it is not. It then adds the observation to that setup.
    /// </summary>
    private static void addObservation(string[] sCmdParams)
    {
        bool needNewSetup = false;
        var observation = new Observation();
        // The observation becomes the comment target before parsing starts, so comment lines after
        // this record attach to it.
        m_obsCurrent = observation;
        string token = "";
        string value = "";
        checked
        {
            int lastIndex = sCmdParams.Length - 1;
            for (int i = 1; i <= lastIndex; i++)
            {
                token = sCmdParams[i];
                // OP names the point the observation is taken from. It is parsed the same way as
                // PN, with non-numeric values stored as a quoted pAtName.
                if (token.StartsWith("OP", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    _ = value.Replace(" ", "");
                    try
                    {
                        observation.pAtNumber = System.Convert.ToUInt32(value);
                    }
                    catch
                    {
                        value = "\"" + value + "\"";
                        observation.pAtName = value;
                    }
                }
                // FP names the observed point, stored in pToNumber or as a quoted pToName.
                if (token.StartsWith("FP", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    _ = value.Replace(" ", "");
                    try
                    {
                        observation.pToNumber = System.Convert.ToUInt32(value);
                    }
                    catch
                    {
                        value = "\"" + value + "\"";
                        observation.pToName = value;
                    }
                }
                // AR stores the angle as read with pAngleType 0. If a record carries several of
                // AR, AL and AZ, the last one in field order wins.
                if (token.StartsWith("AR", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pAngle = System.Convert.ToDouble(value);
                        observation.pAngleType = 0u;
                    }
                    catch
                    {
                    }
                }
                // Negating the value puts AL on the same signed scale as AR, so AL45 and AR-45
                // both give pAngle -45 with type 0.
                if (token.StartsWith("AL", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pAngle = 0.0 - System.Convert.ToDouble(value);
                        observation.pAngleType = 0u;
                    }
                    catch
                    {
                    }
                }
                // AZ keeps its value unchanged but marks it with pAngleType 4.
                if (token.StartsWith("AZ", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pAngle = System.Convert.ToDouble(value);
                        observation.pAngleType = 4u;
                    }
                    catch
                    {
                    }
                }
                // VA, ZE and CE all write pVertical and differ only in pVerticalType: 1, 0 and 2
                // respectively. The last of them in the record wins.
                if (token.StartsWith("VA", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pVertical = System.Convert.ToDouble(value);
                        observation.pVerticalType = 1u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("ZE", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pVertical = System.Convert.ToDouble(value);
                        observation.pVerticalType = 0u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("CE", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pVertical = System.Convert.ToDouble(value);
                        observation.pVerticalType = 2u;
                    }
                    catch
                    {
                    }
                }
                // SD and HD both write pDistance, with pDistanceType 0 for SD and 1 for HD.
                if (token.StartsWith("SD", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pDistance = System.Convert.ToDouble(value);
                        observation.pDistanceType = 0u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("HD", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pDistance = System.Convert.ToDouble(value);
                        observation.pDistanceType = 1u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("--", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    observation.pDescription = value;
                }
            }
            // Every observation gets the most recent LS HR value, or -1E+20 if no LS record with
            // HR has been read.
            observation.pTarget = m_dTH_Current;
            // A new setup is needed when none is open, when the open one has neither a name nor a
            // number, or when its station number or station name differs from the observation's OP
            // value.
            if (m_setupCurrent == null)
            {
                needNewSetup = true;
            }
            if (m_setupCurrent != null)
            {
                // A setup with an empty name and a zero number has no station to match, so it is
                // replaced rather than reused.
                if (m_setupCurrent.pStationName == "" && m_setupCurrent.pStationNumber == 0u)
                {
                    needNewSetup = true;
                }
                // Example: with setup 5 open, an SS record with OP7 fails the number check, so
                // setup 5 goes to the network and a setup for 7 is opened. An SS record with OP5
                // keeps setup 5 only if the name fields also compare equal.
                if (m_setupCurrent.pStationNumber != observation.pAtNumber)
                {
                    needNewSetup = true;
                }
                if (m_setupCurrent.pStationName != observation.pAtName)
                {
                    needNewSetup = true;
                }
            }
            if (needNewSetup)
            {
                if (m_setupCurrent != null)
                {
                    // The replaced setup is added to the network before the new one takes its
                    // place, so its observations are kept.
                    m_network.addInstrumentSetup(m_setupCurrent);
                }
                // The new setup takes its station from the observation and its pHI from the last
                // LS HI value. Unlike the setups made in read_FD and read_FR, it is given
                // m_network as a constructor argument.
                m_setupCurrent = new InstrumentSetup(m_network)
                {
                    pStationNumber = observation.pAtNumber,
                    pStationName = observation.pAtName,
                    pHI = m_dHI_Current
                };
            }
            if (m_setupCurrent != null)
            {
                // By this point m_setupCurrent is non-null on every path, so the observation is
                // always attached.
                m_setupCurrent.addObservation(observation);
            }
        }
    }

    /// <summary>
    /// JB fields become network comments. NM becomes JOB followed by the value, and DT and TM
    /// become lines prefixed with ! DATE: and ! TIME:. Other fields are ignored.
    /// </summary>
    private static void read_JB(string[] sCmdParams)
    {
        string token = "";
        string value = "";
        checked
        {
            int lastIndex = sCmdParams.Length - 1;
            for (int i = 1; i <= lastIndex; i++)
            {
                token = sCmdParams[i];
                if (token.StartsWith("NM", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    value = "JOB " + value;
                    m_network.addComment(value);
                }
                if (token.StartsWith("DT", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    value = "! DATE: " + value;
                    m_network.addComment(value);
                }
                if (token.StartsWith("TM", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    value = "! TIME: " + value;
                    m_network.addComment(value);
                }
            }
        }
    }

    /// <summary>
    /// MO fields are turned into network comment lines. UN, EC and AU codes are mapped to fixed
    /// text, and SF is copied with an SF prefix. Codes that do not parse stay 0 and so produce the
    /// first mapping, and numeric codes outside the listed ones add nothing.
    /// </summary>
    private static void read_MO(string[] sCmdParams)
    {
        string token = "";
        string value = "";
        checked
        {
            int lastIndex = sCmdParams.Length - 1;
            for (int i = 1; i <= lastIndex; i++)
            {
                token = sCmdParams[i];
                if (token.StartsWith("AD", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    uint code = 0u;
                    try
                    {
                        code = System.Convert.ToUInt32(value);
                    }
                    catch
                    {
                    }
                    if (code != 0u)
                    {
                    }
                }
                if (token.StartsWith("UN", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    string comment = "";
                    uint code = 0u;
                    try
                    {
                        code = System.Convert.ToUInt32(value);
                    }
                    catch
                    {
                    }
                    // 0 gives UNIT FOOT and 1 gives UNIT METER. 2 breaks out of the switch to UNIT
                    // USFOOT below, while continue skips that trailing line for every other case.
                    // A value such as UNx fails to parse, keeps code 0 and is reported as UNIT
                    // FOOT.
                    switch (code)
                    {
                        case 0u:
                            comment = "UNIT FOOT";
                            m_network.addComment(comment);
                            continue;
                        case 1u:
                            comment = "UNIT METER";
                            m_network.addComment(comment);
                            continue;
                        case 2u:
                            break;
                        default:
                            continue;
                    }
                    comment = "UNIT USFOOT";
                    m_network.addComment(comment);
                }
                // SF is passed through unchanged after an SF prefix, without parsing.
                if (token.StartsWith("SF", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    value = "SF " + value;
                    m_network.addComment(value);
                }
                // An EC value that does not parse keeps code 0 and is reported as CR OFF.
                if (token.StartsWith("EC", System.StringComparison.Ordinal))
                {
                    string comment;
                    value = token.Substring(2);
                    uint code = 0u;
                    try
                    {
                        code = System.Convert.ToUInt32(value);
                    }
                    catch
                    {
                    }
                    // 0 adds CR OFF and 1 breaks out of the switch to CR ON; other codes add
                    // nothing.
                    switch (code)
                    {
                        case 0u:
                            comment = "CR OFF";
                            m_network.addComment(comment);
                            continue;
                        case 1u:
                            break;
                        default:
                            continue;
                    }
                    comment = "CR ON";
                    m_network.addComment(comment);
                }
                _ = token.StartsWith("EO", System.StringComparison.Ordinal);
                // Fields that are not AU end their iteration here, so the angle-unit handling
                // below runs only for AU fields.
                if (!token.StartsWith("AU", System.StringComparison.Ordinal))
                {
                    continue;
                }
                string angleComment;
                value = token.Substring(2);
                uint angleCode = 0u;
                try
                {
                    angleCode = System.Convert.ToUInt32(value);
                }
                catch
                {
                }
                // 0 adds UNIT DMS and 1 breaks out of the switch to UNIT GRAD; any other code adds
                // nothing, and a value that fails to parse counts as 0.
                switch (angleCode)
                {
                    case 0u:
                        angleComment = "UNIT DMS";
                        m_network.addComment(angleComment);
                        continue;
                    case 1u:
                        break;
                    default:
                        continue;
                }
                angleComment = "UNIT GRAD";
                m_network.addComment(angleComment);
            }
        }
    }

    /// <summary>
    /// Creates a point of pPointType 1 from the fields and makes it the comment target.
    /// initializeSurveyPoint returns true in every case, so the point is always added to the
    /// network.
    /// </summary>
    private static void read_SP(string[] sCmdParams)
    {
        var surveyPoint = new SurveyPoint();
        m_spCurrent = surveyPoint;
        if (initializeSurveyPoint(sCmdParams, surveyPoint))
        {
            surveyPoint.pPointType = 1u;
            m_network.addPoint(surveyPoint);
        }
    }

    /// <summary>
    /// Same as read_SP except that the point gets pPointType 2; AP, DE and GK records are handled
    /// the same way.
    /// </summary>
    private static void read_GS(string[] sCmdParams)
    {
        var surveyPoint = new SurveyPoint();
        m_spCurrent = surveyPoint;
        if (initializeSurveyPoint(sCmdParams, surveyPoint))
        {
            surveyPoint.pPointType = 2u;
            m_network.addPoint(surveyPoint);
        }
    }

    private static void read_AP(string[] sCmdParams)
    {
        var surveyPoint = new SurveyPoint();
        m_spCurrent = surveyPoint;
        if (initializeSurveyPoint(sCmdParams, surveyPoint))
        {
            surveyPoint.pPointType = 2u;
            m_network.addPoint(surveyPoint);
        }
    }

    private static void read_DE(string[] sCmdParams)
    {
        var surveyPoint = new SurveyPoint();
        m_spCurrent = surveyPoint;
        if (initializeSurveyPoint(sCmdParams, surveyPoint))
        {
            surveyPoint.pPointType = 2u;
            m_network.addPoint(surveyPoint);
        }
    }

    private static void read_GK(string[] sCmdParams)
    {
        var surveyPoint = new SurveyPoint();
        m_spCurrent = surveyPoint;
        if (initializeSurveyPoint(sCmdParams, surveyPoint))
        {
            surveyPoint.pPointType = 2u;
            m_network.addPoint(surveyPoint);
        }
    }

    /// <summary>
    /// Opens a new setup for an OC record, flushing any open one first. It fills the station,
    /// coordinates and description from the fields. When the station is not yet in the network's
    /// pIDs, it also adds a matching point of type 1.
    /// </summary>
    private static void read_OC(string[] sCmdParams)
    {
        // The flag is cleared first. readFile sets it again after this method returns, so it ends
        // up true even when this method leaves early.
        m_bOC = false;
        if (m_setupCurrent == null)
        {
            m_setupCurrent = new InstrumentSetup(m_network);
        }
        else
        {
            // A new OC record ends the previous setup, so that setup is added to the network
            // before being replaced.
            m_network.addInstrumentSetup(m_setupCurrent);
            m_setupCurrent = new InstrumentSetup(m_network);
        }
        string token = "";
        string value = "";
        checked
        {
            int lastIndex = sCmdParams.Length - 1;
            for (int i = 1; i <= lastIndex; i++)
            {
                token = sCmdParams[i];
                // OP sets the station number, or a quoted station name when the value is not an
                // unsigned integer.
                if (token.StartsWith("OP", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        m_setupCurrent.pStationNumber = System.Convert.ToUInt32(value);
                    }
                    catch
                    {
                        value = "\"" + value + "\"";
                        m_setupCurrent.pStationName = value;
                    }
                }
                // N, E and EL set the setup's coordinates just as initializeSurveyPoint does for
                // points, including the space required after N and E.
                if (token.StartsWith("N ", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        m_setupCurrent.pNorthing = System.Convert.ToDouble(value);
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("E ", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        m_setupCurrent.pEasting = System.Convert.ToDouble(value);
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("EL", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        m_setupCurrent.pElevation = System.Convert.ToDouble(value);
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("--", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    m_setupCurrent.pStationDesc = value;
                }
            }
            // The station is looked up in pIDs by number, or by its quoted name when no number was
            // read. A station already present there gets no new point.
            bool isKnown = false;
            if (m_setupCurrent.pStationNumber == 0u)
            {
                if (m_network.pIDs.ContainsKey(m_setupCurrent.pStationName))
                {
                    isKnown = true;
                }
            }
            else if (m_network.pIDs.ContainsKey(m_setupCurrent.pStationNumber))
            {
                isKnown = true;
            }
            if (isKnown)
            {
                return;
            }
            // For a new station, a point of type 1 is copied from the setup's number, name,
            // description and coordinates. It becomes m_spCurrent, but comments still go to the
            // setup while the setup is open.
            var surveyPoint = new SurveyPoint();
            m_spCurrent = surveyPoint;
            surveyPoint.pPointType = 1u;
            surveyPoint.pPointNumber = m_setupCurrent.pStationNumber;
            surveyPoint.pName = m_setupCurrent.pStationName;
            surveyPoint.pDescription = m_setupCurrent.pStationDesc;
            surveyPoint.pNorthing = m_setupCurrent.pNorthing;
            surveyPoint.pEasting = m_setupCurrent.pEasting;
            surveyPoint.pElevation = m_setupCurrent.pElevation;
            m_network.addPoint(surveyPoint);
        }
    }

    /// <summary>
    /// Reads HI and HR fields into the running values used by later records. A new HI that differs
    /// from the open setup's pHI splits the setup: the old one is flushed to the network, and a
    /// copy without observations continues with the new value.
    /// </summary>
    private static void read_LS(string[] sCmdParams)
    {
        string token = "";
        string value = "";
        checked
        {
            int lastIndex = sCmdParams.Length - 1;
            for (int i = 1; i <= lastIndex; i++)
            {
                token = sCmdParams[i];
                if (token.StartsWith("HI", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        double hi = System.Convert.ToDouble(value);
                        // An HI before any setup exists opens a bare setup with the parameterless
                        // constructor, so the value can be stored on it.
                        if (m_setupCurrent == null)
                        {
                            m_setupCurrent = new InstrumentSetup();
                        }
                        m_dHI_Current = hi;
                        // A setup whose pHI is still -1E+20 just takes the value. Example: with an
                        // open setup at pHI 1.500, an LS HI1.620 adds that setup to the network. A
                        // copy built through the InstrumentSetup copy constructor then has its
                        // observations deleted and gets pHI 1.620. An equal value changes nothing.
                        if (m_setupCurrent.pHI == -1E+20)
                        {
                            m_setupCurrent.pHI = hi;
                        }
                        if (m_setupCurrent.pHI != hi && m_setupCurrent.pHI != -1E+20)
                        {
                            m_network.addInstrumentSetup(m_setupCurrent);
                            // deleteObservations runs on the copy, and later observations are
                            // added to the copy, which becomes the open setup.
                            var instrumentSetup = new InstrumentSetup(m_setupCurrent);
                            instrumentSetup.deleteObservations();
                            m_setupCurrent = instrumentSetup;
                            m_setupCurrent.pHI = hi;
                            continue;
                        }
                        continue;
                    }
                    catch
                    {
                        continue;
                    }
                }
                // HR only updates m_dTH_Current; observations already read keep the value they
                // were given.
                if (token.StartsWith("HR", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        m_dTH_Current = System.Convert.ToDouble(value);
                    }
                    catch
                    {
                    }
                }
            }
        }
    }

    /// <summary>
    /// Handles a BK record. It prepares the setup the record applies to and fills the station and
    /// BP point fields plus the BS and BC values. It may also add a Direction to the network.
    /// </summary>
    private static void read_BK(string[] sCmdParams)
    {
        // Right after an OC record, the setup that record opened is reused. Otherwise any open
        // setup is flushed, and a new one made with the parameterless constructor starts with the
        // last HI value. Example: OC, then LS, then BK share one setup, because LS does not touch
        // m_bOC, while two BK records in a row give two setups.
        if (!m_bOC)
        {
            if (m_setupCurrent == null)
            {
                m_setupCurrent = new InstrumentSetup();
            }
            else
            {
                m_network.addInstrumentSetup(m_setupCurrent);
                m_setupCurrent = new InstrumentSetup();
            }
            m_setupCurrent.pHI = m_dHI_Current;
        }
        m_bOC = false;
        string token = "";
        string value = "";
        checked
        {
            int lastIndex = sCmdParams.Length - 1;
            for (int i = 1; i <= lastIndex; i++)
            {
                token = sCmdParams[i];
                if (token.StartsWith("OP", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        m_setupCurrent.pStationNumber = System.Convert.ToUInt32(value);
                    }
                    catch
                    {
                        value = "\"" + value + "\"";
                        m_setupCurrent.pStationName = value;
                    }
                }
                // BP fills pBSNumber, or pBSName in quotes when the value is not an unsigned
                // integer.
                if (token.StartsWith("BP", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        m_setupCurrent.pBSNumber = System.Convert.ToUInt32(value);
                    }
                    catch
                    {
                        value = "\"" + value + "\"";
                        m_setupCurrent.pBSName = value;
                    }
                }
                // BS is stored as pBSDirection and BC as pBSCircle; unparseable values leave the
                // existing property values.
                if (token.StartsWith("BS", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        m_setupCurrent.pBSDirection = System.Convert.ToDouble(value);
                    }
                    catch
                    {
                    }
                }
                // Non-BC fields end their iteration here, and the continue statements in the try
                // and catch below also just end the iteration.
                if (!token.StartsWith("BC", System.StringComparison.Ordinal))
                {
                    continue;
                }
                value = token.Substring(2);
                try
                {
                    m_setupCurrent.pBSCircle = System.Convert.ToDouble(value);
                    continue;
                }
                catch
                {
                    continue;
                }
            }
            // The BP point is looked up in pIDs by number, or by its quoted name when no number
            // was read. If it is found, the method stops here, so a Direction is only built for a
            // BP point without an entry in pIDs.
            bool isKnown = false;
            if (m_setupCurrent.pBSNumber == 0u)
            {
                if (m_network.pIDs.ContainsKey(m_setupCurrent.pBSName))
                {
                    isKnown = true;
                }
            }
            else if (m_network.pIDs.ContainsKey(m_setupCurrent.pBSNumber))
            {
                isKnown = true;
            }
            if (isKnown)
            {
                return;
            }
            // The Direction runs from the setup's station to the BP point, with pDirectionType 0
            // and the BS value as pDirection.
            var direction = new Direction
            {
                pAtNumber = m_setupCurrent.pStationNumber,
                pAtName = m_setupCurrent.pStationName,
                pToNumber = m_setupCurrent.pBSNumber,
                pToName = m_setupCurrent.pBSName,
                pDirection = m_setupCurrent.pBSDirection,
                pDirectionType = 0u
            };
            // The Direction is added only when pDirection differs from -1E+20, the value this
            // class uses for an unset number.
            if (direction.pDirection != -1E+20)
            {
                m_network.addDirection(direction);
            }
        }
    }

    /// <summary>
    /// Builds an observation from a BD record, with pAngleType 2 for AR, and attaches it to the
    /// open setup. It accepts no AL or AZ fields and never opens or switches setups itself. A setup
    /// must already be open from an earlier record, otherwise the call below throws and readFile
    /// reports it in its message box.
    /// </summary>
    private static void read_BD(string[] sCmdParams)
    {
        var observation = new Observation();
        m_obsCurrent = observation;
        string token = "";
        string value = "";
        checked
        {
            int lastIndex = sCmdParams.Length - 1;
            for (int i = 1; i <= lastIndex; i++)
            {
                token = sCmdParams[i];
                if (token.StartsWith("OP", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pAtNumber = System.Convert.ToUInt32(value);
                    }
                    catch
                    {
                        value = "\"" + value + "\"";
                        observation.pAtName = value;
                    }
                }
                if (token.StartsWith("FP", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pToNumber = System.Convert.ToUInt32(value);
                    }
                    catch
                    {
                        value = "\"" + value + "\"";
                        observation.pToName = value;
                    }
                }
                if (token.StartsWith("AR", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pAngle = System.Convert.ToDouble(value);
                        observation.pAngleType = 2u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("VA", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pVertical = System.Convert.ToDouble(value);
                        observation.pVerticalType = 1u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("ZE", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pVertical = System.Convert.ToDouble(value);
                        observation.pVerticalType = 0u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("CE", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pVertical = System.Convert.ToDouble(value);
                        observation.pVerticalType = 2u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("SD", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pDistance = System.Convert.ToDouble(value);
                        observation.pDistanceType = 0u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("HD", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pDistance = System.Convert.ToDouble(value);
                        observation.pDistanceType = 1u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("--", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    observation.pDescription = value;
                }
            }
            // pTarget is set after parsing, so the HR value from the last LS record applies; BD
            // has no HR field of its own.
            observation.pTarget = m_dTH_Current;
            m_setupCurrent.addObservation(observation);
        }
    }

    /// <summary>
    /// Same as read_BD except that AR gives pAngleType 3. Both BR and BV records arrive here.
    /// </summary>
    private static void read_BR(string[] sCmdParams)
    {
        var observation = new Observation();
        m_obsCurrent = observation;
        string token = "";
        string value = "";
        checked
        {
            int lastIndex = sCmdParams.Length - 1;
            for (int i = 1; i <= lastIndex; i++)
            {
                token = sCmdParams[i];
                if (token.StartsWith("OP", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pAtNumber = System.Convert.ToUInt32(value);
                    }
                    catch
                    {
                        value = "\"" + value + "\"";
                        observation.pAtName = value;
                    }
                }
                if (token.StartsWith("FP", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pToNumber = System.Convert.ToUInt32(value);
                    }
                    catch
                    {
                        value = "\"" + value + "\"";
                        observation.pToName = value;
                    }
                }
                if (token.StartsWith("AR", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pAngle = System.Convert.ToDouble(value);
                        observation.pAngleType = 3u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("VA", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pVertical = System.Convert.ToDouble(value);
                        observation.pVerticalType = 1u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("ZE", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pVertical = System.Convert.ToDouble(value);
                        observation.pVerticalType = 0u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("CE", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pVertical = System.Convert.ToDouble(value);
                        observation.pVerticalType = 2u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("SD", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pDistance = System.Convert.ToDouble(value);
                        observation.pDistanceType = 0u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("HD", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pDistance = System.Convert.ToDouble(value);
                        observation.pDistanceType = 1u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("--", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    observation.pDescription = value;
                }
            }
            observation.pTarget = m_dTH_Current;
            m_setupCurrent.addObservation(observation);
        }
    }

    private static void read_BV(string[] sCmdParams)
    {
        read_BR(sCmdParams);
    }

    /// <summary>
    /// Builds an observation from an RF record and attaches it to the open setup without checking
    /// its station; AR gives pAngleType 0. pTarget is seeded from the last LS HR value before
    /// parsing, so an HR field in this record can override it for this observation only.
    /// </summary>
    private static void read_RF(string[] sCmdParams)
    {
        var observation = new Observation();
        m_obsCurrent = observation;
        observation.pTarget = m_dTH_Current;
        string token = "";
        string value = "";
        checked
        {
            int lastIndex = sCmdParams.Length - 1;
            for (int i = 1; i <= lastIndex; i++)
            {
                token = sCmdParams[i];
                if (token.StartsWith("OP", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pAtNumber = System.Convert.ToUInt32(value);
                    }
                    catch
                    {
                        value = "\"" + value + "\"";
                        observation.pAtName = value;
                    }
                }
                if (token.StartsWith("FP", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pToNumber = System.Convert.ToUInt32(value);
                    }
                    catch
                    {
                        value = "\"" + value + "\"";
                        observation.pToName = value;
                    }
                }
                if (token.StartsWith("AR", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pAngle = System.Convert.ToDouble(value);
                        observation.pAngleType = 0u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("VA", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pVertical = System.Convert.ToDouble(value);
                        observation.pVerticalType = 1u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("ZE", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pVertical = System.Convert.ToDouble(value);
                        observation.pVerticalType = 0u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("CE", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pVertical = System.Convert.ToDouble(value);
                        observation.pVerticalType = 2u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("SD", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pDistance = System.Convert.ToDouble(value);
                        observation.pDistanceType = 0u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("HD", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pDistance = System.Convert.ToDouble(value);
                        observation.pDistanceType = 1u;
                    }
                    catch
                    {
                    }
                }
                // A record-level HR sets pTarget and pTargetType 0 but leaves m_dTH_Current alone,
                // so later records still use the LS value.
                if (token.StartsWith("HR", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pTarget = System.Convert.ToDouble(value);
                        observation.pTargetType = 0u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("--", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    observation.pDescription = value;
                }
            }
            // As in read_BD, this call needs a setup that is already open.
            m_setupCurrent.addObservation(observation);
        }
    }

    /// <summary>
    /// Same as read_RF except that the observed point comes from a BP field rather than FP.
    /// </summary>
    private static void read_RB(string[] sCmdParams)
    {
        var observation = new Observation();
        m_obsCurrent = observation;
        observation.pTarget = m_dTH_Current;
        string token = "";
        string value = "";
        checked
        {
            int lastIndex = sCmdParams.Length - 1;
            for (int i = 1; i <= lastIndex; i++)
            {
                token = sCmdParams[i];
                if (token.StartsWith("OP", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pAtNumber = System.Convert.ToUInt32(value);
                    }
                    catch
                    {
                        value = "\"" + value + "\"";
                        observation.pAtName = value;
                    }
                }
                // BP fills pToNumber or a quoted pToName, taking the place FP has in the other
                // observation records.
                if (token.StartsWith("BP", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pToNumber = System.Convert.ToUInt32(value);
                    }
                    catch
                    {
                        value = "\"" + value + "\"";
                        observation.pToName = value;
                    }
                }
                if (token.StartsWith("AR", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pAngle = System.Convert.ToDouble(value);
                        observation.pAngleType = 0u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("VA", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pVertical = System.Convert.ToDouble(value);
                        observation.pVerticalType = 1u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("ZE", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pVertical = System.Convert.ToDouble(value);
                        observation.pVerticalType = 0u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("CE", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pVertical = System.Convert.ToDouble(value);
                        observation.pVerticalType = 2u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("SD", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pDistance = System.Convert.ToDouble(value);
                        observation.pDistanceType = 0u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("HD", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pDistance = System.Convert.ToDouble(value);
                        observation.pDistanceType = 1u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("HR", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pTarget = System.Convert.ToDouble(value);
                        observation.pTargetType = 0u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("--", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    observation.pDescription = value;
                }
            }
            m_setupCurrent.addObservation(observation);
        }
    }

    /// <summary>
    /// SS, SK, TR, OB and CL records are all handled by addObservation, which opens a new setup
    /// when the OP point changes.
    /// </summary>
    private static void read_SS(string[] sCmdParams)
    {
        addObservation(sCmdParams);
    }

    private static void read_SK(string[] sCmdParams)
    {
        addObservation(sCmdParams);
    }

    private static void read_TR(string[] sCmdParams)
    {
        addObservation(sCmdParams);
    }

    private static void read_OB(string[] sCmdParams)
    {
        addObservation(sCmdParams);
    }

    private static void read_CL(string[] sCmdParams)
    {
        addObservation(sCmdParams);
    }

    private static void read_OF(string[] sCmdParams)
    {
        double pSlopeAngle = -1E+20;
        double pSlopeZenith = -1E+20;
        double pSlopeDistance = -1E+20;
        double pHorizontalDistance = -1E+20;
        double pSlopeOffset = -1E+20;
        double pVerticalElev = -1E+20;
        double pVerticalDist = -1E+20;
        var observation = new Observation();
        string token = "";
        string value = "";
        checked
        {
            int lastIndex = sCmdParams.Length - 1;
            for (int i = 1; i <= lastIndex; i++)
            {
                if (token.StartsWith("AR", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        pSlopeAngle = System.Convert.ToDouble(value);
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("ZE", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        pSlopeZenith = System.Convert.ToDouble(value);
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("SD", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        pSlopeDistance = System.Convert.ToDouble(value);
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("HD", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        pHorizontalDistance = System.Convert.ToDouble(value);
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("OL", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        pSlopeOffset = System.Convert.ToDouble(value);
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("LR", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        pVerticalElev = System.Convert.ToDouble(value);
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("VD", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        pVerticalDist = System.Convert.ToDouble(value);
                    }
                    catch
                    {
                    }
                }
            }
            observation.pTarget = m_dTH_Current;
            m_setupCurrent.addObservation(observation);
        }
    }

    /// <summary>
    /// Like addObservation, but AR and AL give pAngleType 2 instead of 0. A setup opened here is
    /// made with the parameterless constructor rather than being given m_network.
    /// </summary>
    private static void read_FD(string[] sCmdParams)
    {
        bool needNewSetup = false;
        var observation = new Observation();
        m_obsCurrent = observation;
        string token = "";
        string value = "";
        checked
        {
            int lastIndex = sCmdParams.Length - 1;
            for (int i = 1; i <= lastIndex; i++)
            {
                token = sCmdParams[i];
                if (token.StartsWith("OP", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    _ = value.Replace(" ", "");
                    try
                    {
                        observation.pAtNumber = System.Convert.ToUInt32(value);
                    }
                    catch
                    {
                        value = "\"" + value + "\"";
                        observation.pAtName = value;
                    }
                }
                if (token.StartsWith("FP", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    _ = value.Replace(" ", "");
                    try
                    {
                        observation.pToNumber = System.Convert.ToUInt32(value);
                    }
                    catch
                    {
                        value = "\"" + value + "\"";
                        observation.pToName = value;
                    }
                }
                if (token.StartsWith("AR", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pAngle = System.Convert.ToDouble(value);
                        observation.pAngleType = 2u;
                    }
                    catch
                    {
                    }
                }
                // AL is negated as in addObservation, so AL30 gives pAngle -30 with type 2.
                if (token.StartsWith("AL", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pAngle = 0.0 - System.Convert.ToDouble(value);
                        observation.pAngleType = 2u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("AZ", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pAngle = System.Convert.ToDouble(value);
                        observation.pAngleType = 4u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("VA", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pVertical = System.Convert.ToDouble(value);
                        observation.pVerticalType = 1u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("ZE", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pVertical = System.Convert.ToDouble(value);
                        observation.pVerticalType = 0u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("CE", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pVertical = System.Convert.ToDouble(value);
                        observation.pVerticalType = 2u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("SD", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pDistance = System.Convert.ToDouble(value);
                        observation.pDistanceType = 0u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("HD", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pDistance = System.Convert.ToDouble(value);
                        observation.pDistanceType = 1u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("--", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    observation.pDescription = value;
                }
            }
            observation.pTarget = m_dTH_Current;
            // Setup switching follows addObservation. A missing setup, a setup with no name and no
            // number, or a different OP station flushes the old setup and opens one at the OP
            // point with the last HI value.
            if (m_setupCurrent == null)
            {
                needNewSetup = true;
            }
            if (m_setupCurrent != null)
            {
                if (m_setupCurrent.pStationName == "" && m_setupCurrent.pStationNumber == 0u)
                {
                    needNewSetup = true;
                }
                if (m_setupCurrent.pStationNumber != observation.pAtNumber)
                {
                    needNewSetup = true;
                }
                if (m_setupCurrent.pStationName != observation.pAtName)
                {
                    needNewSetup = true;
                }
            }
            if (needNewSetup)
            {
                if (m_setupCurrent != null)
                {
                    m_network.addInstrumentSetup(m_setupCurrent);
                }
                m_setupCurrent = new InstrumentSetup
                {
                    pStationNumber = observation.pAtNumber,
                    pStationName = observation.pAtName,
                    pHI = m_dHI_Current
                };
            }
            if (m_setupCurrent != null)
            {
                m_setupCurrent.addObservation(observation);
            }
        }
    }

    /// <summary>
    /// Same as read_FD except that AR and AL give pAngleType 3; AZ still gives type 4.
    /// </summary>
    private static void read_FR(string[] sCmdParams)
    {
        bool needNewSetup = false;
        var observation = new Observation();
        m_obsCurrent = observation;
        string token = "";
        string value = "";
        checked
        {
            int lastIndex = sCmdParams.Length - 1;
            for (int i = 1; i <= lastIndex; i++)
            {
                token = sCmdParams[i];
                if (token.StartsWith("OP", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    _ = value.Replace(" ", "");
                    try
                    {
                        observation.pAtNumber = System.Convert.ToUInt32(value);
                    }
                    catch
                    {
                        value = "\"" + value + "\"";
                        observation.pAtName = value;
                    }
                }
                if (token.StartsWith("FP", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    _ = value.Replace(" ", "");
                    try
                    {
                        observation.pToNumber = System.Convert.ToUInt32(value);
                    }
                    catch
                    {
                        value = "\"" + value + "\"";
                        observation.pToName = value;
                    }
                }
                if (token.StartsWith("AR", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pAngle = System.Convert.ToDouble(value);
                        observation.pAngleType = 3u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("AL", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pAngle = 0.0 - System.Convert.ToDouble(value);
                        observation.pAngleType = 3u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("AZ", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pAngle = System.Convert.ToDouble(value);
                        observation.pAngleType = 4u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("VA", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pVertical = System.Convert.ToDouble(value);
                        observation.pVerticalType = 1u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("ZE", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pVertical = System.Convert.ToDouble(value);
                        observation.pVerticalType = 0u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("CE", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pVertical = System.Convert.ToDouble(value);
                        observation.pVerticalType = 2u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("SD", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pDistance = System.Convert.ToDouble(value);
                        observation.pDistanceType = 0u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("HD", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    try
                    {
                        observation.pDistance = System.Convert.ToDouble(value);
                        observation.pDistanceType = 1u;
                    }
                    catch
                    {
                    }
                }
                if (token.StartsWith("--", System.StringComparison.Ordinal))
                {
                    value = token.Substring(2);
                    observation.pDescription = value;
                }
            }
            // The HR value from the last LS record is applied after parsing; FR has no HR field of
            // its own.
            observation.pTarget = m_dTH_Current;
            if (m_setupCurrent == null)
            {
                needNewSetup = true;
            }
            if (m_setupCurrent != null)
            {
                if (m_setupCurrent.pStationName == "" && m_setupCurrent.pStationNumber == 0u)
                {
                    needNewSetup = true;
                }
                if (m_setupCurrent.pStationNumber != observation.pAtNumber)
                {
                    needNewSetup = true;
                }
                if (m_setupCurrent.pStationName != observation.pAtName)
                {
                    needNewSetup = true;
                }
            }
            if (needNewSetup)
            {
                if (m_setupCurrent != null)
                {
                    m_network.addInstrumentSetup(m_setupCurrent);
                }
                m_setupCurrent = new InstrumentSetup
                {
                    pStationNumber = observation.pAtNumber,
                    pStationName = observation.pAtName,
                    pHI = m_dHI_Current
                };
            }
            if (m_setupCurrent != null)
            {
                m_setupCurrent.addObservation(observation);
            }
        }
    }
}
