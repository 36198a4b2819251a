namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Line-style snapshot that a stroked path entry carries (DeploymentDesigner.linePosition),
	/// filled from the graphics state by NodeStack and OutlineProvider and read by the rasterizer
	/// (QueueAttribute.DeleteEditor, DiskQueue).
	/// </summary>
	public class LineStyleSnapshot
	{
		public NetworkSerializer windowAvailable;
		public ServerDesigner firstCategory;
		public double lastHandler;
		public double previousLock;
		// Cleared by OutlineProvider before the snapshot is reused; nothing in the tree fills them.
		public double[] uriSet = new double[0];
		public double[] urlCollection = new double[0];
		public int urlLength;
		public int firstPropStore;
		public bool linePosition;
		public double[] managerCache;
		public double activeWrapper;
		public bool nextUrl;
		public int activePropStore;
		public double rootVariable;
	}
}
