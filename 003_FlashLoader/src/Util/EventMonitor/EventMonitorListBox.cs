using System.Windows.Forms;

namespace FlashLoader.Util.EventMonitor
{
    /// <summary>
    /// List box that shows the newest event at the top and keeps at most EventNumber entries.
    /// </summary>
    public class EventMonitorListBox : ListBox, IEventMonitor
    {
        private int a_iEventNumber = 20;

        #region Properties (1)

        public int EventNumber
        {
            get { return a_iEventNumber; }
            set { a_iEventNumber = value; }
        }

        #endregion Properties

        #region Constructors (1)

        public EventMonitorListBox()
            : base()
        {

        }

        #endregion Constructors

        #region Methods (1)

        // Public Methods (1) 

        public void setEvent(EventType p_enType, string p_osMessage)
        {
            // The newest message goes to index 0, so the oldest entry is always the last one.
            this.Items.Insert(0, ((p_osMessage)));
            while (this.Items.Count > this.EventNumber)
            {
                // Items past index EventNumber are removed until the count is back at the limit,
                // also after EventNumber was lowered.
                this.Items.RemoveAt(this.EventNumber);
            }
        }

        #endregion Methods
    }

}
