/*
 * Builds the connection window. It finds every class in the running assembly that is assignable to
 * ICommChannelControler, creates one of each, lists their channel names in the view and starts
 * with the first. The view calls back into SetChannel when the combo box selection changes and
 * into Connect when the button is pressed, and Connect hands the selected channel's setup strings
 * to the model. The model's three events then set the status label's text and color.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Selrelix.SOLLALIO.GUI.ConnectionEstablisher.Model;
using Selrelix.SOLLALIO.GUI.ConnectionEstablisher.View;
using Selrelix.SOLLALIO.GUI.CommChannels.Controller;

namespace Selrelix.SOLLALIO.GUI.ConnectionEstablisher.Controller
{
    public class ConnectionEstablisherController: IConnectionEstablisherController
    {
        #region private variables

            private readonly ConnectionEstablisherView      _view;
            private readonly IConnectionEstablisherModel    _model;
            private ICommChannelControler                   _selectedCommChannelController;
            private readonly List<ICommChannelControler>    _uiOrbCommChannelList                   = new List<ICommChannelControler>();
            
        #endregion

        #region contructor

        public ConnectionEstablisherController(IConnectionEstablisherModel p_oModel)
        {
            _model = p_oModel;
            _view = new ConnectionEstablisherView(this, _model);

            var allUiOrbCommInstances = GetAvailableCommChannelUis();
            // Guards 241, which takes the first element; an empty list would otherwise fail there
            // with a less telling exception.
            if (allUiOrbCommInstances.Count == 0)
            {
                throw new NoICommChannelControlerAvailableException();
            }

            foreach (Type instance in allUiOrbCommInstances)
            {
                // Each found type needs a public parameterless constructor; otherwise
                // CreateInstance throws and the whole constructor fails.
                _uiOrbCommChannelList.Add((ICommChannelControler)Activator.CreateInstance(instance));
            }

            var channelNameList         = new List<string>();
            foreach (var channel in _uiOrbCommChannelList)
            {
                channelNameList.Add(channel.UiOrbCommChannel.ChannelName);
            }

            _selectedCommChannelController = _uiOrbCommChannelList[0];
            
            // Setting the combo box to index 0 raises SelectedIndexChanged, which calls SetChannel
            // with the first name; with channels A and B this selects A's controller and shows A's
            // control before 244 shows it again.
            _view.SetAvailabeleChannelNames(channelNameList.ToArray());
            _view.SetChannelSpecificControl(_selectedCommChannelController.UiOrbCommChannel);
            _view.UpdateConnectionInfo("Not connected", Color.Gray);

            BindEvents();

            // Show is non-modal, so the constructor returns while the window stays open.
            _view.Show();
        }

        ~ConnectionEstablisherController()
        {
            RemoveEventBindings();
        }

        #endregion

        #region data provider

        /// <summary>
        /// GetTypes promises no order, so which channel becomes the default at 241 depends on the
        /// order it returns.
        /// </summary>
        private List<Type>  GetAvailableCommChannelUis()
        {
            // Takes every class, abstract ones included, that is assignable to
            // ICommChannelControler in the executing assembly, loaded from its own file.
            var availableClasses = from t in Assembly.LoadFrom(Assembly.GetExecutingAssembly().Location).GetTypes() where typeof(ICommChannelControler).IsAssignableFrom(t) && t.IsClass select t;
            var instances        = new List<Type>();

            foreach (Type type in  availableClasses)
            {
                instances.Add(type);
            }

            return instances;
        }

        #endregion
        
        #region event binding

        private void BindEvents()
        {
            _model.ConnectionEstablished    += a_oModel_ConnectionEstablished;
            _model.ConnectionFailed         += a_oModel_ConnectionFailed;
            _model.ConnectionClosed         += a_oModel_ConnectionClosed;
        }

        private void RemoveEventBindings()
        {
            _model.ConnectionEstablished    -= a_oModel_ConnectionEstablished;
            _model.ConnectionFailed         -= a_oModel_ConnectionFailed;
            _model.ConnectionClosed         -= a_oModel_ConnectionClosed;
        }

        #endregion

        #region model event listener

        private void a_oModel_ConnectionClosed(object sender, EventArgs e)
        {
            _view.UpdateConnectionInfo("Not connected", Color.Gray);
        }

        private void a_oModel_ConnectionFailed(object sender, EventArgs e)
        {
            _view.UpdateConnectionInfo("connection failed", Color.Red);
        }

        private void a_oModel_ConnectionEstablished(object sender, EventArgs e)
        {
            // ConnectionInfo holds the text the model's factory wrote during Connect.
            _view.UpdateConnectionInfo(_model.ConnectionInfo, Color.LightGreen);
        }


        #endregion



        #region view control interface

        /// <summary>
        /// Matches by exact name and takes the first hit, so with two channels of equal name the
        /// second can never be chosen; an unknown name throws.
        /// </summary>
        public void SetChannel(string name, int selectionIndex)
        {
            foreach (ICommChannelControler instance in _uiOrbCommChannelList)
            {
                if (instance.UiOrbCommChannel.ChannelName == name)
                {
                    _selectedCommChannelController = instance;
                    _view.SetChannelSpecificControl(_selectedCommChannelController.UiOrbCommChannel);
                    _view.Update();
                    return;
                }
            }
            throw new Exception("Selected ORB Channel is not available");
        }
        /// <summary>
        /// Explicit implementation, reachable only through an IConnectionEstablisherController
        /// reference such as the one the view holds. The selected channel's model turns its
        /// settings into the string array the model's factory parses.
        /// </summary>
        void IConnectionEstablisherController.Connect()
        {
            _model.Connect(_selectedCommChannelController.OrbCommChannelModel.CreateSetupString());
        }

        #endregion

        #region public interface

        /// <summary>
        /// Null until a connect attempt has returned a communication object, and again after a disconnect.
        /// </summary>
        public EmbeddedORB.Communication.ORB_Communication CommunicationInterface => _model.ConnectedOrbCommObj;

        #endregion

    }
}
