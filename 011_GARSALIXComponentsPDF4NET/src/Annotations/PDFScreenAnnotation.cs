/*
 * Models a screen annotation that plays a movie through a rendition action. A new instance builds
 * a fresh chain of nested rendition objects and stores its CosAction under the A key. A loaded
 * instance wraps the existing A dictionary instead. The movie properties read and write through
 * that chain and fall back to defaults, or do nothing, when no action exists. An optional
 * placeholder form is kept under MK/I, and PublishEmulator stretches it over the annotation to
 * build the standard appearance.
 */
namespace GARSALIX.Components.PDF4NET.Annotations
{
	using GARSALIX.Components.PDF4NET;
	using GARSALIX.Components.PDF4NET.Core;
	using GARSALIX.Components.PDF4NET.Core.Cos;
	using GARSALIX.Components.PDF4NET.Graphics;
	using GARSALIX.Components.PDF4NET.Win;
	using System;
	using System.IO;

	public class PDFScreenAnnotation : PDFAnnotation
	{
		/// <summary>
		/// This is null only when a loaded dictionary has no A dictionary.
		/// </summary>
		private SolutionResolver renditionAction;

		private PDFFormXObject placeholderForm;

		public string Title
		{
			get
			{
				return base.QuoteComponent.UpdateDevice(TreeNodeStack.SortEmulator(22684), "");
			}
			set
			{
				if (value != null)
				{
					base.QuoteComponent[PDFNames.T] = new PDFCosString(value);
				}
				else
				{
					base.QuoteComponent[PDFNames.T] = null;
				}
			}
		}

		public byte[] MoviePayload
		{
			get
			{
				byte[] result = null;
				if (this.renditionAction != null)
				{
					result = this.renditionAction.EditPath.SaveConfig.AddBuilder.AddBuilder.ToggleFunction.FindProject;
				}
				return result;
			}
			set
			{
				if (value == null)
				{
					// Null is rejected even when there is no action to receive the data. Without
					// an action, a valid value is discarded.
					throw new ArgumentNullException(TreeNodeStack.SortEmulator(579672), TreeNodeStack.SortEmulator(579697));
				}
				if (this.renditionAction != null)
				{
					this.renditionAction.EditPath.SaveConfig.AddBuilder.AddBuilder.ToggleFunction.FindProject = value;
				}
			}
		}

		public string MovieFile
		{
			get
			{
				string result = "";
				if (this.renditionAction != null)
				{
					result = this.renditionAction.EditPath.SaveConfig.AddBuilder.ToggleFunction;
				}
				return result;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					throw new ArgumentNullException(TreeNodeStack.SortEmulator(579754), TreeNodeStack.SortEmulator(579773));
				}
				if (this.renditionAction != null)
				{
					// Only the file-name part is kept, so "movies/clip.mp4" is stored as
					// "clip.mp4". It is copied to three levels of the chain.
					string text = Path.GetFileName(value);
					this.renditionAction.EditPath.SaveConfig.AddBuilder.ToggleFunction = text;
					this.renditionAction.EditPath.ToggleFunction = text;
					this.renditionAction.EditPath.SaveConfig.ToggleFunction = text;
				}
			}
		}

		public string MimeType
		{
			get
			{
				string result = null;
				if (this.renditionAction != null)
				{
					result = this.renditionAction.EditPath.SaveConfig.AddBuilder.AddBuilder.ToggleFunction.ToggleFunction;
				}
				return result;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					throw new ArgumentNullException(TreeNodeStack.SortEmulator(579842), TreeNodeStack.SortEmulator(579859));
				}
				if (this.renditionAction != null)
				{
					// The MIME type is written at two levels, and the getter reads the deeper one.
					this.renditionAction.EditPath.SaveConfig.SaveConfig = value;
					this.renditionAction.EditPath.SaveConfig.AddBuilder.AddBuilder.ToggleFunction.ToggleFunction = value;
				}
			}
		}

		public PDFFormXObject Placeholder
		{
			get
			{
				return this.placeholderForm;
			}
			set
			{
				// Assigning the same form reference is a no-op. Clearing the form removes MK/I,
				// and also drops MK when it becomes empty. Either change forces a standard
				// appearance and regenerates it, which replaces any appearance that was loaded.
				if (this.placeholderForm != value)
				{
					this.placeholderForm = value;
					if (this.placeholderForm != null)
					{
						PDFCosDictionary pDFCosDictionary = base.QuoteComponent[PDFNames.MK] as PDFCosDictionary;
						if (pDFCosDictionary == null)
						{
							pDFCosDictionary = new PDFCosDictionary();
							base.QuoteComponent[PDFNames.MK] = pDFCosDictionary;
						}
						pDFCosDictionary[PDFNames.I] = this.placeholderForm.ContentStreamContainer;
					}
					else
					{
						PDFCosDictionary pDFCosDictionary2 = base.QuoteComponent[PDFNames.MK] as PDFCosDictionary;
						if (pDFCosDictionary2 != null)
						{
							pDFCosDictionary2[PDFNames.I] = null;
							if (pDFCosDictionary2.Count == 0)
							{
								base.QuoteComponent[PDFNames.MK] = null;
							}
						}
					}
					this.isStandardAppearance = true;
					this.PublishEmulator();
				}
			}
		}

		public bool ShowMoviePlayerUserInterface
		{
			get
			{
				bool result = false;
				if (this.renditionAction != null)
				{
					result = this.renditionAction.EditPath.AddBuilder;
				}
				return result;
			}
			set
			{
				if (this.renditionAction != null)
				{
					this.renditionAction.EditPath.AddBuilder = value;
				}
			}
		}

		public double Duration
		{
			get
			{
				// -1 is returned when there is no rendition action.
				double result = -1.0;
				if (this.renditionAction != null)
				{
					result = this.renditionAction.EditPath.CleanMemory;
				}
				return result;
			}
			set
			{
				if (this.renditionAction != null)
				{
					this.renditionAction.EditPath.CleanMemory = value;
				}
			}
		}

		public PDFScreenAnnotation()
		{
			base.QuoteComponent[PDFNames.Subtype] = PDFNames.Screen;
			this.annotationType = PDFAnnotationType.Screen;
			this.renditionAction = new SolutionResolver();
			// Gives the action a back-reference to this annotation.
			this.renditionAction.UncheckAspect = this;
			this.renditionAction.EditPath = new FunctionEventArgs();
			this.renditionAction.EditPath.SaveConfig = new ViewTable();
			this.renditionAction.EditPath.SaveConfig.AddBuilder = new IconEditor();
			this.renditionAction.EditPath.SaveConfig.AddBuilder.AddBuilder = new CommandConverter();
			this.renditionAction.EditPath.SaveConfig.AddBuilder.AddBuilder.ToggleFunction = new ConnectionEditor();
			base.QuoteComponent[PDFNames.A] = this.renditionAction.CosAction;
		}

		internal PDFScreenAnnotation(PDFCosDictionary _dictionary) : base(_dictionary)
		{
			PDFCosDictionary pDFCosDictionary = _dictionary[PDFNames.A] as PDFCosDictionary;
			if (pDFCosDictionary != null)
			{
				this.renditionAction = new SolutionResolver(pDFCosDictionary);
				this.renditionAction.UncheckAspect = this;
			}
			PDFCosDictionary pDFCosDictionary2 = _dictionary[PDFNames.MK] as PDFCosDictionary;
			if (pDFCosDictionary2 != null)
			{
				PDFCosStream pDFCosStream = pDFCosDictionary2[PDFNames.I] as PDFCosStream;
				if (pDFCosStream != null)
				{
					this.placeholderForm = new PDFFormXObject(pDFCosStream);
				}
			}
			// A loaded appearance is kept, so PublishEmulator only refreshes its Matrix instead of
			// redrawing it.
			if (this.appearance != null)
			{
				this.isStandardAppearance = false;
			}
		}

		internal override void PublishEmulator()
		{
			if (this.isStandardAppearance)
			{
				if (this.placeholderForm != null)
				{
					double num = 0.0;
					double num2 = 0.0;
					// The size comes from RebuildPartition, then from DisplayRectangle, and is
					// otherwise 0 by 0. The placeholder is stretched to fill whatever size
					// results.
					if (this.RebuildPartition != null)
					{
						num = this.RebuildPartition.Width;
						num2 = this.RebuildPartition.Height;
					}
					else if (base.DisplayRectangle != null)
					{
						num = base.DisplayRectangle.Width;
						num2 = base.DisplayRectangle.Height;
					}
					PDFAnnotationAppearance pDFAnnotationAppearance = new PDFAnnotationAppearance(num, num2);
					pDFAnnotationAppearance.Canvas.DrawFormXObject(this.placeholderForm, 0.0, 0.0, pDFAnnotationAppearance.Width, pDFAnnotationAppearance.Height);
					this.NormalAppearance = pDFAnnotationAppearance;
				}
				else
				{
					this.NormalAppearance = null;
				}
			}
			else
			{
				// For a non-standard appearance, RegisterDomain supplies the new Matrix array, and
				// the content itself is left untouched.
				PDFCosArray value = base.RegisterDomain();
				this.appearance.ContentStreamContainer[PDFNames.Matrix] = value;
			}
		}
	}
}
