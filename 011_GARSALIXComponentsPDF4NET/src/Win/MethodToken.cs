/*
 * A single-byte encoding built on parallel tables, where character i of optionsHeader pairs with
 * byte childName[i]. Encoding looks up a character's position and emits the byte at that position.
 * Decoding does the reverse.
 */
using System;
using GARSALIX.Components.PDF4NET.Core.Encodings;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class MethodToken : PDFEncoding
	{
		protected string optionsHeader;
		protected byte[] childName;
		internal MethodToken()
		{
			this.childName = new byte[256];
		}
		internal override void AttachSymbol(int code, string value)
		{
			// Replaces the character paired with code by value. Codes that are not in childName
			// are ignored.
			int index = Array.IndexOf<byte>(this.childName, (byte)code);
			if (index != -1)
			{
				string str = this.optionsHeader.Substring(0, index);
				string str2 = this.optionsHeader.Substring(index + 1);
				this.optionsHeader = str + value + str2;
			}
		}
		internal override int HideAssistant(char character)
		{
			// Returns the position in optionsHeader, or -1, not the byte code. The two match only
			// when childName[i] == i.
			return this.optionsHeader.IndexOf(character);
		}
		internal override char[] ExtractPciture(int code)
		{
			int index = Array.IndexOf<byte>(this.childName, (byte)code);
			return new char[]
			{
				this.optionsHeader[index]
			};
		}
		internal override byte[] NavigateTreeNode(string text)
		{
			if (text == null)
			{
				return null;
			}
			byte[] array = new byte[text.Length];
			for (int i = 0; i < text.Length; i++)
			{
				int index = this.optionsHeader.IndexOf(text[i]);
				// Unmapped characters up to U+00FF pass through unchanged, and higher ones become
				// 32. For example, an unmapped 'Ā' (U+0100) encodes as 32.
				array[i] = ((index >= 0) ? this.childName[index] : (byte)((text[i] > 'ÿ') ? 32 : text[i]));
			}
			return array;
		}
		internal override int NavigateTreeNode(string text, byte[] buffer)
		{
			if (string.IsNullOrEmpty(text))
			{
				return 0;
			}
			int result = Math.Min(text.Length, buffer.Length);
			for (int i = 0; i < result; i++)
			{
				int index = this.optionsHeader.IndexOf(text[i]);
				byte b;
				if (index < 0)
				{
					if (text[i] > 'ÿ')
					{
						b = 32;
					}
					else
					{
						b = (byte)text[i];
					}
				}
				else
				{
					b = this.childName[index];
				}
				buffer[i] = b;
			}
			return result;
		}
		internal override string TestIcon(byte[] data, int offset, int count)
		{
			if (data == null)
			{
				return null;
			}
			char[] array = new char[count];
			for (int i = offset; i < offset + count; i++)
			{
				int index = Array.IndexOf<byte>(this.childName, data[i]);
				array[i - offset] = this.optionsHeader[index];
			}
			return new string(array);
		}
		/// <summary>
		/// Null or empty text counts as fully encodable.
		/// </summary>
		internal override bool DisposeMemory(string text)
		{
			if (text != null)
			{
				for (int i = 0; i < text.Length; i++)
				{
					if (this.optionsHeader.IndexOf(text[i]) == -1)
					{
						return false;
					}
				}
			}
			return true;
		}
	}
}
