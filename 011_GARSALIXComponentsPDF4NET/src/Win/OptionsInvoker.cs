/*
 * Parses a subtable that maps each covered glyph to a replacement sequence, and applies it to a
 * glyph array. ExtractToolbox reads the format, the coverage offset, and a list of offsets. Each
 * offset points at a count followed by that many glyph values. IncreaseSymbol replaces every
 * covered glyph with the sequence at its coverage index, so one glyph can become several or none,
 * and copies all other glyphs. The properties expose the parsed parts for reading or replacing.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
    using System.Collections.Generic;

    internal class OptionsInvoker : SymbolLoader
    {
        private ushort valuesInitialized;
        private ushort childContainer;
        private ControlQueue containerHandle;
        /// <summary>
        /// Indexed by coverage index. Each entry is the replacement emitted for a glyph with that
        /// index.
        /// </summary>
        private ushort[][] urlCollection;

        internal ushort SortTextFile
        {
            get
            {
                return this.valuesInitialized;
            }
            set
            {
                this.valuesInitialized = value;
            }
        }

        internal ushort BuildStream
        {
            get
            {
                return this.childContainer;
            }
            set
            {
                this.childContainer = value;
            }
        }

        internal ControlQueue RebuildMemory
        {
            get
            {
                return this.containerHandle;
            }
            set
            {
                this.containerHandle = value;
            }
        }

        internal ushort[][] UncheckPciture
        {
            get
            {
                return this.urlCollection;
            }
            set
            {
                this.urlCollection = value;
            }
        }

        /// <summary>
        /// Expects the stream at the subtable start, because sequence offsets are added to that
        /// position. The coverage offset is kept in childContainer exactly as read.
        /// </summary>
        internal static OptionsInvoker ExtractToolbox(System.IO.Stream lastTimer)
        {
            long position = lastTimer.Position;
            OptionsInvoker invoker = new OptionsInvoker();
            invoker.valuesInitialized = OtfTable.ExtractView(lastTimer, ref invoker.isValid);
            invoker.childContainer = OtfTable.ExtractView(lastTimer, ref invoker.isValid);
            ushort sequenceCount = OtfTable.ExtractView(lastTimer, ref invoker.isValid);
            ushort[] destinationArray = new ushort[sequenceCount];
            OtfTable.DeployDomain(lastTimer, destinationArray, ref invoker.isValid);
            // A zero coverage offset leaves containerHandle null, and IncreaseSymbol then returns
            // its input unchanged.
            if (invoker.childContainer > 0)
            {
                lastTimer.Seek(position + invoker.childContainer, System.IO.SeekOrigin.Begin);
                invoker.containerHandle = ControlQueue.ExtractToolbox(lastTimer);
            }
            invoker.urlCollection = new ushort[sequenceCount][];
            for (int i = 0; i < sequenceCount; i++)
            {
                lastTimer.Seek(position + destinationArray[i], System.IO.SeekOrigin.Begin);
                ushort glyphCount = OtfTable.ExtractView(lastTimer, ref invoker.isValid);
                invoker.urlCollection[i] = new ushort[glyphCount];
                OtfTable.DeployDomain(lastTimer, invoker.urlCollection[i], ref invoker.isValid);
            }
            return invoker;
        }

        internal override ushort[] IncreaseSymbol(params ushort[] lastTimer)
        {
            List<ushort> list = new List<ushort>(lastTimer.Length);
            // Without a coverage, the same array instance is returned; otherwise a new array is
            // built.
            if (this.containerHandle != null)
            {
                for (int i = 0; i < lastTimer.Length; i++)
                {
                    int index = this.containerHandle.DetachCondition(lastTimer[i]);
                    // An index past the sequence list is treated like an uncovered glyph. Example:
                    // if g has coverage index 1 and urlCollection[1] is [x, y], then [a, g, b]
                    // becomes [a, x, y, b]. An empty sequence removes the glyph.
                    if ((index >= 0) && (index < this.urlCollection.Length))
                    {
                        list.AddRange(this.urlCollection[index]);
                    }
                    else
                    {
                        list.Add(lastTimer[i]);
                    }
                }
                lastTimer = list.ToArray();
            }
            return lastTimer;
        }

        public override string ToString()
        {
            return FileAttribute.DisablePackage(0x1628a);
        }
    }
}
