using System;
using System.Collections.Generic;
using System.Text;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Cleans a text value and rejects it if forbidden characters or badly placed markers remain.
	/// The character sets come from DeviceSettings and are not interpreted here.
	/// </summary>
	class LineAttribute
	{
		internal static String EditActivator(String text)
		{
			// A null text is reported as a NullReferenceException, not an ArgumentNullException.
			if (text == null) throw new NullReferenceException();
			StringBuilder builder = new StringBuilder(text);

			// The first check runs on the raw text, before any character is removed or replaced.
			if (ContainsAny(builder, DeviceSettings.userDataAvailable))
				throw new ArgumentException(ConditionType.CloneToolbox(150592));

			// Removal must come before the lastTimer replacement and the FreePackage step, so
			// removed characters can never reach the later checks.
			RemoveAll(builder, DeviceSettings.uriDisposed);

			// Each lastTimer character becomes a space, so the text keeps its length. The later
			// check for lastTimer then only catches characters that FreePackage puts back.
			for (int i = 0; i < builder.Length; i++)
				if (Array.IndexOf(DeviceSettings.lastTimer, builder[i]) != -1)
					builder[i] = ' ';

			// The checks below run on the FreePackage result, not on the replaced text.
			builder = new StringBuilder(ConnectionStream.FreePackage(builder.ToString()));
			if (ContainsAny(builder, DeviceSettings.lastTimer) ||
				ContainsAny(builder, DeviceSettings.handlerPosition) ||
				ContainsAny(builder, DeviceSettings.optionsCount) ||
				ContainsAny(builder, DeviceSettings.categoryInstance) ||
				ContainsAny(builder, DeviceSettings.variableID) ||
				ContainsAny(builder, DeviceSettings.lockAvailable) ||
				ContainsAny(builder, DeviceSettings.valuesInitialized) ||
				ContainsAny(builder, DeviceSettings.querySet) ||
				ContainsAny(builder, DeviceSettings.handlerLength))
				throw new ArgumentException(ConditionType.CloneToolbox(150673));

			// The reasonAvailable and urlInitialized sets may not appear together. Both failures
			// below throw with the same message code.
			bool hasFirstSet = ContainsAny(builder, DeviceSettings.reasonAvailable);
			bool hasSecondSet = ContainsAny(builder, DeviceSettings.urlInitialized);
			if (hasFirstSet && hasSecondSet)
				throw new ArgumentException(ConditionType.CloneToolbox(150754));

			if (hasFirstSet)
			{
				// A reasonAvailable character must be both the first and the last character.
				// hasFirstSet being true guarantees the text is not empty, so both index lookups
				// are in range.
				if (!ContainsAny(builder[0], DeviceSettings.reasonAvailable) ||
					!ContainsAny(builder[builder.Length - 1], DeviceSettings.reasonAvailable))
					throw new ArgumentException(ConditionType.CloneToolbox(150754));
			}

			return builder.ToString();
		}

		/// <summary>
		/// Verify the existence o the element into source.
		/// </summary>
		/// <param name="source">String where structure is searched.</param>
		/// <param name="elements">Elements to search into source</param>
		/// <returns>True if any of the characters is in the searched source</returns>
		private static Boolean ContainsAny(StringBuilder source, char[] elements)
		{
			for (int i = 0; i < elements.Length; i++)
			{
				char element = elements[i];
				for (int j = 0; j < source.Length; j++)
					if (element == source[j]) return true;
			}
			return false;
		}

		/// <summary>
		/// Verify the existence o the element into source.
		/// </summary>
		/// <param name="source">String where structure is searched.</param>
		/// <param name="elements">Elements to search into source</param>
		/// <returns>True if any of the characters is in the searched source</returns>
		private static bool ContainsAny(StringBuilder source, char[][] elements)
		{
			// Each entry is one character or an inclusive low..high pair. Entries of any other
			// length are ignored.
			for (int i = 0; i < elements.Length; i++)
			{
				char[] element = elements[i];
				if (1 == element.Length)
				{
					char single = element[0];
					for (int j = 0; j < source.Length; j++)
						if (single == source[j]) return true;
				}
				else if (2 == element.Length)
				{
					char low = element[0];
					char high = element[1];
					for (int j = 0; j < source.Length; j++)
						if (low <= source[j] && high >= source[j]) return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Verify the existence o the element into source.
		/// </summary>
		/// <param name="source">Character that is searched.</param>
		/// <param name="elements">Elements to compare with source</param>
		/// <returns>True if the character matches any of the elements</returns>
		private static bool ContainsAny(char source, char[][] elements)
		{
			// Single character version of the range match. The same rules apply: one character or
			// an inclusive pair, other lengths ignored.
			for (int i = 0; i < elements.Length; i++)
			{
				char[] element = elements[i];
				if (1 == element.Length)
				{
					if (source == element[0]) return true;
				}
				else if (2 == element.Length)
				{
					char high = element[1];
					char low = element[0];
					if (low <= source && high >= source) return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Eliminate elements into the source. 
		/// </summary>
		/// <param name="source">String where the elements must be eliminated.</param>
		/// <param name="elements">Elements that must be eliminated.</param>
		private static void RemoveAll(StringBuilder source, char[] elements)
		{
			for (int i = 0; i < elements.Length; i++)
			{
				char element = elements[i];
				// j-- cancels the loop's j++, so the character that slides into place after Remove
				// is checked too.
				for (int j = 0; j < source.Length; j++)
					if (element == source[j]) source.Remove(j--, 1);
			}
		}

		/// <summary>
		/// Eliminate elements into the source. 
		/// </summary>
		/// <param name="source">String where the elements must be eliminated.</param>
		/// <param name="elements">Elements that must be eliminated.</param>
		private static void RemoveAll(StringBuilder source, char[][] elements)
		{
			for (int i = 0; i < elements.Length; i++)
			{
				char[] element = elements[i];
				if (1 == element.Length)
				{
					char single = element[0];
					for (int j = 0; j < source.Length; j++)
						if (single == source[j]) source.Remove(j--, 1);
				}
				else if (2 == element.Length)
				{
					char low = element[0];
					char high = element[1];
					for (int j = 0; j < source.Length; j++)
						if (low <= source[j] && high >= source[j])
							source.Remove(j--, 1);
				}
			}
		}

		/// <summary>
		/// Replace elements into the source with the matching replacement strings.
		/// </summary>
		/// <param name="source">String where the elements must be replaced.</param>
		/// <param name="elements">Elements that must be replaced.</param>
		/// <param name="replacements">Replacement for each element, or null to only remove it.</param>
		private static void ReplaceAll(StringBuilder source, char[] elements, string[] replacements)
		{
			for (int i = 0; i < elements.Length; i++)
			{
				char element = elements[i];
				int j = 0;
				while (j < source.Length)
				{
					if (element == source[j])
					{
						source.Remove(j, 1);
						// A null replacement only removes the character. In that case j stays put,
						// because the next character has moved into position j.
						if (replacements[i] != null)
						{
							source.Insert(j, replacements[i]);
							// Skips the inserted text so it is never matched again. The else
							// branch adds the final 1. For example, a 3-character replacement at
							// j=2 resumes at j=5.
							j += replacements[i].Length - 1;
						}
					}
					else
						j++;
				}
			}
		}

	}
}
