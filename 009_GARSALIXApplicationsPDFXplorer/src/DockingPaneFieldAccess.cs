/*
 * Several small types that the reader builds on are gathered here. A byte-array transcoder takes
 * every threshold, offset and step from FileStream.ProcessOutline by integer token. A character
 * table is filled entry by entry from token-described records, each stored as an EditorHelper
 * keyed by a char. That record class sums its bytes into a number, and a subclass swaps the sum
 * for a formula based on array length. A four-double rectangle holder and a thin DialogToken
 * wrapper complete the set; none of these types share state with each other.
 */
using System;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    #region MenuItemStack

    public class MenuItemStack : BookmarkLoader
    {
        #region  Constructors 

        internal MenuItemStack()
        {
        }

        #endregion
        #region  Methods 

        /// <summary>
        /// One pass writes into a MemoryStream. A byte below the first threshold may be merged with
        /// the next byte into one output byte if both pass range checks, or else is offset and
        /// written alone. Any other byte becomes a fixed marker byte followed by an offset copy of
        /// itself. So the output can be shorter than the input (merged pairs) or longer (two-byte
        /// escapes).
        /// </summary>
        internal override byte[] ExtractControl(byte[] heightLoc)
        {
            // Null input returns null rather than an empty array. Input no longer than the start
            // index returns an empty array, because the loop body never runs.
            if (heightLoc == null)
                return null;
            MemoryStream ms = new MemoryStream();

            // Both the start index and the step come from token lookups. The pair branch adds its
            // own extra advance on top of this step.
            for (int i = FileStream.ProcessOutline(1256901); i < heightLoc.Length; i += FileStream.ProcessOutline(1257009))
            {
                if (heightLoc[i] < FileStream.ProcessOutline(1256905))
                {
                    // The flag starts from a token value and is reset only after a pair is
                    // written. The single-byte fallback below reads it.
                    bool skip = FileStream.ProcessOutline(1256909) != 0;
                    // A range test on the current byte; token values decide the outcome for bytes
                    // on each side of the bounds.
                    if ((heightLoc[i] < FileStream.ProcessOutline(1256913)
                            ? FileStream.ProcessOutline(1256925)
                            : ((heightLoc[i] > FileStream.ProcessOutline(1256917) ? 1 : 0) == FileStream.ProcessOutline(1256921) ? 1 : 0)) != 0)
                    {
                        // The bounds check is evaluated first, so the following byte is read only
                        // when that index is inside the array. At the end of input, a token value
                        // alone chooses the branch.
                        if ((i + FileStream.ProcessOutline(1256929) >= heightLoc.Length
                                ? FileStream.ProcessOutline(1256957)
                                : heightLoc[i + FileStream.ProcessOutline(1256933)] < FileStream.ProcessOutline(1256937)
                                    ? FileStream.ProcessOutline(1256953)
                                    : ((heightLoc[i + FileStream.ProcessOutline(1256941)] > FileStream.ProcessOutline(1256945) ? 1 : 0) == FileStream.ProcessOutline(1256949) ? 1 : 0)) != 0)
                        {
                            // The pair is folded as base + (first − offset) × multiplier + (second
                            // − offset). The cast to byte wraps any result above 255 modulo 256.
                            byte b = (byte)(FileStream.ProcessOutline(1256961) + ((heightLoc[i] - FileStream.ProcessOutline(1256965)) * FileStream.ProcessOutline(1256969)) + (heightLoc[i + FileStream.ProcessOutline(1256973)] - FileStream.ProcessOutline(1256977)));
                            ms.WriteByte(b);
                            // Moves past the second byte of the pair in addition to the loop's own
                            // step.
                            i += FileStream.ProcessOutline(1256981);
                            skip = FileStream.ProcessOutline(1256985) != 0;
                        }
                    }
                    // The fallback runs when the flag matches a token value. It writes the byte
                    // plus an offset, again wrapping on the byte cast.
                    if ((skip ? 1 : 0) == FileStream.ProcessOutline(1256989))
                    {
                        ms.WriteByte((byte)(heightLoc[i] + FileStream.ProcessOutline(1256993)));
                    }
                }
                else
                {
                    // Escape form: a constant marker byte, then the original byte shifted by two
                    // token values.
                    ms.WriteByte((byte)FileStream.ProcessOutline(1256997));
                    ms.WriteByte((byte)(heightLoc[i] - FileStream.ProcessOutline(1257001) + FileStream.ProcessOutline(1257005)));
                }
            }
            return ms.ToArray();
        }

        #endregion
    }

    #endregion

    #region WindowInvoker

    public class WindowInvoker : CharacterTable
    {
        #region  Constructors 

        public WindowInvoker()
        {
        }

        public WindowInvoker(string pPrintDevice)
        {
            // Only the print device is set here; the table itself is filled when EnableMemory
            // runs.
            this.PrintDevice = pPrintDevice;
        }

        #endregion
        #region Overridden Procedure

        /// <summary>
        /// Sets the two single-character fields and the category set, then registers eighteen
        /// entries. Each call passes five tokens spaced four apart, with eight between the last
        /// token of one call and the first of the next.
        /// </summary>
        protected override void EnableMemory()
        {
            base.generatorAvailable = (char)FileStream.ProcessOutline(1284933);
            base.lineAvailable = (char)FileStream.ProcessOutline(1284937);
            base.categorySet = DeploymentProvider.FindCondition(362848);

            AddEntry(1284941, 1284945, 1284949, 1284953, 1284957);
            AddEntry(1284965, 1284969, 1284973, 1284977, 1284981);
            AddEntry(1284989, 1284993, 1284997, 1285001, 1285005);
            AddEntry(1285013, 1285017, 1285021, 1285025, 1285029);
            AddEntry(1285037, 1285041, 1285045, 1285049, 1285053);
            AddEntry(1285061, 1285065, 1285069, 1285073, 1285077);
            AddEntry(1285085, 1285089, 1285093, 1285097, 1285101);
            AddEntry(1285109, 1285113, 1285117, 1285121, 1285125);
            AddEntry(1285133, 1285137, 1285141, 1285145, 1285149);
            AddEntry(1285157, 1285161, 1285165, 1285169, 1285173);
            AddEntry(1285181, 1285185, 1285189, 1285193, 1285197);
            AddEntry(1285205, 1285209, 1285213, 1285217, 1285221);
            AddEntry(1285229, 1285233, 1285237, 1285241, 1285245);
            AddEntry(1285253, 1285257, 1285261, 1285265, 1285269);
            AddEntry(1285277, 1285281, 1285285, 1285289, 1285293);
            AddEntry(1285301, 1285305, 1285309, 1285313, 1285317);
            AddEntry(1285325, 1285329, 1285333, 1285337, 1285341);
            AddEntry(1285349, 1285353, 1285357, 1285361, 1285365);
        }

        #endregion
        #region  Methods 

        /// <summary>
        /// The five tokens resolve, in order, the key, the code, the value, the array length and
        /// the source for the array contents. GenerateLine fills the fresh array, which must
        /// already have the resolved length. Both the key and the code are cast from int to char,
        /// which keeps only the low 16 bits.
        /// </summary>
        private void AddEntry(int keyToken, int codeToken, int valueToken, int lengthToken, int dataToken)
        {
            int key = FileStream.ProcessOutline(keyToken);
            int code = FileStream.ProcessOutline(codeToken);
            int value = FileStream.ProcessOutline(valueToken);
            byte[] data = new byte[FileStream.ProcessOutline(lengthToken)];
            FileStream.GenerateLine(data, dataToken);
            nameInstance[(char)key] = new EditorHelper((char)code, value, data);
        }

        #endregion
    }

    #endregion

    #region EditorHelper

    /// <summary>
    /// A plain record of a char code, an integer and a byte array. The properties hand out and
    /// accept the array reference itself, so changes made by a caller are seen by the record.
    /// </summary>
    internal class EditorHelper
    {
        #region  Members 

        protected char code;
        protected int value;
        protected byte[] data;

        #endregion
        #region  Constructors 

        internal EditorHelper()
        {
        }

        internal EditorHelper(char pCode, int pValue, byte[] pData)
        {
            this.code = pCode;
            this.value = pValue;
            this.data = pData;
        }

        #endregion
        #region  Methods 

        /// <summary>
        /// The running total and the per-byte unit both start from token values. With null data the
        /// starting total is returned unchanged. If pFactor exactly equals a token value, raw bytes
        /// at stepped positions are added. Otherwise each stepped byte adds pFactor × unit when
        /// above a threshold, or just the unit.
        /// </summary>
        internal virtual double DetachSolution(double pFactor)
        {
            (double type, double one) = (FileStream.AllocateMenu(1284557), FileStream.AllocateMenu(1284565));
            if (this.data != null)
            {
                // This is an exact double comparison, so only an identical pFactor selects the
                // raw-sum branch.
                if (pFactor == FileStream.AllocateMenu(1284573))
                {
                    for (int x = FileStream.ProcessOutline(1284581); x < this.data.Length; x += FileStream.ProcessOutline(1284585))
                        type += this.data[x];
                }
                else
                {
                    for (int x = FileStream.ProcessOutline(1284589); x < this.data.Length; x += FileStream.ProcessOutline(1284597))
                    {
                        if (this.data[x] > FileStream.ProcessOutline(1284593))
                        {
                            type += pFactor * one;
                        }
                        else
                            type += one;
                    }
                }
            }
            return type;
        }

        #endregion
        #region  Properties 

        internal char AllocateStub { 
            get { 
                return this.code; 
            } 
            set { 
                this.code = value; 
            } 
        }

        internal int AllocateMenu { 
            get { 
                return this.value; 
            } 
            set { 
                this.value = value; 
            } 
        }

        internal byte[] GenerateLine { 
            get { 
                return this.data; 
            } 
            set { 
                this.data = value; 
            } 
        }

        #endregion
    }

    #endregion

    #region DockingPane

    internal class DockingPane : EditorHelper
    {
        #region  Constructors 

        internal DockingPane()
        {
        }

        internal DockingPane(char pCode, int pValue, byte[] pData) : base(pCode, pValue, pData)
        {
        }

        #endregion
        #region Overridden Functions

        /// <summary>
        /// Ignores pFactor and the byte contents. The result is a token multiplier × data length −
        /// a token offset, or a token default when data is null. It therefore grows linearly with
        /// array length.
        /// </summary>
        internal override double DetachSolution(double pFactor)
        {
            double spe = FileStream.AllocateMenu(1284601);
            if (this.data != null)
            {
                spe = FileStream.ProcessOutline(1284609) * this.data.Length - FileStream.ProcessOutline(1284613);
            }
            return spe;
        }

        #endregion
    }

    #endregion

    #region WindowSettings

    /// <summary>
    /// The constructor stores x, y, width and height, exposed in that order as AllocateStub,
    /// AllocateMenu, GenerateLine and ReplaceFunction. The parameterless constructor leaves all
    /// four at zero.
    /// </summary>
    public class WindowSettings
    {
        #region  Constructors 

        public WindowSettings()
        {
        }

        public WindowSettings(double x, double y, double width, double height)
        {
            stubValue = x;
            menuValue = y;
            lineValue = width;
            functionValue = height;
        }

        #endregion
        #region  Members 

        /// <summary>
        /// Unlike the other three fields this one is private, so subclasses can reach x only
        /// through AllocateStub.
        /// </summary>
        double stubValue;
        protected double menuValue;
        protected double lineValue;
        protected double functionValue;
        #endregion

        #region  Properties 

        public double AllocateStub { 
            get { 
                return this.stubValue; 
            } 
            set { 
                this.stubValue = value; 
            } 
        }

        public double AllocateMenu { 
            get { 
                return this.menuValue; 
            } 
            set { 
                this.menuValue = value; 
            } 
        }

        public double GenerateLine { 
            get { 
                return this.lineValue; 
            } 
            set { 
                this.lineValue = value; 
            } 
        }

        public double ReplaceFunction { 
            get { 
                return this.functionValue; 
            } 
            set { 
                this.functionValue = value; 
            } 
        }

        #endregion
    }

    #endregion

    #region ImageManager

    /// <summary>
    /// Adds no members of its own; the raw string is passed straight to the DialogToken
    /// constructor.
    /// </summary>
    public class ImageManager : DialogToken
    {
        #region  Constructors 

        public ImageManager(String pRaw) : base(pRaw)
        {
        }

        #endregion
    }

    #endregion
}
