/*
 * Reads the device id and prints it when -GET_DEVICE_ID is among the arguments, after the facade
 * has put the device into bootloader mode. An unset id maps to DeviceIdNotSet and any other
 * exception to ProgramError, with the exception stored on the status. An absent option yields
 * CommandLineArgsNotFit.
 */
using System;
using System.Collections.Generic;
using FlashLoader.Util.FlashControl;

namespace FlashLoader.Console.Commands;

internal class GetDeviceId : ICmdLineCommand
{
    public GetDeviceId(FlashControlFacade flashControlFacade)
    {
        _flashControlFacade = flashControlFacade;
        Name = "-GET_DEVICE_ID";
        HelpText = "Provides the actual stored DeviceId (decimal)";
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
                _flashControlFacade.SwitchToBootLoaderMode("FLASH_LOADER::GET_DEVICE_ID>");
                var deviceId = _flashControlFacade.FlashControl.GetDeviceId();
                // The id is printed with its default ToString, which the help text describes as
                // decimal.
                System.Console.WriteLine("FLASH_LOADER::GET_DEVICE_ID> DeviceId: " + deviceId.ToString());
                status.ExitCode = ExitCode.Success;
            }
            catch (Exception ex)
            {
                // Unlike GetApplicationInfo, failures other than an unset id are neither printed
                // nor logged; they only travel on the status object to the caller.
                if (ex is DeviceIdNotSetException)
                {
                    System.Console.WriteLine($"FLASH_LOADER::GET_DEVICE_ID> DeviceId was not set on the device");
                    status.ExitCode = ExitCode.DeviceIdNotSet;
                    status.Exception = ex;
                }
                else
                {
                    status.ExitCode = ExitCode.ProgramError;
                    status.Exception = ex;
                }
            }
        else
        {
            //Program was not called to deal with GetDeviceIdCommand
            status.ExitCode = ExitCode.CommandLineArgsNotFit;
        }
    }

    private readonly FlashControlFacade _flashControlFacade;
}
