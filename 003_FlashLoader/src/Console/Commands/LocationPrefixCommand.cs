/*
 * Parses the optional -LOCATION_PREFIX argument into the shared connection setup, and resets the
 * prefix to an empty string when the option is absent.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Text.RegularExpressions;

namespace FlashLoader.Console.Commands;

internal class LocationPrefixCommand : ICmdLineCommand
{
    public FlashControlFacade FlashControlFacade { get; private set; }
    private readonly Regex _locPrefixRgx = new(@"(?<LocationPrefix>-LOCATION_PREFIX\s*(?<LocationPrefixValue>\w+))");

    public LocationPrefixCommand(FlashControlFacade flashControlFacade)
    {
        FlashControlFacade = flashControlFacade;
        Name = "-LOCATION_PREFIX";
        HelpText = "Location prefix (forwarding)";
        Parameters = new List<CommandParameter>();
        Category = "SOLLALIO OPTIONAL";
    }

    public string Name { get; private set; }
    public string HelpText { get; private set; }
    public string Category { get; private set; }
    public List<CommandParameter> Parameters { get; private set; }

    public void ParseAndExecute(List<string> cmdLineArgs, CmdLineProcessStatus status)
    {
        if (cmdLineArgs.Contains("-LOCATION_PREFIX"))
        {
            var locPrefixIndex = cmdLineArgs.IndexOf("-LOCATION_PREFIX");
            // Joins the option with the next argument for matching. The option must not be the
            // last argument, or reading index + 1 throws.
            var matchValue = cmdLineArgs[locPrefixIndex] + ' ' + cmdLineArgs[locPrefixIndex + 1];
            // The value group takes only leading word characters (letters, digits, underscore), so
            // "ab-cd" stores "ab", and a value starting with any other character throws.
            if (!_locPrefixRgx.IsMatch(matchValue))
            {
                throw new Exception($"Thre is somthing wrong with the regular expression in {MethodBase.GetCurrentMethod().Name}");
            }
            FlashControlFacade.SollalioConnectionSetup.LocationPrefix = _locPrefixRgx.Match(matchValue).Groups["LocationPrefixValue"].Value;
            Trace.WriteLine("FLASH_LOADER::LOCATION_PREFIX> " + FlashControlFacade.SollalioConnectionSetup.LocationPrefix);
        }
        else
        {
            // Clearing the prefix here keeps a value from an earlier parse from carrying over.
            FlashControlFacade.SollalioConnectionSetup.LocationPrefix = String.Empty;
            Trace.WriteLine("FLASH_LOADER> -LOCATION_PREFIX argument not set.");
            // Only the absent-option branch sets ExitCode; the parsing branch leaves it unchanged.
            status.ExitCode = ExitCode.Success;
        }
    }
}
