/*
 * Assigns fixed signed 32-bit codes to event operations. These cover work mode and prioritizer
 * settings, and counts and change counters for summary and log entries. They also cover viewing
 * active events, triggering or acknowledging by Sid or Gid, and reading or clearing summary and
 * log entries.
 */
namespace SOLLALIO.StdInterfaces.Events {
    internal enum eEventsFunctionCodes : int
    {
        eEventsFC_get_WorkMode = 445506692,
        eEventsFC_set_WorkMode = 445525448,
        eEventsFC_get_PrioritizerNumber = -807059658,
        eEventsFC_set_PrioritizerNumber = 122298978,
        eEventsFC_get_NumberOfPrioritizers = -1063148104,
        eEventsFC_get_NumberOfSummaryEntries = -908731901,
        eEventsFC_get_SummaryChangeCounter = 454138044,
        eEventsFC_get_NumberOfLogEntries = -1107837468,
        eEventsFC_get_LogChangeCounter = -323861006,
        /// <summary>
        /// viewActive, both acknowledge calls and the summary calls reuse the Diagnostics codes of
        /// the same names, so a cast int alone doesn't tell the two enums apart.
        /// </summary>
        eEventsFC_viewActive = 1170055233,
        eEventsFC_triggerBySid = 1935241591,
        eEventsFC_acknowledgeBySid = -1923164909,
        eEventsFC_triggerByGid = 1936028023,
        eEventsFC_acknowledgeByGid = -1923951341,
        eEventsFC_getSummaryEntry = -688470531,
        eEventsFC_clearSummary = -915822944,
        eEventsFC_getLogEntry = -1117794527,
        eEventsFC_clearLog = -1203460133
    }

}
