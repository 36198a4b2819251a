/*
 * Records one parsed element: its tag, the whole source buffer, the offset and length of its value
 * within that buffer, and a list of child elements that starts empty.
 */
using System;
namespace GARSALIX.Components.PDF4NET.Win 
{
	
	internal class PartitionInvoker 
	{
		private int length;
		private int valueIndex;
		private int tag;
		private byte[] data;

		private System.Collections.Generic.List<PartitionInvoker> children;

		internal PartitionInvoker(int tag, int length, int valueIndex, byte [] data)
		{
			this.tag = tag;
			this.length = length;
			this.valueIndex = valueIndex;
			this.data = data;
			children = new System.Collections.Generic.List<PartitionInvoker>();
		}
		
		internal int SortWindow
		{
			get { return tag; }
		}
		
		internal byte[] ExtractLine
		{
			get { return data; }
		}

		internal byte[] DisposeRegistry
		{
			get 
			{ 
				// Returns a fresh copy of the value bytes on each call; for example, valueIndex 2
				// and length 3 copy data[2] through data[4].
				byte[] val = new byte[length];
				Array.Copy(data, valueIndex, val, 0, length);
				return val; 
			}
		}

		internal System.Collections.Generic.List<PartitionInvoker> FreePackage
		{
			get { return children; }
		}
	}
}
