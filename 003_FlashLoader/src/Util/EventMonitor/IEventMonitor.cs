using System;
using System.Windows.Forms;

namespace FlashLoader.Util.EventMonitor
{
    /// <summary>
    /// Event types
    /// </summary>
    public enum EventType
    {
        /// <summary>
        /// Event message such as start or finish of the event
        /// </summary>
        MESSAGE,
        /// <summary>
        /// Warnings such as number range overflow
        /// </summary>
        WARNING,
        /// <summary>
        /// Error message such as failure of the event, type mismatch or value out of range
        /// </summary>
        ERROR
    };

    /// <summary>
    /// Interface for the callback when another class is generating events
    /// A target for event messages that keeps at most EventNumber entries.
    /// </summary>
    public interface IEventMonitor
    {
        #region properties
        int EventNumber { get;set;}
        #endregion
        #region methods
        /// <summary>
        /// The event callback for other class to generate some events
        /// </summary>
        /// <param name="p_enType">Event type</param>
        /// <param name="p_osMessage">Event detail</param>
        void setEvent(EventType p_enType,String p_oMessage);
        #endregion
     }
}
