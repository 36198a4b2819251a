/*
 * Builds a PluginInfo over the given dictionary and sets its EditProcess flag from a fixed
 * setting.
 */
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace GARSALIX.Applications.PDFXplorer
{
	public class ContextInfo : VectorStack
	{
		internal ContextInfo(MethodStack dictionary)
		{
			ResolveControl = new PluginInfo(dictionary);
			ResolveControl.EditProcess = FileStream.ProcessOutline(25161) != 0;
		}
	}
}
