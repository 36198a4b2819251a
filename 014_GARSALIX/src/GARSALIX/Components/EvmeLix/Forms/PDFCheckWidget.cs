/*
 * Models a check-style widget annotation through its annotation dictionary. It covers the on/off
 * state in /AS and /V, the check symbol code in /MK /CA, the export value stored as the on-state
 * key under /AP /N, and six appearance streams for the checked and unchecked looks in the normal,
 * rollover and down modes. Checking a widget walks every widget of the owning field: those with
 * the same export value are switched on, the others are switched off, and the field's /V follows.
 * LoadAppearances fills the appearance fields from an existing /AP, and CreateAppearance
 * regenerates them by drawing background, border and symbol into each stream. The checked normal
 * look is kept in the inherited appearance field, so Appearance and CheckedNormalAppearance share
 * one slot.
 */
namespace GARSALIX.Components.EvmeLix.Forms
{
	using global::Annotations.Handles;
	using App.Pdf.PageMerging;
	using PdfUtilities;
	using GARSALIX.Components.PDFEngine.PDFObjects;
	using GARSALIX.Components.EvmeLix.Annotations;
	using GARSALIX.Components.EvmeLix.Graphics;
	using GARSALIX.Components.EvmeLix.Graphics.Fonts;
	using System;

	/// <summary>
	/// PDFCheckBoxWidget derives from this class and adds no members of its own.
	/// </summary>
	public class PDFCheckWidget : PDFFieldWidget
	{
		/// <summary>
		/// Never null or empty after construction; the ExportValue setter refuses a null or empty
		/// value.
		/// </summary>
		protected string exportValue;

		// Normal
		private PDFAnnotationAppearance uncheckedNormalAppearance;
		// Rollover
		private PDFAnnotationAppearance checkedRolloverAppearance;
		/// <summary>
		/// Each appearance field mirrors one /AP entry. Setting a field to null through its
		/// property removes that entry, and LoadAppearances fills the fields back from the
		/// dictionary.
		/// </summary>
		private PDFAnnotationAppearance uncheckedRolloverAppearance;
		// Down
		private PDFAnnotationAppearance checkedDownAppearance;
		private PDFAnnotationAppearance uncheckedDownAppearance;

		public PDFCheckWidget() : base()
		{
			// default export value
			this.exportValue = "Yes";
		}

		/// <summary>
		/// The export value comes from the first key of /AP /N other than /Off, with the leading
		/// slash dropped. For example, keys /Off and /On give "On". If /AP, /N or such a key is
		/// missing, "Yes" stays.
		/// </summary>
		internal PDFCheckWidget(PDFCosObject cosObject) : base(cosObject)
		{
			// default export value
			this.exportValue = "Yes";
			PDFDictionary pdfdictionary = GetAnnotationDictionary().GetDictionary("/AP", null);
			if (pdfdictionary != null) {
				PDFDictionary pdfdictionary2 = pdfdictionary.GetDictionary("/N", null);
				if (pdfdictionary2 != null) {
					string[] array = pdfdictionary2.Keys;
					foreach (string text in array) {
						if (!(text == "/Off")) {
							this.exportValue = text.Substring(1);
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns the raw /AS name with its leading slash, or "/Off" when the entry is absent.
		/// Checked and SetAppearanceState compare against this form.
		/// </summary>
		internal string GetAppearanceState()
		{
			string result;

			PDFDictionary obsoleteDict = this.GetAnnotationDictionary();
			result = obsoleteDict.GetText("/AS", "/Off");
			return result;
		}

		/// <summary>
		/// Writes /AS only when the state differs. /V is rewritten only when this annotation
		/// dictionary already holds a non-empty /V; it is never created here, so a widget without
		/// /V keeps /AS alone.
		/// </summary>
		internal void SetAppearanceState(string state)
		{
			if (state != this.GetAppearanceState()) {
				PDFDictionary obsoleteDict = this.GetAnnotationDictionary();
				obsoleteDict.SetNameEntry("/AS", state);

				obsoleteDict = this.GetAnnotationDictionary();
				if (obsoleteDict.GetText("/V", "") != "") {
					obsoleteDict = this.GetAnnotationDictionary();
					obsoleteDict.SetNameEntry("/V", state);
				}
			}
		}

		/// <summary>
		/// The setter swaps the coordinates so that LLX &lt;= URX and LLY &lt;= URY before writing
		/// /Rect. This changes the passed object itself: LLX 50, URX 10 becomes LLX 10, URX 50.
		/// </summary>
		public override PDFRectangle PDFRectangle {
			get {
				return base.PDFRectangle;
			}
			set {
				if (value == null) {
					throw new ArgumentNullException("PDFRectangle", "The annotation rectangle cannot be null.");
				}
				else {
					// The old rectangle is read before /Rect is overwritten, so the size
					// comparison below can tell whether width or height changed. The flag passed
					// to NotifyPropertyChanged is true only then, not for a pure move.
					PDFRectangle pdfrectangle = this.PDFRectangle;
					if (value.LLX > value.URX) {
						double num = value.LLX;
						value.LLX = value.URX;
						value.URX = num;
					}
					if (value.LLY > value.URY) {
						double num = value.LLY;
						value.LLY = value.URY;
						value.URY = num;
					}
					this.GetAnnotationDictionary()["/Rect"] = value.RawRectArray;
					bool flag = pdfrectangle.Width != value.Width || pdfrectangle.Height != value.Height;
					this.NotifyPropertyChanged("PDFRectangle", flag);
				}
			}
		}

		/// <summary>
		/// Getter: yields Custom when /MK or /CA is missing or holds a code outside this table.
		/// Setter: Custom removes /CA, and every other style writes its one-character code into /MK
		/// /CA.
		/// </summary>
		public PDFCheckSymbolStyle CheckSymbolStyle {
			get {
				PDFCheckSymbolStyle result = PDFCheckSymbolStyle.Custom;
				PDFDictionary pdfdictionary = this.GetAnnotationDictionary().GetDictionary("/MK", null);
				if (pdfdictionary != null) {
					string a = pdfdictionary.GetText("/CA", "");
					switch (a) {
						case "4":
							result = PDFCheckSymbolStyle.Check;
							break;
						case "l":
							result = PDFCheckSymbolStyle.Circle;
							break;
						case "8":
							result = PDFCheckSymbolStyle.Cross;
							break;
						case "6":
							result = PDFCheckSymbolStyle.Cross2;
							break;
						case "7":
							result = PDFCheckSymbolStyle.Cross3;
							break;
						case "-":
							result = PDFCheckSymbolStyle.Dash;
							break;
						case "u":
							result = PDFCheckSymbolStyle.Diamond;
							break;
						case "n":
							result = PDFCheckSymbolStyle.Square;
							break;
						case "H":
							result = PDFCheckSymbolStyle.Star;
							break;
					}
				}
				return result;
			}
			set {
				// For a named style, /MK is created and attached when it is absent, so the code
				// always has a dictionary to go into.
				if (value != PDFCheckSymbolStyle.Custom) {
					PDFDictionary pdfdictionary = this.GetAnnotationDictionary().GetDictionary("/MK", null);
					if (pdfdictionary == null) {
						pdfdictionary = new PDFDictionary();
						PDFDictionary obsoleteDict = this.GetAnnotationDictionary();
						obsoleteDict.SetDictionary("/MK", pdfdictionary);
					}
					// Starts as the Check code, so an enum value without a case below still writes
					// a code and is read back as Check.
					string value2 = "4";
					switch (value) {
						case PDFCheckSymbolStyle.Check:
							value2 = "4";
							break;
						case PDFCheckSymbolStyle.Circle:
							value2 = "l";
							break;
						case PDFCheckSymbolStyle.Cross:
							value2 = "8";
							break;
						case PDFCheckSymbolStyle.Cross2:
							value2 = "6";
							break;
						case PDFCheckSymbolStyle.Cross3:
							value2 = "7";
							break;
						case PDFCheckSymbolStyle.Dash:
							value2 = "-";
							break;
						case PDFCheckSymbolStyle.Diamond:
							value2 = "u";
							break;
						case PDFCheckSymbolStyle.Square:
							value2 = "n";
							break;
						case PDFCheckSymbolStyle.Star:
							value2 = "H";
							break;
					}
					pdfdictionary.SetString("/CA", value2);
				}
				else {
					PDFDictionary pdfdictionary = this.GetAnnotationDictionary().GetDictionary("/MK", null);
					if (pdfdictionary != null) {
						pdfdictionary.RemoveEntry("/CA");
						// /MK is dropped only once it is empty, so any other entries it holds
						// survive the removal of /CA.
						if (pdfdictionary.Count == 0) {
							PDFDictionary obsoleteDict = this.GetAnnotationDictionary();
							obsoleteDict.RemoveEntry("/MK");
						}
					}
				}
				// Raised on every assignment, even when the style did not change.
				this.NotifyPropertyChanged("CheckSymbolStyle", true);
			}
		}

		/// <summary>
		/// The getter returns the stored value unescaped. The setter refuses null or empty and
		/// renames the on-state key of /AP /N to match the new value, keeping the stream that was
		/// stored under the old key. Only the /N subdictionary is rekeyed here.
		/// </summary>
		public string ExportValue {
			get {
				return this.exportValue;
			}
			set {
				// The guard tests the new value, so a null or empty value is refused.
				if (value != null && value.Length != 0) {
					// The old key is built before exportValue is overwritten, because afterwards
					// the old name is lost. Names pass through FilterHelpers.EscapeName on both
					// sides.
					string text = "/" + FilterHelpers.EscapeName(this.exportValue);
					this.exportValue = value;
					PDFDictionary pdfdictionary = this.GetAnnotationDictionary().GetDictionary("/AP", null);
					if (pdfdictionary != null) {
						PDFDictionary pdfdictionary2 = pdfdictionary.GetDictionary("/N", null);
						if (pdfdictionary2 != null) {
							PDFObject pdfobject = pdfdictionary2.GetEntry(text);
							pdfdictionary2.RemoveEntry(text);
							pdfdictionary2.SetEntry("/" + FilterHelpers.EscapeName(this.exportValue), pdfobject);
						}
					}
				}
				else {
					throw new ArgumentException("ExportValue cannot be null or an empty string for a check widget.");
				}
			}
		}

		public bool Checked {
			get {
				// True when /AS equals a slash plus the export value; for example, export value
				// "Yes" and /AS /Yes.
				return this.GetAppearanceState() == "/" + this.ExportValue;
			}
			set {
				// The value lives on the field dictionary. When that dictionary has no /T, its
				// /Parent is used instead, so /V is written where the named field sits.
				PDFCosObject pdfcosObject = base.Field.GetCosObject();
				if (pdfcosObject.Dictionary.GetText("/T", "") == "") {
					pdfcosObject = pdfcosObject.Dictionary.GetCosObject("/Parent", null);
				}
				// Nothing is touched when the requested state already holds, so no widget raises a
				// notification.
				if (value != this.Checked) {
					if (value) {
						PDFDictionary obsoleteDict = pdfcosObject.Dictionary;
						// /V is reset first, then set again from each widget that turns on. If no
						// widget matches, the field ends with /V /Off.
						obsoleteDict.SetNameEntry("/V", "/Off");
						// Acts like a radio group: widgets sharing this export value go to the on
						// state, all others go to /Off. Every widget is flagged for appearance
						// change and notifies.
						for (int i = 0; i < base.Field.Widgets.Count; i++) {
							PDFCheckWidget pdfcheckWidget = base.Field.Widgets[i] as PDFCheckWidget;
							if (pdfcheckWidget.ExportValue == this.ExportValue) {
								pdfcheckWidget.SetAppearanceState("/" + FilterHelpers.EscapeName(this.ExportValue));
								obsoleteDict = pdfcosObject.Dictionary;
								obsoleteDict.SetNameEntry("/V", pdfcheckWidget.GetAppearanceState());
							}
							else {
								pdfcheckWidget.SetAppearanceState("/Off");
							}
							pdfcheckWidget.hasAppearanceChanged = true;
							pdfcheckWidget.NotifyPropertyChanged("Checked");
						}
					}
					else {
						// Unchecking touches only widgets with the same export value. /V is
						// cleared only when it still names that widget's state, so a value owned
						// by another state is left as it is.
						for (int i = 0; i < base.Field.Widgets.Count; i++) {
							PDFCheckWidget pdfcheckWidget = base.Field.Widgets[i] as PDFCheckWidget;
							if (pdfcheckWidget.ExportValue == this.ExportValue) {
								PDFDictionary obsoleteDict = pdfcosObject.Dictionary;
								if (obsoleteDict.GetText("/V", "") == pdfcheckWidget.GetAppearanceState()) {
									obsoleteDict = pdfcosObject.Dictionary;
									obsoleteDict.SetNameEntry("/V", "/Off");
								}
								pdfcheckWidget.SetAppearanceState("/Off");
								pdfcheckWidget.hasAppearanceChanged = true;
								pdfcheckWidget.NotifyPropertyChanged("Checked");
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// An alias of CheckedNormalAppearance; setting it runs that setter, including the /AP
		/// update.
		/// </summary>
		public PDFAnnotationAppearance Appearance {
			get {
				return this.appearance;
			}
			set {
				this.CheckedNormalAppearance = value;
			}
		}

		public PDFAnnotationAppearance CheckedNormalAppearance {
			get {
				return this.appearance;
			}
			// Stores the stream under /AP /N with the slash-prefixed export value as key.
			// Notification is skipped while enableAppearanceChangedNotification is false, which
			// CreateAppearance uses for its internal replacement.
			set {
				if (this.appearance != value) {
					this.appearance = value;
					this.SetAppearanceEntry("/N", "/" + this.ExportValue, this.appearance);
					if (this.enableAppearanceChangedNotification) {
						this.NotifyPropertyChanged("CheckedNormalAppearance", false);
					}
				}
			}
		}

		public PDFAnnotationAppearance UncheckedNormalAppearance {
			get {
				return this.uncheckedNormalAppearance;
			}
			set {
				// Keyed /Off under /N. Like the checked setter, it only notifies when
				// notifications are enabled.
				if (this.uncheckedNormalAppearance != value) {
					this.uncheckedNormalAppearance = value;
					this.SetAppearanceEntry("/N", "/Off", this.uncheckedNormalAppearance);
					if (this.enableAppearanceChangedNotification) {
						this.NotifyPropertyChanged("UncheckedNormalAppearance", false);
					}
				}
			}
		}

		public PDFAnnotationAppearance CheckedRolloverAppearance {
			get {
				return this.checkedRolloverAppearance;
			}
			set {
				// Rollover and down setters always notify, unlike the two normal-mode setters.
				if (this.checkedRolloverAppearance != value) {
					this.checkedRolloverAppearance = value;
					this.SetAppearanceEntry("/R", "/" + this.ExportValue, this.checkedRolloverAppearance);
					this.NotifyPropertyChanged("CheckedRolloverAppearance", false);
				}
			}
		}

		public PDFAnnotationAppearance UncheckedRolloverAppearance {
			get {
				return this.uncheckedRolloverAppearance;
			}
			set {
				if (this.uncheckedRolloverAppearance != value) {
					this.uncheckedRolloverAppearance = value;
					this.SetAppearanceEntry("/R", "/Off", this.uncheckedRolloverAppearance);
					this.NotifyPropertyChanged("UncheckedRolloverAppearance", false);
				}
			}
		}

		public PDFAnnotationAppearance CheckedDownAppearance {
			get {
				return this.checkedDownAppearance;
			}
			set {
				if (this.checkedDownAppearance != value) {
					this.checkedDownAppearance = value;
					this.SetAppearanceEntry("/D", "/" + this.ExportValue, this.checkedDownAppearance);
					this.NotifyPropertyChanged("CheckedDownAppearance", false);
				}
			}
		}

		public PDFAnnotationAppearance UncheckedDownAppearance {
			get {
				return this.uncheckedDownAppearance;
			}
			set {
				if (this.uncheckedDownAppearance != value) {
					this.uncheckedDownAppearance = value;
					this.SetAppearanceEntry("/D", "/Off", this.uncheckedDownAppearance);
					this.NotifyPropertyChanged("UncheckedDownAppearance", false);
				}
			}
		}

		/// <summary>
		/// With a stream, creates /AP and the mode subdictionary when they are missing and stores
		/// the stream under the state key. With null, removes the state key and drops the mode
		/// subdictionary once it is empty; /AP itself is kept even when empty.
		/// </summary>
		private void SetAppearanceEntry(string appearanceType, string state, PDFAnnotationAppearance targetAppearance)
		{
			if (targetAppearance != null) {
				PDFDictionary obsoleteDict = this.GetAnnotationDictionary();
				PDFDictionary pdfdictionary = obsoleteDict.GetDictionary("/AP", null);
				if (pdfdictionary == null) {
					pdfdictionary = new PDFDictionary();
					obsoleteDict = this.GetAnnotationDictionary();
					obsoleteDict.SetDictionary("/AP", pdfdictionary);
				}
				PDFDictionary pdfdictionary2 = pdfdictionary.GetDictionary(appearanceType, null);
				if (pdfdictionary2 == null) {
					pdfdictionary2 = new PDFDictionary();
					pdfdictionary.SetDictionary(appearanceType, pdfdictionary2);
				}
				pdfdictionary2.SetCosObject(state, targetAppearance.GetCosObject());
			}
			else {
				PDFDictionary obsoleteDict = this.GetAnnotationDictionary();
				PDFDictionary pdfdictionary = obsoleteDict.GetDictionary("/AP", null);
				if (pdfdictionary != null) {
					PDFDictionary pdfdictionary2 = pdfdictionary.GetDictionary(appearanceType, null);
					if (pdfdictionary2 != null) {
						pdfdictionary2.RemoveEntry(state);
						if (pdfdictionary2.Count == 0) {
							pdfdictionary.RemoveEntry(appearanceType);
						}
					}
				}
			}
		}

		/// <summary>
		/// For each of /N, /R and /D, the /Off key fills the unchecked field and any other key
		/// fills the checked field. If there are several non-Off keys, the last one in key order
		/// wins. A key that yields no cos object leaves its field unchanged.
		/// </summary>
		internal override void LoadAppearances()
		{
			PDFDictionary obsoleteDict = this.GetAnnotationDictionary();
			PDFDictionary pdfdictionary = obsoleteDict.GetDictionary("/AP", null);
			if (pdfdictionary != null) {
				PDFDictionary pdfdictionary2 = pdfdictionary.GetDictionary("/N", null);
				if (pdfdictionary2 != null) {
					string[] array = pdfdictionary2.Keys;
					foreach (string text in array) {
						if (text == "/Off") {
							PDFCosObject pdfcosObject = pdfdictionary2.GetCosObject(text, null);
							if (pdfcosObject != null) {
								this.uncheckedNormalAppearance = new PDFAnnotationAppearance(pdfcosObject);
							}
						}
						else {
							PDFCosObject pdfcosObject = pdfdictionary2.GetCosObject(text, null);
							if (pdfcosObject != null) {
								// The checked normal stream goes into the inherited appearance
								// field, which CheckedNormalAppearance returns.
								this.appearance = new PDFAnnotationAppearance(pdfcosObject);
							}
						}
					}
				}
				pdfdictionary2 = pdfdictionary.GetDictionary("/R", null);
				if (pdfdictionary2 != null) {
					string[] array = pdfdictionary2.Keys;
					foreach (string text in array) {
						if (text == "/Off") {
							PDFCosObject pdfcosObject = pdfdictionary2.GetCosObject(text, null);
							if (pdfcosObject != null) {
								this.uncheckedRolloverAppearance = new PDFAnnotationAppearance(pdfcosObject);
							}
						}
						else {
							PDFCosObject pdfcosObject = pdfdictionary2.GetCosObject(text, null);
							if (pdfcosObject != null) {
								this.checkedRolloverAppearance = new PDFAnnotationAppearance(pdfcosObject);
							}
						}
					}
				}
				pdfdictionary2 = pdfdictionary.GetDictionary("/D", null);
				if (pdfdictionary2 != null) {
					string[] array = pdfdictionary2.Keys;
					foreach (string text in array) {
						if (text == "/Off") {
							PDFCosObject pdfcosObject = pdfdictionary2.GetCosObject(text, null);
							if (pdfcosObject != null) {
								this.uncheckedDownAppearance = new PDFAnnotationAppearance(pdfcosObject);
							}
						}
						else {
							PDFCosObject pdfcosObject = pdfdictionary2.GetCosObject(text, null);
							if (pdfcosObject != null) {
								this.checkedDownAppearance = new PDFAnnotationAppearance(pdfcosObject);
							}
						}
					}
				}
			}
		}

		internal override void CreateAppearance()
		{
			// The old rendered metafile is cleared before the checked normal appearance is
			// replaced by a fresh, empty one.
			if (this.appearance != null) {
				this.appearance.GetCosObject().SetRenderedMetafile(null);
				this.appearance = null;
			}
			// Notifications are turned off around the assignment, so this internal replacement
			// raises no change event. The setter still registers the new stream under /AP /N.
			this.enableAppearanceChangedNotification = false;
			this.Appearance = new PDFAnnotationAppearance();
			this.enableAppearanceChangedNotification = true;
			this.RenderAppearance(this.appearance, "/N", true);
			// The unchecked normal stream is reused after its metafile is cleared, or created if
			// missing. Either way both normal states get drawn.
			if (this.uncheckedNormalAppearance != null) {
				this.uncheckedNormalAppearance.GetCosObject().SetRenderedMetafile(null);
			}
			else {
				this.enableAppearanceChangedNotification = false;
				this.UncheckedNormalAppearance = new PDFAnnotationAppearance();
				this.enableAppearanceChangedNotification = true;
			}
			this.RenderAppearance(this.uncheckedNormalAppearance, "/N", false);
			// Rollover and down streams are only re-rendered when they already exist; this method
			// never creates them.
			if (this.checkedRolloverAppearance != null) {
				this.checkedRolloverAppearance.GetCosObject().SetRenderedMetafile(null);
				this.RenderAppearance(this.checkedRolloverAppearance, "/R", true);
			}
			if (this.uncheckedRolloverAppearance != null) {
				this.uncheckedRolloverAppearance.GetCosObject().SetRenderedMetafile(null);
				this.RenderAppearance(this.uncheckedRolloverAppearance, "/R", false);
			}
			if (this.checkedDownAppearance != null) {
				this.checkedDownAppearance.GetCosObject().SetRenderedMetafile(null);
				this.RenderAppearance(this.checkedDownAppearance, "/D", true);
			}
			if (this.uncheckedDownAppearance != null) {
				this.uncheckedDownAppearance.GetCosObject().SetRenderedMetafile(null);
				this.RenderAppearance(this.uncheckedDownAppearance, "/D", false);
			}
			// Marks the result as changed and as the standard generated appearance.
			this.hasAppearanceChanged = true;
			this.isStandardAppearance = true;
		}

		/// <summary>
		/// Draws nothing when the widget rectangle is empty. Otherwise the output is wrapped in q
		/// ... Q around background, border and, when drawSymbol is true, the symbol.
		/// </summary>
		private void RenderAppearance(PDFAnnotationAppearance targetAppearance, string appearanceType, bool drawSymbol)
		{
			if (this.PDFRectangle.IsEmpty) {
				return;
			}
			PDFRectangle pdfrectangle = this.GetRectangle();
			// A non-positive width or height from GetRectangle leaves the stream's earlier size in
			// place.
			if (pdfrectangle.Width > 0.0) {
				targetAppearance.Width = pdfrectangle.Width;
			}
			if (pdfrectangle.Height > 0.0) {
				targetAppearance.Height = pdfrectangle.Height;
			}
			// q stands on a line of its own after the content a loaded appearance already has, and Q
			// closes it below.
			FilterHelpers.WriteAsciiString(targetAppearance.GetContentWriter().GetContentObject().InternalStream, "\n");
			targetAppearance.GetContentWriter().SaveState();
			PDFArray pdfarray = this.GetMatrix();
			PDFDictionary obsoleteDict = targetAppearance.GetCosObject().Dictionary;
			obsoleteDict.SetArray("/Matrix", pdfarray);
			this.DrawBackground(targetAppearance);
			// DrawBorder returns the area inside the border, which becomes the symbol area. Its
			// second argument is true only for the down mode.
			PDFRectangle contentRectangle = this.DrawBorder(targetAppearance, appearanceType == "/D");
			if (drawSymbol) {
				this.DrawCheckSymbol(targetAppearance, contentRectangle);
			}
			ContentOperators.WriteOperator(targetAppearance.GetContentWriter().GetContentObject().InternalStream, "Q");
			// The whole content stream, including any content it held before, is replaced by its
			// compressed form, and /Filter /FlateDecode is set to match.
			targetAppearance.GetContentWriter().GetContentObject().Stream = FilterHelpers.CompressWithCipher(targetAppearance.GetContentWriter().GetContentObject().Stream, null, 0);
			obsoleteDict = targetAppearance.GetContentWriter().GetContentObject().Dictionary;
			obsoleteDict.SetNameEntry("/Filter", "/FlateDecode");
		}

		/// <summary>
		/// Shrinks the given rectangle by 2 on every side, changing the caller's object. For
		/// example, 0,0,20,20 becomes 2,2,18,18, which is 16 wide. Nothing is drawn when TextColor
		/// is null or the style is Custom. Fill and stroke both use the text colour.
		/// </summary>
		private void DrawCheckSymbol(PDFAnnotationAppearance targetAppearance, PDFRectangle symbolRectangle)
		{
			symbolRectangle.LLX += 2.0;
			symbolRectangle.LLY += 2.0;
			symbolRectangle.URX -= 2.0;
			symbolRectangle.URY -= 2.0;
			PDFDeviceColor textColor = this.TextColor;
			if (textColor != null) {
				ContentOperators.SetFillColorSpace(targetAppearance.GetContentWriter().GetContentObject().InternalStream, textColor);
				ContentOperators.SetFillColor(targetAppearance.GetContentWriter().GetContentObject().InternalStream, textColor);
				ContentOperators.SetStrokeColorSpace(targetAppearance.GetContentWriter().GetContentObject().InternalStream, textColor);
				ContentOperators.SetStrokeColor(targetAppearance.GetContentWriter().GetContentObject().InternalStream, textColor);
				switch (this.CheckSymbolStyle) {
					case PDFCheckSymbolStyle.Check:
						// The four matrices move the origin to the rectangle's top-left corner,
						// scale the fixed path by the rectangle's width and height over fixed
						// divisors, shift it, and flip the y axis so path coordinates grow
						// downward. The path string is written as is.
						ContentOperators.ConcatMatrix(targetAppearance.GetContentWriter().GetContentObject().InternalStream, 1.0, 0.0, 0.0, 1.0, symbolRectangle.LLX, symbolRectangle.URY);
						ContentOperators.ConcatMatrix(targetAppearance.GetContentWriter().GetContentObject().InternalStream, symbolRectangle.Width / 11.83, 0.0, 0.0, symbolRectangle.Height / 11.426, 0.0, 0.0);
						ContentOperators.ConcatMatrix(targetAppearance.GetContentWriter().GetContentObject().InternalStream, 1.0, 0.0, 0.0, 1.0, -1.3007813, 1.4000387);
						ContentOperators.ConcatMatrix(targetAppearance.GetContentWriter().GetContentObject().InternalStream, 1.0, 0.0, 0.0, -1.0, 0.0, 0.0);
						string text = "12.867188 1.4000387 m 13.130859 1.85707 l 11.414063 3.0699606 9.8232422 4.6051168 8.3583984 6.4625387 c 6.8935547 8.3199606 5.8359375 10.139297 5.1855469 11.920547 c 4.7988281 12.175429 l 4.4648438 12.392226 4.1777344 12.609023 3.9375 12.82582 c 3.8964844 12.614882 3.7822266 12.275039 3.5947266 11.806289 c 3.3925781 11.305312 l 2.953125 10.221328 2.5825195 9.4640036 2.2807617 9.0333395 c 1.9790039 8.6026754 1.6523438 8.3697653 1.3007813 8.334609 c 1.7753906 7.9010153 2.1884766 7.6842184 2.5400391 7.6842184 c 3.0263672 7.6842184 3.5595703 8.3375387 4.1396484 9.6441793 c 4.4560547 10.347304 l 5.4931641 8.4898825 6.7456055 6.778945 8.2133789 5.2144918 c 9.6811523 3.6500387 11.232422 2.3785543 12.867188 1.4000387 f ";
						FilterHelpers.WriteAsciiString(targetAppearance.GetContentWriter().GetContentObject().InternalStream, text);
						return;
					case PDFCheckSymbolStyle.Circle:
						// The ellipse fills the whole inset rectangle.
						ContentOperators.AppendEllipse(targetAppearance.GetContentWriter().GetContentObject().InternalStream, symbolRectangle.LLX, symbolRectangle.LLY, symbolRectangle.Width, symbolRectangle.Height, 0.0);
						ContentOperators.Fill(targetAppearance.GetContentWriter().GetContentObject().InternalStream);
						return;
					// All three cross styles draw the same two diagonals, stroked 1 unit wide.
					case PDFCheckSymbolStyle.Cross:
					case PDFCheckSymbolStyle.Cross2:
					case PDFCheckSymbolStyle.Cross3:
						ContentOperators.SetLineWidth(targetAppearance.GetContentWriter().GetContentObject().InternalStream, 1.0);
						ContentOperators.AppendLine(targetAppearance.GetContentWriter().GetContentObject().InternalStream, symbolRectangle.LLX, symbolRectangle.LLY, symbolRectangle.URX, symbolRectangle.URY);
						ContentOperators.AppendLine(targetAppearance.GetContentWriter().GetContentObject().InternalStream, symbolRectangle.LLX, symbolRectangle.URY, symbolRectangle.URX, symbolRectangle.LLY);
						ContentOperators.Stroke(targetAppearance.GetContentWriter().GetContentObject().InternalStream);
						return;
					case PDFCheckSymbolStyle.Dash:
						// A bar 2 high, inset another 2 at each side and centred vertically. For
						// an inset rectangle of 2,2,18,18: x = 4, y = 2 + (16 - 2) / 2 = 9, width
						// 12.
						ContentOperators.AppendRectangle(targetAppearance.GetContentWriter().GetContentObject().InternalStream, symbolRectangle.LLX + 2.0, symbolRectangle.LLY + (symbolRectangle.Height - 2.0) / 2.0, symbolRectangle.Width - 4.0, 2.0, 0.0);
						ContentOperators.Fill(targetAppearance.GetContentWriter().GetContentObject().InternalStream);
						return;
					case PDFCheckSymbolStyle.Diamond:
						// The vertices are the midpoints of the four sides. The fill closes the
						// open path back to the first point.
						ContentOperators.MoveTo(targetAppearance.GetContentWriter().GetContentObject().InternalStream, symbolRectangle.LLX, symbolRectangle.LLY + symbolRectangle.Height / 2.0);
						ContentOperators.LineTo(targetAppearance.GetContentWriter().GetContentObject().InternalStream, symbolRectangle.LLX + symbolRectangle.Width / 2.0, symbolRectangle.URY);
						ContentOperators.LineTo(targetAppearance.GetContentWriter().GetContentObject().InternalStream, symbolRectangle.URX, symbolRectangle.LLY + symbolRectangle.Height / 2.0);
						ContentOperators.LineTo(targetAppearance.GetContentWriter().GetContentObject().InternalStream, symbolRectangle.LLX + symbolRectangle.Width / 2.0, symbolRectangle.LLY);
						ContentOperators.Fill(targetAppearance.GetContentWriter().GetContentObject().InternalStream);
						return;
					case PDFCheckSymbolStyle.Square:
						ContentOperators.AppendRectangle(targetAppearance.GetContentWriter().GetContentObject().InternalStream, symbolRectangle.LLX, symbolRectangle.LLY, symbolRectangle.Width, symbolRectangle.Height, 0.0);
						ContentOperators.Fill(targetAppearance.GetContentWriter().GetContentObject().InternalStream);
						return;
					case PDFCheckSymbolStyle.Star:
						// Uses the same placement scheme as Check, with its own divisors and
						// offsets.
						ContentOperators.ConcatMatrix(targetAppearance.GetContentWriter().GetContentObject().InternalStream, 1.0, 0.0, 0.0, 1.0, symbolRectangle.LLX, symbolRectangle.URY);
						ContentOperators.ConcatMatrix(targetAppearance.GetContentWriter().GetContentObject().InternalStream, symbolRectangle.Width / 11.9, 0.0, 0.0, symbolRectangle.Height / 11.324, 0.0, 0.0);
						ContentOperators.ConcatMatrix(targetAppearance.GetContentWriter().GetContentObject().InternalStream, 1.0, 0.0, 0.0, 1.0, -1.7688802, 3.052578);
						ContentOperators.ConcatMatrix(targetAppearance.GetContentWriter().GetContentObject().InternalStream, 1.0, 0.0, 0.0, -1.0, 0.0, 0.0);
						string text2 = "7.71875 3.052578 m 9.1236982 7.3774481 l 13.66862 7.3774481 l 9.9954424 10.051928 l 11.400391 14.376797 l 7.71875 11.702318 l 4.0371094 14.376797 l 5.4420571 10.051928 l 1.7688802 7.3774481 l 6.3138022 7.3774481 l f";
						FilterHelpers.WriteAsciiString(targetAppearance.GetContentWriter().GetContentObject().InternalStream, text2);
						return;
				}
			}
		}

		/// <summary>
		/// When no font is given, the base string is prefixed with ZapfDingbats at size 0, which in
		/// a PDF default appearance string means auto-sized text.
		/// </summary>
		internal override string GetDefaultAppearance(PDFFontBase font, PDFDeviceColor textColor)
        {
			string text = base.GetDefaultAppearance(font, textColor);
			if (font == null) {
				text = "/ZapfDingbats 0 Tf " + text;
			}
			return text;
		}
	}
}
