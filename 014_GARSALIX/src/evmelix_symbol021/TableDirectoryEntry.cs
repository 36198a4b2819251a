/*
 * Stores one table-directory record; TagName turns the big-endian Tag back into four characters,
 * the reverse of TagToUInt32, so 0x68656164 yields "head".
 */
namespace evmelix_symbol021{
	internal class TableDirectoryEntry
	{
		// Fields
		public uint Tag;
		public uint CheckSum;
		public uint Offset;
		public uint Length;

		// Properties
        public string TagName
        {
            get
            {
                return string.Format("{0}{1}{2}{3}", new object[] { (char)((this.Tag >> 0x18) & 0xff), (char)((this.Tag >> 0x10) & 0xff), (char)((this.Tag >> 8) & 0xff), (char)(this.Tag & 0xff) });
            }
        }
    }
}
