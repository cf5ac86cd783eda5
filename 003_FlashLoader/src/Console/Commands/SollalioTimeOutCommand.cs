/*
 * Parses the optional -TIMEOUT argument, in milliseconds as the trace output reports it, into the
 * shared connection setup's Timeout. Without the option the timeout is reset to the
 * SollalioCommunicationTimeOut application setting.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace FlashLoader.Console.Commands;

internal class SollalioTimeOutCommand : ICmdLineCommand
{
    public FlashControlFacade FlashControlFacade { get; private set; }
    private readonly Regex _rgx = new(@"(?<SollalioTimeOut>-TIMEOUT\s*(?<TimeoutValue>\d+))");

    public SollalioTimeOutCommand(FlashControlFacade flashControlFacade)
    {
        FlashControlFacade = flashControlFacade;
        Name = "-TIMEOUT";
        HelpText = "Embedded ORB Communication timeout";
        Parameters = new List<CommandParameter>();
        Category = "SOLLALIO OPTIONAL";
    }

    public string Name { get; private set; }
    public string HelpText { get; private set; }
    public string Category { get; private set; }
    public List<CommandParameter> Parameters { get; private set; }

    public void ParseAndExecute(List<string> cmdLineArgs, CmdLineProcessStatus status)
    {
        if (cmdLineArgs.Contains("-TIMEOUT"))
        {
            var timeOutIndex = cmdLineArgs.IndexOf("-TIMEOUT");
            // Joins the option with the next argument so the regex sees "-TIMEOUT 2000" and yields
            // 2000. A missing next argument makes index + 1 throw, a non-digit value throws, and a
            // digit string beyond int range overflows int.Parse.
            var matchValue = cmdLineArgs[timeOutIndex] + ' ' + cmdLineArgs[timeOutIndex + 1];
            if (!_rgx.IsMatch(matchValue))
            {
                throw new Exception($"Thre is somthing wrong with the regular expression in {System.Reflection.MethodBase.GetCurrentMethod().Name}");
            }
            FlashControlFacade.SollalioConnectionSetup.Timeout = int.Parse(_rgx.Match(matchValue).Groups["TimeoutValue"].Value);

            System.Diagnostics.Trace.WriteLine("FLASH_LOADER::TIMEOUT>: " + FlashControlFacade.SollalioConnectionSetup.Timeout.ToString() + " ms");
        }

        else
        {
            // Resetting from settings keeps a value from an earlier parse from carrying over; only
            // this branch sets ExitCode.
            FlashControlFacade.SollalioConnectionSetup.Timeout = FlashLoader_PRJ.Properties.Settings.Default.SollalioCommunicationTimeOut;
            System.Diagnostics.Trace.WriteLine("FLASH_LOADER> -TIMEOUT argument not set. Default TimeOut is used. TimeOut: " + FlashControlFacade.SollalioConnectionSetup.Timeout.ToString());
            status.ExitCode = ExitCode.Success;
        }
    }
}
