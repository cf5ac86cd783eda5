/*
 * A user control holding the TCP/IP channel's address, port and UDP inputs. Each edit is sent at
 * once to the controller, as raw text for address and port and as a bool for UDP, and the
 * controller can tint the two text boxes through the color setters. UpdateAllModelData copies the
 * model's values into the controls, and any value that differs from what is shown raises the
 * change handlers, so the copy also flows back to the controller.
 */
using System.Drawing;
using System.Windows.Forms;
using Selrelix.SOLLALIO.GUI.View.CommChannels;
using Selrelix.SOLLALIO.GUI.CommChannels.Model;
using Selrelix.SOLLALIO.GUI.CommChannels.Controller.TcpIp;

namespace Selrelix.SOLLALIO.GUI.CommChannels

{
    public partial class TCP_IpConfigView : UserControl, IUiOrbCommChannel
    {
        #region private members
        private readonly        ITcpIpUiControler   _controler;
        private readonly        ITcpIpModel         _aOModel;
        #endregion

        #region constructor
        public TCP_IpConfigView(ITcpIpUiControler controler, ITcpIpModel model)
        {
            // The designer sets the default texts and check state before it attaches the handlers,
            // so no handler runs here while _controler is still null.
            InitializeComponent();
            _controler = controler;
            _aOModel = model;
        }

        public UserControl GetUserControl()
        {
            return this;
        }

        #endregion

        #region IUserOrbCommChannel interface
        public string ChannelName => "TCP/IP";

        #endregion 

        #region ui eventhandler

        private void guiTB_IP_Address_TextChanged(object sender, System.EventArgs e)
        {
            // Passed unparsed, so empty or half-typed addresses reach the controller too.
            _controler.SetIpAddress(guiTB_IP_Address.Text);
        }

        private void guiTB_Port_TextChanged(object sender, System.EventArgs e)
        {
            _controler.SetPort(guiTB_Port.Text);
        }
        #endregion

        #region ui controls
        public void SetIpAddressBackgColor(Color color)
        {
            guiTB_IP_Address.BackColor = color;
        }

        public void SetIpPortBackgColor(Color color)
        {
            guiTB_Port.BackColor = color;
        }

        #endregion

        #region compex ui updates
        public void UpdateAllModelData()
        {
            guiCB_UDP.Checked       = _aOModel.Udp;
            guiTB_Port.Text         = _aOModel.Port;
            guiTB_IP_Address.Text   = _aOModel.IpAddress;
        }

        #endregion

        private void guiCB_UDP_CheckedChanged(object sender, System.EventArgs e)
        {
            _controler.SetUdp(guiCB_UDP.Checked);
        }
    }
}
