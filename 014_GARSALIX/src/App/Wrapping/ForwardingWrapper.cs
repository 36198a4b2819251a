/*
 * Wraps buffer operations with an index mapper, forwarding each node and index unchanged to the
 * inherited inner object.
 */
using ns29;

namespace App.Wrapping
{
	internal class ForwardingWrapper : IndexMappingBase
	{
		protected internal ForwardingWrapper(IBufferOps ops, IndexMapper mapper) : base(ops, mapper)
		{
		}

		// Methods
		internal static IBufferOps CreateWrapper(IBufferOps ops, IndexMapper mapper)
		{
			return new ForwardingWrapper(ops, mapper);
		}

		/// <summary>
		/// Primary nodes go to Adjust, while secondary nodes below go to Project.
		/// </summary>
		internal override GeometryNode ProcessPrimary(GeometryNode node, int index)
		{
			return this.inner.Adjust(node, index);
		}

		internal override GeometryNode ProcessSecondary(GeometryNode node, int index)
		{
			return this.inner.Project(node, index);
		}
	}
}
