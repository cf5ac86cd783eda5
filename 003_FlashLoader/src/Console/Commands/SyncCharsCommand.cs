/*
 * Sets the number of synchronization characters on the facade's connection setup from "-SYNC_CHARS
 * n", or to 0 when the option is absent. Only the absent case writes Success to status. A parsed
 * value changes the setup but leaves the exit code as it was. A following argument with no digits
 * makes the method throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Reflection;

namespace FlashLoader.Console.Commands
{
  class SyncCharsCommand : ICmdLineCommand
  {
    public FlashControlFacade FlashControlFacade { get; private set; }

    private readonly Regex _rgx =
      new Regex(@"(?<SyncChars>-SYNC_CHARS\s*(?<SyncCharsValue>\d+))");

    public SyncCharsCommand(FlashControlFacade flashControlFacade)
    {
      FlashControlFacade = flashControlFacade;

      Name = "-SYNC_CHARS";
      HelpText = "Embedded ORB Communication synchronization characters for a more reliable communication";
      Parameters = new List<CommandParameter>(); 
      Category = "SOLLALIO OPTIONAL";
    }

    public string Name { get; private set; }
    public string HelpText { get; private set; }
    public string Category { get; private set; }
    public List<CommandParameter> Parameters { get; private set; }

    public void ParseAndExecute(List<string> cmdLineArgs, CmdLineProcessStatus status)
    {
      if (cmdLineArgs.Contains("-SYNC_CHARS") == false)
      {
        // Without the option, the count is forced to 0 and traced.
        FlashControlFacade.SollalioConnectionSetup.SyncCharsNbr = 0;
        Trace.WriteLine("FLASH_LOADER> -SYNC_CHARS argument not set. Use Default SyncChars: " + FlashControlFacade.SollalioConnectionSetup.SyncCharsNbr);
        status.ExitCode = ExitCode.Success;
        return;
      }

      int syncCharsIndex = cmdLineArgs.IndexOf("-SYNC_CHARS");
      // Only the token right after "-SYNC_CHARS" is considered. For example, ["-SYNC_CHARS","3"]
      // gives "-SYNC_CHARS 3" and a count of 3.
      string cmdLine = cmdLineArgs[syncCharsIndex] + " " + cmdLineArgs[syncCharsIndex + 1];
      // The regex is not anchored, so a value like "3x" still matches and yields 3.
      if (_rgx.IsMatch(cmdLine))
      {
        // Int32.Parse throws OverflowException for a digit string beyond the int range.
        FlashControlFacade.SollalioConnectionSetup.SyncCharsNbr = Int32.Parse(_rgx.Match(cmdLine).Groups["SyncCharsValue"].Value);
        Trace.WriteLine("FLASH_LOADER::SYNC_CHARS> " + FlashControlFacade.SollalioConnectionSetup.SyncCharsNbr);
      }
      else
      {
        throw new Exception("There is something wrong with the regular expression in " + MethodBase.GetCurrentMethod().Name);
      }

    }
  }


}
