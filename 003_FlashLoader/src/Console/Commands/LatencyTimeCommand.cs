/*
 * Parses the optional -LATENCY_TIME argument and stores its value in milliseconds in the shared
 * connection setup, where later device operations through the facade pick it up.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Text.RegularExpressions;

namespace FlashLoader.Console.Commands;

internal class LatencyTimeCommand : ICmdLineCommand
{
    public FlashControlFacade FlashControlFacade { get; private set; }
    private readonly Regex _rgx = new(@"(?<LatencyTime>-LATENCY_TIME\s*(?<LatencyTimeValue>\d+))");

    public LatencyTimeCommand(FlashControlFacade flashControlFacade)
    {
        FlashControlFacade = flashControlFacade;
        Name = "-LATENCY_TIME";
        HelpText = "Embedded ORB Communication latency time in [ms] for a more reliable communication";
        Parameters = new List<CommandParameter>();
        Category = "SOLLALIO OPTIONAL";
    }

    public string Name { get; private set; }
    public string HelpText { get; private set; }
    public string Category { get; private set; }
    public List<CommandParameter> Parameters { get; private set; }

    public void ParseAndExecute(List<string> cmdLineArgs, CmdLineProcessStatus status)
    {
        if (cmdLineArgs.Contains("-LATENCY_TIME"))
        {
            var timeOutIndex = cmdLineArgs.IndexOf("-LATENCY_TIME");
            // The option and the following argument are joined with a space so the regex sees them
            // as one string. If the option is the last argument, reading index + 1 throws.
            var matchValue = cmdLineArgs[timeOutIndex] + ' ' + cmdLineArgs[timeOutIndex + 1];
            // The regex is not anchored, so only leading digits count: "-LATENCY_TIME 25x" gives
            // 25, and a value starting with a non-digit fails the match and throws. A digit string
            // beyond int range makes int.Parse throw OverflowException.
            if (!_rgx.IsMatch(matchValue))
            {
                throw new Exception($"There is something wrong with the regular expression in {MethodBase.GetCurrentMethod().Name}");
            }
            FlashControlFacade.SollalioConnectionSetup.LatencyTime = int.Parse(_rgx.Match(matchValue).Groups["LatencyTimeValue"].Value);
            Trace.WriteLine("FLASH_LOADER::LATENCY_TIME> " + FlashControlFacade.SollalioConnectionSetup.LatencyTime.ToString());
        }
        else
        {
            // Without the option, LatencyTime keeps its current value.
            Trace.WriteLine("FLASH_LOADER> -LATENCY_TIME argument not set. Use Default LatencyTime: " + FlashControlFacade.SollalioConnectionSetup.LatencyTime.ToString());
            status.ExitCode = ExitCode.Success;
        }
    }
}
