/*
 * Reads the device types list from the device and prints it in hex when -GET_DEVICE_TYPES is
 * given, after switching the device into bootloader mode. An unset list maps to DeviceTypesNotSet,
 * any other exception to ProgramError, and an absent option to CommandLineArgsNotFit.
 */
using System;
using System.Collections.Generic;
using FlashLoader.Util.FlashControl;
using NLog;

namespace FlashLoader.Console.Commands;

internal class GetDeviceTypes : ICmdLineCommand
{
    public GetDeviceTypes(FlashControlFacade flashControlFacade)
    {
        _flashControlFacade = flashControlFacade;
        Name = "-GET_DEVICE_TYPES";
        HelpText = "Reads the actual stored DeviceTypes List";
        Parameters = new List<CommandParameter>();
        Category = "FLASHLOADER COMMAND";
    }

    public string Name { get; private set; }
    public string HelpText { get; private set; }
    public string Category { get; private set; }
    public List<CommandParameter> Parameters { get; private set; }

    public void ParseAndExecute(List<string> cmdLineArgs, CmdLineProcessStatus status)
    {
        if (cmdLineArgs.Contains(Name))
            try
            {
                _flashControlFacade.SwitchToBootLoaderMode("FLASH_LOADER::GET_DEVICE_TYPES>");
                var deviceTypes = _flashControlFacade.FlashControl.GetDeviceTypes();

                // Builds a brace-enclosed, space-separated list with uppercase hex and a 0x prefix
                // per entry, with no padding since the format has no width. Types 26 and 2 give "{
                // 0x1A 0x2 }", and an empty list gives "{ }".
                var deviceTypesString = "{";
                foreach (var deviceType in deviceTypes)
                    deviceTypesString += " 0x" + deviceType.ToString("X");
                deviceTypesString += " }";

                System.Console.WriteLine("FLASH_LOADER::GET_DEVICE_TYPES> DeviceTypes: " + deviceTypesString);
                status.ExitCode = ExitCode.Success;
            }
            catch (Exception ex)
            {
                // Only the not-set case prints a message; other exceptions are stored on the
                // status without any console output.
                if (ex is DeviceTypesNotSetException)
                {
                    System.Console.WriteLine("At the Embedded device the Device Types are not set");
                    status.ExitCode = ExitCode.DeviceTypesNotSet;
                    status.Exception = ex;
                }
                else
                {
                    status.ExitCode = ExitCode.ProgramError;
                    status.Exception = ex;
                }
            }
        else
            //Program was not called to deal with GetDeviceTypesCommand
            status.ExitCode = ExitCode.CommandLineArgsNotFit;
    }

    private readonly FlashControlFacade _flashControlFacade;
    protected static readonly Logger Logger = LogManager.GetCurrentClassLogger();
}
