/*
 * Handles "-SET_DEVICE_ID". It matches the joined argument line against a regex that yields a
 * decimal id and a password, puts the device into bootloader mode, sets the password as
 * authorization, writes the id and reads it back for comparison. Results go into the shared
 * status. A matching readback gives Success; a mismatch or any exception from authorization, write
 * or readback gives ProgramError; an exception from the mode switch gives FailedToEnterFlashMode.
 * If the regex does not match, status is not changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace FlashLoader.Console.Commands
{
  using Console = System.Console;
  
  class SetDeviceId : ICmdLineCommand
  {
    public FlashControlFacade FlashControlFacade { get; private set; }

    /// <summary>
    /// Expects "-SET_DEVICE_ID", then digits, then whitespace and a word-character password, so
    /// "-SET_DEVICE_ID 12" without a password does not match.
    /// </summary>
    private readonly Regex _rgx =
      new Regex(@"(?<SetDeviceIdAsync>-SET_DEVICE_ID\s*(?<DeviceIdValue>\d+)\s+(?<Password>\w+))\s*");


    public SetDeviceId(FlashControlFacade flashControlFacade)
    {
      FlashControlFacade = flashControlFacade;

      Name = "-SET_DEVICE_ID";
      HelpText = "Writes Device ID to the device.";
      Category = "FLASHLOADER COMMAND";

      Parameters = new List<CommandParameter>()
      {
        new CommandParameter("DeviceIdValue", "Device Id value (decimal only)", false),
        new CommandParameter("Password", "Password for gain access writing device id", false),
      };
    }

    public string Name { get; private set; }
    public string HelpText { get; private set; }
    public string Category { get; private set; }
    public List<CommandParameter> Parameters { get; private set; }

    public void ParseAndExecute(List<string> cmdLineArgs, CmdLineProcessStatus status)
    {
      string list = string.Join(" ", cmdLineArgs);

      if (_rgx.IsMatch(list))
      {
        Match match = _rgx.Match(list);

        // Convert.ToUInt32 throws OverflowException for a digit string above 4294967295. This call
        // is outside both try blocks, so that exception reaches the caller.
        uint deviceId = Convert.ToUInt32(match.Groups["DeviceIdValue"].Value);

        try
        {
          FlashControlFacade.SwitchToBootLoaderMode("FLASH_LOADER::SET_DEVICE_ID>");
        }
        catch (Exception ex)
        {
          Console.WriteLine("FLASH_LOADER::SET_DEVICE_ID> Force device into BootLoader Mode failed");
          status.Exception = ex;
          status.ExitCode = ExitCode.FailedToEnterFlashMode;
        }

        try
        {
          // authorization
          FlashControlFacade.FlashControl.Authorization = match.Groups["Password"].Value;

          FlashControlFacade.FlashControl.SetDeviceId(deviceId);

          // read back
          uint readBackDeviceId = FlashControlFacade.FlashControl.GetDeviceId();

          if (deviceId != readBackDeviceId)
          {
            status.ExitCode = ExitCode.ProgramError;

            Console.WriteLine("FLASH_LOADER::SET_DEVICE_ID> Readback DeviceTypes missmatch!");
            Console.WriteLine("FLASH_LOADER::SET_DEVICE_ID> DeviceID Set value: " + deviceId);
            Console.WriteLine("FLASH_LOADER::SET_DEVICE_ID> DeviceID Readback : " + readBackDeviceId);

            status.ExitCode = ExitCode.ProgramError;
            return;
          }

          Console.WriteLine("FLASH_LOADER::SET_DEVICE_ID> Successful. DeviceId: " + readBackDeviceId);

          status.ExitCode = ExitCode.Success;
        }
        catch (Exception ex)
        {
          Console.WriteLine("FLASH_LOADER::SET_DEVICE_ID> SetDeviceId failed");
          status.Exception = ex;
          status.ExitCode = ExitCode.ProgramError;
        }
      }
    }
  }
}
