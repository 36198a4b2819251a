using System;
using System.Text;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Validates and cleans names.
	/// </summary>
	internal class AssemblySettings
	{
		
		public AssemblySettings()
		{
		}
		/// <summary>
		/// Cleans a name and checks it for invalid characters.
		/// </summary>
		/// <param name="name">name string to be cleaned</param>
		/// <returns>the cleaned name</returns>
		static internal string CleanVector(string name)
		{
			// A null name is rejected before any cleaning starts, so the StringBuilder is never
			// built from null.
			if (name == null)
			{
				throw new ArgumentNullException(FileAttribute.DisablePackage(460358));
			}
				
			StringBuilder sb = new StringBuilder(name);
			
			// This set is tested on the raw input, before any removal or replacement, so these
			// characters are rejected even where a later step would have dropped them.
			if ( ContainsAny(sb, OptionsResolver.lastTimer ))
			{
				throw new ArgumentException(FileAttribute.DisablePackage(460369));
			}

			// Removal runs before the blanking loop, so a character in both sets is deleted rather
			// than turned into a blank.
			RemoveChars(sb, OptionsResolver.reasonCount ); 			
			
			for (int i=0; i<sb.Length; i++)
			{
				// Replacing in place keeps the length the same, so the loop index stays valid
				// while the builder changes.
				if ( Array.IndexOf(OptionsResolver.captionSet, sb[i]) != -1)	//replace with blanks
				{
					sb[i] = ' ';
				}
			}
			
			// The builder is rebuilt from the ConnectForm result, and every later check looks at
			// that text, not at the blanked text.
			sb = new StringBuilder(DialogEditor.ConnectForm(sb.ToString()));			
			
			//Assert bad chars
			if (    ContainsAny(sb, OptionsResolver.captionSet)
					|| ContainsAny(sb, OptionsResolver.urlInitialized)
					|| ContainsAny(sb, OptionsResolver.keywordsToken) 
					|| ContainsAny(sb, OptionsResolver.currentSyncObject)
					|| ContainsAny(sb, OptionsResolver.versionHandle)
					|| ContainsAny(sb, OptionsResolver.uriCache)
					|| ContainsAny(sb, OptionsResolver.wrapperEnabled)
					|| ContainsAny(sb, OptionsResolver.timerCollection)
					|| ContainsAny(sb, OptionsResolver.handlerEnabled) )
			{
				throw new ArgumentException(FileAttribute.DisablePackage(460450));			
			}
			
			// first/last character
			bool hasLeadingBadChars = ContainsAny(sb, OptionsResolver.messageSet);
			// Both flags look at the whole name, not only at its ends.
			bool hasTrailingBadChars = ContainsAny(sb, OptionsResolver.containerLength);
			
			if ( hasLeadingBadChars &  hasTrailingBadChars )
			{
				throw new ArgumentException(FileAttribute.DisablePackage(460531));
			}
			
			// If a character of this set appears anywhere, both the first and the last character
			// must belong to it. An empty name never reaches sb[0], because ContainsAny is false
			// for it.
			if ( hasLeadingBadChars )
			{
				if ( !ContainsAny(sb[0], OptionsResolver.messageSet)
					|| !ContainsAny(sb[sb.Length - 1], OptionsResolver.messageSet))
				{
					throw new ArgumentException(FileAttribute.DisablePackage(460531));
				}
			}
			
			return sb.ToString();
		}
			
		
		/// <summary>
		/// Returns on the first match. An empty name or an empty set gives false.
		/// </summary>
		static private bool ContainsAny(StringBuilder name, char[] badChars)
		{
			for (int badCharsIdx=0; badCharsIdx < badChars.Length; badCharsIdx++)
			{
				char ch = badChars[badCharsIdx];
				for (int nameIdx=0; nameIdx < name.Length; nameIdx++ )
				{
					if (ch == name[nameIdx])
					{
						return true;
					}
				}
			}
			return false;
		}
		
		/// <summary>
		/// Checks every character of the StringBuilder against a set of characters
		/// and character ranges.
		/// </summary>
		/// <param name="name">StringBuilder name</param>
		/// <param name="badChars">Single characters or min/max ranges</param>
		/// <returns>true if name contains a character of the set</returns>
		
		static private bool ContainsAny(StringBuilder name, char[][] badChars)
		{
			// Each entry is one character (length 1) or an inclusive min/max range (length 2).
			// Entries of any other length are skipped.
			for (int setIdx = 0; setIdx < badChars.Length; setIdx++ )
			{
				char[] set = badChars[setIdx];
				
				if ( 1 == set.Length )
				{
					char ch = set[0];
					for (int nameIdx=0; nameIdx < name.Length; nameIdx++)
					{
						if ( ch == name[nameIdx] )
						{
							return true;
						}
					}
				}
				else if ( 2 == set.Length )
				{
					char min = set[0];
					char max = set[1];
					
					for (int nameIdx=0; nameIdx < name.Length; nameIdx++)
					{
						if ( min <= name[nameIdx])
						{
							if ( max >= name[nameIdx] )
							{
								return true;
							}
						}
					}
				}
			}	
			return false;
		}	
		
		
		/// <summary>
		/// Checks, if a character is contained in character set.
		/// </summary>
		/// <param name="ch">Character to check</param>
		/// <param name="badChars">Single characters or min/max ranges</param>
		/// <returns>true if the character is contained in the set</returns>
		static private bool ContainsAny(char ch, char[][] badChars)
		{
			for (int badCharsIdx=0; badCharsIdx < badChars.Length; badCharsIdx++ )
			{
				char[] set = badChars[badCharsIdx];
				if ( 1 == set.Length )
				{
					if ( ch == set[0] )
					{
						return true;
					}
				}
				else if ( 2 == set.Length )
				{
					char min = set[0];
					char max = set[1];
					
					if ( min <= ch && max >= ch )
					{
						return true;
					}
				}
			}	
			return false;
		}
			
		
		/// <summary>
		/// Removes from the StringBuilder every character contained in the set.
		/// </summary>
		/// <param name="name">A StringBuilder object to which the cleaning procedure is applied</param>
		/// <param name="badChars">Characters that are to be removed</param>
		static private void RemoveChars(StringBuilder name, char[] badChars)
		{
			for (int badCharsIdx=0; badCharsIdx < badChars.Length; badCharsIdx++ )
			{
				char ch = badChars[badCharsIdx];
				int nameIdx = 0;
				// The index does not move after a removal, so repeated characters next to each
				// other, such as "aa", are all removed.
				while (nameIdx < name.Length)
				{
					if (ch == name[nameIdx])
					{
						name.Remove(nameIdx, 1);
					}
					else
					{
						nameIdx++;
					}
				}
			}
		}
		
		/// <summary>
		/// Removes from the StringBuilder every character contained in the set.
		/// </summary>
		/// <param name="name">A StringBuilder object to which the cleaning procedure is applied</param>
		/// <param name="clearChars">Single characters or min/max ranges that are to be removed</param>
		static private void RemoveChars(StringBuilder name, char[][] clearChars)
		{
			for (int clearCharsIdx=0; clearCharsIdx < clearChars.Length; clearCharsIdx++ )
			{
				char[] set = clearChars[clearCharsIdx];
				if ( 1 == set.Length )
				{
					char ch = set[0];
					int nameIdx = 0;
					while (nameIdx < name.Length)
					{
						if (ch == name[nameIdx])
						{
							name.Remove(nameIdx, 1);
						}
						else
						{
							nameIdx++;
						}
					}
				}
				else if ( 2 == set.Length )
				{
					char min = set[0];
					char max = set[1];
					
					int nameIdx = 0;
					while (nameIdx < name.Length)
					{
						if ( min <= name[nameIdx])
						{
							if ( max >= name[nameIdx] )
							{
								name.Remove(nameIdx, 1);
								// continue skips the increment, because the next character has
								// moved into the current index.
								continue;
							}
						}
						nameIdx++;
					}
				}
			}
		}
		
		/// <summary>
		/// Replaces all occurances of a specified character by a replacement string.
		/// This operation is applied to a StringBuilder, and it only replaces those
		/// characters, which are part of a set.
		/// </summary>
		/// <param name="name">The StringBuilder object to which the replacement operation is applied</param>
		/// <param name="badChars">Characters that are to be replaced</param>
		/// <param name="clearChars">Replacement for each character in the set; null removes it</param>
		static private void ReplaceChars(StringBuilder name, char[] badChars, string[] clearChars)
		{
			// clearChars must have at least as many entries as badChars. A null entry only deletes
			// the character.
			for (int charsIdx=0; charsIdx < badChars.Length; charsIdx++ )
			{
				char ch = badChars[charsIdx];
				int errorIdx = 0;
				while (errorIdx < name.Length)
				{
					if (ch == name[errorIdx])
					{
						name.Remove(errorIdx, 1);
						if (clearChars[charsIdx] != null)
						{
							name.Insert(errorIdx, clearChars[charsIdx]);
							errorIdx += clearChars[charsIdx].Length - 1;
						}
					}
					else
					{
						errorIdx++;
					}
				}
			}
		}
	}
}
