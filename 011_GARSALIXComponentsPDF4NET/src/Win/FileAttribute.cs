#region Using directives

using System;
using System.Text;

#endregion

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Contains the strings used by the classes internally.
	/// </summary>
	internal class FileAttribute
	{
		/// <summary>
		/// Loads the whole string table once, before the first GetString call. The resource name is
		/// kept in Base64 and turned back into text through UTF-8.
		/// </summary>
		static FileAttribute()
		{
			if(m_StringBytes ==null)
			{
				// the resource name is stored encoded in Base64
				string EncodedResourceIdentifier = "TzJTLkNvbXBvbmVudHMuUERGNE5FVC5XaW4k";
				byte[] decodedBytes = Convert.FromBase64String(EncodedResourceIdentifier);
				EncodedResourceIdentifier = Encoding.UTF8.GetString(decodedBytes, 0, decodedBytes.Length);

				System.IO.Stream sBytes = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(EncodedResourceIdentifier);
				m_StringBytes = SecurityService.StreamToByteArray(97L, sBytes);
			}
		}

		internal static readonly byte[] m_StringBytes;

		/// <summary>
		/// Decodes the string cointained under the 'index' range in the byte stream.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		internal static string GetString(int index)
		{
			// Read the length prefix, then the string
			int strLen = 0;

			// The length prefix has three forms. With the high bit clear it is one byte (0x05
			// gives 5). With 10 as the top bits it is two bytes (0x81 0x2C gives 300). Otherwise
			// it is four bytes with the top two bits cleared. The length counts UTF-16 bytes, so
			// 300 bytes make 150 characters.
			if((m_StringBytes[index] & 0x80)==0)
			{
				strLen = m_StringBytes[index];
				index += 1;
			}
			else if((m_StringBytes[index] & 0x40)==0)
			{
				strLen = (m_StringBytes[index] & ~0x80) << 8;
				strLen |= m_StringBytes[index+1];
				index += 2;
			}
			else
			{
				strLen = (m_StringBytes[index] & ~0xC0) << 24;
				strLen |= m_StringBytes[index+1] << 16;
				strLen |= m_StringBytes[index+2] << 8;
				strLen |= m_StringBytes[index+3];
				index += 4;
			}
			if(strLen < 1) return string.Empty;
		
			string str = Encoding.Unicode.GetString(m_StringBytes, index, strLen);
				
			// Interned so that repeated lookups of the same index share one instance.
			return string.Intern(str);
		}
	}
}
