/*
 * Declares encoder operations: row and column counts, one-int transforms, three-argument Blend and
 * Mix, indexed Store, two-argument Fetch and Sample, Weigh, Normalize, a GeometryBase reduction
 * and a PixelGrid selection.
 */
using Geometry;

namespace Imaging
{
    internal interface IEncoderBase
    {
        int GetRowCount();

        int GetColumnCount();

        int Shift(int value);

        int Rotate(int value);

        int Mask(int value);

        int Invert(int value);

        int Blend(int first, int second, int third);

        int Mix(int first, int second, int third);

        void Store(int index, int value);

        int Fetch(int first, int second);

        int Sample(int first, int second);

        int Weigh(int value);

        int Normalize(int value);

        GeometryBase Reduce(GeometryBase source);

        PixelGrid Select(int first, int second);
    }
}
