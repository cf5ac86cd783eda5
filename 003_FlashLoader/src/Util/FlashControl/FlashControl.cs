/*
 * Drives one device over an embedded ORB client: it detects the device, switches it between
 * application and bootloader, reads and writes its identity data, and flashes an application file.
 * DetectDeviceAsync pings the address with hello, then tries to locate the Device object and, if
 * that fails, the FlashControl object and the Applications object, and records which one answered
 * in Mode. The located stubs are kept in fields that later calls dereference, and only the connect
 * steps assign them, so detection or ForceFlashMode has to come first. Most operations come as an
 * async method that runs the blocking remote call inside Task.Run and wraps any failure, plus a
 * synchronous twin that waits on it and maps failures to specific exceptions.
 */
using System.Text;
using SOLLALIO.StdInterfaces.FlashControl;
using FlashLoader.Util.Data.ApplicationFile;
using Selrelix.SOLLALIO.EmbeddedORB;
using Selrelix.SOLLALIO.EmbeddedORB.Communication;
using SOLLALIO.StdInterfaces.Applications;
using SOLLALIO.StdInterfaces.Device;
using NLog;

namespace FlashLoader.Util.FlashControl;

/// <summary>
/// One instance talks to one remote address at a time, because each detect or force call overwrites
/// _remoteAddress and the stub fields that every later call uses.
/// </summary>
public class FlashControl
{
    private const string BootLoaderId = "BootLoader ";
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
    private readonly EmbeddedORBClient _orbClient;
    /// <summary>
    /// Set by DetectDeviceAsync and by both ForceFlashMode variants; every later hello and locate
    /// goes to this address.
    /// </summary>
    private uint _remoteAddress;
    private string _deviceInformation = "";
    /// <summary>
    /// Sent unchanged only with setDeviceTypes and setDeviceId; no other remote call in this class
    /// passes it.
    /// </summary>
    public string Authorization { get; set; } = "";
    /// <summary>
    /// FlashControl stub, assigned only by ConnectFlashLoaderAsync. It stays null until then, so
    /// the application-info, device-type, device-id, erase and write calls need a successful flash
    /// connection first.
    /// </summary>
    private FlashControlStub? _deviceAccess;
    /// <summary>
    /// Applications stub, assigned only when the second phase of ConnectFlashLoaderAsync locates
    /// it, and reset to null at the start of each DetectDeviceAsync.
    /// </summary>
    private ApplicationsStub? _applicationsAccess;
    /// <summary>
    /// Device stub, assigned by ConnectDevice and used for reset by StartBootLoaderAsync and
    /// ResetDevice.
    /// </summary>
    private DeviceStub? _systemAccess;

    public FlashControl(EmbeddedORBClient orbClient)
    {
        _orbClient = orbClient;
    }

    /// <summary>
    /// True only when the Applications object was located during a flash connection, which is also
    /// what EraseBackup and WriteBackup need.
    /// </summary>
    public bool AppSwitchPossible => _applicationsAccess != null;
    public string DeviceInformation => _deviceInformation;

    public string LocationPrefix { get; set; } = "";

    public FlashControlMode Mode { get; set; }

    /// <summary>
    /// Used to build object identifiers for locate: a prefix of "Node" gives "Node::FlashControl",
    /// and an empty prefix gives plain "FlashControl". hello is given LocationPrefix itself,
    /// without the separator.
    /// </summary>
    private string FullLocationPrefix => !LocationPrefix.Equals("") ? LocationPrefix + "::" : "";

    /// <summary>
    /// Retries hello until it succeeds or the timeout in milliseconds runs out, and throws if it
    /// never succeeds. It then tries the Device object and, only if that fails, the FlashControl
    /// object. If both locates fail it returns normally with Mode left at NoConnection.
    /// </summary>
    public async Task DetectDeviceAsync(UInt32 remoteAddress, Int32 timeout)
    {
        ORB_Information orbInformation = new ORB_Information();
        // Mode, the device information and the Applications stub are cleared first, so a failed
        // probe never leaves the previous device's state behind.
        Mode = FlashControlMode.NoConnection;
        _deviceInformation = "";
        _applicationsAccess = null;
        _remoteAddress = remoteAddress;
        // TickCount is masked to a non-negative value before the timeout is added; with a masked
        // tick of 1000 and a timeout of 5000, attempts continue while the tick is below 6000.
        var maxTimeOut = (Environment.TickCount & Int32.MaxValue) + timeout;

        while ((Environment.TickCount & Int32.MaxValue) < maxTimeOut)
        {
            try
            {
                if (_orbClient.CommunicationInterface is ORB_CommunicationLatency commInterface)
                    Logger.Trace(
                        $"OrbCommInterfaceSetup: Timeout:{_orbClient.Timeout}ms Retries:{_orbClient.Retries} LatencyTime:{commInterface.LatencyTime}");
                else
                    Logger.Trace($"OrbCommInterfaceSetup: Timeout:{_orbClient.Timeout}ms Retries:{_orbClient.Retries}");
                Logger.Trace(
                    $"DetectDeviceAsync: orbClient.hello(remoteAddress:0x{remoteAddress:X}, locationPrefix:{(LocationPrefix == "" ? "NO_PREFIX" : LocationPrefix)})");
                // The reception handler is reset before every attempt, and the inner catch resets
                // it again after a failed hello, so each try starts from a reset handler.
                _orbClient.CommunicationInterface.resetReceptionHandler(true);
                Thread.Sleep(100);
                await Task.Run(() =>
                    {
                        try
                        {
                            // hello runs on a pool thread because it blocks; its result is
                            // captured in the outer variable and read after the await.
                            orbInformation = _orbClient.hello(remoteAddress, LocationPrefix);
                        }
                        catch (Exception ex)
                        {
                            _orbClient.CommunicationInterface.resetReceptionHandler(true);
                            Logger.Error("DetectDeviceAsync: orbClient.hello() => " + ex.Message);
                            // Both branches throw, so the outer catch always receives the failure
                            // and decides on retry or give-up with the same deadline test.
                            if ((Environment.TickCount & Int32.MaxValue) >= maxTimeOut)
                            {
                                throw new Exception("Unable to get ORB Information", ex);
                            }
                            // The enclosing loop retries until the deadline.
                            throw;
                        }
                    }
                ).ConfigureAwait(true);
                // Builds the text exposed by DeviceInformation, for example identification "Ident"
                // and address 31 give "Ident [0x1F]".
                _deviceInformation = orbInformation.a_osIdentification + " [0x" +
                                     orbInformation.a_uiAddress.ToString("X") + "]";
                Logger.Trace("DetectDeviceAsync: Device Information: " + _deviceInformation);
            }
            catch (Exception ex)
            {
                Logger.Error("DetectDeviceAsync: orbClient.hello() => " + ex.Message);
                if ((Environment.TickCount & Int32.MaxValue) >= maxTimeOut)
                {
                    throw new Exception("Unable to get ORB Information", ex);
                }

                // A failed hello is retried after a 500 ms pause as long as the deadline has not
                // passed.
                await Task.Delay(500);
                continue;
            }

            // Reached only after a successful hello, which ends the retry loop.
            break;
        }

        try
        {
            // The Device-object locate uses the ORB client's own Timeout, not the timeout
            // argument. Its failure is logged and not rethrown, so control falls through to the
            // flash-loader attempt.
            await ConnectDevice(_orbClient.Timeout).ConfigureAwait(true);
            Mode = FlashControlMode.SystemConnection;
        }
        catch (Exception)
        {
            Logger.Trace("ConnectDevice RemoteStub: FAILED!");
        }


        // The flash-loader connection is tried only when the Device object could not be located.
        // Its failure is swallowed, so Mode stays NoConnection.
        if (Mode == FlashControlMode.NoConnection)
        {
            try
            {
                await ConnectFlashLoaderAsync(_orbClient.Timeout).ConfigureAwait(true);
                Mode = FlashControlMode.FlashConnection;
                return;
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// Blocks on DetectDeviceAsync and returns the Mode it settled on. A failed hello surfaces from
    /// Wait as an AggregateException.
    /// </summary>
    public FlashControlMode DetectDevice(UInt32 remoteAddress, Int32 timeout)
    {
        var task = DetectDeviceAsync(remoteAddress, timeout);
        task.Wait();
        if (task.IsFaulted)
        {
            throw new Exception(System.Reflection.MethodBase.GetCurrentMethod()?.Name + "Failed to call DetectDeviceAsync(...)", task.Exception);
        }

        return Mode;
    }

    /// <summary>
    /// Reads the application info through the FlashControl stub on a pool thread; any failure is
    /// logged and rethrown wrapped as "Unable to read Application Info".
    /// </summary>
    public async Task<sApplicationInfo> GetApplicationInfoAsync()
    {
        sApplicationInfo appInfo = new sApplicationInfo();
        try
        {
            Logger.Trace("GetApplicationInfoAsync");
            await Task.Run(() => { appInfo = _deviceAccess.getApplicationInfo(); });
            Logger.Trace("GetApplicationInfoAsync\tAppInfo { Name:" +
                         appInfo.Name + "; BuildNr:" + appInfo.BuildNr + "; DeviceType:" + appInfo.DeviceType.ToString() +
                         "; Version:" + appInfo.Version + "; }");
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "GetApplicationInfoAsync\tUnable to read Application Info");
            throw new Exception("Unable to read Application Info", ex);
        }

        return appInfo;
    }

    /// <summary>
    /// Wait rethrows the async failure as an AggregateException whose inner exception is the
    /// wrapper from GetApplicationInfoAsync. GetBaseException digs down to the innermost exception,
    /// so a device-side INITIALIZATION_ERROR becomes ApplicationInfoNotSetException.
    /// </summary>
    public sApplicationInfo GetApplicationInfo()
    {
        try
        {
            var task = GetApplicationInfoAsync();
            task.Wait();
            return task.Result;
        }
        catch (Exception ex)
        {
            if (ex.InnerException?.GetBaseException() is EIOP_ExecException innerEx &&
                innerEx.SkeletonExecutionErrorCode == eSkeletonExecutionError.INITIALIZATION_ERROR)
            {
                throw new ApplicationInfoNotSetException();
            }
            else
            {
                throw new Exception("Unable to read Application Info", ex);
            }
        }
    }

    /// <summary>
    /// Writes the application info through the FlashControl stub. WriteApplicationFile and
    /// WriteApplicationFileAsync call this last, after all packets are written.
    /// </summary>
    public async Task SetApplicationInfoAsync(sApplicationInfo appInfo)
    {
        try
        {
            Logger.Trace("SetApplicationInfoAsync\tAppInfo { Name:" +
                         appInfo.Name + "; BuildNr:" + appInfo.BuildNr + "DeviceType:" + appInfo.DeviceType.ToString()
                         + ";Version:" + appInfo.Version + "; }");
            await Task.Run(() =>
            {
                // Set Application Info
                _deviceAccess.setApplicationInfo(appInfo);
            });
            Logger.Trace("SetApplicationInfoAsync\tApplication Info successfuly set");
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "SetApplicationInfoAsync\tUnable to write Application Info");
            throw new Exception("Unable to write Application Info", ex);
        }
    }

    /// <summary>
    /// Blocks on SetApplicationInfoAsync; a failure comes out of Wait as an AggregateException.
    /// </summary>
    public void SetApplicationInfo(sApplicationInfo appInfo)
    {
        var task = SetApplicationInfoAsync(appInfo);
        task.Wait();
        if (task.IsFaulted)
        {
            throw new Exception("Unable to write Application Info", task.Exception);
        }
    }

    /// <summary>
    /// Returns the device's list of accepted type bytes; the empty initial array is returned only
    /// if the call succeeds, because failures are rethrown.
    /// </summary>
    public async Task<byte[]> GetDeviceTypesAsync()
    {
        var deviceTypes = Array.Empty<byte>();
        try
        {
            Logger.Trace("GetDeviceTypesAsync");
            await Task.Run(() => { deviceTypes = _deviceAccess.getDeviceTypes(); });
            Logger.Trace("GetDeviceTypesAsync\tDeviceTypes { " + ByteArrayToString(deviceTypes) + " }");
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "GetDeviceTypesAsync\tUnable to read Device Types");
            throw new Exception("Unable to read Device Types", ex);
        }

        return deviceTypes;
    }

    /// <summary>
    /// Maps a device-side INITIALIZATION_ERROR, found as the innermost exception, to
    /// DeviceTypesNotSetException, and wraps any other failure.
    /// </summary>
    public byte[] GetDeviceTypes()
    {
        try
        {
            var task = GetDeviceTypesAsync();
            task.Wait();
            return task.Result;
        }
        catch (Exception ex)
        {
            if (ex.InnerException?.GetBaseException() is EIOP_ExecException innerEx
                && innerEx.SkeletonExecutionErrorCode == eSkeletonExecutionError.INITIALIZATION_ERROR)
            {
                throw new DeviceTypesNotSetException();
            }
            else
            {
                throw new Exception("Unable to read Device Types", ex);
            }
        }
    }

    /// <summary>
    /// Sends the type list together with Authorization; a failure is logged and wrapped.
    /// </summary>
    public async Task SetDeviceTypesAsync(byte[] deviceTypes)
    {
        try
        {
            Logger.Trace("SetDeviceTypesAsync\tDeviceTypes { " + ByteArrayToString(deviceTypes) + " }");
            await Task.Run(() => { _deviceAccess.setDeviceTypes(deviceTypes, Authorization); });
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "SetDeviceTypesAsync\tUnable to write Device Types");
            throw new Exception("Unable to write Device Types", ex);
        }
    }

    /// <summary>
    /// Blocks on SetDeviceTypesAsync; a failure comes out of Wait as an AggregateException.
    /// </summary>
    public void SetDeviceTypes(byte[] deviceTypes)
    {
        var task = SetDeviceTypesAsync(deviceTypes);
        task.Wait();
        if (task.IsFaulted)
        {
            if (task.Exception != null)
                throw task.Exception;
            else
                throw new Exception("Calling the SetDeviceTypesAsync(deviceTypes) failed");
        }
    }

    /// <summary>
    /// Reads the device's type list and succeeds only if some entry equals the given byte. For a
    /// list { 0x02, 0x05 } and type 0x05 the OR over the entries sets match; an empty list never
    /// matches.
    /// </summary>
    public async Task CheckDeviceTypeAsync(byte type)
    {
        var match = false;
        byte[] deviceTypes = Array.Empty<byte>();
        Logger.Trace("CheckDeviceTypeAsync CheckType = 0x" + type.ToString("X"));
        try
        {
            await Task.Run(() => { deviceTypes = _deviceAccess.getDeviceTypes(); });
            Logger.Trace("CheckDeviceTypeAsync: Read DeviceTypes { " + ByteArrayToString(deviceTypes) + " }");
            foreach (var dt in deviceTypes)
            {
                // Every entry is visited even after a hit; the result is the same as stopping at
                // the first match.
                match |= dt == type;
            }

            if (!match)
            {
                Logger.Trace("CheckDeviceTypeAsync: Device Type mismatch");
                // This mismatch is thrown inside the try, so callers receive it wrapped as "Unable
                // to compare Device Type".
                throw new Exception("Device Type mismatch");
            }
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "CheckDeviceTypeAsync: Unable to compare Device Type");
            throw new Exception("Unable to compare Device Type", ex);
        }
    }

    /// <summary>
    /// A mismatch has a plain Exception as its innermost exception, so it ends up in the generic
    /// branch and not as DeviceTypesNotSetException.
    /// </summary>
    public void CheckDeviceType(byte type)
    {
        Task task;
        try
        {
            task = CheckDeviceTypeAsync(type);
            task.Wait();
        }
        catch (Exception ex)
        {
            // An INITIALIZATION_ERROR while checking the type means the device type list was never
            // written.
            if (ex.InnerException?.GetBaseException() is EIOP_ExecException innerEx
                && innerEx.SkeletonExecutionErrorCode == eSkeletonExecutionError.INITIALIZATION_ERROR)
            {
                throw new DeviceTypesNotSetException();
            }
            else
            {
                throw new Exception("Calling the async task CheckDeviceTypeAsync(type) faulted ", ex);
            }
        }
    }

    public async Task<uint> GetDeviceIdAsync()
    {
        // Overwritten on success and never returned on failure, because every failure rethrows.
        uint deviceId = 0x00FFFFFFu;
        try
        {
            Logger.Trace("GetDeviceIdAsync");
            await Task.Run(() => { deviceId = _deviceAccess.getDeviceId(); });
            Logger.Trace("GetDeviceIdAsync" + $"\tDeviceId --> 0x{deviceId:X8} <--");
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "GetDeviceIdAsync\tUnable to read Device Id");
            throw new Exception("Unable to read Device Id", ex);
        }

        return deviceId;
    }

    /// <summary>
    /// Maps an innermost INITIALIZATION_ERROR to DeviceIdNotSetException, the same way as
    /// GetApplicationInfo.
    /// </summary>
    public uint GetDeviceId()
    {
        try
        {
            var task = GetDeviceIdAsync();
            task.Wait();
            return task.Result;
        }
        catch (Exception ex)
        {
            if (ex.InnerException?.GetBaseException() is EIOP_ExecException innerEx &&
                innerEx.SkeletonExecutionErrorCode == eSkeletonExecutionError.INITIALIZATION_ERROR)
            {
                throw new DeviceIdNotSetException();
            }
            else
            {
                throw new Exception("Unable to read DeviceId", ex);
            }
        }
    }

    /// <summary>
    /// Sends the id together with Authorization to the FlashControl stub.
    /// </summary>
    public async Task SetDeviceIdAsync(uint deviceId)
    {
        try
        {
            Logger.Trace("SetDeviceIdAsync" + $"\tDeviceId = 0x{deviceId:X8}");
            await Task.Run(() => { _deviceAccess.setDeviceId(deviceId, Authorization); });
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "SetDeviceIdAsync\tUnable to write Device Types");
            throw new Exception("Unable to write Device Types", ex);
        }
    }

    /// <summary>
    /// Blocks on SetDeviceIdAsync; a failure comes out of Wait as an AggregateException.
    /// </summary>
    public void SetDeviceId(uint deviceId)
    {
        var task = SetDeviceIdAsync(deviceId);
        task.Wait();
        if (task.IsFaulted)
        {
            if (task.Exception != null) throw new Exception("SetDeviceIdAsync() call failed", task.Exception);
            throw new Exception("SetDeviceIdAsync() call failed");
        }
    }

    /// <summary>
    /// Phase one locates FlashControl every 50 ms until it succeeds or the deadline passes, and
    /// throws after the deadline. Phase two then makes three attempts to locate Applications.
    /// </summary>
    private async Task ConnectFlashLoaderAsync(Int32 timeout)
    {
        // Same masked-tick deadline as in DetectDeviceAsync.
        Int32 timeOut = (Environment.TickCount & Int32.MaxValue) + timeout;
        Logger.Trace($"ConnectFlashLoaderAsync(timeOut{timeout})");
        var stdInterfaceFound = false;
        var remoteStub = "FlashControl";
        while (!stdInterfaceFound)
        {
            try
            {
                Logger.Trace(
                    $"ConnectFlashLoaderAsync(timeOut{timeout}) _orbClient.locate(remoteAddress:{_remoteAddress}, objectIdentifier:{FullLocationPrefix + "FlashControl"}");
                await Task.Run(() =>
                    {
                        _deviceAccess = (FlashControlStub)_orbClient.locate(_remoteAddress,
                            FullLocationPrefix + "FlashControl",
                            typeof(FlashControlStub));
                    }
                ).ConfigureAwait(true);
                stdInterfaceFound = true;
                Logger.Trace($"ConnectFlashLoaderAsync(timeOut{timeout}) => {remoteStub}: located!");
            }
            catch (Exception ex)
            {
                // Only failures whose inner exception is an EmbeddedORBException are logged in
                // detail; every failure is retried until the deadline.
                if (ex.InnerException is EmbeddedORBException)
                {
                    Logger.Trace($"ConnectFlashLoaderAsync(timeOut{timeout}) => {remoteStub}: locate FAILED!");
                    Logger.Trace($"ConnectFlashLoaderAsync(timeOut{timeout}) Exception @ _orbClient.locate => {ex.Message} ");
                }

                // The test is strictly greater, so one more attempt can run at exactly the
                // deadline tick.
                if ((Environment.TickCount & Int32.MaxValue) > timeOut)
                {
                    throw new Exception("StdFlashLoader interface not found.", ex);
                }
            }

            // Also runs once after a successful locate, before the loop condition ends the loop.
            await Task.Delay(50);
        }

        // Wait for this interface (times 3 to compensate for brief application interruptions)
        for (int i = 0; i < 3; i++)
        {
            // If all three attempts fail, the method still returns normally and
            // _applicationsAccess keeps its previous value, which AppSwitchPossible then reports.
            remoteStub = "Applications";
            try
            {
                Logger.Trace(
                    $"ConnectApplicationsAsync(timeOut{timeout}) _orbClient.locate(remoteAddress:{_remoteAddress}, objectIdentifier:{FullLocationPrefix + remoteStub}");
                await Task.Run(
                    () =>
                    {
                        _applicationsAccess = (ApplicationsStub)_orbClient.locate(_remoteAddress,
                            FullLocationPrefix + remoteStub, typeof(ApplicationsStub));
                    }).ConfigureAwait(true);
                Logger.Trace($"ConnectFlashLoaderAsync(timeOut{timeout}) => {remoteStub}: located!");
                // Returning here skips the remaining attempts and the final delay.
                return;
            }
            catch (Exception ex)
            {
                Logger.Trace($"ConnectFlashLoaderAsync(timeOut{timeout}) => {remoteStub}: locate FAILED!");
                if (ex.InnerException is EmbeddedORBException)
                {
                    Logger.Trace(
                        $"ConnectFlashLoaderAsync(timeOut{timeout}) Exception @ _orbClient.locate(RemoteAddress:{_remoteAddress},FullLocationPrefix:{FullLocationPrefix}, RemoteStub: {remoteStub}) => {ex.Message} ");
                }
            }

            await Task.Delay(50);
        }
    }

    /// <summary>
    /// Blocking wrapper around ConnectFlashLoaderAsync.
    /// </summary>
    private void ConnectFlashLoader(Int32 timeout)
    {
        var task = ConnectFlashLoaderAsync(timeout);
        task.Wait();
        if (task.IsFaulted)
        {
            throw new Exception("ConnectFlashLoader(.) failed", task.Exception);
        }
    }

    /// <summary>
    /// Locates the Device object every 50 ms until the deadline, and ends by throwing if it never
    /// succeeds.
    /// </summary>
    private async Task ConnectDevice(Int32 timeout)
    {
        Int32 timeOut = (Environment.TickCount & Int32.MaxValue) + timeout;
        Logger.Trace($"ConnectDevice(timeout = {timeout})");
        for (;;)
        {
            try
            {
                await Task.Run(
                    () =>
                    {
                        _systemAccess = (DeviceStub)_orbClient.locate(_remoteAddress,
                            FullLocationPrefix + "Device", typeof(DeviceStub));
                    }).ConfigureAwait(true);
                Logger.Trace("ObjectIdentifier: " + FullLocationPrefix + "Device => located!");
                break;
            }
            catch (Exception ex)
            {
                Logger.Trace("ObjectIdentifier: " + FullLocationPrefix + "Device => NOT FOUND!");
                // A reply of object-not-found means the object does not exist here, so the
                // deadline is set to 0 and the next check throws at once. For example, a device
                // that is running its bootloader is tried exactly once.
                if ((ex.InnerException is EmbeddedORBException) &&
                    (ex.InnerException.Message.Equals("EIOP error: eEIOP_ERROR_OBJECT_NOT_FOUND")))
                {
                    timeOut = 0;
                }

                if ((Environment.TickCount & Int32.MaxValue) > timeOut)
                {
                    throw new Exception("StdDevice interface not found.", ex);
                }
            }

            await Task.Delay(50);
        }
    }

    /// <summary>
    /// Records the address, connects to FlashControl, and asks the device to start its bootloader.
    /// </summary>
    public async Task ForceFlashModeAsync(UInt32 remoteAddress, Int32 timeOut)
    {
        _remoteAddress = remoteAddress;
        try
        {
            await ConnectFlashLoaderAsync(timeOut).ConfigureAwait(true);
            await Task.Run(() => _deviceAccess.startBootLoader()).ConfigureAwait(true);
        }
        catch
        {
            // The thrown exception carries no inner exception, so the cause is visible only in the
            // connect logs.
            Logger.Error("Forcing BootLoader mode failed");
            throw new Exception("Forcing BootLoader mode failed");
        }
    }

    /// <summary>
    /// Blocking counterpart of ForceFlashModeAsync; it calls startBootLoader on the caller's
    /// thread.
    /// </summary>
    public void ForceFlashMode(UInt32 remoteAddress, Int32 timeOut)
    {
        _remoteAddress = remoteAddress;
        try
        {
            var task = ConnectFlashLoaderAsync(timeOut);
            task.Wait();
            if (task.IsFaulted)
            {
                throw new Exception("ConnectFlashLoaderAsync(timeOut); Task failed!", task.Exception);
            }

            _deviceAccess.startBootLoader();
        }
        catch
        {
            // The failure from Wait or startBootLoader is replaced by this message with no inner
            // exception.
            throw new Exception("Forcing BootLoader mode failed");
        }
    }

    /// <summary>
    /// Erases the stored application info through the FlashControl stub; the file writers call this
    /// before sending any packet.
    /// </summary>
    public async Task EraseApplicationInfoAsync()
    {
        try
        {
            Logger.Trace("EraseApplicationInfoAsync");
            await Task.Run(() => _deviceAccess.eraseApplicationInfo()).ConfigureAwait(true);
        }
        catch (Exception ex)
        {
            Logger.Error("EraseApplicationInfoAsync\tUnable to erase Application\t" + ex);
            throw new Exception("Unable to erase Application", ex);
        }
    }

    public void EraseApplicationInfo()
    {
        var task = EraseApplicationInfoAsync();
        task.Wait();
        if (task.IsFaulted)
        {
            throw new Exception("Unable to erase Application", task.Exception);
        }
    }

    /// <summary>
    /// Loads the file, checks its type byte against the device, erases the stored info, sends each
    /// packet, and writes the new info only at the end. If the check fails nothing is erased; if
    /// the write is cancelled or fails after the erase, the info stays erased.
    /// </summary>
    public async Task WriteApplicationFileAsync(string applicationFilePath, System.Threading.CancellationToken cancellationToken, Action<Int32>? updateAction = null)
    {
        var appFile = new ApplicationFile();
        appFile.loadFile(applicationFilePath);
        await CheckDeviceTypeAsync(appFile.a_bType).ConfigureAwait(true);
        await EraseApplicationInfoAsync().ConfigureAwait(true);

        Int32 counter = 0;
        await Task.Run(() =>
        {
            foreach (var item in appFile.ApplicationDataPackets)
            {
                // Cancellation is checked before each packet, so a packet already being sent is
                // completed first.
                cancellationToken.ThrowIfCancellationRequested();
                Logger.Trace(
                    $"WriteApplication AppDataPacket {++counter} of {appFile.ApplicationDataPackets.Count} DataContent {ByteArrayToString(item)}");
                // Progress is reported before the packet is sent; for 8 packets the third report
                // is 3 * 100 / 8 = 37. With zero packets the loop body, and so the division, never
                // runs.
                updateAction?.Invoke(counter * 100 / appFile.ApplicationDataPackets.Count);
                // Uses the blocking WriteApplication, which is fine because this loop already runs
                // on a pool thread.
                WriteApplication(item);
            }
        }, cancellationToken).ConfigureAwait(true);

        // The info comes from the loaded file; it is written only after every packet succeeded.
        var appInfo = new sApplicationInfo(appFile.ApplicationName, appFile.ApplicationVersion,
            appFile.ApplicationBuildNr, appFile.ApplicationType);
        await SetApplicationInfoAsync(appInfo).ConfigureAwait(true);
    }

    /// <summary>
    /// Blocking counterpart of WriteApplicationFileAsync without cancellation; the callback also
    /// receives the elapsed time since the first packet.
    /// </summary>
    public void WriteApplicationFile(string applicationFilePath, Action<Int32, TimeSpan>? updateAction = null)
    {
        var appFile = new ApplicationFile();
        appFile.loadFile(applicationFilePath);
        CheckDeviceType(appFile.a_bType);
        EraseApplicationInfo();
        Int32 counter = 0;
        var initTime = DateTime.Now;
        foreach (var item in appFile.ApplicationDataPackets)
        {
            Logger.Trace(
                $"WriteApplication AppDataPacket {counter + 1} of {appFile.ApplicationDataPackets.Count} DataContent => {ByteArrayToString(item)}");
            // counter is incremented before the division, so the first of 4 packets reports 25 and
            // the last reports 100.
            updateAction?.Invoke(++counter * 100 / appFile.ApplicationDataPackets.Count,
                DateTime.Now.Subtract(initTime));

            WriteApplication(item);
        }

        var appInfo = new sApplicationInfo(appFile.ApplicationName, appFile.ApplicationVersion,
            appFile.ApplicationBuildNr, appFile.ApplicationType);
        SetApplicationInfo(appInfo);
    }

    /// <summary>
    /// Repeats the call as long as the error message contains eEAO_DEVICE_BUSY, with no pause and
    /// no attempt limit. Any other error is logged and wrapped.
    /// </summary>
    public async Task WriteApplicationAsync(byte[] applicationData, int retries)
    {
        for (;;)
        {
            try
            {
                await Task.Run(() => { _deviceAccess.writeApplication(applicationData); })
                    .ConfigureAwait(true);
                Logger.Trace("WriteApplicationAsync\t_deviceAccess.writeApplication succeeded");
            }
            catch (Exception ex)
            {
                Logger.Trace("WriteApplicationAsync\t_deviceAccess.writeApplication failed");
                if (ex.Message.Contains("eEAO_DEVICE_BUSY"))
                {
                    continue;
                }

                Logger.Error(ex, System.Reflection.MethodBase.GetCurrentMethod()?.Name + "\t_deviceAccess.writeApplication failed");
                throw new Exception("Unable to write Application", ex);
            }

            break;
        }
    }

    /// <summary>
    /// Same busy-retry rule as WriteApplicationAsync, running on the caller's thread; both file
    /// writers use this version.
    /// </summary>
    public void WriteApplication(byte[] applicationData)
    {
        for (;;)
        {
            try
            {
                _deviceAccess.writeApplication(applicationData);
                Logger.Debug($"{System.Reflection.MethodBase.GetCurrentMethod()?.Name}\t_deviceAccess.writeApplication succeeded");
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("eEAO_DEVICE_BUSY"))
                {
                    continue;
                }

                Logger.Error(ex, System.Reflection.MethodBase.GetCurrentMethod()?.Name + "\t_deviceAccess.writeApplication failed");
                throw new Exception("Unable to write Application", ex);
            }

            break;
        }
    }

    /// <summary>
    /// Does nothing when Mode is SystemConnection. Otherwise it records the current identification,
    /// tells the bootloader to start the application, and then polls hello until the identification
    /// changes or the time runs out.
    /// </summary>
    public async Task StartApplicationAsync(Int32 timeout)
    {
        ORB_Information orbInformation = new ORB_Information();
        Logger.Trace($"StartApplicationAsync(timeOut:{timeout})");
        if (Mode == FlashControlMode.SystemConnection)
        {
            Logger.Trace("StartApplicationAsync: Device is already in Application Mode");
            return;
        }
        await Task.Run(() =>
        {
            // This reply serves as the identity before the switch; a changed identification later
            // signals that the application is running.
            orbInformation = _orbClient.hello(_remoteAddress, LocationPrefix);
            _deviceAccess.startApplication();
        }).ConfigureAwait(true);
        // Thread.Sleep blocks the calling thread for the whole timeout before polling starts.
        Thread.Sleep(timeout);
        // The polling window starts after the sleep, so the method can take about twice the
        // timeout plus call time. It returns without error even if the identification never
        // changes.
        DateTime endTime = DateTime.Now.Add(TimeSpan.FromMilliseconds(timeout));
        do
        {
            try
            {
                ORB_Information orbInformationApp = new ORB_Information();
                await Task.Run(() => { orbInformationApp = _orbClient.hello(_remoteAddress, LocationPrefix); })
                    .ConfigureAwait(true);
                // A null starting identification never allows an early break, so polling then runs
                // until endTime.
                if (null != orbInformation.a_osIdentification &&
                    !orbInformation.a_osIdentification.Equals(orbInformationApp.a_osIdentification))
                    break;
            }
            catch
            {
                // ignore, try further
            }

            {
                await Task.Delay(100);
            }
            
            // do it till endTime is passed
        } while (DateTime.Now < endTime);


    }

    /// <summary>
    /// Records the running identification, resets the device with code 1, and polls hello until a
    /// different, non-null identification answers. It then calls ForceFlashModeAsync. If the
    /// deadline passes first, it returns without throwing.
    /// </summary>
    public async Task StartBootLoaderAsync(Int32 timeout)
    {
        Int32 timeOut = (Environment.TickCount & Int32.MaxValue) + timeout;
        ORB_Information orbInformation = new ORB_Information();
        Logger.Trace($"StartBootLoaderAsync(timeOut:{timeout})");
        Logger.Trace(
            $"StartBootLoaderAsync(.) First OrbClient.hello(remoteAddress:{_remoteAddress}, locatiotionPrefix:{LocationPrefix})");
        await Task.Run(() => { orbInformation = _orbClient.hello(_remoteAddress, LocationPrefix); }).ConfigureAwait(
            true);
        Logger.Trace(string.Format(
            "StartBootLoaderAsync(.) First OrbClient.hello(.) Response => Identification: " +
            orbInformation.a_osIdentification +
            "Address: " + orbInformation.a_uiAddress.ToString()));

        // Needs _systemAccess from ConnectDevice and runs synchronously on the caller's thread.
        _systemAccess.reset(1); // start bootloader 
        // Gives the device a second to go down before the first poll.
        await Task.Delay(1000);
        do
        {
            try
            {
                ORB_Information bootLoaderOrbInfo = new ORB_Information();
                await Task.Run(() => { bootLoaderOrbInfo = _orbClient.hello(_remoteAddress, LocationPrefix); })
                    .ConfigureAwait(true);
                
                Logger.Trace(string.Format(
                    "StartBootLoaderAsync(.) Post Reset(1) OrbClient.hello(.) Response => Identification: " +
                    bootLoaderOrbInfo.a_osIdentification +
                    "Address: " + bootLoaderOrbInfo.a_uiAddress.ToString()));
                
                // continue in a do-while jumps to the loop condition, so a missing or unchanged
                // identification is polled again at once, with no delay, while time remains.
                if (null == bootLoaderOrbInfo.a_osIdentification ||
                    bootLoaderOrbInfo.a_osIdentification.Equals(orbInformation.a_osIdentification))
                {
                    continue;
                }

                // The same timeout is passed on, so connecting to FlashControl gets its own full
                // window after the switch is seen.
                await ForceFlashModeAsync(_remoteAddress, timeout);
                break;
            }
            catch (Exception ex)
            {
                // Errors, including a failure of ForceFlashModeAsync, are logged and the loop
                // tries again until the deadline.
                Logger.Error(string.Format(
                    "StartBootLoaderAsync(.) Post Reset(1) _orbClient.hello Exception => " + ex.Message));
            }

        } while ((Environment.TickCount & Int32.MaxValue) < timeOut);

    }

    /// <summary>
    /// Blocks on StartBootLoaderAsync; a failure comes out of Wait as an AggregateException.
    /// </summary>
    public void StartBootLoader(Int32 timeout)
    {
        var task = StartBootLoaderAsync(timeout);
        task.Wait();
        if (task.IsCanceled)
        {
            throw new Exception("StartBootLoaderAsync() failed!", task.Exception);
        }
    }


    /// <summary>
    /// Passes the reset code straight to the Device stub; StartBootLoaderAsync uses code 1 for its
    /// switch.
    /// </summary>
    public void ResetDevice(Int32 resetCode)
    {
        try
        {
            Logger.Trace($"ResetDevice(resetCode -->{resetCode}<--");
            _systemAccess.reset(resetCode);
        }
        catch (Exception e)
        {
            Logger.Error(e, "ResetDevice\tUnable to Reset Device\t");
            throw new Exception("Unable to Reset Device", e);
        }
    }

    /// <summary>
    /// Formats each byte as two lowercase hex digits with a prefix and separator, so { 0x0A, 0xFF }
    /// gives "0x0a; 0xff; ". The capacity is only an initial size; the builder grows as needed.
    /// </summary>
    public static string ByteArrayToString(byte[] bytes)
    {
        var hex = new StringBuilder(bytes.Length * 2);
        foreach (var b in bytes)
        {
            hex.Append($"0x{b:x2}; ");
        }

        return hex.ToString();
    }

    /// <summary>
    /// Erases the file system through the Applications stub, which is set only when
    /// AppSwitchPossible is true.
    /// </summary>
    public async Task EraseBackupAsync()
    {
        try
        {
            Logger.Trace("EraseBackupAsync");
            await Task.Run(() => { _applicationsAccess.eraseFileSystem(); });
        }
        catch (Exception ex)
        {
            Logger.Error("EraseBackupAsync\tUnable to erase backup memory\t" + ex);
            throw new Exception("Unable to erase backup memory", ex);
        }
    }

    /// <summary>
    /// Blocking wrapper; a failure comes out of Wait as an AggregateException.
    /// </summary>
    public void EraseBackup()
    {
        var task = EraseBackupAsync();
        task.Wait();
        if (task.IsFaulted)
        {
            throw new Exception("Unable to erase backup memory", task.Exception);
        }
    }

    /// <summary>
    /// Writes backupData at offset through the Applications stub and repeats the call, without
    /// pause or limit, while the error message contains eEAO_DEVICE_BUSY.
    /// </summary>
    public async Task WriteBackupAsync(UInt32 offset, byte[] backupData, int retries)
    {
        for (;;)
        {
            try
            {
                await Task.Run(() => { _applicationsAccess.writeFileSystem(offset, backupData); })
                    .ConfigureAwait(true);
                Logger.Trace("WriteBackupAsync\t_applicationsAccess.writeFileSystem succeeded");
            }
            catch (Exception ex)
            {
                Logger.Trace("WriteBackupAsync\t_applicationsAccess.writeFileSystem failed");
                if (ex.Message.Contains("eEAO_DEVICE_BUSY"))
                {
                    continue;
                }

                Logger.Error( ex, System.Reflection.MethodBase.GetCurrentMethod()?.Name + "\t_applicationsAccess.writeFileSystem failed");
                throw new Exception("Unable to write backup memory", ex);
            }

            break;
        }
    }

    /// <summary>
    /// Same busy-retry rule as WriteBackupAsync, running on the caller's thread.
    /// </summary>
    public void WriteBackup(UInt32 offset, byte[] backupData)
    {
        for (;;)
        {
            try
            {
                _applicationsAccess.writeFileSystem(offset, backupData);
                Logger.Debug($"{System.Reflection.MethodBase.GetCurrentMethod()?.Name}\t_applicationsAccess.writeFileSystem succeeded");
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("eEAO_DEVICE_BUSY"))
                {
                    continue;
                }

                Logger.Error(ex, System.Reflection.MethodBase.GetCurrentMethod()?.Name + "\t_applicationsAccess.writeFileSystem failed");
                throw new Exception("Unable to write backup memory", ex);
            }

            break;
        }
    }
}
