using System.Text;

namespace PdfEncryption
{
	/// <summary>
	/// Unicode normalization form KC, the normalization step of SASLprep (RFC 4013) for AESV3
	/// passwords; hands on to String.Normalize.
	/// </summary>
	internal static class StringNormalizer
	{
		internal static string Normalize(string text)
		{
			return text.Normalize(NormalizationForm.FormKC);
		}
	}
}
