/*
 * Drives Form1 through its handlers to open, convert, export and import archives, then checks the
 * entries, the drawn pixels, the written files and the table words. P gives the 4-bit value of
 * each pixel of an entry's first sub-image, and the expected colours are traced through it; with
 * 16 pixels to a row, pixel (x, y) is index y * 16 + x. Form1.entries is a static field, so it is
 * shared by every form these tests open. Exported tables are read back both by reopening them in
 * Form1 and through Utils.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SRWF_TSRViewer;
using srwf_imageViewer;
using Xunit;

namespace Tests
{
    /// <summary>Opening, converting, exporting and importing archives.</summary>
    public class ArchiveTests
    {
        /// <summary>
        /// The asserts expect pixel value n to be drawn and written as Colours[n].
        /// </summary>
        static int[] Colours = H.Palettes(2, 16);

        /// <summary>
        /// The result is always 0 to 15, so it fits one 4-bit index, and seeds 0 to 15 give a
        /// different value at every i, which keeps Entry70 entries with different seeds apart; for
        /// example P(0, 17) = (85 + 1) % 16 = 6.
        /// </summary>
        static int P(int seed, int i)
        {
            return (i * 5 + i / 16 + seed) % 16;
        }

        /// <summary>
        /// Only the first pixel callback takes the seed, so the second and third sub-images are the
        /// same for every seed; 0x70 is the header byte Form2 reads as 4 bits per pixel.
        /// </summary>
        static byte[] Entry70(int seed)
        {
            return H.Entry(0x70, H.Image(Colours, (0, 16, 4, H.Pixels(16, 4, 4, i => P(seed, i))),
                (1, 8, 8, H.Pixels(8, 8, 4, i => i)), (1, 16, 2, H.Pixels(16, 2, 4, i => 3))));
        }

        /// <summary>
        /// Appends zero bytes up to length, giving entries exact sizes; a length shorter than entry
        /// makes the array size negative and throws.
        /// </summary>
        static byte[] Padded(byte[] entry, int length)
        {
            return entry.Concat(new byte[length - entry.Length]).ToArray();
        }

        static CheckBox Box(Form1 f, string name)
        {
            return H.Get<CheckBox>(f, name);
        }

        [Fact]
        public void OpenView_ListsTheEntriesAndDrawsTheFirst_AndRefusesANonArchive()
        {
            byte[][] entries = { Entry70(0), Entry70(1), H.Minimizer };
            Form1 f = H.Open(H.Archive(entries));

            Assert.Equal(3, H.Get<ComboBox>(f, "comboBox1").Items.Count);
            Assert.Equal(entries, Form1.entries);
            // Pixel (1, 1) of the first entry is value P(0, 17) = 6, so the drawn colour must be
            // Colours[6].
            Assert.Equal(H.Argb(Colours[P(0, 17)]), H.Pixel(f, 1, 1));
            Assert.Equal("TEST.BIN", f.Text);

            // A text file is not an archive: after it is refused, the entries and the title must
            // still be those of TEST.BIN.
            string file = Path.Combine(H.Folder(), "NOTE.BIN");
            File.WriteAllText(file, "not an archive");
            H.Get<OpenFileDialog>(f, "openFileDialog1").FileName = file;
            Assert.Equal(1, H.Answer(f, () => H.Call(f, "openFileDialog1_FileOk"), DialogResult.OK));
            Assert.Equal(entries, Form1.entries);
            Assert.Equal("TEST.BIN", f.Text);
        }

        [Fact]
        public void ConvertBmp_WritesEachSubImage_AndTheFiltersSkipSmallAndOneColourImages()
        {
            int[] colours256 = H.Palettes(1, 256);
            // The second entry has one sub-image 13 pixels wide and 2 high at 8 bits per pixel.
            Form1 f = H.Open(H.Archive(Entry70(0), H.Entry(0x50, H.Image(colours256, (0, 13, 2, H.Pixels(16, 2, 8, i => 255 - i))))));
            string folder = H.Folder();
            H.Get<FolderBrowserDialog>(f, "folderBrowserDialog1").SelectedPath = folder;

            Assert.Equal(1, H.Answer(f, () => H.Call(f, "save16bmp"), DialogResult.OK));

            // With both filters on, only the first sub-image of each entry is written; a name
            // holds the entry number in three digits and the sub-image number in two.
            Assert.Equal(new[] { "TEST000_00.bmp", "TEST001_00.bmp" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n));
            byte[] b = File.ReadAllBytes(Path.Combine(folder, "TEST000_00.bmp"));
            // 118 = 14 + 40 + 16 * 4, the file and info headers plus 16 palette entries; the size
            // field must match the real length, and the info header says 16 by 4 pixels, one
            // plane, 4 bits.
            Assert.Equal(new object[] { 'B', 'M', b.Length, 118, 40, 16, 4, 1, 4 },
                new object[] { (char)b[0], (char)b[1], BitConverter.ToInt32(b, 2), BitConverter.ToInt32(b, 10), BitConverter.ToInt32(b, 14),
                    BitConverter.ToInt32(b, 18), BitConverter.ToInt32(b, 22), (int)BitConverter.ToInt16(b, 26), (int)BitConverter.ToInt16(b, 28) });
            // Palette entries are stored blue, green, red, zero, so read as a little-endian int
            // they equal the colour's ARGB value with alpha cleared.
            Assert.Equal(H.Argb(Colours[6]) & 0xFFFFFF, BitConverter.ToInt32(b, 54 + 6 * 4));
            // Rows run bottom-up: row 1 is the third of four; its byte 2 holds pixels 20 and 21.
            Assert.Equal(P(0, 20) * 16 + P(0, 21), b[118 + 2 * 8 + 2]);

            // The 8-bit BMP: 256 colours, and the width 13 rounded up to 16.
            b = File.ReadAllBytes(Path.Combine(folder, "TEST001_00.bmp"));
            // 1078 = 14 + 40 + 256 * 4, and byte 28 holds the bit count.
            Assert.Equal(new[] { 1078, 16, 2, 8 }, new[] { BitConverter.ToInt32(b, 10), BitConverter.ToInt32(b, 18), BitConverter.ToInt32(b, 22), (int)b[28] });
            Assert.Equal(H.Argb(colours256[200]) & 0xFFFFFF, BitConverter.ToInt32(b, 54 + 200 * 4));
            // The first stored row is the picture's second row; its byte 1 is pixel 16 + 1 = 17,
            // whose value is 255 - 17 = 238.
            Assert.Equal(255 - 17, b[1078 + 1]);

            // With both filters off, entry 0's 8 by 8 and one-colour 16 by 2 sub-images are
            // written too, making four files.
            Box(f, "checkBox1").Checked = false;
            Box(f, "checkBox2").Checked = false;
            H.Answer(f, () => H.Call(f, "save16bmp"), DialogResult.OK);
            Assert.Equal(4, Directory.GetFiles(folder).Length);
        }

        [Fact]
        public void ExportBin_WritesAnArchiveThatOpensToTheSameEntries_AndLightStoresARepeatOnce_AndAbsPairsRunOn()
        {
            // Entries 0 and 2 are equal, so the light export can store that data once.
            byte[][] entries = { Entry70(0), Entry70(1), Entry70(0) };
            Form1 f = H.Open(H.Archive(entries));
            string file = Path.Combine(H.Folder(), "OUT.BIN");
            H.Get<SaveFileDialog>(f, "saveFileDialog1").FileName = file;

            Assert.Equal(1, H.Answer(f, () => H.Call(f, "saveFileDialog1_FileOk")));
            H.Open(File.ReadAllBytes(file));
            Assert.Equal(entries, Form1.entries);

            Box(f, "light").Checked = true;
            H.Answer(f, () => H.Call(f, "saveFileDialog1_FileOk"));
            byte[] b = File.ReadAllBytes(file);
            // With light, the 24-byte table of three 8-byte rows is followed by entries 0 and 1
            // only.
            Assert.Equal(24 + entries[0].Length + entries[1].Length, b.Length);
            // Row 2's start word sits at byte 16 and, relative and big-endian, holds 24 - 16 = 8,
            // pointing at entry 0's data at byte 24.
            Assert.Equal(new Utils().returnByteHairetsu(24 - 16, 4, true), b.Skip(16).Take(4));
            H.Open(b);
            Assert.Equal(entries, Form1.entries);

            // Abs: the first three entries' pairs run on from 0x18 without gaps, here over the
            // rest of the table, so entry 3's words point at its data.
            byte[] e3 = Entry70(1);
            // Five rows make a 40-byte table, but the first three entries of 8, 4 and 4 bytes are
            // laid from byte 24 over table bytes 24 to 39, so entry 3 starts at 40.
            H.Open(H.Archive(new byte[8], new byte[4], new byte[4], e3, H.Minimizer));
            Box(f, "light").Checked = false;
            Box(f, "ab").Checked = true;
            H.Answer(f, () => H.Call(f, "saveFileDialog1_FileOk"));
            // Each word is an absolute target: entry 3's pair is 40 and 40 + e3.Length, and the
            // last pair runs to the end of the file.
            int end = 40 + e3.Length;
            Assert.Equal(new[] { 24, 32, 32, 36, 36, 40, 40, end, end, end + H.Minimizer.Length }.SelectMany(w => new Utils().returnByteHairetsu(w, 4, true)).Concat(e3).Concat(H.Minimizer),
                File.ReadAllBytes(file));
        }

        [Fact]
        public void Tables_ReadAsTheWriterWroteThem_In4ByteAndPSAndLight_AndAbsWordsAreTargets()
        {
            // An empty entry, a repeat of entry 0 and a last entry cover starts that coincide or
            // point back.
            byte[][] entries = { Entry70(0), new byte[0], Entry70(1), Entry70(0), H.Minimizer };
            Form1 f = H.Open(H.Archive(entries));
            string file = Path.Combine(H.Folder(), "OUT.BIN");
            H.Get<SaveFileDialog>(f, "saveFileDialog1").FileName = file;
            // All eight combinations of row size, byte order and light storage.
            foreach (bool byte4 in new[] { false, true })
            {
                foreach (bool ss in new[] { true, false })
                {
                    foreach (bool light in new[] { false, true })
                    {
                        Box(f, "byte4").Checked = byte4;
                        H.Get<RadioButton>(f, ss ? "SS" : "PS").Checked = true;
                        Box(f, "light").Checked = light;
                        H.Answer(f, () => H.Call(f, "saveFileDialog1_FileOk"));
                        byte[] b = File.ReadAllBytes(file);
                        // Words are read as relative; in the 4-byte form, empty entry 1 ends where
                        // it starts because entry 2 starts there too, and a light repeat of entry
                        // 0 ends at entry 1's start, the next higher one.
                        List<byte[]> read = byte4 ? new Utils().splitSSorPSdecomp(b, out int[] offs, ss, true) : new Utils().splitSSorPS8bytes(b, out offs, ss, true);
                        Assert.Equal(entries, read);
                        // offs holds absolute starts, so the last entry starts its own length
                        // before the end of the file.
                        Assert.Equal(b.Length - entries[4].Length, offs[4]);
                    }
                }
            }

            // Abs: each word is its target; PS words are little-endian.
            Utils u = new Utils();
            byte[] data = { 1, 2, 3, 4, 5, 6, 7 };
            byte[][] expected = { new byte[] { 1, 2, 3, 4 }, new byte[] { 5, 6, 7 } };
            // Little-endian words 16, 20, 20, 23: byte 0 holds 16, so 16 / 8 = 2 rows; entry 0 is
            // bytes 16 to 19, {1, 2, 3, 4}, and entry 1 bytes 20 to 22, {5, 6, 7}.
            byte[] abs8 = new[] { 16, 20, 20, 23 }.SelectMany(w => u.returnByteHairetsu(w, 4, false)).Concat(data).ToArray();
            // Words 8 and 12 give 8 / 4 = 2 rows; entry 0 runs to the next start, 12, and entry 1
            // to the end of the file, 15.
            byte[] abs4 = new[] { 8, 12 }.SelectMany(w => u.returnByteHairetsu(w, 4, false)).Concat(data).ToArray();
            Assert.Equal(expected, u.splitSSorPS8bytes(abs8, out int[] o8, false, false));
            Assert.Equal(expected, u.splitSSorPSdecomp(abs4, out int[] o4, false, false));
        }

        [Fact]
        public void ImportBin_ThenOW_PutsTheChosenEntryInPlaceAsItsSizeBranchesSay()
        {
            byte[] small = Entry70(3);
            // With small of length S, old is S + 20, same equals old and large is old + 20, all
            // zero-padded.
            byte[] old = Padded(Entry70(0), small.Length + 20);
            byte[] same = Padded(Entry70(1), old.Length);
            byte[] large = Padded(Entry70(2), old.Length + 20);
            Form1 f = H.Open(H.Archive(old, Entry70(1)));
            string file = Path.Combine(H.Folder(), "IMPORT.BIN");
            File.WriteAllBytes(file, H.Archive(small, same, large));
            H.Get<OpenFileDialog>(f, "openFileDialog3").FileName = file;
            H.Call(f, "openFileDialog3_FileOk");
            ComboBox import = H.Get<ComboBox>(f, "comboBox3");
            Assert.Equal(3, import.Items.Count);
            // The first imported entry is drawn: pixel (1, 0) is P(3, 1) = (5 + 3) % 16 = 8.
            Assert.Equal(H.Argb(Colours[P(3, 1)]), H.Pixel(f, 1, 0));

            // Without "with offset" the entry keeps its length.
            import.SelectedIndex = 1;
            // same has old's length, so it replaces entry 0 byte for byte.
            H.Call(f, "button10_Click");
            Assert.Equal(same, Form1.entries[0]);

            import.SelectedIndex = 0;
            // A shorter entry is zero-padded to old's length, and the status text reports that
            // length.
            H.Call(f, "button10_Click");
            Assert.Equal(Padded(small, old.Length), Form1.entries[0]);
            Assert.StartsWith("圧縮時:" + old.Length + "byte(s)", H.Get<ToolStripStatusLabel>(f, "toolStripStatusLabel1").Text);

            import.SelectedIndex = 2;
            // Without "with offset" the longer entry is turned down and the slot keeps old's
            // length.
            Assert.Equal(2, H.Answer(f, () => H.Call(f, "button10_Click")));
            Assert.Equal(old.Length, Form1.entries[0].Length);

            Box(f, "withoff").Checked = true;
            // With "with offset" an entry is stored at its own length, longer or shorter.
            Assert.Equal(1, H.Answer(f, () => H.Call(f, "button10_Click")));
            Assert.Equal(large, Form1.entries[0]);
            import.SelectedIndex = 0;
            H.Call(f, "button10_Click");
            Assert.Equal(small, Form1.entries[0]);
        }

        [Fact]
        public void ConvertPng_WritesInsideTheChosenFolder()
        {
            Form1 f = H.Open(H.Archive(Entry70(0)));
            string folder = H.Folder();
            H.Get<FolderBrowserDialog>(f, "folderBrowserDialog1").SelectedPath = folder;

            H.Answer(f, () => H.Call(f, "saveImage"), DialogResult.OK);

            using (System.Drawing.Bitmap png = new System.Drawing.Bitmap(Path.Combine(folder, "TEST000_00.png")))
            {
                Assert.Equal(new[] { 16, 4 }, new[] { png.Width, png.Height });
                // Pixel (6, 1) is index 16 + 6 = 22, and P(0, 22) = 111 % 16 = 15.
                Assert.Equal(H.Argb(Colours[P(0, 22)]), png.GetPixel(6, 1).ToArgb());
            }
            // As in the BMP test, the starting filters pass only the first sub-image.
            Assert.Single(Directory.GetFiles(folder));
        }
    }
}
