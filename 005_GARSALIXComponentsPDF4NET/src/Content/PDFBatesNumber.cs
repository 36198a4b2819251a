/*
 * Stamps, reads and removes Bates numbers on the pages of a PDF document. WriteBatesNumber asks
 * the provider for a string for each page index. It draws that string inside an /Artifact
 * marked-content block whose property dictionary carries the same text, then records a
 * /PDF4NET:BatesNumber tag in the page's /PieceInfo. ReadBatesNumber feeds the page's content
 * streams through a PartitionService and returns the last entry that parser collects in
 * JoinOptions. RemoveBatesNumber first rewrites the content streams through a PartitionService
 * with UnregisterControl set, then clears /BatesN piece-info tags on the page and, recursively, on
 * its Form XObjects.
 */
using System;
using GARSALIX.Components.PDF4NET.NetStandard;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core.Filters;

namespace GARSALIX.Components.PDF4NET.Content
{
    /// <summary>
    /// This class contains all methods to support bates numbering operations.
    /// </summary>
    public class PDFBatesNumber
    {
        /// <summary>
        /// The constructor is internal, so code outside the assembly cannot create an instance; all
        /// public members of this class are static.
        /// </summary>
        internal PDFBatesNumber()
        {
        }

        /// <summary>
        /// This static method writes a Bates number on each page of the document.
        /// </summary>
        /// <param name="document">Document which should be processed.</param>
        /// <param name="batesNumberProvider">Provider for the bates number on each page.</param>
        /// <param name="batesNumberAppearance">Object which controls the appearance of the bates number.</param>
        public static void WriteBatesNumber(PDFFixedDocument document, PDFBatesNumberProvider batesNumberProvider, PDFBatesNumberAppearance batesNumberAppearance)
        {
            // All three arguments are checked before any page is touched, so a null argument
            // throws without changing the document.
            if(document == null)
            {
                throw new ArgumentNullException("document");
            }

            if(batesNumberProvider == null)
            {
                throw new ArgumentNullException("batesNumberProvider");
            }

            if(batesNumberAppearance == null)
            {
                throw new ArgumentNullException("batesNumberAppearance");
            }

            // The marked-content property dictionary is built once, outside the loop, and reused
            // for each page; only its /Contents entry is replaced on each iteration.
            PDFCosDictionary batesMark = new PDFCosDictionary();
            batesMark[PDFNames.Type] = PDFNames.Pagination;
            batesMark[PDFNames.Subtype] = PDFNames.BatesN;
            
            // Get the document settings from the provider.
            string docSettings = batesNumberProvider.OpenIcon();

            // Page indices are zero-based, and the provider receives the same index, so page 0
            // gets ResolveDisk(0). A document with no pages gets no drawing and no tags, although
            // OpenIcon has already been called once.
            for(int i = 0; i < document.Pages.Count; i++)
            {
                string number = batesNumberProvider.ResolveDisk(i);

                // Prepare Appearance for each lot of text.
                PDFStringAppearanceOptions sao = new PDFStringAppearanceOptions(batesNumberAppearance.Font, null, batesNumberAppearance.Brush);

                // Prepare Layout for each lot of text.
                PDFStringLayoutOptions slo = new PDFStringLayoutOptions();
                // Location and both alignments are read from the same appearance object on each
                // iteration, so every page uses the same position and alignment.
                slo.X = batesNumberAppearance.Location.X;
                slo.Y = batesNumberAppearance.Location.Y;
                slo.HorizontalAlign = batesNumberAppearance.HorizontalAlign;
                slo.VerticalAlign = batesNumberAppearance.VerticalAlign;

                // /Contents in the property dictionary holds the same string that DrawString
                // renders, which ties the drawn text to its number inside the marked sequence.
                batesMark[PDFNames.Contents] = new PDFCosString(number);
                // BeginMarkedContent and EndMarkedContent must pair around DrawString, so that
                // each page's /Artifact sequence is closed within that page's canvas.
                document.Pages[i].Canvas.BeginMarkedContent("/Artifact", batesMark);
                document.Pages[i].Canvas.DrawString(number, sao, slo);
                document.Pages[i].Canvas.EndMarkedContent();

                // Tag bates number within Private piece-info data.
                PDFCosDictionary pieceInfo = document.Pages[i].CosDictionary[PDFNames.PieceInfo] as PDFCosDictionary;
                // When /PieceInfo is missing, or holds something other than a dictionary (the `as`
                // cast then gives null), a new dictionary is attached to the page so that the tag
                // below has somewhere to go.
                if(pieceInfo == null)
                {
                    pieceInfo = new PDFCosDictionary();
                    document.Pages[i].CosDictionary[PDFNames.PieceInfo] = pieceInfo;
                }

                // The tag is stored under a fixed key, so writing twice to the same page replaces
                // the earlier tag instead of adding a second one. Its /Private value /BatesN is
                // the marker that RemoveBatesNumberPieceInfo checks for.
                PDFCosDictionary batesNumberPDFKitTag = new PDFCosDictionary();
                pieceInfo["/PDF4NET:BatesNumber"] = batesNumberPDFKitTag;
                // The time is taken from DateTime.Now separately for each page, so pages tagged in
                // one call can carry slightly different /LastModified values. The same docSettings
                // string is stored on every page.
                batesNumberPDFKitTag["/LastModified"] = new PDFCosString(DomainFactory.ResolveDisk(DateTime.Now));
                batesNumberPDFKitTag["/Private"] = new PDFCosName("/BatesN");
                batesNumberPDFKitTag["/DocSettings"] = new PDFCosString(docSettings);
            }
        }

        /// <summary>
        /// Reads the bates number on a specified page.
        /// </summary>
        /// <param name="page">Page from which the bates number should be retrieved.</param>
        /// <returns>Bates Number on page.</returns>
        public static string ReadBatesNumber(PDFPage page)
        {
            // The result is an empty string when /Contents is not an array, or when the parser
            // collects nothing. A /Contents that holds a single stream rather than an array is not
            // examined.
            string retVal = "";

            PDFCosArray pdfCosArray = page.ContentStreamContainer[PDFNames.Contents] as PDFCosArray;
            if(pdfCosArray != null)
            {
                // One PartitionService is reused for all the streams in the array, so whatever
                // state it keeps carries from one stream into the next until HandleEndParsing.
                PartitionService cs = new PartitionService();
                cs.Context = page.ContentStreamContainer;

                // Entries in the array that are not streams are skipped.
                for(int i = 0; i < pdfCosArray.Length; ++i)
                {
                    PDFCosStream pdfCosStm = pdfCosArray[i] as PDFCosStream;
                    if(pdfCosStm != null)
                    {
                        // Let us save position so we can reset it later on.
                        long pos = pdfCosStm.InternalStream.Position;

                        // Both flags are false here, and ExtractAddin is not set. The removal path
                        // passes true, true and collects the parser output in ExtractAddin.
                        cs.ParseContent(pdfCosStm.DecodedStream, false, false);

                        // Let us reset position.
                        pdfCosStm.InternalStream.Position = pos;
                    }
                }

                // HandleEndParsing runs once, after the last stream, and before JoinOptions is
                // read.
                cs.HandleEndParsing();

                // When several values were collected, the last one wins. For example, with two
                // entries the result is JoinOptions[1].
                if(cs.JoinOptions.Count > 0)
                {
                    retVal = cs.JoinOptions[cs.JoinOptions.Count - 1];
                }
            }

            return retVal;
        }

        /// <summary>
        /// Removes bates number from a specified page.
        /// </summary>
        /// <param name="page">Page from which the bates number should be removed.</param>
        public static void RemoveBatesNumber(PDFPage page)
        {
            // Content is rewritten first. Piece-info tags are then cleared from the page
            // dictionary and from the Form XObjects reachable through its resources.
            RemoveBatesNumberContent(page);

            RemoveBatesNumberPieceInfo(page.CosDictionary);
        }

        /// <summary>
        /// Streams whose PrintRegistry is false are appended, in order, into one buffer. When a
        /// stream with PrintRegistry set is reached, or the array ends, the buffered run is parsed
        /// and replaced by a single Flate stream placed at the slot of the first buffered stream.
        /// Example: for [A, B, C] with only C flagged, A and B are buffered (index 0, count 2). At
        /// C they become N, giving [N, C]. streamIndex then drops to 0 and rises to 1, so C is
        /// visited again with an empty buffer and rewritten in place.
        /// </summary>
        private static void RemoveBatesNumberContent(PDFPage page)
        {
            PDFCosArray pdfCosArray = page.ContentStreamContainer[PDFNames.Contents] as PDFCosArray;
            if(pdfCosArray != null)
            {
                PartitionService cs = new PartitionService();
                cs.Context = page.ContentStreamContainer;
                cs.UnregisterControl = true;

                // bs collects the decoded data of the current run of unflagged streams.
                PDFBlockStream bs = new PDFBlockStream();
                // index is the array slot of the first buffered stream, or -1 when nothing is
                // buffered; count is the number of streams buffered so far.
                int streamIndex = 0; // stream index
                int index = -1;
                int count = 0;

                // The loop advances through streamIndex rather than i, because collapsing a run
                // shrinks the array and moves streamIndex back to the new stream's slot.
                for(int i = 0; i < pdfCosArray.Length; i = streamIndex)
                {
                    PDFCosStream pdfCosStm = pdfCosArray[streamIndex] as PDFCosStream;
                    if(pdfCosStm != null)
                    {
                        if(!pdfCosStm.PrintRegistry)
                        {
                            if(index == -1)
                            {
                                index = streamIndex;
                            }
                            pdfCosStm.DecodedStream.WriteTo(bs);
                            count++;
                        }
                        else
                        {
                            // A nonzero bs.Position means buffered data is waiting; that run must
                            // be collapsed before the flagged stream is handled.
                            if(bs.Position > 0)
                            {
                                bs.Position = 0;
                                cs.ExtractAddin = new PDFBlockStream();
                                // ExtractAddin is replaced before each parse, so the new stream
                                // holds only the output of this run's parse.
                                cs.ParseContent(bs, true, true);

                                cs.ExtractAddin.Position = 0;

                                pdfCosStm = new PDFCosStream();
                                pdfCosStm[PDFNames.Filter] = PDFNames.FlateDecode;
                                pdfCosStm.InternalStream = Filter.ConnectQueue(cs.ExtractAddin);

                                while(count > 0)
                                {
                                    // Removing at the same slot count times deletes the whole run,
                                    // because each removal shifts the next buffered stream into
                                    // that slot.
                                    pdfCosArray.RemoveAt(index);
                                    --count;
                                }

                                pdfCosArray.Insert(index, pdfCosStm);

                                // Let us reset index...
                                streamIndex = index;
                                // Clearing index and the buffer starts a fresh run. The flagged
                                // stream, now at index + 1, is revisited on the next pass and
                                // takes the branch below.
                                index = -1;
                                bs.SetLength(0);
                            }
                            else
                            {
                                // A flagged stream with nothing buffered is parsed on its own, and
                                // its data is replaced without changing its position in the array.
                                cs.ExtractAddin = new PDFBlockStream();
                                cs.ParseContent(pdfCosStm.DecodedStream, true, true);
                                cs.ExtractAddin.Position = 0;

                                // A stream that had any filter is switched to FlateDecode and its
                                // /DecodeParms is dropped, because the new data comes from
                                // Filter.ConnectQueue. A stream that had no filter receives the
                                // parser output unencoded.
                                if(pdfCosStm[PDFNames.Filter] != null)
                                {
                                    pdfCosStm[PDFNames.Filter] = PDFNames.FlateDecode;
                                    pdfCosStm[PDFNames.DecodeParms] = null;
                                    pdfCosStm.InternalStream = Filter.ConnectQueue(cs.ExtractAddin);
                                }
                                else
                                {
                                    pdfCosStm.InternalStream = cs.ExtractAddin;
                                }
                            }
                        }
                    }
                    streamIndex++;
                }

                // A run of unflagged streams at the end of the array is collapsed here, the same
                // way as inside the loop.
                if(bs.Position > 0)
                {
                    bs.Position = 0;
                    cs.ExtractAddin = new PDFBlockStream();
                    cs.ParseContent(bs, true, true);

                    cs.ExtractAddin.Position = 0;

                    PDFCosStream trailingStm = new PDFCosStream();
                    trailingStm[PDFNames.Filter] = PDFNames.FlateDecode;
                    trailingStm.InternalStream = Filter.ConnectQueue(cs.ExtractAddin);

                    while(count > 0)
                    {
                        pdfCosArray.RemoveAt(index);
                        --count;
                    }

                    pdfCosArray.Insert(index, trailingStm);
                }
            }
        }

        /// <summary>
        /// Entries are removed by setting them to null. The same method then recurses into Form
        /// XObjects, so tags nested at any depth of /Resources /XObject are cleared.
        /// </summary>
        private static void RemoveBatesNumberPieceInfo(PDFCosDictionary pdfCosDictionary)
        {
            {
                PDFCosDictionary pieceInfoDictionary = pdfCosDictionary[PDFNames.PieceInfo] as PDFCosDictionary;
                if(pieceInfoDictionary != null)
                {
                    foreach(string key in pieceInfoDictionary.Keys)
                    {
                        PDFCosDictionary pageSubComponentDictionary = pieceInfoDictionary[key] as PDFCosDictionary;
                        if(pageSubComponentDictionary != null)
                        {
                            // /BatesN is the /Private value that WriteBatesNumber stores in its
                            // tag; sub-dictionaries with any other /Private value are left alone.
                            if(pageSubComponentDictionary.QuoteContext("/Private", "") == "/BatesN")
                            {
                                pieceInfoDictionary[key] = null;
                            }
                        }
                    }
                }
            }

            // Dive recursively into pages' resources and remove all bates numbers in 
            // Form XObjects.
            {
                // Only the dictionary's own /Resources is read, and only XObjects whose /Subtype
                // is /Form are descended into; other XObjects are skipped.
                PDFCosDictionary resourcesDictionary = pdfCosDictionary[PDFNames.Resources] as PDFCosDictionary;
                if(resourcesDictionary != null)
                {
                    PDFCosDictionary xObjectDictionary = resourcesDictionary[PDFNames.XObject] as PDFCosDictionary;
                    if(xObjectDictionary != null)
                    {
                        foreach(string key in xObjectDictionary.Keys)
                        {
                            PDFCosDictionary xObjectSubComponentDictionary = xObjectDictionary[key] as PDFCosDictionary;
                            if(xObjectSubComponentDictionary != null)
                            {
                                if(xObjectSubComponentDictionary.QuoteContext("/Subtype", "") == "/Form")
                                {
                                    RemoveBatesNumberPieceInfo(xObjectSubComponentDictionary);
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Controls the appearance of a bates number.
    /// </summary>
    public class PDFBatesNumberAppearance
    {
        private PDFFont _font;
        private PDFBrush _brush;
        private PDFPoint _location;
        private PDFStringHorizontalAlign _horizontalAlign;
        private PDFStringVerticalAlign _verticalAlign;

        /// <summary>
        /// Constructs a <see cref="PDFBatesNumberAppearance"/>.
        /// </summary>
        public PDFBatesNumberAppearance()
        {
            // The defaults are 8-point Helvetica, a brush built from a default PDFRgbColor, and
            // location (0, 0); the two alignments keep their enum defaults.
            this._font = new PDFStandardFont(PDFStandardFontFace.Helvetica, 8);
            this._brush = new PDFBrush(new PDFRgbColor());
            this._location = new PDFPoint(0, 0);
        }

        /// <summary>
        /// Gets or sets font used for rendering of bates number.
        /// </summary>
        public PDFFont Font
        {
            get
            {
                return this._font;
            }
            set
            {
                // The Font, Brush and Location setters reject null, so WriteBatesNumber can use
                // these values without checking them.
                if(value == null)
                {
                    throw new ArgumentNullException("Font");
                }
                this._font = value;
            }
        }

        /// <summary>
        /// Gets or sets brush used for rendering of bates number.
        /// </summary>
        public PDFBrush Brush
        {
            get
            {
                return this._brush;
            }
            set
            {
                if(value == null)
                {
                    throw new ArgumentNullException("Brush");
                }
                this._brush = value;
            }
        }

        /// <summary>
        /// Gets or sets location used when positioning bates number.
        /// </summary>
        public PDFPoint Location
        {
            get
            {
                return this._location;
            }
            set
            {
                if(value == null)
                {
                    throw new ArgumentNullException("Location");
                }
                this._location = value;
            }
        }

        /// <summary>
        /// Gets or sets the horizontal align option for the bates number.
        /// </summary>
        public PDFStringHorizontalAlign HorizontalAlign
        {
            get
            {
                return this._horizontalAlign;
            }
            set
            {
                this._horizontalAlign = value;
            }
        }

        /// <summary>
        /// Gets or sets the vertical align option for the bates number.
        /// </summary>
        public PDFStringVerticalAlign VerticalAlign
        {
            get
            {
                return this._verticalAlign;
            }
            set
            {
                this._verticalAlign = value;
            }
        }
    }
}
