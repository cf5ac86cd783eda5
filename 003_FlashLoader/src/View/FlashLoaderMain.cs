/*
 * Runs the main window of a flash loading tool: it opens a communication interface, either from
 * command-line arguments or through a connection dialog, detects a target device over it, and
 * shows the bootloader, application or cancel panel according to FlashControl.Mode. The
 * long-running handlers call EnableCancel, await a helper such as DetectDevice, ForceFlash,
 * WriteApplication or WriteBackup, and finish with UpdateDisplay to restore the controls. The
 * helpers share the _infinityLoop flag: the Cancel button clears it, each loop checks it between
 * steps, and a cleared flag aborts the loop with an exception. Progress goes through
 * UpdateProgressBar, which posts to the synchronization context captured in the constructor. At
 * startup, communication timing defaults are read from a config reader, and they can then be
 * edited in the settings drop-down.
 */
using Selrelix.SOLLALIO.EmbeddedORB;
using Selrelix.SOLLALIO.EmbeddedORB.Communication;
using Selrelix.SOLLALIO.GUI.ConnectionWindow;
using Selrelix.SOLLALIO.OrbConnector;
using SOLLALIO;
using System;
using System.Configuration;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using FlashLoader.Util.Conversion;
using FlashLoader.Util.ConfigFile;
using FlashLoader.Util.Data.ApplicationFile;
using FlashLoader.Util.Data.BackupFile;
using FlashLoader.Util.EventMonitor;
using FlashLoader.Util.FlashControl;

namespace FlashLoader.View;

public partial class FlashLoaderMain : Form
{
    /// <summary>
    /// The ORB client's CommunicationInterface stays null until a connection is opened.
    /// UpdateConnection, the Validated handlers and SetDefaultValues all test or cast that
    /// interface, so a null interface disables or skips them.
    /// </summary>
    private readonly EmbeddedORBClient _orb;
    private readonly ConnectionWindow _connectionWindow;
    private readonly FlashControl _flashControl;

    private readonly DeviceIdForm _deviceIdForm;
    private readonly DeviceTypesForm _deviceTypesForm;

    /// <summary>
    /// Filled by ScanForDefaultValues and applied by SetDefaultValues only when _defaultSet is
    /// true, so the scan must run before the apply.
    /// </summary>
    private FlashTimeValues _timeValues;
    private bool _defaultSet;

    private readonly SynchronizationContext? _synchronizationContext;  // allows nulls

    #region Assembly Attribute Accessors
    public string AssemblyTitle
    {
        get
        {
            // The title comes from the first AssemblyTitleAttribute. When there is no attribute or
            // its title is empty, the assembly file name without extension is used instead.
            var attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
            if (attributes.Length > 0)
            {
                AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                if (titleAttribute.Title != "")
                    return titleAttribute.Title;
            }
            return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
        }
    }

    public string AssemblyVersion => Assembly.GetExecutingAssembly().GetName().Version.ToString();

    public string AssemblyDescription
    {
        get
        {
            object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
            return attributes.Length == 0 ? "" : ((AssemblyDescriptionAttribute)attributes[0]).Description;
        }
    }

    public string AssemblyProduct
    {
        get
        {
            object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
            return attributes.Length == 0 ? "" : ((AssemblyProductAttribute)attributes[0]).Product;
        }
    }

    public string AssemblyCopyright
    {
        get
        {
            object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
            return attributes.Length == 0 ? "" : ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
        }
    }

    public string AssemblyCompany
    {
        get
        {
            object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
            return attributes.Length == 0 ? "" : ((AssemblyCompanyAttribute)attributes[0]).Company;
        }
    }
    #endregion

    /// <summary>
    /// Shared cancel flag. EnableCancel sets it to true before an operation, guiB_Cancel_Click sets
    /// it to false, and the loops in DetectDevice, ForceFlash, WriteBackup, WriteApplication and
    /// WriteApplicationFromExt check it between steps.
    /// </summary>
    private bool _infinityLoop = true;

    #region Constructor
    public FlashLoaderMain()
    {
        InitializeComponent();
        // Mono sizes a ToolStripTextBox by its text; keep the empty prefix box at its designer width.
        guiTSTB_LocationPrefix.TextBox.MinimumSize = new Size(50, 0);

        // The client starts without a communication interface; one is assigned later in
        // MainForm_Load or guiTSB_OpenConnection_Click. Both timeouts come from application
        // settings, and SetDefaultValues may overwrite Timeout with the configured default.
        _orb = new EmbeddedORBClient((ORB_Communication)null!, 0)
        {
            InterfaceTimeoutRelay = true,
            InterfaceTimeout = FlashLoader_PRJ.Properties.Settings.Default.SollalioCommunicationTimeOut,
            Timeout = FlashLoader_PRJ.Properties.Settings.Default.SollalioCommunicationTimeOut
        };
        _flashControl = new FlashControl(_orb);

        _connectionWindow = new ConnectionWindow();
        // Both dialogs get the same message list box and FlashControl, so their messages appear in
        // this form's list and they act on the same device connection.
        _deviceIdForm = new DeviceIdForm(guiLB_Messages, _flashControl);
        _deviceTypesForm = new DeviceTypesForm(guiLB_Messages, _flashControl);

        // Captured on the thread that builds the form, after InitializeComponent has created the
        // controls, so that UpdateProgressBar can marshal values back to this thread.
        _synchronizationContext = SynchronizationContext.Current;
    }
    #endregion

    public void UpdateProgressBar(int value)
    {
        // Post queues the assignment asynchronously on the captured context. The int is boxed into
        // the state object and cast back inside the callback. When no context was captured, the
        // update is dropped.
        _synchronizationContext?.Post(o => { guiPB_MainProgress.Value = (int)o; }, value);
    }

    private void UpdateConnection()
    {
        // Without an interface, the settings, address, prefix, detect and force controls are all
        // disabled, because each of them needs the ORB to send something.
        if (_orb.CommunicationInterface == null)
        {
            guiTSSB_SettingsMenu.Enabled = false;
            guiTSTB_Address.Enabled = false;
            guiTSTB_LocationPrefix.Enabled = false;
            guiTSB_DetectDevice.Enabled = false;
            guiTSB_ForceFlash.Enabled = false;
            guiTSL_ConnectionInfo.Text = "Connection closed";
        }
        else
        {
            guiTSSB_SettingsMenu.Enabled = true;
            guiTSTB_Address.Enabled = true;
            guiTSTB_LocationPrefix.Enabled = true;
            guiTSB_DetectDevice.Enabled = true;
            guiTSB_ForceFlash.Enabled = true;
            guiTSL_ConnectionInfo.Text = _connectionWindow.ConnectionInformation;
        }
    }

    private void UpdateDisplay()
    {
        // Re-enables the toolbar that EnableCancel disabled and clears the progress bar, so this
        // is the call that ends every long operation.
        guiTSC_MainContainer.TopToolStripPanel.Enabled = true;
        guiPB_MainProgress.Value = 0;
        // The three panels share one location and size, so exactly one of them is shown per mode,
        // or none when the mode is neither flash nor system connection.
        if (_flashControl.Mode == FlashControlMode.FlashConnection)
        {
            guiTSB_DeviceTypes.Enabled = true;
            guiTSB_DeviceId.Enabled = true;
            // The backup buttons and the restore-from-backup button are enabled only when
            // FlashControl reports AppSwitchPossible.
            guiTSB_WriteBackup.Enabled = _flashControl.AppSwitchPossible;
            guiTSB_EraseBackup.Enabled = _flashControl.AppSwitchPossible;
            guiP_CancelMode.Visible = false;
            guiP_FlashMode.Visible = true;
            guiP_SystemMode.Visible = false;
            guiTSL_DeviceInfo.Text = _flashControl.DeviceInformation;
            guiTSL_Mode.Text = "TARGET : BootLoader";
            guiB_WriteApplicationExtFlash.Enabled = _flashControl.AppSwitchPossible;
        }
        else if (_flashControl.Mode == FlashControlMode.SystemConnection)
        {
            guiTSB_DeviceTypes.Enabled = false;
            guiTSB_DeviceId.Enabled = false;
            guiTSB_WriteBackup.Enabled = false;
            guiTSB_EraseBackup.Enabled = false;
            guiP_CancelMode.Visible = false;
            guiP_FlashMode.Visible = false;
            guiP_SystemMode.Visible = true;
            guiTSL_DeviceInfo.Text = _flashControl.DeviceInformation;
            guiTSL_Mode.Text = "TARGET : Application";
        }
        else
        {
            guiTSB_DeviceTypes.Enabled = false;
            guiTSB_DeviceId.Enabled = false;
            guiTSB_WriteBackup.Enabled = false;
            guiTSB_EraseBackup.Enabled = false;
            guiP_CancelMode.Visible = false;
            guiP_FlashMode.Visible = false;
            guiP_SystemMode.Visible = false;
            guiTSL_DeviceInfo.Text = "";
            guiTSL_Mode.Text = "TARGET : Unknown";
        }
    }

    private void UpdateTimingSettings()
    {
        // The timeout is written with the invariant culture, so that guiTSTB_Timeout_Validated
        // parses it back without culture-dependent digit grouping.
        guiTSTB_Timeout.Text = _orb.Timeout.ToString(CultureInfo.InvariantCulture);
        // The sync and latency boxes are editable only when the interface is of the matching type.
        // Otherwise they show "N/A" and are disabled, and their Validated handlers skip parsing
        // because the same type test fails there.
        if (_orb.CommunicationInterface is ORB_CommunicationSync sync)
        {
            guiTSTB_CommSync.Text = sync.Synchronization.ToString();
            guiTSTB_CommSync.Enabled = true;
        }
        else
        {
            guiTSTB_CommSync.Text = "N/A";
            guiTSTB_CommSync.Enabled = false;
        }

        if (_orb.CommunicationInterface is ORB_CommunicationLatency latency)
        {
            guiTSTB_CommLatency.Text = latency.LatencyTime.ToString();
            guiTSTB_CommLatency.Enabled = true;
        }
        else
        {
            guiTSTB_CommLatency.Text = "N/A";
            guiTSTB_CommLatency.Enabled = false;
        }
    }

    private void EnableCancel()
    {
        // Disables the toolbar and swaps in the cancel panel, so that no second operation can
        // start while this one runs. The flag is re-armed last, so a Cancel from an earlier run
        // does not abort the new one.
        guiTSC_MainContainer.TopToolStripPanel.Enabled = false;
        guiPB_MainProgress.Value = 0;
        guiP_FlashMode.Visible = false;
        guiP_SystemMode.Visible = false;
        guiP_CancelMode.Visible = true;
        guiB_Cancel.Focus();
        _infinityLoop = true;
    }

    protected async Task DetectDevice()
    {
        // The failure counter is a byte, reset after it passes 20, so it stays between 0 and 21.
        byte counter = 0;
        bool detectionLoop = true;
        string devInfo = "";
        // Detection succeeds only when two consecutive successful calls report the same
        // DeviceInformation. An exception resets devInfo, so the pair must be uninterrupted.
        while (_infinityLoop && detectionLoop)
        {
            try
            {
                // An unparsable timeout or address throws here and is handled like a communication
                // failure, which repeats the retry every 500 ms.
                int timeout = int.Parse(guiTSTB_Timeout.Text);
                _ = int.TryParse(guiTSMI_CommLatency.Text, out var latency);
                uint address = NumberConversion.HexStringToInt(guiTSTB_Address.Text);
                await _flashControl.DetectDeviceAsync(address, timeout).ConfigureAwait(true);
                if (devInfo == _flashControl.DeviceInformation)
                {
                    guiLB_Messages.setEvent(EventType.MESSAGE, "Device detected: " + _flashControl.DeviceInformation);
                    detectionLoop = false;
                }
                devInfo = _flashControl.DeviceInformation;
            }
            catch (Exception)
            {
                devInfo = "";
                // Worked example: after 10 failures the bar shows 10*100/20 = 50. On the 21st
                // failure the error is logged and the counter goes back to 0, so the bar drops to
                // 0 and the cycle restarts.
                counter++;
                if (counter > 20)
                {
                    guiLB_Messages.setEvent(EventType.ERROR, "Communication error. Please check connection...");
                    counter = 0;
                }
                UpdateProgressBar(counter * 100 / 20);
            }
            // The delay also runs after a successful pass, which spaces the two confirming
            // detections 500 ms apart.
            await Task.Delay(500);
        }
        // The loop ends either by confirmed detection or by cancel; only the cancel case throws,
        // which the calling handler logs.
        if (!_infinityLoop)
        {
            throw new Exception("Canceled");
        }
    }

    protected async Task ForceFlash()
    {
        byte counter = 0;
        // The mode is reset first, so the loop condition holds on entry even if a flash connection
        // existed before.
        _flashControl.Mode = FlashControlMode.NoConnection;
        while (_infinityLoop && _flashControl.Mode != FlashControlMode.FlashConnection)
        {
            try
            {
                // Each attempt targets the address from the toolbar with a 5000 ms timeout. The
                // first attempt that returns without throwing ends the method at once, without
                // rechecking the cancel flag.
                await _flashControl.ForceFlashModeAsync(NumberConversion.HexStringToInt(guiTSTB_Address.Text), 5000);
                return;  // FlashMode reached
            }
            catch (Exception)
            {
                counter++;
                if (counter > 20)
                {
                    guiLB_Messages.setEvent(EventType.ERROR, "Forcing BootLoader failed. Please check connection or restart device...");
                    counter = 0;
                }
                // The progress follows the same 20-step cycle as DetectDevice: 5 % per failure,
                // and a reset with an error message after the 21st failure.
                UpdateProgressBar(counter * 100 / 20);
            }
            await Task.Delay(100);
        }   
        if (!_infinityLoop)
        {
            throw new Exception("Canceled");
        }
    }

    private async Task updateDeviceId()
    {
        try
        {
            var id = await _flashControl.GetDeviceIdAsync();
            // Shows the id in hex and decimal; for example, an id of 255 becomes "Device Id: 0xFF
            // / 255".
            guiL_DeviceId.Text = "Device Id: 0x" + id.ToString("X") + " / " + id.ToString();
            guiL_DeviceId.Enabled = true;
        }
        catch (Exception e)
        {
            // A failure is logged as a warning message rather than an error, and the label is
            // disabled, so the toolbar stays usable.
            guiLB_Messages.setEvent(EventType.MESSAGE, "Warning: " + e.Message);
            guiL_DeviceId.Text = "Device Id: ";
            guiL_DeviceId.Enabled = false;
        }
    }

    private async Task UpdateApplicationInfo()
    {
        try
        {
            var appInfo = await _flashControl.GetApplicationInfoAsync();
            // Formats the label as Name [Version, BuildNr]. Start Application is enabled only when
            // this read succeeds.
            guiL_ApplicationInformation.Text = appInfo.Name + " [" + appInfo.Version + ", " + appInfo.BuildNr + "]";
            guiL_ApplicationInformation.Enabled = true;
            guiB_StartApplication.Enabled = true;
        }
        catch (Exception e)
        {
            guiLB_Messages.setEvent(EventType.MESSAGE, "Warning: " + e.Message);
            guiL_ApplicationInformation.Text = "No Application Info";
            guiL_ApplicationInformation.Enabled = false;
            guiB_StartApplication.Enabled = false;
        }
    }

    private async Task WriteBackup(string p_osBackupFilePath)
    {
        var backupFile = new BackupFile();
        backupFile.loadFile(p_osBackupFilePath);
        // The backup area is erased before any packet is written. A cancel or failure part way
        // therefore leaves it erased and only partly written.
        await _flashControl.EraseBackupAsync();
        int counter = 0;
        // Data packets are written from offset 512 onward, each at the running sum of the previous
        // lengths. For example, with 256-byte packets the first goes to 512 and the second to 768.
        var flashOffset = 512;
        foreach (var dataPacket in backupFile.DataPackets)
        {
            if (_infinityLoop)
            {
                // The percentage is computed over both lists together. With 8 data packets and 2
                // boot-sector packets, each packet adds 10 %, and the last one reaches 100.
                UpdateProgressBar((++counter) * 100 / (backupFile.DataPackets.Count + backupFile.BootSector.Count));
                await _flashControl.WriteBackupAsync((uint)flashOffset, dataPacket, 30);
                flashOffset += dataPacket.Length;
            }
            else
            {
                throw new Exception("Canceled");
            }
        }
        // The boot-sector packets go to offset 0 and are written only after all data packets.
        flashOffset = 0;
        foreach (var dataPacket in backupFile.BootSector)
        {
            if (_infinityLoop)
            {
                UpdateProgressBar((++counter) * 100 / (backupFile.DataPackets.Count + backupFile.BootSector.Count));
                await _flashControl.WriteBackupAsync((uint)flashOffset, dataPacket, 30);
                flashOffset += dataPacket.Length;
            }
            else
            {
                throw new Exception("Canceled");
            }
        }
    }

    private async Task WriteApplication(string p_osApplicationFilePath)
    {
        var appFile = new ApplicationFile();
        appFile.loadFile(p_osApplicationFilePath);
        // The device type stored in the file is checked against the target before anything is
        // erased, so a mismatch that throws here leaves the device untouched.
        await _flashControl.CheckDeviceTypeAsync(appFile.a_bType);
        // From this point, a cancel or failure leaves the application info erased, because the new
        // info is written only after the last packet.
        await _flashControl.EraseApplicationInfoAsync();
        int counter = 0;
        foreach (var dataPacket in appFile.ApplicationDataPackets)
        {
            if (_infinityLoop)
            {
                // The percentage is computed after the counter is incremented. For example, 4
                // packets give 25, 50, 75 and 100.
                UpdateProgressBar((++counter) * 100 / appFile.ApplicationDataPackets.Count);
                await _flashControl.WriteApplicationAsync(dataPacket, 30);
            }
            else
            {
                throw new Exception("Canceled");
            }
        }
        // The info record is built from the name, version, build number and type read from the
        // file, and it is stored on the device as the final step.
        var appInfo = new SOLLALIO.StdInterfaces.FlashControl.sApplicationInfo(
            appFile.ApplicationName, 
            appFile.ApplicationVersion,
            appFile.ApplicationBuildNr,
            appFile.ApplicationType);
        await _flashControl.SetApplicationInfoAsync(appInfo);
    }
    
    private async Task WriteApplicationFromExt(AccessObjectStub accessObject)
    {
        // The device copies the application itself; this method only starts the copy and then
        // polls the device's ProgressBar value, a fraction from 0 to 1, every 500 ms until it
        // reaches 1.0.
        accessObject.StdApplications.flashTargetApplication();
        await Task.Delay(500);
        var progress = await ReadProgressBar();
        while (progress < 1.0)
        {
            if (!_infinityLoop)
            {
                throw new Exception("Canceled");
            }
            // The fraction is converted to a rounded percentage, so 0.456 becomes 46.
            UpdateProgressBar((int)Math.Round(100 * progress));
            progress = await ReadProgressBar();
            await Task.Delay(500);
        }
        return;
        // Tries to read the device's progress value up to two times, waiting 200 ms after a failed
        // read. If both reads fail it returns 0, which keeps the polling loop running instead of
        // ending it.
        async Task<float> ReadProgressBar()
        {
            float result = 0;
            for (int i=1; i<3; i++)
            {
                try
                {
                    result = accessObject.StdApplications.ProgressBar;
                    return result;
                }
                catch (Exception)
                {
                    await Task.Delay(200);
                }
            }
            return result;
        }
    }

    private void MainForm_Load(object sender, EventArgs e)
    {
        string[] cmdArgs = Environment.GetCommandLineArgs();
        // An optional leading "-lp <prefix>" pair sets the location prefix and is removed from the
        // argument list. For example, [exe, -lp, P, a, b] sets the prefix to P and leaves [exe, a,
        // b].
        if (cmdArgs.Length > 1 && cmdArgs[1].Equals("-lp")) // Get Setting Of Pipe
        {
            _flashControl.LocationPrefix = cmdArgs[2];
            cmdArgs = new string[Environment.GetCommandLineArgs().Length - 2];
            cmdArgs[0] = Environment.GetCommandLineArgs()[0];
            for (int i = 3; i < Environment.GetCommandLineArgs().Length; i++)
            {
                cmdArgs[i - 2] = Environment.GetCommandLineArgs()[i];
            }
        }
        // Any remaining argument after the executable path selects command-line connection setup
        // instead of the connection dialog. A bad argument set is logged, and the form continues
        // without an interface.
        if (cmdArgs.Length > 1)
        {
            // If there are command line arguments use less graphical user interface
            try
            {
                _connectionWindow.createCommandLineConnection(cmdArgs);
                _orb.CommunicationInterface = _connectionWindow.CommunicationInterface;
            }
            catch (Exception)
            {
                guiLB_Messages.setEvent(EventType.ERROR, "Invalid command line arguments.");
            }
            UpdateConnection();
            UpdateDisplay();
        }
        else
        {
            // Open Connection.Dialog triggers Updates of the GUI & ECL accordingly
            guiTSB_OpenConnection.PerformClick();
        }
        Text = $"{AssemblyTitle} (Version {AssemblyVersion}) - {AssemblyCopyright}";
        // Changing this text raises guiTSTB_LocationPrefix_TextChanged, which writes the prefix
        // back to FlashControl and resets the mode if a device was connected.
        guiTSTB_LocationPrefix.Text = _flashControl.LocationPrefix;
        try
        {
            // Without an interface, the timing defaults are not loaded, because the sync and
            // latency settings need an interface type to be applied to.
            if (_orb.CommunicationInterface == null) 
                return;  // Dialog aborted
        }
        catch (Exception ex)
        {
            guiLB_Messages.setEvent(EventType.ERROR, ex.Message);
        }
        // The order matters: the defaults are read, then applied to the interface and the ORB, and
        // then the text boxes are refreshed from the values actually in effect.
        ScanForDefaultValues();
        SetDefaultValues();
        UpdateTimingSettings();
    }

    private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Close connection
        _orb.CommunicationInterface?.close();
    }

    private void guiTSB_OpenConnection_Click(object sender, EventArgs e)
    {
        try
        {
            _connectionWindow.ShowDialog(this);
            // A dialog that returns no interface keeps the current connection. Any new interface
            // resets the mode, so the target has to be detected again.
            if (_connectionWindow.CommunicationInterface != null)
            {
                if (_orb.CommunicationInterface == null)
                {
                    guiLB_Messages.setEvent(EventType.MESSAGE, "Connection opened!");
                }
                else if (!_orb.CommunicationInterface.Equals(_connectionWindow.CommunicationInterface))
                {
                    guiLB_Messages.setEvent(EventType.MESSAGE, "Connection changed! Please detect new target");
                }
                _flashControl.Mode = FlashControlMode.NoConnection;
                _orb.CommunicationInterface = _connectionWindow.CommunicationInterface;
            }
        }
        catch (Exception ex)
        {
            guiLB_Messages.setEvent(EventType.ERROR, "Connection failed: " + ex.Message);
        }
        // These run even after an exception, so the toolbar and status bar always match whatever
        // interface the ORB holds now.
        UpdateConnection();
        UpdateDisplay();
    }

    private void guiTSSB_SettingsMenu_ButtonClick(object sender, EventArgs e)
    {
        guiTSSB_SettingsMenu.ShowDropDown();
    }

    private void guiTSSB_SettingsMenu_DropDownOpening(object sender, EventArgs e)
    {
        UpdateTimingSettings();
    }

    private void guiTSSB_SettingsMenu_DropDownClosed(object sender, EventArgs e)
    {
        // Closing the drop-down applies all three text boxes, so edits made without pressing Enter
        // or Tab still take effect.
        guiTSTB_Timeout_Validated(sender, e);
        guiTSTB_CommSync_Validated(sender, e);
        guiTSTB_CommLatency_Validated(sender, e);
    }

    private void guiTSTB_Timeout_KeyDown(object sender, KeyEventArgs e)
    {
        // Enter or Tab is consumed, focus moves on with a simulated Tab, and the value is applied
        // at once.
        if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Enter)
        {
            e.Handled = true;
            SendKeys.Send("{TAB}");
            guiTSTB_Timeout_Validated(sender, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Also wired to Leave and VisibleChanged of the box, and called when the drop-down closes, so
    /// it may run several times for one edit.
    /// </summary>
    private void guiTSTB_Timeout_Validated(object sender, EventArgs e)
    {
        try
        {
            var value = int.Parse(guiTSTB_Timeout.Text);
            // A zero, a negative or an unparsable value is logged as an error and leaves the ORB
            // timeout unchanged.
            if (value > 0)
            {
                _orb.Timeout = value;
            }
            else
            {
                throw new Exception("Timeout must be greater 0");
            }
        }
        catch (Exception ex)
        {
            guiLB_Messages.setEvent(EventType.ERROR, "Error setting ORB timeout: " + ex.Message);
        }
        // The box is always rewritten from the ORB. An invalid entry such as "0" is therefore
        // replaced by the timeout that stays in effect.
        guiTSTB_Timeout.Text = _orb.Timeout.ToString(CultureInfo.InvariantCulture);
    }

    private void guiTSTB_CommSync_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Enter)
        {
            e.Handled = true;
            SendKeys.Send("{TAB}");
            guiTSTB_CommSync_Validated(sender, EventArgs.Empty);
        }
    }

    private void guiTSTB_CommSync_Validated(object sender, EventArgs e)
    {
        if (_orb.CommunicationInterface is ORB_CommunicationSync orbSync)
        {
            try
            {
                var value = int.Parse(guiTSTB_CommSync.Text);
                // Zero is accepted; negative or unparsable values are logged and leave the setting
                // unchanged.
                if (value >= 0)
                {
                    orbSync.Synchronization = value;
                }
                else
                {
                    throw new Exception("Number of sync characters must be greater or equal 0.");
                }
            }
            catch (Exception ex)
            {
                guiLB_Messages.setEvent(EventType.ERROR, "Error setting ORB communication snyc." + ex.Message);
            }
            guiTSTB_CommSync.Text = orbSync.Synchronization.ToString();  // May be different than set
        }
    }

    private void guiTSTB_Sync_Validated(object sender, EventArgs e)
    {
        // Applies the sync value the same way as guiTSTB_CommSync_Validated, but writes the result
        // back with the invariant culture.
        if (_orb.CommunicationInterface is ORB_CommunicationSync)
        {
            try
            {
                var value = int.Parse(guiTSTB_CommSync.Text);
                if (value >= 0)
                {
                    ((ORB_CommunicationSync)_orb.CommunicationInterface).Synchronization = value;
                }
                else
                {
                    throw new Exception("Sync must be greater or equal 0");
                }
            }
            catch (Exception ex)
            {
                guiLB_Messages.setEvent(EventType.ERROR, "Error setting ORB sync: " + ex.Message);
            }
            guiTSTB_CommSync.Text = ((ORB_CommunicationSync)_orb.CommunicationInterface).Synchronization.ToString(CultureInfo.InvariantCulture);
        }
    }

    private void guiTSTB_CommLatency_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Enter)
        {
            e.Handled = true;
            SendKeys.Send("{TAB}");
            guiTSTB_CommLatency_Validated(sender, EventArgs.Empty);
        }
    }

    private void guiTSTB_CommLatency_Validated(object sender, EventArgs e)
    {
        // Runs only for latency-capable interfaces, which keeps the "N/A" text shown for other
        // interfaces from being parsed.
        if (_orb.CommunicationInterface is ORB_CommunicationLatency orbLatency)
        {
            try
            {
                var value = int.Parse(guiTSTB_CommLatency.Text);
                if (value >= 0)
                {
                    orbLatency.LatencyTime = value;
                }
                else
                {
                    throw new Exception("Latency time must be greater or equal 0.");
                }
            }
            catch (Exception ex)
            {
                guiLB_Messages.setEvent(EventType.ERROR, "Error setting ORB communicaiton latency time." + ex.Message);
            }
            // The box is rewritten from the interface, so a rejected value is replaced by the
            // latency time still in effect.
            guiTSTB_CommLatency.Text = orbLatency.LatencyTime.ToString();
        }
    }

    private void guiTSTB_Address_TextChanged(object sender, EventArgs e)
    {
        // While no target is connected there is nothing to invalidate, which also keeps repeated
        // edits from logging the same message again.
        if (_flashControl.Mode == FlashControlMode.NoConnection)
        {
            return;
        }
        guiLB_Messages.setEvent(EventType.MESSAGE, "Address changed! Please detect new target");
        _flashControl.Mode = FlashControlMode.NoConnection;
        UpdateDisplay();
    }

    private void guiTSTB_LocationPrefix_TextChanged(object sender, EventArgs e)
    {
        // The prefix is forwarded on every change. The mode is reset only when a device was
        // connected.
        _flashControl.LocationPrefix = guiTSTB_LocationPrefix.Text;
        if (_flashControl.Mode != FlashControlMode.NoConnection)
        {
            guiLB_Messages.setEvent(EventType.MESSAGE, "Location Prefix changed! Please detect new target");
            _flashControl.Mode = FlashControlMode.NoConnection;
            UpdateDisplay();
        }
    }

    private async void guiTSB_DetectDevice_Click(object sender, EventArgs e)
    {
        try
        {
            // EnableCancel runs inside the try block, so UpdateDisplay below always undoes it,
            // including after a cancel or a failure.
            EnableCancel();
            guiLB_Messages.setEvent(EventType.MESSAGE, "Detect device...");
            // ConfigureAwait(true) keeps the continuations on the UI thread, which the following
            // label and list updates need.
            await DetectDevice().ConfigureAwait(true);
            // Device id and application info can be read only in bootloader mode. After detecting
            // a running application, only the display is updated.
            if (_flashControl.Mode == FlashControlMode.FlashConnection)
            {
                await updateDeviceId().ConfigureAwait(true);
                await UpdateApplicationInfo().ConfigureAwait(true);
            }
        }
        catch (Exception ex)
        {
            guiLB_Messages.setEvent(EventType.ERROR, "Detection failed: " + ex.Message);
        }
        UpdateDisplay();
    }

    private async void guiTSB_ForceFlash_Click(object sender, EventArgs e)
    {
        try
        {
            EnableCancel();
            guiLB_Messages.setEvent(EventType.MESSAGE, "Forcing BootLoader...");
            // The bootloader is forced first, and a separate detection then confirms the mode that
            // the device reports.
            await ForceFlash();
            await DetectDevice();
            if (_flashControl.Mode == FlashControlMode.FlashConnection)
            {
                await updateDeviceId();
                await UpdateApplicationInfo();
            }
        }
        catch (Exception ex)
        {
            guiLB_Messages.setEvent(EventType.ERROR, "Forcing BootLoader failed: " + ex.Message);
        }
        UpdateDisplay();
    }

    private void guiTSB_DeviceTypes_Click(object sender, EventArgs e)
    {
        _deviceTypesForm.ShowDialog();
    }

    private async void guiTSB_DeviceId_Click(object sender, EventArgs e)
    {
        // The dialog is modal, and the id label is refreshed after it closes to pick up any change
        // made there.
        _deviceIdForm.ShowDialog();
        await updateDeviceId();
        return;
    }

    private async void guiTSB_WriteBackup_Click(object sender, EventArgs e)
    {
        var dlg = new OpenFileDialog
        {
            Filter = "Backup Image File | *.bin",
            FilterIndex = 0
        };
        if (dlg.ShowDialog(this) == DialogResult.OK)
        {
            try
            {
                // The toolbar is disabled only after a file was chosen, so a dismissed file dialog
                // leaves the display untouched.
                EnableCancel();
                guiLB_Messages.setEvent(EventType.MESSAGE, "Writing backup memory...");
                await WriteBackup(dlg.FileName);
                guiLB_Messages.setEvent(EventType.MESSAGE, "Done!");
            }
            catch (Exception ex)
            {
                guiLB_Messages.setEvent(EventType.ERROR, "Writing failed: " + ex.Message);
            }
            UpdateDisplay();
        }
    }

    private async void guiTSB_EraseBackup_Click(object sender, EventArgs e)
    {
        try
        {
            // This runs without EnableCancel or UpdateDisplay, so the toolbar stays enabled and
            // nothing is hidden while the erase is pending.
            guiLB_Messages.setEvent(EventType.MESSAGE, "Erasing backup memory...");
            await _flashControl.EraseBackupAsync();
            guiLB_Messages.setEvent(EventType.MESSAGE, "Done!");
        }
        catch (Exception)
        {
            guiLB_Messages.setEvent(EventType.ERROR, "Erasing failed!");
        }
    }

    private async void guiB_EraseApplication_Click(object sender, EventArgs e)
    {
        try
        {
            // The cancel panel is shown, but the single erase call does not check the flag, so
            // Cancel has no effect here.
            EnableCancel();
            guiLB_Messages.setEvent(EventType.MESSAGE, "Erasing Application...");
            await _flashControl.EraseApplicationInfoAsync();
            guiLB_Messages.setEvent(EventType.MESSAGE, "Done!");
        }
        catch (Exception)
        {
            guiLB_Messages.setEvent(EventType.ERROR, "Erasing failed!");
        }
        // The application info is re-read after both success and failure, so the label and the
        // Start Application button reflect the device's real state.
        await UpdateApplicationInfo();
        UpdateDisplay();
    }

    private async void guiB_WriteApplication_Click(object sender, EventArgs e)
    {
        var dlg = new OpenFileDialog
        {
            Filter = "Selrelix Application File | *.bta",
            FilterIndex = 0
        };
        if (dlg.ShowDialog(this) == DialogResult.OK)
        {
            try
            {
                EnableCancel();
                guiLB_Messages.setEvent(EventType.MESSAGE, "Writing Application...");
                await WriteApplication(dlg.FileName);
                guiLB_Messages.setEvent(EventType.MESSAGE, "Done!");
            }
            catch (Exception ex)
            {
                guiLB_Messages.setEvent(EventType.ERROR, "Writing failed: " + ex.Message);
            }
            // Refreshing here also shows "No Application Info" when a failed or canceled write has
            // left the info erased.
            await UpdateApplicationInfo();
            UpdateDisplay();
        }
    }

    private async void guiB_WriteApplicationExtFlash_Click(object sender, EventArgs e)
    {
        AccessObjectStub accessObject;
        LoadFromFlashForm localDialog;
        try
        {
            // The access object combines the current interface, the local ORB address and the
            // remote address parsed from the toolbar. A parse or construction failure is logged,
            // and the handler returns before any dialog opens.
            accessObject = new AccessObjectStub(_orb.CommunicationInterface, _orb.LocalAddress,
                NumberConversion.HexStringToInt(guiTSTB_Address.Text));
        }
        catch (Exception ex)
        {
            guiLB_Messages.setEvent(EventType.ERROR, "Accessing external flash failed: " + ex.Message);
            UpdateDisplay();
            return;
        }
        // The dialog receives the same access object that WriteApplicationFromExt uses afterwards.
        localDialog = new LoadFromFlashForm{accessObject = accessObject};
        localDialog.ShowDialog(this);
        if (localDialog.DialogResult == DialogResult.OK)
        {
            // Write application from external flash
            try
            {
                EnableCancel();
                guiLB_Messages.setEvent(EventType.MESSAGE, "Writing Application " + localDialog.SelectedApplication + "...");
                await WriteApplicationFromExt(accessObject);
                // After a successful copy, the mode is cleared and the handler returns early,
                // skipping the info refresh below, because the device is reported as restarting.
                await Task.Delay(1000);
                _flashControl.Mode = FlashControlMode.NoConnection;
                guiLB_Messages.setEvent(EventType.MESSAGE, "Done! Device is restarting, please try to reconnect in a few seconds...");
                UpdateDisplay();
                return;
            }
            catch (Exception ex)
            {
                guiLB_Messages.setEvent(EventType.ERROR, "Writing failed: " + ex.Message);
            }
        }
        // Reached when the dialog was not confirmed with OK or the copy failed, and the device is
        // then still expected to answer.
        await UpdateApplicationInfo();
        await updateDeviceId();
        UpdateDisplay();
    }

    private async void guiB_StartApplication_Click(object sender, EventArgs e)
    {
        try
        {
            // Clearing the mode hides all panels, and the toolbar is then disabled while the start
            // command is pending.
            _flashControl.Mode = FlashControlMode.NoConnection;
            UpdateDisplay();
            guiTSC_MainContainer.TopToolStripPanel.Enabled = false;
            guiLB_Messages.setEvent(EventType.MESSAGE, "Starting Application...");
            await _flashControl.StartApplicationAsync(5000);
            // The cancel panel appears only after the start command returns. The loop in
            // DetectDevice then waits for the device to answer again, and UpdateDisplay shows the
            // mode it reports.
            EnableCancel();
            await DetectDevice();
        }
        catch (Exception ex)
        {
            guiLB_Messages.setEvent(EventType.ERROR, "Starting Application failed: " + ex.Message);
        }
        UpdateDisplay();
    }

    private async void guiB_StartBootLoader_Click(object sender, EventArgs e)
    {
        try
        {
            // Same sequence as starting the application, but the target is asked to enter its
            // bootloader instead.
            _flashControl.Mode = FlashControlMode.NoConnection;
            UpdateDisplay();
            guiTSC_MainContainer.TopToolStripPanel.Enabled = false;
            guiLB_Messages.setEvent(EventType.MESSAGE, "Starting BootLoader...");
            await _flashControl.StartBootLoaderAsync(5000);
            EnableCancel();
            await DetectDevice();
        }
        catch (Exception ex)
        {
            guiLB_Messages.setEvent(EventType.ERROR, "Starting BootLoader failed: " + ex.Message);
        }
        UpdateDisplay();
    }

    private void guiB_Cancel_Click(object sender, EventArgs e)
    {
        // Only sets the flag. The running loop notices it at its next check and throws, and the
        // handler that started the operation logs the result and restores the display.
        _infinityLoop = false;
    }

    private void ScanForDefaultValues()
    {
        try
        {
            // A ReadFileException marks the defaults as unavailable. Any other exception is only
            // logged and leaves _defaultSet at its previous value.
            _timeValues = TimeConfigReader.ReadTimeValues();
            _defaultSet = true;
        }
        catch (ReadFileException)
        {
            _defaultSet = false;
            guiLB_Messages.setEvent(EventType.ERROR, "Loading default config values failed");
        }
        catch (Exception ex)
        {
            guiLB_Messages.setEvent(EventType.ERROR, "Error: " + ex.Message);
        }
    }

    private void SetDefaultValues()
    {   // Setting Values in Communication Setting Control
        // Without loaded defaults, the ORB keeps the timeout from application settings and the
        // interface keeps its own sync and latency values.
        if (!_defaultSet)
        {
            return;
        }
        // Sync and latency are applied only when the interface supports them. The timeout is
        // applied to the ORB in every case.
        if (_orb.CommunicationInterface is ORB_CommunicationSync)
        {
            guiTSTB_CommSync.Text = _timeValues.CommSync.ToString();
            ((ORB_CommunicationSync)_orb.CommunicationInterface).Synchronization = _timeValues.CommSync;
        }

        if (_orb.CommunicationInterface is ORB_CommunicationLatency)
        {
            guiTSTB_CommLatency.Text = _timeValues.CommLatency.ToString();
            ((ORB_CommunicationLatency)_orb.CommunicationInterface).LatencyTime = _timeValues.CommLatency;
        }

        guiTSTB_Timeout.Text = _timeValues.Timeout.ToString();
        _orb.Timeout = _timeValues.Timeout;
    }
}
