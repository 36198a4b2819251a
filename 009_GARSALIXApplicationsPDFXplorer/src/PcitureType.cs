/*
 * Wraps a PDF array whose dictionary entry holds three optional numeric arrays, and converts
 * colour values from three input components to three outputs. The public constructor builds the
 * array from scratch, while the internal one adopts an existing array. NavigateAssembly,
 * UncheckTextFile and JoinEmulator each read their entry back as a double[] and write it as a new
 * PdfArray. SortEmulator writes byte results and PublishReference writes double results, using the
 * same cube-or-linear, weighted-sum, clamp and square-root sequence. BatchBuildToolbar copies
 * three values into an OutlineToken bound to this instance.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// SK picture
    /// </summary>
    public class PcitureType : BitmapInvoker
    {

        /// <summary>
        /// SK picture element
        /// </summary>
        internal PcitureType(PdfArray keywordsID) : base(keywordsID)
        {
            // An adopted array is tagged CreateInner, whereas a freshly built one is tagged
            // CreateSingle in the public constructor, so urlLength records which constructor
            // produced the instance.
            this.urlLength = StoreStream.CreateInner;
        }

        /// <summary>
        /// SK picture element
        /// </summary>
        public PcitureType() : base(new PdfArray())
        {
            // The order of these two appends matters because every property fetches the dictionary
            // from SaveSymbol by index, and that index must land on the dictionary appended
            // second.
            this.SaveSymbol.CheckDeployment(AspectSettings.caption);
            this.SaveSymbol.CheckDeployment(new PdfDictionary());

            // The length comes from SearchFile and BuildFile fills the array; assigning it through
            // NavigateAssembly sends it through the setter's validation before it is stored in the
            // dictionary.
            double[] m = new double[QueueHelper.SearchFile(1338628)];
            QueueHelper.BuildFile(m, 1338632);

            this.NavigateAssembly = m;
            this.urlLength = StoreStream.CreateSingle;
        }

        /// <summary>
        /// The type object of property's content.
        /// </summary>
        internal PdfArray SaveSymbol
        {
            get
            {
                // This yields null when the underlying object is not a PdfArray, rather than
                // throwing at the cast.
                return this.DisconnectBitmap as PdfArray;
            }
        }

        public double[] NavigateAssembly
        {
            get
            {
                // Null is returned when the entry is absent or is not a PdfArray, so callers
                // must handle a missing value.
                double[] u = null;
                // The dictionary is looked up by position in the array, not by key; IncreaseDomain
                // turns the stored PdfArray into the returned double[].
                PdfDictionary k = this.SaveSymbol[QueueHelper.SearchFile(1337864)] as PdfDictionary;
                PdfArray t = k[AspectSettings.manager] as PdfArray;
                if (t != null)
                    u = t.IncreaseDomain();
                return u;
            }

            set
            {
                // The conditional splits on null: a null value is rejected when the looked-up flag
                // is non-zero, and a non-null value is rejected when its length-match result (1 or
                // 0) equals the looked-up constant, so the allowed array length is fixed by those
                // lookups.
                if (value == null ? QueueHelper.SearchFile(1337876) != 0 : (value.Length == QueueHelper.SearchFile(1337868) ? 1 : 0) == QueueHelper.SearchFile(1337872))
                    throw new System.ArgumentOutOfRangeException(LineManager.ExtractControl(370919), LineManager.ExtractControl(370940));
                PdfDictionary k = this.SaveSymbol[QueueHelper.SearchFile(1337880)] as PdfDictionary;
                // There is no null branch here, unlike the other two setters, so whatever passes
                // the check is wrapped in a new PdfArray.
                k[AspectSettings.manager] = new PdfArray(value);
            }

        }

        /// <summary>
        /// The getter follows the same pattern as NavigateAssembly under the categoryPosition key
        /// and returns null when the entry is missing or is not an array.
        /// </summary>
        public double[] UncheckTextFile
        {
            get
            {
                double[] u = null;
                PdfDictionary k = this.SaveSymbol[QueueHelper.SearchFile(1337884)] as PdfDictionary;
                PdfArray t = k[AspectSettings.categoryPosition] as PdfArray;
                if (t != null)
                    u = t.IncreaseDomain();
                return u;
            }
            set
            {
                if (value == null ? QueueHelper.SearchFile(1337896) != 0 : (value.Length == QueueHelper.SearchFile(1337888) ? 1 : 0) == QueueHelper.SearchFile(1337892))
                { throw new System.ArgumentOutOfRangeException(LineManager.ExtractControl(371017), LineManager.ExtractControl(371038)); }

                PdfDictionary k = this.SaveSymbol[QueueHelper.SearchFile(1337900)] as PdfDictionary;
                // A null that passes validation is written as a null entry instead of being
                // wrapped, so clearing the property does not produce an array built from null.
                if (value != null)
                {
                    k[AspectSettings.categoryPosition] = new PdfArray(value);
                }
                else
                {
                    k[AspectSettings.categoryPosition] = null;
                }
            }

        }



        /// <summary>
        /// The getter and setter keep the same rules as UncheckTextFile, including writing null as
        /// a null entry, under the pathInstance key.
        /// </summary>
        public double[] JoinEmulator
        {
            get
            {
                double[] u = null;
                PdfDictionary k = this.SaveSymbol[QueueHelper.SearchFile(1337904)] as PdfDictionary;
                PdfArray t = k[AspectSettings.pathInstance] as PdfArray;
                if (t != null)
                    u = t.IncreaseDomain();
                return u;
            }
            set
            {
                if (value == null ? QueueHelper.SearchFile(1337916) != 0 : (value.Length == QueueHelper.SearchFile(1337908) ? 1 : 0) == QueueHelper.SearchFile(1337912))
                    throw new System.ArgumentOutOfRangeException(LineManager.ExtractControl(373464), LineManager.ExtractControl(373475));
                PdfDictionary k = this.SaveSymbol[QueueHelper.SearchFile(1337920)] as PdfDictionary;
                if (value != null)
                {
                    k[AspectSettings.pathInstance] = new PdfArray(value);
                }
                else
                {
                    k[AspectSettings.pathInstance] = null;
                }
            }

        }

        /// <summary>
        /// The override reports a fixed count taken from SearchFile rather than anything read from
        /// the dictionary.
        /// </summary>
        public override int FormatTextFile
        {
            get
            {
                return QueueHelper.SearchFile(1337924);
            }
        }

        /// <summary>
        /// Every instance reports CreatePart here, whatever urlLength was set to by its
        /// constructor.
        /// </summary>
        internal override StoreStream DisableOutline
        {
            get
            {
                return StoreStream.CreatePart;
            }
        }

        /// <summary>
        /// EditorBrowsableState.Never only hides this method from IntelliSense; it stays callable.
        /// It writes three bytes starting at lastHandler, so firstCategory needs room for those
        /// offsets.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void SortEmulator(double[] keywordsID, int windowAvailable, byte[] firstCategory, int lastHandler, int previousLock)
        {

            // The three components are read from fixed positions after the source offset, so the
            // caller must supply at least three values per colour from that offset.
            double A = keywordsID[windowAvailable + QueueHelper.SearchFile(1337932)];
            double B = keywordsID[windowAvailable + QueueHelper.SearchFile(1337936)];
            double C = keywordsID[windowAvailable + QueueHelper.SearchFile(1337940)];

            double l;

            // fx is the first component shifted and scaled. l and fy are fx plus the scaled second
            // component and fx minus the scaled third component.
            double fx = (A + QueueHelper.ToggleAssistant(1337944)) / QueueHelper.ToggleAssistant(1337952);

            l = fx + (B / QueueHelper.ToggleAssistant(1337960));
            double fy = fx - (C / QueueHelper.ToggleAssistant(1337968));


            // Each intermediate is cubed when it is at or above its threshold and otherwise mapped
            // through a linear segment, so values below the threshold are never cubed.
            double zl3 = l >= QueueHelper.ToggleAssistant(1337976) ? l * l * l : QueueHelper.ToggleAssistant(1337984) * (l - QueueHelper.ToggleAssistant(1337992));
            double zx3 = fx >= QueueHelper.ToggleAssistant(1338000) ? fx * fx * fx : QueueHelper.ToggleAssistant(1338008) * (fx - QueueHelper.ToggleAssistant(1338016));
            double zy3 = fy >= QueueHelper.ToggleAssistant(1338024) ? fy * fy * fy : QueueHelper.ToggleAssistant(1338032) * (fy - QueueHelper.ToggleAssistant(1338040));

            // Each output channel is a weighted sum of the three cubed or linear terms, multiplied
            // by a per-channel factor.
            double r = (QueueHelper.ToggleAssistant(1338048) * zl3 + QueueHelper.ToggleAssistant(1338056) * zx3 + QueueHelper.ToggleAssistant(1338064) * zy3) * QueueHelper.ToggleAssistant(1338072);
            double g = (QueueHelper.ToggleAssistant(1338080) * zl3 + QueueHelper.ToggleAssistant(1338088) * zx3 + QueueHelper.ToggleAssistant(1338096) * zy3) * QueueHelper.ToggleAssistant(1338104);
            double b = (QueueHelper.ToggleAssistant(1338112) * zl3 + QueueHelper.ToggleAssistant(1338120) * zx3 + QueueHelper.ToggleAssistant(1338128) * zy3) * QueueHelper.ToggleAssistant(1338136);

            // The channel is clamped between two bounds before the square root, then scaled and
            // offset; the cast to byte drops the fractional part.
            firstCategory[lastHandler] = (byte)(System.Math.Sqrt(r < QueueHelper.ToggleAssistant(1338144) ? QueueHelper.ToggleAssistant(1338168) : r > QueueHelper.ToggleAssistant(1338152) ? QueueHelper.ToggleAssistant(1338160) : r) * QueueHelper.ToggleAssistant(1338176) + QueueHelper.ToggleAssistant(1338184));
            firstCategory[lastHandler + QueueHelper.SearchFile(1338192)] = (byte)(System.Math.Sqrt(g < QueueHelper.ToggleAssistant(1338196) ? QueueHelper.ToggleAssistant(1338220) : g > QueueHelper.ToggleAssistant(1338204) ? QueueHelper.ToggleAssistant(1338212) : g) * QueueHelper.ToggleAssistant(1338228) + QueueHelper.ToggleAssistant(1338236));
            firstCategory[lastHandler + QueueHelper.SearchFile(1338244)] = (byte)(System.Math.Sqrt(b < QueueHelper.ToggleAssistant(1338248) ? QueueHelper.ToggleAssistant(1338272) : b > QueueHelper.ToggleAssistant(1338256) ? QueueHelper.ToggleAssistant(1338264) : b) * QueueHelper.ToggleAssistant(1338280) + QueueHelper.ToggleAssistant(1338288));


        }



        /// <summary>
        /// The steps match SortEmulator, but the clamped square roots are stored directly as
        /// doubles, with no scale, offset or byte cast.
        /// </summary>
        internal override void PublishReference(double[] keywordsID, int windowAvailable, double[] firstCategory, int lastHandler)
        {
            double A = keywordsID[windowAvailable + QueueHelper.SearchFile(1338296)];
            double B = keywordsID[windowAvailable + QueueHelper.SearchFile(1338300)];
            double C = keywordsID[windowAvailable + QueueHelper.SearchFile(1338304)];

            double l;

            double fx = (A + QueueHelper.ToggleAssistant(1338308)) / QueueHelper.ToggleAssistant(1338316);

            l = fx + (B / QueueHelper.ToggleAssistant(1338324));
            double fy = fx - (C / QueueHelper.ToggleAssistant(1338332));


            double zl3 = l >= QueueHelper.ToggleAssistant(1338340) ? l * l * l : QueueHelper.ToggleAssistant(1338348) * (l - QueueHelper.ToggleAssistant(1338356));
            double zx3 = fx >= QueueHelper.ToggleAssistant(1338364) ? fx * fx * fx : QueueHelper.ToggleAssistant(1338372) * (fx - QueueHelper.ToggleAssistant(1338380));
            double zy3 = fy >= QueueHelper.ToggleAssistant(1338388) ? fy * fy * fy : QueueHelper.ToggleAssistant(1338396) * (fy - QueueHelper.ToggleAssistant(1338404));

            double r = (QueueHelper.ToggleAssistant(1338412) * zl3 + QueueHelper.ToggleAssistant(1338420) * zx3 + QueueHelper.ToggleAssistant(1338428) * zy3) * QueueHelper.ToggleAssistant(1338436);
            double g = (QueueHelper.ToggleAssistant(1338444) * zl3 + QueueHelper.ToggleAssistant(1338452) * zx3 + QueueHelper.ToggleAssistant(1338460) * zy3) * QueueHelper.ToggleAssistant(1338468);
            double b = (QueueHelper.ToggleAssistant(1338476) * zl3 + QueueHelper.ToggleAssistant(1338484) * zx3 + QueueHelper.ToggleAssistant(1338492) * zy3) * QueueHelper.ToggleAssistant(1338500);

            firstCategory[lastHandler] = System.Math.Sqrt(r < QueueHelper.ToggleAssistant(1338508) ? QueueHelper.ToggleAssistant(1338532) : r > QueueHelper.ToggleAssistant(1338516) ? QueueHelper.ToggleAssistant(1338524) : r);
            firstCategory[lastHandler + QueueHelper.SearchFile(1338540)] = System.Math.Sqrt(g < QueueHelper.ToggleAssistant(1338544) ? QueueHelper.ToggleAssistant(1338568) : g > QueueHelper.ToggleAssistant(1338552) ? QueueHelper.ToggleAssistant(1338560) : g);
            firstCategory[lastHandler + QueueHelper.SearchFile(1338576)] = System.Math.Sqrt(b < QueueHelper.ToggleAssistant(1338580) ? QueueHelper.ToggleAssistant(1338604) : b > QueueHelper.ToggleAssistant(1338588) ? QueueHelper.ToggleAssistant(1338596) : b);

        }

        /// <summary>
        /// The returned token is bound to this instance, and its three values come from fixed
        /// positions in keywordsID, so the array must reach the largest of those indices.
        /// </summary>
        internal override MethodSerializer BatchBuildToolbar(double[] keywordsID)
        {
            OutlineToken renewDeterminer = new OutlineToken(this);
            renewDeterminer.SelectResource = keywordsID[QueueHelper.SearchFile(1338612)];
            renewDeterminer.GenerateRegistry = keywordsID[QueueHelper.SearchFile(1338616)];
            renewDeterminer.DisconnectBitmap = keywordsID[QueueHelper.SearchFile(1338620)];
            return renewDeterminer;
        }
    }
}
