/*
 * Holds four separate long values, each read by a parameterless overload and written by the
 * same-named overload that takes a long; all start at zero and nothing here links or checks them.
 */
namespace pdf4net_symbol00003
{
	internal class pdf4net_symbol00008
	{
		long firstValue;
		long secondValue;
		long thirdValue;
		long fourthValue;

		public pdf4net_symbol00008()
		{
		}

		/// <summary>
		/// Each name pairs a getter and a setter: symbol00001 works on firstValue, 00002 on
		/// secondValue, and so on up to 00004.
		/// </summary>
		internal long pdf4net_symbol00001()
		{
            return firstValue;
		}

		internal void pdf4net_symbol00001(long value)
		{
            firstValue = value;
		}

		internal long pdf4net_symbol00002()
		{
            return secondValue;
		}

		internal void pdf4net_symbol00002(long value)
		{
            secondValue = value;
		}

		internal long pdf4net_symbol00003()
		{
            return thirdValue;
		}

		internal void pdf4net_symbol00003(long value)
		{
            thirdValue = value;
		}

		internal long pdf4net_symbol00004()
		{
            return fourthValue;
		}

		internal void pdf4net_symbol00004(long value)
		{
            fourthValue = value;
		}
	}
}
