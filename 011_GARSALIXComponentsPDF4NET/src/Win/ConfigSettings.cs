/*
 * Wraps a PDF rendition dictionary and exposes some of its entries as typed properties: a name
 * under N, a media clip under C, and a flag and a duration nested under the P then BE
 * sub-dictionaries. Every setter writes straight into the shared renditionDictionary, and the
 * nested setters create P and BE on demand. The getters walk the same chain and return a default
 * (false or -1) as soon as a level is missing. The flag and duration setters first compare against
 * their own getter and do nothing when the value is unchanged, so an untouched dictionary never
 * gains empty P or BE entries.
 */
using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;


namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// The rendition.
    /// </summary>
    internal class ConfigSettings
    {
        /// <summary>
        /// The rendition dictionary.
        /// </summary>
        private PDFCosDictionaryContainer renditionDictionary;

        /// <summary>
        /// The media clip.
        /// </summary>
        private IconInvoker mediaClip;


        /// <summary>
        /// Initializes a new instance of the <see cref="T:ConfigSettings"/> class.
        /// </summary>
        internal ConfigSettings()
            :
            this(new PDFCosDictionaryContainer())
        {
            // The chained this(...) call runs before this body, so renditionDictionary is already
            // assigned when these entries are written.
            this.renditionDictionary[PDFNames.Type] = PDFNames.Rendition;
            this.renditionDictionary[PDFNames.S] = PDFNames.MR;
            // Assigning through the property rather than the field also stores the new clip's
            // UpdateLine under C, so the field and the dictionary start in step.
            this.PrintDatabase = new IconInvoker();
            // On a fresh dictionary the getter already returns false, so this setter finds no
            // change and creates no P or BE entries.
            this.SortIcon = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:ConfigSettings"/> class.
        /// </summary>
        /// <param name="renditionDictionary">The rendition dictionary.</param>
        internal ConfigSettings(PDFCosDictionaryContainer renditionDictionary)
        {
            // The dictionary is used as given, with no Type or S entries added. mediaClip is not
            // filled from an existing C entry, so PrintDatabase returns null after this
            // constructor even when the dictionary holds C.
            this.renditionDictionary = renditionDictionary;
        }

        /// <summary>
        /// Gets the rendition dictionary.
        /// </summary>
        /// <returns>
        /// RenditionDictionary.
        /// </returns>
        internal PDFCosDictionaryContainer UpdateLine
        {
            get { return this.renditionDictionary; }
        }

        /// <summary>
        /// Gets or sets the rendition name.
        /// </summary>
        /// <returns>
        /// RenditionName.
        /// </returns>
        internal string RegisterPath
        {
            get { return this.renditionDictionary.DetachIcon("N", string.Empty); }
            set
            {
                // A non-null name is wrapped as a PDFCosString, and null is written to the N key
                // instead.
                if (value != null)
                {
                    this.renditionDictionary[PDFNames.N] =
                            new PDFCosString(value);
                }
                else
                {
                    this.renditionDictionary[PDFNames.N] = null;
                }
            }
        }


        /// <summary>
        /// Gets or sets the media clip.
        /// </summary>
        /// <returns>
        /// MediaClip.
        /// </returns>
        internal IconInvoker PrintDatabase
        {
            get { return this.mediaClip; }
            set
            {
                // The field is set first. The dictionary then holds the clip's UpdateLine object,
                // or null when the clip is cleared.
                this.mediaClip = value;
                if (this.mediaClip != null)
                {
                    this.renditionDictionary[PDFNames.C] =
                        this.mediaClip.UpdateLine;
                }
                else
                {
                    this.renditionDictionary[PDFNames.C] = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the player controls are shown.
        /// </summary>
        /// <returns>ShowControls.</returns>
        internal bool SortIcon
        {
            get
            {
                // Stays false unless P, P.BE and a C entry inside BE are all present.
                bool settings = false;
                PDFCosDictionary media_parameter = this.renditionDictionary[PDFNames.P]
                                                            as PDFCosDictionary;
                if (media_parameter != null)
                {
                    PDFCosDictionary backgrounds_enabled =
                                media_parameter[PDFNames.BE] as
                                                        PDFCosDictionary;
                    if (backgrounds_enabled != null)
                    {
                        settings = backgrounds_enabled.ProcessImage("C", false);
                    }
                }
                return settings;
            }
            set
            {
                // Comparing against the current value keeps no-op writes from building P and BE.
                // For example, on a fresh dictionary, setting false does nothing, while setting
                // true creates P, then P.BE, and writes BE.C = true.
                if (value != this.SortIcon)
                {
                    PDFCosDictionary media_parameter =
                            this.renditionDictionary[PDFNames.P] as
                                                    PDFCosDictionary;
                    if (media_parameter == null)
                    {
                        media_parameter = new PDFCosDictionary();
                        this.renditionDictionary[PDFNames.P] = media_parameter;
                    }
                    PDFCosDictionary backgrounds_enabled =
                                        media_parameter[PDFNames.BE]
                                                as PDFCosDictionary;
                    if (backgrounds_enabled == null)
                    {
                        backgrounds_enabled = new PDFCosDictionary();
                        media_parameter[PDFNames.BE] = backgrounds_enabled;
                    }
                    backgrounds_enabled[PDFNames.C] = new PDFCosBoolean(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the play duration.
        /// </summary>
        /// <returns>
        /// Duration.
        /// </returns>
        internal double RebuildControl
        {
            get
            {
                // -1 means no duration is set. It is returned when P, BE or D is missing, when S
                // is neither T nor F, or when S is T but the T dictionary is missing.
                double result = -1;
                PDFCosDictionary media_parameter =
                            this.renditionDictionary[PDFNames.P] as
                                                    PDFCosDictionary;
                if (media_parameter != null)
                {
                    PDFCosDictionary backgrounds_enabled =
                                    media_parameter[PDFNames.BE] as
                                                                PDFCosDictionary;
                    if (backgrounds_enabled != null)
                    {
                        PDFCosDictionary playerInfo =
                                        backgrounds_enabled[PDFNames.D]
                                                as PDFCosDictionary;

                        if (playerInfo != null)
                        {
                            string settings = playerInfo.DetachIcon("S", string.Empty);
                            // S = F maps to 0, and S = T reads the number V from the nested T
                            // dictionary.
                            switch (settings)
                            {
                                case "T":
                                    PDFCosDictionary player =
                                        playerInfo[PDFNames.T] as
                                                            PDFCosDictionary;
                                    if (player != null)
                                    {
                                        result = player.UncheckVector(
                                                                    "V", -1);
                                    }
                                    break;

                                case "F":
                                    result = 0;
                                    break;
                            }
                        }
                    }
                }
                return result;
            }
            set
            {
                // Any negative value other than -1 throws, for example -0.5. Zero and positive
                // values pass this check.
                if ((value < 0) && (value != -1))
                {
                    throw new ArgumentOutOfRangeException("value",
                    "JavascriptName can be only -1, 0, 1, 2 or 3.");
                }
                // An unchanged value writes nothing. Because the getter only returns something
                // other than -1 when D exists, reaching the -1 branch below always means a D entry
                // is being removed.
                if (value != this.RebuildControl)
                {
                    PDFCosDictionary media_parameter =
                            this.renditionDictionary[PDFNames.P] as
                                                    PDFCosDictionary;
                    if (media_parameter == null)
                    {
                        media_parameter = new PDFCosDictionary();
                        this.renditionDictionary[PDFNames.P] = media_parameter;
                    }
                    PDFCosDictionary backgrounds_enabled =
                                        media_parameter[PDFNames.BE]
                                                as PDFCosDictionary;
                   if (backgrounds_enabled == null)
                    {
                        backgrounds_enabled = new PDFCosDictionary();
                        media_parameter[PDFNames.BE] = backgrounds_enabled;
                    }
                    PDFCosDictionary playerInfo =
                                        backgrounds_enabled[PDFNames.D]
                                                as PDFCosDictionary;
                    // With no D yet, one is created only for a real duration. Setting -1 leaves D
                    // absent.
                    if (playerInfo == null)
                    {
                        if (value != -1)
                        {
                            playerInfo = new PDFCosDictionary();
                            backgrounds_enabled[PDFNames.D] = playerInfo;
                        }
                    }
                    else if (value == -1)
                    {
                        playerInfo = null;
                        // Removes D from BE, so the getter falls back to -1.
                        backgrounds_enabled.SplitTextFile("D");
                    }
                    if (playerInfo != null)
                    {
                        // A duration of 0 is stored as S = F with T cleared, and the getter maps F
                        // back to 0.
                        if (value == 0)
                        {
                            playerInfo[PDFNames.S] = PDFNames.F;
                            playerInfo[PDFNames.T] = null;
                        }
                        else
                        {
                            // A positive duration is stored as S = T. For example, setting 5 on a
                            // fresh dictionary yields P.BE.D = { S: T, T: { S: S, V: 5 } }, and
                            // the getter then reads 5 back from T.V.
                            playerInfo[PDFNames.S] = PDFNames.T;
                            PDFCosDictionary player =
                                                playerInfo[PDFNames.T]
                                                        as PDFCosDictionary;
                            if (player == null)
                            {
                                player = new PDFCosDictionary();
                                player[PDFNames.S] = PDFNames.S;
                                playerInfo[PDFNames.T] = player;
                            }
                            // An existing T dictionary is reused, and only its V is overwritten.
                            player[PDFNames.V] = new PDFCosNumber(value);
                        }
                    }
                }
            }
        }
    }
}
