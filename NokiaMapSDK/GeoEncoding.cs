using System;
using System.Text;

namespace NokiaMapSDK
{
    /// <summary>
    /// A compact text code for one point: latitude, then longitude, each in millionths of a degree,
    /// sign folded into the lowest bit and written five bits a character from '?' on, lowest first;
    /// a character below '_' ends a number.
    /// </summary>
    public static class GeoEncoding
    {
        public static string Encoding(GeoPoint point)
        {
            var code = new StringBuilder();
            foreach (double degrees in new[] { point.Latitude, point.Longitude })
            {
                long value = (long)Math.Round(degrees * 1e6);
                value = value < 0 ? ~(value << 1) : value << 1;
                for (; value >= 0x20; value >>= 5)
                    code.Append((char)((0x20 | (value & 0x1f)) + 63));
                code.Append((char)(value + 63));
            }
            return code.ToString();
        }

        public static GeoPoint Decoding(string code)
        {
            var degrees = new double[2];
            int index = 0;
            for (int i = 0; i < 2; i++)
            {
                long value = 0;
                int shift = 0, chunk;
                do
                {
                    chunk = code[index++] - 63;
                    value |= (long)(chunk & 0x1f) << shift;
                    shift += 5;
                } while (chunk >= 0x20);
                degrees[i] = ((value & 1) != 0 ? ~(value >> 1) : value >> 1) / 1e6;
            }
            return new GeoPoint { Latitude = degrees[0], Longitude = degrees[1] };
        }
    }
}
