using System;
using System.Reflection;

namespace GARSALIX.Applications.PDFXplorer
{
	internal partial class PathStream
	{
		/// <summary>
		/// The strong-name check of the path that does not go through the hosting interfaces: the
		/// assembly's public key token must equal the given one, and its signature must verify
		/// through mscoree (ExtractControl). Else it throws, as Package.ToggleAssistant does.
		/// </summary>
		private static void SearchLine(string publicKeyToken)
		{
			AssemblyName name = Assembly.GetExecutingAssembly().GetName();
			byte[] expected = Convert.FromBase64String(publicKeyToken);
			byte[] actual = name.GetPublicKeyToken();
			string error = null;
			if (actual == null || actual.Length != expected.Length)
				error = "Public Key mistmatch";
			else
			{
				for (int i = 0; i < expected.Length && error == null; i++)
					if (actual[i] != expected[i])
						error = "Public Key mistmatch";
			}
			if (error == null)
			{
				string path = Assembly.GetExecutingAssembly().Location;
				bool wasVerified = false;
				try
				{
					if (string.IsNullOrEmpty(path) || !ExtractControl(path, true, ref wasVerified))
						error = "Verification via API failed.";
				}
				catch (Exception e)
				{
					error = e.Message;
				}
			}
			if (error != null)
				throw new Exception("Strong name validation for the assembly '" + name.Name
					+ "'  failed. Assembly not strong-named or is tampered. " + error);
		}
	}
}
