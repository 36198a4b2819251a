using System;
using System.IO;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.IO;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Main;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Fonts;
using GARSALIX.Components.PDF4NET.Graphics.Shading;
using GARSALIX.Components.PDF4NET.Graphics.Patterns;
using GARSALIX.Components.PDF4NET.Graphics.Text;
using GARSALIX.Components.PDF4NET.Graphics.ColorSpace;
using GARSALIX.Components.PDF4NET.Graphics.Image;
using GARSALIX.Components.PDF4NET.PDF3D;
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Forms;

namespace GARSALIX.Components.PDF4NET.Annotations {
	/// <summary>
	/// Class that corresponds to PDF Sound annotation
	/// [PDF v1.5]
	/// </summary>
	public class PDFSoundAnnotation : PDFMarkupAnnotation {
		#region fields

		/// <summary>
		/// Backing stream for the sound entry; both constructors always assign it, so the sound
		/// properties never see it null.
		/// </summary>
		private PDFCosStream sound;

		#endregion

		#region properties

		/// <summary>
		/// Gets or sets the name of the
		/// icon that shall be used in displaying the annotation
		/// </summary>
		/// <exception cref="ArgumentNullException"><paramref name="value"/> is <b>null</b></exception>
		/// @category Sound
		public string Icon {
			// The stored name keeps its leading slash, which is stripped before unformatting; a
			// missing entry defaults to "/" and so reads back as an empty name.
			get { return PDFCosName.Unformat(cosDictionary.GetValue(PDFNames.Name, "/").Substring(1)); }
			set {
				// An empty string is rejected the same way as null, since it would write a bare
				// "/" name.
				if (value == null || value == "")
					throw new ArgumentNullException("value");
				// Assigning the current name is a no-op, so no modification is recorded for it.
				if (value != this.Icon) {
					// generate change event if changed
					if (PDFTextAnnotationIcon.IsStandardIcon(value)) {
						// Names recognised by PDFTextAnnotationIcon are written unformatted and
						// mark the object modified; every other name goes through
						// PDFCosName.Format, and that branch also calls SetBaseObjectModified.
						cosDictionary[PDFNames.Name] = new PDFCosName("/" + value);
						this.SetBaseObjectModified();
					} else {
						cosDictionary[PDFNames.Name] = new PDFCosName("/" + PDFCosName.Format(value));
						this.SetBaseObjectModified();
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets an array of three numbers in the range [0.0, 1.0] that shall specify an
		/// RGB color value that should be used as the background color for the annotation’s icon.
		/// <para>
		/// <b>null</b> value means that the icon has no background color.
		/// </para>
		/// <para>
		/// Default value: black
		/// </para>
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="value"/> has unsupported ColorSpace type</exception>
		/// @category Sound
		public PDFColor InteriorColor {
			get {
				PDFColor result = null;
				// An entry that is missing or is not an array reads back as null, meaning no
				// background colour.
				PDFCosArray interiorColorObject = cosDictionary[PDFNames.C] as PDFCosArray;
				if (interiorColorObject != null) {
					double[] c = interiorColorObject.ToDoubleArray();
					// The component count picks the colour model: 1 is gray, 3 is RGB, 4 is CMYK;
					// any other count also reads back as null.
					switch (c.Length) {
						case 1:
							result = new PDFGrayColor(c[0]);
							break;
						case 3:
							// RGB components in [0, 1] are scaled to bytes with rounding, e.g. 0.5
							// * 255 + 0.5 = 128.0, which gives 128.
							result = new PDFRgbColor(
								(byte)(c[0] * 255d + 0.5d),
								(byte)(c[1] * 255d + 0.5d),
								(byte)(c[2] * 255d + 0.5d));
							break;
						case 4:
							result = new PDFCmykColor(c[0], c[1], c[2], c[3]);
							break;
					} // switch (c.Length)
				} // if (interiorColorObject != null)

				return result;
			}
			set {
				if (value != null) {
					if (value.ColorSpace.Type != PDFColorSpaceType.Gray &&
						value.ColorSpace.Type != PDFColorSpaceType.Rgb &&
						value.ColorSpace.Type != PDFColorSpaceType.Cmyk)
						throw new ArgumentOutOfRangeException("InteriorColor", "Unsupported color space");

					// The colour's own parameters are stored as they are, so a gray colour writes
					// one number and a CMYK colour writes four.
					double[] c = value.Parameters;
					cosDictionary[PDFNames.C] = new PDFCosArray(c);
				} else
					cosDictionary[PDFNames.C] = null;

				this.SetBaseObjectModified();
			}
		}

		/// <summary>
		/// Gets or sets an array of three numbers in the range [0.0, 1.0] that shall specify an
		/// RGB color value that should be used as the background color for the annotation’s icon.
		/// <para>
		/// Default value: <see cref="PDFRgbColor.Black"/>
		/// </para>
		/// </summary>
		/// <exception cref="ArgumentNullException">An attempt to assign <b>null</b> value</exception>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="value"/> has unsupported ColorSpace type</exception>
		/// @category Sound
		public PDFColor OutlineColor {
			get {
				// Without an outline array, or with an array of an unexpected length, the getter
				// returns black rather than null.
				PDFColor result = new PDFRgbColor(0, 0, 0);
				PDFCosArray outlineColorObject = cosDictionary[PDFNames.CA] as PDFCosArray;
				if (outlineColorObject != null) {
					double[] c = outlineColorObject.ToDoubleArray();
					switch (c.Length) {
						case 1:
							result = new PDFGrayColor(c[0]);
							break;
						case 3:
							result = new PDFRgbColor(
								(byte)(c[0] * 255d + 0.5d),
								(byte)(c[1] * 255d + 0.5d),
								(byte)(c[2] * 255d + 0.5d));
							break;
						case 4:
							result = new PDFCmykColor(c[0], c[1], c[2], c[3]);
							break;
					} // switch (c.Length)
				} // if (outlineColorObject != null)

				return result;
			}
			set {
				// Unlike InteriorColor, null is not accepted here, because the getter has no way
				// to report "no outline colour".
				if (value == null)
					throw new ArgumentNullException("OutlineColor");

				if (value.ColorSpace.Type != PDFColorSpaceType.Gray &&
					value.ColorSpace.Type != PDFColorSpaceType.Rgb &&
					value.ColorSpace.Type != PDFColorSpaceType.Cmyk)
					throw new ArgumentOutOfRangeException("OutlineColor", "Unsupported color space");

				double[] c = value.Parameters;
				cosDictionary[PDFNames.CA] = new PDFCosArray(c);
				this.SetBaseObjectModified();
			}
		}

		/// <object name="AP" type="dictionary">
		/// <objdesc>
		/// An appearance dictionary specifying how the annotation shall be presented visually (see Section 8.4.4, “Appearance Streams”).
		/// <para>
		/// NOTE 1: Only the normal appearance is used.
		/// </para>
		/// <para>
		/// NOTE 2: If no appearance is provided PDF4NET will generate it automatically in accordance
		/// with <see cref="Appearance">appearence properties</see>.
		/// </para>
		/// </objdesc>
		/// </object>
		/// <exception cref="ArgumentOutOfRangeException">An attempt to assign invalid value</exception>
		public override PDFAnnotationAppearance NormalAppearance {
			get { return this.appearance; }
			set {
				// The check compares references, so assigning the same appearance object again
				// rewrites nothing.
				if (this.appearance != value) {
					this.appearance = value;

					if (this.appearance != null) {
						PDFCosDictionary appearance = new PDFCosDictionary();
						appearance[PDFNames.N] = this.appearance.ContentStreamContainer;

						cosDictionary[PDFNames.AP] = appearance;
						// From here on the annotation uses the supplied appearance instead of a
						// generated one.
						isStandardAppearance = false;

						// The display rectangle is resized to the appearance, and Rect is
						// recalculated only when the annotation is on a page.
						PDFDisplayRectangle actionType = this.DisplayRectangle;
						if (actionType != null) {
							actionType.Width = this.appearance.Width;
							actionType.Height = this.appearance.Height;

							if (page != null) {
								PDFStandardRectangle rect = PDFAppearanceGenerator.CalculateDisplayRectangle(actionType, page);
								cosDictionary[PDFNames.Rect] = rect.CosArray;
								// The early return skips nothing now, but any step added after the
								// if/else would not run once Rect has been set.
								return;
							} // if (page != null) 
						} // if (displayRectangle != null) 
					} else // if (this.appearance != null)
						cosDictionary[PDFNames.AP] = null;
				}
			}
		}


		#region Sound object

		/// <summary>
		/// Gets or sets the sampling rate, in samples per second.
		/// </summary>
		/// <remarks>
		/// Information from the sound dictionary (including the stream contents)
		/// was moved to the annotation dictionary.
		/// </remarks>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="value"/> is negative</exception>
		/// @category Sound
		public double SamplingRate {
			// Values are read from the sound stream's dictionary, not the annotation dictionary,
			// and an unset rate reads as 0.
			get { return sound.GetValue(PDFNames.R, 0.0d); }
			set {
				// Zero is accepted, so 0 can mean either an explicit rate or an unset one.
				if (value < 0)
					throw new ArgumentOutOfRangeException("SamplingRate", "Sampling rate can't be negative");

				sound[PDFNames.R] = new PDFCosNumber(value);
			}
		}

		/// <summary>
		/// Gets or sets the number of sound channels.
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="value"/> is less than 1</exception>
		/// <remarks>
		/// <para>
		/// Information from the sound dictionary (including the stream contents)
		/// was moved to the annotation dictionary.
		/// </para>
		/// <para>
		/// A value of 1 meant monaural sound, and 2 represents stereo.
		/// </para>
		/// </remarks>
		/// @category Sound
		public int SoundChannels {
			// An unset entry reads as 0, a value the setter itself would reject.
			get { return sound.GetValue(PDFNames.C, 0); }
			set {
				if (value < 1)
					throw new ArgumentOutOfRangeException("Channels", "Number of channels must be at least 1");

				sound[PDFNames.C] = new PDFCosNumber(value);
			}
		}

		/// <summary>
		/// Gets or sets the number of bits per sample value per channel.
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="value"/> is less than 1</exception>
		/// <remarks>
		/// Information from the sound dictionary (including the stream contents)
		/// was moved to the annotation dictionary.
		/// </remarks>
		/// @category Sound
		public int BitsPerSample {
			get { return sound.GetValue(PDFNames.B, 0); }
			set {
				if (value < 1)
					throw new ArgumentOutOfRangeException("Bits", "Bits per sample must be at least 1");

				sound[PDFNames.B] = new PDFCosNumber(value);
			}
		}

		/// <summary>
		/// Gets or sets the encoding format for the sample data.
		/// <para>
		/// Default value: <see cref="PDFSoundAnnotationDataEncoding.Raw"/>.
		/// </para>
		/// </summary>
		/// <remarks>
		/// Information from the sound dictionary (including the stream contents)
		/// was moved to the annotation dictionary.
		/// </remarks>
		/// @category Sound
		public PDFSoundAnnotationDataEncoding SoundEncoding {
			get {
				PDFSoundAnnotationDataEncoding result = PDFSoundAnnotationDataEncoding.Raw;
				// Names other than the four known ones, or a missing entry, fall back to Raw.
				string encoding = sound.GetValue(PDFNames.E, "");
				switch (encoding) {
					case "Raw":
						result = PDFSoundAnnotationDataEncoding.Raw;
						break;
					case "Signed":
						result = PDFSoundAnnotationDataEncoding.Signed;
						break;
					case "muLaw":
						result = PDFSoundAnnotationDataEncoding.MuLaw;
						break;
					case "ALaw":
						result = PDFSoundAnnotationDataEncoding.ALaw;
						break;
				} // switch (encoding)

				return result;
			}
			set {
				// Raw and any unknown enum value are both written as "Raw".
				string encoding = "Raw";
				switch (value) {
					case PDFSoundAnnotationDataEncoding.ALaw:
						encoding = "ALaw";
						break;
					case PDFSoundAnnotationDataEncoding.Signed:
						encoding = "Signed";
						break;
					case PDFSoundAnnotationDataEncoding.MuLaw:
						// The PDF name is case sensitive and is spelled "muLaw", not "MuLaw".
						encoding = "muLaw";
						break;
				} // switch (value)

				sound[PDFNames.E] = new PDFCosName(encoding);
			}
		}

		/// <summary>
		/// Gets or sets the sound data
		/// </summary>
		/// <exception cref="ArgumentNullException">An attempt to assign <b>null</b> reference</exception>
		/// @category Sound
		public byte[] SoundPayload {
			// Reads the decoded (decompressed) bytes; the cast assumes the decoded stream is a
			// PDFBlockStream.
			get { return (sound.DecodedStream as PDFBlockStream).ToArray(); }
			set {
				if (value == null)
					throw new ArgumentNullException("soundPayload", "Sound data can't be null");

				// compress new sound stream
				MemoryStream newSoundStream = new MemoryStream(value);
				// The payload is always stored Flate-compressed, and Filter is set to match, so a
				// reader decodes it correctly.
				sound.InternalStream = GARSALIX.Components.PDF4NET.Core.Filters.Filter.Compress(newSoundStream);
				sound[PDFNames.Filter] = PDFNames.FlateDecode;
				newSoundStream.Dispose();
				newSoundStream = null;
			}
		}

		#endregion

		#endregion

		#region construction

		/// <summary>
		/// Creates new Sound annotation.
		/// </summary>
		public PDFSoundAnnotation() {
			cosDictionary[PDFNames.Subtype] = PDFNames.Sound;
			// Note is the default name here, even though the standard sound icons are Speaker and
			// Microphone.
			cosDictionary[PDFNames.Name] = PDFNames.Note;
			cosDictionary[PDFNames.Rect] = new PDFCosArray(new double[] { 0d, 0d, 20d, 20d });
			// The default background is black, given as three RGB components.
			cosDictionary[PDFNames.C] = new PDFCosArray(new double[] { 0d, 0d, 0d });

			sound = new PDFCosStream();
			// The stream is linked to the annotation before its Type is set; it is the same
			// object, so the order does not matter.
			cosDictionary[PDFNames.Sound] = sound;
			sound[PDFNames.Type] = PDFNames.Sound;

			this.annotationType = PDFAnnotationType.Sound;

			this.NoZoom = true;
			this.NoRotate = true;
			this.Print = true;

			SetBaseObjectModified();
		}

		/// <summary>
		/// Loaded annotations get an empty sound stream when theirs is missing or is not a stream,
		/// so the sound properties always have a target.
		/// </summary>
		internal PDFSoundAnnotation(PDFCosDictionary dict) : base(dict) {
			this.annotationType = PDFAnnotationType.Sound;

			sound = cosDictionary[PDFNames.Sound] as PDFCosStream;
			if (sound == null) {
				sound = new PDFCosStream();
				cosDictionary[PDFNames.Sound] = sound;
			}
			// Type is rewritten even on loaded streams, which normalises any missing or wrong
			// value.
			sound[PDFNames.Type] = PDFNames.Sound;
		}

		#endregion

	}
	
	
	/// <summary>
	/// Standard icon name constants for Sound annotation
	/// </summary>
	public class PDFSoundAnnotationName {
		/// <summary>
		/// Sound icon for a speaker.
		/// </summary>
		public const string Speaker = "Speaker";

		/// <summary>
		/// Sound icon for a microphone.
		/// </summary>
		public const string Microphone = "Microphone";
		
		/// <summary>
		/// Comparison is exact and case sensitive, so "speaker" is not treated as standard.
		/// </summary>
		internal static bool IsStandardIcon(string icon) {
			return icon == Speaker || icon == Microphone;
		}
	}
}
