/*
 * Maps string keys to byte arrays in a Hashtable. The indexer casts stored values to byte[], so a
 * missing key reads as null, and Keys returns the live table itself.
 */
using System.Collections;

namespace App.Rendering
{
	internal class InlineImageParameters
	{
		public InlineImageParameters()
		{
			this.entries = new Hashtable();
		}

		public Hashtable Keys
		{
			get
			{
				return this.entries;
			}
		}

		public byte[] this[string key]
		{
			get
			{
				return (byte[])this.entries[key];
			}
			set
			{
				this.entries[key] = value;
			}
		}

		private Hashtable entries;
	}
}
