/*
 * Sets the remote ORB server address in the shared connection setup from the optional
 * -REMOTE_ORB_ADDRESS argument, written as hex with a 0x or 0X prefix. A value that does not
 * match, or an absent option, falls back to uint.MaxValue (0xFFFFFFFF), which the messages call
 * the broadcast address. Unlike the other option commands, a bad value does not throw.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace FlashLoader.Console.Commands;

internal class RemoteOrbAddressCommand : ICmdLineCommand
{
    public FlashControlFacade FlashControlFacade { get; private set; }

    private readonly Regex _remoteAddressRgx =
        new(@"(?<RemoteAddress>-REMOTE_ORB_ADDRESS\s*(?<RemoteAddressValue>0[x|X][0-9A-Fa-f]+(?![\.0-9A-Fa-f])+))");

    public RemoteOrbAddressCommand(FlashControlFacade flashControlFacade)
    {
        FlashControlFacade = flashControlFacade;
        Name = "-REMOTE_ORB_ADDRESS";
        HelpText = "Remote ORB Server Address in HEX format. If not defined 0xFFFFFFFF will be used";
        Parameters = new List<CommandParameter>();
        Category = "SOLLALIO OPTIONAL";
    }

    public string Name { get; private set; }
    public string HelpText { get; private set; }
    public string Category { get; private set; }
    public List<CommandParameter> Parameters { get; private set; }

    public void ParseAndExecute(List<string> cmdLineArgs, CmdLineProcessStatus status)
    {
        if (cmdLineArgs.Contains("-REMOTE_ORB_ADDRESS"))
        {
            var timeOutIndex = cmdLineArgs.IndexOf("-REMOTE_ORB_ADDRESS");
            // The option must be followed by another argument, or reading index + 1 throws.
            var matchValue = cmdLineArgs[timeOutIndex] + ' ' + cmdLineArgs[timeOutIndex + 1];
            // Convert.ToUInt32 with base 16 accepts the 0x prefix, so "0x1A" stores 26 and prints
            // as 1A. A value wider than 32 bits, such as "0x1FFFFFFFF", throws OverflowException.
            // "FF" without a prefix does not match and yields FFFFFFFF.
            FlashControlFacade.SollalioConnectionSetup.RemoteAddress = _remoteAddressRgx.IsMatch(matchValue)
                ? Convert.ToUInt32(_remoteAddressRgx.Match(matchValue).Groups["RemoteAddressValue"].Value, 16)
                : uint.MaxValue;
            if (!_remoteAddressRgx.IsMatch(matchValue))
                System.Console.WriteLine(
                    "FLASH_LOADER> -REMOTE_ORB_ADDRESS argument not found. Broadcast address will be used");
            System.Console.WriteLine("FLASH_LOADER::REMOTE_ORB_ADDRESS> " +
                                     FlashControlFacade.SollalioConnectionSetup.RemoteAddress.ToString("X"));
        }
        else
        {
            FlashControlFacade.SollalioConnectionSetup.RemoteAddress = uint.MaxValue;
            status.ExitCode = ExitCode.Success;
            System.Console.WriteLine("FLASH_LOADER> -REMOTE_ORB_ADDRESS argument not found. Broadcast address will be used");
            System.Console.WriteLine("FLASH_LOADER::REMOTE_ORB_ADDRESS> SOLLALIO Remote Address: " +
                                     FlashControlFacade.SollalioConnectionSetup.RemoteAddress.ToString("X"));
        }
    }
}
