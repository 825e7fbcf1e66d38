/*
 * Builds decoded images with known palettes and pixel patterns, packs them into entries and
 * archives with the H helpers, opens each archive in a new Form1, and checks the drawn pixels,
 * label1 and the status text. Choices are made by setting a combo box's SelectedIndex, and the
 * assertions after it read the picture shown for that choice. Two tests call the lzss coder
 * directly: one decodes the built-in entry, and one round-trips mixed data.
 */
using System.Linq;
using System.Windows.Forms;
using SRWF_BinaryLZSS;
using srwf_imageViewer;
using Xunit;

namespace Tests
{
    /// <summary>Showing entries: the stream decoder, the encoder and the viewer's fallbacks.</summary>
    public class ViewerTests
    {
        [Fact]
        public void ShowEntry_DrawsTheChosenSubImageWithItsOwnPalette()
        {
            int[] colours = H.Palettes(2, 16);
            // Sub-image 0 runs colours 0-15 across each row; sub-image 1 runs them backwards from
            // 15 and uses palette 1.
            byte[] image = H.Image(colours, (0, 16, 4, H.Pixels(16, 4, 4, i => i % 16)), (1, 16, 3, H.Pixels(16, 3, 4, i => 15 - i % 16)));
            byte[] entry = H.Entry(0x70, image);
            Form1 f = H.Open(H.Archive(H.Minimizer, entry));

            // Archive index 1 is the built entry, because the minimizer sits at index 0; comboBox2
            // then picks sub-image 1.
            H.Get<ComboBox>(f, "comboBox1").SelectedIndex = 1;
            H.Get<ComboBox>(f, "comboBox2").SelectedIndex = 1;

            // Pixel 0 is colour 15 of palette 1, whose top bit is set.
            Assert.Equal(H.Argb(colours[31]), H.Pixel(f, 0, 0));
            // Pixel (5,2) is i = 37, stored as 15 - 37 % 16 = 10, so colour 10 of palette 1.
            Assert.Equal(H.Argb(colours[16 + 10]), H.Pixel(f, 5, 2));
            // Row 3 lies below sub-image 1's three rows.
            Assert.Equal(0, H.Pixel(f, 0, 3));
            Assert.Equal("/1", H.Get<Label>(f, "label1").Text);
            Assert.Equal("圧縮時:" + entry.Length + "byte(s) 展開時:" + image.Length + "byte(s)", H.Get<ToolStripStatusLabel>(f, "toolStripStatusLabel1").Text);
        }

        [Fact]
        public void Minimize_PutsTheBuiltInEntryInPlaceAndShowsIt()
        {
            Form1 f = H.Open(H.Archive(H.Entry(0x70, H.Image(H.Palettes(1, 16), (0, 16, 16, H.Pixels(16, 16, 4, i => i))))));

            // button11_Click puts the built-in entry at index 0 in place of the opened one.
            H.Call(f, "button11_Click");

            Assert.Same(H.Minimizer, Form1.entries[0]);
            Assert.Equal("/0", H.Get<Label>(f, "label1").Text);
            Assert.Equal(H.Argb(0x3DEB), H.Pixel(f, 7, 7));
            // The opened image had colour 8 at (8,0), so reading 0 here shows that the 8x8
            // built-in image has replaced it.
            Assert.Equal(0, H.Pixel(f, 8, 0));
            Assert.Equal(0, H.Pixel(f, 0, 8));
        }

        [Fact]
        public void Minimizer_DecodesToItsImage()
        {
            byte[] image = new lzss().decompressSSImage(H.Minimizer, false, 2, out byte[] header);

            // The offset 0x38 is 16 + 6 + 16 * 2 = 54, plus 2, as H.Image computes it; the 32 zero
            // bytes are 8x8 pixels at 4 bits, all colour 0, which is why (7,7) reads 0x3DEB.
            byte[] expected = new byte[] { 0, 1, 0, 0, 0, 0x38, 0, 1, 0, 0, 0, 8, 0, 8, 0, 0, 0, 0, 0, 0, 0, 0x10 }
                .Concat(new[] { 0x3DEB, 0x0C00, 0x6F7B, 0x5A94, 0x45EF, 0x354A, 0x1CC6, 0x6A4B, 0x4D25, 0x2460, 0x39FA, 0x0454, 0x0049, 0x06D7, 0x054D, 0x0487 }
                    .SelectMany(c => new[] { (byte)(c >> 8), (byte)c }))
                .Concat(new byte[32]).ToArray();
            Assert.Equal(new byte[] { 0x70, 0x58 }, header);
            Assert.Equal(expected, image);
        }

        [Fact]
        public void Encode_ThenDecode_GivesBackRunsAndNearAndFarRepeats()
        {
            System.Random r = new System.Random(1);
            byte[] Random(int n) { byte[] b = new byte[n]; r.NextBytes(b); return b; }
            byte[] a = Random(600);
            // The second copy of a starts 310 bytes after the first ends, and the third starts
            // 9600 bytes after the second; the closing eight bytes hold two-byte repeats.
            byte[] raw = a.Concat(Enumerable.Repeat((byte)7, 300)).Concat(Enumerable.Repeat((byte)9, 10)).Concat(a)
                .Concat(Random(9000)).Concat(a).Concat(new byte[] { 1, 2, 1, 2, 3, 4, 1, 2 }).ToArray();

            // The size bound below is 10200 literal bytes at 9 bits each, 11475 bytes, plus 100.
            byte[] packed = new lzss().compressSSImage(raw, new byte[] { 0x70, 0 });

            Assert.Equal(raw, new lzss().decompressSSImage(packed, false, 2, out byte[] header));
            Assert.Equal(new byte[] { 0x70, 0 }, header);
            // Literals: the random bytes, and a twice (its last copy lies beyond the 8192-byte reach).
            Assert.True(packed.Length < 10200 * 9 / 8 + 100, packed.Length.ToString());
        }

        [Fact]
        public void Entry0x50_IsDrawnFromIts256ColourPalette()
        {
            int[] colours = H.Palettes(1, 256);
            Form1 f = H.Open(H.Archive(H.Entry(0x50, H.Image(colours, (0, 16, 2, H.Pixels(16, 2, 8, i => i * 13))))));

            // (3,1) is i = 19, stored as 19 * 13 = 247, an index that only a 256-colour palette
            // reaches.
            Assert.Equal(H.Argb(colours[19 * 13]), H.Pixel(f, 3, 1));
            Assert.Equal(H.Argb(colours[15 * 13 % 256]), H.Pixel(f, 15, 0));
        }

        [Fact]
        public void RawAnd0x62Entries_ReachTheirFallbacks()
        {
            int[] colours = H.Palettes(1, 16);
            byte[] image = H.Image(colours, (0, 8, 2, H.Pixels(8, 2, 4, i => i)));
            byte[] raw = new byte[] { 0x70, 0x5F }.Concat(image).ToArray();
            // 0x62: the palette at 4, 8x8 tiles from 24 + header bytes 2-3.
            byte[] tiles = new byte[4].Concat(colours.SelectMany(c => new[] { (byte)(c >> 8), (byte)c })).Concat(H.Pixels(8, 8, 4, i => i / 4)).ToArray();
            // Header bytes 2-3 hold 12, so the tiles start at 24 + 12 = 36, just past the 4 zero
            // bytes and the 16 two-byte colours.
            byte[] entry62 = new lzss().compressSSImage(tiles, new byte[] { 0x62, 0, 0, 12 });
            Form1 f = H.Open(H.Archive(raw, entry62));

            Assert.Equal(H.Argb(colours[9]), H.Pixel(f, 1, 1));
            // The raw entry shows only the image's own size, without its 2 header bytes.
            Assert.Equal(image.Length + "byte(s)", H.Get<ToolStripStatusLabel>(f, "toolStripStatusLabel1").Text);
            Assert.Equal("/-1", H.Get<Label>(f, "label1").Text);

            H.Get<ComboBox>(f, "comboBox1").SelectedIndex = 1;
            // (5,5) is i = 45, stored as 45 / 4 = 11.
            Assert.Equal(H.Argb(colours[11]), H.Pixel(f, 5, 5));
            Assert.Equal(tiles.Length + "byte(s)", H.Get<ToolStripStatusLabel>(f, "toolStripStatusLabel1").Text);
            Assert.Equal("/-1", H.Get<Label>(f, "label1").Text);
        }
    }
}
