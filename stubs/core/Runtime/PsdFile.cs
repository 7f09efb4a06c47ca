// Stand-in for the native core library (core.dll): the reader of Photoshop (PSD) files behind
// LayeredImage.Load and LayeredGeometry.Import: the document size, the layer records (names,
// bounds, opacity, visibility) and the layers' pixels.
namespace Engine.CoreStandIn
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.IO.Compression;
	using System.Text;

	/// <summary>
	/// A PSD file (version 1) read from its bytes. Layers come in the file's order, bottom first.
	/// Pixels are read for RGB and grayscale documents of 8 or 16 bits per channel, with raw,
	/// RLE (PackBits) or zip channels; other layers keep their bounds without pixels.
	/// </summary>
	internal sealed class PsdFile
	{
		private readonly byte[] data_;
		private int position_;
		private int channels_, depth_, mode_;

		internal int Width;
		internal int Height;
		internal readonly List<PsdLayer> Layers = new List<PsdLayer>();

		/// <summary>
		/// The merged image as ARGB values, or null when not read.
		/// </summary>
		internal int[] Composite;

		private PsdFile(byte[] data)
		{
			data_ = data;
		}

		/// <summary>
		/// A document of a size without layers, to which layers are added.
		/// </summary>
		internal static PsdFile Blank(int width, int height)
		{
			return new PsdFile(null) { Width = width, Height = height };
		}

		internal static bool IsPsd(byte[] data)
		{
			return data.Length >= 4 && data[0] == (byte)'8' && data[1] == (byte)'B' && data[2] == (byte)'P' && data[3] == (byte)'S';
		}

		/// <summary>
		/// Reads a PSD file; with pixels false only the sizes and layer records. A damaged file
		/// raises InvalidDataException.
		/// </summary>
		internal static PsdFile Read(byte[] data, bool pixels)
		{
			PsdFile result = new PsdFile(data);
			try
			{
				result.ReadFile(pixels);
			}
			catch(IndexOutOfRangeException exception)
			{
				throw new InvalidDataException("The Photoshop file is truncated.", exception);
			}
			catch(ArgumentException exception)
			{
				throw new InvalidDataException("The Photoshop file is damaged.", exception);
			}

			return result;
		}

		private void ReadFile(bool pixels)
		{
			if(!IsPsd(data_) || ReadUInt16At(4) != 1)
				throw new InvalidDataException("Not a Photoshop file of version 1.");

			position_ = 12;
			channels_ = ReadUInt16();
			Height = ReadInt32();
			Width = ReadInt32();
			depth_ = ReadUInt16();
			mode_ = ReadUInt16();

			Skip();
			Skip();

			int layerAndMaskLength = ReadInt32();
			int imageData = position_ + layerAndMaskLength;
			if(layerAndMaskLength > 0)
			{
				int layerInfoLength = ReadInt32();
				if(layerInfoLength > 0)
					ReadLayers(pixels);
			}

			position_ = imageData;
			if(pixels && position_ + 2 <= data_.Length)
				Composite = ReadComposite();
		}

		private void ReadLayers(bool pixels)
		{
			int count = System.Math.Abs((int)(short)ReadUInt16());
			List<KeyValuePair<int, int>[]> channels = new List<KeyValuePair<int, int>[]>();
			List<bool> dividers = new List<bool>();

			for(int index = 0; index < count; ++index)
			{
				PsdLayer layer = new PsdLayer();
				layer.Top = ReadInt32();
				layer.Left = ReadInt32();
				layer.Bottom = ReadInt32();
				layer.Right = ReadInt32();

				KeyValuePair<int, int>[] layerChannels = new KeyValuePair<int, int>[ReadUInt16()];
				for(int channel = 0; channel < layerChannels.Length; ++channel)
					layerChannels[channel] = new KeyValuePair<int, int>((short)ReadUInt16(), ReadInt32());

				position_ += 8;
				layer.Opacity = data_[position_];
				layer.Visible = (data_[position_ + 2] & 2) == 0;
				position_ += 4;

				int extraEnd = ReadInt32();
				extraEnd += position_;
				Skip();
				Skip();

				int nameLength = data_[position_];
				layer.Name = Encoding.GetEncoding(28591).GetString(data_, position_ + 1, nameLength);
				position_ += (nameLength + 4) / 4 * 4;

				bool divider = false;
				while(position_ + 12 <= extraEnd)
				{
					string key = Encoding.ASCII.GetString(data_, position_ + 4, 4);
					position_ += 8;
					int length = ReadInt32();
					int next = position_ + length;
					if(key == "luni")
						layer.Name = Encoding.BigEndianUnicode.GetString(data_, position_ + 4, ReadInt32At(position_) * 2);
					else if(key == "lsct" || key == "lsdk")
						divider = ReadInt32At(position_) == 3;

					position_ = next;
				}

				position_ = extraEnd;
				Layers.Add(layer);
				channels.Add(layerChannels);
				dividers.Add(divider);
			}

			for(int index = 0; index < count; ++index)
			{
				PsdLayer layer = Layers[index];
				if(pixels)
					layer.Argb = ReadLayerPixels(layer, channels[index]);
				else
					foreach(KeyValuePair<int, int> channel in channels[index])
						position_ += channel.Value;
			}

			for(int index = count - 1; index >= 0; --index)
				if(dividers[index])
					Layers.RemoveAt(index);
		}

		/// <summary>
		/// The pixels of a layer from its channels (-1 transparency, 0 red or grey, 1 green, 2
		/// blue; masks are skipped).
		/// </summary>
		private int[] ReadLayerPixels(PsdLayer layer, KeyValuePair<int, int>[] channels)
		{
			int width = layer.Width, height = layer.Height;
			byte[][] planes = new byte[4][];
			foreach(KeyValuePair<int, int> channel in channels)
			{
				int end = position_ + channel.Value;
				int plane = channel.Key == -1 ? 3 : channel.Key;
				if(plane >= 0 && plane <= 3 && channel.Value >= 2)
				{
					int compression = ReadUInt16();
					planes[plane] = DecodeChannel(compression, width, height, end, 1)[0];
				}

				position_ = end;
			}

			return Combine(planes, width, height);
		}

		/// <summary>
		/// The merged image: all channels one after the other, compressed together.
		/// </summary>
		private int[] ReadComposite()
		{
			int compression = ReadUInt16();
			byte[][] all = DecodeChannel(compression, Width, Height, data_.Length, channels_);
			byte[][] planes = new byte[4][];
			for(int index = 0; index < System.Math.Min(4, all.Length); ++index)
				planes[index] = all[index];

			if(mode_ == 1 && planes[1] != null)
			{
				planes[3] = planes[1];
				planes[1] = null;
			}

			return Combine(planes, Width, Height);
		}

		/// <summary>
		/// Planes of 8-bit values of one or more channels, or null planes for a form not known.
		/// </summary>
		private byte[][] DecodeChannel(int compression, int width, int height, int end, int count)
		{
			byte[][] result = new byte[count][];
			int bytes = depth_ == 16 ? 2 : 1;
			if((depth_ != 8 && depth_ != 16) || (mode_ != 1 && mode_ != 3) || width == 0 || height == 0)
				return result;

			int rowBytes = width * bytes;
			byte[] raw;
			if(compression == 0)
			{
				raw = new byte[rowBytes * height * count];
				Array.Copy(data_, position_, raw, 0, System.Math.Min(raw.Length, end - position_));
			}
			else if(compression == 1)
			{
				raw = new byte[rowBytes * height * count];
				int counts = position_;
				int source = position_ + 2 * height * count;
				for(int row = 0; row < height * count; ++row)
				{
					int length = ReadUInt16At(counts + 2 * row);
					UnpackBits(source, length, raw, row * rowBytes, rowBytes);
					source += length;
				}
			}
			else if(compression == 2 || compression == 3)
			{
				raw = new byte[rowBytes * height * count];
				using(DeflateStream inflater = new DeflateStream(new MemoryStream(data_, position_ + 2, end - position_ - 2), CompressionMode.Decompress))
				{
					int read, total = 0;
					while(total < raw.Length && (read = inflater.Read(raw, total, raw.Length - total)) > 0)
						total += read;
				}

				if(compression == 3)
					for(int row = 0; row < height * count; ++row)
						for(int index = bytes; index < rowBytes; ++index)
							raw[row * rowBytes + index] += raw[row * rowBytes + index - bytes];
			}
			else
				return result;

			for(int channel = 0; channel < count; ++channel)
			{
				byte[] plane = new byte[width * height];
				for(int index = 0; index < plane.Length; ++index)
					plane[index] = raw[(channel * width * height + index) * bytes];
				result[channel] = plane;
			}

			return result;
		}

		/// <summary>
		/// PackBits: a header n of 0 to 127 copies n + 1 bytes, -1 to -127 repeats the next byte
		/// 1 - n times, -128 is skipped.
		/// </summary>
		private void UnpackBits(int source, int length, byte[] target, int offset, int count)
		{
			int end = source + length, written = 0;
			while(source < end && written < count)
			{
				int header = (sbyte)data_[source++];
				if(header >= 0)
				{
					for(int index = 0; index <= header && written < count; ++index)
						target[offset + written++] = data_[source + index];
					source += header + 1;
				}
				else if(header != -128)
				{
					byte value = data_[source++];
					for(int index = 0; index < 1 - header && written < count; ++index)
						target[offset + written++] = value;
				}
			}
		}

		/// <summary>
		/// ARGB values from red (or grey), green, blue and transparency planes; missing colour
		/// planes give transparent pixels, a missing transparency plane opaque ones.
		/// </summary>
		private int[] Combine(byte[][] planes, int width, int height)
		{
			int[] result = new int[width * height];
			bool gray = mode_ == 1;
			if(planes[0] == null || (!gray && (planes[1] == null || planes[2] == null)))
				return result;

			for(int index = 0; index < result.Length; ++index)
			{
				int r = planes[0][index];
				int g = gray ? r : planes[1][index];
				int b = gray ? r : planes[2][index];
				int a = planes[3] == null ? 255 : planes[3][index];
				result[index] = Pixels.Argb(a, r, g, b);
			}

			return result;
		}

		/// <summary>
		/// Skips a block that starts with its length.
		/// </summary>
		private void Skip()
		{
			int length = ReadInt32();
			position_ += length;
		}

		private int ReadUInt16()
		{
			int result = ReadUInt16At(position_);
			position_ += 2;
			return result;
		}

		private int ReadInt32()
		{
			int result = ReadInt32At(position_);
			position_ += 4;
			return result;
		}

		private int ReadUInt16At(int offset)
		{
			return data_[offset] << 8 | data_[offset + 1];
		}

		private int ReadInt32At(int offset)
		{
			return data_[offset] << 24 | data_[offset + 1] << 16 | data_[offset + 2] << 8 | data_[offset + 3];
		}
	}
}
