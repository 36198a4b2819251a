/*
 * Base class for fonts in the PDF engine. It wraps a font dictionary and holds the size and style
 * flags used to measure and draw text. MeasureString sums per-character widths from the abstract
 * GetCharWidth and scales them by Size, and GetFittedTextLength uses it to find how much of a
 * string fits a width, breaking at spaces and carriage returns. CreateFont picks a concrete
 * subclass from the /Subtype of an existing font dictionary, while DetectScript and ResolveFont
 * choose a font able to show a given string, substituting system fonts and caching them by name in
 * a dictionary. The underlying object must be attached with SetCosObject before the name-reading
 * members are used.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;

using GARSALIX.Components.EvmeLix;
using GARSALIX.Components.EvmeLix.Graphics;
using GARSALIX.Components.PDFEngine;
using GARSALIX.Components.PDFEngine.PDFObjects;


namespace GARSALIX.Components.EvmeLix.Graphics.Fonts
{
    /// <summary>
    /// 字体基类
    /// </summary>
    public abstract class PDFFontBase
    {
        /// <summary>
        /// Each instance gets a random six-letter subset tag. The seed mixes the tick count with a
        /// weighted sum of the GUID's 16 bytes, so fonts created within the same tick still tend to
        /// get different seeds.
        /// </summary>
        internal PDFFontBase()
        {
            // 用GUID和系统时间生成随机种子
            byte[] buffer = Guid.NewGuid().ToByteArray();
            int totalLength = 0;
            for (int i = 0; i < buffer.Length; i++)
            {
                // Byte i is weighted by 2 to the power 15 - i, from 32768 for the first byte down
                // to 1 for the last.
                totalLength += buffer[i] * (1 << (15 - i));
            }
            Random rand = new Random(System.Environment.TickCount + totalLength);

            int charCode = 0;
            // Next(26) + 65 gives a character code from 'A' to 'Z'; six such draws make the tag.
            charCode = rand.Next(26) + 65;
            char char1 = (char)charCode;
            charCode = rand.Next(26) + 65;
            char char2 = (char)charCode;
            charCode = rand.Next(26) + 65;
            char char3 = (char)charCode;
            charCode = rand.Next(26) + 65;
            char char4 = (char)charCode;
            charCode = rand.Next(26) + 65;
            char char5 = (char)charCode;
            charCode = rand.Next(26) + 65;
            char char6 = (char)charCode;

            // Invariant culture keeps the tag free of culture-specific formatting.
            this.label = string.Format(System.Globalization.CultureInfo.InvariantCulture, "/{0}{1}{2}{3}{4}{5}+", char1, char2, char3, char4, char5, char6);
        }

        #region 私有域和方法
        // 字体标签，为PDF标准格式，相当于NAME
        // 形如：/NDKLAS+
        protected string label;

        // PDF内部使用的PDF对象
        private PDFCosObject cosObject;

        private double size;

        private bool bold;

        private bool italic;

        private bool underline;

        private bool strikethrough;

        private bool overline;

        internal PDFCosObject GetCosObject()
        {
            return this.cosObject;
        }

        /// <summary>
        /// Until this is called, cosObject is null, and GetResourceName, FontName and
        /// GetBaseFontName all read through it.
        /// </summary>
        internal void SetCosObject(PDFCosObject cosObject)
        {
            this.cosObject = cosObject;
        }
        
        /// <summary>
        /// Returns the /ResName entry, or an empty string when it is absent.
        /// </summary>
        internal string GetResourceName()
        {
            return this.cosObject.Dictionary.GetText("/ResName", "");
        }

        internal string FontName
        {
            get
            {
                string name = this.GetBaseFontName();
                // 去掉可能有的前缀和+号，形式为AHG+，前缀字符必须大写
                // PDF规范：3.2.3 Font Subsets
                int pos = name.IndexOf("+");
                // Everything up to and including the first "+" is removed and the slash restored,
                // so "/ABCDEF+MyFont" becomes "/MyFont". A name without "+" comes back unchanged,
                // and an absent /BaseFont gives an empty string.
                if (pos >= 0)
                {
                    name = "/" + name.Substring(pos + 1);
                }

                return name;
            }
        }

        // 返回PostScript名
        // PDF规范：5.5.2 Specifying Fonts
        internal string GetBaseFontName()
        {
            return this.cosObject.Dictionary.GetText("/BaseFont", "");
        }

        // 获得字体的规定高度
        internal abstract double GetAscent();

        internal abstract bool HasUnicodeMap();

        internal abstract byte[] EncodeText(string text);

        /// <summary>
        /// Makes text usable inside a PDF literal string by escaping backslash, parentheses and
        /// control characters.
        /// </summary>
        internal virtual string EscapeString(string text)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(text);
            // Backslashes must be doubled first; if this ran later, the backslashes added by the
            // other replacements would be doubled too.
            sb.Replace(@"\", @"\\");
            sb.Replace("\n", @"\n");
            sb.Replace("\r", @"\r");
            sb.Replace("\t", @"\t");
            sb.Replace("\b", @"\b");
            sb.Replace("\f", @"\f");
            sb.Replace("(", @"\(");
            sb.Replace(")", @"\)");

            return sb.ToString();
        }

        internal virtual void RegisterText(string text)
        {
        }

        #endregion

        /// <summary>
        /// 返回在指定宽度内能绘制的字符数，超过宽度时截断
        /// </summary>
        /// <param name="text"></param>
        /// <param name="width">宽度</param>
        /// <returns></returns>
        protected internal virtual int GetFittedTextLength(string text, double width)
        {
            // Splits the text into tokens, each either a run of visible characters or a single
            // space or carriage return, and adds them while the accumulated measured width allows.
            // A space never stops the scan. A word that would overflow stops the count unless it
            // is the first word on the line, in which case it is cut character by character.
            // Example with every character measuring 3 and width 10: "ab cd" takes "ab" (6) and
            // the space (9), then "cd" would reach 15, so the result is 3.
            int pos;
            int charCount = 0;
            int count = 0;
            int initSpaceCount = 0;

            double length = 0;
            double l;
            string part;

            // 空格
            char[] trimChar = new char[] { ' ' };

            // 分隔符：空格和回车
            char[] chars = new char[] { ' ', '\r' };

            bool isVisible = false;
            bool isLineBegin = true;

            // Leading spaces count toward the result but are never measured, so they cannot cause
            // a break.
            string rest = text.TrimStart(trimChar);
            initSpaceCount = text.Length - rest.Length;

            while (true)
            {
                // A pos of 0 means the next token is one separator; otherwise the token is the
                // word up to the separator, or the whole remainder if there is none.
                pos = rest.IndexOfAny(chars);
                if (pos < 0)
                {
                    // 剩余部分全部是可见字符
                    part = rest;
                    count = part.Length;
                    rest = "";
                    isVisible = true;
                }
                else
                {
                    if (pos == 0)
                    {
                        // 遇到空格或回车
                        count = 1;
                        isVisible = false;
                    }
                    else
                    {
                        // 遇到可见字符
                        count = pos;
                        isVisible = true;
                    }

                    // 取出要使用的字符
                    part = rest.Substring(0, count);
                    rest = rest.Substring(count);
                }

                l = this.MeasureString(part);

                // Only a visible word after the first one can stop the scan here, and that word is
                // then left out entirely.
                if (isVisible && (length + l) > width && isLineBegin == false)
                {
                    // 当前单词放不下
                    break;
                }

                // 累加长度和字符数
                length += l;
                charCount += count;

                if (isVisible && isLineBegin)
                {
                    isLineBegin = false;

                    // 第一个单词超出宽度时按字符截断
                    if (!(l <= width))
                    {
                        double single1 = 0;
                        double single2 = 0;
                        charCount = 0;

                        for (; charCount < part.Length; charCount++)
                        {
                            single2 = this.MeasureString(part.Substring(charCount, 1));

                            if ((single1 + single2) > width)
                            {
                                break;
                            }

                            single1 += single2;
                        }
                        break;
                    }
                }

                // 遇到回车时结束
                if (part != "" && part[0] == '\r')
                {
                    // A carriage return is included in the count and ends the line.
                    break;
                }

                if (rest == "")
                {
                    break;
                }
            }

            // Adds back the leading spaces trimmed at the start.
            return charCount + initSpaceCount;
        }

        // 字号
        public double Size
        {
            get
            {
                return this.size;
            }
            set
            {
                this.size = value;
            }
        }

        // 粗体
        public virtual bool Bold
        {
            get
            {
                return this.bold;
            }
            set
            {
                this.bold = value;
            }
        }

        // 斜体
        public virtual bool Italic
        {
            get
            {
                return this.italic;
            }
            set
            {
                this.italic = value;
            }
        }

        // 下划线
        public bool Underline
        {
            get
            {
                return this.underline;
            }
            set
            {
                this.underline = value;
            }
        }

        // 删除线
        public bool Strikethrough
        {
            get
            {
                return this.strikethrough;
            }
            set
            {
                this.strikethrough = value;
            }
        }

        // 上划线
        public bool Overline
        {
            get
            {
                return this.overline;
            }
            set
            {
                this.overline = value;
            }
        }

        // 测量字串的长度
        public virtual double MeasureString(string text)
        {
            // Widths from GetCharWidth are in thousandths of the font size, so the sum is
            // multiplied by Size / 1000; widths 600 and 700 at Size 10 give a length of 13. Null
            // text measures 0 apart from the bold-italic term.
            double length = 0;

            if (text != null)
            {
                for (int i = 0; i < text.Length; i++)
                {
                    length += this.GetCharWidth(text[i]);
                }
            }
            
            // 按照PDF Reference计算
            double bold = 0;
            // When Bold and Italic are both set, a fixed extra of Size / 10 * 0.39 is added once
            // per string: 0.39 at Size 10, so the example above measures 13.39.
            if (this.Bold && this.Italic)
            {
                bold = this.Size / 10 * 0.39;
            }

            length = length * this.Size / 1000 + bold;

            return length;
        }

        // 获取字符的相对宽度
        public abstract double GetCharWidth(char charCode);

        /// <summary>
        /// The base always answers false.
        /// </summary>
        internal virtual bool CanDisplay(string text)
        {
            return false;
        }

        // 创建字体，不进行字库嵌入操作
        internal static PDFFontBase CreateFont(PDFCosObject cosObject)
        {
            // Maps the dictionary's /Subtype to a wrapper class. An unknown subtype, or a /Type0
            // font without /DescendantFonts, yields null.
            PDFFontBase pdfFont = null;

            string fontType = cosObject.Dictionary.GetText("/Subtype", "");
            PDFCosObject fontDescriptor;

            // A /Type1 font with no /FontDescriptor is wrapped as a standard PDFFont; one that has
            // a descriptor becomes a PostScriptFont.
            if (fontType == "/Type1")
            {
                fontDescriptor = cosObject.Dictionary.GetCosObject("/FontDescriptor", null);

                if (fontDescriptor == null)
                {
                    // 标准字体
                    // 字体定义中不包含FontDescriptor项目
                    pdfFont = new PDFFont(cosObject);
                }
                else
                {
                    // PostScript字体
                    pdfFont = new PostScriptFont(cosObject);
                }
            }
            else if (fontType == "/TrueType")
            {
                // TrueType字体
                pdfFont = new TrueTypeFont(cosObject, false);
            }
            else if (fontType == "/Type0")
            {
                // 组合字体，一定包含DescendantFonts项目
                PDFArray array = cosObject.Dictionary.GetArray("/DescendantFonts", null);
                if (array != null)
                {
                    // 组合字的第一种子字体最重要
                    PDFDictionary df0 = array.GetDictionary(0);

                    // For composite fonts only the first descendant's subtype decides:
                    // /CIDFontType2 gives a TrueTypeFont built in composite mode, and anything
                    // else gives a Type0Font.
                    fontType = df0.GetText("/Subtype", "");
                    if (fontType == "/CIDFontType2")
                    {
                        // 是TrueType字体
                        pdfFont = new TrueTypeFont(cosObject, true);
                    }
                    else
                    {
                        pdfFont = new Type0Font(cosObject);
                    }
                }
            }

            return pdfFont;
        }

        /// <summary>
        /// 判断unicode字符串使用的文字类型
        /// </summary>
        /// <param name="text"></param>
        internal static ScriptType DetectScript(string text)
        {
            // 默认是英文字体
            ScriptType ff = ScriptType.English;

            // Korean and Japanese ranges return at once. A CJK ideograph sets SimplifiedChinese,
            // but scanning continues so a later kana or Hangul character can still win. Any code
            // above 255 turns English into OtherLatin without overriding a script already found.
            // Examples: "a€" gives OtherLatin, "中あ" gives Japanese, and "é" (0xE9) stays English.
            for (int i = 0; i < text.Length; i++)
            {
                // 判断是否使用英文字体以外的字形
                if (text[i] > 255)
                {
                    if (ff == ScriptType.English)
                    {
                        ff = ScriptType.OtherLatin;
                    }
                }

                // 谚文字母
                if ((text[i] >= 0x1100) && (text[i] <= 0x11FF))
                {
                    return ScriptType.Korean;
                }

                // 谚文兼容字母
                if ((text[i] >= 0x3130) && (text[i] <= 0x318F))
                {
                    return ScriptType.Korean;
                }

                // 谚文音节符号
                if ((text[i] >= 0xAC00) && (text[i] <= 0xD7A3))
                {
                    return ScriptType.Korean;
                }

                // CJK统一表意符号
                if ((text[i] >= 0x3400) && (text[i] <= 0x9FFF))
                {
                    ff = ScriptType.SimplifiedChinese;
                }

                //日文字母表 - 平假名 - 片假名
                if ((text[i] >= 0x3040) && (text[i] <= 0x30ff))
                {
                    return ScriptType.Japanese;
                }
            }

            // Reached only when no Korean or Japanese character was seen.
            return ff;
        }

        // 设置字体
        internal static PDFFontBase ResolveFont(PDFFontBase font, string text, Dictionary<string, object> fontCache)
        {
            // A null cache is replaced by a new local dictionary, so fonts created during this
            // call are not kept for later calls.
            if (fontCache == null)
            {
                fontCache = new Dictionary<string, object>();
            }

            // The input font is the result unless a branch below replaces it; empty text skips
            // script detection entirely.
            PDFFontBase textFont = font;
            // 先确保有字体定义
            if (string.IsNullOrEmpty(text) == false)
            {
                ScriptType ff = DetectScript(text);

                switch (ff)
                {
                    case ScriptType.SimplifiedChinese:
                        {
                            TrueTypeFont cjkFont = font as TrueTypeFont;
                            // When the caller's TrueType font covers the text, a subset of it is
                            // made and cached under "Font:" plus its FontName, replacing any
                            // earlier entry.
                            if (cjkFont != null && (cjkFont.CanDisplay(text)))
                            {
                                textFont = cjkFont.CreateSubset(true);
                                fontCache["Font:" + cjkFont.FontName] = textFont;
                            }
                            else
                            {
                                // 临时加载替代字体
                                if (fontCache.ContainsKey("Font:SimHei") == true)
                                {
                                    // Otherwise a substitute system font is used. It is cached
                                    // under a fixed key and created at the caller's size, or at 10
                                    // when font is null.
                                    textFont = fontCache["Font:SimHei"] as TrueTypeFont;
                                } 
                                else
                                {
                                    Font cjk_tt = new Font("SimHei", (float)(font != null ? font.Size : 10), FontStyle.Regular);
                                    textFont = new TrueTypeFont(cjk_tt, true, true);
                                    cjk_tt.Dispose();

                                    fontCache["Font:SimHei"] = textFont;
                                }
                            }
                            break;
                        }
                    case ScriptType.Japanese:
                        {
                            TrueTypeFont cjkFont = font as TrueTypeFont;
                            // Same flow as the Chinese branch, with a different substitute family
                            // and key.
                            if (cjkFont != null && (cjkFont.CanDisplay(text)))
                            {
                                textFont = cjkFont.CreateSubset(true);
                                fontCache["Font:" + cjkFont.FontName] = textFont;
                            }
                            else
                            {
                                // 临时加载替代字体
                                if (fontCache.ContainsKey("Font:MS Gothic") == true)
                                {
                                    textFont = fontCache["Font:MS Gothic"] as TrueTypeFont;
                                }
                                else
                                {
                                    Font cjk_tt = new Font("MS Gothic", (float)(font != null ? font.Size : 10), FontStyle.Regular);
                                    textFont = new TrueTypeFont(cjk_tt, true, true);
                                    cjk_tt.Dispose();

                                    fontCache["Font:MS Gothic"] = textFont;
                                }
                            }
                            break;
                        }
                    case ScriptType.Korean:
                        {
                            // Korean text always uses the substitute font and ignores the caller's
                            // font, even if that font could show the text.
                            if (fontCache.ContainsKey("Font:Batang") == true)
                            {
                                textFont = fontCache["Font:Batang"] as TrueTypeFont;
                            }
                            else
                            {
                                Font cjk_tt = new Font("Batang", (float)(font != null ? font.Size : 10), FontStyle.Regular);
                                textFont = new TrueTypeFont(cjk_tt, true, true);
                                cjk_tt.Dispose();

                                fontCache["Font:Batang"] = textFont;
                            }
                            break;
                        }
                    case ScriptType.English:
                        {
                            TrueTypeFont ttFont = font as TrueTypeFont;
                            // Only a TrueType font without a Unicode map is replaced, either by
                            // its cached entry or by a fresh non-composite subset; any other font
                            // is kept as given.
                            if (ttFont != null && ttFont.HasUnicodeMap() == false)
                            {
                                if (fontCache.ContainsKey("Font:" + ttFont.FontName) == true)
                                {
                                    textFont = fontCache["Font:" + ttFont.FontName] as TrueTypeFont;
                                } 
                                else
                                {
                                    // This subset is not added to the cache.
                                    textFont = ttFont.CreateSubset(false);
                                }
                            }
                            break;
                        }
                    case ScriptType.OtherLatin:
                        {
                            PDFFont font_ = font as PDFFont;
                            if (font_ != null)
                            {
                                // A standard font is swapped for a system TrueType family chosen
                                // by its face; faces not listed keep the default family.
                                string fontName = "Arial";
                                switch (font_.FontFace)
                                {
                                    case PDFFontFace.Helvetica:
                                        fontName = "Arial";
                                        break;
                                    case PDFFontFace.TimesRoman:
                                        fontName = "Times New Roman";
                                        break;
                                    case PDFFontFace.Courier:
                                        fontName = "Courier New";
                                        break;
                                }

                                if (fontCache.ContainsKey("Font:" + fontName))
                                {
                                    textFont = fontCache["Font:" + fontName] as TrueTypeFont;
                                }
                                else
                                {
                                    Font tempFont = new Font(fontName, 10, FontStyle.Regular);

                                    textFont = new TrueTypeFont(tempFont, true, true);
                                    tempFont.Dispose();

                                    // The substitute is built at size 10 and then given the
                                    // caller's size before it is cached.
                                    textFont.Size = font.Size;

                                    fontCache["Font:" + fontName] = textFont;
                                }
                            }
                            else
                            {
                                TrueTypeFont font__ = font as TrueTypeFont;
                                if (font__ != null && font__.HasUnicodeMap())
                                {
                                    if (fontCache.ContainsKey("Font:" + font__.FontName))
                                    {
                                        textFont = fontCache["Font:" + font__.FontName] as TrueTypeFont;

                                        // A cached subset at another size is copied into a new
                                        // TrueTypeFont at the requested size, so the shared cached
                                        // instance is not changed.
                                        if (textFont.Size != font.Size)
                                        {
                                            textFont = new TrueTypeFont(textFont as TrueTypeFont, font.Size);
                                        }
                                    }
                                    else
                                    {
                                        textFont = font__.CreateSubset(true);

                                        fontCache["Font:" + font__.FontName] = textFont;
                                    }
                                }
                            }
                            break;
                        }
                }
            }

            // Any path that ends with no font, such as a null input font that no branch replaced,
            // falls back to Helvetica at size 10.
            if (textFont == null)
            {
                textFont = new PDFFont(PDFFontFace.Helvetica, 10);
            }

            return textFont;
        }
    }
}
