/*
 * Walks a straight segment of sample points through an affine transform. BuildFile or DeleteDomain
 * transforms the endpoints, turns them into fixed-point values with 8 fractional bits and hands
 * each axis to a SegmentAxisStepper. LoadOutline then reports the current fixed-point position,
 * and DeployEditor advances both steppers. The public constructor only stores the transform, so
 * BuildFile has to run before LoadOutline or DeployEditor.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	#region PixelDrawToken
	/// <summary>
	/// Iterates through the image segments.
	/// </summary>
	public class PaneInvoker
	{
		private const int keywordsID = 8;
		private const int windowAvailable = 256;

		private AffineTransform firstCategory;
		private SegmentAxisStepper lastHandler;
		private SegmentAxisStepper previousLock;

		internal PaneInvoker(AffineTransform keywordsID)
		{
			this.firstCategory = keywordsID;
		}

		private PaneInvoker(AffineTransform keywordsID, double windowAvailable, double firstCategory, int lastHandler):this(keywordsID)
		{
			BuildFile(windowAvailable, firstCategory, lastHandler);
		}
		
		internal AffineTransform ToggleAssistant
		{
			get { return firstCategory;}
		}
		
		/// <summary>
		/// The ends are (x, y) and (x + firstCategory, y) in source space, so before the transform
		/// the segment is horizontal and firstCategory units long, and firstCategory is also the
		/// step count. A transformed coordinate of 3.5 becomes (int)(3.5*256 + 0.5) = 896.
		/// </summary>
		internal void BuildFile(double keywordsID, double windowAvailable, int firstCategory)
		{
			double tmpDouble;
			tmpDouble = keywordsID;
			double tmpWidth = windowAvailable;
			this.firstCategory.TransformPoint(ref tmpDouble, ref tmpWidth);

			int topX = (int)(tmpDouble * 256.0+0.5);
			int topY = (int)(tmpWidth * 256.0+0.5);

			tmpDouble = keywordsID + firstCategory;
			tmpWidth = windowAvailable;
			this.firstCategory.TransformPoint(ref tmpDouble, ref tmpWidth);

			int destinationX = (int)(tmpDouble * 256.0+ 0.5);
			int destinationY = (int)(tmpWidth * 256.0 +0.5);

			lastHandler = new SegmentAxisStepper(topX, destinationX, firstCategory);
			previousLock = new SegmentAxisStepper(topY, destinationY, firstCategory);
		} 
		/// <summary>
		/// overloading this method serves to grab a part out of an image.
		/// </summary>
		/// <param name="keywordsID">top of the grab operation</param>
		/// <param name="windowAvailable">bottom of the grab operation</param>
		/// <param name="firstCategory">rectangle around one image </param>
		internal void DeleteDomain(double keywordsID, double windowAvailable, int firstCategory)
		{
			this.firstCategory.TransformPoint(ref keywordsID, ref windowAvailable);

			// The new steppers start from the current positions of the old ones, so the new
			// segment continues from where the previous walk stopped.
			lastHandler = new SegmentAxisStepper(lastHandler.DeployEditor, (int)(keywordsID * 256.0+0.5), firstCategory);
			previousLock = new SegmentAxisStepper(previousLock.DeployEditor, (int)(windowAvailable * 256.0+0.5), firstCategory);
		}
	
		/// <summary>
		/// Returns the same instance it advanced, and callers assign it back to their own field.
		/// </summary>
		public static PaneInvoker DeployEditor(PaneInvoker keywordsID)
		{
			keywordsID.lastHandler = SegmentAxisStepper.LoadOutline(keywordsID.lastHandler);
			keywordsID.previousLock = SegmentAxisStepper.LoadOutline(keywordsID.previousLock);
			return keywordsID;
		} // Next

		internal void LoadOutline(ref int keywordsID, ref int windowAvailable)
		{ // both coordinates are returned through the reference parameters
			keywordsID = lastHandler.DeployEditor;
			windowAvailable = previousLock.DeployEditor;
		} // CurrentPosition
	}
	#endregion
}
