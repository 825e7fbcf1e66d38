/*
 * Views, exports and rebuilds the image entries of a BIN archive. Opening a file splits it through
 * Utils into the static entries list. Choosing an entry in comboBox1 runs changemain, which
 * LZSS-decodes that entry into the header and image fields and draws a sub-image with showImage,
 * or falls back to show4byteImage or to raw bytes. The index field records which entry is decoded,
 * so handlers that change an entry set it to -1 to force a fresh decode. The export buttons decode
 * the entries again and write PNG or BMP files per sub-image, and the save dialog writes a new
 * archive as an offset table followed by the entry bytes. A second archive can be opened into
 * importEntries, previewed through comboBox3 and copied over the current entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SRWF_BinaryLZSS;
using SRWF_TSRViewer;

namespace srwf_imageViewer
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Holds the Form2 opened by button7_Click; it is disposed as soon as its dialog closes.
        /// </summary>
        Form2 form;
        /// <summary>
        /// Shared decoder for every decode path here; each call passes a header length (2 or 4) and
        /// receives the header bytes through its out argument.
        /// </summary>
        private lzss lzss = new lzss();
        /// <summary>
        /// Blank canvas that changemain and comboBox3 put into pictureBox1 before drawing;
        /// show4byteImage draws its tiles straight onto it.
        /// </summary>
        Bitmap bb;
        /// <summary>
        /// Header bytes of the decoded entry. Byte 0 picks the pixel format in the drawing code:
        /// 0x70 gives two pixels per byte with 16-colour palettes, 0x50 one pixel per byte with a
        /// 256-colour palette, and 0x62 data is drawn by show4byteImage.
        /// </summary>
        private byte[] header;
        /// <summary>
        /// Decoded bytes of that entry. image[1] is the sub-image count, and sub-image n reads its
        /// fields from the 16 bytes at 16n: data position at 3-5, palette number at 9, width at
        /// 10-11 and height at 12-13, all big-endian.
        /// </summary>
        private byte[] image;
        /// <summary>
        /// Utils splits archives into entries, encodes table values and writes BMP files.
        /// </summary>
        private Utils util = new Utils();
        /// <summary>
        /// Entry currently decoded into header and image; -1 means none, so the next changemain
        /// call decodes whichever entry it is asked for.
        /// </summary>
        int index = -1;
        /// <summary>
        /// Opened file name with ".BIN" removed, used as the prefix of exported file names; Replace
        /// is case-sensitive, so a ".bin" suffix stays in the name.
        /// </summary>
        string openfile = "";
        /// <summary>
        /// Entries of the open archive in file order; public and static, so code outside this form
        /// instance can read and replace them.
        /// </summary>
        public static List<byte[]> entries = new List<byte[]>();
        /// <summary>
        /// Fixed entry bytes that button11_Click puts in place of the current entry.
        /// </summary>
        private static byte[] minimizer = new byte[] { 0x70, 0x58, 0xE1, 0x00, 0x01, 0x00, 0xFF, 0x38, 0x38, 0xFA, 0x08, 0xBF, 0xFE, 0xFF, 0xFC, 0x10, 0x3D, 0xEB, 0x0C, 0x00, 0xFF, 0x6F, 0x7B, 0x5A, 0x94, 0x45, 0xEF, 0x35, 0x4A, 0xFF, 0x1C, 0xC6, 0x6A, 0x4B, 0x4D, 0x25, 0x24, 0x60, 0xFF, 0x39, 0xFA, 0x04, 0x54, 0x00, 0x49, 0x06, 0xD7, 0xFA, 0x05, 0x4D, 0x04, 0x87, 0x00, 0xFF, 0xF8, 0x1E, 0xFF, 0x00, 0x00, 0x00 };

        /// <summary>
        /// Entries of the archive opened through button9; button10_Click copies from these.
        /// </summary>
        List<byte[]> importEntries = new List<byte[]>();

        public Form1()
        {
            InitializeComponent();
            // Index 1 is "bmp" in the designer's item list, so BMP export is the default.
            savefiletype.SelectedIndex = 1;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Loading happens in openFileDialog1_FileOk, which runs only when a file is accepted.
            openFileDialog1.ShowDialog();
        }

        /// <summary>
        /// Reads a big-endian 16-bit colour at a and a+1. Bits 0-4 give red, 5-9 green and 10-14
        /// blue, each shifted left 3 to reach the 0-255 scale. For example 0x001F gives red 248,
        /// green 0, blue 0.
        /// </summary>
        Color return16Color(byte[] image, int a)
        {
            // Bit 15 is dropped, since every field is taken modulo 32: 0x8000 gives black, the
            // same as 0x0000.
            int value = (image[a] << 8) + image[a + 1];
            Color c = Color.FromArgb(255, (value % 32) << 3, ((value >> 5) % 32) << 3, ((value >> 10) % 32) << 3);
            return c;
        }

        /// <summary>
        /// Returns the high nibble when a is true and the low nibble otherwise, so 0xA7 gives 10 or
        /// 7. The 4-bit drawing loops pass a flag that starts true, so the left pixel of each pair
        /// comes from the high nibble.
        /// </summary>
        byte returnbyte(byte bb, bool a)
        {
            byte b = 0;
            if (a)
            {
                b = (byte)(bb / 16);
            }
            else
            {
                b = (byte)(bb % 16);
            }
            return b;
        }

        /// <summary>
        /// Draws 0x62-style data as 8x8 tiles onto bb and dumps header and image as hex into
        /// richTextBox1. Tiles go left to right, and after textBox1's value plus one tiles the next
        /// row of tiles starts 8 pixels lower: with "3" there are four tiles per row.
        /// </summary>
        void show4byteImage(byte[] header, byte[] image)
        {
            StringBuilder sb = new StringBuilder();
            foreach (int b in header)
            {
                sb.Append(b.ToString("X2") + " ");
            }
            // Sixteen bytes per line; the newline at i = 0 puts the header bytes on a line of
            // their own.
            for (int i = 0; i < image.Length; i++)
            {
                if (i % 16 == 0)
                {
                    sb.Append("\n");
                }
                sb.Append(image[i].ToString("X2") + " ");
            }
            richTextBox1.Text = sb.ToString();

            Color[] cc = new Color[16];
            int x = 0;
            int y = 0;
            // This loop runs exactly once; it only scopes the tile state below.
            for (int sb2 = 0; sb2 < 1; sb2++)
            {
                int wi = 8;
                int he = 8;
                int ofc;
                // For 0x62 the palette starts at byte 4; for other headers it follows the record
                // table at image[1]*16+6, as in showImage.
                if (header[0] == 0x62)
                {
                    ofc = 4;
                }
                else
                {
                    ofc = image[1] * 0x10 + 6;
                }
                if (header[0] == 0x62)
                {
                    for (int i = 0; i < 16; i++)
                    {
                        cc[i] = return16Color(image, ofc + i * 2);
                    }
                }
                else if (header[0] == 0x50)
                {
                    cc = new Color[256];
                    for (int i = 0; i < 256; i++)
                    {
                        cc[i] = return16Color(image, ofc + i * 2);
                    }
                }

                // Pixel data begins 24 bytes past the big-endian value in header bytes 2-3; for
                // example, 00 40 gives 88.
                int ofx = 24 + (header[0x2] * 0x100 + header[0x3]);

                bool bo = true;
                int kaunt = 0;
                int maxy = 0;
                bool exit = false;
                // Drawing stops at the end of image, at 0x10000 bytes, or when a pixel read or
                // write throws, which the catch turns into exit.
                while (ofx < image.Length && ofx < 0x10000 && !exit)
                {
                    if (maxy < he)
                    {
                        maxy = he;
                    }

                    for (int yy = y; yy < he + y; yy++)
                    {
                        try
                        {

                            for (int xx = x; xx < wi + x; xx++)
                            {
                                if (header[0] == 0x62)
                                {
                                    // For 0x62 each byte gives two pixels, high nibble first; bo
                                    // flips on every pixel and ofx moves on after the low nibble.
                                    // For other headers each byte is one pixel.
                                    bb.SetPixel(xx, yy, cc[returnbyte(image[ofx], bo)]);
                                }
                                else
                                {
                                    bb.SetPixel(xx, yy, cc[image[ofx++]]);
                                }
                                if (!bo && header[0] == 0x62)
                                {
                                    ofx++;
                                }
                                bo = !bo;
                            }
                        }
                        catch
                        {
                            exit = true;
                            break;
                        }
                    }
                    x += wi;
                    kaunt++;
                    // textBox1 is parsed on every tile; a non-numeric value throws here, outside
                    // the pixel try, and changemain's outer catch then sets index to -1.
                    if (kaunt > int.Parse(textBox1.Text))
                    {
                        y += 8;
                        x = 0;
                        kaunt = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Shows sub-image im of entry so. An entry that is not yet decoded is decoded first; an
        /// entry that is already decoded is only redrawn through showImage.
        /// </summary>
        void changemain(int so, int im)
        {
            if (so != index)
            {
                // A fresh blank bitmap clears the last picture even when every decode below fails.
                bb = new Bitmap(pictureBox1.Width, pictureBox1.Height);
                pictureBox1.Image = bb;
                try
                {
                    // index is set before decoding, so the comboBox2 event raised by SelectedIndex
                    // = 0 below sees so == index and only redraws instead of decoding again.
                    index = so;
                    String status = "圧縮時:" + entries[so].Length.ToString() + "byte(s)";
                    // First attempt reads a 2-byte header. If this or the drawing throws, the
                    // catch tries the other layouts.
                    image = lzss.decompressSSImage(entries[so], false, 2, out header);
                    status += " 展開時:" + image.Length.ToString() + "byte(s)";
                    toolStripStatusLabel1.Text = status;
                    // comboBox2 grows until it lists 0 through image[1]: with one item and
                    // image[1] = 3 it gains "1", "2" and "3". Items are never removed, so the list
                    // can hold more than this entry has, and showImage resets the choice when it
                    // is past the count.
                    if (image[1] > comboBox2.Items.Count)
                    {
                        for (int i = comboBox2.Items.Count; i <= image[1]; i++)
                        {
                            comboBox2.Items.Add(i.ToString());
                        }
                    }
                    comboBox2.SelectedIndex = 0;
                    showImage(so, 0);
                }
                catch
                {
                    try
                    {
                        // Fallback for entries starting 0x62: decode after a 4-byte header and
                        // draw as 8x8 tiles.
                        if (entries[so][0] == 0x62)
                        {
                            image = lzss.decompressSSImage(entries[so], false, 4, out header);
                            toolStripStatusLabel1.Text = image.Length.ToString() + "byte(s)";
                            if (image[1] > comboBox2.Items.Count)
                            {
                                for (int i = comboBox2.Items.Count; i <= image[1]; i++)
                                {
                                    comboBox2.Items.Add(i.ToString());
                                }
                            }
                            comboBox2.SelectedIndex = 0;
                            show4byteImage(header, image);
                        }
                        else if (entries[so][1] == 0x5f)
                        {
                            image = new byte[entries[so].Length - 2];
                            toolStripStatusLabel1.Text = image.Length.ToString() + "byte(s)";
                            for (int i = 0; i < image.Length; i++)
                            {
                                image[i] = entries[so][i + 2];
                            }
                            if (image[1] > comboBox2.Items.Count)
                            {
                                for (int i = comboBox2.Items.Count; i <= image[1]; i++)
                                {
                                    comboBox2.Items.Add(i.ToString());
                                }
                            }
                            comboBox2.SelectedIndex = 0;
                            showImage(so, 0);
                        }
                        else
                        {
                            // No layout fitted, so nothing is marked as decoded.
                            index = -1;
                        }
                    }
                    catch
                    {
                        index = -1;
                    }
                    finally
                    {
                        // This runs after every fallback attempt, so the label reads "/-1" even
                        // when the 0x5f branch drew an image.
                        label1.Text = "/-1";
                    }
                }
            }
            else
            {
                showImage(so, im);
            }
        }

        /// <summary>
        /// Draws sub-image images of the decoded entry into a new bitmap sized to pictureBox1,
        /// taking the palette, size and data position from that sub-image's 16-byte record.
        /// </summary>
        void showImage(int so, int images)
        {
            // Past the count: changing comboBox2 back to 0 raises its event, which draws sub-image
            // 0 through changemain instead.
            if (image[1] <= images)
            {
                comboBox2.SelectedIndex = 0;
                return;
            }
            // Shows the highest valid sub-image index, for example "/2" for three sub-images.
            label1.Text = "/" + (image[1] - 1).ToString();
            if (entries[so].Length > 0)
            {
                Color[] cc = new Color[16];
                //画像データ部整形
                int offset = images * 16;
                int w = image[10 + offset] * 0x100 + image[11 + offset];
                int h = image[12 + offset] * 0x100 + image[13 + offset];
                int of;
                // Palettes follow the record table at image[1]*16+6. For 0x70 each 16-colour
                // palette takes 32 bytes and record byte 9 picks one, so two records and palette 1
                // give 32+6+32 = 70. For 0x50 one 256-colour palette is read from that point, and
                // for other headers no colours are loaded.
                if (header[0] == 0x70)
                {
                    of = image[1] * 0x10 + 6 + image[9 + offset] * 32;
                }
                else if (header[0] == 0x50)
                {
                    of = image[1] * 0x10 + 6;
                }
                else if (header[0] == 0x63)
                {
                    of = 2;
                }
                else
                {
                    of = image[1] * 0x10 + 6;
                }
                if (header[0] == 0x70)
                {
                    for (int i = 0; i < 16; i++)
                    {
                        cc[i] = return16Color(image, of + i * 2);
                    }
                }
                else if (header[0] == 0x50)
                {
                    cc = new Color[256];
                    for (int i = 0; i < 256; i++)
                    {
                        cc[i] = return16Color(image, of + i * 2);
                    }
                }

                // The width is made even, then rounded up to a multiple of 8: 13 becomes 14, then
                // 16. An even width keeps every row of 4-bit data starting on the high nibble of a
                // byte.
                if (w % 2 == 1)
                {
                    w++;
                }
                // Record bytes 3-5 hold a big-endian 24-bit data position, and 2 is taken off it,
                // the same count as the header length passed to decompressSSImage: bytes 00 01 40
                // give 0x13E.
                int ofc = image[3 + offset] * 0x10000 + image[4 + offset] * 0x100 + image[5 + offset] - 0x2;
                bool f = true;
                if (w % 8 == 0)
                {
                    w = (w / 8) * 8;
                }
                else
                {
                    w = (w / 8) * 8 + 8;
                }
                // pictureBox1 is anchored on all four sides, so growing the form by the shortfall
                // makes the box large enough for the image.
                if (pictureBox1.Width < w)
                {
                    this.Width += w - pictureBox1.Width;
                }
                if (pictureBox1.Height < h)
                {
                    this.Height += h - pictureBox1.Height;
                }
                Bitmap bo = new Bitmap(pictureBox1.Width, pictureBox1.Height);
                for (int nowH = 0; nowH < h; nowH++)
                {
                    // Only header bytes whose low nibble is zero are drawn; 0x63, for example,
                    // leaves the bitmap blank.
                    if (header[0] % 16 != 0)
                    {
                        break;
                    }
                    for (int nowW = 0; nowW < w; nowW++)
                    {
                        // A throw from a read past image or a write past the bitmap ends only the
                        // current row; the next row still runs.
                        try
                        {
                            if (header[0] == 0x70)
                            {
                                bo.SetPixel(nowW, nowH, cc[returnbyte(image[ofc], f)]);
                            }
                            else if (header[0] == 0x50)
                            {
                                bo.SetPixel(nowW, nowH, cc[image[ofc++]]);
                            }
                        }
                        catch
                        {
                            break;
                        }
                        if (!f && header[0] == 0x70)
                        {
                            ofc++;
                        }
                        f = !f;
                    }
                }
                pictureBox1.Image = bo;
            }
        }

        /// <summary>
        /// Exports each sub-image of each entry as a BMP file through Utils. Entries that fail to
        /// decode are skipped, and the two checkboxes can also skip small or single-colour
        /// sub-images. The loop stops without a message at the first empty entry.
        /// </summary>
        void save16bmp()
        {

            for (int o = 0; o < entries.Count; o++)
            {
                if (entries[o].Length > 0)
                {
                    byte[] head = new byte[0];
                    byte[] image = new byte[0];
                    try
                    {
                        image = lzss.decompressSSImage(entries[o], false, 2, out head);
                    }
                    catch
                    {
                        continue;
                    }

                    Color[] cc = new Color[16];

                    // Sub-images are numbered 0 to image[1]-1, each reading its fields from the
                    // record at iy*16.
                    for (int iy = 0; iy < image[1]; iy++)
                    {
                        int offset = iy * 16;
                        int w = image[10 + offset] * 0x100 + image[11 + offset];
                        int h = image[12 + offset] * 0x100 + image[13 + offset];

                        // With checkBox1 on, a sub-image is skipped only when both sides are 8 or
                        // less, so an 8x16 image is still exported.
                        if (!checkBox1.Checked || (w > 8 || h > 8))
                        {
                            int of;
                            if (head[0] == 0x70)
                            {
                                of = image[1] * 0x10 + 6 + image[9 + offset] * 32;
                            }
                            else if (head[0] == 0x50)
                            {
                                of = image[1] * 0x10 + 6;
                            }
                            else if (head[0] == 0x63)
                            {
                                of = 2;
                            }
                            else
                            {
                                of = image[1] * 0x10 + 6;
                            }
                            if (head[0] == 0x70)
                            {
                                for (int i = 0; i < 16; i++)
                                {
                                    cc[i] = return16Color(image, of + i * 2);
                                }
                            }
                            else if (head[0] == 0x50)
                            {
                                cc = new Color[256];
                                for (int i = 0; i < 256; i++)
                                {
                                    cc[i] = return16Color(image, of + i * 2);
                                }
                            }
                            // Only the multiple-of-8 rounding is done here, which also makes the
                            // width even.
                            if (w % 8 == 0)
                            {
                                w = (w / 8) * 8;
                            }
                            else
                            {
                                w = (w / 8) * 8 + 8;
                            }
                            int ofc = image[3 + offset] * 0x10000 + image[4 + offset] * 0x100 + image[5 + offset] - 0x2;


                            //除外機能
                            bool oneColor;
                            // checkBox2 skips a sub-image when every byte from ofc to ofc + w*h/2
                            // equals its neighbour; running into the end of image first still
                            // counts as one colour. With w = 16 and h = 8, bytes ofc through
                            // ofc+64 are compared.
                            if (checkBox2.Checked)
                            {
                                oneColor = true;
                                for (int i = ofc; i <= ofc + w * h / 2 - 1; i++)
                                {
                                    if (image.Length <= i + 1)
                                    {
                                        break;
                                    }
                                    if (image[i] != image[i + 1])
                                    {
                                        oneColor = false;
                                        break;
                                    }
                                }
                                if (oneColor)
                                {
                                    continue;
                                }
                            }
                            if (head[0] == 0x70)
                            {
                                // A file name joins openfile, a three-digit entry number and a
                                // two-digit sub-image number, so entry 7, sub-image 3 gives
                                // openfile + "007_03.bmp". 0x70 data goes to save16bmp and all
                                // other data to save256bmp.
                                File.WriteAllBytes(Path.Combine(folderBrowserDialog1.SelectedPath, openfile + o.ToString("D3") + "_" + iy.ToString("D2") + ".bmp"), util.save16bmp(w, h, image, ofc, cc));
                            }
                            else
                            {
                                File.WriteAllBytes(Path.Combine(folderBrowserDialog1.SelectedPath, openfile + o.ToString("D3") + "_" + iy.ToString("D2") + ".bmp"), util.save256bmp(w, h, image, ofc, cc));
                            }
                        }
                    }
                }
                else
                {
                    return;
                }
            }
            MessageBox.Show("保存が完了しました。");
            return;
        }

        /// <summary>
        /// Makes the same pass and applies the same filters as save16bmp, but draws each sub-image
        /// with SetPixel into a bitmap of the rounded width and saves it as PNG.
        /// </summary>
        void saveImage()
        {

            for (int o = 0; o < entries.Count; o++)
            {
                if (entries[o].Length > 0)
                {
                    byte[] head = new byte[0];
                    byte[] image = new byte[0];
                    try
                    {
                        image = lzss.decompressSSImage(entries[o], false, 2, out head);
                    }
                    catch
                    {
                        continue;
                    }

                    Color[] cc = new Color[16];

                    for (int iy = 0; iy < image[1]; iy++)
                    {
                        int offset = iy * 16;
                        int w = image[10 + offset] * 0x100 + image[11 + offset];
                        int h = image[12 + offset] * 0x100 + image[13 + offset];

                        if (!checkBox1.Checked || (w > 8 || h > 8))
                        {
                            int of;
                            if (head[0] == 0x70)
                            {
                                of = image[1] * 0x10 + 6 + image[9 + offset] * 32;
                            }
                            else if (head[0] == 0x50)
                            {
                                of = image[1] * 0x10 + 6;
                            }
                            else if (head[0] == 0x63)
                            {
                                of = 2;
                            }
                            else
                            {
                                of = image[1] * 0x10 + 6;
                            }
                            if (head[0] == 0x70)
                            {
                                for (int i = 0; i < 16; i++)
                                {
                                    cc[i] = return16Color(image, of + i * 2);
                                }
                            }
                            else if (head[0] == 0x50)
                            {
                                cc = new Color[256];
                                for (int i = 0; i < 256; i++)
                                {
                                    cc[i] = return16Color(image, of + i * 2);
                                }
                            }
                            if (w % 8 == 0)
                            {
                                w = (w / 8) * 8;
                            }
                            else
                            {
                                w = (w / 8) * 8 + 8;
                            }
                            int ofc = image[3 + offset] * 0x10000 + image[4 + offset] * 0x100 + image[5 + offset] - 0x2;

                            //除外整形機能
                            bool oneColor;
                            if (checkBox2.Checked)
                            {
                                oneColor = true;
                                for (int i = ofc; i <= ofc + w * h / 2 - 1; i++)
                                {
                                    if (image.Length <= i + 1)
                                    {
                                        break;
                                    }
                                    if (image[i] != image[i + 1])
                                    {
                                        oneColor = false;
                                        break;
                                    }
                                }
                                if (oneColor)
                                {
                                    continue;
                                }
                            }

                            bool f = true;
                            // The bitmap is exactly w by h, so the catch below only takes effect
                            // when a read runs past image.
                            Bitmap bo = new Bitmap(w, h);
                            String name = o.ToString("D3");
                            for (int nowH = 0; nowH < h; nowH++)
                            {
                                if (head[0] % 16 != 0)
                                {
                                    break;
                                }
                                for (int nowW = 0; nowW < w; nowW++)
                                {
                                    try
                                    {
                                        if (head[0] == 0x70)
                                        {
                                            bo.SetPixel(nowW, nowH, cc[returnbyte(image[ofc], f)]);
                                        }
                                        else if (head[0] == 0x50)
                                        {
                                            bo.SetPixel(nowW, nowH, cc[image[ofc++]]);
                                        }
                                    }
                                    catch
                                    {
                                        break;
                                    }
                                    if (!f && head[0] == 0x70)
                                    {
                                        ofc++;
                                    }
                                    f = !f;
                                }
                            }
                            name += "_" + iy.ToString("D2");
                            bo.Save(Path.Combine(folderBrowserDialog1.SelectedPath, openfile + name + ".png"), ImageFormat.Png);
                            // Each bitmap is disposed after saving, so only one GDI+ bitmap is
                            // held at a time.
                            bo.Dispose();
                        }
                    }
                }
                else
                {
                    return;
                }
            }
            MessageBox.Show("保存が完了しました。");
            return;
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Drawing follows the selected entry together with the current sub-image choice.
            changemain(comboBox1.SelectedIndex, comboBox2.SelectedIndex);
        }

        /// <summary>
        /// Any exception during export stops it with a message.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            try {
                if (entries.Count > 0)
                {
                    DialogResult result = folderBrowserDialog1.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        // Index 0 is "png" in savefiletype; any other value, including no
                        // selection, exports BMP.
                        if (savefiletype.SelectedIndex == 0)
                        {
                            saveImage();
                        }
                        else
                        {
                            save16bmp();
                        }
                    }
                }
            } catch
            {
                MessageBox.Show("保存に失敗しました。");
            }
        }

        /// <summary>
        /// Lowers textBox1, the tiles-per-row value read by show4byteImage, and redraws. When the
        /// entry is already decoded, changemain redraws it through showImage.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            int i = 0;
            if (int.TryParse(textBox1.Text, out i))
            {
                i--;
                textBox1.Text = i.ToString();
                changemain(comboBox1.SelectedIndex, comboBox2.SelectedIndex);
            }
        }

        /// <summary>
        /// Raises textBox1 by one and redraws in the same way.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            int i = 0;
            if (int.TryParse(textBox1.Text, out i))
            {
                i++;
                textBox1.Text = i.ToString();
                changemain(comboBox1.SelectedIndex, comboBox2.SelectedIndex);
            }
        }

        /// <summary>
        /// Raises textBox2 by one when it holds a number, then redraws.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            int i = 0;
            if (int.TryParse(textBox2.Text, out i))
            {
                i++;
                textBox2.Text = i.ToString();
                changemain(comboBox1.SelectedIndex, comboBox2.SelectedIndex);
            }
        }

        /// <summary>
        /// Raises textBox3 by one when it holds a number, then redraws.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            int i = 0;
            if (int.TryParse(textBox3.Text, out i))
            {
                i++;
                textBox3.Text = i.ToString();
                changemain(comboBox1.SelectedIndex, comboBox2.SelectedIndex);
            }
        }

        /// <summary>
        /// Detaching both handlers keeps Items.Clear and the refill from drawing through changemain
        /// while entries is being replaced. Removing a newly created delegate works because
        /// delegates compare equal by target and method.
        /// </summary>
        private void openFileDialog1_FileOk(object sender, CancelEventArgs e)
        {
            comboBox1.SelectedIndexChanged -= new EventHandler(comboBox1_SelectedIndexChanged);
            comboBox2.SelectedIndexChanged -= new EventHandler(comboBox2_SelectedIndexChanged);
            byte[] b = File.ReadAllBytes(openFileDialog1.FileName);
            openfile = openFileDialog1.SafeFileName.Replace(".BIN", "");
            index = -1;
            comboBox1.Items.Clear();
            int[] offs;
            try
            {
                // byte4 selects splitSSorPSdecomp, otherwise splitSSorPS8bytes; the save dialog
                // reads the same box to write 4 or 8 table bytes per entry.
                if (byte4.Checked)
                {
                    entries = util.splitSSorPSdecomp(b, out offs, SS.Checked, !ab.Checked);
                }
                else
                {
                    entries = util.splitSSorPS8bytes(b, out offs, SS.Checked, !ab.Checked);
                }
            }
            catch
            {
                // A split that throws ends the load with a message; entries keeps its earlier
                // value because the assignment never happens.
                MessageBox.Show("機種違いか、画像ファイルでないか、対応していません。");
                return;
            }
            for (int count = 0; count < entries.Count; count++)
            {
                comboBox1.Items.Add(count);
            }
            // An archive that yields no entries ends the load here.
            if (comboBox1.Items.Count <= 0)
            {
                MessageBox.Show("表示可能な画像がありません。");
                return;
            }
            comboBox1.SelectedIndexChanged += new EventHandler(comboBox1_SelectedIndexChanged);
            // Assignment runs right to left: comboBox2 is set first while its handler is detached,
            // then comboBox1 goes from -1 to 0 and its handler draws entry 0, sub-image 0.
            comboBox1.SelectedIndex = comboBox2.SelectedIndex = 0;
            this.Text = openFileDialog1.SafeFileName;
            comboBox2.SelectedIndexChanged += new EventHandler(comboBox2_SelectedIndexChanged);

        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            changemain(comboBox1.SelectedIndex, comboBox2.SelectedIndex);
        }

        private void button7_Click(object sender, EventArgs e)
        {
            // Form2 gets a copy of the entry bytes. index is reset afterwards, so any change Form2
            // stores in entries is decoded and shown again.
            form = new Form2(entries[comboBox1.SelectedIndex].ToArray(), comboBox1.SelectedIndex);
            // ShowDialog blocks until Form2 closes, so disposal and the redraw come after it is
            // done.
            form.ShowDialog(this);
            form.Dispose();
            index = -1;
            changemain(comboBox1.SelectedIndex, comboBox2.SelectedIndex);
        }

        private void openFileDialog2_FileOk(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// A whole-array equality test: different lengths are never equal.
        /// </summary>
        public static bool SameSequence(byte[] moto, byte[] ato)
        {
            if (moto.Length != ato.Length)
            {
                return false;
            }
            for (int i = 0; i < moto.Length; i++)
            {
                if (moto[i] != ato[i])
                {
                    return false;
                }
            }
            return true;
        }

        private void button8_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Filter = "BIN file (*.BIN)|*.BIN|All files (*.*)|*.*";
            // The dialog opens on the path of the opened archive, so accepting it overwrites that
            // file once the confirmation is answered Yes.
            saveFileDialog1.FileName = openFileDialog1.FileName;
            saveFileDialog1.ShowDialog();
        }

        /// <summary>
        /// Rebuilds an archive from entries after a Yes/No question whose default is No. The file
        /// is an offset table followed by the entry bytes, and each table value is turned into 4
        /// bytes by returnByteHairetsu with SS.Checked passed in.
        /// </summary>
        private void saveFileDialog1_FileOk(object sender, CancelEventArgs e)
        {
            String format;
            if (SS.Checked)
            {
                format = "SS";
            }
            else
            {
                format = "PS";
            }
            DialogResult dr = MessageBox.Show(saveFileDialog1.FileName + "に" + format + "フォーマットで保存します。\nよろしいですか？", "確認",
                 MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (dr == DialogResult.Yes)
            {
                List<byte> savevalue = new List<byte>();
                List<byte[]> stored = new List<byte[]>();
                List<int> off = new List<int>();
                int offset;
                int startfils;
                // offset starts as the table size, 8 bytes per entry (start and end) or 4 with
                // byte4, which is where the first entry's data begins: 10 entries give 80 or 40.
                // startfils is read only by the Abs branch.
                if (!byte4.Checked)
                {
                    offset = entries.Count * 0x8;
                    startfils = 3;
                }
                else
                {
                    offset = entries.Count * 0x4;
                    startfils = 6;
                }
                // kazu counts the 4-byte values already written, so offset + kazu * -4 turns each
                // absolute position into one counted from the field that holds it. Two entries of
                // 0x100 and 0x80 bytes in 8-byte mode give the table values 0x10, 0x10C, 0x108 and
                // 0x184.
                int kazu = 0;
                // Abs mode writes positions without the kazu term. The first three entries always
                // get start and end pairs counted from 0x18, the size of three pairs, so at least
                // three entries are needed. Table fields for later entries begin at startfils, and
                // the bytes of entry 3 onward are appended.
                if (ab.Checked)
                {
                    offset = 0x18;
                    for (int i = 0; i < 3; i++)
                    {
                        savevalue.AddRange(util.returnByteHairetsu(offset, 4, SS.Checked));
                        savevalue.AddRange(util.returnByteHairetsu(offset + entries[i].Length, 4, SS.Checked));
                        offset += entries[i].Length;
                    }
                    for (int i = startfils; i < entries.Count; i++)
                    {
                        if (!byte4.Checked)
                        {
                            savevalue.AddRange(util.returnByteHairetsu(offset, 4, SS.Checked));
                            savevalue.AddRange(util.returnByteHairetsu(offset + entries[i].Length, 4, SS.Checked));
                        }
                        else
                        {
                            savevalue.AddRange(util.returnByteHairetsu(offset, 4, SS.Checked));
                        }
                        offset += entries[i].Length;
                    }
                    for (int i = 3; i < entries.Count; i++)
                    {
                        savevalue.AddRange(entries[i]);
                    }

                }
                else if (light.Checked)
                {
                    bool duplicate = false;
                    for (int i = 0; i < entries.Count; i++)
                    {
                        for (int o = 0; o < stored.Count; o++)
                        {
                            if (SameSequence(stored[o], entries[i]))
                            {
                                if (!byte4.Checked)
                                {
                                    savevalue.AddRange(util.returnByteHairetsu(off[o] + kazu * -4, 4, SS.Checked));
                                    kazu++;
                                    savevalue.AddRange(util.returnByteHairetsu(off[o] + stored[o].Length + kazu * -4, 4, SS.Checked));
                                    kazu++;
                                }
                                else
                                {
                                    savevalue.AddRange(util.returnByteHairetsu(off[o] + kazu * -4, 4, SS.Checked));
                                    kazu++;
                                }
                                duplicate = true;
                                break;
                            }
                        }
                        if (duplicate)
                        {
                            duplicate = false;
                            continue;
                        }
                        // Only the first copy of an entry reaches here. Its offset is kept in off,
                        // matched by position with stored.
                        if (!byte4.Checked)
                        {
                            savevalue.AddRange(util.returnByteHairetsu(offset + kazu * -4, 4, SS.Checked));
                            kazu++;
                            savevalue.AddRange(util.returnByteHairetsu(offset + entries[i].Length + kazu * -4, 4, SS.Checked));
                            kazu++;
                        }
                        else
                        {
                            savevalue.AddRange(util.returnByteHairetsu(offset + kazu * -4, 4, SS.Checked));
                            kazu++;
                        }
                        off.Add(offset);
                        offset += entries[i].Length;
                        stored.Add(entries[i]);
                    }
                    foreach (byte[] by in stored)
                    {
                        savevalue.AddRange(by);
                    }
                }
                else
                {
                    // Default mode: one table slot per entry, then the bytes of every entry in
                    // order.
                    foreach (byte[] count in entries)
                    {
                        if (!byte4.Checked)
                        {
                            savevalue.AddRange(util.returnByteHairetsu(offset + kazu * -4, 4, SS.Checked));
                            kazu++;
                            savevalue.AddRange(util.returnByteHairetsu(offset + count.Length + kazu * -4, 4, SS.Checked));
                            kazu++;
                        }
                        else
                        {
                            savevalue.AddRange(util.returnByteHairetsu(offset + kazu * -4, 4, SS.Checked));
                            kazu++;
                        }
                        offset += count.Length;
                    }
                    foreach (byte[] count in entries)
                    {
                        savevalue.AddRange(count);
                    }
                }
                File.WriteAllBytes(saveFileDialog1.FileName, savevalue.ToArray());
            }
            return;
        }

        private void button9_Click(object sender, EventArgs e)
        {
            openFileDialog3.ShowDialog();
        }

        /// <summary>
        /// Loads a second archive into importEntries with the same split settings as the main open.
        /// It also replaces openfile, so later exports are named after this file.
        /// </summary>
        private void openFileDialog3_FileOk(object sender, CancelEventArgs e)
        {
            comboBox3.Items.Clear();
            byte[] b = File.ReadAllBytes(openFileDialog3.FileName);
            openfile = openFileDialog3.SafeFileName.Replace(".BIN", "");
            int[] offs;
            try
            {
                if (byte4.Checked)
                {
                    importEntries = util.splitSSorPSdecomp(b, out offs, SS.Checked, !ab.Checked);
                }
                else
                {
                    importEntries = util.splitSSorPS8bytes(b, out offs, SS.Checked, !ab.Checked);
                }
            }
            catch
            {
                MessageBox.Show("機種違いか、画像ファイルでないか、対応していません。");
                return;
            }
            for (int count = 0; count < importEntries.Count; count++)
            {
                comboBox3.Items.Add(count);
            }
            // Selecting 0 previews the first import entry; if there are no entries, setting
            // SelectedIndex 0 on the empty list throws ArgumentOutOfRangeException.
            comboBox3.SelectedIndex = 0;
        }

        private void comboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            bb = new Bitmap(pictureBox1.Width, pictureBox1.Height);
            pictureBox1.Image = bb;
            int i = comboBox3.SelectedIndex;
            // Previews sub-image 0 of the chosen import entry, using the same layout rules as
            // showImage. Its header is its own, so the open entry keeps its header.
            byte[] header;
            // Only the 2-byte header layout is tried here, without changemain's fallbacks.
            byte[] image = lzss.decompressSSImage(importEntries[i], false, 2, out header);
            toolStripStatusLabel1.Text = image.Length.ToString() + "byte(s)";
            //画像データ部整形
            int images = 0;
            Color[] cc = new Color[16];
            int offset = images * 16;
            int w = image[10 + offset] * 0x100 + image[11 + offset];
            int h = image[12 + offset] * 0x100 + image[13 + offset];
            int of;
            if (header[0] == 0x70)
            {
                of = image[1] * 0x10 + 6 + image[9 + offset] * 32;
            }
            else if (header[0] == 0x50)
            {
                of = image[1] * 0x10 + 6;
            }
            else if (header[0] == 0x63)
            {
                of = 2;
            }
            else
            {
                of = image[1] * 0x10 + 6;
            }
            if (header[0] == 0x70)
            {
                for (int i2 = 0; i2 < 16; i2++)
                {
                    cc[i2] = return16Color(image, of + i2 * 2);
                }
            }
            else if (header[0] == 0x50)
            {
                cc = new Color[256];
                for (int i2 = 0; i2 < 256; i2++)
                {
                    cc[i2] = return16Color(image, of + i2 * 2);
                }
            }

            if (w % 2 == 1)
            {
                w++;
            }
            int ofc = image[3 + offset] * 0x10000 + image[4 + offset] * 0x100 + image[5 + offset] - 0x2;
            bool f = true;
            if (w % 8 == 0)
            {
                w = (w / 8) * 8;
            }
            else
            {
                w = (w / 8) * 8 + 8;
            }
            if (pictureBox1.Width < w)
            {
                this.Width += w - pictureBox1.Width;
            }
            if (pictureBox1.Height < h)
            {
                this.Height += h - pictureBox1.Height;
            }
            Bitmap bo = new Bitmap(pictureBox1.Width, pictureBox1.Height);
            for (int nowH = 0; nowH < h; nowH++)
            {
                if (header[0] % 16 != 0)
                {
                    break;
                }
                for (int nowW = 0; nowW < w; nowW++)
                {
                    try
                    {
                        if (header[0] == 0x70)
                        {
                            bo.SetPixel(nowW, nowH, cc[returnbyte(image[ofc], f)]);
                        }
                        else if (header[0] == 0x50)
                        {
                            bo.SetPixel(nowW, nowH, cc[image[ofc++]]);
                        }
                    }
                    catch
                    {
                        break;
                    }
                    if (!f && header[0] == 0x70)
                    {
                        ofc++;
                    }
                    f = !f;
                }
            }
            pictureBox1.Image = bo;
        }

        /// <summary>
        /// Copies the chosen import entry over the current entry. A longer source needs a Yes and
        /// the with offset box. A source of the same or shorter length goes in as it is when with
        /// offset is checked, or padded with zeros to the old length when it is not.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            int target = comboBox1.SelectedIndex;
            int length = entries[target].Length;
            int source = comboBox3.SelectedIndex;
            int length2 = importEntries[source].Length;
            // changemain below then decodes and shows what is now in place.
            index = -1;
            if (length < length2)
            {
                // The message gives how many bytes longer the source is; No, the default, leaves
                // the entry unchanged.
                DialogResult dr = MessageBox.Show("ファイルサイズが上書き元より" + (length2 - length) + "byte多いです。\n上書きしてよろしいですか？", "確認",
                     MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                if (dr == DialogResult.Yes)
                {
                    if (!withoff.Checked)
                    {
                        MessageBox.Show("with offsetを有効にし、差し替え後はTSRViewerにてオフセットを変更する必要があります。");
                        return;
                    }
                    // The array itself is shared with importEntries, not copied, so both lists
                    // refer to one array.
                    entries[comboBox1.SelectedIndex] = importEntries[comboBox3.SelectedIndex];
                    changemain(comboBox1.SelectedIndex, comboBox2.SelectedIndex);
                }
                else if (dr == DialogResult.No)
                {
                    return;
                }
            }
            else
            {
                if (!withoff.Checked)
                {
                    // Without "with offset", a smaller entry is padded with zeros to the old
                    // length.
                    List<byte> lis = new List<byte>();
                    lis.AddRange(importEntries[comboBox3.SelectedIndex]);
                    // For example, with an old entry of 0x200 bytes and a source of 0x1C0, 0x40
                    // zero bytes are appended so the entry keeps its length.
                    lis.AddRange(new byte[length - length2]);
                    entries[comboBox1.SelectedIndex] = lis.ToArray();
                    changemain(comboBox1.SelectedIndex, comboBox2.SelectedIndex);
                    return;
                }
                entries[comboBox1.SelectedIndex] = importEntries[comboBox3.SelectedIndex];
                changemain(comboBox1.SelectedIndex, comboBox2.SelectedIndex);
            }
        }

        /// <summary>
        /// Puts the fixed minimizer bytes in place of the current entry and redraws sub-image 0.
        /// The same static array is shared by every entry replaced this way, so saving with light
        /// checked stores it once.
        /// </summary>
        private void button11_Click(object sender, EventArgs e)
        {
            entries[comboBox1.SelectedIndex] = minimizer;
            index = -1;
            changemain(comboBox1.SelectedIndex, 0);
        }
    }
}
