namespace GARSALIX.Applications.PDFXplorer
{
    using System;
    using System.Text;

    /// <summary>
    /// Time node of the certificate structure reader (TlvParser's primitive types, beside the
    /// ASCII string nodes DerAsciiString and BuilderType): the content is the ASCII time
    /// text (DER UTCTime, universal tag 23). Written from its caller; the other files name an enum
    /// DerUtcTime, which none of the built files use.
    /// </summary>
    internal class DerUtcTime : TreeNodeFactory
    {
        private readonly string text;

        internal DerUtcTime(byte[] data)
        {
            this.lastHandler = (FormInfo)23;
            this.text = data == null ? "" : Encoding.ASCII.GetString(data);
            byte[] content = Encoding.ASCII.GetBytes(this.text);
            byte[] lengthBytes = this.ResolvePane(content.Length);
            this.previousLock = new byte[1 + lengthBytes.Length + content.Length];
            this.previousLock[0] = (byte)this.lastHandler;
            Array.Copy(lengthBytes, 0, this.previousLock, 1, lengthBytes.Length);
            Array.Copy(content, 0, this.previousLock, 1 + lengthBytes.Length, content.Length);
        }

        internal override int DeleteDomain()
        {
            return this.previousLock.Length;
        }

        public override string ToString()
        {
            return this.text;
        }
    }
}
