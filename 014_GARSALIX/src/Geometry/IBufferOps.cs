/*
 * Declares integer-based buffer operations: getters for position, length, capacity, offset, limit
 * and marker; one- and two-argument int mappings; indexed Lookup and Assign; and methods that take
 * or return GeometryBase or GeometryNode values. All behaviour comes from the implementers.
 */
using System;

namespace Geometry
{
    internal interface IBufferOps
    {
        int GetPosition();

        int GetLength();

        int GetCapacity();

        int GetOffset();

        int GetLimit();

        int GetMarker();

        int Translate(int value);

        int Scale(int value);

        int Combine(int first, int second);

        int Merge(int first, int second);

        int Lookup(int index);

        void Assign(int index, int value);

        int Convert(int value);

        int Resolve(int value);

        GeometryBase Duplicate(GeometryBase source);

        int Measure(int value);

        GeometryNode Project(GeometryNode node, int value);

        GeometryNode Adjust(GeometryNode node, int value);
    }
}
