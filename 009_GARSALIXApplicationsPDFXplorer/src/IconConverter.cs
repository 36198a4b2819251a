/*
 * Keeps a shading's PDF dictionary (BuildAssistant) in step with its properties and draws the
 * shading's content. Each setter writes its entry and then calls FormatRegistry(true), which
 * rebuilds a new ViewEditor dictionary from scratch. That dictionary holds a size pair, a matrix
 * and a content stream written through PaneSerializer: an optional function fill, an optional
 * background, and then a closed four-arc outline. The nextCancel QueueScope supplies the shift,
 * type and start point that FormatRegistry reads. ToggleMemory writes these settings as XML
 * attributes, and Detach reads them back through the same setters, so loading also triggers
 * rebuilds.
 */
using System;
using System.Xml;
using System.Text;
using System.Drawing;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Xml;
using GARSALIX.Components.PDF4NET.Graphics;
namespace GARSALIX.Applications.PDFXplorer {
	/// <summary>
	/// Specifies the properties of the IconConverter object.
	/// </summary>
	public class IconConverter: DatabaseDesigner {

		/// <summary>
		/// Creates a new shading: it sets default entries, then builds the content once with
		/// FormatRegistry(false).
		/// </summary>
		public IconConverter() {
			BuildAssistant[AspectSettings.logDisposed] = AspectSettings.rootColor;
			BuildAssistant[AspectSettings.versionInitialized] = new PdfArray(new double[] {0.25, 0.75});
			BuildAssistant[AspectSettings.namesCache] = new PdfArray(new double[] {0.25});

			category = VectorToken.FilterByKey;

			FormatRegistry(false);
		}

		/// <summary>
		/// Loading constructor. It wraps an existing dictionary and does not rebuild, so the
		/// content already stored in keywordsID stays as it is.
		/// </summary>
		internal IconConverter(PdfDictionary keywordsID): base(keywordsID) {
			category = VectorToken.GrayScale;

			PdfDictionary cacheBoth = keywordsID[AspectSettings.idCollection] as PdfDictionary;
			if (cacheBoth != null) {
				nextCancel = new QueueScope(cacheBoth);
				// Sets this object as the scope's ToggleDialog so that the scope is linked back to
				// its owner, as the AllocateComponent setter also does.
				nextCancel.ToggleDialog = this;
			}
		}



		/// <summary>
		/// Gradient settings shared by the constructors, AllocateComponent, FormatRegistry and
		/// ToggleMemory; null means FormatRegistry uses its defaults.
		/// </summary>
		private QueueScope nextCancel;

		/// <summary>
		/// Gets or sets the background color of the shading.
		/// </summary>
		public MethodSerializer ShowConnection {
			get {
				MethodSerializer interpolationFunction = null;
				PdfArray reference = BuildAssistant[AspectSettings.reasonCollection] as PdfArray;
				if (reference != null) {
					// The array length selects the colour type. A length of 1 gives
					// ConfigAttribute, 3 gives ConditionContext and 4 gives StubQueue. Any other
					// length, or a missing entry, returns null.
					double[] help = reference.IncreaseDomain();
					switch (help.Length) {
						case 1:
							interpolationFunction = new ConfigAttribute(help[0]);
							break;
						case 3:
							// Each 0..1 component is scaled to a byte with rounding; for example,
							// 0.5 becomes (byte)(0.5*255+0.5) = 128.
							interpolationFunction = new ConditionContext(
								(byte)(help[0] * byte.MaxValue + 0.5), 
								(byte)(help[1] * byte.MaxValue + 0.5), 
								(byte)(help[2] * byte.MaxValue + 0.5));
							break;
						case 4:
							interpolationFunction = new StubQueue(help[0], help[1], help[2], help[3]);
							break;
					}
				}
				return interpolationFunction;
			}
			set {
				if (ShowConnection != value) {
					if (value != null) {
						// Only these three ExitDevice values are accepted; any other value throws
						// before the dictionary is touched.
						if (value.NavigateAssembly.ExitDevice != StoreStream.PdfJpxCodec && value.NavigateAssembly.ExitDevice != StoreStream.PdfDctCodec && value.NavigateAssembly.ExitDevice != StoreStream.PdfVectorCodec) 
							throw new System.ArgumentOutOfRangeException("colorType", "Color operation done in the specified color type.");
						double[] help = value.UncheckTextFile;
						BuildAssistant[AspectSettings.reasonCollection] = new PdfArray(help);
					} else {
						BuildAssistant[AspectSettings.reasonCollection] = null;
					}
					// Runs on both set and clear, so the drawn content always reflects the current
					// background.
					FormatRegistry(true);
				}
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="QueueScope"/> object that holds the gradient settings of the shading.
		/// </summary>
		public QueueScope AllocateComponent {
			get {
				return nextCancel;
			}
			set {
				nextCancel = value;
				if (nextCancel != null) {
					BuildAssistant[AspectSettings.idCollection] = nextCancel.RebuildToolbar;
					nextCancel.ToggleDialog = this;
					FormatRegistry(true);
				} else {
					// This branch does not call FormatRegistry, so the content built earlier is
					// kept.
					BuildAssistant.ExitIcon("colorMap");
				}
			}
		}

		/// <summary>
		/// The outline size comes from SelectFile, so replacing it must rebuild the content.
		/// </summary>
		internal override DomainDesigner SelectFile {
			get {
				return base.SelectFile;
			}
			set {
				base.SelectFile = value;
				FormatRegistry(true);
			}
		}

		internal override void FormatRegistry(bool keywordsID) {
			// While isLoading is set, rebuilding is skipped entirely, so setters called during
			// loading do not produce partial shadings.
			if (isLoading) return;	
			ViewEditor parseError = new ViewEditor();
			parseError[AspectSettings.dataCount] = AspectSettings.lineInstance;
			parseError[AspectSettings.logDisposed] = AspectSettings.rootNames;
			parseError[AspectSettings.addressAvailable] = new PdfNumber(1);

			PdfArray extendStart = new PdfArray();
			extendStart.CheckDeployment(AspectSettings.nextGenerator);
			PdfDictionary extendEnd = new PdfDictionary();
			extendEnd[AspectSettings.versionList] = extendStart;
			string extend = "";
			// When ResolvePackage is 2 or more, a sub-dictionary carrying that value twice is
			// added. The content stream is also prefixed with "S", which is written before
			// anything else.
			if (ResolvePackage >= 2) {
				ReferenceManager wrapper = new ReferenceManager();
				wrapper[AspectSettings.dataCount] = AspectSettings.addressSet;
				wrapper[AspectSettings.lineEnabled] = new PdfNumber(ResolvePackage);
				wrapper[AspectSettings.optionsInitialized] = new PdfNumber(ResolvePackage);
				PdfDictionary coords = new PdfDictionary();
				coords["wrapper"] = wrapper;
				extendEnd[AspectSettings.addressSet] = coords;
				extend = "S";
			}
			parseError[AspectSettings.captionHeader] = extendEnd;
			DomainDesigner end = SelectFile;
			double dx1 = end.DeployEditor;
			double dy1 = end.LoadOutline;
			int extendKind = ClearFile;
			// For ClearFile values 0, 1 and 4 the two dimensions are swapped before they are
			// stored and used for the outline.
			if (extendKind == 0 || extendKind == 1 || extendKind == 4) {
				dx1 = end.LoadOutline;
				dy1 = end.DeployEditor;
			}
			double[] dx = {dx1, dy1};
			parseError[AspectSettings.sessionHandle] = new PdfArray(dx);

			// The matrix is derived from the stored size pair and the same ClearFile value.
			double[] xy = ClientHelper.RebuildToolbar(dx, extendKind);
			parseError[AspectSettings.lineList] = new PdfArray(xy);

			parseError.UnregisterActivator = new BitmapEventArgs();
			PaneSerializer.SearchFile(parseError.UnregisterActivator, extend);
			// Indexed by coordsStart: 0 means no fill was drawn, 1 means a function fill only, 2
			// means a background only and 3 means both. The chosen prefix is joined with "Count"
			// at the end of the stream.
			string[] pointCount = new string[]{"", "SaleCoords", "PointCount", "Boundary"};
			int coordsStart = 0;
			// Default shift, used only when no QueueScope is attached.
			double shift = QueueHelper.ToggleAssistant(2645134);
			VectorManager method = VectorManager.Linear;
			double[] start0 = null;
			if (nextCancel != null) {
				shift = nextCancel.DeleteDomain;
				method = nextCancel.ToggleAssistant;
				start0 = nextCancel.BuildFile;
			}
			MethodSerializer interpolation = BatchBuildPciture();
			// The function fill is written only for a positive shift. It sets coordsStart to 1,
			// and a background then adds 2.
			if (interpolation != null && shift > 0) {
				int functionIndex = interpolation.OpenOutline(inputIndices, 1);
				PaneSerializer.ExtractControl(parseError.UnregisterActivator, inputIndices, 8, functionIndex, false);
				coordsStart = 1;
			}
			if (ShowConnection != null) {
				int backgroundIndex = ShowConnection.OpenOutline(inputIndices, 1);
				PaneSerializer.ExtractControl(parseError.UnregisterActivator, inputIndices, 8, backgroundIndex, false);
				coordsStart += 2;
			}
			if (shift > 0) {
				PaneSerializer.RebuildToolbar(parseError.UnregisterActivator, new double[] {shift});
				PaneSerializer.SearchFile(parseError.UnregisterActivator, "Boundary");
			}
			// Radial shadings need a start point; by default it is (0.5*shift, 0.5*shift), so a
			// shift of 10 gives (5, 5).
			if (method == VectorManager.Radial) {
				if (start0 == null)
					start0 = new double[]{0.5 * shift, 0.5 * shift};
				PaneSerializer.SearchFile(parseError.UnregisterActivator, "Coeffs");
				PaneSerializer.SearchFile(parseError.UnregisterActivator, "Coords");
				PaneSerializer.RebuildToolbar(parseError.UnregisterActivator, start0);
				PaneSerializer.SearchFile(parseError.UnregisterActivator, ";");
			}

			// The outline is centred at (h1, w1) with half-extents h2 and w2, inset by half the
			// shift plus 1.5. Each of the four groups below has two control points placed 0.55 of
			// the half-extent from an axis point, then an end point. Example: with dx1=100, dy1=60
			// and shift=10, h1=50, w1=30, h2=43.5 and w2=23.5. The start point is then (93.5, 30),
			// and the first group is (93.5, 42.925), (73.925, 53.5), (50, 53.5).
			double delta = 0.55, h1, w1, h2, w2;
			h1 = dx1/2;
			w1 = dy1/2;
			h2 = (dx1 - shift)/2 - 1.5;
			w2 = (dy1 - shift)/2 - 1.5;
			PaneSerializer.RebuildToolbar(parseError.UnregisterActivator, new double[] {
				h1 + h2, w1
			});
			PaneSerializer.SearchFile(parseError.UnregisterActivator, "Boundary;");
			PaneSerializer.RebuildToolbar(parseError.UnregisterActivator, new double[] {
				h1 + h2, w1 + w2*delta,
				h1 + h2*delta, w1 + w2,
				h1, w1 + w2
			});
			PaneSerializer.SearchFile(parseError.UnregisterActivator, "Boundary");
			// The second arc ends on the left axis point (h1-h2, w1).
			PaneSerializer.RebuildToolbar(parseError.UnregisterActivator, new double[] {
				h1 - h2*delta, w1 + w2,
				h1 - h2, w1 + w2*delta,
				h1 - h2, w1
			});
			PaneSerializer.SearchFile(parseError.UnregisterActivator, "Boundary");
			PaneSerializer.RebuildToolbar(parseError.UnregisterActivator, new double[] {
				h1 - h2, w1 - w2*delta,
				h1 - h2*delta, w1 - w2,
				h1, w1 - w2
			});
			PaneSerializer.SearchFile(parseError.UnregisterActivator, "Boundary");
			// The last arc returns to the start point (h1+h2, w1), which closes the outline.
			PaneSerializer.RebuildToolbar(parseError.UnregisterActivator, new double[] {
				h1 + h2*delta, w1 - w2,
				h1 + h2, w1 - w2*delta,
				h1 + h2, w1
			});
			PaneSerializer.SearchFile(parseError.UnregisterActivator, "Boundary");

			PaneSerializer.SearchFile(parseError.UnregisterActivator, pointCount[coordsStart] + "Count");
			// The finished stream is replaced by the result of TemplateResolver.ToggleBitmap
			// before it is stored.
			parseError.UnregisterActivator = TemplateResolver.ToggleBitmap(parseError.UnregisterActivator);
			parseError[AspectSettings.outputInitialized] = AspectSettings.fontMap;
			
			PdfDictionary decodeExtend = new PdfDictionary();
			decodeExtend[AspectSettings.containerDisposed] = parseError;
			// The new dictionary replaces the previous one under previousNames, and parentMapping
			// is rebuilt from it, so nothing from the old content survives.
			BuildAssistant[AspectSettings.previousNames] = decodeExtend;
			parentMapping = new LineEditor(parseError);
		}
		
		/// <summary>
		/// Opens a "shading" element, into which ToggleMemory then writes its attributes.
		/// </summary>
		protected override bool UnregisterTemplate(System.Xml.XmlWriter keywordsID) {
			keywordsID.WriteStartElement("shading");
			return true;
		}

		protected override void ToggleMemory(System.Xml.XmlWriter keywordsID) {
			base.ToggleMemory(keywordsID);

			MethodSerializer itemsFunction = ShowConnection;
			if (itemsFunction != null) {
				keywordsID.WriteAttributeString("background", itemsFunction.JoinStub().AddControl());
			}

			if (nextCancel != null) {
				MethodSerializer cancelFunction = nextCancel.DeployEditor;
				if (cancelFunction != null) {
					keywordsID.WriteAttributeString("cancel", cancelFunction.JoinStub().AddControl());
				}
				// InvariantCulture keeps a period as the decimal separator, so the value parses
				// back in Detach on any locale.
				keywordsID.WriteAttributeString("focusClear", string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:g}", nextCancel.DeleteDomain));
				double[] background0 = nextCancel.BuildFile;
				if (background0 != null) {
					StringBuilder sb = new StringBuilder();
					for(int i = 0; i < background0.Length;i++ ) {
						// Each value is followed by a space, which leaves a trailing space; Detach
						// splits with RemoveEmptyEntries, so it is ignored.
						sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0:g} ", background0[i]);
					}
					keywordsID.WriteAttributeString("focusStart", sb.ToString());
				}
				// LatticeFormMesh is written as "mesh", and any other type as its lowercased name,
				// which matches the cases that Detach reads.
				keywordsID.WriteAttributeString("type", nextCancel.ToggleAssistant == VectorManager.LatticeFormMesh ? "mesh" : nextCancel.ToggleAssistant.ToString().ToLower());
			}
		}

		internal override void Detach(GARSALIX.Components.PDF4NET.Core.Xml.XmlNode keywordsID, GARSALIX.Components.PDF4NET.Core.Xml.XmlNameCache windowAvailable) {
			base.Detach(keywordsID, windowAvailable);
			string background;
			if (keywordsID.Attributes.TryGetValue(windowAvailable.GetName("background"), out background)) {
				// Setting through ShowConnection runs the colour-type check and a rebuild.
				ShowConnection = ConditionContext.AttachTreeNode(background);
			}
			// A fresh QueueScope is always attached, even when no gradient attributes exist, so
			// the shading is rebuilt with default gradient values.
			AllocateComponent = new QueueScope();
			string cancel;
			if (keywordsID.Attributes.TryGetValue(windowAvailable.GetName("cancel"), out cancel)) {
				AllocateComponent.DeployEditor = ConditionContext.AttachTreeNode(cancel);
			}
			string help;
			if (keywordsID.Attributes.TryGetValue(windowAvailable.GetName("focusClear"), out help)) {
				double help0;
				// If parsing fails, help0 is 0 and that value is still assigned.
				bool result0 = double.TryParse(help, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out help0);
				AllocateComponent.DeleteDomain = help0;
			}
			if (keywordsID.Attributes.TryGetValue(windowAvailable.GetName("focusStart"), out help)) {
				string[] help0 = help.Split(new char[] {' '}, StringSplitOptions.RemoveEmptyEntries);
				double[] help1 = new double[help0.Length];
				for(int i = 0; i < help0.Length;i++) {
					// An entry that fails to parse stays 0 in the array.
					double.TryParse(help0[i], System.Globalization.NumberStyles.Any,  System.Globalization.CultureInfo.InvariantCulture, out help1[i]);
				}
				AllocateComponent.BuildFile = help1;
			}
			bool result = keywordsID.Attributes.TryGetValue(windowAvailable.GetName("type"), out help);
			// Both "mesh" and "gouraud" map to LatticeFormMesh. A value matching none of the cases
			// leaves the type of the new QueueScope unchanged.
			switch (help) {
				case "linear":
					AllocateComponent.ToggleAssistant = VectorManager.Linear;
					break;
				case "radial":
					AllocateComponent.ToggleAssistant = VectorManager.Radial;
					break;
				case "freeform":
					AllocateComponent.ToggleAssistant = VectorManager.Freeform;
					break;
				case "mesh":
					AllocateComponent.ToggleAssistant = VectorManager.LatticeFormMesh;
					break;
				case "gouraud":
					AllocateComponent.ToggleAssistant = VectorManager.LatticeFormMesh;
					break;
			}
		}
	}

}
