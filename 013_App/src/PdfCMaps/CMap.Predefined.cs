using System;
using System.IO;
using System.Text;
using GARSALIX.Components.PDFEngine.PDFObjects;

namespace PdfCMaps
{
	/// <summary>
	/// The predefined CMaps GetPredefinedCMap names, read from the Adobe CMap files on the machine
	/// (Debian's poppler-data, /usr/share/fonts/cmap/adobe-*/) through ParseCMap. In the
	/// Adobe-*-UCS2 maps each bf entry maps a CID to its UCS-2 value the way a cid entry maps a
	/// code to a CID, so they are read as cid entries.
	/// </summary>
	internal partial class CMap
	{
		private static readonly string[] cmapFolders = { "/usr/share/fonts/cmap", "/usr/share/poppler/cMap" };

		private static CMap LoadPredefinedCMap(string name)
		{
			foreach (string folder in cmapFolders)
			{
				string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, name, SearchOption.AllDirectories) : new string[0];
				if (files.Length > 0)
				{
					string text = Encoding.ASCII.GetString(File.ReadAllBytes(files[0]));
					if (name.EndsWith("-UCS2"))
					{
						text = text.Replace("beginbfchar", "begincidchar").Replace("endbfchar", "endcidchar").Replace("beginbfrange", "begincidrange").Replace("endbfrange", "endcidrange");
					}
					PDFCosObject cosObject = new PDFCosObject();
					cosObject.Stream = Encoding.ASCII.GetBytes(text);
					CMap cmap = ParseCMap(cosObject);
					cmap.Name = name;
					return cmap;
				}
			}
			throw new NotSupportedException("Predefined CMap not found: " + name);
		}

		private static CMap LoadAdobeCns1Ucs2() { return LoadPredefinedCMap("Adobe-CNS1-UCS2"); }
		private static CMap LoadAdobeGb1Ucs2() { return LoadPredefinedCMap("Adobe-GB1-UCS2"); }
		private static CMap LoadAdobeJapan1Ucs2() { return LoadPredefinedCMap("Adobe-Japan1-UCS2"); }
		private static CMap LoadAdobeKorea1Ucs2() { return LoadPredefinedCMap("Adobe-Korea1-UCS2"); }
		private static CMap Load83pvRksjH() { return LoadPredefinedCMap("83pv-RKSJ-H"); }
		private static CMap Load90msRksjH() { return LoadPredefinedCMap("90ms-RKSJ-H"); }
		private static CMap Load90mspRksjH() { return LoadPredefinedCMap("90msp-RKSJ-H"); }
		private static CMap LoadUniCnsUcs2H() { return LoadPredefinedCMap("UniCNS-UCS2-H"); }
		private static CMap LoadUniCnsUtf16H() { return LoadPredefinedCMap("UniCNS-UTF16-H"); }
		private static CMap LoadUniGbUcs2H() { return LoadPredefinedCMap("UniGB-UCS2-H"); }
		private static CMap LoadUniGbUtf16H() { return LoadPredefinedCMap("UniGB-UTF16-H"); }
		private static CMap LoadGbkEucH() { return LoadPredefinedCMap("GBK-EUC-H"); }
		private static CMap LoadGbk2kH() { return LoadPredefinedCMap("GBK2K-H"); }
		private static CMap LoadUniJisUcs2H() { return LoadPredefinedCMap("UniJIS-UCS2-H"); }
		private static CMap LoadKscpcEucH() { return LoadPredefinedCMap("KSCpc-EUC-H"); }
		private static CMap LoadKscEucH() { return LoadPredefinedCMap("KSC-EUC-H"); }
		private static CMap LoadKscmsUhcH() { return LoadPredefinedCMap("KSCms-UHC-H"); }
		private static CMap LoadUniKsUtf16H() { return LoadPredefinedCMap("UniKS-UTF16-H"); }
		private static CMap LoadUniKsUcs2H() { return LoadPredefinedCMap("UniKS-UCS2-H"); }
	}
}
