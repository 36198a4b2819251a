/*
 * An encoding that converts nothing. Mappings are dropped, GetCode returns -1, the array and
 * string conversions return null, and the buffer form of Encode writes nothing and returns 0.
 * CanEncode is not overridden, so it keeps the base answer of true for every string.
 */
namespace GARSALIX.Components.PDF4NET.NetStandard
{
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using GARSALIX.Components.PDF4NET.Core.Encodings;

    /// <summary>
    /// 不做任何编码
    /// </summary>
    internal class NullEncoding : Core.Encodings.PDFEncoding
    {
        /// <summary> 未指定字体编码时的编码实例
        /// </summary>
        public NullEncoding():base()
        {
        }

        internal override void AddMapping(int activeManager, string parentSyncObject)
        {
        }

        internal override int GetCode(char activeManager)
        {
            return -1;
        }

        internal override char[] GetUnicode(int activeManager)
        {
            return null;
        }

        internal override byte[] Encode(string activeManager)
        {
            return null;
        }

        internal override int Encode(string activeManager, byte[] parentSyncObject)
        {
            return 0;
        }

        internal override string Decode(byte[] activeManager, int parentSyncObject, int currentHandler)
        {
            return null;
        }
    }
}
