// Example: the ConnectionEstablisher dialog. Pick a channel, connect, close the window; the program
// prints the link it got. Start it from its output folder: the controller loads its channels from
// Selrelix.SOLLALIO.GUI.dll in the current folder.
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
