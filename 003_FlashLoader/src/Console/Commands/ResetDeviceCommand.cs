/*
 * Handles the "-RESET" command. When that token is present, it switches the device into
 * application mode and turns the token and everything after it into an sResetTypes value. It then
 * asks the flash control to reset the device with that value and sets Success on the shared
 * status. Mode switching, reset and logging all go through the FlashControlFacade passed to the
 * constructor. A missing token only sets InvalidCmdLineArgs. An unrecognised argument tail makes
 * GetResetCode throw, which leaves ParseAndExecute before ResetDevice runs or the exit code is
 * set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FlashLoader.Util.FlashControl;
using SOLLALIO.StdInterfaces.FlashControl;
using System.Reflection;

namespace FlashLoader.Console.Commands
{
  using Console = System.Console;

  class ResetDeviceCommand : ICmdLineCommand
  {
    /// <summary>
    /// Class-wide NLog logger. GetResetCode writes each chosen reset type to it as well as to the
    /// console.
    /// </summary>
    private static readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();

    public FlashControlFacade FlashControlFacade { get; private set; }

    public ResetDeviceCommand(FlashControlFacade flashControlFacade)
    {
      FlashControlFacade = flashControlFacade;

      Name = "-RESET";
      HelpText = "Calls the Device.Reset method";
      Category = "FLASHLOADER COMMAND";
      // This list only feeds the help text: each reset type can be named by word or by a digit
      // from 0 to 5. GetResetCode does its own matching with fixed strings and does not read this
      // list.
      Parameters = new List<CommandParameter>()
      {
        new CommandParameter("IDLE", "Reset is not performed", true),
        new CommandParameter("SOFT", "Device is restarted, all variables are reinitialized", true),
        new CommandParameter("FACTORY", "Device is restarted, not-permanent variables are set to default values", true),
        new CommandParameter("MASTER", "Device is restarted, all variables are set to default values", true),
        new CommandParameter("REPAIR", "Device is restarted, all variables of defect components are set to default values", true),
        new CommandParameter("DELIVERY", "Reset is not performed", true),
        new CommandParameter("0", "Reset is not performed", true),
        new CommandParameter("1", "Device is restarted, all variables are reinitialized", true),
        new CommandParameter("2", "Device is restarted, not-permanent variables are set to default values", true),
        new CommandParameter("3", "Device is restarted, all variables are set to default values", true),
        new CommandParameter("4", "Device is restarted, all variables of defect components are set to default values", true),
        new CommandParameter("5", "Reset is not performed", true)
      };
    }

    public string Name { get; }
    public string HelpText { get; }
    public string Category { get; }
    public List<CommandParameter> Parameters { get; }

    public void ParseAndExecute(List<string> cmdLineArgs, CmdLineProcessStatus status)
    {
      if (cmdLineArgs.Contains(Name))
      {
        // The switch to application mode happens before the arguments are parsed, so an invalid
        // reset argument still leaves the device switched.
        FlashControlFacade.SwitchToApplicationMode("FLASH_LOADER::RESET>");

        // Passes the sub-list from "-RESET" to the end of the arguments. For example,
        // ["-X","-RESET","SOFT"] gives index 1 and count 3-1=2, so the tail is ["-RESET","SOFT"].
        // Any argument after the reset type stays in the tail, so the joined string then matches
        // no case.
        int resetCode = GetResetCode(cmdLineArgs.GetRange(cmdLineArgs.IndexOf(Name), cmdLineArgs.Count - cmdLineArgs.IndexOf(Name)));
        FlashControlFacade.FlashControl.ResetDevice(resetCode);
        _logger.Info("FLASH_LOADER::RESET> Reset Devive complete");
        status.ExitCode = ExitCode.Success;
      }
      else
      {
        status.ExitCode = ExitCode.InvalidCmdLineArgs;
      }
    }

    /// <summary>
    /// Joins the tail with single spaces and compares the whole string against fixed literals,
    /// case-sensitively. So "-RESET soft" and "-RESET SOFT -X" both fall to default. A word and its
    /// digit map to the same sResetTypes member, cast to int for ResetDevice.
    /// </summary>
    private int GetResetCode(List<string> cmdLineArgs)
    {
      string list = string.Join(" ", cmdLineArgs);
      switch (list)
      {
        case "-RESET IDLE": _logger.Info("FLASH_LOADER::RESET> Reset < IDLE >"); Console.WriteLine("FLASH_LOADER::RESET> Reset < IDLE >"); return (int)SOLLALIO.StdInterfaces.FlashControl.sResetTypes.RESET_IDLE;
        case "-RESET SOFT": _logger.Info("FLASH_LOADER::RESET> Reset < SOFT >"); Console.WriteLine("FLASH_LOADER::RESET> Reset < SOFT >"); return (int)SOLLALIO.StdInterfaces.FlashControl.sResetTypes.RESET_SOFT;
        case "-RESET FACTORY": _logger.Info("FLASH_LOADER::RESET> Reset < FACTORY >"); Console.WriteLine("FLASH_LOADER::RESET> Reset < FACTORY >"); return (int)SOLLALIO.StdInterfaces.FlashControl.sResetTypes.RESET_FACTORY;
        case "-RESET MASTER": _logger.Info("FLASH_LOADER::RESET> Reset < MASTER >"); Console.WriteLine("FLASH_LOADER::RESET> Reset < MASTER >"); return (int)SOLLALIO.StdInterfaces.FlashControl.sResetTypes.RESET_MASTER;
        case "-RESET REPAIR": _logger.Info("FLASH_LOADER::RESET> Reset < REPAIR >"); Console.WriteLine("FLASH_LOADER::RESET> Reset < REPAIR >"); return (int)SOLLALIO.StdInterfaces.FlashControl.sResetTypes.RESET_REPAIR;
        case "-RESET DELIVERY": _logger.Info("FLASH_LOADER::RESET> Reset < DELIVERY >"); Console.WriteLine("FLASH_LOADER::RESET> Reset < DELIVERY >"); return (int)SOLLALIO.StdInterfaces.FlashControl.sResetTypes.RESET_DELIVERY;
        
        case "-RESET 0": _logger.Info("FLASH_LOADER::RESET> Reset < IDLE > "); Console.WriteLine("FLASH_LOADER::RESET> Reset < IDLE > "); return (int)SOLLALIO.StdInterfaces.FlashControl.sResetTypes.RESET_IDLE;
        case "-RESET 1": _logger.Info("FLASH_LOADER::RESET> Reset < SOFT > "); Console.WriteLine("FLASH_LOADER::RESET> Reset < SOFT > "); return (int)SOLLALIO.StdInterfaces.FlashControl.sResetTypes.RESET_SOFT;
        case "-RESET 2": _logger.Info("FLASH_LOADER::RESET> Reset < FACTORY >"); Console.WriteLine("FLASH_LOADER::RESET> Reset < FACTORY >"); return (int)SOLLALIO.StdInterfaces.FlashControl.sResetTypes.RESET_FACTORY;
        case "-RESET 3": _logger.Info("FLASH_LOADER::RESET> Reset < MASTER >"); Console.WriteLine("FLASH_LOADER::RESET> Reset < MASTER >"); return (int)SOLLALIO.StdInterfaces.FlashControl.sResetTypes.RESET_MASTER;
        case "-RESET 4": _logger.Info("FLASH_LOADER::RESET> Reset < REPAIR >"); Console.WriteLine("FLASH_LOADER::RESET> Reset < REPAIR >"); return (int)SOLLALIO.StdInterfaces.FlashControl.sResetTypes.RESET_REPAIR;
        case "-RESET 5": _logger.Info("FLASH_LOADER::RESET> Reset < DELIVERY >"); Console.WriteLine("FLASH_LOADER::RESET> Reset < DELIVERY >"); return (int)SOLLALIO.StdInterfaces.FlashControl.sResetTypes.RESET_DELIVERY;
        
        // "-RESET" with nothing after it selects a FACTORY reset.
        case "-RESET": _logger.Info("FLASH_LOADER::RESET> Reset < FACTORY >"); Console.WriteLine("FLASH_LOADER::RESET> Reset < FACTORY >"); return (int)SOLLALIO.StdInterfaces.FlashControl.sResetTypes.RESET_FACTORY;
        default:
          // The exception is logged here and then thrown to ParseAndExecute, which does not catch
          // it, so it reaches that method's caller.
          Exception exception = new Exception(GetType().Name + "." + MethodBase.GetCurrentMethod().Name + "Invalid Reset CommandLine Args " + list);
          _logger.Error(exception);
          throw exception;
      }            
    }
  }
}
