/*
 * Handles "-WRITE_APP file" and writes the application file without comparing versions. The steps
 * are: bootloader mode, print the current application info if there is any, warn if no device id
 * is set, require device types, write with a progress callback, then read the application info
 * back and report it. Missing device types, or missing info after the write, return their own exit
 * codes. Other exceptions from these steps propagate to the caller.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

using FlashLoader.Console;
using FlashLoader.Util.FlashControl;

namespace FlashLoader.Console.Commands
{
  using Console = System.Console;
  
  using SOLLALIO.StdInterfaces.FlashControl;

  class WriteApplication : ICmdLineCommand
  {
    protected static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

    public FlashControlFacade FlashControlFacade { get; private set; }

    public WriteApplication(FlashControlFacade flashControlFacade)
    {
      FlashControlFacade = flashControlFacade;

      Name = "-WRITE_APP";
      HelpText = "Write the Embedded Software to the target";
      Parameters = new List<CommandParameter>()
      {
        new CommandParameter("FileName", "Path with filename of the application data.", false),
        new CommandParameter("SwitchToBootLoaderWaitTime", "Waiting time in [s] after switching from Application into BootLoader.", true), 
      };
      Category = "FLASHLOADER COMMAND";
    }

    public string Name { get; private set; }
    public string HelpText { get; private set; }
    public string Category { get; private set; }
    public List<CommandParameter> Parameters { get; private set; }

    public void ParseAndExecute(List<string> cmdLineArgs, CmdLineProcessStatus status)
    {
      if (cmdLineArgs.Contains("-WRITE_APP"))
      {
        // FindIndex finds the first occurrence, and the file name is the next argument.
        int index = cmdLineArgs.FindIndex(element => element.Equals("-WRITE_APP"));

        // Check if enough args
        if (cmdLineArgs.Count <= index + 1)
        {
          status.ExitCode = ExitCode.InvalidCmdLineArgs;
          return;
        }

        string fileName = cmdLineArgs[index + 1];

        // This call is outside any try, so a failed mode switch propagates to the caller.
        FlashControlFacade.SwitchToBootLoaderMode("FLASH_LOADER::WRITE_APP>");

        // Get the current application info of the device.
        sApplicationInfo currAppInfo;
        try
        {
          // Shown for information only; this info is not compared with the file.
          sApplicationInfo appInfoEmbedded = FlashControlFacade.FlashControl.GetApplicationInfo();

          Console.WriteLine("FLASH_LOADER::WRITE_APP> Remote ORB Info: => " + FlashControlFacade.FlashControl.DeviceInformation);

          Console.WriteLine("FLASH_LOADER::WRITE_APP>");
          Console.WriteLine();
          Console.WriteLine("\t=== Running Device Application ===");
          Console.WriteLine("\t=> " + typeof(sApplicationInfo).Name + ".Name = " + appInfoEmbedded.Name);
          Console.WriteLine("\t=> " + typeof(sApplicationInfo).Name + ".DeviceType = " + appInfoEmbedded.DeviceType);
          Console.WriteLine("\t=> " + typeof(sApplicationInfo).Name + ".BuildNr = " + appInfoEmbedded.BuildNr);
          Console.WriteLine("\t=> " + typeof(sApplicationInfo).Name + ".Version = " + appInfoEmbedded.Version);
        }
        catch (ApplicationInfoNotSetException)
        {
          // not set is ok!
          Logger.Info("FLASH_LOADER::WRITE_APP> At the Embedded device the ApplicationInfo is not set");
          Console.WriteLine("FLASH_LOADER::WRITE_APP> WARNING: At the Embedded device the ApplicationInfo is not set");
        }

        Console.WriteLine();
        Console.WriteLine();

        // check if device has a DeviceId
        try
        {
          // The result is discarded. A missing id only prints a warning and the write continues.
          FlashControlFacade.FlashControl.GetDeviceId();
        }
        catch (DeviceIdNotSetException)
        {
          Console.WriteLine("FLASH_LOADER::WRITE_APP> WARNING: At the Embedded device the DeviceId is not set");
        }

        // Get Device Types
        try
        {
          // Device types are required. If they are missing, the method returns DeviceTypesNotSet
          // before writing.
          FlashControlFacade.FlashControl.GetDeviceTypes();
        }
        catch (DeviceTypesNotSetException exception)
        {
          Logger.Error("At the Embedded device the Device Types are not set");
          Console.WriteLine("FLASH_LOADER::WRITE_APP> At the Embedded device the Device Types are not set");
          Console.WriteLine("\t BTA file Update is not possible in that case!");
          status.ExitCode = ExitCode.DeviceTypesNotSet;
          status.Exception = exception;
          return;
        }

        // Do Write proceedure
        FlashControlFacade.FlashControl.WriteApplicationFile(fileName, UpdateFlashProgress);

        Console.WriteLine("FLASH_LOADER::WRITE_APP> WriteApplicationFile passed.");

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
          Console.WriteLine("FLASH_LOADER::UPDATE_APP> At the Embedded device the ApplicationInfo is not set");
          status.ExitCode = ExitCode.AppInfoNotSet;
          status.Exception = exception;
          return;
        }

        Console.WriteLine();
        Console.WriteLine();
        Console.WriteLine("FLASH_LOADER::WRITE_APP> New ApplicationInfo: " + currAppInfo.Name + " [" + currAppInfo.Version + ", " + currAppInfo.BuildNr + "]");

        status.ExitCode = ExitCode.Success;
      }
    }

    /// <summary>
    /// Moves the cursor to column 0 of the current line, so each call overwrites the previous
    /// progress text. If cursor access throws IOException, it writes a new line per call instead.
    /// </summary>
    private void UpdateFlashProgress(int percent, TimeSpan elapsedTimeSpan)
    {
      try
      {
        int curLine = Console.CursorTop;

        Console.SetCursorPosition(0, curLine);
        Console.Write("FLASH_LOADER::WRITE_APP> Progress:{0,3}%    Elapsed Time: {1} minutes.", percent, elapsedTimeSpan.TotalMinutes.ToString("F3", CultureInfo.InvariantCulture));
      }
      catch (IOException)
      {
        Console.WriteLine("FLASH_LOADER::WRITE_APP> Progress:{0,3}%    Elapsed Time: {1} minutes.", percent, elapsedTimeSpan.TotalMinutes.ToString("F3", CultureInfo.InvariantCulture));
      }
    }
  }
}
