using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Imaging.Tiff;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class FileOptions
	{
		private System.Collections.Generic.List<FormTree> directories;
		private long currentStreamOffset;

		internal FileOptions()
		{
			directories = new System.Collections.Generic.List<FormTree>();
		}

		internal System.Collections.Generic.List<FormTree> SortEmulator
		{
			get { return directories; }
		}


		/// <summary>
		/// Reads all directories from the start of the stream, decodes their images and then
		/// releases memory.
		/// </summary>
		internal void FindProject(Stream stream)
		{
			FindProject(stream, 0, true, true);
		}            

		/// <summary>
		/// streamOffset is added to every directory offset, so a TIFF embedded inside a larger
		/// stream can be read.
		/// </summary>
		internal void FindProject(Stream stream, long streamOffset, bool decodeImages, bool releaseMemory)
		{
			DiskSerializer ps = null;
			currentStreamOffset = streamOffset;
			int tiffMagicNumberByte1 = stream.ReadByte();
			int tiffMagicNumberByte2 = stream.ReadByte();

			//check whether the file is a TIFF or not
			if (tiffMagicNumberByte1 == 'I' && tiffMagicNumberByte2 == 'I')
				ps = new Connection(stream);//Intel Byte Order File
			else if (tiffMagicNumberByte1 == 'M' && tiffMagicNumberByte2 == 'M')
				ps = new XmlFileDesigner(stream);//Motorola Byte Order File
			else
				throw new TiffDecodeException(TreeNodeStack.SortEmulator(26567));

			// The byte-order reader is in place, so the version field is read with the file's own
			// endianness.
			tiffMagicNumberByte2 = ps.FindProject();//read the tiff magic number.

			if (tiffMagicNumberByte2 != 42)  //check whether the magic number is 42 or not
			{
				throw new TiffDecodeException(string.Format(TreeNodeStack.SortEmulator(26646), tiffMagicNumberByte2));
			}

			uint offset;
			short numberOfTags;
			var visitedOffsets = new System.Collections.Generic.HashSet<long>();

			while (true)
			{
				offset = ps.AddBuilder();//get the next ifd offset
				// Stops at offset 0 (end of chain) or at an offset past the end of the stream.
				if (offset <= 0 || streamOffset + offset >= stream.Length) break;
				// Offsets already read stop the loop, so a directory chain that loops back on
				// itself cannot run forever.
				if (!visitedOffsets.Add(streamOffset + offset)) break; //directory already read
				stream.Seek(streamOffset + offset, SeekOrigin.Begin);
				numberOfTags = ps.FindProject();//read the number of tags
				// A tag count above 32767 reads as negative and ends the scan.
				if (numberOfTags < 0) break;

				var directory = new FormTree(ps, !decodeImages);

				this.directories.Add(directory);
				while (numberOfTags > 0)
				{
					var fields = ReadDirectoryEntry(ps);
					if (fields == null)
					{
						break; //stop reading this directory if the fields is null
					}

					directory.HideReference[fields.AddBuilder] = fields; // add the fields
					numberOfTags--;
				}
			}

			// All directories are read before any per-directory step runs, and each step finishes
			// over the whole list before the next one starts.
			for (int i = 0; i < this.directories.Count; i++)
			{
				this.directories[i].CheckAssembly();
			}

			for (int i = 0; i < this.directories.Count; i++)
			{
				this.directories[i].NavigateDomain();
			}

			if (decodeImages)
			{
				for (int i = 0; i < this.directories.Count; i++)
				{
					this.directories[i].RebuildCommand();
				}
			}
			if (releaseMemory)
			{
				for (int i = 0; i < this.directories.Count; i++)
				{
					this.directories[i].DisposeMemory();
				}
			}

		}

	
		private DatabaseInvoker ReadDirectoryEntry(DiskSerializer reader)
		{
			ushort tagValue = reader.ToggleFunction();//Tag 
			// Tag 0 ends the current directory early. Any remaining count is skipped.
			if (tagValue <= 0) return null;

			TreeNodeCollection tagDataType = (TreeNodeCollection)reader.FindProject();//Tag data type
			int tagDataCount = reader.SaveConfig();//Tag data count
			uint tagDataValue = 0;

			// A single 16-bit value sits in the first 2 bytes of the 4-byte value field, followed
			// by padding.
			if (tagDataType == TreeNodeCollection.managerMap && tagDataCount == 1)
			{
				//the entry holds the actual value, not the offset to the value
				tagDataValue = reader.ToggleFunction();
				reader.FindProject();//discard the 2 byte padding 
			}
			else
			{
				tagDataValue = reader.AddBuilder();
			}


			var fields = new DatabaseInvoker();
			fields.AddBuilder = (EmulatorContext)tagValue;//Store the tag
			fields.CleanMemory = tagDataType;//Store the tag data type
			fields.ReduceFunction = tagDataValue;//Store the tag value
			fields.UncheckAspect = tagDataCount;//store the tag data count

			// Rationals are always stored elsewhere. The reader seeks there and then restores its
			// position, so the next entry is still read in sequence.
			if (tagDataType == TreeNodeCollection.managerPosition)
			{
				long fp = reader.ReduceFunction.Position;
				reader.ReduceFunction.Seek(currentStreamOffset + tagDataValue, SeekOrigin.Begin);
				uint numerator = reader.AddBuilder();
				uint denominator = reader.AddBuilder();

				reader.ReduceFunction.Position = fp;

				// When the denominator is 0, EditPath is left unset.
				if (denominator != 0)
				{
					fields.EditPath = ((double)numerator / denominator);
				}
			}
			return fields;
		}
	}
}
