/*
 * Static helpers over AffineTransform: an area-based scale, an axis-alignment test, building a map
 * from the first six numbers of a PdfArray, and mapping a rectangle to its bounding box after
 * transformation. The first two repeat AffineTransform's MeanScale and ExitProject formulas,
 * including the 1e-5 tolerance.
 */
using System;
using System.Linq;

namespace GARSALIX.Applications.PDFXplorer
{
    internal class SymbolManager
    {
        public SymbolManager()
        {
        }

        /// <summary>
        /// sqrt(|A*D - B*C|), so a map that scales by 4 and 9 gives 6.
        /// </summary>
        internal static double ExtractControl(AffineTransform keywordsID)
        {
            return Math.Sqrt(Math.Abs(keywordsID.A * keywordsID.D - keywordsID.B * keywordsID.C));
        }

        internal static bool SearchFile(AffineTransform keywordsID)
        {
            return (Math.Abs(keywordsID.B) < 1e-5) && (Math.Abs(keywordsID.C) < 1e-5) || (Math.Abs(keywordsID.A) < 1e-5) && (Math.Abs(keywordsID.D) < 1e-5);
        }

        /// <summary>
        /// Reads indexes 0 to 5 through OrderTreeNode in a, b, c, d, e, f order.
        /// </summary>
        internal static AffineTransform RebuildToolbar(PdfArray keywordsID)
        {
            double a = keywordsID.OrderTreeNode(0);
            double b = keywordsID.OrderTreeNode(1);
            double c = keywordsID.OrderTreeNode(2);
            double d = keywordsID.OrderTreeNode(3);
            double e = keywordsID.OrderTreeNode(4);
            double f = keywordsID.OrderTreeNode(5);
            return new AffineTransform(a, b, c, d, e, f);
        }

        /// <summary>
        /// Rewrites the four-entry array (x1, y1, x2, y2) in place. For an axis-aligned map only
        /// two corners are needed, but a negative A or D would reverse their order, so coordinates
        /// are swapped first. With A = -1 and (0, 0, 10, 5), the swap gives (10, 0, 0, 5) and
        /// mapping yields (-10, 0, 0, 5), minimum before maximum.
        /// </summary>
        internal static void ToggleDialog(AffineTransform keywordsID, double[] windowAvailable)
        {
            if ((Math.Abs(keywordsID.B) < 1e-5) && (Math.Abs(keywordsID.C) < 1e-5))
            {
                if (keywordsID.A < 0)
                {
                    double tmp1 = windowAvailable[0];
                    windowAvailable[0] = windowAvailable[2];
                    windowAvailable[2] = tmp1;
                }

                if (keywordsID.D < 0)
                {
                    double tmp2 = windowAvailable[1];
                    windowAvailable[1] = windowAvailable[3];
                    windowAvailable[3] = tmp2;
                }

                keywordsID.TransformPoint(windowAvailable[0], windowAvailable[1], out windowAvailable[0], out windowAvailable[1]);
                keywordsID.TransformPoint(windowAvailable[2], windowAvailable[3], out windowAvailable[2], out windowAvailable[3]);
            }
            else
            {
                // With skew or rotation, all four corners are mapped by TransformPoints and the
                // minimum and maximum of each axis are written back.
                PartitionCollection[] cbo0 = new PartitionCollection[4];

                cbo0[0] = new PartitionCollection(windowAvailable[0], windowAvailable[1]);
                cbo0[1] = new PartitionCollection(windowAvailable[0], windowAvailable[3]);
                cbo0[2] = new PartitionCollection(windowAvailable[2], windowAvailable[1]);
                cbo0[3] = new PartitionCollection(windowAvailable[2], windowAvailable[3]);

                PartitionCollection[] op = cbo0;
                keywordsID.TransformPoints(op);

                windowAvailable[0] = Math.Min(Math.Min(op[0].SearchFile, op[1].SearchFile), Math.Min(op[2].SearchFile,
                                                                                                  op[3].SearchFile));
                windowAvailable[1] = Math.Min(Math.Min(op[0].RebuildToolbar, op[1].RebuildToolbar), Math.Min(op[2].RebuildToolbar, op[3].RebuildToolbar));
                windowAvailable[2] = Math.Max(Math.Max(op[0].SearchFile, op[1].SearchFile), Math.Max(op[2].SearchFile, op[3].SearchFile));
                windowAvailable[3] = Math.Max(Math.Max(op[0].RebuildToolbar, op[1].RebuildToolbar), Math.Max(op[2].RebuildToolbar,
                                                                                            op[3].RebuildToolbar));
            }
        }
    }
}
