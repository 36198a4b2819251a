/*
 * Maps a colour setting name written in upper case with underscores to its matching camel-case
 * name. It does this by index across two parallel arrays. A name that is not found, or whose index
 * fails the range test, gives an empty string.
 */
using System;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	internal partial class OutlineSerializer
	{
		/// <summary>
		/// Entry i here pairs with entry i in colorInitialized. For example, SW_GUTTER_COLOUR and
		/// SWGutterColor are both at index 8, so both arrays must keep the same order.
		/// </summary>
		static private String[] wrapperSet = new String[] { "SW_BACKGROUND_COLOUR", "SW_BOOKMARK_COLOUR", "SW_DICTIONARY_COLOUR", "SW_DIRECT_OBJECT_COLOUR", "SW_DIRTY_ALERT_COLOUR", "SW_FIND_MATCH_HIGHLIGHT_BACKGROUND_COLOUR", "SW_FIND_MATCH_HIGHLIGHT_TEXT_COLOUR", "SW_FOCUS_ALERT_COLOUR", "SW_GUTTER_COLOUR", "SW_HANGING_INDENT_COLOUR", "SW_HIGHLIGHT_COLOUR", "SW_INDENT_GUIDE_COLOUR", "SW_KEYWORD_COLOUR", "SW_LINE_NUMBER_COLOUR", "SW_MATCHING_BRACE_BACKGROUND_COLOUR", "SW_MATCHING_BRACE_TEXT_COLOUR", "SW_OUTLINING_COLOUR", "SW_PREPROCESSOR_COLOUR", "SW_REFERENCE_OBJECT_COLOUR", "SW_SEARCH_PATTERN_HIGHLIGHT_BACKGROUND_COLOUR", "SW_SEARCH_PATTERN_HIGHLIGHT_TEXT_COLOUR", "SW_SELECTION_COLOUR", "SW_SELECTION_UNFOCUSED_COLOUR", "SW_STREAM_COLOUR", "SW_STRING_COLOUR", "SW_STRING_ESCAPE_CHARACTER_COLOUR", "SW_UNDEFINED_KEYWORD_COLOUR", "SW_UNKNOWN_COLOUR", "SW_UNMATCHED_BRACE_BACKGROUND_COLOUR", "SW_UNMATCHED_BRACE_TEXT_COLOUR", "SW_WHITESPACE_TEXT_COLOUR", "SW_URL_COLOUR" };
		static private String[] colorInitialized = new String[] { "SWBackgroundColor", "SWBookmarkColor", "SWDictionaryColor", "SWDirectObjectColor", "SWDirtyAlertColor", "SWFindMatchHighlightBackgroundColor", "SWFindMatchHighlightTextColor", "SWFocusAlertColor", "SWGutterColor", "SWHangingIndentColor", "SWHighlightColor", "SWIndentGuideColor", "SWKeywordColor", "SWLineNumberColor", "SWMatchingBraceBackgroundColor", "SWMatchingBraceTextColor", "SWOutliningColor", "SWPreprocessorColor", "SWReferenceObjectColor", "SWSearchPatternHighlightBackgroundColor", "SWSearchPatternHighlightTextColor", "SWSelectionColor", "SWSelectionUnfocusedColor", "SWStreamColor", "SWStringColor", "SWStringEscapeCharacterColor", "SWUndefinedKeywordColor", "SWUnknownColor", "SWUnmatchedBraceBackgroundColor", "SWUnmatchedBraceTextColor", "SWWhitespaceTextColor", "SWURLColor" };

		internal static string ProcessOutline(string wrapperSet)
		{
			string hoverResult = "";
			// The static field is named the same as the parameter, so it needs the class
			// qualifier. Array.IndexOf gives -1 for a name not in the list, and the match is
			// case-sensitive.
			int compositeContentType = Array.IndexOf(OutlineSerializer.wrapperSet, wrapperSet);
			// The lower bound comes from ProcessOutline, and the upper bound keeps the index
			// within colorInitialized. An index below the bound takes the result of the second
			// ProcessOutline test.
			if (compositeContentType >= FileStream.ProcessOutline(26289) ? compositeContentType < OutlineSerializer.colorInitialized.Length : FileStream.ProcessOutline(26293) != 0)
			{
				hoverResult = OutlineSerializer.colorInitialized[compositeContentType];
			}
			return hoverResult;
		}
	}
}
