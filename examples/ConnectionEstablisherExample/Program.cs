// Example: the ConnectionEstablisher dialog. Pick a channel, connect, close the window; the program
// prints the link it got. The controller finds its channels in Selrelix.SOLLALIO.GUI.dll beside it.
using System;
using System.Windows.Forms;
using Selrelix.SOLLALIO.GUI.ConnectionEstablisher.Controller;
using Selrelix.SOLLALIO.GUI.ConnectionEstablisher.Model;

internal static class Program
{
    [STAThread]
    private static void Main()
    {
        var model = new ConnectionEstablisherModel();
        var controller = new ConnectionEstablisherController(model);
        // The controller shows its view; run the message loop until it closes.
        Application.Run(Application.OpenForms[0]);
        Console.WriteLine(controller.CommunicationInterface == null ? "No connection" : "Connected: " + model.ConnectionInfo);
        controller.CommunicationInterface?.close();
    }
}
