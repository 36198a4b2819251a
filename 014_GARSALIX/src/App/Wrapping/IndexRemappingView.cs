/*
 * Wraps another IBufferOps so that every override first converts its index through the
 * IndexMapper's MapIndex and then delegates to the wrapped object. Nodes and results pass through
 * unchanged, so behaviour depends entirely on the inner object and the mapper.
 */
using System;
using System.Text;
using ns29;

namespace App.Wrapping
{
	internal class IndexRemappingView : IndexMappingBase
	{
		protected internal IndexRemappingView(IBufferOps inner, IndexMapper mapper) : base(inner, mapper)
		{
		}

		/// <summary>
		/// Returns the view typed as IBufferOps, so callers can layer it over any other
		/// implementation.
		/// </summary>
		internal static IBufferOps Create(IBufferOps inner, IndexMapper mapper)
		{
			return new IndexRemappingView(inner, mapper);
		}

		/// <summary>
		/// Forward node mapping uses inner.Adjust, while the backward override below uses
		/// inner.Project, both with the remapped index.
		/// </summary>
		internal override GeometryNode MapForwardWithEntry(GeometryNode node, int index)
		{
			return this.inner.Adjust(node, this.mapper.MapIndex(index));
		}

		internal override GeometryNode MapBackwardWithEntry(GeometryNode node, int index)
		{
			return this.inner.Project(node, this.mapper.MapIndex(index));
		}

		internal override int MapForwardIndex(int index)
		{
			return this.inner.Measure(this.mapper.MapIndex(index));
		}

		internal override int MapIndexRange(int index)
		{
			return this.inner.Lookup(this.mapper.MapIndex(index));
		}

		internal override int MapIndexStart(int index)
		{
			return this.inner.Translate(this.mapper.MapIndex(index));
		}

		internal override int MapIndexEnd(int index)
		{
			return this.inner.Scale(this.mapper.MapIndex(index));
		}

		internal override int MapIndexLength(int index)
		{
			return this.inner.Convert(this.mapper.MapIndex(index));
		}

		internal override int MapIndexOffset(int index)
		{
			return this.inner.Resolve(this.mapper.MapIndex(index));
		}

		/// <summary>
		/// Only the second argument is remapped. The first argument reaches inner.Merge unchanged,
		/// and the same holds for Combine below.
		/// </summary>
		internal override int MapPairForward(int first, int index)
		{
			return this.inner.Merge(first, this.mapper.MapIndex(index));
		}

		internal override int MapPairBackward(int first, int index)
		{
			return this.inner.Combine(first, this.mapper.MapIndex(index));
		}
	}
}
