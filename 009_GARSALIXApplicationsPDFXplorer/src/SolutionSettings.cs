/*
 * Presents four enum settings and two flags as typed properties over the DeleteDomain dictionary.
 * Each enum getter reads a stored name, starts from a default and compares the name against a
 * small set of fixed names. Each setter maps the enum back to a name and writes it through
 * AspectSettings.HideOutline, using a fallback name for values it does not list. The default
 * constructor assigns all six properties, so all six entries are written; the dictionary
 * constructor leaves the entries as given.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using GARSALIX.Components.PDF4NET.Core.Xml;

namespace GARSALIX.Applications.PDFXplorer
{
    public class SolutionSettings : TextFileEditor
    {
        public SolutionSettings()
            : base()
        {
            // Each assignment goes through a setter, so these six lines both choose the defaults
            // and create the entries.
            this.ExtractControl = (MenuInfo)QueueHelper.SearchFile(0x2852d1);
            this.SearchFile = (RegistryToken)QueueHelper.SearchFile(0x2852d5);
            this.RebuildToolbar = (ConfigFactory)QueueHelper.SearchFile(0x2852d9);
            this.ToggleDialog = (OutlineAttribute)QueueHelper.SearchFile(0x2852dd);
            this.ToggleAssistant = QueueHelper.SearchFile(0x2852e1) != 0;
            this.BuildFile = QueueHelper.SearchFile(0x2852e5) != 0;
        }

        internal SolutionSettings(PdfDictionary keywordsID)
            : base(keywordsID)
        {
        }

        public MenuInfo ExtractControl
        {
            // A stored name matching none of the three compared names leaves the default. The
            // third name is also the one the setter falls back to for any value other than Auto
            // and LZW.
            get
            {
                MenuInfo value = (MenuInfo)QueueHelper.SearchFile(0x285285);
                String strCompression = this.DeleteDomain.BuildEmulator(LineManager.ExtractControl(0x3a8e), "");
                String switchVariable;

                String SwitchExpr = strCompression;
                switchVariable = SwitchExpr;
                if (switchVariable == LineManager.ExtractControl(0x7ae32))
                {
                    value = (MenuInfo)QueueHelper.SearchFile(0x285289);
                }
                else
                {
                    if (switchVariable == LineManager.ExtractControl(0x7af52))
                    {
                        value = (MenuInfo)QueueHelper.SearchFile(0x28528d);
                    }
                    else
                    {
                        if (switchVariable == LineManager.ExtractControl(0x7b734))
                        {
                            value= (MenuInfo)QueueHelper.SearchFile(0x285291);
                        }
                    }
                }

                return value;
            }

            set
            {
                String strCompression = LineManager.ExtractControl(0x7b734);
                MenuInfo SwitchExpr = value;
                switch (SwitchExpr)
                {
                    case MenuInfo.Auto:
                        strCompression = LineManager.ExtractControl(0x7ae32);
                        break;

                    case MenuInfo.LZW:
                        strCompression = LineManager.ExtractControl(0x7af52);
                        break;
                }

                this.DeleteDomain[AspectSettings.idHeader] = AspectSettings.HideOutline(strCompression);
            }
        }

        public RegistryToken SearchFile
        {
            // The fallback passed to BuildEmulator equals the compared name, so a missing entry
            // gives the first choice; any other stored name gives the second.
            get
            {
                string includeComments = this.DeleteDomain.BuildEmulator(LineManager.ExtractControl(0x79df9), LineManager.ExtractControl(0x533b3));
                RegistryToken value = (RegistryToken)(includeComments == LineManager.ExtractControl(0x533b3) ? QueueHelper.SearchFile(0x28529d) : QueueHelper.SearchFile(0x285299));
                return value;
            }

            set
            {
                // Merge writes the name the getter compares against; every other value writes the
                // second name.
                string includeComments = value == RegistryToken.Merge ? LineManager.ExtractControl(0x533b3) : LineManager.ExtractControl(0x7c76);
                this.DeleteDomain[AspectSettings.outputDisposed] = AspectSettings.HideOutline(includeComments);
            }
        }

        public ConfigFactory RebuildToolbar
        {
            // Only two names are recognised here; any other stored name returns the default.
            get
            {
                ConfigFactory value = (ConfigFactory)QueueHelper.SearchFile(0x2852a5);
                String strMode = this.DeleteDomain.BuildEmulator(LineManager.ExtractControl(0x5f28), "");
                String switchVariable;

                String SwitchExpr = strMode;
                switchVariable = SwitchExpr;
                if (switchVariable == LineManager.ExtractControl(0x7addc))
                {
                    value = (ConfigFactory)QueueHelper.SearchFile(0x2852a9);
                }
                else
                {
                    if (switchVariable == LineManager.ExtractControl(0x7ae16))
                    {
                        value = (ConfigFactory)QueueHelper.SearchFile(0x2852ad);
                    }
                }

                return value;
            }

            set
            {
                // MonoChrome and Color get the two names the getter knows. Any other value writes
                // a third name that the getter does not compare against.
                String strMode = LineManager.ExtractControl(0x7b73b);
                ConfigFactory SwitchExpr = value;
                switch (SwitchExpr)
                {
                    case ConfigFactory.MonoChrome:
                        strMode = LineManager.ExtractControl(0x7addc);
                        break;

                    case ConfigFactory.Color:
                        strMode = LineManager.ExtractControl(0x7ae16);
                        break;
                }

                this.DeleteDomain[AspectSettings.generatorHeader] = AspectSettings.HideOutline(strMode);
            }
        }

        public OutlineAttribute ToggleDialog
        {
            // Follows the same shape as RebuildToolbar: two recognised names, and anything else
            // gives the default.
            get
            {
                OutlineAttribute value = (OutlineAttribute)QueueHelper.SearchFile(0x2852b5);
                String strDecimation = this.DeleteDomain.BuildEmulator(LineManager.ExtractControl(0x79c0d), "");
                String switchVariable;

                String SwitchExpr = strDecimation;
                switchVariable = SwitchExpr;
                if (switchVariable == LineManager.ExtractControl(0x533b3))
                {
                    value = (OutlineAttribute)QueueHelper.SearchFile(0x2852b9);
                }
                else
                {
                    if (switchVariable == LineManager.ExtractControl(0x7c76))
                    {
                        value = (OutlineAttribute)QueueHelper.SearchFile(0x2852bd);
                    }
                }
                
                return value;
            }

            set
            {
                // ResizeFactor and SubsampleOrigin get the two recognised names. Other values
                // write a name that the getter does not compare against.
                String strDecimation = LineManager.ExtractControl(0x5f0c);
                OutlineAttribute SwitchExpr = value;
                switch (SwitchExpr)
                {
                    case OutlineAttribute.ResizeFactor:
                        strDecimation = LineManager.ExtractControl(0x533b3);
                        break;

                    case OutlineAttribute.SubsampleOrigin:
                        strDecimation = LineManager.ExtractControl(0x7c76);
                        break;
                }

                this.DeleteDomain[AspectSettings.parentVariable] = AspectSettings.HideOutline(strDecimation);
            }
        }

        public Boolean ToggleAssistant
        {
            get
            {
                // Reads the flag with SelectFile, using a looked-up fallback when the entry is
                // missing; the setter stores a PdfBoolean.
                return this.DeleteDomain.SelectFile(LineManager.ExtractControl(0x79c16), QueueHelper.SearchFile(0x2852c9) != 0);
            }

            set
            {
                this.DeleteDomain[AspectSettings.cancelCollection] = new PdfBoolean(value);
            }
        }

        public Boolean BuildFile
        {
            // Follows the same pattern as ToggleAssistant for the second flag, with its own key
            // and fallback.
            get
            {
                return this.DeleteDomain.SelectFile(LineManager.ExtractControl(0x79c2b), QueueHelper.SearchFile(0x2852cd) != 0);
            }

            set
            {
                this.DeleteDomain[AspectSettings.uriHandle] = new PdfBoolean(value);
            }
        }
    }
}
