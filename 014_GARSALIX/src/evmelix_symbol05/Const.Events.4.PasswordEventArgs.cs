/*
 * Event data with a settable password byte array and a Cancel flag, starting as null and false.
 */
using System;

namespace evmelix_symbol05
{
	internal class PasswordEventArgs : EventArgs
	{
		private bool cancel;

		private byte[] password;

		public PasswordEventArgs()
		{
		}

		public bool Cancel
		{
			get
			{
				return cancel;
			}
			set
			{
				cancel = value;
			}
		}

		public byte[] Password
		{
			get
			{
				return password;
			}
			set
			{
				password = value;
			}
		}
	}
}
