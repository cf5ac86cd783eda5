/*
 * Holds at most one ORB_Communication, built by CmdLineOrbCommFactory from command-line style
 * strings, and reports each change through three events raised on the caller's thread. Connect
 * calls Disconnect first, so a successful attempt raises ConnectionClosed then
 * ConnectionEstablished, and a failing one ConnectionClosed then ConnectionFailed.
 */
using System;
using Selrelix.SOLLALIO.EmbeddedORB.Communication;
using Selrelix.SOLLALIO.EmbeddedORB.Communication.Factory.CommandLineOrbCommFactory;

namespace Selrelix.SOLLALIO.GUI.ConnectionEstablisher.Model
{
  public class ConnectionEstablisherModel: IConnectionEstablisherModel
  {
      #region private fields

      private readonly CmdLineOrbCommFactory _orbCommFactory = new CmdLineOrbCommFactory();
      private ORB_Communication               _orbCommObject;
      /// <summary>
      /// Also the text Disconnect restores; the factory overwrites it through the ref argument in
      /// Connect.
      /// </summary>
      private string                           _connectionInfo = "No connection established";
      
      #endregion

      #region events

      public event EventHandler ConnectionEstablished;
      public event EventHandler ConnectionClosed;
      public event EventHandler ConnectionFailed;

      private void FireConnectionClosed()
      {
          if (ConnectionClosed != null)
          {
              ConnectionClosed(this, new EventArgs());
          }
      }

      private void FireConnectionEstablished()
      {
          if (ConnectionEstablished != null)
          {
              ConnectionEstablished(this, new EventArgs());
          }
      }

      private void FireConnectFailed()
      {
          if (ConnectionFailed != null)
          {
              ConnectionFailed(this, new EventArgs());
          }
      }

      #endregion

      #region IModel Interface

      public ORB_Communication ConnectedOrbCommObj => _orbCommObject;

      public string ConnectionInfo => _connectionInfo;

      public void Connect(string[] commandLineString)
      {
          Disconnect();

          try
          {
              _orbCommObject = this._orbCommFactory.ParseAndCreateOrbComm(commandLineString, ref _connectionInfo);
              // A null result without an exception counts as failure.
              if (_orbCommObject != null)
              {
                  FireConnectionEstablished();
              }
              else
              {
                  FireConnectFailed();
              }
          }
          catch (System.Exception)
          {
              // The factory gets _connectionInfo by ref and may have changed it before throwing;
              // this second Disconnect resets it and raises ConnectionClosed again before
              // ConnectionFailed.
              Disconnect();
              FireConnectFailed();
          }
      }

      public void Disconnect()
      {
          if (_orbCommObject != null)
          {
              _orbCommObject.close();
              _orbCommObject = null;
          }

          _connectionInfo = "No connection established";

          // Raised even when no connection was open.
          FireConnectionClosed();
      }

      #endregion
  }
}
