using System.Collections.Generic;
using System.IO;

namespace Compression.Trees
{
	/// <summary>
	/// Substitute font files by PDF font name ("/Default;forcesubstitution" for all), and the fonts
	/// already loaded from them.
	/// </summary>
	internal class FontSubstitutions
	{
		internal Dictionary<string, Stream> Mappings { get; } = new Dictionary<string, Stream>();

		internal Dictionary<string, PathOperations.FontDefinition> ParsedFontMappings { get; } = new Dictionary<string, PathOperations.FontDefinition>();
	}
}
