using System.Globalization;
using GARSALIX.Components.PDF4NET.Core.Xml;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Reads the attributes and child elements of a drawing template node (ConditionSite): text,
	/// numbers, and numbers given in percent ("50%").
	/// </summary>
	internal static class ToolboxSerializer
	{
		/// <summary>The attribute's text, or "" when the node has no such attribute.</summary>
		internal static string DisableOutline(XmlNode node, XmlName name)
		{
			string value;
			return node.Attributes.TryGetValue(name, out value) && value != null ? value.Trim() : "";
		}

		/// <summary>The first child element with the name, or null.</summary>
		internal static XmlNode RebuildToolbar(XmlNode node, XmlName name)
		{
			foreach (XmlNode child in node.ChildNodes)
				if (name.Equals(child.Name))
					return child;
			return null;
		}

		/// <summary>The attribute as a number; 0 when it is absent or no number.</summary>
		internal static double ToggleDialog(XmlNode node, XmlName name)
		{
			return CheckBookmark(node, name, 0.0);
		}

		internal static double CheckBookmark(XmlNode node, XmlName name, double defaultValue)
		{
			bool percent;
			return CheckBookmark(node, name, defaultValue, out percent);
		}

		/// <summary>The attribute as a number, or defaultValue; percent tells whether it ended in "%".</summary>
		internal static double CheckBookmark(XmlNode node, XmlName name, double defaultValue, out bool percent)
		{
			return ExitProject(DisableOutline(node, name), defaultValue, out percent);
		}

		/// <summary>
		/// The attribute as a transform "a b c d e f" (spaces or commas), or null when the node has no
		/// such attribute; a missing or unreadable number keeps the identity's value.
		/// </summary>
		internal static AffineTransform FormatTextFile(XmlNode node, XmlName name)
		{
			if (!node.Attributes.ContainsKey(name))
				return null;
			string[] v = DisableOutline(node, name).Split(new char[] { ' ', ',' }, System.StringSplitOptions.RemoveEmptyEntries);
			double[] m = { 1, 0, 0, 1, 0, 0 };
			for (int i = 0; i < m.Length && i < v.Length; i++)
				m[i] = ExitProject(v[i], m[i]);
			return new AffineTransform(m);
		}

		internal static double ExitProject(string text, double defaultValue)
		{
			bool percent;
			return ExitProject(text, defaultValue, out percent);
		}

		/// <summary>Reads a number such as "12.5" or "50%"; text that is no number gives defaultValue.</summary>
		internal static double ExitProject(string text, double defaultValue, out bool percent)
		{
			text = text == null ? "" : text.Trim();
			percent = text.EndsWith("%");
			if (percent)
				text = text.Substring(0, text.Length - 1);
			double value;
			return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}

		/// <summary>The pen and brush of a shape from its "Bounds"/"Matrix" attributes and its box.</summary>
		internal static void OpenNetwork(XmlNode node, XmlName bounds, XmlName matrix, IconCollection box, out MenuItemInfo pen, out PathLoader brush)
		{
			throw new System.NotSupportedException("ToolboxSerializer.OpenNetwork: how a template writes its stroke and fill is in no file.");
		}

		/// <summary>The values of an arc (start, end, radii, rotation, flags) that the path builder draws it from.</summary>
		internal static double[] SortEmulator(PartitionCollection start, PartitionCollection end, double rx, double ry, double rotation, bool largeArc, bool sweep)
		{
			throw new System.NotSupportedException("ToolboxSerializer.SortEmulator: what each of the eight arc values is, is in no file.");
		}
	}
}
