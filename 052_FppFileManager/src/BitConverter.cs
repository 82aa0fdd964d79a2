/*
 * Converts between IEEE 754 doubles and a 10-byte little-endian extended format: a sign bit, a
 * 15-bit exponent biased by 16383 and a 64-bit mantissa whose top bit is an explicit integer bit.
 * Both methods rebuild the layout from System.BitConverter bytes and treat byte 7 as most
 * significant, so they presume a little-endian host.
 */
using System;

namespace FppFileManager
{
    public class BitConverter
    {
        public static double ToDouble(byte[] Value, int StartIndex)
        {
            if (Value == null)
            {
                throw new ArgumentNullException("Value");
            }
            if (Value.Length < StartIndex + 10)
            {
                throw new ArgumentException("Combination of Value length and StartIndex was not large enough.");
            }
            var sign = (byte)(Value[9] & 0x80);

            var exponent = (short)(((Value[9] & 0x7f) << 8) | Value[8]);
            // A zero exponent yields 0 whatever the sign and mantissa, so negative zero and
            // denormals both read as positive zero.
            if (exponent == 0)
            {
                return 0;
            }
            var normal = (byte)(Value[7] & 0x80);
            long mantissa = Value[7] & 0x7F;
            for (sbyte i = 6; i >= 0; i--)
            {
                mantissa <<= 8;
                mantissa |= Value[i];
            }
            if (normal == 0)
            {
                throw new NotSupportedException();
            }
            if (exponent == 32767)
            {
                if (mantissa != 0)
                    return double.NaN;
                return sign == 0 ? double.PositiveInfinity : double.NegativeInfinity;
            }
            // Shifting out 11 bits truncates the 63-bit fraction to 52 bits; 15360 is 16383 minus
            // 1023, the gap between the two biases.
            mantissa >>= 11;
            exponent -= 15360;

            if (exponent >= 2047)
                throw new OverflowException();
            if (exponent < -51)
                return 0.0;
            // For an exponent of -1, the implicit one goes to bit 52 and the value shifts right by
            // 2.
            if (exponent < 0)
            {
                /* Denormal values */
                mantissa |= 0x10000000000000;
                mantissa >>= (1 - exponent);
                exponent = 0;
            }

            var list = System.BitConverter.GetBytes(mantissa);
            // The high seven exponent bits share byte 7 with the sign, and the low four fill the
            // top nibble of byte 6.
            list[7] = (byte)(sign | (exponent >> 4));
            list[6] = (byte)(((exponent & 0x0F) << 4) | list[6]);
            return System.BitConverter.ToDouble(list, 0);
        }

        public static byte[] GetBytes(double Value)
        {
            var list = System.BitConverter.GetBytes(Value);
            var sign = (byte)(list[7] & 0x80);
            var exponent = (short)(((list[7] & 0x7F) << 4) | ((list[6] & 0xF0) >> 4));
            byte normal = 0x80;
            long mantissa = (list[6] & 0x0F);
            for (sbyte i = 5; i >= 0; i--)
            {
                mantissa <<= 8;
                mantissa |= list[i];
            }
            mantissa <<= 11;
            if (exponent == 0x7FF)
            {
                exponent = 0x7FFF;
            }
            else if (exponent == 0x000 && mantissa == 0)
            {
                normal = 0x000;
            }
            else
            {
                if (exponent == 0x000)
                {
                    // Denormals are normalised: each shift until the leading one reaches bit 63
                    // (when the long turns negative) lowers the exponent, and that bit is then
                    // cleared and restored through normal.
                    mantissa <<= 1;
                    while (mantissa > 0)
                    {
                        exponent--;
                        mantissa <<= 1;
                    }
                    mantissa &= long.MaxValue;
                }
                exponent += 15360;
            }
            var bytes = new byte[10];
            System.BitConverter.GetBytes(mantissa).CopyTo(bytes, 0);
            bytes[9] = (byte)(sign | ((exponent >> 8)));
            bytes[8] = (byte)((exponent & 0x00FF));
            bytes[7] = (byte)(normal | bytes[7]);
            return bytes;
        }
    }
}
