/*
 * Defines an entry type whose Type is always 0; because its constructor is private, it can only be
 * created through the static Create factory.
 */
namespace evmelix_symbol05
{
	internal class DefaultEntry : global::evmelix_symbol001.evmelix_symbol021
	{
		internal override int Type
		{
			get
			{
				return 0;
			}
		}
		private DefaultEntry(global::evmelix_symbol02.evmelix_symbol001 context) : base(context)
		{
		}
		/// <summary>
		/// Each call returns a new instance typed as the base class, with the context passed to the
		/// base constructor.
		/// </summary>
		internal static global::evmelix_symbol001.evmelix_symbol021 Create(global::evmelix_symbol02.evmelix_symbol001 context)
		{
			return new DefaultEntry(context);
		}
	}
}
