/*
 * Keeps a pushbutton widget's PDF dictionary (FindFunction) in step with its properties and
 * redraws its normal appearance stream. The rollover and down appearances go into the AP
 * sub-dictionary; caption, icon and icon layout go into the MK sub-dictionary; highlight mode and
 * alignment go into H and Q. Setters that change the look call ProcessStub. ProcessStub sizes a
 * fresh normal appearance from ClearConnection and the rotation, then passes it to DrawState,
 * which writes border, background, icon and caption. DisconnectGroup goes the other way and
 * rebuilds the cached appearance and icon objects from streams already in an existing dictionary.
 */
using System;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.NetStandard;

using GARSALIX.Components.PDF4NET;

namespace GARSALIX.Components.PDF4NET.Forms
{
	/// <summary>
	/// Encapsulate a PDF pushbutton widget.
	/// </summary>
	public class PDFPushButtonWidget : PDFFieldWidget
	{
		/// <summary>
		/// Cached wrapper for the AP /R stream, set either by RolloverAppearance or by
		/// DisconnectGroup; ProcessStub never redraws it, because it only draws the "/N" state.
		/// </summary>
		private PDFAnnotationAppearance rolloverAppearance = null;
		private PDFAnnotationAppearance downAppearance = null;
        /// <summary>
        /// Cached icon whose stream is mirrored in MK /I; DrawState reads this field, not the
        /// dictionary.
        /// </summary>
        private PDFFormXObject icon = null;
        /// <summary>
        /// Size the icon is drawn at, which may differ from the icon's own size; when it is null or
        /// 0x0, the Icon setter fills it from the icon's dimensions.
        /// </summary>
        private PDFSize iconSize = null;

		/// <summary>
		/// Constructor.
		/// </summary>
		public PDFPushButtonWidget()
		{}
		/// <summary>
		/// Wraps an existing widget dictionary; the cached appearance and icon fields stay null
		/// until DisconnectGroup reads them from that dictionary.
		/// </summary>
		internal PDFPushButtonWidget(PDFCosDictionary dictionary): base(dictionary)
		{
		}
		/// <summary>
		/// Yields null when Field is not a PDFPushButtonField, because of the `as` cast.
		/// </summary>
		internal PDFPushButtonField PushButtonField
		{
			get
			{
				return this.Field as PDFPushButtonField;
			}
		}
		#region Public Methods
		/// <summary>
		/// Gets or sets the rollover appearance stream.
		/// </summary>
		public PDFAnnotationAppearance RolloverAppearance
		{
			get
			{
				return rolloverAppearance;
			}
			set
			{
				// Reference comparison, so assigning the same object again leaves the dictionary
				// untouched; unlike the caption and icon setters, nothing is redrawn here.
				if(rolloverAppearance != value)
				{
					rolloverAppearance = value;
					if(rolloverAppearance != null)
					{
						// AP is created lazily on the first non-null appearance and is shared with
						// the D entry and the N entry that DisconnectGroup reads.
						PDFCosDictionary ap_dict = FindFunction[PDFNames.AP] as PDFCosDictionary;
						if(ap_dict == null)
						{
							ap_dict = new PDFCosDictionary();
							FindFunction[PDFNames.AP] = ap_dict;
						}
						ap_dict[PDFNames.R] = rolloverAppearance.ContentStreamContainer;
					}
					else
					{
						PDFCosDictionary ap_dict = FindFunction[PDFNames.AP] as PDFCosDictionary;
						if(ap_dict != null)
						{
							// Only R is cleared; AP itself is dropped once its Count reaches zero,
							// e.g. when R was its last entry.
							ap_dict[PDFNames.R] = null;
							if(ap_dict.Count == 0) FindFunction[PDFNames.AP] = null;
						}
					}
				}
			}
		}
		/// <summary>
		/// Gets or sets the down(pressed) appearance stream.
		/// </summary>
		public PDFAnnotationAppearance DownAppearance
		{
			get
			{
				return downAppearance;
			}
			set
			{
				if(downAppearance != value)
				{
					downAppearance = value;
					if(downAppearance != null)
					{
						PDFCosDictionary ap_dict = FindFunction[PDFNames.AP] as PDFCosDictionary;
						if(ap_dict == null)
						{
							ap_dict = new PDFCosDictionary();
							FindFunction[PDFNames.AP] = ap_dict;
						}
						// Same lazy AP handling as the rollover setter, but under the D key.
						ap_dict[PDFNames.D] = downAppearance.ContentStreamContainer;
					}
					else
					{
						PDFCosDictionary ap_dict = FindFunction[PDFNames.AP] as PDFCosDictionary;
						if(ap_dict != null)
						{
							ap_dict[PDFNames.D] = null;
							if(ap_dict.Count == 0) FindFunction[PDFNames.AP] = null;
						}
					}
				}
			}
		}
        /// <summary>
        /// Gets or sets the highlight mode.
        /// </summary>
        public PDFPushButtonHighlightMode HighlightMode
        {
            get
            {
                PDFPushButtonHighlightMode mode = PDFPushButtonHighlightMode.None;
                // H is read as a name string with "" as the default, so a missing or unrecognised
                // value maps to None; for example "/O" gives Outline.
                string sMode = FindFunction.QuoteContext("/H", "");
                switch (sMode) 
                {
                    case "/I":
                        mode = PDFPushButtonHighlightMode.Invert;
                        break;
                    case "/O":
                        mode = PDFPushButtonHighlightMode.Outline;
                        break;
                    case "/P":
                        mode = PDFPushButtonHighlightMode.Push;
                        break;
                }
                return mode;
            }
            set
            {
                // Stores a slash plus the first letter of the enum member's name: Invert gives
                // "/I", Outline gives "/O", Push gives "/P" and None gives "/N".
                FindFunction[PDFNames.H] = new PDFCosName("/" + value.ToString().Substring(0,1));
            }
        }
        /// <summary>
        /// Gets or sets the text caption of the pushbutton.
        /// </summary>
        public string Caption 
        {
            get
            {
                // Returns "" rather than null when MK or its CA entry is absent, which lets
                // AlternateName and DrawState test the caption without a null check.
                string result = "";
                PDFCosDictionary mk_dict = FindFunction[PDFNames.MK] as PDFCosDictionary;
                if(mk_dict != null)
                {
                    result = mk_dict.QuoteContext("/CA", "");
                }
                return result;
            }
            set
            {
                // A null or empty caption removes CA instead of storing an empty string, and MK is
                // dropped once it is empty.
                if(string.IsNullOrEmpty(value) == false)
                {
                    PDFCosDictionary mk_dict = FindFunction[PDFNames.MK] as PDFCosDictionary;
                    if(mk_dict == null)
                    {
                        mk_dict = new PDFCosDictionary();
                        FindFunction[PDFNames.MK] = mk_dict;
                    }
                    mk_dict[PDFNames.CA] = new PDFCosString(value);
                }
                else
                {
                    PDFCosDictionary mk_dict = FindFunction[PDFNames.MK] as PDFCosDictionary;
                    if(mk_dict != null)
                    {
                        mk_dict[PDFNames.CA] = null;
                        if(mk_dict.Count == 0) FindFunction[PDFNames.MK] = null;
                    }
                }
                // Redraws on every assignment, even when the caption is unchanged.
                ProcessStub();
            }
        }
        /// <summary>
        /// Gets or sets the icon.
        /// </summary>
        public PDFFormXObject Icon
        {
            get
            {
                return icon;
            }
            set
            {
                if(icon != value)
                {
                    icon = value;
                    if (icon != null)
                    {
                        // Fills iconSize only when it is unset or 0x0, so a size that was already
                        // chosen survives an icon swap. For example, a 16x16 icon with a null size
                        // gives 16x16, and a later 32x32 icon still draws at 16x16.
                        if (iconSize == null || (iconSize.Height == 0 && iconSize.Width == 0)) iconSize = new PDFSize(icon.Width, icon.Height);
                        PDFCosDictionary mk_dict = FindFunction[PDFNames.MK] as PDFCosDictionary;
                        if (mk_dict == null)
                        {
                            mk_dict = new PDFCosDictionary();
                            FindFunction[PDFNames.MK] = mk_dict;
                        }
                        mk_dict[PDFNames.I] = icon.ContentStreamContainer;
                    }
                    else
                    {
                        PDFCosDictionary mk_dict = FindFunction[PDFNames.MK] as PDFCosDictionary;
                        if (mk_dict != null)
                        {
                            mk_dict[PDFNames.I] = null;
                            if (mk_dict.Count == 0) FindFunction[PDFNames.MK] = null;
                        }
                    }
                    // Redraws only when a different icon object was assigned.
                    ProcessStub();
                }
            }
        }
        /// <summary>
        /// Gets or sets the icon size. this size can be different from the size of the stream.
        /// In this case the stream is scaled.
        /// </summary>
        public PDFSize IconSize
        {
            get
            {
                return iconSize;
            }
            set
            {
                // A reference comparison, so changing Width or Height on the instance already held
                // is not seen here and shows only at the next ProcessStub.
                if (iconSize != value)
                {
                    iconSize = value;
                    ProcessStub();
                }
            }
        }
        /// <summary>
        /// Gets or sets the icon Layout.
        /// </summary>
        public PDFPushButtonIconLayout IconLayout
        {
            get
            {
                PDFPushButtonIconLayout result = PDFPushButtonIconLayout.NoIcon;
                PDFCosDictionary mk_dict = FindFunction[PDFNames.MK] as PDFCosDictionary;
                if (mk_dict != null)
                {
                    // TP is read as an integer, defaulting to 0 when absent, and cast straight to
                    // the enum; if MK is missing, the result stays NoIcon.
                    result = (PDFPushButtonIconLayout)mk_dict.RegisterWindow("/TP", 0);
                }
                return result;
            }
            set
            {
                // Compares against the value currently stored, so assigning the same layout
                // neither writes TP nor redraws; the first write creates MK.
                if (IconLayout != value)
                {
                    PDFCosDictionary mk_dict = FindFunction[PDFNames.MK] as PDFCosDictionary;
                    if (mk_dict == null)
                    {
                        mk_dict = new PDFCosDictionary();
                        FindFunction[PDFNames.MK] = mk_dict;
                    }
                    mk_dict[PDFNames.TP] = new PDFCosNumber((double)value);
                    ProcessStub();
                }
            }
        }
		/// <summary>
		/// Gets or sets the horizontal text alignment within the pushbutton rectangle.
		/// </summary>
		public PDFStringHorizontalAlign Align
		{
			get
			{
				// Q is read with a default of 1 when absent and cast straight to the enum.
				return (PDFStringHorizontalAlign)FindFunction.RegisterWindow("/Q", 1);
			}
			set
			{
				if(value != Align) 
				{
					FindFunction[PDFNames.Q] = new PDFCosNumber((double)value);
					ProcessStub();
				}
			}
		}
		#endregion
		#region Virtual Methods
		internal override void DisconnectGroup()
		{
			base.DisconnectGroup ();
			PDFCosDictionary  ap_dict = FindFunction[PDFNames.AP] as PDFCosDictionary;
			if (ap_dict != null)
			{
				PDFCosStream cosstream_as = ap_dict[PDFNames.N] as PDFCosStream;
				if (cosstream_as != null)
				{
					appearance = new PDFAnnotationAppearance(cosstream_as);
				}
				PDFCosStream cosstream_r = ap_dict[PDFNames.R] as PDFCosStream;
				if(cosstream_r != null)
				{
					rolloverAppearance = new PDFAnnotationAppearance(cosstream_r);
				}
				PDFCosStream cosstream_d = ap_dict[PDFNames.D] as PDFCosStream;
				if( cosstream_d != null)
				{
					downAppearance = new PDFAnnotationAppearance(cosstream_d);
				}
			}
            PDFCosDictionary mk_dict = FindFunction[PDFNames.MK] as PDFCosDictionary;
            if (mk_dict != null)
            {
                PDFCosStream  icon_stream = mk_dict[PDFNames.I] as PDFCosStream;
                if(icon_stream != null)
                {
                    icon = new PDFFormXObject(icon_stream);
                    if (iconSize == null) iconSize = new PDFSize(icon.Width, icon.Height);
                }
            }
		}

		internal override void ProcessStub()
		{
			// Returns without building or drawing anything when the rectangle's ResolvePartition
			// is true.
			if(ClearConnection.ResolvePartition) return;
			PDFStandardRectangle rc = ClearConnection;
			int iRotationAngle = this.Rotation;
			double rc_width = rc.Width;
			double rc_height = rc.Height;
			// Quarter turns swap the appearance's sides: a rectangle 20 wide and 100 high at
			// rotation 270 gives a 100x20 appearance. Angles such as 0 or 180 keep the size.
			if(iRotationAngle == 90 || iRotationAngle == 270 || iRotationAngle == -90 || iRotationAngle == -270 )
			{
				double tmp;
				tmp = rc_width;
				rc_width = rc_height;
				rc_height = tmp;
			}
			// A new normal appearance is built on every call, so the earlier drawing is replaced
			// rather than patched.
			NormalAppearance = new PDFAnnotationAppearance(rc_width, rc_height);
			NormalAppearance.Canvas.ResolvePartition();
			// Process appearence
			PDFCosArray matrix = EnableActivity();
			appearance.ContentStreamContainer[PDFNames.Matrix] = matrix;
			DrawState(appearance, "/N");
		}
		/// <summary>
		/// Works on the appearance's own size, which ProcessStub has already swapped for rotation;
		/// currentAS only tells LoadNetwork whether the down state is being drawn.
		/// </summary>
		private void DrawState(PDFAnnotationAppearance appearance, string currentAS )
		{
			double rc_width = appearance.Width;
			double rc_height = appearance.Height;
			// Clear appearance stream
			DisposePartition(appearance);
			// Draw border and background
			double[] border_width = LoadNetwork(appearance, currentAS=="/D");
			SelectionLoader.DisableCondition(appearance.Canvas.ClearEditor.InternalStream, border_width[0], border_width[1], rc_width - border_width[0] - border_width[2], rc_height - border_width[1] - border_width[3], 0);
			SelectionLoader.RegisterMethod(appearance.Canvas.ClearEditor.InternalStream);

			string text_caption = this.Caption;
			// A missing font, or an empty caption outside the icon-only layout, leaves only the
			// border and background; the icon is not drawn either.
			if(this.Font == null  || (string.IsNullOrEmpty(text_caption) && this.IconLayout != PDFPushButtonIconLayout.IconOnly))
			{
				appearance.Canvas.CompressAndClose();
				return; // nothing to draw
			}
			// appearanceFont, when set, overrides Font. BuildWindow is given the caption before
			// the font is measured or encodes any text.
			PDF4NET.Graphics.PDFFont font = (appearanceFont == null? this.Font:appearanceFont);
			font.BuildWindow(text_caption);

			////////////////////////////////////////////////
			// Set font
			PDFCosDictionary ap_resources_dict = appearance.ContentStreamContainer[PDFNames.Resources] as PDFCosDictionary;
			if(ap_resources_dict == null)
			{
				ap_resources_dict = new PDFCosDictionary();
				appearance.ContentStreamContainer[PDFNames.Resources] = ap_resources_dict;
			}
			PDFCosDictionary ap_font_dict = ap_resources_dict[PDFNames.Font] as PDFCosDictionary;
			if(ap_font_dict == null)
			{
				ap_font_dict = new PDFCosDictionary();
				ap_resources_dict[PDFNames.Font] = ap_font_dict;
			}
			ap_font_dict[font.DisableCondition] = font.PublishDatabase;
			PDFCosArray arr_proc = new PDFCosArray();
			arr_proc.Add(PDFNames.PDF);
			arr_proc.Add(PDFNames.Text);
			arr_proc.Add(PDFNames.ImageC);
			arr_proc.Add(PDFNames.ImageB);
			arr_proc.Add(PDFNames.ImageI);
			ap_resources_dict[PDFNames.ProcSet] = arr_proc;

			////////////////////////////////////////////////
			// Draw caption and icon
			AspectType.CloneServer(appearance.Canvas.ClearEditor.InternalStream, "BT\n");
			string szFormat = RegisterWindow(font, TextColor);
			// A font size of 0 is changed to 10 on the font object itself and the format is
			// rebuilt, so later draws also use 10.
			if (font.Size == 0)
			{
				font.Size = 10;
				szFormat = RegisterWindow(font, TextColor);
			}
			AspectType.CloneServer(appearance.Canvas.ClearEditor.InternalStream, szFormat+"\n");

			// Centres the caption vertically: a height of 20 and a DisableLine of 10 give 5. A
			// negative result is clamped to 1.
			double fY = (rc_height - font.DisableLine) / 2;
			if (fY < 0) fY = 1;

			// Default x for any alignment the switch below does not match. With width 100 and
			// caption width 40: Center gives 30; Right with a 1-point border gives 100-3-40=57;
			// Left gives max(2*1,2)=2.
			double fX = (rc_width - (border_width[0]+2) - (border_width[1]+2) - font.DisposeReference(text_caption)) / 2;
			switch (this.Align)
			{
				case PDFStringHorizontalAlign.Left:
				case PDFStringHorizontalAlign.Justified:
					fX = Math.Max(border_width[0]*2, 2);
					break;
				case PDFStringHorizontalAlign.Center:
					fX = (rc_width - font.DisposeReference(text_caption)) / 2;
					break;
				case PDFStringHorizontalAlign.Right:
					fX = rc_width - (border_width[2]+2) - font.DisposeReference(text_caption);
					break;
			}
			// The icon is drawn only when it exists and its drawing size has a positive width and
			// height; otherwise only the caption is placed.
			if (icon != null && iconSize != null && iconSize.Width > 0)
			{
				if (iconSize.Height > 0)
				{
					switch (this.IconLayout)
					{
						case PDFPushButtonIconLayout.NoIcon:
							break;
						case PDFPushButtonIconLayout.IconTop:
							// With height 60, DisableLine 10 and an icon 20 high, the icon goes at
							// y 15 and the caption baseline at 15+20+10+1=46.
							double y_cont_upper = (rc_height - font.DisableLine - iconSize.Height) / 2;
							appearance.Canvas.DrawFormXObject(icon, (appearance.Width - iconSize.Width) / 2, y_cont_upper, iconSize.Width, iconSize.Height);
							fY = y_cont_upper + iconSize.Height + font.DisableLine + 1;
							break;
						case PDFPushButtonIconLayout.IconBottom:
							// Same numbers as above: the icon goes at y (60-10-20)/2+10+1=26 and
							// the caption at 26-10=16.
							double y_cont_bott = ((rc_height - font.DisableLine - iconSize.Height) / 2) + font.DisableLine + 1;
							appearance.Canvas.DrawFormXObject(icon, (appearance.Width - iconSize.Width) / 2, y_cont_bott, iconSize.Width, iconSize.Height);
							fY = y_cont_bott - font.DisableLine;
							break;
						case PDFPushButtonIconLayout.IconLeft:
							// Derived from the height and passed as the icon's y. Left alignment
							// puts the icon at fX and moves the caption past it; Center shifts
							// both by half the icon width; Right puts the icon just before the
							// caption and leaves fX unchanged.
							double x_icon = (rc_height - iconSize.Height) / 2;
							switch (this.Align)
							{
								case PDFStringHorizontalAlign.Left:
								case PDFStringHorizontalAlign.Justified:
									appearance.Canvas.DrawFormXObject(icon, fX, x_icon, iconSize.Width, iconSize.Height);
									fX = fX + iconSize.Width + 1;
									break;
								case PDFStringHorizontalAlign.Center:
									appearance.Canvas.DrawFormXObject(icon, fX - iconSize.Width/2, x_icon, iconSize.Width, iconSize.Height);
									fX = fX + iconSize.Width/2 + 1;
									break;
								case PDFStringHorizontalAlign.Right:
									appearance.Canvas.DrawFormXObject(icon, fX - iconSize.Width - 1, x_icon, iconSize.Width, iconSize.Height);
									break;
							}
							break;
						case PDFPushButtonIconLayout.IconRight:
							double x_icon1 = (rc_height - iconSize.Height) / 2;
							switch (this.Align)
							{
								case PDFStringHorizontalAlign.Left:
								case PDFStringHorizontalAlign.Justified:
									// The icon follows the caption's measured width plus 1; for
									// Center and Right, the caption is first moved left by half or
									// all of the icon width.
									appearance.Canvas.DrawFormXObject(icon, fX + font.DisposeReference(text_caption) + 1, x_icon1, iconSize.Width, iconSize.Height);
									break;
								case PDFStringHorizontalAlign.Center:
									fX -= iconSize.Width/2;
									appearance.Canvas.DrawFormXObject(icon, fX + font.DisposeReference(text_caption) + 1, x_icon1, iconSize.Width, iconSize.Height);
									break;
								case PDFStringHorizontalAlign.Right:
									fX -= iconSize.Width;
									appearance.Canvas.DrawFormXObject(icon, fX + font.DisposeReference(text_caption) + 1, x_icon1, iconSize.Width, iconSize.Height);
									break;
							}
							break;
						case PDFPushButtonIconLayout.IconOnly:
						case PDFPushButtonIconLayout.IconOverlay:
							// Both layouts centre the icon in the appearance; IconOverlay then
							// writes the caption at fX, fY over it.
							appearance.Canvas.DrawFormXObject(icon, (appearance.Width - iconSize.Width) / 2, (appearance.Height - iconSize.Height) / 2, iconSize.Width, iconSize.Height);
							break;
					}
				}
			}
			// Draw caption text
			if (this.IconLayout != PDFPushButtonIconLayout.IconOnly)
			{
				// Positions the text with Td, writes the caption bytes as the font encodes them,
				// then shows them with Tj; IconOnly skips this step.
				AspectType.ResolvePartition(appearance.Canvas.ClearEditor.InternalStream, new double[] { fX, fY });
				AspectType.CloneServer(appearance.Canvas.ClearEditor.InternalStream, "Td\n");
				byte[] bytes = font.RegisterMethod(text_caption, false);
				appearance.Canvas.ClearEditor.InternalStream.Write(bytes, 0, bytes.Length);
				AspectType.CloneServer(appearance.Canvas.ClearEditor.InternalStream, " Tj\n");
			}
			// Closes the text object opened by BT.
			AspectType.CloneServer(appearance.Canvas.ClearEditor.InternalStream, "ET\n");
			// Runs on every path; the early return above runs this step as well.
			appearance.Canvas.CompressAndClose();
		}
		#endregion
	}
}
