/*
 * Carries a Cancel flag and a password byte array between an event raiser and its handlers.
 */
using System;

namespace Compression.Modes
{
	internal class PasswordRequestEventArgs : EventArgs
	{
		public bool Cancel
		{
			get
			{
				return this.cancel;
			}
			set
			{
				this.cancel = value;
			}
		}

		public byte[] Password
		{
			get
			{
				return this.password;
			}
			set
			{
				this.password = value;
			}
		}

		private bool cancel;

		private byte[] password;
	}
}
