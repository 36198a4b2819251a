using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>
    /// defines the constraints for the use of media clip renditions. It allows each 
    /// alternate rendition to be specificed its own rendering parameters.
    /// </summary>
    internal class EmulatorOptions
    {        private PDFCosDictionaryContainer renditionParamsDict;
        private BuilderSet softwareInfo;        /// <summary>
        /// Initializes a new instance of the <see cref="EmulatorOptions"/> class.
        /// </summary>
        internal EmulatorOptions()
            : this(new PDFCosDictionaryContainer())
        {
            // Chains to the dictionary constructor first, so the dictionary exists before these
            // keys are written.
            this.renditionParamsDict[PDFNames.Type] = PDFNames.Rendition;
            this.renditionParamsDict[PDFNames.S] = PDFNames.MR;
            this.OpenIcon = new BuilderSet();
            // Goes through the setter, which builds P and BE and stores false because the default
            // read is false.
            this.ResolveDisk = false;
        }		/// <summary>
        /// Initializes a new instance of the <see cref="EmulatorOptions"/> class.
        /// </summary>
        /// <param name="renditionParamsDict">The rendition params dict.</param>
        internal EmulatorOptions(PDFCosDictionaryContainer renditionParamsDict)
        {			this.renditionParamsDict = renditionParamsDict;
        }		/// <summary>
        /// Gets the parameter dictionary.
        /// </summary>
        /// <value>The parameter dictionary.</value>
        internal PDFCosDictionaryContainer AddAddin
        {			get { return renditionParamsDict; }
        }		/// <summary>
        /// Gets or sets the name that will be displayed to the user for 
        /// possible selection. This allows the user to have a sensible 
        /// selection.
        /// </summary>
        /// <value>The name.</value>
        internal string ResolvePartition
        {
            get
            {
                return renditionParamsDict.QuoteContext("/N", "");
            }
            set
            {
                if (value != null)
                {
                    renditionParamsDict[PDFNames.N] = new PDFCosString(value);
                }
                else
                {
                    renditionParamsDict[PDFNames.N] = null;
                }
            }
        }		/// <summary>
        /// The required component to be present in the manager's preferences. 
        /// Only one software component may be requested. A more specific software 
        /// selection may be specificed using the SoftwareInformation property.
        /// </summary>
        /// <value>The software info.</value>
        internal BuilderSet OpenIcon
        {
            get
            {
                return softwareInfo;
            }
            set
            {                softwareInfo = value;
                if (softwareInfo != null)
                {
                    // Stores the software dictionary by reference, so later BuilderSet changes go
                    // into the rendition.
                    renditionParamsDict[PDFNames.C] = softwareInfo.AddAddin;
                }
                else
                {
                    renditionParamsDict[PDFNames.C] = null;
                }
            }
        }		/// <summary>
        /// If set to true, then only the defined software component should be 
        /// used to play the media object.
        /// </summary>
        /// <value>The enforce.</value>
        internal bool ResolveDisk
        {			get
            {
                bool enforce = false;
                PDFCosDictionary be = renditionParamsDict[PDFNames.P] as PDFCosDictionary;
                if (be != null)
                {
                    PDFCosDictionary bedict = be[PDFNames.BE] as PDFCosDictionary;
                    if (bedict != null)
                    {
                        // Defaults to false when P, BE or C is absent.
                        enforce = bedict.DisposePartition("/C", false);
                    }
                }
                return enforce;
            }
            set
            {
                // Nothing is written when the value does not change, so P and BE are not created
                // needlessly.
                if (value != this.ResolveDisk)
                {
                    PDFCosDictionary be = renditionParamsDict[PDFNames.P] as PDFCosDictionary;
                    if (be == null)
                    {
                        be = new PDFCosDictionary();
                        renditionParamsDict[PDFNames.P] = be;
                    }

                    PDFCosDictionary bedict = be[PDFNames.BE] as PDFCosDictionary;
                    if (bedict == null)
                    {
                        bedict = new PDFCosDictionary();
                        be[PDFNames.BE] = bedict;
                    }

                    //1. 指定 C
                    bedict[PDFNames.C] = new PDFCosBoolean(value);
                }
            }
        }		/// <summary>
        /// Describes the location where playback of the animation should start and end. 
        /// </summary>
        /// <value>The playback location.</value>
        /// <remarks>
        /// A playback location may be specified in terms of explict points in time, 
        /// as fraction of the duration of the animation, or in terms of frame numbers.
        /// If set to -1, then the duration is set to zero.
        /// </remarks>
        internal double ClearEditor
        {
            get
            {
                // -1 means no duration is stored; an F mode reads as 0, and a T mode without V
                // also reads as -1.
                double duration = -1.0;
                PDFCosDictionary be = renditionParamsDict[PDFNames.P] as PDFCosDictionary;
                if (be != null)
                {
                    PDFCosDictionary bedict = be[PDFNames.BE] as PDFCosDictionary;
                    if (bedict != null)
                    {
                        PDFCosDictionary durationDict = bedict[PDFNames.D] as PDFCosDictionary;
                        if (durationDict != null)
                        {
                            string mode = durationDict.QuoteContext("/S", "");

                            if (mode == "/T")
                            {
                                PDFCosDictionary tDict = durationDict[PDFNames.T] as PDFCosDictionary;
                                if (tDict != null)
                                {
                                    duration = tDict.ProcessStub("/V", -1.0);
                                }
                            }
                            else if (mode == "/F")
                            {
                                duration = 0.0;
                            }
                        }
                    }
                }

                return duration;
            }
            set
            {
                // -1 is the only negative value allowed and removes the duration; for example -0.5
                // throws.
                if (value < 0.0 && value != -1.0)
                {
                    throw new ArgumentOutOfRangeException("Duration", "Duration cannot be less than 0.");
                }

                if (value != this.ClearEditor)
                {
                    PDFCosDictionary be = renditionParamsDict[PDFNames.P] as PDFCosDictionary;
                    if (be == null)
                    {
                        be = new PDFCosDictionary();
                        renditionParamsDict[PDFNames.P] = be;
                    }

                    PDFCosDictionary bedict = be[PDFNames.BE] as PDFCosDictionary;
                    if (bedict == null)
                    {
                        bedict = new PDFCosDictionary();
                        be[PDFNames.BE] = bedict;
                    }

                    PDFCosDictionary durationDict = bedict[PDFNames.D] as PDFCosDictionary;
                    if (durationDict == null)
                    {
                        // Clearing a duration that was never set creates nothing.
                        if (value != -1.0)
                        {
                            durationDict = new PDFCosDictionary();
                            bedict[PDFNames.D] = durationDict;
                        }
                    }
                    else
                    {
                        if (value == -1.0)
                        {
                            durationDict = null;
                            // Removing D also drops its time and mode entries.
                            bedict.LoadNetwork("/D");
                        }
                    }

                    if (durationDict != null)
                    {
                        // Zero is stored as mode F with no time entry, not as a time of 0.
                        if (value == 0)
                        {
                            durationDict[PDFNames.S] = PDFNames.F;
                            durationDict[PDFNames.T] = null;
                        }
                        else
                        {
                            durationDict[PDFNames.S] = PDFNames.T;

                            PDFCosDictionary tDict = durationDict[PDFNames.T] as PDFCosDictionary;
                            if (tDict == null)
                            {
                                tDict = new PDFCosDictionary();
                                // A new time dictionary is created with its S entry set to S.
                                tDict[PDFNames.S] = PDFNames.S;
                                durationDict[PDFNames.T] = tDict;
                            }

                            // Existing time dictionaries are reused, so only V changes; for
                            // example 5.5 stores V 5.5 under T.
                            tDict[PDFNames.V] = new PDFCosNumber(value);
                        }
                    }
                }
            }
        }
    }
}
