using System;
using System.Collections.Generic;
using System.Drawing;

namespace SRWF_TSRViewer
{
    /// <summary>
    /// Reads the archives' offset tables, writes their words and writes indexed BMP files.
    /// </summary>
    public class Utils
    {
        int readWord(byte[] file, int a, bool ss)
        {
            if (ss)
            {
                return (file[a] << 24) | (file[a + 1] << 16) | (file[a + 2] << 8) | file[a + 3];
            }
            return (file[a + 3] << 24) | (file[a + 2] << 16) | (file[a + 1] << 8) | file[a];
        }

        /// <summary>
        /// Reads every rowSize-th word from byte word on as a target. The word at byte 0 is where
        /// the first entry starts and so also the table's size. When relative, a word holds its
        /// target less its own position.
        /// </summary>
        List<int> readTable(byte[] file, int rowSize, int word, bool ss, bool relative)
        {
            List<int> table = new List<int>();
            int rows = readWord(file, 0, ss) / rowSize;
            for (int i = 0; i < rows; i++)
            {
                int a = i * rowSize + word;
                table.Add(readWord(file, a, ss) + (relative ? a : 0));
            }
            return table;
        }

        byte[] part(byte[] file, int start, int end)
        {
            byte[] b = new byte[end - start];
            Array.Copy(file, start, b, 0, b.Length);
            return b;
        }

        /// <summary>
        /// A table of a start word and an end word per entry.
        /// </summary>
        public List<byte[]> splitSSorPS8bytes(byte[] file, out int[] offs, bool ss, bool relative)
        {
            List<int> starts = readTable(file, 8, 0, ss, relative);
            List<int> ends = readTable(file, 8, 4, ss, relative);
            List<byte[]> list = new List<byte[]>();
            for (int i = 0; i < starts.Count; i++)
            {
                list.Add(part(file, starts[i], ends[i]));
            }
            offs = starts.ToArray();
            return list;
        }

        /// <summary>
        /// A table of start words only. An entry ends where the next one in the file starts, else
        /// at the end of the file; one whose next row starts at the same place is empty. 軽量化
        /// points a repeated entry back at the first copy, so rows need not rise.
        /// </summary>
        public List<byte[]> splitSSorPSdecomp(byte[] file, out int[] offs, bool ss, bool relative)
        {
            List<int> starts = readTable(file, 4, 0, ss, relative);
            List<byte[]> list = new List<byte[]>();
            for (int i = 0; i < starts.Count; i++)
            {
                int end = file.Length;
                foreach (int s in starts)
                {
                    if (s > starts[i] && s < end)
                    {
                        end = s;
                    }
                }
                if (i + 1 < starts.Count && starts[i + 1] == starts[i])
                {
                    end = starts[i];
                }
                list.Add(part(file, starts[i], end));
            }
            offs = starts.ToArray();
            return list;
        }

        /// <summary>
        /// value as length bytes, big-endian when ss, little-endian otherwise.
        /// </summary>
        public byte[] returnByteHairetsu(int value, int length, bool ss)
        {
            byte[] b = new byte[length];
            for (int i = 0; i < length; i++)
            {
                b[ss ? length - 1 - i : i] = (byte)(value >> (i * 8));
            }
            return b;
        }

        public byte[] save16bmp(int w, int h, byte[] image, int ofc, Color[] cc)
        {
            return saveBmp(w, h, image, ofc, cc, 4);
        }

        public byte[] save256bmp(int w, int h, byte[] image, int ofc, Color[] cc)
        {
            return saveBmp(w, h, image, ofc, cc, 8);
        }

        /// <summary>
        /// A bottom-up indexed BMP. Row y is the w * bpp / 8 bytes at ofc + y times that length;
        /// w is a multiple of 8, so rows need no padding. Bytes past the data are colour 0.
        /// </summary>
        byte[] saveBmp(int w, int h, byte[] image, int ofc, Color[] cc, int bpp)
        {
            int row = w * bpp / 8;
            int head = 14 + 40 + cc.Length * 4;
            List<byte> bmp = new List<byte>();
            bmp.Add((byte)'B');
            bmp.Add((byte)'M');
            bmp.AddRange(returnByteHairetsu(head + row * h, 4, false));
            bmp.AddRange(returnByteHairetsu(0, 4, false));
            bmp.AddRange(returnByteHairetsu(head, 4, false));
            bmp.AddRange(returnByteHairetsu(40, 4, false));
            bmp.AddRange(returnByteHairetsu(w, 4, false));
            bmp.AddRange(returnByteHairetsu(h, 4, false));
            bmp.AddRange(returnByteHairetsu(1, 2, false));
            bmp.AddRange(returnByteHairetsu(bpp, 2, false));
            bmp.AddRange(returnByteHairetsu(0, 4, false));
            bmp.AddRange(returnByteHairetsu(row * h, 4, false));
            bmp.AddRange(returnByteHairetsu(2835, 4, false));
            bmp.AddRange(returnByteHairetsu(2835, 4, false));
            bmp.AddRange(returnByteHairetsu(cc.Length, 4, false));
            bmp.AddRange(returnByteHairetsu(0, 4, false));
            foreach (Color c in cc)
            {
                bmp.Add(c.B);
                bmp.Add(c.G);
                bmp.Add(c.R);
                bmp.Add(0);
            }
            for (int y = h - 1; y >= 0; y--)
            {
                for (int x = 0; x < row; x++)
                {
                    int a = ofc + y * row + x;
                    bmp.Add(a < image.Length ? image[a] : (byte)0);
                }
            }
            return bmp.ToArray();
        }
    }
}
