/*
 * Handles "-UPDATE_APP file". It switches the device into bootloader mode, loads the application
 * file and reads the device's application info, printing and logging both. It writes the file only
 * when name, version, build number or type differ, or when the device has no application info.
 * Before writing it requires the device types to be set, and afterwards it reads the info back to
 * report the new version. UpdateFlashProgress is passed to the write as a progress callback.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

using FlashLoader.Util.Data.ApplicationFile;
using FlashLoader.Console;

using SOLLALIO.StdInterfaces.FlashControl;
using FlashLoader.Util.FlashControl;

namespace FlashLoader.Console.Commands
{
  using Console = System.Console;
  
  class UpdateApplication : ICmdLineCommand
  {
    /// <summary>
    /// Receives the info blocks and the outcome alongside the console output.
    /// </summary>
    protected static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
    public FlashControlFacade FlashControlFacade { get; private set; }

    public UpdateApplication(FlashControlFacade flashControlFacade)
    {
      FlashControlFacade = flashControlFacade;

      Name = "-UPDATE_APP";
      HelpText = "Update the Embedded Software if the installed application build number differs to the BTA file";
      Parameters = new List<CommandParameter>()
      {
        new CommandParameter("FileName", "Path with filename of the application data.", false),
      };
      Category = "FLASHLOADER COMMAND";
    }

    public string Name { get; private set; }
    public string HelpText { get; private set; }
    public string Category { get; private set; }
    public List<CommandParameter> Parameters { get; private set; }

    public void ParseAndExecute(List<string> cmdLineArgs, CmdLineProcessStatus status)
    {
      if (cmdLineArgs.Contains("-UPDATE_APP"))
      {
        // FindIndex finds the first occurrence, and the file name is the argument right after it.
        int index = cmdLineArgs.FindIndex(element => element.Equals("-UPDATE_APP"));

        // Check if enough args are given
        if (cmdLineArgs.Count <= index + 1)
        {
          status.ExitCode = ExitCode.InvalidCmdLineArgs;
          return;
        }

        // Get Arguments
        string fileName = cmdLineArgs[index + 1];

        // Init
        FlashControlFacade.SwitchToBootLoaderMode("FLASH_LOADER::UPDATE_APP>");

        // Read the current info of the embedded device.
        sApplicationInfo appInfoEmbedded = new sApplicationInfo();

        // Read the info of the BTA File.
        ApplicationFile flashLoaderApplicationfile = new ApplicationFile();

        // Starts true and is cleared only when the device reports no application info, which
        // forces a write below.
        bool applicationInfoEmbeddedSet = true;

        try
        {

          // Load the BTA File
          flashLoaderApplicationfile.loadFile(fileName);

          // Read the Embedded Device info
          appInfoEmbedded = FlashControlFacade.FlashControl.GetApplicationInfo();

          string txt1 = "FLASH_LOADER::UPDATE_APP> Remote ORB Info: => " +
                        FlashControlFacade.FlashControl.DeviceInformation;
          Console.WriteLine(txt1);
          Logger.Info(txt1);

          Console.WriteLine("FLASH_LOADER::UPDATE_APP>");
          Console.WriteLine();
          StringBuilder sb1 = new StringBuilder();
          sb1.AppendLine("\t=== Running Device Application ===");
          sb1.AppendLine("\t=> " + typeof(sApplicationInfo).Name + ".Name = " + appInfoEmbedded.Name);
          sb1.AppendLine("\t=> " + typeof(sApplicationInfo).Name + ".DeviceType = " + appInfoEmbedded.DeviceType);
          sb1.AppendLine("\t=> " + typeof(sApplicationInfo).Name + ".Version = " + appInfoEmbedded.Version);
          sb1.AppendLine("\t=> " + typeof(sApplicationInfo).Name + ".BuildNr = " + appInfoEmbedded.BuildNr);

          Console.WriteLine(sb1.ToString());
          Logger.Info(sb1.ToString());

          Console.WriteLine();
          Console.WriteLine();
          StringBuilder sb2 = new StringBuilder();
          sb2.AppendLine("\t=== BTA File info ===");
          sb2.AppendLine("\t=> " + typeof(ApplicationFile).Name + ".ApplicationName = " +
                         flashLoaderApplicationfile.ApplicationName);
          sb2.AppendLine("\t=> " + typeof(ApplicationFile).Name + ".ApplicationType = " +
                         flashLoaderApplicationfile.ApplicationType);
          sb2.AppendLine("\t=> " + typeof(ApplicationFile).Name + ".ApplicationVersion = " +
                         flashLoaderApplicationfile.ApplicationVersion);
          sb2.AppendLine("\t=> " + typeof(ApplicationFile).Name + ".ApplicationBuildNr = " +
                         flashLoaderApplicationfile.ApplicationBuildNr);

          Console.WriteLine(sb2.ToString());
          Logger.Info(sb2.ToString());
        }
        catch (ApplicationInfoNotSetException exception)
        {
          // not set is ok!
          applicationInfoEmbeddedSet = false;
          Logger.Info("FLASH_LOADER::UPDATE_APP> At the Embedded device the ApplicationInfo is not set");
          Logger.Debug(exception);
        }

        Console.WriteLine();
        Console.WriteLine();

        // check if device has a DeviceId
        try
        {
          // The result is discarded. The call only produces a warning when the device has no id,
          // and that does not stop the update.
          FlashControlFacade.FlashControl.GetDeviceId();
        }
        catch (DeviceIdNotSetException)
        {
          Console.WriteLine("FLASH_LOADER::UPDATE_APP> WARNING: At the Embedded device the DeviceId is not set");
        }

        // Check for the Application Info
        if (applicationInfoEmbeddedSet == false ||
            flashLoaderApplicationfile.ApplicationName != appInfoEmbedded.Name ||
            flashLoaderApplicationfile.ApplicationVersion != appInfoEmbedded.Version ||
            flashLoaderApplicationfile.ApplicationBuildNr != appInfoEmbedded.BuildNr ||
            flashLoaderApplicationfile.ApplicationType != appInfoEmbedded.DeviceType)
        {
          // Do Write procedure
          sApplicationInfo currAppInfo = new sApplicationInfo(); //initial

          try
          {
            // Device types are required. If they are missing, the method returns DeviceTypesNotSet
            // before anything is written.
            FlashControlFacade.FlashControl.GetDeviceTypes();
          }
          catch (DeviceTypesNotSetException exception)
          {
            Logger.Error("At the Embedded device the Device Types are not set");
            Console.WriteLine("FLASH_LOADER::UPDATE_APP>  ===>> At the Embedded device the Device Types are not set <<===");
            Console.WriteLine("\t ===>> BTA file Update is not possible in that case! <<===");
            status.ExitCode = ExitCode.DeviceTypesNotSet;
            status.Exception = exception;
            return;
          }

          // Exceptions from the write are not caught in this method. During the write,
          // UpdateFlashProgress receives the percent and the elapsed time.
          FlashControlFacade.FlashControl.WriteApplicationFile(fileName, UpdateFlashProgress);

          Console.WriteLine("FLASH_LOADER::UPDATE_APP> WriteApplicationFile passed.");

          // Get the current application info of the device after write action.
          try
          {
            // Reads the info back after the write. If none is found, the method returns
            // AppInfoNotSet instead of Success.
            currAppInfo = FlashControlFacade.FlashControl.GetApplicationInfo();
          }
          catch (ApplicationInfoNotSetException exception)
          {
            Logger.Error("At the Embedded device the ApplicationInfo is not set");
            Console.WriteLine("FLASH_LOADER::UPDATE_APP> ===>> At the Embedded device the ApplicationInfo is not set <<===");
            status.ExitCode = ExitCode.AppInfoNotSet;
            status.Exception = exception;
            return;
          }

          Console.WriteLine();
          Console.WriteLine();

          string writeSuccess =
            "FLASH_LOADER::UPDATE_APP> New ApplicationInfo: " + currAppInfo.Name + " [" + currAppInfo.Version + ", " +
            currAppInfo.BuildNr + "]";

          Console.WriteLine(writeSuccess);
          Logger.Info(writeSuccess);
        }
        else
        {
          string txt1 = "FLASH_LOADER::UPDATE_APP> BTA File ApplicationInfo equals to the installed on the device.";
          string txt2 = "FLASH_LOADER::UPDATE_APP> ===>> BTA File update not needed! <<===";

          Console.WriteLine(txt1);
          Console.WriteLine(txt2);
          Logger.Info(txt1);
          Logger.Info(txt2);
        }

        // Reached both after a successful write and when no write was needed.
        status.ExitCode = ExitCode.Success;
      }
    }

    /// <summary>
    /// Moves the cursor to column 0 of the current line, so repeated calls overwrite one progress
    /// line. For example, 42 percent after 90 seconds prints "Progress: 42%    Elapsed Time: 1.500
    /// minutes.". If cursor access throws IOException, it prints a full new line instead.
    /// </summary>
    private void UpdateFlashProgress(int percent, TimeSpan elapsedTimeSpan)
    {
      try
      {
        int curLine = Console.CursorTop;

        Console.SetCursorPosition(0, curLine);
        Console.Write("FLASH_LOADER::UPDATE_APP> Progress:{0,3}%    Elapsed Time: {1} minutes.", percent,
          elapsedTimeSpan.TotalMinutes.ToString("F3", CultureInfo.InvariantCulture));
      }
      catch (IOException)
      {
        Console.WriteLine("FLASH_LOADER::UPDATE_APP> Progress:{0,3}%    Elapsed Time: {1} minutes.", percent,
          elapsedTimeSpan.TotalMinutes.ToString("F3", CultureInfo.InvariantCulture));
      }
    }
  }
}
