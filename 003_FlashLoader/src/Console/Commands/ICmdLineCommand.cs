using FlashLoader.Console.Commands;
using System.Collections.Generic;

namespace FlashLoader.Console.Commands
{
    /// <summary>
    /// Defines an interface that must be provided by each command that should be invoked
    /// using the command line interface.
    /// </summary>
    public interface ICmdLineCommand
    {
        /// <summary>
        /// Gets the name of the command. Enter this name after "FlashLoader" and in front of the parameter list in order to invoke this command.
        /// </summary>
        /// <remarks>
        /// It is possible to call the application without starting a user interface.
        /// Appending the name of a command (and its parameters) after the application name is interpreted
        /// as a request for direct execution. Position of the command name is important, starting at position 1.
        /// </remarks>
        string Name { get; }

        /// <summary>
        /// Gets the help text that explains the function of the command
        /// </summary>
        string HelpText { get; }

        /// <summary>
        /// Gets the name of the category to which the command belongs.
        /// </summary>
        string Category { get; }

        /// <summary>
        /// Gets the parameter list that may be provided for the command.
        /// </summary>
        List<CommandParameter> Parameters { get; }

        /// <summary>
        /// Parses the provided command line arguments and executes the command.
        /// </summary>
        /// <param name="cmdLineArgs">The command line arguments.</param>
        /// <param name="status">Is used to communicate with the CmdLine parser.</param>
        void ParseAndExecute(List<string> cmdLineArgs, CmdLineProcessStatus status);
    }
}
