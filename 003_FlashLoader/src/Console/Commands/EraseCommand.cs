/*
 * Erases the device's application info when -ERASE is among the arguments. The shared facade first
 * brings the device into bootloader mode, then the erase runs and the exit code is set to Success;
 * without the option the exit code becomes InvalidCmdLineArgs.
 */
using System.Collections.Generic;
using FlashLoader.Util.FlashControl;
using NLog;

namespace FlashLoader.Console.Commands;

internal class EraseCommand : ICmdLineCommand
{
    public FlashControlFacade FlashControlFacade { get; private set; }

    public EraseCommand(FlashControlFacade flashControlFacade)
    {
        FlashControlFacade = flashControlFacade;
        Name = "-ERASE";
        HelpText = "Erases the ApplicationInfo";
        Category = "FLASHLOADER COMMAND";
        Parameters = new List<CommandParameter>();
    }

    public string Name { get; private set; }
    public string HelpText { get; private set; }
    public string Category { get; private set; }
    public List<CommandParameter> Parameters { get; private set; }

    public void ParseAndExecute(List<string> cmdLineArgs, CmdLineProcessStatus status)
    {
        // There is no try/catch here, so a failure to reach bootloader mode or to erase goes up to
        // the caller with ExitCode not yet assigned.
        if (cmdLineArgs.Contains(Name))
        {
            FlashControlFacade.SwitchToBootLoaderMode("FLASH_LOADER::ERASE>");
            FlashControlFacade.FlashControl.EraseApplicationInfo();
            Logger.Info("FLASH_LOADER::ERASE> Erase ApplicationInfo complete");
            status.ExitCode = ExitCode.Success;
        }
        else
        {
            status.ExitCode = ExitCode.InvalidCmdLineArgs;
        }
    }

    protected static readonly Logger Logger = LogManager.GetCurrentClassLogger();
}
