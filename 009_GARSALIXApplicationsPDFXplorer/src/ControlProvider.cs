using System;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// A token covering length bytes that start at offset.
	/// </summary>
	internal sealed class ControlProvider : PluginToken
	{

		private long length;
		private long offset;

		public ControlProvider(long offset, long length) {
			this.offset = offset;
			this.length = length;
		}

		/// <summary>
		///  Returns the start offset of the range covered by this control provider.
		/// </summary>
		public long FindStore { 
			get { return offset; } 
		}

		public override long GenerateLine {
			get { return this.length; }
		}

		public void DetachEmulator(long value)
		{
			this.offset = value;
		}

		/// <summary>
		/// Trims count bytes from the end. A count larger than length throws.
		/// </summary>
		public void AttachControl(long count) {
			if (count > this.length)
				throw new ArgumentOutOfRangeException(DeploymentProvider.FindCondition(536));

			this.length -= count;
		}

		/// <summary>
		/// Trims count bytes from the front, so the start moves forward by the same amount.
		/// </summary>
		public void DisposeControl(long count) {
			if (count > this.length)
				throw new ArgumentOutOfRangeException(DeploymentProvider.FindCondition(536));

			this.offset += count;
			this.length -= count;
		}

		/// <summary>
		/// Removes the range [start, start + count) relative to offset. For example, with offset
		/// 100, length 50, start 10 and count 5, this token keeps 100 to 110 (length 10) and a new
		/// token covers 115 with length 35.
		/// </summary>
		public override void ReplaceFunction(long start, long count) {
			if (start > this.length)
				throw new ArgumentOutOfRangeException(DeploymentProvider.FindCondition(547));

			if (start + count > this.length)
				throw new ArgumentOutOfRangeException(DeploymentProvider.FindCondition(536));

			long n1 = start;
			long n2 = this.offset;
			long m1 = this.length - count - n1;
			long m2 = this.offset + start + count;

			// The thresholds for choosing a branch come from the value table.
			if (n1 <= FileStream.ProcessOutline(456) ? FileStream.ProcessOutline(464) != 0 : m1 > FileStream.ProcessOutline(460))
			{
				/* Keep the part before the range here and add the part after it as a new node. */
				this.offset = n2;
				this.length = n1;
				// The remainder goes right after this token, which keeps ranges in order. The
				// token must belong to a list.
				wrapperSet.AllocateMenu(this, new ControlProvider(m2, m1));
			}
			else if (n1 > FileStream.ProcessOutline(468))
			{
				/* Keep only the part before the range. */
				this.offset = n2;
				this.length = n1;
			}
			else
			{
				/* Keep only the part after the range. */
				this.offset = m2;
				this.length = m1;
			}
		}
	}
}
