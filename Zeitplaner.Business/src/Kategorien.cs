/*
 * Priority levels and task status. Both enums add alias names that share the numbers of their main
 * members.
 */
using System;
namespace Zeitplaner.Business
{
    #region Prioritaet

    [Serializable]
    public enum Prioritaet
    {
        /// <summary>
        /// Each PriorityEnumName argument equals the member's ordinal, running from Lower as 0 to
        /// Higher as 4.
        /// </summary>
        [PriorityEnumName(0)]
        Lower,
        [PriorityEnumName(1)]
        Low,
        [PriorityEnumName(2)]
        Medium,
        [PriorityEnumName(3)]
        High,
        [PriorityEnumName(4)]
        Higher,
        NIEDRIGST = Lower,
        GERING = Low,
        MITTEL = Medium,
        HOCH = High,
        HOECHST = Higher,
    }

    #endregion


    [Serializable]
    public enum Status
    {
        UnDone, InProcess, Finished,
        // Namen der Outlook-Synchronisation (olTaskNotStarted / InProgress / Complete)
        NOT_STARTED = UnDone,
        STARTED = InProcess,
        CANCELED = Finished,
    }
}
