/*
 * The connection window: a combo box of channel names, a connect button, the selected channel's
 * control in the lower split panel and a status label. The controller fills and updates it through
 * the public methods, and the two handlers send user actions back to the controller.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Selrelix.SOLLALIO.GUI.ConnectionEstablisher.Controller;
using Selrelix.SOLLALIO.GUI.ConnectionEstablisher.Model;
using Selrelix.SOLLALIO.GUI.View.CommChannels;

namespace Selrelix.SOLLALIO.GUI.ConnectionEstablisher.View
{
    public partial class ConnectionEstablisherView : Form
    {
        private readonly IConnectionEstablisherController _controler;
        private readonly IConnectionEstablisherModel _model;

        #region constructor

        public ConnectionEstablisherView(IConnectionEstablisherController controler, IConnectionEstablisherModel model)
        {
            this.InitializeComponent();
            _controler = controler;
            _model = model;
        }

        #endregion

        #region view interface

        public void UpdateConnectionInfo(string info, Color backColor)
        {
            guiTLSTRP_LB_EstablishedConnectionInfo.BackColor = backColor;
            guiTLSTRP_LB_EstablishedConnectionInfo.Text = info;
        }

        public void SetAvailabeleChannelNames(string[] availableChannelNames)
        {
            gui_CB_ConnectionChannel.Items.Clear();
            gui_CB_ConnectionChannel.Items.AddRange(availableChannelNames);
            // Raises SelectedIndexChanged, so the controller's SetChannel runs right away; an
            // empty array makes index 0 out of range and throws.
            gui_CB_ConnectionChannel.SelectedIndex = 0;
        }

        public void SetChannelSpecificControl(IUiOrbCommChannel uiOrbCommChannel)
        {
            if (this.splitContainer1.Panel2.Controls.Count > 0)
            {
                // Clear removes without disposing, so a channel's control can be shown again when
                // its channel is reselected.
                this.splitContainer1.Panel2.Controls.Clear();
            }

            this.splitContainer1.Panel2.Controls.Add(uiOrbCommChannel.GetUserControl());
        }

        #endregion

        private void gui_BT_Connect_Click(object sender, EventArgs e)
        {
            _controler.Connect();
        }

        private void gui_CB_ConnectionChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Passes the shown name; the controller finds the channel by that text.
            _controler.SetChannel(gui_CB_ConnectionChannel.SelectedItem.ToString(),
                gui_CB_ConnectionChannel.SelectedIndex);
        }
    }
}
