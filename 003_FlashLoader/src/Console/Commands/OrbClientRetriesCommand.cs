/*
 * Parses the optional -RETRIES argument into the shared connection setup's retry count. When the
 * option is absent the count is set to 0 rather than kept.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Text.RegularExpressions;

namespace FlashLoader.Console.Commands;

internal class OrbClientRetriesCommand : ICmdLineCommand
{
    public FlashControlFacade FlashControlFacade { get; private set; }
    private readonly Regex _rgx = new(@"(?<Retries>-RETRIES\s*(?<RetriesValue>\d+))");

    public OrbClientRetriesCommand(FlashControlFacade flashControlFacade)
    {
        FlashControlFacade = flashControlFacade;
        Name = "-RETRIES";
        HelpText = "Embedded ORB Client EIOP packet send/receive retries in cacse of communication error";
        Parameters = new List<CommandParameter>();
        Category = "SOLLALIO OPTIONAL";
    }

    public string Name { get; private set; }
    public string HelpText { get; private set; }
    public string Category { get; private set; }
    public List<CommandParameter> Parameters { get; private set; }

    public void ParseAndExecute(List<string> cmdLineArgs, CmdLineProcessStatus status)
    {
        if (cmdLineArgs.Contains("-RETRIES"))
        {
            var timeOutIndex = cmdLineArgs.IndexOf("-RETRIES");
            // The option and the next argument are joined and matched. "-RETRIES 3" stores 3, a
            // value starting with a non-digit throws, and a missing next argument makes index + 1
            // throw.
            var matchValue = cmdLineArgs[timeOutIndex] + ' ' + cmdLineArgs[timeOutIndex + 1];
            if (!_rgx.IsMatch(matchValue))
            {
                throw new Exception($"Thre is somthing wrong with the regular expression in {MethodBase.GetCurrentMethod().Name}");
            }
            // int.Parse throws OverflowException for a digit string beyond int range.
            FlashControlFacade.SollalioConnectionSetup.Retries = int.Parse(_rgx.Match(matchValue).Groups["RetriesValue"].Value);
            Trace.WriteLine("FLASH_LOADER::RETRIES> " + FlashControlFacade.SollalioConnectionSetup.Retries.ToString());
        }
        else
        {
            // This fallback overwrites any earlier value with 0, unlike -LATENCY_TIME, which
            // leaves the existing value in place.
            FlashControlFacade.SollalioConnectionSetup.Retries = 0;
            Trace.WriteLine("FLASH_LOADER> -RETRIES argument not set. Use Default Retries: " + FlashControlFacade.SollalioConnectionSetup.Retries.ToString());
            status.ExitCode = ExitCode.Success;
        }
    }
}
