/*
 * Handles "-SET_DEVICE_TYPES {0x.. 0x..} password". A regex parses the joined arguments into up to
 * ten hex values and a password. The values are packed into a ten-byte array padded with 0xFF,
 * written to the device in bootloader mode and checked by reading them back. Argument errors
 * return early with InvalidCmdLineArgs and an exception in status, before the device is touched.
 * Exceptions during the write and readback mismatches give ProgramError. If the regex does not
 * match, status is not changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace FlashLoader.Console.Commands
{
  using Console = System.Console;
  
  class SetDeviceTypes : ICmdLineCommand
  {
    public FlashControlFacade FlashControlFacade { get; private set; }

    /// <summary>
    /// Each DeviceTypeValue capture is one "0x"-prefixed hex number inside the braces. The negative
    /// lookahead stops a match from ending just before another hex digit or a dot. The closing
    /// brace must be followed by one space and then the password.
    /// </summary>
    private readonly Regex _rgx =
      new Regex(@"(?<SetDeviceTypes>-SET_DEVICE_TYPES\s*\{(?<CurlyBracesContent>\s*(?<DeviceTypeValue>(0[x|X][0-9A-Fa-f]+(?![\.0-9A-Fa-f])))\s*)+\} (?<Password>.+)*)");

    public SetDeviceTypes(FlashControlFacade flashControlFacade)
    {
      
      FlashControlFacade = flashControlFacade;

      Name = "-SET_DEVICE_TYPES";
      HelpText =
        "Writes Device types to the device. Max 10 bytes. If you set less than 10 device types, all the rest will be filled with 0xFF. Example: -SET_DEVICE_TYPES{0x4C 0X4B} password";
      Category = "FLASHLOADER COMMAND";

      Parameters = new List<CommandParameter>()
      {
        new CommandParameter("DeviceTypeListing", "{DeviceTypeValue1 DeviceTypeValueX} DeviceTypeValue must be a 8 Bit hex notation => 0xFF", false),
        new CommandParameter("Password", "Password for gain access writing device types", false),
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

        // The Password group can repeat zero times, and then Success is false. This happens when
        // nothing follows "} ".
        if (match.Groups["Password"].Success == false)
        {
          status.ExitCode = ExitCode.InvalidCmdLineArgs;
          status.Exception = new Exception("Missing Password in the command line arguments");
          return;
        }
        // Captures.Count counts every repetition of the value group, so "{0x01 0x02}" gives 2.
        // More than 10 would not fit the fixed array.
        if (match.Groups["DeviceTypeValue"].Captures.Count > 10)
        {
          status.ExitCode = ExitCode.InvalidCmdLineArgs;
          status.Exception = new Exception("More than 10 Device Types in command line arguments");
          return;
        }
        
        // The array always has ten slots, and slots without a value stay 0xFF. For example, "{0x4C
        // 0X4B}" becomes 4C 4B followed by eight FF bytes.
        byte[] deviceTypes = new byte[10];

        int i = 0;
        // Fills all ten slots with 0xFF, using i as the index.
        foreach (var deviceType in deviceTypes)
        {
          deviceTypes[i] = 0xFF;
          i++;
        }

        i = 0;

        foreach (var m in match.Groups["DeviceTypeValue"].Captures)
        {
          // Convert.ToInt32 with base 16 accepts the "0x" prefix. A value such as 0x100 parses to
          // 256 and is rejected below.
          int convert = Convert.ToInt32(((Capture)m).Value, 16);
          if (convert > 0xFF)
          {
            status.ExitCode = ExitCode.InvalidCmdLineArgs;
            status.Exception = new Exception("Device Type value 0x" + convert.ToString("X") + " is bigger than 0xFF");
            return;
          }
          // Values are stored in the order they were captured, starting at slot 0.
          deviceTypes[i] = Convert.ToByte(convert);
          i++;
        }

        try
        {
          FlashControlFacade.SwitchToBootLoaderMode("FLASH_LOADER::SET_DEVICE_TYPES>");
        }
        catch (Exception ex)
        {
          Console.WriteLine("FLASH_LOADER::SET_DEVICE_TYPES> Force device into BootLoader Mode failed");
          status.Exception = ex;
          status.ExitCode = ExitCode.FailedToEnterFlashMode;
        }

        try
        {
          // authorization
          FlashControlFacade.FlashControl.Authorization = match.Groups["Password"].Value;	

          FlashControlFacade.FlashControl.SetDeviceTypes(deviceTypes);

          // read back
          byte[] readBackDeviceTypes = FlashControlFacade.FlashControl.GetDeviceTypes();

          // Builds display strings of all ten written and read-back bytes, such as "{ 0x4C 0x4B
          // 0xFF ... }". ToString("X") drops leading zeros, so 0x05 shows as 0x5.
          string set_dt = "{";
          string rb_dt = "{";

          int counter = 0;

          foreach (var deviceType in deviceTypes)
          {
            set_dt += " 0x" + deviceType.ToString("X");
            rb_dt += " 0x" + readBackDeviceTypes[counter].ToString("X");
            counter++;
          }

          set_dt += " }";
          rb_dt += " }";

          counter = 0;

          // Compares byte by byte over the length of the read-back array. The first difference
          // prints both listings and returns ProgramError.
          foreach (var readBackDeviceType in readBackDeviceTypes)
          {
            if (readBackDeviceType != deviceTypes[counter])
            {
              status.ExitCode = ExitCode.ProgramError;

              Console.WriteLine("FLASH_LOADER::SET_DEVICE_TYPES> Readback DeviceTypes missmatch!");
              Console.WriteLine("FLASH_LOADER::SET_DEVICE_TYPES> DeviceTypes Set values: " + set_dt);
              Console.WriteLine("FLASH_LOADER::SET_DEVICE_TYPES> DeviceTypes Readback  : " + rb_dt);

              status.ExitCode = ExitCode.ProgramError;
              return;
            }
            counter++;
          }

          Console.WriteLine("FLASH_LOADER::SET_DEVICE_TYPES> Successful. DeviceTypes: " + set_dt);

          status.ExitCode = ExitCode.Success;
        }
        catch (Exception ex)
        {
          Console.WriteLine("FLASH_LOADER::SET_DEVICE_TYPES> SetDeviceTypes failed");
          status.Exception = ex;
          status.ExitCode = ExitCode.ProgramError;
        }
      }
    }
  }
}
