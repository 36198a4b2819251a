/*
 * Maps bytes to chars by thresholds read from FileStream, substituting a stored value outside
 * them; chars go back as their low byte.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class StubManager : DriveProvider
	{
		public StubManager()
		{
		}


		public virtual char FindCondition(byte value)
		{
			return (char)((value > FileStream.ProcessOutline(8) && !(value > FileStream.ProcessOutline(12) && value < FileStream.ProcessOutline(16))) ? value : FileStream.ProcessOutline(20));
		}

		public virtual byte ProcessOutline(char value)
		{
			return (byte)value;
		}

		public override string ToString()
		{
			return DeploymentProvider.FindCondition(47);
		}
	}
}
