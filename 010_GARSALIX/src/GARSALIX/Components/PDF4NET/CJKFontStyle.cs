/*
 * Holds two strings for a CJK font, a CID system info value and a style; FontDescriptor.ToString
 * writes the style inside a /Style dictionary when one is attached.
 */
namespace GARSALIX.Components.PDF4NET
{
	namespace Graphics
	{
		namespace Fonts
		{
			internal class CJKFontStyle
			{
				private string cidSystemInfo;
				private string style;
				internal CJKFontStyle(string cidSystemInfo, string style)
				{
					this.cidSystemInfo = cidSystemInfo;
					this.style = style;
				}

				internal string CIDSystemInfo
				{
					get
					{
						return cidSystemInfo;
					}
					set
					{
						cidSystemInfo = value;
					}
				}
				internal string Style
				{
					get
					{
						return style;
					}
					set
					{
						style = value;
					}
				}
			}
		}
	}
}
