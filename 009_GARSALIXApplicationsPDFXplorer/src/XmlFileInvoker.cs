/*
 * A node whose stored tag is either the plain tag number or, for context-specific tags, a constant
 * plus it. DetachEmulator masks the tag value back out.
 */
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	public class XmlFileInvoker : DialogLoader
	{
		// constructors
		internal XmlFileInvoker(int tagNumber, bool isContextSpecific = true)
		{
			idInstance = (StoreCollection)(isContextSpecific ? FileStream.ProcessOutline(25565) + tagNumber : tagNumber);
		}
		internal XmlFileInvoker() : this(FileStream.ProcessOutline(25569), FileStream.ProcessOutline(25573) != 0)
		{
		}

		// internal properties
		internal int DetachEmulator
		{
			// ANDs ResolveToolbar with a constant mask.
			get { return (int) ResolveToolbar & FileStream.ProcessOutline(25561); }
		}
	}
}
