/*
 * Describes one command-line parameter by name, help text and whether it may be omitted; the
 * values are set once in the constructor.
 */
using System;

namespace FlashLoader.Console
{
    public class CommandParameter
    {
        public CommandParameter(string name, string helpText, bool optional)
        {
            Name = name;
            HelpText = helpText;
            Optional = optional;
        }

        public string Name { get; private set; }
        public string HelpText { get; private set; }
        public bool Optional { get; private set; }
    }
}
