using System.IO;
using System.Text;

namespace PelviRio
{
    /// <summary>
    /// StringWriter that reports UTF-8, so XML written through it declares utf-8 instead of utf-16.
    /// </summary>
    internal class Utf8StringWriter : StringWriter
    {
        public override Encoding Encoding { get { return Encoding.UTF8; } }
    }
}
