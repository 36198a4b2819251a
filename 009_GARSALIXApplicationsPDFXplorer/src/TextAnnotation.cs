/*
 * Wraps one PDF annotation dictionary and exposes its entries as typed properties: review state
 * and state model, icon name, border and interior colors, the open flag, the linked popup, and
 * position. Each setter writes straight into Dictionary, and the color setters then call
 * UpdateAppearance so the drawn appearance follows the new entries. One constructor builds a fresh
 * dictionary. The other wraps one read from a document and repairs its size and missing colors.
 * The XML write and read overrides copy color, icon and state through the same properties, so
 * reading XML goes through the setters' checks and appearance updates.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Text (sticky note) annotation.
    /// </summary>
    public class TextAnnotation : MarkupAnnotation
    {
        /// <summary>
        /// Builds a new annotation from scratch. Type and Subtype are set first so the dictionary
        /// is a valid annotation before the flags and the appearance update run.
        /// </summary>
        public TextAnnotation()
        {
            Dictionary[PdfNames.Type] = PdfNames.Annot;
            Dictionary[PdfNames.Subtype] = PdfNames.Text;
            // Any slot of the rectangle array not assigned below keeps the C# default of 0.0.
            double[] rectangle = new double[EncodedConstants.GetInt32(2654366)];
            rectangle[EncodedConstants.GetInt32(2654370)] = EncodedConstants.GetDouble(2654374);
            rectangle[EncodedConstants.GetInt32(2654382)] = EncodedConstants.GetDouble(2654386);
            // The rectangle and color arrays are written as PdfArray entries directly, bypassing
            // the Color setter, so no appearance update happens until the explicit call at the
            // end.
            Dictionary[PdfNames.Rect] = new PdfArray(rectangle);
            double[] color = new double[EncodedConstants.GetInt32(2654394)];
            // The whole color array is filled from the constant table at that key rather than slot
            // by slot.
            EncodedConstants.Fill(color, 2654398);
            Dictionary[PdfNames.Color] = new PdfArray(color);
            annotationType = (AnnotationType)EncodedConstants.GetInt32(2654423);
            // NoZoom, NoRotate and Printable are inherited flag properties, each set from a
            // constant compared with zero.
            NoZoom = EncodedConstants.GetInt32(2654427) != 0;
            NoRotate = EncodedConstants.GetInt32(2654431) != 0;
            Printable = EncodedConstants.GetInt32(2654435) != 0;
            // Runs last so the appearance is built from the finished Rect, Color and flags.
            UpdateAppearance(EncodedConstants.GetInt32(2654439) != 0);
        }

        /// <summary>
        /// Wraps a dictionary already parsed from a document; the base constructor takes ownership
        /// of it and this body only normalizes size and colors.
        /// </summary>
        internal TextAnnotation(PdfDictionary dictionary) : base(dictionary)
        {
            annotationType = (AnnotationType)EncodedConstants.GetInt32(2654443);
            PdfRectangle rectangle = Rectangle;
            // The ternary picks the test. When the width is below its threshold, a constant flag
            // decides. Otherwise the rectangle is reset only if the height is below its threshold.
            if (rectangle.Width < EncodedConstants.GetDouble(2654447)
                ? EncodedConstants.GetInt32(2654463) != 0
                : rectangle.Height < EncodedConstants.GetDouble(2654455))
            {
                // The width is replaced and the bottom is moved down from the unchanged top, so
                // the note stays anchored at its top edge.
                rectangle.Width = EncodedConstants.GetDouble(2654467);
                rectangle.Bottom = rectangle.Top - EncodedConstants.GetDouble(2654475);
            }
            // A missing color entry makes the Color getter return null, so a default is assigned;
            // this goes through the setter and so also updates the appearance.
            if (Color == null)
            {
                Color = PdfRgbColor.DefaultColor;
            }
            if (InteriorColor == null)
            {
                InteriorColor = PdfRgbColor.DefaultInteriorColor;
            }
        }

        /// <summary>
        /// Gets or sets the state of the annotation.
        /// </summary>
        public AnnotationState State
        {
            // The result is built in layers: a default, then a value chosen by the state model
            // name, then a value chosen by the state name. The last match wins, and unrecognized
            // names leave the earlier value in place.
            get
            {
                AnnotationState state = (AnnotationState)EncodedConstants.GetInt32(2653858);
                // A missing entry reads as the empty string, which matches none of the compared
                // names.
                string stateModel = Dictionary.GetName(EncodedStrings.Get(504655), "");
                if (stateModel == EncodedStrings.Get(639120))
                {
                    state = (AnnotationState)EncodedConstants.GetInt32(2653862);
                }
                else if (stateModel == EncodedStrings.Get(639133))
                {
                    state = (AnnotationState)EncodedConstants.GetInt32(2653866);
                }
                // One of the strings compared with the state name is also one of the two compared
                // with the state model above.
                string stateName = Dictionary.GetName(EncodedStrings.Get(504642), "");
                if (stateName == EncodedStrings.Get(639146))
                {
                    state = (AnnotationState)EncodedConstants.GetInt32(2653870);
                }
                else if (stateName == EncodedStrings.Get(639133))
                {
                    state = (AnnotationState)EncodedConstants.GetInt32(2653874);
                }
                else if (stateName == EncodedStrings.Get(639161))
                {
                    state = (AnnotationState)EncodedConstants.GetInt32(2653878);
                }
                else if (stateName == EncodedStrings.Get(639178))
                {
                    state = (AnnotationState)EncodedConstants.GetInt32(2653882);
                }
                else if (stateName == EncodedStrings.Get(639195))
                {
                    state = (AnnotationState)EncodedConstants.GetInt32(2653886);
                }
                else if (stateName == EncodedStrings.Get(639212))
                {
                    state = (AnnotationState)EncodedConstants.GetInt32(2653890);
                }
                else if (stateName == EncodedStrings.Get(639231))
                {
                    state = (AnnotationState)EncodedConstants.GetInt32(2653894);
                }
                else if (stateName == EncodedStrings.Get(637245))
                {
                    state = (AnnotationState)EncodedConstants.GetInt32(2653898);
                }
                return state;
            }
            // Writes State and StateModel as a pair, so the two entries never get out of step
            // through this property.
            set
            {
                // The setter first compares the new value with the current State read back from
                // the dictionary, and that comparison gates whether anything is written.
                if ((value == State ? 1 : 0) == EncodedConstants.GetInt32(2653902))
                {
                    // One particular enum value removes both entries instead of writing them, so
                    // the getter falls back to its default.
                    if ((int)value == EncodedConstants.GetInt32(2653906))
                    {
                        Dictionary[PdfNames.State] = null;
                        Dictionary[PdfNames.StateModel] = null;
                    }
                    else
                    {
                        // The stored name is the enum member's name, and the getter recognizes it
                        // only if it equals one of the strings that getter compares against.
                        Dictionary[PdfNames.State] = new PdfNameValue(value.ToString());
                        // Decides which of the two state model names goes with this state; the
                        // same two strings are the ones the getter checks for the model.
                        bool isMarkedModel = (int)value == EncodedConstants.GetInt32(2653910)
                            ? EncodedConstants.GetInt32(2653918) != 0
                            : (int)value == EncodedConstants.GetInt32(2653914);
                        if (isMarkedModel)
                        {
                            Dictionary[PdfNames.StateModel] = new PdfNameValue(EncodedStrings.Get(639133));
                        }
                        else
                        {
                            Dictionary[PdfNames.StateModel] = new PdfNameValue(EncodedStrings.Get(639120));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the icon.
        /// </summary>
        public string IconName
        {
            get
            {
                // Reads the name with a fixed default, cuts off a fixed number of leading
                // characters, and then decodes any escapes in what remains.
                string name = Dictionary.GetName(EncodedStrings.Get(24586), EncodedStrings.Get(2002)).Substring(EncodedConstants.GetInt32(2653922));
                return PdfNameEncoding.Decode(name);
            }
            set
            {
                // Stores the value as given. Any prefix and escaping are handled by PdfNameValue,
                // which is why the getter strips and decodes.
                Dictionary[EncodedStrings.Get(24586)] = new PdfNameValue(value);
            }
        }

        /// <summary>
        /// Gets or sets the color of the annotation.
        /// </summary>
        public PdfColor Color
        {
            // Returns null when the entry is missing or its length matches none of the cases.
            get
            {
                PdfColor color = null;
                PdfArray array = Dictionary[PdfNames.Color] as PdfArray;
                if (array != null)
                {
                    double[] components = array.ToDoubleArray();
                    // The array length minus a fixed offset selects the color model: case 0 gives
                    // gray, case 2 gives RGB and case 3 gives CMYK. Other lengths leave the color
                    // null.
                    switch (components.Length - EncodedConstants.GetInt32(2653934))
                    {
                        case 0:
                            color = new PdfGrayColor(components[EncodedConstants.GetInt32(2653938)]);
                            break;
                        // Each RGB component is scaled by a factor and shifted by an offset before
                        // the byte cast, which drops the fractional part.
                        case 2:
                            color = new PdfRgbColor(
                                (byte)(EncodedConstants.GetDouble(2653942) * components[EncodedConstants.GetInt32(2653950)] + EncodedConstants.GetDouble(2653954)),
                                (byte)(EncodedConstants.GetDouble(2653962) * components[EncodedConstants.GetInt32(2653970)] + EncodedConstants.GetDouble(2653974)),
                                (byte)(EncodedConstants.GetDouble(2653982) * components[EncodedConstants.GetInt32(2653990)] + EncodedConstants.GetDouble(2653994)));
                            break;
                        case 3:
                            color = new PdfCmykColor(
                                components[EncodedConstants.GetInt32(2654002)],
                                components[EncodedConstants.GetInt32(2654006)],
                                components[EncodedConstants.GetInt32(2654010)],
                                components[EncodedConstants.GetInt32(2654014)]);
                            break;
                    }
                }
                return color;
            }
            // Null removes the entry, so later reads return null. A non-null value is checked for
            // a supported color space and then stored as its raw component array.
            set
            {
                if (value != null)
                {
                    int colorSpace = (int)value.ColorSpace.Type;
                    bool unsupported;
                    // Two color space types skip the test and take a constant verdict. Any other
                    // type is judged by whether it equals a third type.
                    if (colorSpace != EncodedConstants.GetInt32(2654018) && colorSpace != EncodedConstants.GetInt32(2654022))
                    {
                        unsupported = (colorSpace == EncodedConstants.GetInt32(2654026) ? 1 : 0) == EncodedConstants.GetInt32(2654030);
                    }
                    else
                    {
                        unsupported = EncodedConstants.GetInt32(2654034) != 0;
                    }
                    if (unsupported)
                    {
                        // Throws before the dictionary is touched, so a rejected color leaves the
                        // old entry in place.
                        throw new System.ArgumentOutOfRangeException(EncodedStrings.Get(628328), EncodedStrings.Get(628355));
                    }
                    double[] components = value.Components;
                    Dictionary[PdfNames.Color] = new PdfArray(components);
                }
                else
                {
                    Dictionary[PdfNames.Color] = null;
                }
                // Runs on both the set and the clear path so the drawn note follows the new color.
                UpdateAppearance(EncodedConstants.GetInt32(2654038) != 0);
            }
        }

        /// <summary>
        /// Gets or sets the interior color of the annotation.
        /// </summary>
        public PdfColor InteriorColor
        {
            // Unlike Color, this getter starts from a fixed RGB fallback, so it returns that
            // fallback rather than null when the entry is missing or has an unmatched length.
            get
            {
                PdfColor color = new PdfRgbColor(
                    (byte)EncodedConstants.GetInt32(2654042),
                    (byte)EncodedConstants.GetInt32(2654046),
                    (byte)EncodedConstants.GetInt32(2654050));
                // The entry is looked up by a string key instead of a PdfNames member, and the
                // setter below writes under the same key.
                PdfArray array = Dictionary[EncodedStrings.Get(628630)] as PdfArray;
                if (array != null)
                {
                    double[] components = array.ToDoubleArray();
                    // Uses the same length-to-model mapping and RGB scaling as the Color getter.
                    switch (components.Length - EncodedConstants.GetInt32(2654054))
                    {
                        case 0:
                            color = new PdfGrayColor(components[EncodedConstants.GetInt32(2654058)]);
                            break;
                        case 2:
                            color = new PdfRgbColor(
                                (byte)(EncodedConstants.GetDouble(2654062) * components[EncodedConstants.GetInt32(2654070)] + EncodedConstants.GetDouble(2654074)),
                                (byte)(EncodedConstants.GetDouble(2654082) * components[EncodedConstants.GetInt32(2654090)] + EncodedConstants.GetDouble(2654094)),
                                (byte)(EncodedConstants.GetDouble(2654102) * components[EncodedConstants.GetInt32(2654110)] + EncodedConstants.GetDouble(2654114)));
                            break;
                        case 3:
                            color = new PdfCmykColor(
                                components[EncodedConstants.GetInt32(2654122)],
                                components[EncodedConstants.GetInt32(2654126)],
                                components[EncodedConstants.GetInt32(2654130)],
                                components[EncodedConstants.GetInt32(2654134)]);
                            break;
                    }
                }
                return color;
            }
            set
            {
                // Null is rejected rather than clearing the entry, so this entry can be replaced
                // but never removed through the property.
                if (value == null)
                {
                    throw new System.ArgumentNullException(EncodedStrings.Get(345378));
                }
                // Applies the same color space test as the Color setter before anything is
                // written.
                int colorSpace = (int)value.ColorSpace.Type;
                bool unsupported;
                if (colorSpace != EncodedConstants.GetInt32(2654138) && colorSpace != EncodedConstants.GetInt32(2654142))
                {
                    unsupported = (colorSpace == EncodedConstants.GetInt32(2654146) ? 1 : 0) == EncodedConstants.GetInt32(2654150);
                }
                else
                {
                    unsupported = EncodedConstants.GetInt32(2654154) != 0;
                }
                if (unsupported)
                {
                    throw new System.ArgumentOutOfRangeException(EncodedStrings.Get(345378), EncodedStrings.Get(628649));
                }
                double[] components = value.Components;
                Dictionary[EncodedStrings.Get(628630)] = new PdfArray(components);
                // Refreshes the appearance after every accepted interior color.
                UpdateAppearance(EncodedConstants.GetInt32(2654158) != 0);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the annotation is initially open.
        /// </summary>
        public bool Open
        {
            // Falls back to a constant default when the entry is absent. Note that the getter
            // reads under a string key while the setter writes under PdfNames.Open.
            get
            {
                return Dictionary.GetBoolean(EncodedStrings.Get(502966), EncodedConstants.GetInt32(2654162) != 0);
            }
            set
            {
                Dictionary[PdfNames.Open] = new PdfBoolean(value);
            }
        }

        /// <summary>
        /// Gets or sets the popup annotation linked to this annotation.
        /// </summary>
        public override PopupAnnotation Popup
        {
            // Returns the cached popup object; the setter keeps it and the dictionary's popup
            // entry updated together.
            get
            {
                return popup;
            }
            set
            {
                // Nothing happens when the same instance is assigned again; otherwise the cache
                // and the entry are both replaced.
                if ((ReferenceEquals(popup, value) ? 1 : 0) == EncodedConstants.GetInt32(2654166))
                {
                    popup = value;
                    if (popup != null)
                    {
                        // The popup entry points at the popup's reference.
                        Dictionary[PdfNames.Popup] = popup.Reference;
                        // The popup flag is set only on this path; clearing the popup below leaves
                        // it as it was.
                        hasPopup = EncodedConstants.GetInt32(2654170) != 0;
                        // Copies the popup's left and top into the annotation's display rectangle
                        // so the note sits at the popup's corner.
                        PdfDisplayRectangle displayRectangle = DisplayRectangle;
                        if (displayRectangle != null)
                        {
                            displayRectangle.Left = popup.Left;
                            displayRectangle.Top = popup.Top;
                            // Rect is rewritten only when a page is known, because converting
                            // display coordinates to PDF coordinates needs that page.
                            if (page != null)
                            {
                                PdfRectangle rectangle = CoordinateConverter.ToPdfRectangle(displayRectangle, page);
                                Dictionary[PdfNames.Rect] = rectangle.ArrayObject;
                            }
                        }
                    }
                    else
                    {
                        // Clearing removes only the dictionary entry; the annotation's position is
                        // not changed.
                        Dictionary[PdfNames.Popup] = null;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the location of the annotation.
        /// </summary>
        public PdfPoint Location
        {
            get
            {
                PdfDisplayRectangle displayRectangle = DisplayRectangle;
                // Returns null when no display rectangle exists. Otherwise it builds a new point,
                // so changing the returned point does not move the annotation.
                return displayRectangle == null ? null : new PdfPoint(DisplayRectangle.X, DisplayRectangle.Y);
            }
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException(EncodedStrings.Get(346908));
                }
                // Only the point is taken from the caller; width and height are fixed constants.
                base.DisplayRectangle = new PdfDisplayRectangle(value.X, value.Y, EncodedConstants.GetDouble(2654174), EncodedConstants.GetDouble(2654182));
            }
        }

        /// <summary>
        /// Gets or sets the display rectangle of the annotation.
        /// </summary>
        public override PdfDisplayRectangle DisplayRectangle
        {
            // Reads pass through unchanged; only writes are restricted.
            get
            {
                return base.DisplayRectangle;
            }
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException(EncodedStrings.Get(346875));
                }
                // Keeps the caller's X and Y but replaces width and height with fixed constants,
                // so any size passed in is ignored.
                base.DisplayRectangle = new PdfDisplayRectangle(value.X, value.Y, EncodedConstants.GetDouble(2654190), EncodedConstants.GetDouble(2654198));
            }
        }

        /// <summary>
        /// Writes this type's element name; the returned flag is handed back to the base
        /// serialization code.
        /// </summary>
        protected override bool WriteStartXmlElement(System.Xml.XmlWriter writer)
        {
            writer.WriteStartElement(EncodedStrings.Get(366947));
            return EncodedConstants.GetInt32(2654294) != 0;
        }

        /// <summary>
        /// Base attributes are written first, then color, icon and state.
        /// </summary>
        protected override void WriteXmlAttributes(System.Xml.XmlWriter writer)
        {
            base.WriteXmlAttributes(writer);
            if (Color != null)
            {
                // The color is converted to RGB before formatting, so gray and CMYK colors are
                // written as their RGB equivalent.
                writer.WriteAttributeString(EncodedStrings.Get(628487), Color.ToRgb().ToHtmlString());
            }
            // Always written; when the entry is missing, IconName yields its default name.
            writer.WriteAttributeString(EncodedStrings.Get(628728), IconName);
            // The cast to uint makes the comparison unsigned, and state and model are written only
            // when State exceeds the threshold. The model is copied raw from the dictionary.
            if ((uint)State > (uint)EncodedConstants.GetInt32(2654298))
            {
                writer.WriteAttributeString(EncodedStrings.Get(639267), State.ToString());
                writer.WriteAttributeString(EncodedStrings.Get(639278), Dictionary.GetName(PdfNames.StateModel, ""));
            }
        }

        /// <summary>
        /// Base attributes are read first, and each attribute here is applied through its property
        /// setter, so color goes through the color space check and the appearance update.
        /// </summary>
        internal override void ReadXmlAttributes(GARSALIX.Components.PDF4NET.Core.Xml.XmlNode node, GARSALIX.Components.PDF4NET.Core.Xml.XmlNameCache nameCache)
        {
            base.ReadXmlAttributes(node, nameCache);
            string color;
            // Attribute names go through the name cache before lookup, so keys match the interned
            // names held by the node.
            if (node.Attributes.TryGetValue(nameCache.GetName(EncodedStrings.Get(628487)), out color))
            {
                Color = PdfRgbColor.Parse(color);
            }
            string iconName;
            if (node.Attributes.TryGetValue(nameCache.GetName(EncodedStrings.Get(628728)), out iconName))
            {
                IconName = iconName;
            }
            string state;
            // Maps each recognized string to a state through the State setter, which also writes
            // the matching state model. An attribute matching none of these strings leaves State
            // unchanged.
            if (node.Attributes.TryGetValue(nameCache.GetName(EncodedStrings.Get(639267)), out state))
            {
                if (state == EncodedStrings.Get(639133))
                {
                    State = (AnnotationState)EncodedConstants.GetInt32(2654338);
                }
                else if (state == EncodedStrings.Get(639161))
                {
                    State = (AnnotationState)EncodedConstants.GetInt32(2654342);
                }
                else if (state == EncodedStrings.Get(639178))
                {
                    State = (AnnotationState)EncodedConstants.GetInt32(2654346);
                }
                else if (state == EncodedStrings.Get(639195))
                {
                    State = (AnnotationState)EncodedConstants.GetInt32(2654350);
                }
                else if (state == EncodedStrings.Get(639212))
                {
                    State = (AnnotationState)EncodedConstants.GetInt32(2654354);
                }
                else if (state == EncodedStrings.Get(639231))
                {
                    State = (AnnotationState)EncodedConstants.GetInt32(2654358);
                }
                else if (state == EncodedStrings.Get(637245))
                {
                    State = (AnnotationState)EncodedConstants.GetInt32(2654362);
                }
            }
        }
    }
}
