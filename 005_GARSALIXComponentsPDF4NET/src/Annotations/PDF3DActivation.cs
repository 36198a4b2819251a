/*
 * Maps the entries of a 3D activation dictionary, held by the PDF3DEntity base, to typed
 * properties. Each getter reads one entry and turns the names it knows into an enum value, keeping
 * a default for any other string. Each setter turns the enum back into a name, writing a default
 * name for values it does not list. A new instance writes all six entries, while the internal
 * constructor wraps an existing dictionary and changes nothing.
 */
namespace GARSALIX.Components.PDF4NET.Annotations
{
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;


    /// <summary>
    /// Activation dictionary characterizing how the state of
    /// the annotation may change in response to various events.
    /// </summary>
    public class PDF3DActivation : PDF3DEntity
    {
        /// <summary>
        /// Constructor of PDF3DActivation class.
        /// </summary>
        public PDF3DActivation()
        {
            // Every entry is written through its property setter, so a new dictionary holds /A,
            // /AIS, /D, /DIS, /TB and /NP and reads back the same values the getters use as
            // defaults.
            this.ActivationMode = PDF3DActivationMode.ExplicitActivation;
            this.ActivationState = PDF3DActivationState.Live;
            this.DeactivationMode = PDF3DDeactivationMode.PageInvisible;
            this.DeactivationState = PDF3DDeactivationState.Uninstantiated;
            this.ShowToolbar = true;
            // Writes NP as false, the same value the getter falls back to when NP is absent.
            this.ShowUserInterface = false;
        }

        /// <summary>
        /// Wraps a dictionary read from a document without writing defaults, so absent entries are
        /// answered by the getters' fallback values.
        /// </summary>
        internal PDF3DActivation(PDFCosDictionary dictionary)
            : base(dictionary)
        {
        }

        /// <summary>
        /// Getter and setter of the activation mode.
        /// </summary>
        public PDF3DActivationMode ActivationMode
        {
            // Only /PO and /PV change the result; /XA and any other string leave
            // ExplicitActivation.
            get
            {
                PDF3DActivationMode mode = PDF3DActivationMode.ExplicitActivation;
                string asValue = this.CloneServer.QuoteContext("/A", "");

                switch (asValue)
                {
                    case "/PO":
                        mode = PDF3DActivationMode.PageOpen;
                        break;
                    case "/PV":
                        mode = PDF3DActivationMode.PageVisible;
                        break;
                    case "/XA":
                        mode = PDF3DActivationMode.ExplicitActivation;
                        break;
                }
                return mode;
            }
            // ExplicitActivation, and any enum value not listed in the switch, writes /XA.
            set
            {
                string asValue = "/XA";
                switch (value)
                {
                    case PDF3DActivationMode.PageOpen:
                        asValue = "/PO";
                        break;
                    case PDF3DActivationMode.PageVisible:
                        asValue = "/PV";
                        break;
                }
                this.CloneServer[PDFNames.A] = PDFNames.GetMatchingName(asValue);
            }
        }
        /// <summary>
        /// Getter and setter of the activation state.
        /// </summary>
        public PDF3DActivationState ActivationState
        {
            // Any string other than /L reads as Instantiated, so this getter never reports a third
            // state.
            get
            {
                PDF3DActivationState state = PDF3DActivationState.Live;
                string asValue = this.CloneServer.QuoteContext("/AIS", "/L");
                if (asValue == "/L")
                {
                    state = PDF3DActivationState.Live;
                }
                else
                {
                    state = PDF3DActivationState.Instantiated;
                }
                return state;
            }
            // Every value other than Live writes /I, so the state round-trips: Live gives /L, and
            // Instantiated gives /I and then reads back as Instantiated.
            set
            {
                string str = "/L";
                if (value != PDF3DActivationState.Live)
                {
                    str = "/I";
                }

                this.CloneServer[PDFNames.AIS] = PDFNames.GetMatchingName(str);
            }
        }
        /// <summary>
        /// Getter and setter of the deactivation mode.
        /// </summary>
        public PDF3DDeactivationMode DeactivationMode
        {
            get
            {
                // The getter defaults to PageInvisible, the same value the parameterless
                // constructor writes, so a dictionary without /D reads like a freshly built one.
                PDF3DDeactivationMode mode = PDF3DDeactivationMode.PageInvisible;
                string asValue = this.CloneServer.QuoteContext("/D", "");

                switch (asValue)
                {
                    case "/XD":
                        mode = PDF3DDeactivationMode.ExplicitDeactivation;
                        break;
                    case "/PC":
                        mode = PDF3DDeactivationMode.PageClose;
                        break;
                    case "/PI":
                        mode = PDF3DDeactivationMode.PageInvisible;
                        break;
                }
                return mode;
            }
            // ExplicitDeactivation has no case of its own and takes the /XD default; PageClose
            // gives /PC and PageInvisible gives /PI.
            set
            {
                string asValue = "/XD";
                switch (value)
                {
                    case PDF3DDeactivationMode.PageClose:
                        asValue = "/PC";
                        break;
                    case PDF3DDeactivationMode.PageInvisible:
                        asValue = "/PI";
                        break;
                }
                this.CloneServer[PDFNames.D] = PDFNames.GetMatchingName(asValue);
            }
        }
        /// <summary>
        /// Getter and setter of the deactivation state.
        /// </summary>
        public PDF3DDeactivationState DeactivationState
        {
            // There is no case for /U, so /U, like any other unmatched string, falls to the
            // Uninstantiated default set above.
            get
            {
                PDF3DDeactivationState state = PDF3DDeactivationState.Uninstantiated;
                string asValue = this.CloneServer.QuoteContext("/DIS", "");
                switch (asValue)
                {
                    case "/L":
                        state = PDF3DDeactivationState.Live;
                        break;
                    case "/I":
                        state = PDF3DDeactivationState.Instantiated;
                        break;
                    default:
                        break;
                }
                return state;
            }
            // Uninstantiated writes /U, which the getter maps back to Uninstantiated through its
            // default branch, so all three values round-trip.
            set
            {
                string asValue = "/U";
                switch (value)
                {
                    case PDF3DDeactivationState.Instantiated:
                        asValue = "/I";
                        break;
                    case PDF3DDeactivationState.Live:
                        asValue = "/L";
                        break;
                    default:
                        break;
                }
                this.CloneServer[PDFNames.DIS] = PDFNames.GetMatchingName(asValue);
            }
        }
        /// <summary>
        /// Getter and setter of the visualization toobar.
        /// </summary>
        public bool ShowToolbar
        {
            get
            {
                return this.CloneServer.DisposePartition("/TB", true);
            }
            // The value is stored as a PDF boolean under /TB; the getter's second argument, true,
            // matches the value the constructor writes.
            set { this.CloneServer[PDFNames.TB] = new PDFCosBoolean(value); }
        }
        /// <summary>
        /// Getter and setter of the 3D Annotation user interface.
        /// </summary>
        public bool ShowUserInterface
        {
            get { return this.CloneServer.DisposePartition("/NP", false); }
            set { this.CloneServer[PDFNames.NP] = new PDFCosBoolean(value); }
        }
    }
} // End GARSALIX.Components.PDF4NET.Annotations
