/*
 * Turns a list of command-line arguments into one flash operation. The constructor registers every
 * command against one shared FlashControlFacade; ParseAndExecute then runs help, applies the
 * settings commands, builds the ORB connection from the arguments, applies the optional SOLLALIO
 * commands, and puts a new FlashControl around an EmbeddedORBClient on the facade. Finally it
 * offers the arguments to each flash command in turn until one claims them. The shared
 * SollalioConnectionSetup collects connection values across these steps and is read when the
 * client is built, so the steps must run in this order.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using Selrelix.SOLLALIO.EmbeddedORB.Communication.Factory.CommandLineOrbCommFactory;
using FlashLoader.Console.Commands;
using FlashLoader.Util.FlashControl;
using Selrelix.SOLLALIO.EmbeddedORB.Communication;
using Selrelix.SOLLALIO.EmbeddedORB;
using System.Text;

namespace FlashLoader.Console
{
    public class CommandManager
    {
        private readonly List<ICmdLineCommand> _commandLineList;
        /// <summary>
        /// All commands receive this same instance, so whatever one command stores on it is seen by
        /// the others.
        /// </summary>
        private readonly FlashControlFacade _flashControlFacade = new FlashControlFacade();
        private readonly SollalioConnectionSetup _sollalioConnectionSetup = new SollalioConnectionSetup();
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public string ExecutableName { get; }

        public CommandManager(string executableName)
        {
            ExecutableName = executableName;
            _commandLineList = new List<ICmdLineCommand>();
            
            // The facade holds this same setup object, so values stored in it are the ones later
            // read by CreateEmbOrbClient and for LocationPrefix.
            _flashControlFacade.SollalioConnectionSetup = _sollalioConnectionSetup;

            _commandLineList.Add(new EraseCommand(_flashControlFacade));
            // HelpCommand gets the list itself, not a copy, so it also sees the commands added
            // after it.
            _commandLineList.Add(new HelpCommand(executableName, _commandLineList));
            _commandLineList.Add(new LocationPrefixCommand(_flashControlFacade));
            _commandLineList.Add(new RemoteOrbAddressCommand(_flashControlFacade));
            _commandLineList.Add(new StartApplication(_flashControlFacade));
            _commandLineList.Add(new WriteApplication(_flashControlFacade));
            _commandLineList.Add(new UpdateApplication(_flashControlFacade));
            _commandLineList.Add(new OrbClientRetriesCommand(_flashControlFacade));
            _commandLineList.Add(new SyncCharsCommand(_flashControlFacade));
            _commandLineList.Add(new LatencyTimeCommand(_flashControlFacade));
            _commandLineList.Add(new SollalioTimeOutCommand(_flashControlFacade));
            _commandLineList.Add(new GetApplicationInfo(_flashControlFacade));
            _commandLineList.Add(new SetDeviceTypes(_flashControlFacade));
            _commandLineList.Add(new GetDeviceTypes(_flashControlFacade));
            _commandLineList.Add(new GetDeviceId(_flashControlFacade));
            _commandLineList.Add(new SetDeviceId(_flashControlFacade));
            _commandLineList.Add(new MaxAppStartupTimeCommand(_flashControlFacade));
            _commandLineList.Add(new ResetDeviceCommand(_flashControlFacade));
        }

        /// <summary>
        /// Order of the phases: help, loader settings, connection, optional SOLLALIO settings, client
        /// creation, and then the first matching flash command. Settings must be applied before the
        /// client is built, because the client reads them when it is constructed.
        /// </summary>
        public CmdLineProcessStatus ParseAndExecute(List<string> cmdLineArgs)
        {
            CmdLineProcessStatus status = new CmdLineProcessStatus();

            try
            {
                if (ExecuteHelp(cmdLineArgs, status))
                {
                    return status;
                }

                ParseFlashLoaderSettings(cmdLineArgs);
                ORB_Communication orbComm = CreateOrbComm(cmdLineArgs, _sollalioConnectionSetup);         
                ParseSollalioOptionalCommands(cmdLineArgs);

                _flashControlFacade.FlashControl = new FlashControl(CreateEmbOrbClient(orbComm, _sollalioConnectionSetup))
                {
                    LocationPrefix = _sollalioConnectionSetup.LocationPrefix
                };
                 
                // Only commands whose Category equals this string exactly are tried, in the order
                // they were registered.
                foreach (ICmdLineCommand command in _commandLineList.FindAll(command => command.Category == "FLASHLOADER COMMAND"))
                {
                    command.ParseAndExecute(cmdLineArgs, status);

                    // Success ends the search; the two "does not fit" codes mean the command did
                    // not apply, so the next one is tried; any other code is returned as the
                    // result of the command that claimed the arguments.
                    if (status.ExitCode == ExitCode.Success)
                    {
                        return status;
                    }

                    if (status.ExitCode != ExitCode.CommandLineArgsNotFit
                            && status.ExitCode != ExitCode.InvalidCmdLineArgs)
                    {
                        return status;
                    }
                }

                // Reached when no command returned Success or a non-skip code; status then keeps
                // the code left by the last command tried.
                System.Console.WriteLine("FLASH_LOADER> Unknown or no FlashLoader Command in argument list found.");
                Logger.Error("FLASH_LOADER> Unknown or no FlashLoder Command in argument list found.");
            }
            catch (Exception ex)
            {
                // Any exception from parsing, connection setup or a command ends processing; only
                // an inner exception's message reaches the console, and the status carries the
                // exception and ProgramError.
                Logger.Error(ex.StackTrace);
                if(ex.InnerException != null)
                {
                    System.Console.WriteLine(Environment.NewLine + ex.InnerException.Message);
                }
                status.Exception = ex;
                status.ExitCode = ExitCode.ProgramError;
            }

            return status;
        }

        private void ParseFlashLoaderSettings(List<string> cmdLineArgs)
        {
            // This status is thrown away, so a settings command cannot stop processing or change
            // the returned exit code; only exceptions escape.
            CmdLineProcessStatus status = new CmdLineProcessStatus();

            _commandLineList.Where(command => command.Category.Equals("FLASH LOADER SETTINGS"))
                            .ToList()
                            .ForEach(command => command.ParseAndExecute(cmdLineArgs, status));
        }

        private ORB_Communication CreateOrbComm(List<string> cmdLineArgs, SollalioConnectionSetup connectionSetup)
        {
            CmdLineOrbCommFactory orbCommFactory = new CmdLineOrbCommFactory();
            string cmdLine = "";
            // The factory picks the connection type from the arguments and writes the connection
            // text it recognised into cmdLine.
            ORB_Communication orbComm = orbCommFactory.ParseAndCreateOrbComm(cmdLineArgs.ToArray(), ref cmdLine);
            
            // A null result means no usable connection arguments: all arguments are echoed and the
            // process ends with exit code 2 here, without returning to ParseAndExecute or reaching
            // its catch block.
            if (orbComm == null)
            {
                var test = new StringBuilder(1000);
                foreach(var arg in cmdLineArgs)
                {
                    test.Append(arg + " ");
                }
                System.Console.WriteLine("FLASH_LOADER> Invalid SOLLALIO connection arguments " + test.ToString());
                Environment.Exit(2);
            }

            connectionSetup.CommandLineConection = cmdLine;

            Logger.Info("FLASH_LOADER> Using ORB Communication Type: " + orbComm.GetType().Name + " => " + cmdLine);
            return orbComm;
        }

        private bool ExecuteHelp(List<string> cmdLineArgs, CmdLineProcessStatus status)
        {
            // First cannot fail, because the constructor always registers a HelpCommand.
            HelpCommand command = (HelpCommand)_commandLineList.First(command => command is HelpCommand);

             command.ParseAndExecute(cmdLineArgs, status);

            return status.ExitCode == ExitCode.Success;
        }
        
        private void ParseSollalioOptionalCommands(List<string> cmdLineArgs)
        {
            // Results are discarded as with the settings; these run before CreateEmbOrbClient so
            // their values are in the setup when the client is built.
            CmdLineProcessStatus status = new CmdLineProcessStatus();

            _commandLineList.Where(command => command.Category.Equals("SOLLALIO OPTIONAL"))
                            .ToList()
                            .ForEach(command => command.ParseAndExecute(cmdLineArgs, status));
        }

        private EmbeddedORBClient CreateEmbOrbClient(ORB_Communication orbComm, SollalioConnectionSetup sollalioConnectionSetup)
        {
            // Sync characters and latency are applied only when the connection object is of the
            // matching type; other connection kinds ignore SyncCharsNbr and LatencyTime.
            if (orbComm is ORB_CommunicationSync orbCommSync)
            {
                orbCommSync.Synchronization = sollalioConnectionSetup.SyncCharsNbr;
            }

            if (orbComm is ORB_CommunicationLatency orbCommLatency)
            {
                orbCommLatency.LatencyTime = sollalioConnectionSetup.LatencyTime;
            }

            // One Timeout value serves as both the interface timeout and the client timeout.
            return new EmbeddedORBClient(orbComm, sollalioConnectionSetup.LocalAddress)
            {
                InterfaceTimeoutRelay = true,
                InterfaceTimeout = sollalioConnectionSetup.Timeout,
                Timeout = sollalioConnectionSetup.Timeout,
                Retries = sollalioConnectionSetup.Retries
            };
        }
    }
}
