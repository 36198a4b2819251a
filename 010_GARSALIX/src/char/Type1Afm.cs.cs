/*
 * Parses an AFM text file into a ConfiguredFontMetrics in three passes over one reader: header
 * tags up to StartCharMetrics, one character line at a time up to EndCharMetrics, then skipping
 * everything up to EndFontMetrics. Tag names are mapped to AfmTag values through a Hashtable that
 * is built on the first call and kept in the shared static objectCache for later calls. A missing
 * section, a first line not starting with StartFontMetrics, or a malformed number ends the load
 * with an exception. Once the file has been opened, it is closed in every case.
 */
using System;
using System.Text;
using System.Collections;
using System.Globalization;
using System.IO;

namespace @char
{
	/// <summary>
    /// Loads font metrics from an AFM file
	/// </summary>
	internal class Type1Afm
	{
		/// <summary>
		/// Members are stored as ints in the tag table and switched on below. Adding a tag needs a
		/// member here, an entry in the table and a case in the switch.
		/// </summary>
		private enum AfmTag
		{
			FontName,
			FullName,
			FamilyName,
			Weight,
			FontBBox,
			EncodingScheme,
			CharacterSet,
			CapHeight,
			XHeight,
			Ascender,
			Descender,
			StdHW,
			StdVW,
			UnderlinePosition,
			UnderlineThickness,
			ItalicAngle,
			IsFixedPitch,
			StartCharMetrics
		}

		/// <summary>
        /// Loads the font metrics from the specified file.
		/// </summary>
        /// <param name="pszFileName">A Type1 AFM (.afm) file name</param>
        /// <returns>A new ConfiguredFontMetrics class instance that contains the font metrics loaded from the specified file</returns>
        internal static global::@catch.ConfiguredFontMetrics LoadAfm(string pszFileName)
		{
            // The table is built only while objectCache is null, so whatever that shared field
            // already holds is used as the tag table.
            if (global::@const.@const.objectCache == null)
            {
                // Capacity 36 with load factor 0.5 for the 18 tags added below.
                Hashtable htTags = new Hashtable(36, .5f);
                //Important tags
                htTags.Add("FontName", (int)AfmTag.FontName);
                htTags.Add("FullName", (int)AfmTag.FullName);
                htTags.Add("FamilyName", (int)AfmTag.FamilyName);
                htTags.Add("Weight", (int)AfmTag.Weight);
                htTags.Add("FontBBox", (int)AfmTag.FontBBox);
                htTags.Add("EncodingScheme", (int)AfmTag.EncodingScheme);

                //Other tags
                htTags.Add("CharacterSet", (int)AfmTag.CharacterSet);
                htTags.Add("CapHeight", (int)AfmTag.CapHeight);
                htTags.Add("XHeight", (int)AfmTag.XHeight);
                htTags.Add("Ascender", (int)AfmTag.Ascender);
                htTags.Add("Descender", (int)AfmTag.Descender);
                htTags.Add("StdHW", (int)AfmTag.StdHW);
                htTags.Add("StdVW", (int)AfmTag.StdVW);
                htTags.Add("UnderlinePosition", (int)AfmTag.UnderlinePosition);
                htTags.Add("UnderlineThickness", (int)AfmTag.UnderlineThickness);
                htTags.Add("ItalicAngle", (int)AfmTag.ItalicAngle);
                htTags.Add("IsFixedPitch", (int)AfmTag.IsFixedPitch);
                htTags.Add("StartCharMetrics", (int)AfmTag.StartCharMetrics);
                global::@const.@const.objectCache = htTags;
            }

			//Read AFM file
			if (!pszFileName.ToLower().EndsWith(".afm")) throw new Exception("The '" + pszFileName + "' file does not have .afm extension.");
			FileStream pFileReader;
			StreamReader pTextReader;
			try
			{
				pFileReader = new FileStream(pszFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
				pTextReader = new StreamReader(pFileReader, Encoding.ASCII);
			}
			catch (Exception e)
			{
				throw new Exception("Can not open file '" + pszFileName + "' for reading. Error: " + e.Message);
			}

			try
			{
				//First record must be "StartFontMetrics"
				string pszLine = pTextReader.ReadLine();
				if (pszLine == null) throw new Exception("The '" + pszFileName + "' file is empty.");
				// This is only a prefix test, so the version number after StartFontMetrics is not
				// checked.
				if (!pszLine.StartsWith("StartFontMetrics")) throw new Exception("The '" + pszFileName + "' file is not a valid afm file because it does not starts with StartFontMetrics tag.");

				//Create ConfiguredFontMetrics instance
				global::@catch.ConfiguredFontMetrics pConfiguredFontMetrics = new global::@catch.ConfiguredFontMetrics();
	
				//Read all lines between "StartFontMetrics" and "StartCharMetrics" and 
				//fill ConfiguredFontMetrics instance
				bool bStartCharMetricsFound = false;
				// Each header line is looked up by its first token. Lines whose first token is
				// absent from the table, such as comments, are skipped, and the loop ends on the
				// line naming StartCharMetrics.
				while((pszLine = pTextReader.ReadLine()) != null)
				{
					global::@continue.Tokenizer pParser = new global::@continue.Tokenizer(pszLine);
					string pszTagName = pParser.NextToken();
					if (pszTagName == null) continue;
					object oTag = global::@const.@const.objectCache[pszTagName];
					if (oTag == null) continue;

					//Fill instance with found tags value
					switch ((int)oTag)
					{
						//Important fields
						case (int)AfmTag.FontName:
							pConfiguredFontMetrics.FontName = pParser.NextToken();
							break;
						case (int)AfmTag.FullName:
							pConfiguredFontMetrics.FullName = pParser.NextToken();
							break;
						case (int)AfmTag.FamilyName:
							pConfiguredFontMetrics.FamilyName = pParser.NextToken();
							break;
						case (int)AfmTag.Weight:
							pConfiguredFontMetrics.Weight = pParser.NextToken();
							break;
						case (int)AfmTag.FontBBox:
							// The four numbers are read in the order LLX, LLY, URX, URY and
							// written into the rectangle created by the constructor. Invariant
							// culture keeps the decimal point a period on every locale.
							pConfiguredFontMetrics.FontBBox.LLX = float.Parse(pParser.NextToken(), CultureInfo.InvariantCulture);
							pConfiguredFontMetrics.FontBBox.LLY = float.Parse(pParser.NextToken(), CultureInfo.InvariantCulture);
							pConfiguredFontMetrics.FontBBox.URX = float.Parse(pParser.NextToken(), CultureInfo.InvariantCulture);
							pConfiguredFontMetrics.FontBBox.URY = float.Parse(pParser.NextToken(), CultureInfo.InvariantCulture);
							break;
						case (int)AfmTag.EncodingScheme:
							pConfiguredFontMetrics.EncodingScheme = pParser.NextToken();
							break;

						//Other fields
						case (int)AfmTag.CharacterSet:
							pConfiguredFontMetrics.CharacterSet = pParser.NextToken();
							break;
						case (int)AfmTag.CapHeight:
							pConfiguredFontMetrics.CapHeight = float.Parse(pParser.NextToken(), CultureInfo.InvariantCulture);
							break;
						case (int)AfmTag.XHeight:
							pConfiguredFontMetrics.XHeight = float.Parse(pParser.NextToken(), CultureInfo.InvariantCulture);
							break;
						case (int)AfmTag.Ascender:
							pConfiguredFontMetrics.Ascender = float.Parse(pParser.NextToken(), CultureInfo.InvariantCulture);
							break;
						case (int)AfmTag.Descender:
							pConfiguredFontMetrics.Descender = float.Parse(pParser.NextToken(), CultureInfo.InvariantCulture);
							break;
						case (int)AfmTag.StdHW:
							pConfiguredFontMetrics.StdHW = float.Parse(pParser.NextToken(), CultureInfo.InvariantCulture);
							break;
						case (int)AfmTag.StdVW:
							pConfiguredFontMetrics.StdVW = float.Parse(pParser.NextToken(), CultureInfo.InvariantCulture);
							break;
						case (int)AfmTag.UnderlinePosition:
							pConfiguredFontMetrics.UnderlinePosition = float.Parse(pParser.NextToken(), CultureInfo.InvariantCulture);
							break;
						case (int)AfmTag.UnderlineThickness:
							pConfiguredFontMetrics.UnderlineThickness = float.Parse(pParser.NextToken(), CultureInfo.InvariantCulture);
							break;
						case (int)AfmTag.ItalicAngle:
							pConfiguredFontMetrics.ItalicAngle = float.Parse(pParser.NextToken(), CultureInfo.InvariantCulture);
							break;
						case (int)AfmTag.IsFixedPitch:
							// bool.Parse accepts true or false in any letter case; any other token
							// throws FormatException.
							pConfiguredFontMetrics.IsFixedPitch = bool.Parse(pParser.NextToken());
							break;
						case (int)AfmTag.StartCharMetrics:
							bStartCharMetricsFound = true;
							break;
					}
					// Stops at StartCharMetrics, leaving the count that follows it and all
					// character lines for the next loop.
					if (bStartCharMetricsFound) break;
				}
				if (!bStartCharMetricsFound) throw new Exception("The StartCharMetrics section is missing in '" + pszFileName + "' file.");

				//Read all lines between "StartCharMetrics" and "EndCharMetrics" tags.
				//Fill ConfiguredFontMetrics.CharsMetrics collection.
				bool bEndCharMetricsFound = false;
				float fAverageWidth = 0;
				float fMaxWidth = 0;
				// 999 is a start value above any code, so the first encoded character replaces it.
				// With no encoded character, FirstChar stays 999 and LastChar 0.
				int pszFirstChar = 999;
				int pLastChar = 0;
				while((pszLine = pTextReader.ReadLine()) != null)
				{
					// This is tested before parsing, so the EndCharMetrics line is never parsed as
					// a character.
					if (pszLine.StartsWith("EndCharMetrics")) {bEndCharMetricsFound=true; break;}
					global::@byte.CharacterMetric c = new global::@byte.CharacterMetric();
					//Read code, width and name of the char
					global::@continue.Tokenizer pTags = new global::@continue.Tokenizer(pszLine, ';');
					global::@continue.Tokenizer pParser;	
					pParser = new global::@continue.Tokenizer(pTags.NextToken());
					pParser.NextToken();
					c.Code = int.Parse(pParser.NextToken());
					pParser = new global::@continue.Tokenizer(pTags.NextToken());
					pParser.NextToken();
					c.Width = float.Parse(pParser.NextToken(), CultureInfo.InvariantCulture);
					pParser = new global::@continue.Tokenizer(pTags.NextToken());
					pParser.NextToken();
					c.Name = pParser.NextToken();

					//Save sizes
					if (c.Code != -1) 
					{
						// The space glyph, code 32, supplies AverageWidth, which is not an
						// average. Without an encoded space it stays 0, and GetCharWidth then
						// returns 0 for unknown codes.
						if (c.Code == ' ') fAverageWidth = c.Width;		//Average char width
						if (c.Code < pszFirstChar) pszFirstChar = c.Code;
						if (c.Code > pLastChar) pLastChar = c.Code;
						if (c.Width > fMaxWidth) fMaxWidth = c.Width;    //Max width
					}
				
					//Save metrics for char
					pConfiguredFontMetrics.CharsMetrics.Add(c);
				}
				// Sizes are stored before the EndCharMetrics check, but the exception below means
				// the caller never receives the instance, so partial data is never seen.
				pConfiguredFontMetrics.AverageWidth = fAverageWidth;
				pConfiguredFontMetrics.FirstChar = pszFirstChar;
				pConfiguredFontMetrics.LastChar = pLastChar;
				pConfiguredFontMetrics.MaxWidth = fMaxWidth;
				if (!bEndCharMetricsFound) throw new Exception("The EndCharMetrics section is missing in '" + pszFileName + "' file.");

				//All remaining records are ignored
				bool bEndFontMetricsFound = false;
				// Remaining lines are read and ignored; only the EndFontMetrics line is required.
				while((pszLine = pTextReader.ReadLine()) != null)
				{
					if (pszLine.StartsWith("EndFontMetrics"))
					{
						bEndFontMetricsFound = true;
						break;
					}
				}
				if (!bEndFontMetricsFound) throw new Exception("The EndFontMetrics section is missing in '" + pszFileName + "' file.");
			
				return pConfiguredFontMetrics;
			}
			finally
			{
				// Closing the StreamReader also closes the underlying FileStream.
				pTextReader.Close();
			}
		}
	}
}
