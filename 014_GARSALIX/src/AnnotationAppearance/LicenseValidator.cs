using System.IO;
using System.Reflection;

namespace AnnotationAppearance
{
	/// <summary>
	/// Checks a serial number against the licence resources embedded in the assembly. This build
	/// carries no licence resources and no key, so every serial is refused and the evaluation
	/// notice stays in force.
	/// </summary>
	internal static class LicenseValidator
	{
		internal static bool smethod_0(string serialNumber, string licenseResourceName, string keyResourceName)
		{
			if (string.IsNullOrEmpty(serialNumber))
			{
				return false;
			}
			Assembly assembly = typeof(LicenseValidator).Assembly;
			using (Stream license = assembly.GetManifestResourceStream(licenseResourceName))
			using (Stream key = assembly.GetManifestResourceStream(keyResourceName))
			{
				// Without both resources there is nothing to validate the serial against.
				if (license == null || key == null)
				{
					return false;
				}
			}
			return false;
		}
	}
}
