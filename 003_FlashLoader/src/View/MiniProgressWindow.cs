/*
 * Progress window that keeps the access object given to its constructor; its load handler does
 * nothing, so it only shows the designer layout.
 */
using Selrelix.SOLLALIO.OrbConnector;

namespace FlashLoader.View
{
    public partial class MiniProgressWindow : Form
    {
        public AccessObjectStub accessObject { get; private set; }

        public MiniProgressWindow(AccessObjectStub accessObject)
        {
            InitializeComponent(); 
            this.accessObject = accessObject;
        }

        private void MiniProgressWindow_Load(object sender, EventArgs e)
        {
            
        }
    }
}
