/*
 * Turns PDF encoding descriptions into PDFEncoding objects that translate between character codes
 * and Unicode. A CMap file or stream yields a table that gets its name from the first line and its
 * mappings from four-byte records through AddMapping. A PDF name picks a built-in encoding. An
 * encoding dictionary picks a base encoding by name and then lays its Differences array over it.
 * The base class supplies inert defaults for the conversion methods, which concrete encodings
 * override, and DisposeVector tests a string against the default code-page encoding.
 */
namespace GARSALIX.Components.PDF4NET.Core.Encodings
{
    using System;
    using System.Collections.ObjectModel;
    using System.IO;

    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;

    /// <summary> PDF文本编码(CMap)
    /// </summary>
    public class PDFEncoding
    {
        /// <summary>CMap name.</summary> 
        private String filterMap;

        /// <summary> 构造函数
        /// </summary>
        public PDFEncoding():base()
        {
        }

        /// <summary> 以文件路径创建编码对象
        /// </summary>
        /// <param name="path">编码文件路径.
        /// </param>
        public static PDFEncoding CreateEncoding(String path)
        {
            // The file is opened read-only with read sharing. The using block closes it once the
            // stream overload returns, including when that overload throws.
            using (FileStream fs = new FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read, FileShare.Read))
                    return CreateEncoding(fs);
        }


        /// <summary> 以字节流创建编码对象
        /// </summary>
        /// <param name="stream">编码文件流.
        /// </param>
        public static PDFEncoding CreateEncoding(Stream stream)
        {
            // The concrete CMap table type receives every record; its name and mappings are set
            // below.
            PDFEncoding cMap = new GARSALIX.Components.PDF4NET.NetStandard.PackageTable();
            // The 32-byte buffer holds the name line and is then reused for each four-byte record.
            byte[] buffer = new byte[32];
            int c = 0, n = 0;

            // 编码名
            while ((n = stream.ReadByte()) != '\n') // read line-end
                buffer[c++] = (byte)n;
            // Only the first c - 1 bytes are decoded, dropping the last byte before the newline;
            // with a \r\n line end that byte is the carriage return.
            cMap.RegisterMethod = GARSALIX.Components.PDF4NET.NetStandard.CodePageEncoding.Shared.Decode(buffer, 0, c - 1);

            int srcCode = 0;
            int uniCode = 0;
            // Each record is two big-endian 16-bit values: a source code and the Unicode value it
            // maps to. For bytes 01 02 30 42, srcCode = 1*256+2 = 258 and uniCode = 0x30*256+0x42
            // = 0x3042. A trailing group of fewer than four bytes ends the loop and adds nothing.
            while (stream.Read(buffer, 0, 4) == 4)
            {
                srcCode = buffer[0] * 256 + buffer[1];
                uniCode = buffer[2] * 256 + buffer[3];
                cMap.AddMapping(srcCode, ((char)uniCode).ToString());
            }
            return cMap;
        }

        /// <summary> 以编码名返回编码映射对象组
        /// </summary>
        /// <param name="activeManager">编码名.
        /// </param>
        internal static PDFEncoding RemoveCondition(String activeManager)
        {
            // Unknown names and /WinAnsiEncoding keep this default code-page encoding; each call
            // builds a new object.
            PDFEncoding encoding = new GARSALIX.Components.PDF4NET.NetStandard.CodePageEncoding();
            switch (activeManager)
            {
                case "/WinAnsiEncoding":
                    break;

                case "/MacRomanEncoding":
                    encoding = new GARSALIX.Components.PDF4NET.NetStandard.MacRomanEncoding();
                    break;

                // These Identity, UCS-2 and UTF-16 names ending in -H share one two-byte encoding;
                // any name not listed here falls to the default.
                case "/Identity-H":
                case "/UniJIS-UCS2-H":
                case "/UniJIS-UTF16-H":
                case "/UniKS-UCS2-H":
                case "/UniKS-UTF16-H":
                case "/UniCNS-UCS2-H":
                case "/UniCNS-UTF16-H":
                case "/UniGB-UCS2-H":
                case "/UniGB-UTF16-H":
                    encoding = new GARSALIX.Components.PDF4NET.NetStandard.TwoByteEncoding();
                    break;
            }
            return encoding;
        }

        /// <summary>创建编码映射表对象</summary>
        /// <param name="activeManager">编码字典对象</param>
        internal static PDFEncoding SplitSymbol(GARSALIX.Components.PDF4NET.Core.Cos.PDFCosObject activeManager)
        {
            // The result depends on the kind of object. A name selects a built-in encoding, and a
            // dictionary selects a base encoding and applies its Differences. Any other object, or
            // null, leaves the default code-page encoding.
            PDFEncoding encoding = new GARSALIX.Components.PDF4NET.NetStandard.CodePageEncoding();
            PDFCosName name = activeManager as PDFCosName;

            if (name != null)
            {
                encoding = RemoveCondition(name.Value);
            }
            else
            {
                PDFCosDictionary dictionary = activeManager as PDFCosDictionary;
                if (dictionary != null)
                {
                    // A missing or non-name BaseEncoding leaves the default code-page encoding as
                    // the base that the differences are applied to.
                    name = dictionary[PDFNames.BaseEncoding] as PDFCosName;
                    if (name != null)
                    {
                        encoding = RemoveCondition(name.Value);
                    }

                    PDFCosArray array = dictionary[PDFNames.Differences] as PDFCosArray;
                    if (array != null)
                    {
                        // Each number resets the running code, and each following name takes that
                        // code; the code then advances by one after each name.
                        int code = 0;
                        // For [32 /space /exclam 65 /A] the loop maps 32 to space, 33 to exclam
                        // and 65 to A; elements that are neither numbers nor names are skipped
                        // without changing code.
                        for (int c = 0; c < array.Length; c++)
                        {
                            PDFCosNumber number = array[c] as PDFCosNumber;
                            if (number != null)
                            {
                                // A fractional number is truncated by the int cast.
                                code = (int)number.Value;
                            }

                            name = array[c] as PDFCosName;
                            if (name != null)
                            {
                                // Name values carry their leading slash, so a bare / has no glyph
                                // name; it adds no mapping but still uses up a code.
                                if (name.Value.Length > 1)
                                {
                                    // The glyph name without its slash is looked up in the Adobe
                                    // glyph list, and the value is cast to a single UTF-16 char.
                                    char ch = (char)PDFAdobeGlyphList.LookupGlyphCode(name.Value.Substring(1));
                                    encoding.AddMapping(code, ch.ToString());
                                }
                                code++;
                            }
                        }
                    }
                }
            }
            return encoding;
        }

        /// <summary>
        /// 编码名
        /// </summary>
        internal String RegisterMethod
        {
            set
            {
                // Set by CreateEncoding from the first line of a CMap stream.
                filterMap = value;
            }

            get
            {
                return filterMap;
            }
        }

        /// <summary> 添加unicode映射
        /// </summary>
        /// <param name="activeManager">原始字符码.
        /// </param>
        /// <param name="parentSyncObject">映射到的unicode.
        /// </param>
        internal virtual void AddMapping(int activeManager, String parentSyncObject)
        {
        }

        /// <summary> 将unicode转换成字符码
        /// <strong>该方法被派生类重写，这个实现不起任何作用!</strong>
        /// </summary>
        /// <param name="activeManager">unicode.
        /// </param>
        internal virtual int GetCode(char activeManager)
        {
            // -1 is the value DisposeVector treats as no code for a character.
            return -1;
        }

        /// <summary> 将字符码转换成unicode字符数组
        /// <strong>该方法被派生类重写，这个实现不起任何作用!</strong>
        /// </summary>
        /// <param name="activeManager">字符码.
        /// </param>
        internal virtual char[] GetUnicode(int activeManager)
        {
            return null;
        }

        /// <summary> 把utf16编码的字符串繁编成原始字符串
        /// <strong>该方法被派生类重写，这个实现不起任何作用!</strong>
        /// </summary>
        /// <param name="activeManager">要繁编的字符码.
        /// </param>
        internal virtual byte[] Encode(String activeManager)
        {
            return null;
        }

        /// <summary> 把utf16编码的字符串繁编成原始字符码
        /// <strong>该方法被派生类重写，这个实现不起任何作用!</strong>
        /// </summary>
        /// <param name="activeManager">要繁编的字符码.
        /// </param>
        /// <param name="parentSyncObject">输入:要繁编的字符
        /// 
        /// 输出:繁编成的原始字符码
        /// 
        /// </param>
        /// <returns>返回显编码后的字符长度.
        /// </returns>
        internal virtual int Encode(String activeManager, byte[] parentSyncObject)
        {
            return 0;
        }

        /// <summary> 把原始字符串解编码成unicode字符串
        /// </summary>
        /// <returns> 转换后的unicode字符串.
        /// 参数str为null则返回null
        /// 
        /// </returns>
        internal String Decode(byte[] activeManager)
        {
            if (activeManager == null)
                return null;
            // Decodes the whole array from offset 0; an empty array reaches the overload with
            // length 0.
            return Decode(activeManager, 0, activeManager.Length);
        }

        /// <summary> 把原始字符串解编码成对应编码的unicode字符串.
        /// </summary>
        /// <param name="activeManager">原始字符码缓冲区
        /// 
        /// </param>
        /// <param name="parentSyncObject">字符起始位置
        /// 
        /// </param>
        /// <param name="currentHandler">解编码长度.
        /// 
        /// </param>
        internal virtual String Decode(byte[] activeManager, int parentSyncObject, int currentHandler)
        {
            return null;
        }

        /// <summary> 检查编码是否支持此字符.
        /// </summary>
        /// <param name="activeManager">字符串.
        /// </param>
        internal virtual bool CanEncode(String activeManager)
        {
            // Defaults to true, so an encoding that does not override this accepts every string.
            return true;
        }

        /// <summary> 检查字符串是否含有默认编码无法表示的字符
        /// </summary>
        /// <param name="activeManager">要检查的字符串
        /// </param>
        internal static bool DisposeVector(String activeManager)
        {
            if (activeManager == null)
                return false;

            // A new default code-page encoding is used on each call, so the test is against that
            // encoding and not against any font's own encoding.
            PDFEncoding encoding = new GARSALIX.Components.PDF4NET.NetStandard.CodePageEncoding();
            for (int i = 0; i < activeManager.Length; ++i)
            {
                // The first character without a code ends the scan with true; an empty string
                // gives false.
                if (encoding.GetCode(activeManager[i]) == - 1)
                {
                    return true;
                }
            }
            return false;
        }
    }
    /// <summary>
    /// PDF编码集合
    /// </summary>
    public class PDFEncodingCollection : Collection<PDFEncoding>
    {
        /// <summary>
        /// The internal constructor lets only code in this assembly create collections; other code
        /// can still use the Collection&lt;T&gt; members on instances it is given.
        /// </summary>
        internal PDFEncodingCollection()
        {
        }
    }
}
