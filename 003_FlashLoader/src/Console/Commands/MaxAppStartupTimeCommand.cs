/*
 * Parses the optional -MAX_APP_STARTUP_TIME argument, in milliseconds, into the facade's
 * MaxAppStartupTime. The facade passes that value to every device detection and to the application
 * start. Without the option, the value loaded from settings in the facade's constructor stays.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Text.RegularExpressions;

namespace FlashLoader.Console.Commands;

internal class MaxAppStartupTimeCommand : ICmdLineCommand
{
    public FlashControlFacade FlashControlFacade { get; private set; }
    private readonly Regex _rgx = new(@"(?<MaxAppStartupTime>-MAX_APP_STARTUP_TIME\s*(?<MaxAppStartupTimeValue>\d+))");

    public MaxAppStartupTimeCommand(FlashControlFacade flashControlFacade)
    {
        FlashControlFacade = flashControlFacade;
        Name = "-MAX_APP_STARTUP_TIME";
        HelpText = "Time in [ms] until application is able to communicate over SOLLALIO.";
        Parameters = new List<CommandParameter>();
        // HelpCommand lists only the "SOLLALIO OPTIONAL" and "FLASHLOADER COMMAND" categories, so
        // this category keeps the option out of the help output.
        Category = "FLASH LOADER SETTINGS";
    }

    public string Name { get; private set; }
    public string HelpText { get; private set; }
    public string Category { get; private set; }
    public List<CommandParameter> Parameters { get; private set; }

    public void ParseAndExecute(List<string> cmdLineArgs, CmdLineProcessStatus status)
    {
        if (cmdLineArgs.Contains(Name))
        {
            var timeOutIndex = cmdLineArgs.IndexOf("-MAX_APP_STARTUP_TIME");
            // Needs a following argument: "-MAX_APP_STARTUP_TIME 5000" yields 5000 and a
            // non-numeric value throws. A missing next argument makes the index + 1 read throw.
            var matchValue = cmdLineArgs[timeOutIndex] + ' ' + cmdLineArgs[timeOutIndex + 1];
            if (!_rgx.IsMatch(matchValue))
            {
                throw new Exception($"There is something wrong with the regular expression in {MethodBase.GetCurrentMethod().Name}");
            }
            // This must be set before a Switch method of the facade runs for it to have an effect.
            FlashControlFacade.MaxAppStartupTime = int.Parse(_rgx.Match(matchValue).Groups["MaxAppStartupTimeValue"].Value);
            Trace.WriteLine("FLASH_LOADER::MAX_APP_STARTUP_TIME>   ===> " + FlashControlFacade.MaxAppStartupTime.ToString() + " [ms] <===");
        }
        else
        {
            Trace.WriteLine("FLASH_LOADER> -MAX_APP_STARTUP_TIME: Argument not set. Use Default : ===> " + FlashControlFacade.MaxAppStartupTime.ToString() + " <===");
            status.ExitCode = ExitCode.Success;
        }
    }
}
