/*
 * A color belonging to a DeviceNColorSpace, stored as one double per component. The
 * UncheckTextFile setter requires the array length to match the colorant count of the color space.
 * Equality compares the color space, then the length, then each component. ResolvePane makes a
 * deep copy, and OpenOutline copies the components into a caller's buffer.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
	public class DeploymentStream : MethodSerializer
	{
		private double[] components;

		public DeploymentStream(DeviceNColorSpace colorSpace) : base(colorSpace)
		{
			// The base constructor has already received the argument by the time this check runs.
			if (colorSpace == null)
			{
				throw new ArgumentNullException(LineManager.ExtractControl(366629), LineManager.ExtractControl(372022));
			}

			// Starts with a looked-up length rather than the colorant count.
			components = new double[QueueHelper.SearchFile(1336825)];
		}

		public double[] UncheckTextFile
		{
			get
			{
				return components;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException(LineManager.ExtractControl(371772), LineManager.ExtractControl(371803));
				}
				DeviceNColorSpace colorSpace = NavigateAssembly as DeviceNColorSpace;
				// The array must have exactly one entry per colorant. The setter keeps the
				// caller's array itself, so later writes to that array change this color.
				if ((value.Length == colorSpace.UncheckDevice.Count ? 1 : 0) == QueueHelper.SearchFile(1336753))
				{
					throw new ArgumentOutOfRangeException(LineManager.ExtractControl(371772), LineManager.ExtractControl(371866));
				}
				components = value;
			}
		}

		public override bool Equals(object obj)
		{
			DeploymentStream other = obj as DeploymentStream;
			if (other == null)
			{
				return QueueHelper.SearchFile(1336757) != 0;
			}
			else if ((NavigateAssembly.Equals(other.NavigateAssembly) ? 1 : 0) == QueueHelper.SearchFile(1336761))
			{
				return QueueHelper.SearchFile(1336765) != 0;
			}
			else if ((UncheckTextFile.Length == other.UncheckTextFile.Length ? 1 : 0) == QueueHelper.SearchFile(1336769))
			{
				return QueueHelper.SearchFile(1336773) != 0;
			}
			else
			{
				bool result = QueueHelper.SearchFile(1336777) != 0;
				// The first differing component decides the result and ends the loop. Because the
				// lengths already match, other's array is never indexed past its end.
				for (int i = QueueHelper.SearchFile(1336781); i < UncheckTextFile.Length; i += QueueHelper.SearchFile(1336793))
				{
					if ((UncheckTextFile[i] == other.UncheckTextFile[i] ? 1 : 0) == QueueHelper.SearchFile(1336785))
					{
						result = QueueHelper.SearchFile(1336789) != 0;
						break;
					}
				}
				return result;
			}
		}

		public override int GetHashCode()
		{
			// Each component is weighted by a multiplier that grows by a factor per index, so
			// reordering components changes the hash. The int multiplier wraps on overflow in the
			// default unchecked context.
			int multiplier = QueueHelper.SearchFile(1336797);
			double sum = QueueHelper.ToggleAssistant(1336801);
			for (int i = QueueHelper.SearchFile(1336809); i < components.Length; i += QueueHelper.SearchFile(1336817))
			{
				sum += components[i] * multiplier;
				multiplier *= QueueHelper.SearchFile(1336813);
			}
			return sum.GetHashCode();
		}

		internal override int OpenOutline(double[] output, int offset)
		{
			int count = components.Length;
			// Copies every component starting at offset and returns the count written.
			System.Array.Copy(components, QueueHelper.SearchFile(1336821), output, offset, count);
			return count;
		}

		public override MethodSerializer ResolvePane()
		{
			// The copy shares the color space but gets its own component array, so edits to one
			// color's values do not affect the other.
			DeploymentStream copy = new DeploymentStream(NavigateAssembly as DeviceNColorSpace);
			copy.UncheckTextFile = new double[components.Length];
			System.Array.Copy(components, copy.UncheckTextFile, components.Length);
			return copy;
		}
	}
}
