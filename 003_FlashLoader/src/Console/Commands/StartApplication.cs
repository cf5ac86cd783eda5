/*
 * Handles "-START_APP" by switching the device into application mode through the facade. It sets
 * Success if the switch returns and ProgramError, with the exception stored in status, if it
 * throws. If the token is absent, it sets InvalidCmdLineArgs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FlashLoader.Console.Commands
{
  class StartApplication : ICmdLineCommand
  {
    public FlashControlFacade FlashControlFacade { get; private set; }

    public StartApplication(FlashControlFacade flashControlFacade)
    {
      FlashControlFacade = flashControlFacade;

      Name = "-START_APP";
      HelpText = "Starts an application if available";
      Parameters = new List<CommandParameter>(); // no params
      Category = "FLASHLOADER COMMAND";
    }

    public string Name { get; private set; }
    public string HelpText { get; private set; }
    public string Category { get; private set; }
    public List<CommandParameter> Parameters { get; private set; }

    public void ParseAndExecute(List<string> cmdLineArgs, CmdLineProcessStatus status)
    {
      if (cmdLineArgs.Contains(Name))
      {
        try
        {
          // The log prefix is the command name without its dash, giving "FLASH_LOADER::START_APP".
          FlashControlFacade.SwitchToApplicationMode("FLASH_LOADER::" + Name.Replace("-", ""));
          status.ExitCode = ExitCode.Success;
        }
        catch (Exception ex)
        {
          status.ExitCode = ExitCode.ProgramError;
          status.Exception = ex;
        }
      }
      else
      {
        status.ExitCode = ExitCode.InvalidCmdLineArgs;
      }
    }
  }
}
