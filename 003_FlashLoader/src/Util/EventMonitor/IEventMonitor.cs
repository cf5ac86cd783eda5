using System;
using System.Windows.Forms;

namespace FlashLoader.Util.EventMonitor
{
    /// <summary>
    /// A target for event messages that keeps at most EventNumber entries.
    /// </summary>
    public interface IEventMonitor
    {
        #region properties
        int EventNumber { get;set;}
        #endregion
        #region methods
        void setEvent(EventType p_enType,String p_oMessage);
        #endregion
     }
}
