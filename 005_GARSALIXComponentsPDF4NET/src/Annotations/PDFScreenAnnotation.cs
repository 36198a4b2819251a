/*
 * Exposes a screen annotation's movie and placeholder image through its COS dictionary. A
 * MoviePlayerInfo holds a nested chain: rendition, media clip, file specification, embedded-files
 * dictionary and embedded file stream. The movie properties read and write fields deep inside that
 * chain. The public constructor builds the whole chain and stores the player's action under A. The
 * loading constructor builds player info only when an A dictionary exists, so each movie property
 * checks movieInfo and otherwise returns a default or does nothing. Setting Placeholder updates
 * the MK/I entry and calls ProcessStub, which rebuilds the normal appearance from the placeholder
 * form.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.NetStandard;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    /// <summary>
    /// Represents a screen annotation object.
    /// </summary>
    public class PDFScreenAnnotation : PDFAnnotation
    {
        /// <summary>
        /// Stays null only for a loaded annotation without a dictionary-valued A entry; every movie
        /// property checks for that before walking the chain.
        /// </summary>
        private MoviePlayerInfo movieInfo;

        private PDFFormXObject placeholder;

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFScreenAnnotation"/> class.
        /// </summary>
        public PDFScreenAnnotation()
        {
            cosDictionary[PDFNames.Subtype] = PDFNames.Screen;

            annotationType = PDFAnnotationType.Screen;

            // Every link of the chain is created here, so the property accessors can follow the
            // full path once movieInfo itself is non-null.
            movieInfo = new MoviePlayerInfo();
            movieInfo.ScreenAnnot = this;

            movieInfo.Rendition = new MediaRendition();
            movieInfo.Rendition.MediaClip = new MediaClipData();
            movieInfo.Rendition.MediaClip.FileSpecification = new FileSpecificationDictionary();
            movieInfo.Rendition.MediaClip.FileSpecification.ResolveDisk = new EmbeddedFilesDictionary();
            movieInfo.Rendition.MediaClip.FileSpecification.ResolveDisk.EmbeddedFile = new EmbeddedFileStream();

            // The loading constructor reads this A entry back to rebuild the player info.
            cosDictionary[PDFNames.A] = movieInfo.Action;
        }

        internal PDFScreenAnnotation(PDFCosDictionary cosDictionary)
            : base(cosDictionary)
        {
            // Any A value that is not a dictionary leaves movieInfo null, which turns the movie
            // properties into defaults and no-ops.
            PDFCosDictionary A = cosDictionary[PDFNames.A] as PDFCosDictionary;
            if (A != null)
            {
                movieInfo = new MoviePlayerInfo(A);
                movieInfo.ScreenAnnot = this;
            }

            PDFCosDictionary mk = cosDictionary[PDFNames.MK] as PDFCosDictionary;
            if (mk != null)
            {
                PDFCosStream i = mk[PDFNames.I] as PDFCosStream;
                if (i != null)
                {
                    placeholder = new PDFFormXObject(i);
                }
            }

            // An appearance read from the file is preserved: with isStandardAppearance false,
            // ProcessStub only replaces its matrix instead of redrawing it from the placeholder.
            if (appearance != null)
            {
                isStandardAppearance = false;
            }
        }

        /// <summary>
        /// Gets or sets the displayed title of interaction.
        /// </summary>
        public string Title
        {
            get
            {
                // A missing T entry yields an empty string rather than null.
                return cosDictionary.Get<string>(PDFNames.T, "");
            }
            set
            {
                if (value != null)
                {
                    cosDictionary[PDFNames.T] = new PDFCosString(value);
                }
                else
                {
                    // A null title clears the T entry instead of storing an empty string.
                    cosDictionary[PDFNames.T] = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the data of the movie file.
        /// </summary>
        public byte[] MoviePayload
        {
            get
            {
                // Stays null when there is no player info.
                byte[] payload = null;
                if (movieInfo != null)
                {
                    payload = movieInfo.Rendition.MediaClip.FileSpecification.ResolveDisk.EmbeddedFile.Data;
                }
                return payload;
            }
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException("MoviePayload", "MoviePayload cannot be null.");
                }

                // Without player info a non-null payload is accepted but not stored anywhere.
                if (movieInfo != null)
                {
                    movieInfo.Rendition.MediaClip.FileSpecification.ResolveDisk.EmbeddedFile.Data = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the movie file name.
        /// </summary>
        /// <value>The movie file.</value>
        public string MovieFile
        {
            get
            {
                string name = "";
                if (movieInfo != null)
                {
                    name = movieInfo.Rendition.MediaClip.FileSpecification.ResolvePartition;
                }
                return name;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new System.ArgumentNullException("MovieFile", "MovieFile cannot be null or empty.");
                }

                if (movieInfo != null)
                {
                    // Only the file-name part is kept, for example "clips/intro.mp4" becomes
                    // "intro.mp4". The same name is written to the file specification, the
                    // rendition and the media clip.
                    string name = Path.GetFileName(value);
                    movieInfo.Rendition.MediaClip.FileSpecification.ResolvePartition = name;
                    movieInfo.Rendition.Name = name;
                    movieInfo.Rendition.MediaClip.Name = name;
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of the MIME.
        /// </summary>
        /// <value>The MIME.</value>
        public string MimeType
        {
            get
            {
                string mime = null;
                if (movieInfo != null)
                {
                    mime = movieInfo.Rendition.MediaClip.FileSpecification.ResolveDisk.EmbeddedFile.Subtype;
                }
                return mime;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new System.ArgumentNullException("MimeType", "MimeType cannot be null or empty.");
                }

                if (movieInfo != null)
                {
                    // The MIME type goes to both the clip's content type and the embedded file's
                    // subtype; the getter reads it back from the subtype.
                    movieInfo.Rendition.MediaClip.ContentType = value;
                    movieInfo.Rendition.MediaClip.FileSpecification.ResolveDisk.EmbeddedFile.Subtype = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the placeholder form object.
        /// </summary>
        public PDFFormXObject Placeholder
        {
            get
            {
                return placeholder;
            }

            set
            {
                // Reference comparison: assigning the same instance again skips the update and the
                // redraw.
                if (placeholder != value)
                {
                    placeholder = value;
                    if (placeholder != null)
                    {
                        PDFCosDictionary container = cosDictionary[PDFNames.MK] as PDFCosDictionary;
                        if (container == null)
                        {
                            container = new PDFCosDictionary();
                            cosDictionary[PDFNames.MK] = container;
                        }
                        container[PDFNames.I] = placeholder.ContentStreamContainer;
                    }
                    else
                    {
                        PDFCosDictionary container = cosDictionary[PDFNames.MK] as PDFCosDictionary;
                        if (container != null)
                        {
                            container[PDFNames.I] = null;

                            if (container.Count == 0)
                            {
                                cosDictionary[PDFNames.MK] = null;
                            }
                        }
                    }

                    // Any placeholder change switches back to the generated appearance, even when
                    // one was loaded from the file.
                    isStandardAppearance = true;
                    ProcessStub();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether user interface should be displayed while playing a movie in this screen annotation.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if interface is displayed; otherwise, <c>false</c>.
        /// </value>
        public bool ShowMoviePlayerUserInterface
        {
            get
            {
                bool showMoviePlayer = false;
                if (movieInfo != null)
                {
                    showMoviePlayer = movieInfo.Rendition.ShowControls;
                }
                return showMoviePlayer;
            }
            set
            {
                if (movieInfo != null)
                {
                    movieInfo.Rendition.ShowControls = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the duration of movie playing in this screen annotation.
        /// </summary>
        public double Duration
        {
            get
            {
                // -1 is returned when there is no player info to read a duration from.
                double duration = -1;
                if (movieInfo != null)
                {
                    duration = movieInfo.Rendition.Duration;
                }
                return duration;
            }
            set
            {
                if (movieInfo != null)
                {
                    movieInfo.Rendition.Duration = value;
                }
            }
        }

        internal override void ProcessStub()
        {
            if(isStandardAppearance)
            {
                if (placeholder != null)
                {
                    // Size comes from Field first, then DisplayRectangle; with neither, the
                    // appearance is 0 by 0.
                    double width = 0, height = 0;
                    if (Field != null)
                    {
                        width = Field.Width;
                        height = Field.Height;
                    }
                    else if (DisplayRectangle != null)
                    {
                        width = DisplayRectangle.Width;
                        height = DisplayRectangle.Height;
                    }

                    PDFAnnotationAppearance normalAppearance = new PDFAnnotationAppearance(width, height);
                    // The placeholder is stretched to fill the whole appearance box, whatever its
                    // own proportions.
                    normalAppearance.Canvas.DrawFormXObject(placeholder, 0, 0, normalAppearance.Width, normalAppearance.Height);

                    NormalAppearance = normalAppearance;
                }
                else
                {
                    // Without a placeholder, the standard appearance is cleared rather than drawn
                    // empty.
                    NormalAppearance = null;
                }
            }
            else
            {
                // For a loaded appearance only the Matrix entry is replaced, with the array
                // returned by EnableActivity; its content is left untouched.
                PDFCosArray matrix = EnableActivity();
                
                appearance.ContentStreamContainer[PDFNames.Matrix] = matrix;
            }
        }
    }
}
