/*
 * Turns an address string into a uint, reading it as hexadecimal when it contains "0x" in either
 * case and as decimal otherwise.
 */
using System.Globalization;

namespace Selrelix.SOLLALIO.GUI.Util
{
    public class AddressParser
    {
        public static uint parseAddress(string p_osAddressString)
        {
            uint l_ui_Address = uint.MaxValue;
            string l_s_workString = p_osAddressString;

            // Upper-casing lets one check match both "0x" and "0X".
            l_s_workString = l_s_workString.ToUpper();
            if (l_s_workString.Contains("0X"))
            {
                l_s_workString = l_s_workString.Replace("0X", "");
                // HexNumber rejects a prefix, so "0x1F" becomes "1F" and parses to 31.
                l_ui_Address = uint.Parse(l_s_workString, NumberStyles.HexNumber);
            }
            else
            {
                l_ui_Address = uint.Parse(l_s_workString);
            }
            return l_ui_Address;
        }
    }
}
