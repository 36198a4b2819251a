/*
 * Integer fixed-point arithmetic on colour-channel values; every method is static and keeps no
 * state, so calls can come in any order. Small helpers scale, multiply and interpolate values by
 * shifting products right. The packed-word methods split two ints into four fields, weight and add
 * them field by field, and repack the result. The larger methods work on two triples of channels:
 * ExitProject moves one triple's weighted sum onto the other and pulls out-of-range channels back,
 * CheckBookmark rescales a triple's spread about its weighted sum, and ListActivity and AttachView
 * reorder or chain those two.
 */
using System;
using System.Linq;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Selection converter
    /// </summary>
    internal class SelectionConverter
    {

        #region Public Methods (16) 

        /// <summary>
        /// Returns the value plus itself shifted right by a looked-up amount. For non-negative
        /// input the added term is never negative, so the result is never below the input.
        /// </summary>
        internal static int ExtractControl(
            int keywordsID
        )
        {
            return keywordsID +
                (keywordsID >> QueueHelper.SearchFile(82165));
        }

        /// <summary>
        /// Fixed-point multiply: the product is formed in int and then shifted down, so operands
        /// large enough to overflow int wrap before the shift is applied.
        /// </summary>
        internal static int SearchFile(
            int keywordsID,
            int windowAvailable
        )
        {
            return
                (keywordsID * windowAvailable) >> QueueHelper.SearchFile(82169);
        }

        /// <summary>
        /// Sum of two fixed-point products; each is shifted on its own, so both terms are truncated
        /// separately before they are added.
        /// </summary>
        internal static int RebuildToolbar(
            int keywordsID,
            int windowAvailable,
            int firstCategory,
            int lastHandler
        )
        {
            return
                ((keywordsID * windowAvailable) >> QueueHelper.SearchFile(82173)) +
                ((firstCategory * lastHandler) >> QueueHelper.SearchFile(82177));
        }

        /// <summary>
        /// Treats the first and third arguments as words holding four fields. Each field is
        /// isolated by shift and mask, multiplied by its weight (the second or fourth argument),
        /// shifted down, and the two weighted fields are added. The byte cast keeps only the low
        /// eight bits, so a sum of 300 becomes 44 rather than stopping at 255. The four bytes are
        /// then shifted into place and added to form the result.
        /// </summary>
        internal static int ToggleDialog(
            int keywordsID,
            int windowAvailable,
            int firstCategory,
            int lastHandler
        )
        {
            byte result1 =
                (byte)(
                    ((((keywordsID >> QueueHelper.SearchFile(82181)) &
                      QueueHelper.SearchFile(82185)) *
                      windowAvailable) >> QueueHelper.SearchFile(82189)) +
                    ((((firstCategory >> QueueHelper.SearchFile(82193)) &
                     QueueHelper.SearchFile(82197)) *
                     lastHandler) >> QueueHelper.SearchFile(82201)));
            byte result2 =
                (byte)(
                    ((((keywordsID >> QueueHelper.SearchFile(82205)) &
                      QueueHelper.SearchFile(82209)) *
                      windowAvailable) >> QueueHelper.SearchFile(82213)) +
                    ((((firstCategory >> QueueHelper.SearchFile(82217)) &
                     QueueHelper.SearchFile(82221)) *
                     lastHandler) >> QueueHelper.SearchFile(82225)));
            byte result3 =
                (byte)(
                    ((((keywordsID >> QueueHelper.SearchFile(82229)) &
                      QueueHelper.SearchFile(82233)) *
                      windowAvailable) >> QueueHelper.SearchFile(82237)) +
                    ((((firstCategory >> QueueHelper.SearchFile(82241)) &
                     QueueHelper.SearchFile(82245)) *
                     lastHandler) >> QueueHelper.SearchFile(82249)));
            // The last field is taken by mask alone, with no shift before masking.
            byte result4 =
                (byte)(
                    (((keywordsID & QueueHelper.SearchFile(82253)) * windowAvailable) >>
                     QueueHelper.SearchFile(82257)) +
                    (((firstCategory & QueueHelper.SearchFile(82261)) * lastHandler) >>
                     QueueHelper.SearchFile(82265)));
            return (result1 << QueueHelper.SearchFile(82269)) +
                   (result2 << QueueHelper.SearchFile(82273)) +
                   (result3 << QueueHelper.SearchFile(82277)) +
                    result4;
        }

        /// <summary>
        /// Same field-by-field weighted sum as ToggleDialog, but every shift, mask and placement
        /// amount comes from its own lookups. The two methods can therefore split and repack words
        /// differently.
        /// </summary>
        internal static int ToggleAssistant(
            int keywordsID,
            int windowAvailable,
            int firstCategory,
            int lastHandler
        )
        {
            byte result1 =
                (byte)(
                    ((((keywordsID >> QueueHelper.SearchFile(82281)) & QueueHelper.SearchFile(82285)) *
                      windowAvailable) >> QueueHelper.SearchFile(82289)) +
                     ((((firstCategory >>QueueHelper.SearchFile(82293))&QueueHelper.SearchFile(82297))*
                        lastHandler)>>QueueHelper.SearchFile(82301)));
            byte result2 =
                (byte)(
                    ((((keywordsID >>QueueHelper.SearchFile(82305))&QueueHelper.SearchFile(82309))*
                     windowAvailable)>>QueueHelper.SearchFile(82313))+
                    ((((firstCategory >>QueueHelper.SearchFile(82317))&QueueHelper.SearchFile(82321))*
                     lastHandler)>>QueueHelper.SearchFile(82325)));
            byte result3 =
                (byte)(
                    ((((keywordsID >>QueueHelper.SearchFile(82329))&QueueHelper.SearchFile(82333))*
                     windowAvailable)>>QueueHelper.SearchFile(82337))+
                    ((((firstCategory >>QueueHelper.SearchFile(82341))&QueueHelper.SearchFile(82345))*
                     lastHandler)>>QueueHelper.SearchFile(82349)));
            byte result4 =
                (byte)(
                    (((keywordsID & QueueHelper.SearchFile(82353)) * windowAvailable) >>
                      QueueHelper.SearchFile(82357)) +
                    (((firstCategory & QueueHelper.SearchFile(82361)) * lastHandler) >>
                      QueueHelper.SearchFile(82365)));
            return (result1 << QueueHelper.SearchFile(82369)) +
                   (result2 << QueueHelper.SearchFile(82373)) +
                   (result3 << QueueHelper.SearchFile(82377)) +
                    result4;
        }

        /// <summary>
        /// Computes ((a − b) · t + (b &lt;&lt; s1)) &gt;&gt; s2: the difference scaled by the
        /// weight, added to b lifted into fixed point, then shifted down. When a equals b the
        /// weight drops out and only the lifted b remains, so the result no longer depends on t.
        /// </summary>
        internal static int BuildFile(int keywordsID, int windowAvailable, int firstCategory)
        {
            return
                (((keywordsID - windowAvailable) * firstCategory) +
                  (windowAvailable << QueueHelper.SearchFile(82381))) >> QueueHelper.SearchFile(82385);
        }

        /// <summary>
        /// Forms m = a · b plus a looked-up offset, adds m's own right shift to m, and shifts the
        /// sum down. The result is a fixed-point product that the other blend helpers here build
        /// on.
        /// </summary>
        internal static int DeleteDomain(int keywordsID, int windowAvailable)
        {
            int m= keywordsID*windowAvailable+QueueHelper.SearchFile(82389);
            m+=m>>QueueHelper.SearchFile(82393);
            return m>>QueueHelper.SearchFile(82397);
        }

        /// <summary>
        /// Returns a + b − DeleteDomain(a, b). The subtracted term depends only on the product a ·
        /// b, so swapping the two arguments gives the same result.
        /// </summary>
        internal static int DeployEditor(int keywordsID, int windowAvailable)
        {
            return keywordsID + windowAvailable - DeleteDomain(keywordsID, windowAvailable);
        }

        /// <summary>
        /// Shifts the second argument left, then tests the original second argument against a
        /// threshold. The test becomes 1 or 0 and is matched against a looked-up flag; one outcome
        /// sends the first argument and the shifted value to DeleteDomain, the other to
        /// DeployEditor.
        /// </summary>
        internal static int LoadOutline(int keywordsID, int windowAvailable)
        {
            int result= windowAvailable<<QueueHelper.SearchFile(82401);
            return (((windowAvailable>QueueHelper.SearchFile(82405))?1:0)==QueueHelper.SearchFile(82409))?(DeleteDomain(keywordsID,result)):(DeployEditor(keywordsID,result));
        }

        /// <summary>
        /// The second argument is first replaced by a constant minus itself, so every later test
        /// and the division use that reflected value. A first argument equal to one lookup returns
        /// a fixed value. A second test, a &lt; b as 1 or 0 against a flag, returns another. Only
        /// otherwise is (C · a + b) divided by b shifted left.
        /// </summary>
        internal static int ToggleBitmap(
            int keywordsID,
            int windowAvailable
        )
        {
            windowAvailable = QueueHelper.SearchFile(82413) - windowAvailable;
            return (keywordsID == QueueHelper.SearchFile(82417)) ? QueueHelper.SearchFile(82421) :
                ((((keywordsID < windowAvailable) ? 1 : 0) == QueueHelper.SearchFile(82425)) ? QueueHelper.SearchFile(82429) :
                 (QueueHelper.SearchFile(82433) * keywordsID + windowAvailable) /
                  (windowAvailable << QueueHelper.SearchFile(82437)));
        }

        /// <summary>
        /// Mirror of ToggleBitmap: here the first argument is reflected, and the early-return tests
        /// use that reflected value. The final quotient is subtracted from a constant instead of
        /// being returned directly.
        /// </summary>
        internal static int IncreaseXmlFile(
            int keywordsID,
            int windowAvailable
        )
        {
            keywordsID = QueueHelper.SearchFile(82441) - keywordsID;
            return (keywordsID == QueueHelper.SearchFile(82445)) ? QueueHelper.SearchFile(82449) :
                ((((keywordsID < windowAvailable) ? 1 : 0) == QueueHelper.SearchFile(82453)) ? QueueHelper.SearchFile(82457) :
                  QueueHelper.SearchFile(82461) -
                  ((QueueHelper.SearchFile(82465) * keywordsID + windowAvailable) /
                    (windowAvailable << QueueHelper.SearchFile(82469))));
        }

        /// <summary>
        /// Branches on the second argument against a threshold. Below it, keywordsID is reduced by
        /// a nested DeleteDomain product built from the reflected, shifted second argument and the
        /// reflected first argument. Otherwise keywordsID moves by DeleteDomain of the adjusted,
        /// shifted second argument and (n2 − keywordsID).
        /// </summary>
        internal static int OpenNetwork(
            int keywordsID,
            int windowAvailable)
        {
            if(windowAvailable<QueueHelper.SearchFile(82473)) {
                return keywordsID - DeleteDomain(DeleteDomain(QueueHelper.SearchFile(82477) - (windowAvailable << QueueHelper.SearchFile(82481)),keywordsID),QueueHelper.SearchFile(82485)-keywordsID);
            } else {
                int n2;
                // For small keywordsID, n2 comes from nested DeleteDomain products of keywordsID
                // with itself. Otherwise n2 is the square root of keywordsID times a scalar,
                // truncated toward zero by the int cast.
                if(keywordsID<QueueHelper.SearchFile(82489)){
                  n2=DeleteDomain(DeleteDomain((keywordsID<<QueueHelper.SearchFile(82493))-QueueHelper.SearchFile(82497),keywordsID)+QueueHelper.SearchFile(82501),keywordsID);
                } else {
                  n2=(int)Math.Sqrt(QueueHelper.ToggleAssistant(82505) * keywordsID);
                }
                return keywordsID + DeleteDomain((windowAvailable<<QueueHelper.SearchFile(82513))-QueueHelper.SearchFile(82517),n2-keywordsID);
            }
        }

        /// <summary>
        /// Calls ExitProject with the two triples swapped: inputs (a, b, c, d, e, f) arrive there
        /// as (d, e, f, a, b, c). The second triple thus supplies the base channels, and the first
        /// supplies the weighted sum moved onto them.
        /// </summary>
        internal static void ListActivity(
            int keywordsID,
            int windowAvailable,
            int firstCategory,
            int lastHandler,
            int previousLock,
            int uriSet,
            out int urlCollection,
            out int urlLength,
            out int firstPropStore
        )
        {
            ExitProject(
                lastHandler,
                previousLock,
                uriSet,
                keywordsID,
                windowAvailable,
                firstCategory,
                out urlCollection,
                out urlLength,
                out firstPropStore
            );
        }

        /// <summary>
        /// Two steps in a fixed order. ExitProject first applies the first triple's weighted sum to
        /// the second triple. CheckBookmark then rescales that intermediate result so its spread
        /// follows the spread of the first triple. red, green and blue only carry values between
        /// the two calls.
        /// </summary>
        internal static void AttachView(
            int keywordsID,
            int windowAvailable,
            int firstCategory,
            int lastHandler,
            int previousLock,
            int uriSet,
            out int urlCollection,
            out int urlLength,
            out int firstPropStore
        )
        {
            int red, green, blue;

            ExitProject(
                lastHandler,
                previousLock,
                uriSet,
                keywordsID,
                windowAvailable,
                firstCategory,
                out red,
                out green,
                out blue
            );

            CheckBookmark(
                red,
                green,
                blue,
                keywordsID,
                windowAvailable,
                firstCategory,
                out urlCollection,
                out urlLength,
                out firstPropStore
            );
        }

        /// <summary>
        /// The weighted difference between the second triple and the first, plus an offset and
        /// shifted down, is added to all three base channels alike. With base (10, 20, 30) and a
        /// computed shift of 5, the outputs before clipping are (15, 25, 35).
        /// </summary>
        internal static void ExitProject(
            int keywordsID,
            int windowAvailable,
            int firstCategory,
            int lastHandler,
            int previousLock,
            int uriSet,
            out int urlCollection,
            out int urlLength,
            out int firstPropStore
        )
        {
            int luma = (
                (lastHandler - keywordsID) * QueueHelper.SearchFile(82521) +
                (previousLock - windowAvailable) * QueueHelper.SearchFile(82525) +
                (uriSet - firstCategory) * QueueHelper.SearchFile(82529) +QueueHelper.SearchFile(82533)
            ) >> QueueHelper.SearchFile(82537);

            int tmp;
            int red = keywordsID + luma;
            int green = windowAvailable + luma;
            int blue = firstCategory + luma;

            // Clipping
            if ((uint)((red | green | blue) & QueueHelper.SearchFile(82541)) > (uint)QueueHelper.SearchFile(82545))
            {
                // OR-ing the channels before masking lets one test catch a masked bit in any
                // channel. The uint cast makes negatives, whose high bits are set, compare as
                // large values. Inside the test, lum is the weighted sum of the second triple
                // alone, the level the channels are scaled about.
                int lum = (
                    lastHandler * QueueHelper.SearchFile(82549) +
                    previousLock * QueueHelper.SearchFile(82553) +
                    uriSet * QueueHelper.SearchFile(82557) + QueueHelper.SearchFile(82561)) >> QueueHelper.SearchFile(82565);
                // The computed shift picks the bound to respect. Above the threshold, tmp is the
                // room above lum over the distance from lum to the largest channel; otherwise it
                // is lum over the distance from the smallest channel to lum.
                if (luma > QueueHelper.SearchFile(82569))
                {
                    int tmp2 = Math.Max(red, Math.Max(green, blue));

                    tmp = ((QueueHelper.SearchFile(82573) - lum) << QueueHelper.SearchFile(82577)) /
                        (tmp2 - lum);
                }
                else
                {
                    int tmp2 = Math.Min(red, Math.Min(green, blue));

                    tmp = (lum << QueueHelper.SearchFile(82581)) /
                        (lum - tmp2);
                }
                // Each channel's distance from lum is multiplied by the fixed-point ratio tmp,
                // with an offset added before shifting back, and the result is added back to lum.
                red = lum + (((red - lum) * tmp + QueueHelper.SearchFile(82585)) >> QueueHelper.SearchFile(82589));
                green = lum + (((green - lum) * tmp + QueueHelper.SearchFile(82593)) >> QueueHelper.SearchFile(82597));
                blue = lum + (((blue - lum) * tmp + QueueHelper.SearchFile(82601)) >> QueueHelper.SearchFile(82605));
            }

            urlCollection = red;
            urlLength = green;
            firstPropStore = blue;
        }

        /// <summary>
        /// Rescales the first triple about its own weighted sum so that its spread (max − min)
        /// takes on the second triple's spread. It then limits the scale again if any channel
        /// leaves the masked range.
        /// </summary>
        internal static void CheckBookmark(
            int keywordsID,
            int windowAvailable,
            int firstCategory,
            int lastHandler,
            int previousLock,
            int uriSet,
            out int urlCollection,
            out int urlLength,
            out int firstPropStore
        )
        {
            int tmpMin = Math.Min(keywordsID, Math.Min(windowAvailable, firstCategory));
            int tmpMax = Math.Max(keywordsID, Math.Max(windowAvailable, firstCategory));

            // A flat first triple has no spread, and the divisor below would be zero. All three
            // outputs therefore take its second value, so (90, 90, 90) gives 90 for every output.
            if (tmpMin == tmpMax)
            {
                urlCollection = windowAvailable;
                urlLength = windowAvailable;
                firstPropStore = windowAvailable;
            }
            else
            {
                int sat;
                int hueMin = Math.Min(lastHandler, Math.Min(previousLock, uriSet));
                int hueMax = Math.Max(lastHandler, Math.Max(previousLock, uriSet));

                int lum;
                int scale;

                // Ratio of the two spreads in fixed point. A second triple spanning 0 to 40
                // against a first triple spanning 10 to 30 gives 40 shifted left and divided by
                // 20, which is twice the unit.
                scale = ((hueMax - hueMin) << QueueHelper.SearchFile(82609)) / (tmpMax - tmpMin);

                lum = ((keywordsID * QueueHelper.SearchFile(82613) + windowAvailable * QueueHelper.SearchFile(82617) + firstCategory * QueueHelper.SearchFile(82621) + QueueHelper.SearchFile(82625))
                    >> QueueHelper.SearchFile(82629));

                sat = lum + (((keywordsID - lum) * scale + QueueHelper.SearchFile(82633)) >> QueueHelper.SearchFile(82637));
                windowAvailable = lum + (((windowAvailable - lum) * scale + QueueHelper.SearchFile(82641)) >> QueueHelper.SearchFile(82645));
                firstCategory = lum + (((firstCategory - lum) * scale + QueueHelper.SearchFile(82649)) >> QueueHelper.SearchFile(82653));
                // Same combined mask test as in ExitProject. When a scaled channel falls outside,
                // satMin and satMax are bounds derived from the lowest and highest channel. Each
                // falls back to a looked-up default when its end lies within the threshold.
                if ((uint)((sat | windowAvailable | firstCategory) & QueueHelper.SearchFile(82657)) > (uint)QueueHelper.SearchFile(82661))
                {
                    int satMin, satMax;

                    int tmpSatMin = Math.Min(sat, Math.Min(windowAvailable, firstCategory));
                    int tmpSatMax = Math.Max(sat, Math.Max(windowAvailable, firstCategory));

                    if (tmpSatMin < QueueHelper.SearchFile(82665)) satMin =
                            ((lum) << QueueHelper.SearchFile(82669)) / ((lum) - tmpSatMin);
                    else satMin = QueueHelper.SearchFile(82673);

                    if (tmpSatMax > QueueHelper.SearchFile(82677)) satMax =
                            ((QueueHelper.SearchFile(82681) - lum) << QueueHelper.SearchFile(82685)) / (tmpSatMax - lum);
                    else satMax = QueueHelper.SearchFile(82689);

                    // The smaller of the two bounds is applied to all three already-scaled
                    // channels, so they are scaled together about lum a second time.
                    scale = Math.Min(satMin, satMax);

                    sat = lum + (((sat - lum) * scale + QueueHelper.SearchFile(82693)) >> QueueHelper.SearchFile(82697));
                    windowAvailable = lum + (((windowAvailable - lum) * scale + QueueHelper.SearchFile(82701)) >> QueueHelper.SearchFile(82705));
                    firstCategory = lum + (((firstCategory - lum) * scale + QueueHelper.SearchFile(82709)) >> QueueHelper.SearchFile(82713));
                }

                urlCollection = sat;
                urlLength = windowAvailable;
                firstPropStore = firstCategory;
            }
        }
        #endregion Public Methods 
    }
}
