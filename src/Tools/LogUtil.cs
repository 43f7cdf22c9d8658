/*
 * Formats byte arrays for logs, either as space-separated uppercase hex pairs or as eight-digit
 * binary octets, eight per line.
 */
namespace ESMConfigurator
{
    using System;
    using System.Linq;

    public static class LogUtil
    {
        public static string getString(byte[] data)
        {
            return string.Join(" ", data.Select(b => b.ToString("X2")));
        }

        public static string getStringDigit8(byte[] data)
        {
            return string.Join("\n", data
                .Select((b, i) => new { Bits = Convert.ToString(b, 2).PadLeft(8, '0'), Line = i / 8 })
                .GroupBy(x => x.Line, x => x.Bits)
                .Select(line => string.Join(" ", line)));
        }
    }
}
