using System;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// This class provides all the functionality for the String class including
	/// functions to help format and wrap text and compute its bounding box for
	/// a given font and size.
	/// </summary>
    public class DirectoryProvider
    {
        #region constructor, destructor functions

        /// <summary>
        /// The internal constructor keeps other assemblies from creating an instance, since every
        /// member here is static.
        /// </summary>
        internal DirectoryProvider()
		{
		}
		#endregion

		#region public functions and properties
        /// <summary>
        /// This function divides the given string into the correct number of
        /// block sections
        /// </summary>
        /// <param name="text">The string that should be split based on the given
        /// widths
        /// </param>
        /// <param name="font">The font used to display the string
        /// </param>
        /// <returns>
        /// A AssistantTree object with all the necessary properties fulfilled
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// Thrown if the value of text is null
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// Thrown if the value of font is null
        /// </exception>
        public static AssistantTree DisconnectBookmark(string text, ImageQueue font)
        {
            if(text == null)
                throw new System.ArgumentNullException("text");
            if(font == null)
                throw new System.ArgumentNullException("font");

            AssistantTree info = new AssistantTree();
            // The width comes from the font for the whole string, with no wrapping, and the height
            // is the font's line height.
            info.ProcessOutline = font.ReplaceWindow(text);
            info.DetachSolution = font.NavigateOptions;
            return info;
        }

        /// <summary>
        /// This function divides the given string into the correct number of
        /// block sections
        /// </summary>
        /// <param name="text">The string that should be split based on the given
        /// widths
        /// </param>
        /// <param name="font">The font used to display the string
        /// </param>
        /// <param name="fontSize">The font size used to display the string
        /// </param>
        /// <returns>
        /// A XmlFileOptions object with one entry for each row of text in the string
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// Thrown if the value of text is null
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// Thrown if the value of font is null
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown if the value of fontSize is zero or less
        /// </exception>
        public static XmlFileOptions FindCondition(string text, ImageQueue font,
            double fontSize)
        {
            return FindCondition(text, font, fontSize, false);
        }

        /// <summary>
        /// This function divides the given string into the correct number of
        /// block sections
        /// </summary>
        /// <param name="text">The string that should be split based on the given
        /// widths
        /// </param>
        /// <param name="font">The font used to display the string
        /// </param>
        /// <param name="fontSize">The font size used to display the string
        /// </param>
        /// <param name="findLineWidth">Searches and returns the width of the longest
        /// line in the generated list...
        /// </param>
        /// <returns>
        /// A XmlFileOptions object with one entry for each row of text in the string
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// Thrown if the value of text is null
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// Thrown if the value of font is null
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown if the value of fontSize is zero or less
        /// </exception>
        public static XmlFileOptions FindCondition(string text, ImageQueue font,
            double fontSize, bool findLineWidth)
        {
            if(text == null)
                throw new System.ArgumentNullException("text");
            if(font == null)
                throw new System.ArgumentNullException("font");
            if(fontSize <= 0)
                throw new System.ArgumentOutOfRangeException("fontSize");

            System.Collections.Generic.List<NetworkDictionary> textLines =
                new System.Collections.Generic.List<NetworkDictionary>();

            ConnectionSet settings = new ConnectionSet();
            settings.AttachControl = fontSize;
            settings.LoadDrive = findLineWidth;

            // AspectScope.AllocateStub does the wrapping; each returned line is then measured on
            // its own.
            System.Collections.Generic.List<string> lines =
                AspectScope.AllocateStub(text, font, settings);
            for(int index = 0; index < lines.Count; ++index)
            {
                string line = lines[index];
                // A trailing newline is removed before measuring so that it adds nothing to the
                // width, and the line is stored without it.
                line = line.TrimEnd('\n');
                // Every line gets a box at 0,0; placing the lines is left to the caller.
                NetworkDictionary lineInfo = new NetworkDictionary(line,
                    new OptionsCollection(
                        0.0, 0.0,
                        font.ReplaceWindow(line),
                        font.NavigateOptions));
                textLines.Add(lineInfo);
            }

            return new XmlFileOptions(textLines);
        }

        /// <summary>
        /// This function computes the total bounding height for a given
        /// string of text when formatted with the given textWidth
        /// </summary>
        /// <param name="text">The string that should be split based on the given
        /// widths
        /// </param>
        /// <param name="font">The font used to display the string
        /// </param>
        /// <param name="fontSize">The font size used to display the string
        /// </param>
        /// <returns>
        /// The height in points
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// Thrown if the value of text is null
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// Thrown if the value of font is null
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown if the value of fontSize is zero or less
        /// </exception>
        public static double ProcessOutline(string text, ImageQueue font, double fontSize)
        {
            return ProcessOutline(text, font, fontSize, false);
        }

        /// <summary>
        /// This function computes the total bounding height for a given
        /// string of text when formatted with the given textWidth
        /// </summary>
        /// <param name="text">The string that should be split based on the given
        /// widths
        /// </param>
        /// <param name="font">The font used to display the string
        /// </param>
        /// <param name="fontSize">The font size used to display the string
        /// </param>
        /// <param name="findLineWidth">Searches and returns the width of the longest
        /// line in the generated list...
        /// </param>
        /// <returns>
        /// The height in points
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// Thrown if the value of text is null
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// Thrown if the value of font is null
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown if the value of fontSize is zero or less
        /// </exception>
        public static double ProcessOutline(string text, ImageQueue font,
                                            double fontSize, bool findLineWidth)
        {
            ConnectionSet settings = new ConnectionSet();
            settings.AttachControl = fontSize;
            settings.LoadDrive = findLineWidth;
            return ProcessOutline(text, font, settings);
        }

        /// <summary>
        /// This function computes the total bounding height for a given
        /// string of text when formatted with the given textWidth
        /// </summary>
        /// <param name="text">The string that should be split based on the given
        /// widths
        /// </param>
        /// <param name="font">The font used to display the string
        /// </param>
        /// <param name="settings">The object used to load the required settings...</param>
        /// <returns>
        /// The height in points
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// Thrown if the value of text is null
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// Thrown if the value of font is null
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// Thrown if the settings value is null...
        /// </exception>
        public static double ProcessOutline(string text, ImageQueue font,
            ConnectionSet settings)
        {
            if(text == null)
                throw new System.ArgumentNullException("text");
            if(font == null)
                throw new System.ArgumentNullException("font");
            if(settings == null)
            {
                throw new System.ArgumentNullException("settings");
            }

            // The font size check is done inside FindCondition, which throws when the size is zero
            // or less.
            XmlFileOptions textLines = FindCondition(text,
                font, settings.AttachControl, settings.LoadDrive);
            // The height is the line count times the line height plus one gap between each pair of
            // lines; for example, 3 lines of height 12 with a gap of 2 give 3*12 + 2*2 = 40. Empty
            // wrapped output gives minus one gap.
            double height = (textLines.Count *
                font.NavigateOptions) +
                ((textLines.Count - 1) * settings.BuildLine);

            return height;
        }

        /// <summary>
        /// This function will clip the text based on the given width
        /// </summary>
        /// <param name="text">The string that should be split based on the given
        /// widths
        /// </param>
        /// <param name="font">The font used to display the string
        /// </param>
        /// <param name="fontSize">The font size used to display the string
        /// </param>
        /// <param name="widthInPoints">The width in points to use for clipping the
        /// given string
        /// </param>
        /// <returns>
        /// A string with all but the clipped text
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// Thrown if the value of text is null
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// Thrown if the value of font is null
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown if the value of fontSize is zero or less
        /// </exception>
        public static string DetachSolution(string text, ImageQueue font, double fontSize,
            double widthInPoints)
        {
            return DetachSolution(text, font, fontSize, widthInPoints, false);
        }

        /// <summary>
        /// This function will clip the text based on the given width
        /// </summary>
        /// <param name="text">The string that should be split based on the given
        /// widths
        /// </param>
        /// <param name="font">The font used to display the string
        /// </param>
        /// <param name="fontSize">The font size used to display the string
        /// </param>
        /// <param name="widthInPoints">The width in points to use for clipping the
        /// given string
        /// </param>
        /// <param name="findLineWidth">Searches and returns the width of the longest
        /// line in the generated list...
        /// </param>
        /// <returns>
        /// A string with all but the clipped text
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// Thrown if the value of text is null
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// Thrown if the value of font is null
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown if the value of fontSize is zero or less
        /// </exception>
        public static string DetachSolution(string text, ImageQueue font, double fontSize,
            double widthInPoints, bool findLineWidth)
        {
            ConnectionSet settings = new ConnectionSet();
            settings.AttachControl = fontSize;
            settings.DisposeControl = widthInPoints;
            settings.LoadDrive = findLineWidth;
            return DetachSolution(text, font, settings);
        }

        /// <summary>
        /// This function will clip the text based on the given width
        /// </summary>
        /// <param name="text">The string that should be split based on the given
        /// widths
        /// </param>
        /// <param name="font">The font used to display the string
        /// </param>
        /// <param name="settings">The object used to load the required settings...</param>
        /// <returns>
        /// A string with all but the clipped text
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// Thrown if the value of text is null
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// Thrown if the value of font is null
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown if the value of settings.AttachControl is zero or less
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// Thrown if the value of settings is null
        /// </exception>
        public static string DetachSolution(string text, ImageQueue font,
           ConnectionSet settings)
        {
            if(text == null)
                throw new System.ArgumentNullException("text");
            if(font == null)
                throw new System.ArgumentNullException("font");
            if(settings == null)
            {
                throw new System.ArgumentNullException("settings");
            }
            // The exception names "fontSize" to match the overloads, though the value checked is
            // settings.AttachControl.
            if(settings.AttachControl <= 0)
                throw new System.ArgumentOutOfRangeException("fontSize");

            int numLinesPerPageToGenerate = 0;
            System.Collections.Generic.List<string> lines =
                AspectScope.AllocateStub(text, font, settings);
            // The same height formula as ProcessOutline is used to decide whether all lines fit
            // into DisposeControl.
            double totalHeightInPoints = (lines.Count *
                font.NavigateOptions) +
                ((lines.Count - 1) * settings.BuildLine);
            if(totalHeightInPoints <= settings.DisposeControl)
            {
                // since we can print it all just go ahead and set the value...
                numLinesPerPageToGenerate = lines.Count;
            }
            else
            {
                // Each line is given its height plus one gap, and the limit is widened by one gap
                // since the last line needs none; for example, a limit of 50 with a height of 12
                // and a gap of 2 gives 52/14 = 3 lines. The cast truncates toward zero, and the
                // result is capped at the line count.
                numLinesPerPageToGenerate = Math.Min(
                    (int) ((settings.DisposeControl + settings.BuildLine) / (
                    font.NavigateOptions +
                        settings.BuildLine)),
                    lines.Count);
            }

            // and now we have the number of lines that we can write to the page
            // so just write them to the current page...
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Lines are joined as returned, with no separator added, so any line breaks come only
            // from the wrapped text itself.
            for(int index = 0; index < numLinesPerPageToGenerate; ++index)
            {
                sb.Append(lines[index]);
            }

            return sb.ToString();
        }
        #endregion
    }
}
