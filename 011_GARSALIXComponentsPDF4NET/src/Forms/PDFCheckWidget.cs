namespace GARSALIX.Components.PDF4NET.Forms
{
    using Annotations;
    using Core;
    using Core.Cos;
    using Graphics;
    using NetStandard;
    using System;
    using System.Globalization;

    /// <summary>
    /// Represents a check widget of a form field.
    /// </summary> 
    public class PDFCheckWidget : PDFFieldWidget
    {
        /// <summary>
        /// Index into the Opt array that the on-state name refers to; -1 means there is no such
        /// mapping and the state name is the encoded export value itself.
        /// </summary>
        private int optionIndex;

        /// <summary>
        /// The Opt array found on the widget or on its parent field; it is kept only when the
        /// on-state name parses as an index into it.
        /// </summary>
        private PDFCosArray options;

        /// <summary>
        /// Text export value; "1" until the constructor finds an on-state key, and the Opt entry
        /// itself when optionIndex is set.
        /// </summary>
        protected string exportValue;

        /// <summary>
        /// Cached stream for the Off entry of the normal (N) appearance dictionary; the checked
        /// normal stream lives in the base class's appearance field.
        /// </summary>
        private PDFAnnotationAppearance uncheckedNormalAppearance;

        private PDFAnnotationAppearance checkedRolloverAppearance;

        private PDFAnnotationAppearance uncheckedRolloverAppearance;

        private PDFAnnotationAppearance checkedDownAppearance;

        private PDFAnnotationAppearance uncheckedDownAppearance;

        /// <summary>
        /// Initializes a new instance of the PDFCheckWidget class.
        /// </summary>
        public PDFCheckWidget()
        {
            this.exportValue = "1";
            this.optionIndex = -1;
        }

        /// <summary>
        /// Reads the on-state of an existing widget. For example, N keys "/Off" and "/Yes" give the
        /// export value "Yes" and optionIndex -1. Keys "/Off" and "/2" with a three-entry Opt array
        /// give Opt[2] as the export value and optionIndex 2.
        /// </summary>
        internal PDFCheckWidget(PDFCosDictionary dictionary)
            : base(dictionary)
        {
            this.exportValue = "1";
            this.optionIndex = -1;

            PDFCosDictionary nNode = this.cosDictionary[PDFNames.AP] as PDFCosDictionary;
            if (nNode != null)
            {
                PDFCosDictionary nDict = nNode[PDFNames.N] as PDFCosDictionary;
                if (nDict != null)
                    foreach (string key in nDict.Keys)
                    {
                        // The Off entry is the unchecked state, so it can't name the export value.
                        if (key == PDFNames.Off)
                            continue;
                        // Keys keep their leading slash, so it is stripped before the name is
                        // decoded.
                        this.exportValue = PDFNameEncoder.Decode(key.Substring(1));
                        // Opt is looked up on the widget first and then on its parent, because a
                        // widget and its field may share one dictionary or be split into kid and
                        // parent.
                        this.options = this.cosDictionary[PDFNames.Opt] as PDFCosArray;
                        if (this.options == null)
                        {
                            PDFCosDictionary fieldDict = this.cosDictionary[PDFNames.Parent] as PDFCosDictionary;
                            if (fieldDict != null)
                                this.options = fieldDict[PDFNames.Opt] as PDFCosArray;
                        }
                        // The loop always ends at the first non-Off key; later on-state keys are
                        // never looked at.
                        if (this.options == null)
                            break;
                        int index = -1;
                        // A state name that is not an integer, or that is too large for Opt, keeps
                        // the decoded name as the export value.
                        if (!int.TryParse(this.exportValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out index) || index >= this.options.Length)
                            break;
                        this.exportValue = this.options.GetElementAsString(index);
                        this.optionIndex = index;
                        break;
                    }
            }
        }

        /// <summary>
        /// State name for this widget's checked state, with its leading slash: for example "/Yes"
        /// for export value "Yes", or "/2" when optionIndex is 2.
        /// </summary>
        internal string HideNode
        {
            get
            {
                string defaultValue = "";
                if (this.optionIndex == -1)
                {
                    defaultValue = "/" + PDFNameEncoder.Encode(this.ExportValue);
                }
                else
                {
                    defaultValue = "/" + this.optionIndex.ToString();
                }

                return defaultValue;
            }
        }

        /// <summary>
        /// The widget's AS entry, read through UpdateDevice with Off as the second argument;
        /// setters pass names that include the leading slash.
        /// </summary>
        internal string SaveAction
        {
            get { return this.cosDictionary.UpdateDevice(PDFNames.AS, PDFNames.Off) as string; }
            set
            {
                // Nothing is written when the state is unchanged.
                if (value != this.SaveAction)
                {
                    this.cosDictionary[PDFNames.AS] = new PDFCosName(value);
                    // V is rewritten only when the widget dictionary already carries a nonempty V,
                    // which happens when widget and field share a dictionary.
                    if (this.cosDictionary.UpdateDevice(PDFNames.V, "") as string != "")
                        this.cosDictionary[PDFNames.V] = new PDFCosName(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets check style of this check widget.
        /// </summary>
        public PDFCheckStyle CheckStyle
        {
            // Maps the MK/CA caption character to a style; several cross characters all give
            // Cross, and a missing MK or an unmatched character gives Unknown.
            get
            {
                PDFCheckStyle cStyle = PDFCheckStyle.Unknown;

                PDFCosDictionary MKDict = this.cosDictionary[PDFNames.MK] as PDFCosDictionary;
                if (MKDict != null)
                {
                    string CADict = MKDict.UpdateDevice(PDFNames.CA, "") as string;
                    if (CADict == PDFNames.CheckCharValue)
                        cStyle = PDFCheckStyle.Check;
                    else if (CADict == PDFNames.CircleCharValue)
                        cStyle = PDFCheckStyle.Circle;
                    else if (CADict == PDFNames.CrossCharValue || CADict == PDFNames.NCrossCharValue1 || CADict == PDFNames.NCrossCharValue2)
                        cStyle = PDFCheckStyle.Cross;
                    else if (CADict == PDFNames.DiamondCharValue)
                        cStyle = PDFCheckStyle.Diamond;
                    else if (CADict == PDFNames.SquareCharValue)
                        cStyle = PDFCheckStyle.Square;
                    else if (CADict == PDFNames.StarCharValue)
                        cStyle = PDFCheckStyle.Star;
                }

                return cStyle;
            }

            // Setting any style writes MK/CA and then regenerates the normal appearances, so the
            // new mark shows without further calls.
            set
            {
                if (value != PDFCheckStyle.Unknown)
                {
                    PDFCosDictionary MKDict = this.cosDictionary[PDFNames.MK] as PDFCosDictionary;
                    if (MKDict == null)
                    {
                        MKDict = new PDFCosDictionary();
                        this.cosDictionary[PDFNames.MK] = MKDict;
                    }

                    // Check is the starting value, so a style not matched below still writes the
                    // check character.
                    string CAValue = PDFNames.CheckCharValue;
                    if (value == PDFCheckStyle.Check)
                        CAValue = PDFNames.CheckCharValue;
                    else if (value == PDFCheckStyle.Circle)
                        CAValue = PDFNames.CircleCharValue;
                    else if (value == PDFCheckStyle.Cross)
                        CAValue = PDFNames.CrossCharValue;
                    else if (value == PDFCheckStyle.Diamond)
                        CAValue = PDFNames.DiamondCharValue;
                    else if (value == PDFCheckStyle.Square)
                        CAValue = PDFNames.SquareCharValue;
                    else if (value == PDFCheckStyle.Star)
                        CAValue = PDFNames.StarCharValue;
                    MKDict[PDFNames.CA] = new PDFCosString(CAValue);
                }
                else
                {
                    // Unknown clears CA and drops MK once it holds no entries; ProcessStub still
                    // runs afterwards.
                    PDFCosDictionary MKDict = this.cosDictionary[PDFNames.MK] as PDFCosDictionary;
                    if (MKDict != null)
                    {
                        MKDict[PDFNames.CA] = null;
                        if (MKDict.Count == 0)
                            this.cosDictionary[PDFNames.MK] = null;
                    }
                }
                // Rebuilding the appearance here assigns new streams through the Checked/Unchecked
                // normal appearance setters, which replaces any custom N streams.
                this.ProcessStub();
            }
        }

        /// <summary>
        /// Gets or sets the export value string of this check widget.
        /// </summary>
        public string ExportValue
        {
            get
            {
                return this.exportValue;
            }
            set
            {
                // The check is made on the new value; a null or empty new value is rejected.
                if (value == null || value.Length == 0)
                    throw new ArgumentException("Export value must not be null.");
                // Without an Opt mapping, the export value is the state name, so the N entry
                // stored under the old name is moved to the new one.
                if (this.optionIndex == -1)
                {
                    // The old key is built before exportValue is overwritten; building it
                    // afterwards would look up the new name and lose the stream.
                    string oldKey = "/" + PDFNameEncoder.Encode(this.exportValue);
                    this.exportValue = value;
                    PDFCosDictionary nNode = this.cosDictionary[PDFNames.AP] as PDFCosDictionary;
                    if (nNode != null)
                    {
                        PDFCosDictionary nDict = nNode[PDFNames.N] as PDFCosDictionary;
                        if (nDict != null)
                        {
                            PDFCosObject formObject = nDict[oldKey];
                            // ToggleCondition is applied to the old key before the same form
                            // object is stored under the newly encoded name.
                            nDict.ToggleCondition(oldKey);
                            nDict["/" + PDFNameEncoder.Encode(this.exportValue)] = formObject;
                        }
                    }
                }
                else
                {
                    // With an Opt mapping, the state name stays the index, so only the Opt entry
                    // shared with the field changes.
                    this.exportValue = value;
                    this.options[this.optionIndex] = new PDFCosString(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets checked state.
        /// </summary>
        public bool Checked
        {
            // Compares AS with the on-state name: "/" plus the export value, or "/" plus the index
            // when Opt is used.
            get
            {
                if (this.optionIndex == -1)
                    return this.SaveAction == "/" + this.ExportValue;
                else
                    return this.SaveAction == "/" + this.optionIndex.ToString();
            }
            // Works on the whole field: fDict is the dictionary with FT, so a widget-only
            // dictionary without FT is replaced by its Parent.
            set
            {
                PDFCosDictionary fDict = this.Field.CleanProject;
                if (fDict.UpdateDevice(PDFNames.FT, "") as string == "")
                    fDict = fDict[PDFNames.Parent] as PDFCosDictionary;
                // Checking turns on every widget of the field whose export value matches this one
                // and turns off all the others, so radio buttons sharing a value switch on
                // together.
                if (value)
                {
                    // V is reset to Off first so that it ends as Off if no widget's export value
                    // matches.
                    fDict[PDFNames.V] = PDFNames.Off;
                    for (int i = 0; i < this.Field.Widgets.Count; ++i)
                    {
                        PDFCheckWidget cw = this.Field.Widgets[i] as PDFCheckWidget;
                        if (cw.ExportValue == this.ExportValue)
                        {
                            // HideNode is encoded, so it is decoded before being stored as AS; V
                            // then takes the same name.
                            cw.SaveAction = PDFNameEncoder.Decode(cw.HideNode);
                            fDict[PDFNames.V] = new PDFCosName(cw.SaveAction);
                        }
                        else
                        {
                            cw.SaveAction = PDFNames.Off;
                        }
                    }
                }
                else
                {
                    // Unchecking only affects the matching widgets; widgets with other export
                    // values keep their state.
                    for (int i = 0; i < this.Field.Widgets.Count; ++i)
                    {
                        PDFCheckWidget cw = this.Field.Widgets[i] as PDFCheckWidget;
                        if (cw.ExportValue == this.ExportValue)
                        {
                            // V is compared with the widget's old AS before AS is set to Off; in
                            // the other order the comparison would see Off and leave V pointing at
                            // the old state.
                            if (fDict.UpdateDevice(PDFNames.V, "") as string == cw.SaveAction)
                                fDict[PDFNames.V] = PDFNames.Off;
                            cw.SaveAction = PDFNames.Off;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets checked state normal widget appearance.
        /// </summary>
        public PDFAnnotationAppearance CheckedStateNormalAppearance
        {
            // Backed by the base appearance field, which is also what DisconnectGroup loads and
            // ProcessStub rebuilds.
            get
            {
                return this.appearance;
            }
            // Setters compare by reference; a changed value is written into AP/N under the
            // on-state name, and null removes that entry.
            set
            {
                if (this.appearance != value)
                {
                    this.appearance = value;
                    this.UpdateStateAppearance(PDFNames.N, this.HideNode, this.appearance);
                }
            }
        }

        /// <summary>
        /// Gets or sets unchecked state normal widget appearance.
        /// </summary>
        public PDFAnnotationAppearance UncheckedStateNormalAppearance
        {
            get
            {
                return this.uncheckedNormalAppearance;
            }
            set
            {
                if (this.uncheckedNormalAppearance != value)
                {
                    this.uncheckedNormalAppearance = value;
                    this.UpdateStateAppearance(PDFNames.N, PDFNames.Off, this.uncheckedNormalAppearance);
                }
            }
        }

        /// <summary>
        /// Gets or sets checked state rollover widget appearance.
        /// </summary>
        public PDFAnnotationAppearance CheckedStateRolloverAppearance
        {
            get
            {
                return this.checkedRolloverAppearance;
            }
            set
            {
                if (this.checkedRolloverAppearance != value)
                {
                    this.checkedRolloverAppearance = value;
                    this.UpdateStateAppearance(PDFNames.R, this.HideNode, this.checkedRolloverAppearance);
                }
            }
        }

        /// <summary>
        /// Gets or sets unchecked state rollover widget appearance.
        /// </summary>
        public PDFAnnotationAppearance UncheckedStateRolloverAppearance
        {
            get
            {
                return this.uncheckedRolloverAppearance;
            }
            set
            {
                if (this.uncheckedRolloverAppearance != value)
                {
                    this.uncheckedRolloverAppearance = value;
                    this.UpdateStateAppearance(PDFNames.R, PDFNames.Off, this.uncheckedRolloverAppearance);
                }
            }
        }

        /// <summary>
        /// Gets or sets checked state down widget appearance.
        /// </summary>
        public PDFAnnotationAppearance CheckedStateDownAppearance
        {
            get
            {
                return this.checkedDownAppearance;
            }
            set
            {
                if (this.checkedDownAppearance != value)
                {
                    this.checkedDownAppearance = value;
                    this.UpdateStateAppearance(PDFNames.D, this.HideNode, this.checkedDownAppearance);
                }
            }
        }

        /// <summary>
        /// Gets or sets unchecked state down widget appearance.
        /// </summary>
        public PDFAnnotationAppearance UncheckedStateDownAppearance
        {
            get
            {
                return this.uncheckedDownAppearance;
            }
            set
            {
                if (this.uncheckedDownAppearance != value)
                {
                    this.uncheckedDownAppearance = value;
                    this.UpdateStateAppearance(PDFNames.D, PDFNames.Off, this.uncheckedDownAppearance);
                }
            }
        }

        /// <summary>
        /// Stores or removes one state stream in the AP subdictionary named by appearanceType (N, R
        /// or D). The state name has its leading slash stripped, is encoded and gets the slash
        /// back, so "/Off" stays "/Off".
        /// </summary>
        private void UpdateStateAppearance(string appearanceType, string state, PDFAnnotationAppearance stateAppearance)
        {
            state = state.Substring(1);
            state = PDFNameEncoder.Encode(state);
            state = "/" + state;
            // A non-null appearance creates AP and the subdictionary if they are missing, then
            // stores the stream's container under the state name.
            if (stateAppearance != null)
            {
                PDFCosDictionary apDict = this.cosDictionary[PDFNames.AP] as PDFCosDictionary;
                if (apDict == null)
                {
                    apDict = new PDFCosDictionary();
                    this.cosDictionary[PDFNames.AP] = apDict;
                }
                PDFCosDictionary stateDict2 = apDict[appearanceType] as PDFCosDictionary;
                if (stateDict2 == null)
                {
                    stateDict2 = new PDFCosDictionary();
                    apDict[appearanceType] = stateDict2;
                }
                stateDict2[state] = stateAppearance.ContentStreamContainer;
            }
            else
            {
                // A null appearance removes the state, and removes the whole N/R/D entry once it
                // holds no states, so no empty subdictionary is left.
                PDFCosDictionary apDict = this.cosDictionary[PDFNames.AP] as PDFCosDictionary;
                if (apDict != null)
                {
                    PDFCosDictionary stateDict = apDict[appearanceType] as PDFCosDictionary;
                    if (stateDict != null)
                    {
                        stateDict.ToggleCondition(state);
                        if (stateDict.Count == 0)
                            apDict.ToggleCondition(appearanceType);
                    }
                }
            }
        }

        /// <summary>
        /// Fills the six cached appearance fields from AP/N, AP/R and AP/D; the Off key goes to the
        /// unchecked field and any other key to the checked one. Entries that are not streams are
        /// ignored. If several on-state keys exist, the last one in key order wins.
        /// </summary>
        internal override void DisconnectGroup()
        {
            PDFCosDictionary apDict = this.cosDictionary[PDFNames.AP] as PDFCosDictionary;
            if (apDict != null)
            {
                PDFCosDictionary nDict = apDict[PDFNames.N] as PDFCosDictionary;
                if (nDict != null)
                {
                    foreach (string key in nDict.Keys)
                    {
                        if (key == PDFNames.Off)
                        {
                            PDFCosStream formStream = nDict[key] as PDFCosStream;
                            if (formStream != null)
                            {
                                this.uncheckedNormalAppearance = new PDFAnnotationAppearance(formStream);
                                // UpdateTemplate is set to false on every stream loaded here.
                                this.uncheckedNormalAppearance.ContentStreamContainer.UpdateTemplate = false;
                            }
                        }
                        else
                        {
                            PDFCosStream formStream = nDict[key] as PDFCosStream;
                            if (formStream != null)
                            {
                                this.appearance = new PDFAnnotationAppearance(formStream);
                                this.appearance.ContentStreamContainer.UpdateTemplate = false;
                            }
                        }
                    }
                }
                PDFCosDictionary rDict = apDict[PDFNames.R] as PDFCosDictionary;
                if (rDict != null)
                {
                    foreach (string key in rDict.Keys)
                    {
                        if (key == PDFNames.Off)
                        {
                            PDFCosStream formStream = rDict[key] as PDFCosStream;
                            if (formStream != null)
                            {
                                this.uncheckedRolloverAppearance = new PDFAnnotationAppearance(formStream);
                                this.uncheckedRolloverAppearance.ContentStreamContainer.UpdateTemplate = false;
                            }
                        }
                        else
                        {
                            PDFCosStream formStream = rDict[key] as PDFCosStream;
                            if (formStream != null)
                            {
                                this.checkedRolloverAppearance = new PDFAnnotationAppearance(formStream);
                                this.checkedRolloverAppearance.ContentStreamContainer.UpdateTemplate = false;
                            }
                        }
                    }
                }
                PDFCosDictionary dDict = apDict[PDFNames.D] as PDFCosDictionary;
                if (dDict != null)
                {
                    foreach (string key in dDict.Keys)
                    {
                        if (key == PDFNames.Off)
                        {
                            PDFCosStream formStream = dDict[key] as PDFCosStream;
                            if (formStream != null)
                            {
                                this.uncheckedDownAppearance = new PDFAnnotationAppearance(formStream);
                                this.uncheckedDownAppearance.ContentStreamContainer.UpdateTemplate = false;
                            }
                        }
                        else
                        {
                            PDFCosStream formStream = dDict[key] as PDFCosStream;
                            if (formStream != null)
                            {
                                this.checkedDownAppearance = new PDFAnnotationAppearance(formStream);
                                this.checkedDownAppearance.ContentStreamContainer.UpdateTemplate = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Regenerates only the normal checked and unchecked appearances from the widget rectangle
        /// and current style; rollover and down streams are left as they are.
        /// </summary>
        internal override void ProcessStub()
        {
            // Returns at once when ResolvePartition is true on the rectangle, leaving the existing
            // appearances as they are.
            if (this.ClearConnection.ResolvePartition)
                return;
            PDFStandardRectangle r = this.ClearConnection;
            int rotation = this.Rotation;
            double width = r.Width;
            double height = r.Height;
            // For quarter-turn rotations the form is built in the widget's own frame, so a 20 by
            // 10 rectangle at rotation 90 gives a 10 by 20 appearance.
            if (rotation == 90 || rotation == 270 || rotation == -90 || rotation == -270)
            {
                double temp = width;
                width = height;
                height = temp;
            }
            // Assigning through the property writes the new stream into AP/N under the on-state
            // name before it is drawn into.
            this.CheckedStateNormalAppearance = new PDFAnnotationAppearance(width, height);
            this.CheckedStateNormalAppearance.Canvas.ShowPane();
            // The same matrix array from EnableActivity is put into both streams, so the two
            // states line up with the rotation.
            PDFCosArray matrix= this.EnableActivity();
            appearance.ContentStreamContainer[PDFNames.Matrix] = matrix;
            // Passing N rather than D means LoadNetwork's second argument is false for both
            // states.
            this.BuildAppearance(this.appearance, PDFNames.N, true);
            this.UncheckedStateNormalAppearance = new PDFAnnotationAppearance(width, height);
            this.UncheckedStateNormalAppearance.Canvas.ShowPane();
            uncheckedNormalAppearance.ContentStreamContainer[PDFNames.Matrix] = matrix;
            this.BuildAppearance(this.uncheckedNormalAppearance, PDFNames.N, false);
        }

        /// <summary>
        /// The canvas is prepared, LoadNetwork draws the widget frame and returns the insets it
        /// used, the mark is drawn inside them for the checked state only, and CompressAndClose
        /// ends the stream, so it has to come last.
        /// </summary>
        private void BuildAppearance(PDFAnnotationAppearance widgetAppearance, string appearanceType, bool drawMark)
        {
            this.DisposePartition(widgetAppearance);
            double[] off = this.LoadNetwork(widgetAppearance, appearanceType == PDFNames.D);
            if (drawMark)
                this.DrawCheckMark(widgetAppearance, off);
            widgetAppearance.Canvas.CompressAndClose();

        }

        /// <summary>
        /// Draws the style's mark in a box inset from the appearance by the offsets plus 2 on each
        /// side; for a 20 by 20 appearance with all offsets 1, the rectangle arguments are 3, 3, 17
        /// and 17.
        /// </summary>
        private void DrawCheckMark(PDFAnnotationAppearance widgetAppearance, double[] offsets)
        {
            PDFStandardRectangle apBounds = new PDFStandardRectangle(offsets[0] + 2, offsets[1] + 2, widgetAppearance.Width - offsets[2] - 2, widgetAppearance.Height - offsets[3] - 2);

            PDFColor color = this.TextColor;
            string mark;
            // Nothing is drawn when TextColor is null, so the checked state then looks the same as
            // the unchecked one.
            if (color != null)
            {
                // CopyTo fills doubleBuffer with the color's components; its return value is
                // passed with the buffer to both fill and stroke color operators, so outlined and
                // filled marks share one color.
                int resourceIndex = color.CopyTo(this.doubleBuffer, 0);
                ContentStreamOperators.SetFillColorSpace(widgetAppearance.Canvas.ToggleFunction.InternalStream, color.ColorSpace.Name);
                ContentStreamOperators.SetFillColor(widgetAppearance.Canvas.ToggleFunction.InternalStream, color.ColorSpace, this.doubleBuffer, 0, resourceIndex);
                ContentStreamOperators.SetStrokeColorSpace(widgetAppearance.Canvas.ToggleFunction.InternalStream, color.ColorSpace.Name);
                ContentStreamOperators.SetStrokeColor(widgetAppearance.Canvas.ToggleFunction.InternalStream, color.ColorSpace, this.doubleBuffer, 0, resourceIndex);

                switch (this.CheckStyle)
                {
                    // Check and Star chain four transforms before writing a fixed path: move to
                    // the box's top-left corner, scale the path to the box, shift it, then flip
                    // the y axis.
                    case PDFCheckStyle.Check:
                        SelectionLoader.SaveEditor(widgetAppearance.Canvas.ToggleFunction.InternalStream, 1, 0, 0, 1, apBounds.LLX, apBounds.URY);
                        SelectionLoader.SaveEditor(widgetAppearance.Canvas.ToggleFunction.InternalStream, apBounds.Width / 11.83, 0, 0, apBounds.Height / 11.426, 0, 0);
                        SelectionLoader.SaveEditor(widgetAppearance.Canvas.ToggleFunction.InternalStream, 1, 0, 0, 1, -1.3007813, 1.4000387);
                        SelectionLoader.SaveEditor(widgetAppearance.Canvas.ToggleFunction.InternalStream, 1, 0, 0, -1, 0, 0);
                        mark = "0.57421082 w 1 0 0 RG 1 0 0 rg 9.98 m 8.1914062 11.257813 6.9023438 12.71875 5.4511719 13.4375 c 4.2324219 13.042969 3.1113281 11.761719 2.46875 10.660156 c 1.1738281 9.5429688 0.81835938 9.1347656 -0.05859375 8.53125 c -0.01953125 8.6445312 -0.02734375 8.9433594 0 9.43 c 0.07421875 10.662422 0.56374985 11.893829 1.9785156 14.361328 c 3.1640625 15.453125 5.7792969 16.558594 7.9960938 16.558594 c 9.5429688 16.558594 11.136719 15.507813 12.753906 13.640625 c 16.498047 7.4433594 21.623047 1.0058594 24.777344 -0.40039063 c 26.200573 -0.89024735 27.422185 -0.71046562 27.902344 -0.37695313 c 28.071289 -0.25914717 28.370117 0.025390625 28.5 0.16015625 c 27.787109 -1.3378906 26.631836 -3.1308594 25.839844 -3.7441406 c 22.1875 0.91210938 15.90625 8.4101562 10.261719 16.142578 c 9.9785156 15.400391 9.7363281 14.607422 9.1132406 13.865215 c 9.7324219 13.123047 9.9199219 12.892578 9.98 11.257812 c h f";
                        ContentWriter.WriteRaw(widgetAppearance.Canvas.ToggleFunction.InternalStream, mark);
                        break;
                    case PDFCheckStyle.Circle:
                        SelectionLoader.ReduceIcon(widgetAppearance.Canvas.ToggleFunction.InternalStream, apBounds.LLX, apBounds.LLY, apBounds.Width, apBounds.Height, 0);
                        SelectionLoader.CloseNode(widgetAppearance.Canvas.ToggleFunction.InternalStream);
                        break;
                    // Cross strokes the box's two diagonals, from lower-left to upper-right and
                    // from upper-left to lower-right.
                    case PDFCheckStyle.Cross:
                        SelectionLoader.UnregisterDisk(widgetAppearance.Canvas.ToggleFunction.InternalStream, 1);
                        SelectionLoader.PublishDatabase(widgetAppearance.Canvas.ToggleFunction.InternalStream, apBounds.LLX, apBounds.LLY, apBounds.URX, apBounds.URY);
                        SelectionLoader.PublishDatabase(widgetAppearance.Canvas.ToggleFunction.InternalStream, apBounds.LLX, apBounds.URY, apBounds.URX, apBounds.LLY);
                        SelectionLoader.CleanConnection(widgetAppearance.Canvas.ToggleFunction.InternalStream);
                        break;
                    // Diamond joins the midpoints of the left, top, right and bottom edges in that
                    // order, and CloseNode finishes the outline.
                    case PDFCheckStyle.Diamond:
                        SelectionLoader.InsertTreeNode(widgetAppearance.Canvas.ToggleFunction.InternalStream, apBounds.LLX, apBounds.LLY + apBounds.Height / 2);
                        SelectionLoader.EnablePciture(widgetAppearance.Canvas.ToggleFunction.InternalStream, apBounds.LLX + apBounds.Width / 2, apBounds.URY);
                        SelectionLoader.EnablePciture(widgetAppearance.Canvas.ToggleFunction.InternalStream, apBounds.URX, apBounds.LLY + apBounds.Height / 2);
                        SelectionLoader.EnablePciture(widgetAppearance.Canvas.ToggleFunction.InternalStream, apBounds.LLX + apBounds.Width / 2, apBounds.LLY);
                        SelectionLoader.CloseNode(widgetAppearance.Canvas.ToggleFunction.InternalStream);
                        break;
                    case PDFCheckStyle.Square:
                        SelectionLoader.DisableCondition(widgetAppearance.Canvas.ToggleFunction.InternalStream, apBounds.LLX, apBounds.LLY, apBounds.Width, apBounds.Height, 0);
                        SelectionLoader.CloseNode(widgetAppearance.Canvas.ToggleFunction.InternalStream);
                        break;
                    case PDFCheckStyle.Star:
                        SelectionLoader.SaveEditor(widgetAppearance.Canvas.ToggleFunction.InternalStream, 1, 0, 0, 1, apBounds.LLX, apBounds.URY);
                        SelectionLoader.SaveEditor(widgetAppearance.Canvas.ToggleFunction.InternalStream, apBounds.Width / 11.9,  0, 0, apBounds.Height / 11.324,  0, 0);
                        SelectionLoader.SaveEditor(widgetAppearance.Canvas.ToggleFunction.InternalStream, 1, 0, 0, 1, -1.7688802, 3.052578);
                        SelectionLoader.SaveEditor(widgetAppearance.Canvas.ToggleFunction.InternalStream, 1, 0, 0, -1, 0, 0);
                        string mark2 = "0.56250262 w 1 0 0 RG 1 0 0 rg 4.98 m 2.9804687 7.6816406 1.5288086 6.3510256 0.16015625 4.6933594 c -1.0410156 5.6054688 -1.4375 7.2480469 -0.84375 9.1308594 c -1.4257813 8.3925781 -1.6308594 6.9375 -1.6308594 6.9375 c -4.1230469 6.5078125 -4.7402344 9.0683594 -3.4902344 8.8320313 c -6.328125 8.5097656 -5.9375 7.4980469 -5.9375 7.4980469 c -12.746094 7.2890625 -8.6308594 10.716797 -5.859375 10.621094 c -6.8808594 13.757812 -11.384766 17.78177 -10.421875 17.953125 c -7.4707031 18.119141 -2.3769531 16.808594 1.3984375 12.490234 c 1.1660156 16.681641 -1.5644531 18.109375 -1.5644531 18.109375 c 0.67382812 20.552734 -3.0449219 16.566406 -2.5644531 15.005859 c 0.83984375 15.359375 0.06396485 17.677734 0.39648438 18.679688 c 1.4023438 16.845703 2.2050781 15.875 2.2050781 15.875 c 2.8730469 16.482422 5.1191406 16.451172 5.1191406 16.451172 c 7.1503906 16.525391 9.7011719 15.580078 9.7011719 15.580078 c 1.6718597 16.397017 1.7079029 15.478328 2.7890625 14.21875 c 2.8417969 17.64883 2.4375 16.96875 3.5625 17.164063 c 5.6992188 16.818359 4.6484375 16.535156 4.6484375 16.535156 c 7.5039062 16.753906 3.3457031 13.181641 3.2578125 10.017578 c 6.6113281 9.7382812 6.7734375 9.7734375 6.7734375 9.7734375 c 10.865234 7.5957031 5.3984375 5.5166016 4.9804687 4.9804687 c h f";
                        ContentWriter.WriteRaw(widgetAppearance.Canvas.ToggleFunction.InternalStream, mark2);
                        // Unknown has no case, so no mark is drawn for it.
                        break;
                }
            }
        }

        /// <summary>
        /// Builds the default appearance string of this check widget.
        /// </summary>
        /// <param name="font">
        /// The font to be used in form.
        /// </param>
        /// <param name="textColor">
        /// The color to be used to fill the check text.
        /// </param>
        /// <returns>
        /// The graphics operators to be used to code a check widget.
        /// </returns>
        internal override string BuildDefaultAppearance(PDFFont font, PDFColor textColor)
        {
            // The base string is kept, and color operators are put in front of it only when no
            // font is given.
            string content = base.BuildDefaultAppearance(font, textColor);
            if (font == null)
                content = " 1 0 0 RG 1 0 0 rg\n" + content;
            return content;
        }
    }
}
