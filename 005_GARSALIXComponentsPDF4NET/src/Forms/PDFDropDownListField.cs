/*
 * Models a combo-box choice field. The public constructor builds a new dictionary that is both the
 * field and its widget. The internal constructor wraps a dictionary taken from an existing form.
 * Both set Type to ComboBox before SplitSymbol, because the base class picks the widget class from
 * that type. Editable and EnableSpellCheck read and write single bits of the /Ff flags through
 * InsertQueue. ResolveContext merges imported flag data into those bits after the base class has
 * handled the common ones.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Forms
{
    /// <summary>
    /// Represents a pdf drop down list field.
    /// </summary>
    public class PDFDropDownListField : PDFListField
    {
		/// <summary>
		/// Constructor used to create pdf drop down list fields.
		/// </summary>
		/// <param name="name">The name</param>
		public PDFDropDownListField(string name)
            : base(name)
		{
			// Throws for a null or empty name, or for a dotted name with a blank segment, before
			// any dictionary entry is written.
			RemoveCondition(name);
			base.Type = PDFFieldType.ComboBox;
			RemoveCondition(name);
			base.Type = PDFFieldType.ComboBox;
			base.CleanProject[PDFNames.FT] = PDFNames.Ch;
			// Replaces the whole /Ff value with 131072 (the single bit 2^17), so Editable,
			// ReadOnly and the other flag properties start cleared.
			base.CleanProject[PDFNames.Ff] = new PDFCosNumber(131072.0);
			base.CleanProject[PDFNames.Type] = PDFNames.Annot;
			base.CleanProject[PDFNames.Subtype] = PDFNames.Widget;
			base.CleanProject[PDFNames.Rect] = new PDFCosArray(new double[] { 0.0, 0.0, 1.0, 1.0 });
			base.CleanProject[PDFNames.F] = new PDFCosNumber(4.0);
			base.CleanProject[PDFNames.T] = new PDFCosString(name);
			base.CleanProject[PDFNames.Opt] = new PDFCosArray();
			PDFCosDictionary borderStyle = new PDFCosDictionary();
			borderStyle[PDFNames.S] = PDFNames.S;
			borderStyle[PDFNames.W] = new PDFCosNumber(1.0);
			base.CleanProject[PDFNames.BS] = borderStyle;
			FindTreeNode = MethodSerializer.ClearEditor(CleanProject);
			// Because /Subtype is /Widget, SplitSymbol adds exactly one widget built on this same
			// dictionary, which is why Widgets[0] exists on the next lines.
			SplitSymbol();
			Widgets[0].Font = new PDFStandardFont(PDFStandardFontFace.Helvetica, 10.0);
			Widgets[0].TextColor = new PDFRgbColor(0, 0, 0);
		}

        internal PDFDropDownListField(string fieldName, PDFCosDictionary fieldDictionary, bool initializeName)
            : base(fieldName)
        {
            base.Type = PDFFieldType.ComboBox;
            // An imported field without an /Opt array gets an empty one written back into its
            // dictionary, so later option reads always find an array.
            PDFCosArray options = fieldDictionary[PDFNames.Opt] as PDFCosArray;
            if (options == null)
            {
                options = new PDFCosArray();
                fieldDictionary[PDFNames.Opt] = options;
            }
            // Assigning CleanProject also rebuilds the dotted full name from the /Parent chain and
            // loads the /AA actions.
            base.CleanProject = fieldDictionary;
            if (initializeName)
            {
                // When initializeName is set, the caller's name replaces the dotted name that
                // CleanProject just computed from the /T entries.
                name = fieldName;
                FindTreeNode = MethodSerializer.ClearEditor(CleanProject);
            }
            SplitSymbol();
            PopulateField();
        }
        /// <summary>
        /// Gets or sets a value indicating whether the combo field can be edited.
        /// </summary>
        public bool Editable
        {
            get
            {
                return (base.InsertQueue & 262144) == 262144;
            }
            set
            {
                // Changes only bit 262144 and writes the whole flag word back, leaving every other
                // /Ff bit as it was.
                int flags = base.InsertQueue;
                if (value)
                {
                    flags |= 262144;
                }
                else
                {
                    flags &= ~262144;
                }
                base.InsertQueue = flags;
                edit = Editable;
            }
        }
        /// <summary>
        /// Gets or sets whether the spellchecker must analyze the items of the combo box field.
        /// </summary>
        public bool EnableSpellCheck
        {
            get
            {
                // This bit has the opposite sense: spell checking is off when 4194304 is set, so
                // the default /Ff of 0 means enabled.
                return !((base.InsertQueue & 4194304) == 4194304);
            }
            set
            {
                int flags = base.InsertQueue;
                if (value)
                {
                    flags &= ~4194304;
                }
                else
                {
                    flags |= 4194304;
                }
                base.InsertQueue = flags;
            }
        }
        internal override void ResolveContext(FdfField info)
        {
            // ReadOnly is cleared while BuildWindow takes info.HideActivator and is restored
            // afterwards. That assignment therefore runs with the read-only bit off, and the
            // earlier read-only state survives into the flag merge.
            bool readOnly = ReadOnly;
            ReadOnly = false;
            BuildWindow = info.HideActivator;
            ReadOnly = readOnly;
            // The base call handles ReadOnly, Required and Export first. The blocks below treat
            // the combo bits the same way, with long.MaxValue meaning a value is absent.
            base.ResolveContext(info);
            // A full flag value sets all four properties outright and returns, so the set and
            // clear masks are not applied to these bits.
            if (info.ChangeMemory != long.MaxValue)
            {
                Editable = (info.ChangeMemory & 262144L) == 262144L;
                Sort = (info.ChangeMemory & 524288L) == 524288L;
                EnableSpellCheck = !((info.ChangeMemory & 4194304L) == 4194304L);
                CommitOnSelectionChange = (info.ChangeMemory & 67108864L) == 67108864L;
                return;
            }
            // Otherwise set bits are OR-ed in and clear bits removed. For example, UnregisterDisk
            // = 262144 | 4194304 turns Editable on and spell check off, and CleanProject = 262144
            // then turns Editable off again.
            if (info.UnregisterDisk != long.MaxValue)
            {
                Editable = Editable || (info.UnregisterDisk & 262144L) == 262144L;
                Sort = Sort || (info.UnregisterDisk & 524288L) == 524288L;
                EnableSpellCheck = EnableSpellCheck && !((info.UnregisterDisk & 4194304L) == 4194304L);
                CommitOnSelectionChange = CommitOnSelectionChange || (info.UnregisterDisk & 67108864L) == 67108864L;
            }
            if (info.CleanProject != long.MaxValue)
            {
                Editable = Editable && !((info.CleanProject & 262144L) == 262144L);
                Sort = Sort && !((info.CleanProject & 524288L) == 524288L);
                EnableSpellCheck = EnableSpellCheck || (info.CleanProject & 4194304L) == 4194304L;
                CommitOnSelectionChange = CommitOnSelectionChange && !((info.CleanProject & 67108864L) == 67108864L);
            }
        }
    }
}
