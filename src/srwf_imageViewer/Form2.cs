using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using SRWF_BinaryLZSS;

namespace srwf_imageViewer
{
    /// <summary>
    /// Imports a BMP, as Convert writes it, into one sub-image of an entry and stores the entry,
    /// encoded again, in Form1.entries.
    /// </summary>
    public partial class Form2 : Form
    {
        private lzss lzss = new lzss();
        private byte[] header;
        private byte[] image;
        int index;

        public Form2(byte[] entry, int index)
        {
            InitializeComponent();
            this.index = index;
            image = lzss.decompressSSImage(entry, false, 2, out header);
            for (int i = 0; i < image[1]; i++)
            {
                comboBox1.Items.Add(i.ToString());
            }
            comboBox1.SelectedIndex = 0;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            openFileDialog1.ShowDialog(this);
        }

        /// <summary>
        /// The BMP must be indexed, bottom-up, 4 bits per pixel for 0x70 or 8 bits otherwise, as
        /// wide as the sub-image rounded up to a multiple of 8 and as high. Its pixel indices
        /// replace the sub-image's pixel data; the palette stays.
        /// </summary>
        private void openFileDialog1_FileOk(object sender, CancelEventArgs e)
        {
            int offset = comboBox1.SelectedIndex * 16;
            int w = image[10 + offset] * 0x100 + image[11 + offset];
            int h = image[12 + offset] * 0x100 + image[13 + offset];
            if (w % 8 != 0)
            {
                w = (w / 8) * 8 + 8;
            }
            int bpp = header[0] == 0x70 ? 4 : 8;
            byte[] bmp = File.ReadAllBytes(openFileDialog1.FileName);
            if (bmp.Length < 54 || bmp[0] != 'B' || bmp[1] != 'M' || BitConverter.ToInt16(bmp, 28) != bpp || BitConverter.ToInt32(bmp, 30) != 0)
            {
                MessageBox.Show(bpp + "bitの無圧縮BMPファイルではありません。");
                return;
            }
            if (BitConverter.ToInt32(bmp, 18) != w || BitConverter.ToInt32(bmp, 22) != h)
            {
                MessageBox.Show("画像サイズが違います。" + w + "*" + h + "pixelのBMPファイルを指定してください。");
                return;
            }
            int row = w * bpp / 8;
            int data = BitConverter.ToInt32(bmp, 10);
            int ofc = image[3 + offset] * 0x10000 + image[4 + offset] * 0x100 + image[5 + offset] - 0x2;
            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < row; x++)
                {
                    // Rows past the end of the data were written as colour 0 and are left out.
                    if (ofc + y * row + x < image.Length)
                    {
                        image[ofc + y * row + x] = bmp[data + (h - 1 - y) * row + x];
                    }
                }
            }
            Form1.entries[index] = lzss.compressSSImage(image, header);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
