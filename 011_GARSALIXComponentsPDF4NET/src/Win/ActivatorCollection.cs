/*
 * Stores media rendition settings in a PDF dictionary. Type and S are set to the Rendition and MR
 * names. Each property reads and writes entries in that dictionary, or in dictionaries nested
 * inside it, so the dictionary is the only state that persists. PrintPlugin links a ControlScope's
 * dictionary under C. DetachDeployment and ViewSelection both work on the dictionary nested at P
 * then BE, and each creates those levels on demand when it writes. Getters never create entries,
 * and they return defaults (false, -1) when a level is missing.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using GARSALIX.Components.PDF4NET.Core;
    using System;

    internal class ActivatorCollection
    {
        private PDFCosDictionaryContainer container;
        private ControlScope mediaClip;

        /// <summary>
        /// Builds a new rendition. It chains to the wrapping constructor first, so the container
        /// exists before the entries are written. The default ControlScope's dictionary is stored
        /// under C through the PrintPlugin setter.
        /// </summary>
        internal ActivatorCollection() : this(new PDFCosDictionaryContainer())
        {
            this.container[PDFNames.Type] = PDFNames.Rendition;
            this.container[PDFNames.S] = PDFNames.MR;
            this.PrintPlugin = new ControlScope();
            // On a fresh container the getter already yields false, so this assignment writes
            // nothing, because the setter only writes when the value changes.
            this.DetachDeployment = false;
        }

        /// <summary>
        /// Wraps an existing dictionary without reading it. The mediaClip field is not filled from
        /// the C entry, so PrintPlugin returns null here until it is assigned.
        /// </summary>
        internal ActivatorCollection(PDFCosDictionaryContainer container)
        {
            this.container = container;
        }

        internal PDFCosDictionaryContainer DetachIcon
        {
            get
            {
                return this.container;
            }
        }

        internal string CloneFile
        {
            get
            {
                // Looks up a string entry by a key from the shared string table, and returns an
                // empty string when it is absent.
                return this.container.TestFile(NetworkStream.PrintReference(0x3906), "");
            }
            set
            {
                // A null value assigns null to N instead of wrapping it in a PDFCosString.
                if (value != null)
                {
                    this.container[PDFNames.N] = new PDFCosString(value);
                }
                else
                {
                    this.container[PDFNames.N] = null;
                }
            }
        }

        internal ControlScope PrintPlugin
        {
            get
            {
                return this.mediaClip;
            }
            set
            {
                // The field and the C entry are updated together, so the getter returns the object
                // whose dictionary is stored in the container.
                this.mediaClip = value;
                if (this.mediaClip != null)
                {
                    this.container[PDFNames.C] = this.mediaClip.DetachIcon;
                }
                else
                {
                    this.container[PDFNames.C] = null;
                }
            }
        }

        internal bool DetachDeployment
        {
            get
            {
                // Walks P, then BE, and falls back to false as soon as either level is missing or
                // is not a dictionary.
                bool flag = false;
                PDFCosDictionary dictionary = this.container[PDFNames.P] as PDFCosDictionary;
                if (dictionary != null)
                {
                    PDFCosDictionary resources = dictionary[PDFNames.BE] as PDFCosDictionary;
                    if (resources != null)
                    {
                        flag = resources.CheckResource(NetworkStream.PrintReference(0x32a1), false);
                    }
                }
                return flag;
            }
            set
            {
                // The setter compares against the current getter value, so it adds no P or BE
                // dictionaries when nothing changes.
                if (value != this.DetachDeployment)
                {
                    PDFCosDictionary dictionary = this.container[PDFNames.P] as PDFCosDictionary;
                    if (dictionary == null)
                    {
                        dictionary = new PDFCosDictionary();
                        this.container[PDFNames.P] = dictionary;
                    }
                    PDFCosDictionary dictionary2 = dictionary[PDFNames.BE] as PDFCosDictionary;
                    if (dictionary2 == null)
                    {
                        dictionary2 = new PDFCosDictionary();
                        dictionary[PDFNames.BE] = dictionary2;
                    }
                    // The setter writes the boolean under the C name in the BE dictionary, while
                    // the getter reads it through a key from the string table.
                    dictionary2[PDFNames.C] = new PDFCosBoolean(value);
                }
            }
        }

        internal double ViewSelection
        {
            // Yields -1 when any of P, BE or D is missing, or when D's string entry matches
            // neither recognized value. It yields 0 for one recognized value. For the other, it
            // reads a number from D's nested T dictionary, which also falls back to -1.
            get
            {
                double duration = -1.0;
                PDFCosDictionary dictionary = this.container[PDFNames.P] as PDFCosDictionary;
                if (dictionary != null)
                {
                    PDFCosDictionary dictionary2 = dictionary[PDFNames.BE] as PDFCosDictionary;
                    if (dictionary2 != null)
                    {
                        PDFCosDictionary dictionary3 = dictionary2[PDFNames.D] as PDFCosDictionary;
                        if (dictionary3 != null)
                        {
                            string str = dictionary3.TestFile(NetworkStream.PrintReference(0x265), "");
                            if (str == NetworkStream.PrintReference(0x5749))
                            {
                                PDFCosDictionary dictionary4 = dictionary3[PDFNames.T] as PDFCosDictionary;
                                if (dictionary4 != null)
                                {
                                    duration = dictionary4.GenerateComponent(NetworkStream.PrintReference(0x5c0b), -1.0);
                                }
                            }
                            else if (str == NetworkStream.PrintReference(0xe))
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
                // Only -1 is accepted below zero. For example, -0.5 throws, and -1 is accepted as
                // the value meaning no duration.
                if ((value < 0.0) && (value != -1.0))
                {
                    throw new ArgumentOutOfRangeException(NetworkStream.PrintReference(0x5caa), NetworkStream.PrintReference(0x5cbb));
                }
                // Skips all writes when the value already matches what the getter reports.
                if (value != this.ViewSelection)
                {
                    PDFCosDictionary dictionary = this.container[PDFNames.P] as PDFCosDictionary;
                    if (dictionary == null)
                    {
                        dictionary = new PDFCosDictionary();
                        this.container[PDFNames.P] = dictionary;
                    }
                    PDFCosDictionary dictionary2 = dictionary[PDFNames.BE] as PDFCosDictionary;
                    if (dictionary2 == null)
                    {
                        dictionary2 = new PDFCosDictionary();
                        dictionary[PDFNames.BE] = dictionary2;
                    }
                    PDFCosDictionary dictionary3 = dictionary2[PDFNames.D] as PDFCosDictionary;
                    // If D is absent and the value is -1, nothing is created, so D stays missing
                    // and the getter keeps returning -1.
                    if (dictionary3 == null)
                    {
                        if (value != -1.0)
                        {
                            dictionary3 = new PDFCosDictionary();
                            dictionary2[PDFNames.D] = dictionary3;
                        }
                    }
                    else if (value == -1.0)
                    {
                        // When D exists and the value is -1, the local reference is dropped so the
                        // block below writes nothing. An entry of BE is then passed to EnableStub.
                        dictionary3 = null;
                        dictionary2.EnableStub(NetworkStream.PrintReference(0x3ae));
                    }
                    if (dictionary3 != null)
                    {
                        if (value == 0.0)
                        {
                            // Zero is stored as subtype F with no T entry, which the getter
                            // reports as 0.
                            dictionary3[PDFNames.S] = PDFNames.F;
                            dictionary3[PDFNames.T] = null;
                        }
                        else
                        {
                            // Any positive value is stored as subtype T. For example, 2.5 yields D
                            // = {S: T, T: {S: S, V: 2.5}}. An existing T dictionary is reused, and
                            // only its V is overwritten.
                            dictionary3[PDFNames.S] = PDFNames.T;
                            PDFCosDictionary dictionary4 = dictionary3[PDFNames.T] as PDFCosDictionary;
                            if (dictionary4 == null)
                            {
                                dictionary4 = new PDFCosDictionary();
                                dictionary4[PDFNames.S] = PDFNames.S;
                                dictionary3[PDFNames.T] = dictionary4;
                            }
                            dictionary4[PDFNames.V] = new PDFCosNumber(value);
                        }
                    }
                }
            }
        }
    }
}
