/*
 * Event data for a password prompt: a handler either supplies the password bytes or sets Cancel.
 */
using System;

namespace GARSALIX.Components.EvmeLix
{
	public class PasswordRequiredEventArgs : EventArgs
	{
		private bool cancel;

		private byte[] password;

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

		public PasswordRequiredEventArgs()
		{
		}
	}
}
