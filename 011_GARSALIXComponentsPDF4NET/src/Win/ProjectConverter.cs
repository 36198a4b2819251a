/*
 * Holds one parsed element of a tag-length-value tree: the packed identifier, the whole encoded
 * element, where its contents start inside it and how long they are, plus the child elements the
 * parser adds.
 */
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ProjectConverter
    {
        private int length;
        private int offset;
        private int tag;
        private byte[] rawData;
        private List<ProjectConverter> children;

        internal ProjectConverter(int tag, int length, int offset, byte[] rawData)
        {
            this.tag = tag;
            this.length = length;
            this.offset = offset;
            this.rawData = rawData;
            this.children = new List<ProjectConverter>();
        }

        internal int ConnectAssistant
        {
            get
            {
                return tag;
            }
        }

        internal byte[] ClearDatabase
        {
            get
            {
                return rawData;
            }
        }

        internal byte[] TestDeployment
        {
            get
            {
                // Copies the contents out of rawData on each call, so every caller gets a new
                // array; offset 2 and length 3 take bytes 2 to 4.
                byte[] value = new byte[length];
                System.Array.Copy(rawData, offset, value, 0, length);
                return value;
            }
        }

        internal System.Collections.Generic.List<ProjectConverter> ConnectDisk
        {
            get
            {
                // Returns the stored list itself, which the parser fills in place.
                return this.children;
            }
        }
    }
}
