/*
 * Reads image-like samples by row and column from the stream urlCollection.GenerateRegistry and
 * writes them into a caller's byte buffer, with each sample followed by a fixed byte.
 * urlCollection.ExitDevice picks the stream layout: in one mode several samples share a byte and
 * are pulled out by shifting and masking, and in another each sample is a whole byte. DeleteDomain
 * handles one sample and hands it to urlCollection.DeleteEditor.SortEmulator, while DeployEditor
 * copies a run of samples itself. PartitionProvider separately maps a code to an entry of
 * firstCategory, bounded by lastHandler.
 */
using System;
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    internal class SymbolStack : ConfigContext
    {
        private Dictionary<byte, Int32> valueLookup;
        /// <summary>
        /// Scratch array that DeleteDomain refills on each call before passing it to SortEmulator,
        /// so a single instance must not serve calls at the same time.
        /// </summary>
        private double[] sampleValues;

        internal SymbolStack(DriveLayout layout) : base(layout)
        {
            this.valueLookup = new Dictionary<byte, int>();
            sampleValues = new double[QueueHelper.SearchFile(96239)];
        }

        internal override void DeleteDomain(int column, int row, byte[] buffer, int offset)
        {
            // With one byte per sample the stream offset is row times the row width plus column;
            // the packed layout uses its own per-row byte count, as in DeployEditor.
            int mode = urlCollection.ExitDevice;
            // In any mode other than the shifted one, this plain row-width offset is the one that
            // gets used.
            int readIndex = row * (int)urlCollection.IncreaseForm + column;
            if (mode == QueueHelper.SearchFile(96139))
                readIndex = row * (((int)urlCollection.IncreaseForm + QueueHelper.SearchFile(96155)) / QueueHelper.SearchFile(96159)) + column / QueueHelper.SearchFile(96163);

            // The position is set before every read, so earlier reads that moved the stream do not
            // affect this one.
            urlCollection.GenerateRegistry.Position = readIndex;

            byte b = (byte)urlCollection.GenerateRegistry.ReadByte();
            // The shift amount comes from the column's remainder, so neighbouring columns that
            // share a byte come from different bits of it.
            if (mode == QueueHelper.SearchFile(96139))
                b = (byte)(((b >> ((QueueHelper.SearchFile(96179) - column % QueueHelper.SearchFile(96183)) & QueueHelper.SearchFile(96187))) & QueueHelper.SearchFile(96191)) * QueueHelper.SearchFile(96195));
            // The sample byte is scaled before it is handed to the converter.
            this.sampleValues[QueueHelper.SearchFile(96115)] = b / QueueHelper.ToggleAssistant(96119);

            urlCollection.DeleteEditor.SortEmulator(this.sampleValues, QueueHelper.SearchFile(96127), buffer, offset);
            // The fixed byte goes at a set distance after where SortEmulator wrote, so the buffer
            // must have room beyond offset.
            buffer[offset + QueueHelper.SearchFile(96131)] = (byte)QueueHelper.SearchFile(96135);
        }

        internal override void DeployEditor(int column, int row, int count, byte[] buffer, int offset)
        {
            byte[] readData = null;
            int mode = urlCollection.ExitDevice;

            // If ExitDevice matches neither mode, nothing is read and the buffer is left as it
            // was.
            if (mode == QueueHelper.SearchFile(96139))
            {
                // Enough bytes are read to cover count shifted samples, rounded up, starting at
                // the byte that holds the first column.
                readData = new byte[(count + QueueHelper.SearchFile(96147)) / QueueHelper.SearchFile(96151)];
                int quadrantWidth = ((int)urlCollection.IncreaseForm + QueueHelper.SearchFile(96155)) / QueueHelper.SearchFile(96159);
                urlCollection.GenerateRegistry.Position = row * quadrantWidth + column / QueueHelper.SearchFile(96163);
                urlCollection.GenerateRegistry.Read(readData, QueueHelper.SearchFile(96167), readData.Length);

                for (int i = QueueHelper.SearchFile(96171); i < count; i += QueueHelper.SearchFile(96211))
                {
                    // Bits are picked by i, the index within the run, not by the absolute column,
                    // so the shifts line up only when the run starts at the beginning of a byte.
                    buffer[offset] = (byte)(((readData[i / QueueHelper.SearchFile(96175)] >> ((QueueHelper.SearchFile(96179) - i % QueueHelper.SearchFile(96183)) & QueueHelper.SearchFile(96187))) & QueueHelper.SearchFile(96191)) * QueueHelper.SearchFile(96195));
                    buffer[offset + QueueHelper.SearchFile(96199)] = (byte)QueueHelper.SearchFile(96203);
                    // offset advances by a fixed step, so the buffer needs that many bytes for
                    // each sample.
                    offset += QueueHelper.SearchFile(96207);
                }
            }
            else if (mode == QueueHelper.SearchFile(96143))
            {
                readData = new byte[count];
                urlCollection.GenerateRegistry.Position = row * (int)urlCollection.IncreaseForm + column;
                urlCollection.GenerateRegistry.Read(readData, QueueHelper.SearchFile(96215), readData.Length);

                for (int i = QueueHelper.SearchFile(96219); i < count; i += QueueHelper.SearchFile(96235))
                {
                    // Each whole byte is copied as it is, and the fixed byte is written after it.
                    buffer[offset] = readData[i];
                    buffer[offset + QueueHelper.SearchFile(96223)] = (byte)QueueHelper.SearchFile(96227);
                    offset += QueueHelper.SearchFile(96231);
                }
            }
        }
    }

    internal class PartitionProvider
    {
        internal UInt32 keywordsID;
        internal UInt16[] windowAvailable;
        internal UInt16[] firstCategory;
        internal UInt32 lastHandler;

        public PartitionProvider()
        {
        }

        /// <summary>
        /// Returns firstCategory[code] when the comparison of code against lastHandler matches the
        /// expected flag, and otherwise returns a fixed default value.
        /// </summary>
        internal UInt16 ToggleDialog(UInt16 code)
        {
            UInt16 rv = (UInt16)QueueHelper.SearchFile(96243);
            if ((code > lastHandler ? 1 : 0) == QueueHelper.SearchFile(96247))
                rv = firstCategory[(int)code];
            return rv;
        }
    }
}
