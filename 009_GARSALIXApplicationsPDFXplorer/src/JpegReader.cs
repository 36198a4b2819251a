using System.IO;
using BitMiracle.LibJpeg.Classic;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Reads the header of a JPEG (DCT) stream for QueueService: size, component count, whether an
	/// Adobe (APP14) marker is present and the EXIF orientation (1 when none). Written from its
	/// callers in QueueService; the header is parsed by BitMiracle.LibJpeg.NET. The stream's
	/// position is put back after reading.
	/// </summary>
	internal partial class JpegReader
	{
		private readonly Stream stream;

		internal JpegReader(Stream stream)
		{
			this.stream = stream;
			this.SaveSymbol = 1;
		}

		internal int ExitTemplate { get; private set; }

		internal int EditMenu { get; private set; }

		internal int NavigateStub { get; private set; }

		internal bool JoinTextFile { get; private set; }

		internal int SaveSymbol { get; private set; }

		/// <summary>Reads the header; false when the data holds no valid JPEG header.</summary>
		internal bool EditPage()
		{
			long position = this.stream.Position;
			try
			{
				jpeg_decompress_struct info = new jpeg_decompress_struct(new jpeg_error_mgr());
				info.jpeg_stdio_src(this.stream);
				info.jpeg_save_markers((int)JPEG_MARKER.APP1, 0xFFFF);
				info.jpeg_save_markers((int)JPEG_MARKER.APP14, 0xFFFF);
				if (info.jpeg_read_header(true) != ReadResult.JPEG_HEADER_OK)
					return false;
				this.ExitTemplate = info.Image_width;
				this.EditMenu = info.Image_height;
				this.NavigateStub = info.Num_components;
				foreach (jpeg_marker_struct marker in info.Marker_list)
				{
					byte[] data = marker.Data;
					if (marker.Marker == (int)JPEG_MARKER.APP14 && data.Length >= 5 && System.Text.Encoding.ASCII.GetString(data, 0, 5) == "Adobe")
						this.JoinTextFile = true;
					else if (marker.Marker == (int)JPEG_MARKER.APP1 && data.Length > 14 && System.Text.Encoding.ASCII.GetString(data, 0, 4) == "Exif")
						this.ReadOrientation(data, 6);
				}
				return true;
			}
			catch (System.Exception)
			{
				return false;
			}
			finally
			{
				this.stream.Position = position;
			}
		}

		/// <summary>Finds the orientation tag (0x112) in the first image directory of a TIFF block.</summary>
		private void ReadOrientation(byte[] data, int tiff)
		{
			bool little = data[tiff] == (byte)'I';
			int directory = tiff + (int)Read(data, tiff + 4, 4, little);
			if (directory + 2 > data.Length)
				return;
			int count = (int)Read(data, directory, 2, little);
			for (int i = 0; i < count; i++)
			{
				int entry = directory + 2 + i * 12;
				if (entry + 12 > data.Length)
					return;
				if (Read(data, entry, 2, little) == 0x112)
				{
					this.SaveSymbol = (int)Read(data, entry + 8, 2, little);
					return;
				}
			}
		}

		private static uint Read(byte[] data, int offset, int length, bool little)
		{
			uint value = 0;
			for (int i = 0; i < length; i++)
				value |= (uint)data[offset + i] << (8 * (little ? i : length - 1 - i));
			return value;
		}
	}
}
