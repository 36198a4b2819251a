/*
 * Extends IEncoderBase with a PixelGrid extraction and two methods that take three ints, a grid
 * and a node and return a GeometryNode.
 */
using Geometry;
using Imaging;

namespace Imaging.Extended
{
    internal interface IExtendedEncoder : IEncoderBase
    {
        PixelGrid Extract(int first, int second);

        GeometryNode Apply(int first, int second, int third, PixelGrid grid, GeometryNode node);

        GeometryNode Patch(int first, int second, int third, PixelGrid grid, GeometryNode node);
    }
}
