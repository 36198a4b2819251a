using System;
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.Win 
{
	internal class OptionsFactory:ConnectionResolver
	{
		/// <summary>
		/// Builds a DER object identifier from a dotted string such as "1.2.840"; it needs at least
		/// two parts, and every part must parse as an int.
		/// </summary>
		internal OptionsFactory(string version)
		{
			uriDisposed=AssemblyEventArgs.syncObjectDisposed;

			string[] versions=version.Split(new char[]{'.'});

			List<byte> tagbytes=new List<byte>();
			// first byte contains first two
			// version numbers (40*Ma + Mi)
			tagbytes.Add((byte)(
				40* int.Parse(versions[0])
				+int.Parse(versions[1])));

			// other parts of the version, if any, are
			// encoded in next bytes. For each number
			// we create 7 bits long seq of bytes, most
			// significant is 128.
			for(int i=2;i<versions.Length;i++)
			{
				// Inserting at the same index puts later 7-bit groups in front, so the most
				// significant group comes first.
				int index=tagbytes.Count;
				int versionbit=int.Parse(versions[i]);
				byte mask=0;
				while(versionbit>127)
				{
					tagbytes.Insert(index, (byte)(mask+versionbit%128));
					// Only the last group written, the least significant one, keeps the high bit
					// clear; every group in front of it gets 128 added.
					if(mask==0) 
						mask=128;
					versionbit=versionbit/128;
				}
				// For 840 the groups are 134 (128+6) and 72, because 6*128+72 = 840.
				tagbytes.Insert(index, (byte)(mask+versionbit));
			}

			// and now tag and length
			byte[] buflen=ClearDatabase(tagbytes.Count);
			// The tag goes in front of the length bytes, which are computed from the content count
			// alone.
			tagbytes.Insert(0, (byte)uriDisposed);
			tagbytes.InsertRange(1, buflen);
			currentNode=tagbytes.ToArray();
			userDataAvailable=true;
		}

		internal override int CheckPlugin()
		{
			return currentNode.Length;
		}

	}
}
