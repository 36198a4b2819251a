/*
 * Defines the push-button highlight modes and a widget that stores a button's appearances,
 * caption, icon and layout in its backing dictionary and redraws its normal appearance. Property
 * setters write entries under AP (R, D), MK (CA, I, TP), Q and H of QuoteComponent, and most of
 * them then call PublishEmulator to redraw. PublishEmulator sizes a new normal appearance from the
 * widget rectangle and passes it to BuildReference, which draws the background, border, clip, icon
 * and caption into the content stream. DeleteIcon works the other way, filling the private fields
 * from entries already in the dictionary. The icon and its size are state shared by Icon,
 * IconSize, DeleteIcon and the drawing code.
 */
using System;
using System.Collections.Generic;
using System.Drawing ;

using GARSALIX.Components.PDF4NET.Math;

using GARSALIX.Components.PDF4NET.Graphics;

using GARSALIX.Components.PDF4NET.Core.Cos;

using GARSALIX.Components.PDF4NET.Actions;
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Forms
{
	/// <summary>
	/// Specifies the highlight mode of the PushButton
	/// </summary>
	public enum PDFPushButtonHighlightMode
	{
		/// <summary>
		/// Inverts the annotation's appearance.
		/// </summary>
		Invert,
		/// <summary>
		/// Inverts the annotation's border.
		/// </summary>
		Outline,
		/// <summary>
		/// Displays the down appearance.
		/// </summary>
		Push, 
		/// <summary>
		/// No highlighting.
		/// </summary>
		None
	}
	
	/// <summary>
	/// The PDFPushButtonWidget class specifies the visual layout of a document form field of pushbutton type
	/// </summary>
	public class PDFPushButtonWidget : PDFFieldWidget 
	{
		#region Private Members
		/// <summary>
		/// The rollover appearance state.
		/// </summary>
		private PDFAnnotationAppearance m_rolloverAppearance;
		/// <summary>
		/// The down appearance state.
		/// </summary>
		private PDFAnnotationAppearance m_downAppearance;
		/// <summary>
		/// The icon content XForm.
		/// </summary>
		private PDFFormXObject m_xFormIcon;
		/// <summary>
		/// The size of the icon.
		/// </summary>
		private PDFSize m_iconSize;
		#endregion
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the class
		/// </summary>
		public PDFPushButtonWidget() : base() { }
		/// <summary>
		/// Initializes a new instance of the class
		/// </summary>
		/// <param name="dictionary">Backing Cos Dictionary</param>
		internal PDFPushButtonWidget(PDFCosDictionary dictionary) : base(dictionary) { }
		#endregion

		#region Public Properties
		/// <summary>
		///   Retrieves the document form field that corresponds to the pushbutton field.
		/// </summary>
		internal PDFPushButtonField PushButtonField 
		{
			get 
			{
				// The 'as' cast yields null when the owning field is not a push button.
				return this.Field as PDFPushButtonField;
			}
        }

        /// <summary>
        /// Gets the rollover appearance.
        /// </summary>
        /// <value>The rollover appearance.</value>
        public PDFAnnotationAppearance RolloverAppearance
        {
            get { return this.m_rolloverAppearance; }
            set
            {
                // Skipping unchanged values avoids rewriting the AP dictionary.
                if (this.m_rolloverAppearance != value)
                {
                    this.m_rolloverAppearance = value;

                    PDFCosDictionary overlayAppearance;

                    if (null != this.m_rolloverAppearance)
                    {
                        // The AP dictionary is created on demand, so a widget with no appearances
                        // need not carry an empty AP entry.
                        overlayAppearance = ((PDFCosObject)this.QuoteComponent[Core.PDFNames.AP]) as PDFCosDictionary;

                        if (null == overlayAppearance)
                        {
                            overlayAppearance = new PDFCosDictionary();

                            this.QuoteComponent[Core.PDFNames.AP] = overlayAppearance;
                        }

                        // Only the appearance's content stream container is stored under R. The
                        // normal appearance is not rebuilt here.
                        overlayAppearance[Core.PDFNames.R] = this.m_rolloverAppearance.ContentStreamContainer;
                    }
                    else
                    {
                        overlayAppearance = ((PDFCosObject)this.QuoteComponent[Core.PDFNames.AP]) as PDFCosDictionary;

                        if (null != overlayAppearance)
                        {
                            // Clearing R can leave AP empty, and the empty AP is then removed from
                            // the widget.
                            overlayAppearance[Core.PDFNames.R] = null;

                            if (0 == overlayAppearance.Count)
                            {
                                this.QuoteComponent[Core.PDFNames.AP] = null;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the down appearance.
        /// </summary>
        /// <value>The down appearance.</value>
        public PDFAnnotationAppearance DownAppearance
        {
            get { return this.m_downAppearance; }
            set
            {
                // Mirrors RolloverAppearance but writes the D entry of AP. PublishEmulator never
                // regenerates this state.
                if (this.m_downAppearance != value)
                {
                    this.m_downAppearance = value;

                    PDFCosDictionary pressAppearance;

                    if (null != this.m_downAppearance)
                    {
                        pressAppearance = ((PDFCosObject)this.QuoteComponent[Core.PDFNames.AP]) as PDFCosDictionary;

                        if (null == pressAppearance)
                        {
                            pressAppearance = new PDFCosDictionary();

                            this.QuoteComponent[Core.PDFNames.AP] = pressAppearance;
                        }

                        pressAppearance[Core.PDFNames.D] = this.m_downAppearance.ContentStreamContainer;
                    }
                    else
                    {
                        pressAppearance = ((PDFCosObject)this.QuoteComponent[Core.PDFNames.AP]) as PDFCosDictionary;

                        if (null != pressAppearance)
                        {
                            pressAppearance[Core.PDFNames.D] = null;

                            // AP is dropped only when D was its last entry, so an existing N or R
                            // keeps it alive.
                            if (0 == pressAppearance.Count)
                            {
                                this.QuoteComponent[Core.PDFNames.AP] = null;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the highlight mode.
        /// </summary>
        /// <value>The highlight mode.</value>
        public PDFPushButtonHighlightMode HighlightMode
        {
            get 
            {
                PDFPushButtonHighlightMode result = PDFPushButtonHighlightMode.None;
                // Reads a string entry with an empty default. Only "I", "O" and "P" map to modes,
                // so an absent or unknown value yields None.
                switch (this.QuoteComponent.UpdateDevice(TreeNodeStack.SortEmulator(23688), ""))
                {
                    case ("I"):
                        result = PDFPushButtonHighlightMode.Invert;
                        break;
                    case ("O"):
                        result = PDFPushButtonHighlightMode.Outline;
                        break;
                    case ("P"):
                        result = PDFPushButtonHighlightMode.Push;
                        break;
                }
                return result;
            }
            set 
            {
                // The name is "/" plus the first letter of the enum name, so Push gives "/P" and
                // None gives "/N". The setter does not redraw.
                this.QuoteComponent[Core.PDFNames.H] = new PDFCosName("/" + value.ToString().Substring(0, 1));
            }
        }

		/// <summary>
		/// Gets or sets the caption (label).
		/// </summary>
		/// <value>The caption.</value>
		public String Caption
		{
			get 
			{
				String result = "";
                PDFCosDictionary mkDictionary = this.QuoteComponent[Core.PDFNames.MK] as PDFCosDictionary;
                if (null != mkDictionary)
                {
                    // Returns "" when MK has no CA entry.
                    result = mkDictionary.UpdateDevice("CA", "");
                }
				return result;
			}
			set 
			{
                // A null or empty caption removes CA instead of storing an empty string.
                if (!string.IsNullOrEmpty(value))
                {
                    PDFCosDictionary mkDictionary = this.QuoteComponent[Core.PDFNames.MK] as PDFCosDictionary;

                    if (null == mkDictionary)
                    {
                        mkDictionary = new PDFCosDictionary();

                        this.QuoteComponent[Core.PDFNames.MK] = mkDictionary;
                    }

                    mkDictionary[Core.PDFNames.CA] = new PDFCosString(value);
                }
                else
                {
                    PDFCosDictionary mkDictionary = this.QuoteComponent[Core.PDFNames.MK] as PDFCosDictionary;

                    if (null != mkDictionary)
                    {
                        mkDictionary[Core.PDFNames.CA] = null;

                        if (0 == mkDictionary.Count)
                        {
                            // MK is removed only when it holds nothing else, so an icon (I) or
                            // layout (TP) stored there is kept.
                            this.QuoteComponent[Core.PDFNames.MK] = null;
                        }
                    }
                }

				// Runs even when the caption is unchanged or was already absent, so every
				// assignment rebuilds the normal appearance.
				this.PublishEmulator();
			}
		}
		
		/// <summary>
		/// Gets or sets the icon.
		/// </summary>
		/// <value>The icon.</value>
		public PDFFormXObject Icon
		{
			get 
			{
				return this.m_xFormIcon;
			}
			set 
			{
                if (this.m_xFormIcon != value)
                {
                    this.m_xFormIcon = value;

                    if (null != this.m_xFormIcon)
                    {
                        // A size the caller already set is kept, and only a missing or 0x0 size
                        // takes the form's own dimensions. For example, a 32x16 form with no prior
                        // size gives IconSize 32x16.
                        if (null == this.m_iconSize || (this.m_iconSize.Height == 0 && this.m_iconSize.Width == 0))
                        {
                            this.m_iconSize = new PDFSize(this.m_xFormIcon.Width, this.m_xFormIcon.Height); //sets the icon size
                        }

                        PDFCosDictionary iconDictionary = this.QuoteComponent[Core.PDFNames.MK] as PDFCosDictionary;

                        if (null == iconDictionary)
                        {
                            iconDictionary = new PDFCosDictionary();

                            this.QuoteComponent[Core.PDFNames.MK] = iconDictionary;
                        }

                        // Stores the form's stream in MK/I so viewers see the icon as well as the
                        // rebuilt appearance.
                        iconDictionary[Core.PDFNames.I] = value.ContentStreamContainer;

                    }
                    else
                    {
                        PDFCosDictionary iconDictionary = this.QuoteComponent[Core.PDFNames.MK] as PDFCosDictionary;

                        if (null != iconDictionary)
                        {
                            // Removing the icon leaves m_iconSize as it was, so a later icon
                            // reuses that size.
                            iconDictionary[Core.PDFNames.I] = null;

                            if (0 == iconDictionary.Count)
                            {
                                this.QuoteComponent[Core.PDFNames.MK] = null;
                            }
                        }
                    }

                    this.PublishEmulator();
                }
			}
		}
		
		/// <summary>
		/// Gets or sets the size of the icon.
		/// </summary>
		/// <value>The size of the icon.</value>
		public PDFSize IconSize 
		{
			get 
			{
				return this.m_iconSize;
			}
			set 
			{
                // A changed size only redraws and writes nothing to the dictionary. The size lives
                // only in the field and in the drawn stream.
                if (this.m_iconSize != value)
                {
                    this.m_iconSize = value;

                    this.PublishEmulator();
                }
			}
		}

		/// <summary>
		/// Gets or sets the icon layout.
		/// </summary>
		/// <value>The icon layout.</value>
		public PDFPushButtonIconLayout IconLayout
		{
			get 
			{
				PDFPushButtonIconLayout result = PDFPushButtonIconLayout.NoIcon;
                PDFCosDictionary pmkCos = this.QuoteComponent[Core.PDFNames.MK] as PDFCosDictionary;
                if (null != pmkCos)
                {
                    // TP defaults to 0 when MK exists without it. The widget reports NoIcon only
                    // when MK itself is missing.
                    result = (PDFPushButtonIconLayout)(pmkCos.PrintSolution("TP", 0));
                }
				return result;
			}
			set 
			{
                // Compares against the value decoded from the dictionary, so setting the current
                // layout writes nothing and does not redraw.
                if (this.IconLayout != value)
                {
                    PDFCosDictionary mkDictionary = this.QuoteComponent[Core.PDFNames.MK] as PDFCosDictionary;

                    if (null == mkDictionary)
                    {
                        mkDictionary = new PDFCosDictionary();

                        this.QuoteComponent[Core.PDFNames.MK] = mkDictionary;
                    }

                    mkDictionary[Core.PDFNames.TP] = new PDFCosNumber((int)value);

                    this.PublishEmulator();
                }
			}
		}

		/// <summary>
		/// Gets or sets the text align.
		/// </summary>
		/// <value>The text align.</value>
		public PDFStringHorizontalAlign Align
		{
			get 
			{
                // Q is read as a number with default 1 and cast straight to the alignment enum.
                return (PDFStringHorizontalAlign)this.QuoteComponent.PrintSolution("Q", 1);
			}
			set 
			{
                if (value != this.Align)
                {
                    // Stores the enum's integer value under Q, the same key the getter reads.
                    this.QuoteComponent[Core.PDFNames.Q] = new PDFCosNumber((int)value);

                    this.PublishEmulator();
                }
			}
        }
        #endregion

        #region Public Methods
        /// <summary>
		/// Deletes the reference to the icon box of PDF widget.
		/// </summary>
		internal override void DeleteIcon()
		{
			// The base work runs first, then this override reads the push-button entries from AP
			// and MK.
			base.DeleteIcon();

			//Parse downAppearance and rollAppearance
			PDFCosDictionary appearance = this.QuoteComponent[Core.PDFNames.AP] as PDFCosDictionary;
			if(null != appearance)
			{
				// The N stream becomes the appearance field, while R and D fill the rollover and
				// down fields. The fields are assigned directly, bypassing the setters, so nothing
				// is written back and no redraw happens.
				PDFCosStream downStream = appearance[Core.PDFNames.N] as PDFCosStream;
				if(null != downStream)
				{
					this.appearance = new PDFAnnotationAppearance(downStream);
				}
				PDFCosStream rollStream = appearance[Core.PDFNames.R] as PDFCosStream;
				if (null != rollStream)
				{
					this.m_rolloverAppearance = new PDFAnnotationAppearance(rollStream);
				}
				PDFCosStream offStream = appearance[Core.PDFNames.D] as PDFCosStream;
				if(null != offStream)
				{
					this.m_downAppearance = new PDFAnnotationAppearance(offStream);
				}
			}

			//Parse xformicon
			PDFCosDictionary mkDict = this.QuoteComponent[Core.PDFNames.MK] as PDFCosDictionary;
			if (null != mkDict)
			{
                PDFCosStream xformIcon = mkDict[Core.PDFNames.I] as PDFCosStream;
				if (null != xformIcon)
				{
					// The icon field is set directly for the same reason. Unlike the Icon setter,
					// only a null size is filled in here, so an existing 0x0 size stays.
					this.m_xFormIcon = new PDFFormXObject(xformIcon);
					if (null == this.m_iconSize)
					{
						this.m_iconSize = new PDFSize(this.m_xFormIcon.Width, this.m_xFormIcon.Height);
					}
				}
			}


		}
		#endregion

        #region Private Methods
        /// <summary>
        /// Builds the appearance.
        /// </summary>
        internal override void PublishEmulator()
		{
            // When this flag on the rectangle is set, no appearance is built and the existing one
            // stays.
            if (this.RebuildPartition.ToggleFunction)
            {
                return;
            }

            PDFStandardRectangle rect = this.RebuildPartition;
            int rotation = this.Rotation;

            double width = rect.Width;
            double height = rect.Height;

            // Quarter-turn rotations swap the drawing box. A 100x20 rectangle rotated 90 gives a
            // 20x100 appearance, which the stored Matrix then turns onto the page.
            if (rotation == 90 || rotation == 270 || rotation == -90 || rotation == -270)
            {
                double hTem = width;
                width = height;
                height = hTem;
            }

            //make a normal appearance and set it as active
            this.NormalAppearance = new PDFAnnotationAppearance(width, height);

            this.NormalAppearance.Canvas.ShowPane();

            // The matrix from RegisterDomain is stored as the Matrix entry of the appearance
            // field's stream before drawing. Only the normal ("N") state is drawn here.
            PDFCosArray matrix = this.RegisterDomain();//region matrix

            this.appearance.ContentStreamContainer[Core.PDFNames.Matrix] = matrix;

            //Builds the normal key of this.NormalAppearance;
            this.BuildReference(this.appearance, "N");
        }

        /// <summary>
		/// Builds the appearance.
		/// </summary>
		/// <param name="key">The appearance state.</param>
		private void BuildReference(PDFAnnotationAppearance appearanceState, String key)
		{
			// Width and height come from the appearance, which may already be rotation-swapped,
			// not from the widget rectangle.
			double width = appearanceState.Width;
			double height = appearanceState.Height;			

			//draw a panel background with color
			this.ResolveServer(appearanceState);

			//draw the border and get the border width
			double[] borderWidth = this.UpdateDevice(appearanceState, key == "D");
			
			//draw a bounding rectangle
			PageHelper.FreeEditor(appearanceState.Canvas.ToggleFunction.InternalStream, borderWidth[0], borderWidth[1], width - borderWidth[0] - borderWidth[2], height - borderWidth[1] - borderWidth[3], 0);
			
			//add the bounding rectangle to current path and clip it.
			PageHelper.ReplaceStub(appearanceState.Canvas.ToggleFunction.InternalStream);
			
			//draw the caption and icon
			String caption = this.Caption;
			// With no font, or an empty caption outside the icon-only layout, only the background
			// and border are drawn, and the icon is skipped as well.
			if (this.Font != null && (!string.IsNullOrEmpty(caption) || this.IconLayout == PDFPushButtonIconLayout.IconOnly))
			{
                // A dedicated appearance font takes precedence, and the widget Font is the
                // fallback. The positioning below still measures with this.Font.
                PDFFont appearanceFont = this.appearanceFont == null ? this.Font : this.appearanceFont;
				appearanceFont.FindControl(caption);

                PDFCosDictionary defaultResource;
                // An existing Resources dictionary is reused, so resources added earlier to this
                // stream are kept.
                if (null == appearanceState.ContentStreamContainer[Core.PDFNames.Resources] as PDFCosDictionary)
                {
                    defaultResource = new PDFCosDictionary();
                    appearanceState.ContentStreamContainer[Core.PDFNames.Resources] = defaultResource;
                }
                else
                {
                    defaultResource = appearanceState.ContentStreamContainer[Core.PDFNames.Resources] as PDFCosDictionary;
                }

				PDFCosDictionary fontResource = defaultResource[Core.PDFNames.Font] as PDFCosDictionary;
				if(null == fontResource)
				{
					fontResource = new PDFCosDictionary();
					defaultResource[Core.PDFNames.Font] = fontResource;
				}

                // Registers the font object under its resource name so the operators written below
                // can refer to it.
                fontResource[appearanceFont.FreeStream] = appearanceFont.RebuildSolution;    
    
				// ProcSet is replaced on every build rather than merged.
				PDFCosArray procset = new PDFCosArray() ;
				procset.Add(Core.PDFNames.PDF);
				procset.Add(Core.PDFNames.Text);
				procset.Add(Core.PDFNames.ImageC);
				procset.Add(Core.PDFNames.ImageB);
				procset.Add(Core.PDFNames.ImageI);
				defaultResource[Core.PDFNames.ProcSet] = procset;

				ToolboxService.SortEmulator(appearanceState.Canvas.ToggleFunction.InternalStream, "/Tx BMC" );

				// If the font size is 0, the size is forced to 10 and the operator string is
				// rebuilt. The change stays on the font object, so later builds see size 10.
				String setRgb = this.DeleteDomain(appearanceFont, this.TextColor);
				if (appearanceFont.Size == 0)
				{
					appearanceFont.Size = 10;
					setRgb = this.DeleteDomain(appearanceFont, this.TextColor);
				}

				ToolboxService.SortEmulator(appearanceState.Canvas.ToggleFunction.InternalStream, setRgb + " BT");

				// Centres text vertically: height 20 with PrintAssistant 8 gives y = 6. A negative
				// result, from a box shorter than that value, is clamped to 1.
				double baseTextY = (height - this.Font.PrintAssistant)/2 ;
				if( baseTextY < 0 )
				{
					baseTextY = 1; 
				}
				// Default for alignments the switch does not list. With width 100, borderWidth[0]
				// and borderWidth[1] both 1 and a caption 40 wide, x = (100 - 3 - 3 - 40) / 2 =
				// 27.
				double baseTextX = (width - (borderWidth[0]+2) - (borderWidth[1]+2) - this.Font.ShowTextFile(caption)) / 2;

                switch (this.Align)
                {
                    case PDFStringHorizontalAlign.Left: case PDFStringHorizontalAlign.Justified:
                        // Left inset is twice the left border but at least 2, so a border of 1
                        // gives 2 and a border of 3 gives 6.
                        baseTextX = System.Math.Max(borderWidth[0] * 2, 2);
                        break;
                    case PDFStringHorizontalAlign.Center:
                        // Centring ignores the borders. With width 100 and text 40, x = 30.
                        baseTextX = (width - this.Font.ShowTextFile(caption)) / 2; 
                        break;
                    case PDFStringHorizontalAlign.Right:
                        // Right alignment leaves the right border plus 2. With width 100, border 1
                        // and text 40, x = 57.
                        baseTextX = width - (borderWidth[2]+2) - this.Font.ShowTextFile(caption);
                        break;
                }

				//draw an icon within the button
				if(null != m_xFormIcon && m_iconSize.Width > 0)
				{
					// Both icon dimensions must be positive, so a zero-height size draws no icon
					// while the caption is still placed.
					if (this.m_iconSize.Height > 0)
					{
						switch (this.IconLayout)
						{
							case PDFPushButtonIconLayout.NoIcon:
								break;

							case PDFPushButtonIconLayout.IconTop:
								// Icon and caption are centred as a block. With height 60,
								// PrintAssistant 8 and icon height 32, the icon goes at y = 10 and
								// the caption at y = 10 + 32 + 8 + 1 = 51.
								double iTop = (height - this.Font.PrintAssistant - this.m_iconSize.Height) / 2;
								//draw the icon at (x,y)				
								appearanceState.Canvas.DrawFormXObject(m_xFormIcon, (appearanceState.Width - m_iconSize.Width) / 2, iTop, m_iconSize.Width, m_iconSize.Height);						
							
								//change the vertical location of caption 
								baseTextY = iTop + this.m_iconSize.Height + this.Font.PrintAssistant + 1;
								break;

							case PDFPushButtonIconLayout.IconBottom:
								// Same block with the order reversed. With the same numbers, the
								// icon goes at y = 19 and the caption at y = 11.
								double iBottom = (height - this.Font.PrintAssistant - this.m_iconSize.Height) / 2 + this.Font.PrintAssistant + 1;
								//draw the icon at (x,y)
								appearanceState.Canvas.DrawFormXObject(m_xFormIcon, (appearanceState.Width - m_iconSize.Width) / 2, iBottom, m_iconSize.Width, m_iconSize.Height); 
								//change the vertical location of caption
								baseTextY = iBottom - this.Font.PrintAssistant;
								break;

							case PDFPushButtonIconLayout.IconLeft:
								// The icon is centred vertically, and the horizontal placement
								// depends on the text alignment.
								double iLeft = (height - this.m_iconSize.Height) / 2;
                                switch (this.Align)
                                {
                                    case PDFStringHorizontalAlign.Left: case PDFStringHorizontalAlign.Justified:
                                        //draw the icon at (x,y)
                                        appearanceState.Canvas.DrawFormXObject(m_xFormIcon, baseTextX, iLeft, m_iconSize.Width, m_iconSize.Height);
                                        //change the start location of caption
                                        baseTextX = baseTextX + m_iconSize.Width + 1;
                                        break;
                                    case PDFStringHorizontalAlign.Center:
                                        // Icon and caption are split around the centred x. For x =
                                        // 30 and a 16-wide icon, the icon goes at 22 and the
                                        // caption at 39.
                                        appearanceState.Canvas.DrawFormXObject(m_xFormIcon, baseTextX - m_iconSize.Width / 2, iLeft, m_iconSize.Width, m_iconSize.Height); 
                                        baseTextX = baseTextX + m_iconSize.Width / 2 + 1;
                                        break;
                                    case PDFStringHorizontalAlign.Right:
                                        // The text keeps its right-aligned x, and the icon sits 1
                                        // unit before it. For x = 57 and a 16-wide icon, the icon
                                        // is at 40.
                                        appearanceState.Canvas.DrawFormXObject(m_xFormIcon, baseTextX - m_iconSize.Width - 1, iLeft, m_iconSize.Width, m_iconSize.Height);
                                        break;
                                }

								break;

							case PDFPushButtonIconLayout.IconRight:
								double iRight = (height - m_iconSize.Height) / 2;
                                switch (this.Align)
                                {
                                    case PDFStringHorizontalAlign.Left: case PDFStringHorizontalAlign.Justified:
                                        // The icon follows the caption's end, 1 unit after the
                                        // measured text width.
                                        appearanceState.Canvas.DrawFormXObject(m_xFormIcon, baseTextX + this.Font.ShowTextFile(caption) + 1, iRight, m_iconSize.Width, m_iconSize.Height);
                                        break;
                                    case PDFStringHorizontalAlign.Center:
                                        // The caption shifts left by half the icon width so the
                                        // pair stays near the centre.
                                        baseTextX -= m_iconSize.Width / 2;
                                        appearanceState.Canvas.DrawFormXObject(m_xFormIcon, baseTextX + this.Font.ShowTextFile(caption) + 1, iRight, m_iconSize.Width, m_iconSize.Height);
                                        break;
                                    case PDFStringHorizontalAlign.Right:
                                        // The caption shifts left by the full icon width so the
                                        // icon ends near the right edge.
                                        baseTextX -= m_iconSize.Width;
                                        appearanceState.Canvas.DrawFormXObject(m_xFormIcon, baseTextX + this.Font.ShowTextFile(caption) + 1, iRight, m_iconSize.Width, m_iconSize.Height);
                                        break;
                                }
								break;

							case PDFPushButtonIconLayout.IconOnly:
								appearanceState.Canvas.DrawFormXObject(m_xFormIcon, (appearanceState.Width - m_iconSize.Width) / 2, (appearanceState.Height - m_iconSize.Height) / 2, m_iconSize.Width, m_iconSize.Height);
								break;

							case PDFPushButtonIconLayout.IconOverlay:
								// The icon is centred like IconOnly, but the caption is still
								// drawn afterwards, so the text lies on top of it.
								appearanceState.Canvas.DrawFormXObject(m_xFormIcon, (appearanceState.Width - m_iconSize.Width) / 2, (appearanceState.Height - m_iconSize.Height) / 2, m_iconSize.Width, m_iconSize.Height); 
								break;
						}
					}
				}


				//draw a text within a button
				if (this.IconLayout != PDFPushButtonIconLayout.IconOnly) 
				{
                    // Writes the computed text position, then the encoded caption bytes between
                    // two fixed operator strings.
                    ToolboxService.FindProject(appearanceState.Canvas.ToggleFunction.InternalStream, new double[] { baseTextX, baseTextY });
					ToolboxService.SortEmulator(appearanceState.Canvas.ToggleFunction.InternalStream, TreeNodeStack.SortEmulator(25074));
					byte[] bItext ;
					
					// The font encodes the caption itself, and the bytes are written raw into the
					// content stream.
					bItext = appearanceFont.ReplaceStub(caption, false);
					appearanceState.Canvas.ToggleFunction.InternalStream.Write(bItext, 0, bItext.Length); 

					ToolboxService.SortEmulator(appearanceState.Canvas.ToggleFunction.InternalStream, TreeNodeStack.SortEmulator(94291));
					ToolboxService.SortEmulator(appearanceState.Canvas.ToggleFunction.InternalStream, "ET EMC");   
				}
                // The stream is compressed and closed only when the caption or icon block runs;
                // otherwise it is left open.
                appearanceState.Canvas.CompressAndClose();
            }
		}
        #endregion
	}
}
