/*
 * Prints usage when the second command-line argument is one of the help spellings. The output
 * holds the entry assembly's version, a usage line and each ORB factory's connection options, then
 * the matching commands from the shared list with their parameters. Commands whose Category is
 * neither of the two listed strings are left out, including this command with "Common". Any other
 * second argument sets InvalidCmdLineArgs.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using Selrelix.SOLLALIO.EmbeddedORB.Communication.Factory.CommandLineOrbCommFactory;

namespace FlashLoader.Console.Commands;

/// <summary>
/// Prints usage, grouped by Category: connection options from the ORB factory, then "SOLLALIO OPTIONAL"
/// commands, then "FLASHLOADER COMMAND" commands.
/// </summary>
public class HelpCommand : ICmdLineCommand
{
    public HelpCommand(string executableName, List<ICmdLineCommand> globalCommandLineList)
    {
        _executableName = executableName;
        _globalCommandLineList = globalCommandLineList;
        Category = "Common";
    }

    public string Name => "-HELP";
    public string HelpText => "Prints all available arguments for " + _executableName;
    public string Category { get; private set; }
    /// <summary>
    /// Each read returns a new empty list, so this command never has parameters to print.
    /// </summary>
    public List<CommandParameter> Parameters => new();

    public void ParseAndExecute(List<string> cmdLineArgs, CmdLineProcessStatus status)
    {
        // Only cmdLineArgs[1] is checked, so the help flag must be the second argument, and the
        // list must hold at least two entries or the indexer throws. Matching is case-sensitive
        // apart from the two spellings -HELP and -help.
        if (cmdLineArgs[1].Equals(Name) || cmdLineArgs[1].Equals("?") || cmdLineArgs[1].Equals("-?") ||
            cmdLineArgs[1].Equals("/?") || cmdLineArgs[1].Equals("-help"))
        {
            System.Console.WriteLine();
            System.Console.WriteLine();
            System.Console.WriteLine();
            System.Console.WriteLine("Provides Flashloader functionality via command line. Version: " +
                                     Assembly.GetEntryAssembly().GetName().Version?.ToString());
            System.Console.WriteLine();
            System.Console.WriteLine(_executableName
                                     + " [SOLLALIO connection arguments] [Optional SOLLALIO arguments?] [FlashLoader arguments]");
            System.Console.WriteLine();

            System.Console.WriteLine("  [SOLLALIO connection arguments]");
            // Each factory's options go on one line, with a tab before every option.
            foreach (var factory in _cmdLineOrbCommFactory.CmdLineFactoryList)
            {
                var output = new StringBuilder();
                foreach (var option in factory.Options) output.Append("\t" + option);
                System.Console.WriteLine(output);
            }

            //Print optional SOLLALIO arguments
            System.Console.WriteLine();
            System.Console.WriteLine("  [Optional SOLLALIO arguments]");
            var sollalioOptionalArgsOutput = new StringBuilder("");
            // string.Equals compares ordinally and case-sensitively, so a command appears only if
            // its Category is exactly this string. Each command line is followed by one
            // further-indented line per parameter.
            foreach (var command in _globalCommandLineList.FindAll(command =>
                         command.Category.Equals("SOLLALIO OPTIONAL")))
            {
                sollalioOptionalArgsOutput.AppendLine("\t" + command.Name + "\t\t" + command.HelpText);
                foreach (var parameter in command.Parameters)
                    sollalioOptionalArgsOutput.AppendLine("\t\t" + parameter.Name + "\t\t" + parameter.HelpText);
            }

            System.Console.WriteLine(sollalioOptionalArgsOutput);

            //Print FlashLoader arguments
            System.Console.WriteLine();
            System.Console.WriteLine("  [FlashLoader arguments]");
            var flashLoaderMandotoryArgsOutput = new StringBuilder("");
            foreach (var command in _globalCommandLineList.FindAll(command =>
                         command.Category.Equals("FLASHLOADER COMMAND")))
            {
                flashLoaderMandotoryArgsOutput.AppendLine("\t" + command.Name + "\t\t" + command.HelpText);
                foreach (var parameter in command.Parameters)
                    flashLoaderMandotoryArgsOutput.AppendLine("\t\t" + parameter.Name + "\t\t" + parameter.HelpText);
            }

            System.Console.WriteLine(flashLoaderMandotoryArgsOutput.ToString());

            status.ExitCode = ExitCode.Success;
        }
        else
        {
            //Program was not called with correct command line arguments
            status.ExitCode = ExitCode.InvalidCmdLineArgs;
        }
    }


    private readonly string _executableName;
    /// <summary>
    /// The list is read only when the command runs, so commands added after construction still show
    /// up as long as the same list instance is shared.
    /// </summary>
    private readonly List<ICmdLineCommand> _globalCommandLineList;
    private readonly CmdLineOrbCommFactory _cmdLineOrbCommFactory = new CmdLineOrbCommFactory();
}
