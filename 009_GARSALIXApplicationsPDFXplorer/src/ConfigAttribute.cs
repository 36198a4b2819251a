/*
 * A gray color held as a single level. It copies by value, compares and hashes on that level, and
 * writes the level into a component array.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
	public class ConfigAttribute : MethodSerializer
	{
		private double level;

		public ConfigAttribute() : base(new GrayColorSpace())
		{
			level = QueueHelper.ToggleAssistant(1337184);
		}
		/// <summary>
		/// Runs the parameterless constructor first, so the gray color space and default level are
		/// set before the given level replaces the default. This path does not apply the
		/// EnableWindow range check.
		/// </summary>
		public ConfigAttribute(double level) : this()
		{
			this.level = level;
		}
		public double EnableWindow
		{
			get
			{
				return level;
			}
			set
			{
				// Rejects values below one bound or above another. The below-bound test yields a
				// looked-up number, so it throws only if that number is nonzero.
				if ((value < QueueHelper.ToggleAssistant(1337156) ? QueueHelper.SearchFile(1337172) : (value > QueueHelper.ToggleAssistant(1337164) ? 1 : 0)) != 0)
				{
					throw new ArgumentOutOfRangeException(LineManager.ExtractControl(351480), LineManager.ExtractControl(372362));
				}
				level = value;
			}
		}

		public override bool Equals(object obj)
		{
			ConfigAttribute other = obj as ConfigAttribute;
			if (other == null)
			{
				return QueueHelper.SearchFile(1337176) != 0;
			}
			// Equality uses exact double comparison on the same field that GetHashCode hashes.
			return other.level == level;
		}

		public override int GetHashCode()
		{
			return level.GetHashCode();
		}

		public override MethodSerializer ResolvePane()
		{
			ConfigAttribute copy = new ConfigAttribute(level);
			return copy;
		}

		internal override int OpenOutline(double[] output, int offset)
		{
			output[offset] = level;
			// Writes one element at offset and returns a looked-up count.
			return QueueHelper.SearchFile(1337180);
		}
	}
}
