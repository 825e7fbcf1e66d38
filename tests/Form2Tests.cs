/*
 * Exports an entry to BMP files, edits one and imports it through Form2, checking that only that
 * pixel byte changes and that a wrong-sized BMP leaves the entry as it was.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SRWF_BinaryLZSS;
using srwf_imageViewer;
using Xunit;

namespace Tests
{
    public class Form2Tests
    {
        [Fact]
        public void ImportBmp_ReplacesTheChosenSubImagesPixels_AndRefusesAWrongSize()
        {
            byte[] sub0 = H.Pixels(16, 4, 4, i => i % 7);
            byte[] image = H.Image(H.Palettes(2, 16), (0, 16, 4, sub0), (1, 12, 2, H.Pixels(16, 2, 4, i => i % 16)));
            Form1 f = H.Open(H.Archive(H.Minimizer, H.Entry(0x70, image)));
            string folder = H.Folder();
            H.Get<FolderBrowserDialog>(f, "folderBrowserDialog1").SelectedPath = folder;
            H.Answer(f, () => H.Call(f, "save16bmp"), DialogResult.OK);
            string bmp = Path.Combine(folder, "TEST001_01.bmp");
            byte[] b = File.ReadAllBytes(bmp);
            // The BMP's first row is the picture's last: set its first two pixels to 9 and 10.
            b[118] = 0x9A;
            File.WriteAllBytes(bmp, b);
            byte[] before = Form1.entries[1];

            Form2 form = new Form2(Form1.entries[1].ToArray(), 1);
            // Sub-image 1 is 12 wide, taken as 16, and 2 high, so the 16 by 4 file fails the size
            // check.
            H.Get<ComboBox>(form, "comboBox1").SelectedIndex = 1;
            H.Get<OpenFileDialog>(form, "openFileDialog1").FileName = Path.Combine(folder, "TEST001_00.bmp");
            Assert.Equal(1, H.Answer(f, () => H.Call(form, "openFileDialog1_FileOk"), DialogResult.OK));
            // A refused file leaves the very same array in Form1.entries.
            Assert.Same(before, Form1.entries[1]);

            H.Get<OpenFileDialog>(form, "openFileDialog1").FileName = bmp;
            H.Call(form, "openFileDialog1_FileOk");

            byte[] now = new lzss().decompressSSImage(Form1.entries[1], false, 2, out byte[] header);
            Assert.Equal(new byte[] { 0x70, 0 }, header);
            // Sub-image 1's pixels are the last 16 bytes, 16 * 2 * 4 / 8; its second row starts 8
            // bytes in, with 9 in the first pixel's high nibble.
            int pixels1 = image.Length - 16;
            image[pixels1 + 8] = 0x9A;
            Assert.Equal(image, now);
            Assert.Equal(sub0, now.Skip(pixels1 - sub0.Length).Take(sub0.Length));
        }
    }
}
