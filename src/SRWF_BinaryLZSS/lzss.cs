using System;
using System.Collections.Generic;

namespace SRWF_BinaryLZSS
{
    /// <summary>
    /// The entries' compressed stream. Control bits come from flag bytes, most significant bit
    /// first, and a new flag byte is read from the stream only when a bit is needed, so flag and
    /// data bytes interleave. 1: one literal byte. 0 0 a b: copy (2a + b) + 2 bytes from
    /// 256 - n back (n is the next byte). 0 1: two bytes b1 b2 give the distance
    /// 8192 - (((b2 &amp; 0xF8) &lt;&lt; 5) | b1) and the length (b2 &amp; 7) + 2, or, when b2 &amp; 7 is 0,
    /// a third byte b3 gives the length b3 + 1, and b3 = 0 ends the stream.
    /// </summary>
    public class lzss
    {
        byte[] src;
        int pos;
        int flag;
        int bits;

        int readBit()
        {
            if (bits == 0)
            {
                flag = src[pos++];
                bits = 8;
            }
            bits--;
            return (flag >> bits) & 1;
        }

        /// <summary>
        /// header gets the first headerLength bytes of the entry before the stream is read, so a
        /// caller still holds it when decoding throws. Every caller passes false for the second
        /// argument; it selects nothing. A stream that runs past its end, or copies from before
        /// the start of the output, throws.
        /// </summary>
        public byte[] decompressSSImage(byte[] entry, bool unused, int headerLength, out byte[] header)
        {
            header = new byte[headerLength];
            Array.Copy(entry, header, headerLength);
            src = entry;
            pos = headerLength;
            bits = 0;
            List<byte> output = new List<byte>();
            while (true)
            {
                if (readBit() == 1)
                {
                    output.Add(src[pos++]);
                    continue;
                }
                int length;
                int distance;
                if (readBit() == 0)
                {
                    length = readBit() * 2;
                    length += readBit() + 2;
                    distance = 256 - src[pos++];
                }
                else
                {
                    int b1 = src[pos++];
                    int b2 = src[pos++];
                    distance = 8192 - (((b2 & 0xF8) << 5) | b1);
                    length = (b2 & 7) + 2;
                    if ((b2 & 7) == 0)
                    {
                        int b3 = src[pos++];
                        if (b3 == 0)
                        {
                            break;
                        }
                        length = b3 + 1;
                    }
                }
                // Copies may overlap their own output, so bytes are taken one at a time.
                int from = output.Count - distance;
                for (int i = 0; i < length; i++)
                {
                    output.Add(output[from + i]);
                }
            }
            return output.ToArray();
        }

        List<byte> dst;
        int flagPos;

        void writeBit(int bit)
        {
            if (bits == 0)
            {
                flagPos = dst.Count;
                dst.Add(0);
                bits = 8;
            }
            bits--;
            dst[flagPos] |= (byte)(bit << bits);
        }

        /// <summary>
        /// The inverse of decompressSSImage: the header, then image as a stream that takes the
        /// longest earlier match within 8192 bytes (up to 256 long), the short form where it
        /// fits, and ends with the end code.
        /// </summary>
        public byte[] compressSSImage(byte[] image, byte[] header)
        {
            dst = new List<byte>(header);
            bits = 0;
            int p = 0;
            while (p < image.Length)
            {
                int best = 0;
                int bestDistance = 0;
                for (int d = 1; d <= 8192 && d <= p; d++)
                {
                    int l = 0;
                    while (l < 256 && p + l < image.Length && image[p + l] == image[p + l - d])
                    {
                        l++;
                    }
                    if (l > best)
                    {
                        best = l;
                        bestDistance = d;
                        if (l == 256)
                        {
                            break;
                        }
                    }
                }
                if (best < 2 || (best == 2 && bestDistance > 256))
                {
                    writeBit(1);
                    dst.Add(image[p++]);
                    continue;
                }
                writeBit(0);
                if (best <= 5 && bestDistance <= 256)
                {
                    writeBit(0);
                    writeBit((best - 2) >> 1);
                    writeBit((best - 2) & 1);
                    dst.Add((byte)(256 - bestDistance));
                }
                else
                {
                    writeBit(1);
                    int v = 8192 - bestDistance;
                    dst.Add((byte)(v & 0xFF));
                    if (best <= 9)
                    {
                        dst.Add((byte)(((v >> 5) & 0xF8) | (best - 2)));
                    }
                    else
                    {
                        dst.Add((byte)((v >> 5) & 0xF8));
                        dst.Add((byte)(best - 1));
                    }
                }
                p += best;
            }
            writeBit(0);
            writeBit(1);
            dst.AddRange(new byte[3]);
            return dst.ToArray();
        }
    }
}
