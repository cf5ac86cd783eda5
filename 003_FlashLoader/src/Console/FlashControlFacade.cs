/*
 * Brings the connected device into bootloader or application mode before a command talks to it.
 * Each Switch method first calls DetectDevice with the setup's RemoteAddress and
 * MaxAppStartupTime, then acts on the resulting FlashControl.Mode. If the device is in the other
 * mode, it asks it to change and detects again. Option commands write RemoteAddress and
 * MaxAppStartupTime into this shared instance, so they take effect only if they run before a
 * Switch call.
 */
using System;
using System.Diagnostics;
using SOLLALIO.StdInterfaces.FlashControl;
using FlashLoader.Util.FlashControl;
using FlashLoader_PRJ.Properties;
using NLog;

namespace FlashLoader.Console;

/// <summary>
/// Wraps a FlashControl and its connection setup so each command can bring the device into the mode
/// it needs. FlashControl and SollalioConnectionSetup must be assigned before any Switch method is
/// called.
/// </summary>
public class FlashControlFacade
{
    public FlashControlFacade()
    {
        // Defaults come from application settings; option commands may overwrite MaxAppStartupTime
        // afterwards.
        MaxAppStartupTime = Settings.Default.MaxAppStartupTime;
        StartBootLoaderTryTime = Settings.Default.StartBootLoaderTryTime;
    }

    public FlashControl FlashControl { get; set; }
    public SollalioConnectionSetup SollalioConnectionSetup { get; set; }

    public int MaxAppStartupTime { get; set; }

    #region FlashLoader Functions

    public void SwitchToBootLoaderMode(string callerInfo)
    {
        Logger.Trace(System.Reflection.MethodBase.GetCurrentMethod()?.Name);
        // Mode is read only after DetectDevice, so detection runs before the switch and again
        // after every requested mode change.
        FlashControl.DetectDevice(SollalioConnectionSetup.RemoteAddress, MaxAppStartupTime);
        switch (FlashControl.Mode)
        {
            case FlashControlMode.SystemConnection:
                //System mode means, the embedded application is running
                //Try to enter Embedded Calibration /BootLoader
                Logger.Info(callerInfo + " Device Application is running. ");
                Logger.Info(callerInfo + " Force into BootLoader Mode. ");
                // Asks the running application to start the bootloader, passing
                // StartBootLoaderTryTime, then detects again. Anything other than FlashConnection
                // afterwards throws, so callers never go on in the wrong mode.
                FlashControl.StartBootLoader(StartBootLoaderTryTime);
                FlashControl.DetectDevice(SollalioConnectionSetup.RemoteAddress, MaxAppStartupTime);
                if (FlashControl.Mode != FlashControlMode.FlashConnection)
                {
                    Logger.Error(callerInfo + " Invalid State! Expected State: FlashControlMode.FlashConnection but was " +
                                 System.Enum.GetName(typeof(FlashControlMode), FlashControl.Mode));
                    throw new Exception("Device did not switch into BootLoader Mode");
                }

                break;
            case FlashControlMode.FlashConnection:
                Logger.Trace(System.Reflection.MethodBase.GetCurrentMethod()?.Name + "\tDevice is in FlashControlMode.FlashConnection");
                break;
            // No connection, or any other mode value, throws. The Get commands catch this and map
            // it to an exit code, while EraseCommand lets it go up.
            case FlashControlMode.NoConnection:
            default:
                Logger.Info(callerInfo + " Invalid State! Expected State: FlashControlMode.FlashConnection but was " + System.Enum.GetName(typeof(FlashControlMode), FlashControl.Mode));
                throw new Exception("Device did not switch into BootLoader Mode");
        }
    }

    public void SwitchToApplicationMode(string callerInfo)
    {
        // Mirrors SwitchToBootLoaderMode: an application that is already running needs nothing, a
        // running bootloader triggers an application start, and no connection throws.
        FlashControl.DetectDevice(SollalioConnectionSetup.RemoteAddress, MaxAppStartupTime);
        switch (FlashControl.Mode)
        {
            case FlashControlMode.SystemConnection:
                Logger.Info(callerInfo + " Device Application is already running.");
                break;
            case FlashControlMode.FlashConnection:
                //Calibration or BootLoader mode means, the bootloader is running
                //The bootloader can only switch into application mode, if the application is able to run
                //Otherwise the embedded device is bricked.
                Logger.Info(callerInfo + " Bootloader is running. Start Application now ...");
                // Blocks until the start task finishes, passing MaxAppStartupTime to the start.
                var startAppTask = FlashControl.StartApplicationAsync(MaxAppStartupTime);
                startAppTask.Wait();
                if (startAppTask.IsFaulted)
                {
                    if (startAppTask.Exception != null)
                    {
                        throw new Exception($"{nameof(FlashControlFacade)}.{nameof(SwitchToApplicationMode)}() " +
                                            $"failed.", startAppTask.Exception);
                    }
                    throw new Exception($"{nameof(FlashControlFacade)}.{nameof(SwitchToApplicationMode)}() " +
                                        $"failed.");
                }
                // After the start the device is detected again. A device that did not reach
                // SystemConnection is only logged and the method returns normally, unlike the
                // bootloader path, which throws.
                FlashControl.DetectDevice(SollalioConnectionSetup.RemoteAddress, MaxAppStartupTime);
                if (FlashControl.Mode == FlashControlMode.SystemConnection)
                    Logger.Info(callerInfo + " Device Application successful started.");
                else
                    Logger.Info(callerInfo + " Start Device Application failed");
                break;
            case FlashControlMode.NoConnection:
            default:
                Logger.Info(callerInfo + " Invalid State! Expected State: FlashControlMode.SystemConnection but was " + System.Enum.GetName(typeof(FlashControlMode), FlashControl.Mode));
                throw new Exception("Device did not switch into Application Mode");
        }
    }

    protected static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Value passed to StartBootLoader; it is loaded from settings in the constructor.
    /// </summary>
    public int StartBootLoaderTryTime { get; set; }

    #endregion
}
