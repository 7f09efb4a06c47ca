/*
 * Builds a PSD file in memory. Each Layer call appends one layer record to records_ and that
 * layer's four compressed channels to channels_. Save then writes the header, a layer section
 * holding the count, all records followed by all channel data, and an all-zero merged image.
 * Records and channels come out in the order the layers were added.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ReefShot.Tests.Imaging
{
    // Writes the Photoshop files the pages and the on-screen display load: an RGB document of 8
    // bits per channel whose named layers have their bounds, visibility and RLE-packed pixels.
    internal sealed class PsdWriter
    {
        /// <summary>
        /// records_ and channels_ are kept apart because the format puts every layer record before
        /// any channel data; count_ becomes the layer count that Save writes.
        /// </summary>
        private readonly List<byte> records_ = new List<byte>();
        private readonly List<byte> channels_ = new List<byte>();
        private int count_;

        // argb: the layer's pixels row by row (width * height values), or null for a
        // transparent layer.
        public PsdWriter Layer(string name, int left, int top, int width, int height, bool visible = true, int[] argb = null)
        {
            // Bounds are written as top, left, bottom and right, each a 4-byte big-endian int; a
            // 3×2 layer at left 10, top 5 writes 5, 10, 7, 13.
            BigEndian(records_, top, left, top + height, left + width);
            records_.Add(0);
            records_.Add(4);
            // Each shift is paired with an id: shift 24 takes an ARGB value's top byte, alpha, as
            // channel -1, and shifts 16, 8 and 0 take red, green and blue as channels 0, 1 and 2.
            int[] shifts = { 24, 16, 8, 0 };
            short[] ids = { -1, 0, 1, 2 };
            for (int channel = 0; channel < 4; ++channel)
            {
                byte[] data = Channel(width, height, argb, shifts[channel]);
                records_.Add((byte)(ids[channel] >> 8));
                records_.Add((byte)ids[channel]);
                BigEndian(records_, data.Length);
                channels_.AddRange(data);
            }

            records_.AddRange(Encoding.ASCII.GetBytes("8BIMnorm"));
            // The third byte is 2 for a hidden layer and 0 otherwise.
            records_.AddRange(new byte[] { 255, 0, (byte)(visible ? 0 : 2), 0 });
            byte[] nameBytes = Encoding.ASCII.GetBytes(name);
            // The name is stored as a length byte plus letters, padded to a multiple of 4: "Frame"
            // has 5 bytes, (5 + 4) / 4 * 4 = 8, so one length byte, five letters and two zero
            // bytes.
            int nameLength = (nameBytes.Length + 4) / 4 * 4;
            // The extra-data length counts the two zero 4-byte lengths written here plus the
            // padded name.
            BigEndian(records_, 8 + nameLength, 0, 0);
            records_.Add((byte)nameBytes.Length);
            records_.AddRange(nameBytes);
            records_.AddRange(new byte[nameLength - 1 - nameBytes.Length]);
            ++count_;
            return this;
        }

        public void Save(string path, int width, int height)
        {
            var layerInfo = new List<byte> { (byte)(count_ >> 8), (byte)count_ };
            layerInfo.AddRange(records_);
            layerInfo.AddRange(channels_);
            // The layer info block must have an even length, so a zero byte is appended when its
            // length is odd.
            if (layerInfo.Count % 2 != 0)
                layerInfo.Add(0);

            var file = new List<byte>(Encoding.ASCII.GetBytes("8BPS"));
            file.AddRange(new byte[] { 0, 1, 0, 0, 0, 0, 0, 0, 0, 3 });
            BigEndian(file, height, width);
            file.AddRange(new byte[] { 0, 8, 0, 3 });
            // Writes the zero lengths of two empty sections, then the layer-and-mask section
            // length: layerInfo plus its own 4-byte length and the 4-byte global mask length
            // written after it, hence Count + 8.
            BigEndian(file, 0, 0, layerInfo.Count + 8, layerInfo.Count);
            file.AddRange(layerInfo);
            BigEndian(file, 0);
            file.AddRange(new byte[] { 0, 0 });
            // The merged image is written uncompressed and all zero, three bytes per pixel.
            file.AddRange(new byte[width * height * 3]);
            File.WriteAllBytes(path, file.ToArray());
        }

        // One channel: compression 1, the packed length of each row, then the rows in PackBits
        // (runs of equal bytes and literal stretches).
        private static byte[] Channel(int width, int height, int[] argb, int shift)
        {
            var rows = new List<byte>();
            // These first two bytes hold compression 1 as a 16-bit value; a 16-bit packed length
            // for each row follows, and then all the packed rows.
            var counts = new List<byte> { 0, 1 };
            for (int y = 0; y < height; ++y)
            {
                var row = new byte[width];
                for (int x = 0; x < width; ++x)
                    row[x] = argb == null ? (byte)0 : (byte)(argb[y * width + x] >> shift);

                var packed = new List<byte>();
                for (int x = 0; x < width; )
                {
                    int run = 1;
                    // A run holds up to 128 equal bytes and is written as 1 - run followed by the
                    // byte, so a row of 800 zeros becomes six runs of 128 (header 0x81) and one
                    // run of 32.
                    while (x + run < width && run < 128 && row[x + run] == row[x])
                        ++run;
                    if (run > 1)
                    {
                        packed.Add((byte)(1 - run));
                        packed.Add(row[x]);
                        x += run;
                        continue;
                    }

                    int literal = 1;
                    // A literal stretch grows while the next two bytes differ, stops before a pair
                    // that could start a run, and always takes the row's last byte; alpha bytes 00
                    // 80 FF become header 2 and all three bytes, while FF FF 80 becomes a run of
                    // two FF and then a literal 80.
                    while (x + literal < width && literal < 128 && (x + literal + 1 >= width || row[x + literal] != row[x + literal + 1]))
                        ++literal;
                    packed.Add((byte)(literal - 1));
                    for (int index = 0; index < literal; ++index)
                        packed.Add(row[x + index]);
                    x += literal;
                }

                counts.Add((byte)(packed.Count >> 8));
                counts.Add((byte)packed.Count);
                rows.AddRange(packed);
            }

            counts.AddRange(rows);
            return counts.ToArray();
        }

        /// <summary>
        /// Writes each value as four bytes, most significant first.
        /// </summary>
        private static void BigEndian(List<byte> target, params int[] values)
        {
            foreach (int value in values)
                target.AddRange(new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value });
        }
    }
}
