/*
 * Reads and prints the application info stored on the device when -GET_APP_INFO is given. After
 * the facade switches the device into bootloader mode, it prints the remote device information and
 * the Name, DeviceType, BuildNr and Version fields, then sets Success. Failures are caught and
 * turned into exit codes on the status object, and the exception is kept there for the caller.
 */
using System;
using System.Collections.Generic;
using SOLLALIO.StdInterfaces.FlashControl;
using FlashLoader.Util.FlashControl;
using NLog;

namespace FlashLoader.Console.Commands;

internal class GetApplicationInfo : ICmdLineCommand
{
    public GetApplicationInfo(FlashControlFacade flashControlFacade)
    {
        FlashControlFacade = flashControlFacade;
        Name = "-GET_APP_INFO";
        HelpText = "Provides the application info of the installed Application";
        Parameters = new List<CommandParameter>();
        Category = "FLASHLOADER COMMAND";
    }

    public string Name { get; private set; }
    public string HelpText { get; private set; }
    public string Category { get; private set; }
    public List<CommandParameter> Parameters { get; private set; }

    public void ParseAndExecute(List<string> cmdLineArgs, CmdLineProcessStatus status)
    {
        // Without -GET_APP_INFO the command does nothing on the device and reports
        // CommandLineArgsNotFit, not the InvalidCmdLineArgs that EraseCommand uses.
        if (cmdLineArgs.Contains(Name))
            try
            {
                FlashControlFacade.SwitchToBootLoaderMode("FLASH_LOADER::GET_APP_INFO>");
                var appInfo = FlashControlFacade.FlashControl.GetApplicationInfo();
                System.Console.WriteLine();
                System.Console.WriteLine("-------------------------------------------------------------------");
                System.Console.WriteLine("FLASH_LOADER::GET_APP_INFO> Remote ORB Info: => " + FlashControlFacade.FlashControl.DeviceInformation);
                System.Console.WriteLine("FLASH_LOADER::GET_APP_INFO> ApplicationInfo:");

                // typeof(...).Name gives the struct's type name, so each line reads like
                // "sApplicationInfo.Version = " followed by the value.
                System.Console.WriteLine($"\t=> {typeof(sApplicationInfo).Name}.Name = " + appInfo.Name);
                System.Console.WriteLine($"\t=> {typeof(sApplicationInfo).Name}.DeviceType = " + appInfo.DeviceType);
                System.Console.WriteLine($"\t=> {typeof(sApplicationInfo).Name}.BuildNr = " + appInfo.BuildNr);
                System.Console.WriteLine($"\t=> {typeof(sApplicationInfo).Name}.Version = " + appInfo.Version);

                status.ExitCode = ExitCode.Success;
            }
            catch (Exception ex)
            {
                // A missing info record is an expected outcome and gets its own code,
                // AppInfoNotSet. Every other exception, including a failed switch into bootloader
                // mode, is logged and reported as FailedToEnterFlashMode.
                if (ex is ApplicationInfoNotSetException)
                {
                    System.Console.WriteLine("FLASH_LOADER::GET_APP_INFO> ApplicationInfo is not set!");
                    status.ExitCode = ExitCode.AppInfoNotSet;
                    status.Exception = ex;
                }
                else
                {
                    System.Console.WriteLine($"FLASH_LOADER::GET_APP_INFO> Something went wrong");
                    status.Exception = ex;
                    status.ExitCode = ExitCode.FailedToEnterFlashMode;
                    Logger.Error(ex, $"FLASH_LOADER::GET_APP_INFO> Something went wrong");
                }
            }
        else
            status.ExitCode = ExitCode.CommandLineArgsNotFit;
    }

    public FlashControlFacade FlashControlFacade { get; private set; }
    protected static readonly Logger Logger = LogManager.GetCurrentClassLogger();
}
