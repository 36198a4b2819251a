using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;


namespace GARSALIX.Components.PDF4NET.Annotations
{
	/// <summary>
	/// The PDF3DActivation class represents a 3D activation dictionary that specifies 
	/// the behavior of the 3D artwork associated with the enclosing annotation.
	/// </summary>
    /// <remarks>The default value of this annotation dictionary is initialized as follows: 
    /// <see cref="PDF3DActivation.ActivationMode"/> – <c>ExplicitActivation</c>, 
    /// <see cref="PDF3DActivation.ActivationState"/> - <c>Live</c>, 
    /// <see cref="PDF3DActivation.DeactivationMode"/> - <c>PageInvisible</c>, 
    /// <see cref="PDF3DActivation.DeactivationState"/> - <c>Uninstantiated</c>, 
    /// <see cref="PDF3DActivation.ShowToolbar"/> - <see langword="true"/>,
    /// <see cref="PDF3DActivation.ShowUserInterface"/> - <see langword="false"/>.
    /// </remarks>

    public class PDF3DActivation : PDF3DEntity
    {

        #region Constructors
        /// <summary>
        /// Constructs a <see cref="PDF3DActivation"/> object
        /// and initializes some required properties with default values.
        /// </summary>
        public PDF3DActivation()
        {
            // Every entry is written explicitly so the dictionary holds all six values, not only
            // the ones that differ from the getter fallbacks.
            ActivationMode = PDF3DActivationMode.ExplicitActivation;
            ActivationState = PDF3DActivationState.Live;
            DeactivationMode = PDF3DDeactivationMode.PageInvisible;
            DeactivationState = PDF3DDeactivationState.Uninstantiated;
            ShowToolbar = true;
            ShowUserInterface = false;
        }


        /// <summary>
        /// Wraps a loaded dictionary without writing defaults; missing entries are answered by each
        /// getter's fallback.
        /// </summary>
        internal PDF3DActivation(PDFCosDictionary dictionary)
            : base(dictionary)
        {
        }

        #endregion


        #region Public Properties
        /// <summary>
        /// Gets or sets a name specifying the conditions under which ActivationState should switch from <see cref="PDF3DActivationState.Instantiated"/> to <see cref="PDF3DActivationState.Live"/>.
        /// </summary>
        /// <remarks>
        /// The default value of this property is <c>ExplicitActivation</c>.
        /// </remarks>


        public PDF3DActivationMode ActivationMode
        {

            get
            {
                // A missing A entry or an unknown name reads as ExplicitActivation, which is
                // written as XA.
                PDF3DActivationMode result = PDF3DActivationMode.ExplicitActivation;
                string mode = SortEmulator.UpdateDevice(PDFNames.A, string.Empty);
                if (mode == "PO") result = PDF3DActivationMode.PageOpen;
                else if (mode == "PV") result = PDF3DActivationMode.PageVisible;
                else if (mode == "XA") result = PDF3DActivationMode.ExplicitActivation;
                return result;
            }

            set
            {

                // Any value other than PageOpen or PageVisible is stored as XA.
                string mode = "XA";
                switch (value)
                {
                    case PDF3DActivationMode.PageOpen:
                        mode = "PO"; break;
                    case PDF3DActivationMode.PageVisible:
                        mode = "PV"; break;
                }
                SortEmulator[PDFNames.A] = (PDFCosObject)PDFNames.GetMatchingName(mode);
            }
        }


        /// <summary>
        /// Gets or sets a name specifying the state required for the 3D artwork to be activated.
        /// </summary>
        /// <remarks>
        /// The default value of this property is <c>Live</c>.
        /// </remarks>


        public PDF3DActivationState ActivationState
        {
            get
            {
                // A missing AIS reads as Live; any name except L reads as Instantiated.
                string action = SortEmulator.UpdateDevice(PDFNames.AIS, "L");
                return action == "L" ? PDF3DActivationState.Live : PDF3DActivationState.Instantiated;
            }
            set
            {
                string action = (value == PDF3DActivationState.Live) ? "L" : "I";
                SortEmulator[PDFNames.AIS] = (PDFCosObject)PDFNames.GetMatchingName(action);
            }
        }


        /// <summary>
        /// Gets or sets a name specifying the conditions under which ActivationState should switch from <see cref="PDF3DActivationState.Live"/> to <see cref="PDF3DActivationState.Instantiated"/>).
        /// </summary>
        /// <remarks>
        /// The default value of this property is <c>PageInvisible</c>.
        /// </remarks>
        public PDF3DDeactivationMode DeactivationMode
        {
            get
            {
                // A missing or unknown D entry reads as PageInvisible, matching the class default
                // written by the constructor.
                PDF3DDeactivationMode result = PDF3DDeactivationMode.PageInvisible;
                string action = SortEmulator.UpdateDevice(PDFNames.D, string.Empty);
                if (action == "XD")
                    result = PDF3DDeactivationMode.ExplicitDeactivation;
                else if (action == "PC")
                    result = PDF3DDeactivationMode.PageClose;
                else if (action == "PI")
                    result = PDF3DDeactivationMode.PageInvisible;
                return result;
            }
            set
            {
                string action = "XD";
                if (value == PDF3DDeactivationMode.PageClose)
                    action = "PC";
                else if (value == PDF3DDeactivationMode.PageInvisible)
                    action = "PI";
                SortEmulator[PDFNames.D] = (PDFCosObject)PDFNames.GetMatchingName(action);
            }
        }


        /// <summary>
        /// Gets or sets a name specifying the state required for the 3D artwork to be deactivated.
        /// </summary>
        /// <remarks>
        /// The default value of this property is <c>Uninstantiated</c>.
        /// </remarks>
        public PDF3DDeactivationState DeactivationState
        {
            get
            {
                PDF3DDeactivationState result = PDF3DDeactivationState.Uninstantiated;
                string action = SortEmulator.UpdateDevice(PDFNames.DIS, string.Empty);
                if (action == "L")
                    result = PDF3DDeactivationState.Live;
                else if (action == "I")
                    result = PDF3DDeactivationState.Instantiated;
                return result;
            }

            set
            {
                // Uninstantiated is written as U.
                string action = "U";
                if (value == PDF3DDeactivationState.Instantiated)
                    action = "I";
                else if (value == PDF3DDeactivationState.Live)
                    action = "L";
                SortEmulator[PDFNames.DIS] = (PDFCosObject)PDFNames.GetMatchingName(action);
            }
        }


        /// <summary>
        /// Gets or sets a boolean value specifying whether an artwork toolbar should be present.
        /// </summary>
        /// <remarks>
        /// The default value of this property is <see langword="true"/>.
        /// </remarks>
        public bool ShowToolbar
        {
            get
            {
                // A missing TB entry reads as true, matching the constructor default.
                return SortEmulator.RebuildPartition(PDFNames.TB, true);
            }
            set
            {
                SortEmulator[PDFNames.TB] = new PDFCosBoolean(value);
            }
        }


        /// <summary>
        /// Gets or sets a boolean value specifying whether an explicit user interface should be present.
        /// </summary>
        /// <remarks>
        /// The default value of this property is <see langword="false"/>.
        /// </remarks>
        public bool ShowUserInterface
        {
            get
            {
                // A missing NP entry reads as false, matching the constructor default.
                return SortEmulator.RebuildPartition(PDFNames.NP, false);
            }
            set
            {
                SortEmulator[PDFNames.NP] = new PDFCosBoolean(value);
            }
        }
        #endregion
    }
}
