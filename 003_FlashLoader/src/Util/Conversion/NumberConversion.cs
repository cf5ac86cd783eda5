/*
 * Parses a string as an unsigned integer: hexadecimal when it contains a 0x marker, decimal
 * otherwise.
 */
using System;
using System.Linq;

namespace FlashLoader.Util.Conversion
{
    public static class NumberConversion
    {
        public static uint HexStringToInt(String inputString)
        {
            uint uiValue = 0;
            String valueString = inputString;

            valueString = valueString.ToUpper();

            // The check ignores case: "0x1F" and "0X1F" give 31 and "10" gives 10, while "1F"
            // without the marker fails decimal parsing.
            if (valueString.Contains("0X"))
            {
                valueString = valueString.Replace("0X", "");
                uiValue = uint.Parse(valueString, System.Globalization.NumberStyles.HexNumber);
            }
            else
            {
                uiValue = uint.Parse(valueString);
            }

            return uiValue;
        }
    }
}
