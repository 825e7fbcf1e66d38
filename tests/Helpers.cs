using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SRWF_BinaryLZSS;
using srwf_imageViewer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Reflection on the forms' private members, dialogs answered, and test entries.</summary>
    static class H
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Get<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, All).GetValue(form);
        }

        public static byte[] Minimizer = (byte[])typeof(Form1).GetField("minimizer", All).GetValue(null);

        /// <summary>A new empty folder.</summary>
        public static string Folder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        }

        /// <summary>A new Form1 that has opened archive as TEST.BIN, with the settings set first.</summary>
        public static Form1 Open(byte[] archive, Action<Form1> settings = null)
        {
            Form1 f = new Form1();
            settings?.Invoke(f);
            string file = Path.Combine(Folder(), "TEST.BIN");
            File.WriteAllBytes(file, archive);
            Get<OpenFileDialog>(f, "openFileDialog1").FileName = file;
            Call(f, "openFileDialog1_FileOk");
            return f;
        }

        public static int Pixel(Form1 f, int x, int y)
        {
            return ((Bitmap)Get<PictureBox>(f, "pictureBox1").Image).GetPixel(x, y).ToArgb();
        }

        /// <summary>Calls a private method; handlers get (null, a CancelEventArgs).</summary>
        public static object Call(object form, string name)
        {
            MethodInfo m = form.GetType().GetMethod(name, All);
            return m.Invoke(form, m.GetParameters().Length == 2 ? new object[] { null, new CancelEventArgs() } : new object[0]);
        }

        /// <summary>Runs act, answering every dialog it opens with r; returns how many it opened.</summary>
        public static int Answer(Form owner, Action act, DialogResult r = DialogResult.Yes)
        {
            HashSet<Form> seen = new HashSet<Form>();
            using (Timer t = new Timer { Interval = 50 })
            {
                t.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (f != owner && f.Visible)
                        {
                            seen.Add(f);
                            f.DialogResult = r;
                        }
                    }
                };
                t.Start();
                act();
            }
            return seen.Count;
        }

        /// <summary>What return16Color makes of a 16-bit colour word.</summary>
        public static int Argb(int v)
        {
            return Color.FromArgb(255, (v & 31) << 3, ((v >> 5) & 31) << 3, ((v >> 10) & 31) << 3).ToArgb();
        }

        /// <summary>
        /// A decoded image: one 16-byte row per sub-image (pixel position + 2, palette, width,
        /// height), 4 bytes, the palettes of colours, then each sub-image's pixels.
        /// </summary>
        public static byte[] Image(int[] colours, params (int palette, int w, int h, byte[] pixels)[] subs)
        {
            List<byte> b = new List<byte> { 0, (byte)subs.Length };
            int pos = subs.Length * 16 + 6 + colours.Length * 2;
            foreach (var s in subs)
            {
                b.AddRange(new byte[] { 0, (byte)((pos + 2) >> 16), (byte)((pos + 2) >> 8), (byte)(pos + 2), 0, 1, 0, (byte)s.palette,
                    (byte)(s.w >> 8), (byte)s.w, (byte)(s.h >> 8), (byte)s.h, 0, 0, 0, 0 });
                pos += s.pixels.Length;
            }
            b.AddRange(new byte[4]);
            foreach (int c in colours)
            {
                b.Add((byte)(c >> 8));
                b.Add((byte)c);
            }
            foreach (var s in subs)
            {
                b.AddRange(s.pixels);
            }
            return b.ToArray();
        }

        public static byte[] Entry(byte type, byte[] image)
        {
            return new lzss().compressSSImage(image, new byte[] { type, 0 });
        }

        /// <summary>Colours 0x0421 * (i + 1) + palette * 0x20, with 0x8000 set on the last of each.</summary>
        public static int[] Palettes(int count, int size)
        {
            int[] c = new int[count * size];
            for (int i = 0; i < c.Length; i++)
            {
                c[i] = (0x0421 * (i % size + 1) + i / size * 0x20) & 0x7FFF | (i % size == size - 1 ? 0x8000 : 0);
            }
            return c;
        }

        /// <summary>Pixels p(i) for a w x h sub-image of 4 (two a byte) or 8 bits.</summary>
        public static byte[] Pixels(int w, int h, int bits, Func<int, int> p)
        {
            byte[] b = new byte[w * h * bits / 8];
            for (int i = 0; i < w * h; i++)
            {
                if (bits == 8)
                {
                    b[i] = (byte)p(i);
                }
                else
                {
                    b[i / 2] |= (byte)(i % 2 == 0 ? p(i) << 4 : p(i) & 15);
                }
            }
            return b;
        }

        /// <summary>An SS archive with an 8-byte table of relative words, as Export BIN writes it.</summary>
        public static byte[] Archive(params byte[][] entries)
        {
            List<byte> table = new List<byte>();
            List<byte> data = new List<byte>();
            int offset = entries.Length * 8;
            foreach (byte[] e in entries)
            {
                foreach (int word in new[] { offset - table.Count, offset + e.Length - table.Count - 4 })
                {
                    table.AddRange(new[] { (byte)(word >> 24), (byte)(word >> 16), (byte)(word >> 8), (byte)word });
                }
                offset += e.Length;
                data.AddRange(e);
            }
            table.AddRange(data);
            return table.ToArray();
        }
    }
}
