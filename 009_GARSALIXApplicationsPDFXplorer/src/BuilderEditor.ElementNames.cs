using System.Text;
using System.Xml;

namespace GARSALIX.Applications.PDFXplorer
{
	public partial class BuilderEditor
	{
		/// <summary>
		/// The element name a category is written under: its name without the characters an XML
		/// name may not hold (leading ones that may not start a name included). UncheckTextFile
		/// keeps the real name in an attribute when this differs, and writes a generic element
		/// when nothing is left.
		/// </summary>
		private string AllocateNode(string name)
		{
			StringBuilder result = new StringBuilder(name.Length);
			foreach (char c in name)
			{
				if (result.Length == 0 ? XmlConvert.IsStartNCNameChar(c) : XmlConvert.IsNCNameChar(c))
				{
					result.Append(c);
				}
			}
			return result.ToString();
		}
	}
}
