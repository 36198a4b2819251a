/*
 * Turns stored glyph outline records into path objects. Each record is located through an offset
 * table and read from a byte buffer in a resource looked up from the settings. SearchFile is the
 * entry point: it checks the record, builds a base transform, adjusts it for a requested width,
 * then sends the record either to RebuildToolbar for a direct list of contours or to ToggleDialog
 * for a list of component records. ToggleDialog calls back into both methods for each component
 * and passes along the transform it has built up. RebuildToolbar decodes the points and hands them
 * to ToggleAssistant, which draws them into the shared PathBuilder. Each finished path is added to
 * the GroupManager.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Holds one scratch buffer for every read and one set of component indexes that are still
	/// being expanded, so a single instance should not parse two glyphs at the same time.
	/// </summary>
	internal class ToolbarService
	{
		/// <summary>
		/// Scratch buffer handed to every multi-byte read, sized once from a looked-up count.
		/// </summary>
		private byte[] keywordsID;

		private ActivitySettings windowAvailable;

		/// <summary>
		/// Component indexes that ToggleDialog is currently expanding. This stops a record that
		/// refers back to itself, directly or through a cycle, from recursing without end.
		/// </summary>
		private HashSet<int> activeComponents = new HashSet<int>();

		internal ToolbarService(ActivitySettings settings)
		{
			windowAvailable = settings;
			keywordsID = new byte[QueueHelper.SearchFile(1090007)];
		}

		/// <summary>
		/// Returns a GroupManager that is empty when the checks fail or any exception is thrown,
		/// and otherwise holds every path built for the glyph, each already passed through the base
		/// transform.
		/// </summary>
		internal GroupManager SearchFile(int glyphIndex, bool ignoreWidth, double width, PathBuilder outline)
		{
			GroupManager result = new GroupManager();
			try
			{
				// Looks up both the offset table (BuildProcess) and the raw outline bytes
				// (LoadQueue) by fixed keys on every call.
				ViewFactory viewFactory = windowAvailable.PublishResource.ReplaceFunction(QueueHelper.SearchFile(1089231));
				Menu menu = viewFactory as Menu;
				uint[] buildProcess = menu.BuildProcess;
				StoreCollection storeCollection = windowAvailable.PublishResource.ReplaceFunction(QueueHelper.SearchFile(1089235)) as StoreCollection;
				byte[] lazyLoad = storeCollection.LoadQueue;
				MemoryStream memoryStream = new MemoryStream(lazyLoad);
				// glyphIndex must be at or above a lower bound, and the table must be long enough
				// that both glyphIndex and the entry after it can be read; those two entries give
				// the start and end of the record.
				if ((byte)((glyphIndex >= QueueHelper.SearchFile(1089239) && buildProcess != null) ? ((glyphIndex < buildProcess.Length - QueueHelper.SearchFile(1089243)) ? 1 : 0) : QueueHelper.SearchFile(1089247)) != 0)
				{
					uint start = buildProcess[glyphIndex];
					uint end = buildProcess[glyphIndex + QueueHelper.SearchFile(1089251)];
					// The record must be longer than a threshold, and its start must lie inside
					// the byte stream. Otherwise nothing is parsed.
					if ((byte)((end - start > (uint)QueueHelper.SearchFile(1089255)) ? (((long)start < memoryStream.Length) ? 1 : 0) : QueueHelper.SearchFile(1089259)) != 0)
					{
						memoryStream.Seek(buildProcess[glyphIndex], (SeekOrigin)QueueHelper.SearchFile(1089263));
						short contourCount = EditorEventArgs.DeployEditor(memoryStream, keywordsID);
						// Base transform whose two scale terms are divided by ReduceDrive, which
						// turns stored units into output units.
						AffineTransform storeScope = new AffineTransform((double)QueueHelper.ToggleAssistant(1089267) / (double)windowAvailable.ReduceDrive, QueueHelper.ToggleAssistant(1089275), QueueHelper.ToggleAssistant(1089283), (double)QueueHelper.ToggleAssistant(1089291) / (double)windowAvailable.ReduceDrive, QueueHelper.ToggleAssistant(1089299), QueueHelper.ToggleAssistant(1089307));
						// Width fitting happens only when ignoreWidth is false and width is above
						// a threshold.
						if ((byte)((!ignoreWidth) ? ((width > (double)QueueHelper.ToggleAssistant(1089315)) ? 1 : 0) : QueueHelper.SearchFile(1089323)) != 0)
						{
							BookmarkTable bookmarkTable = windowAvailable.PublishResource.AllocateNode;
							if ((byte)((bookmarkTable != null) ? ((glyphIndex < bookmarkTable.ClearAspect.Length) ? 1 : 0) : QueueHelper.SearchFile(1089327)) != 0)
							{
								// Stored width for this glyph, taken from ClearAspect when that
								// array is long enough.
								int tableWidth = bookmarkTable.ClearAspect[glyphIndex];
								if (tableWidth > QueueHelper.SearchFile(1089331))
								{
									// A narrower glyph is centred by shifting it half the spare
									// width. For example, width 1000, tableWidth 600 and
									// ReduceDrive 1000 give E = 400 / 2 / 1000 = 0.2. A glyph that
									// is not narrower is squeezed instead: width 500 and
									// tableWidth 600 multiply A by 0.833.
									if ((double)tableWidth < width)
									{
										storeScope.E = (width - (double)tableWidth) / 2.0 / (double)windowAvailable.ReduceDrive;
									}
									else
									{
										storeScope.A = storeScope.A * width / (double)tableWidth;
									}
								}
							}
						}
						// A positive contour count means the record lists its points directly; any
						// other count means it is built from component records.
						if (contourCount > QueueHelper.SearchFile(1089335))
						{
							memoryStream.Seek(QueueHelper.SearchFile(1089339), (SeekOrigin)QueueHelper.SearchFile(1089343));
							outline.SortEmulator();
							RebuildToolbar(memoryStream, buildProcess, glyphIndex, result, null, outline);
						}
						else
						{
							ToggleDialog(memoryStream, buildProcess, result, null, outline);
						}
						for (int i = QueueHelper.SearchFile(1089347); i < result.ExtractControl.Count; i += QueueHelper.SearchFile(1089351))
						{
							result.ExtractControl[i].GenerateView(storeScope);
						}
					}
				}
			}
			catch
			{
			}
			return result;
		}

		/// <summary>
		/// Decodes one record that lists its points directly and adds at most one path to group. It
		/// returns quietly whenever a bound check fails.
		/// </summary>
		private void RebuildToolbar(Stream stream, uint[] offsets, int glyphIndex, GroupManager group, AffineTransform scope, PathBuilder outline)
		{
			// Returns when glyphIndex is below the lower bound or past the end of offsets.
			if ((byte)((glyphIndex < QueueHelper.SearchFile(1089355)) ? QueueHelper.SearchFile(1089363) : ((((glyphIndex < offsets.Length) ? 1 : 0) == QueueHelper.SearchFile(1089359)) ? 1 : 0)) != 0)
			{
				return;
			}
			uint start = offsets[glyphIndex];
			uint end = offsets[glyphIndex + QueueHelper.SearchFile(1089367)];
			if (((end - start > (uint)QueueHelper.SearchFile(1089371)) ? 1 : 0) == QueueHelper.SearchFile(1089375))
			{
				return;
			}
			stream.Seek(offsets[glyphIndex], (SeekOrigin)QueueHelper.SearchFile(1089379));
			short contourCount = EditorEventArgs.DeployEditor(stream, keywordsID);
			// Rejects records whose contour count is not positive or is above a cap.
			if ((byte)((contourCount <= QueueHelper.SearchFile(1089383)) ? QueueHelper.SearchFile(1089391) : ((contourCount > QueueHelper.SearchFile(1089387)) ? 1 : 0)) != 0)
			{
				return;
			}
			short xMin = EditorEventArgs.DeployEditor(stream, keywordsID);
			short yMin = EditorEventArgs.DeployEditor(stream, keywordsID);
			short xMax = EditorEventArgs.DeployEditor(stream, keywordsID);
			short yMax = EditorEventArgs.DeployEditor(stream, keywordsID);
			PartitionCollection[] corners = new PartitionCollection[QueueHelper.SearchFile(1089395)];
			corners[QueueHelper.SearchFile(1089399)] = new PartitionCollection();
			corners[QueueHelper.SearchFile(1089403)] = new PartitionCollection();
			corners[QueueHelper.SearchFile(1089407)] = new PartitionCollection();
			corners[QueueHelper.SearchFile(1089411)] = new PartitionCollection();
			// End index of each contour; the last one gives the total number of points.
			ushort[] endPoints = new ushort[contourCount];
			for (int i = QueueHelper.SearchFile(1089419); i < contourCount; i += QueueHelper.SearchFile(1089423))
			{
				endPoints[i] = EditorEventArgs.DeleteDomain(stream, keywordsID);
			}
			// The next unsigned value is passed straight to Seek as its offset, which steps the
			// stream past a block of that size.
			stream.Seek(EditorEventArgs.DeleteDomain(stream, keywordsID), (SeekOrigin)QueueHelper.SearchFile(1089427));
			int pointCount = endPoints[endPoints.Length - QueueHelper.SearchFile(1089431)] + QueueHelper.SearchFile(1089435);
			// Each point needs at least one flag byte, so fewer bytes left than points means the
			// record is cut short.
			if (stream.Length - stream.Position < pointCount)
			{
				return;
			}
			PartitionCollection[] points = new PartitionCollection[pointCount + QueueHelper.SearchFile(1089439)];
			byte[] flags = new byte[pointCount + QueueHelper.SearchFile(1089443)];
			int index = QueueHelper.SearchFile(1089447);
			while (index < pointCount)
			{
				byte flag = (byte)EditorEventArgs.ExtractControl(stream);
				flags[index] = flag;
				points[index] = new PartitionCollection();
				// When the flag has this bit, the next byte is a repeat count and the same flag
				// fills the following slots. The index < pointCount check keeps a large count from
				// writing past the arrays.
				if ((flags[index] & QueueHelper.SearchFile(1089451)) == QueueHelper.SearchFile(1089455))
				{
					for (byte repeat = (byte)EditorEventArgs.ExtractControl(stream); repeat > QueueHelper.SearchFile(1089467); repeat = (byte)(repeat - QueueHelper.SearchFile(1089463)))
					{
						index += QueueHelper.SearchFile(1089459);
						if (index < pointCount)
						{
							flags[index] = flag;
							points[index] = new PartitionCollection();
						}
					}
				}
				index += QueueHelper.SearchFile(1089471);
			}
			int delta = QueueHelper.SearchFile(1089475);
			int coordinate = QueueHelper.SearchFile(1089479);
			// X pass. Each delta is a byte whose sign comes from a flag bit, or a signed short, or
			// zero, which repeats the previous value. Deltas are summed into absolute values:
			// deltas 10, -3 and 0 from a start s give s+10, s+7 and s+7.
			for (index = QueueHelper.SearchFile(1089483); index < pointCount; index += QueueHelper.SearchFile(1089519))
			{
				delta = QueueHelper.SearchFile(1089487);
				if ((uint)(flags[index] & QueueHelper.SearchFile(1089491)) > (uint)QueueHelper.SearchFile(1089495))
				{
					delta = EditorEventArgs.ExtractControl(stream);
					if ((flags[index] & QueueHelper.SearchFile(1089499)) == QueueHelper.SearchFile(1089503))
					{
						delta = -delta;
					}
				}
				else if ((flags[index] & QueueHelper.SearchFile(1089507)) == QueueHelper.SearchFile(1089511))
				{
					delta = EditorEventArgs.DeployEditor(stream, keywordsID);
				}
				coordinate += delta;
				points[index].SearchFile = coordinate;
				// Clears the flag bits this pass has used, before the Y pass reads the same flags.
				flags[index] = (byte)(flags[index] & QueueHelper.SearchFile(1089515));
			}
			delta = QueueHelper.SearchFile(1089523);
			coordinate = QueueHelper.SearchFile(1089527);
			// Y pass, built the same way as the X pass but with its own flag bits, and stored in
			// RebuildToolbar.
			for (index = QueueHelper.SearchFile(1089531); index < pointCount; index += QueueHelper.SearchFile(1089567))
			{
				delta = QueueHelper.SearchFile(1089535);
				if ((uint)(flags[index] & QueueHelper.SearchFile(1089539)) > (uint)QueueHelper.SearchFile(1089543))
				{
					delta = EditorEventArgs.ExtractControl(stream);
					if ((flags[index] & QueueHelper.SearchFile(1089547)) == QueueHelper.SearchFile(1089551))
					{
						delta = -delta;
					}
				}
				else if ((flags[index] & QueueHelper.SearchFile(1089555)) == QueueHelper.SearchFile(1089559))
				{
					delta = EditorEventArgs.DeployEditor(stream, keywordsID);
				}
				coordinate += delta;
				points[index].RebuildToolbar = coordinate;
				flags[index] = (byte)(flags[index] & QueueHelper.SearchFile(1089563));
			}
			// Adds the extra points after the outline points. endPoints is left as it is, so
			// ToggleAssistant never draws them.
			Array.Copy(corners, QueueHelper.SearchFile(1089571), points, pointCount, QueueHelper.SearchFile(1089575));
			pointCount += QueueHelper.SearchFile(1089579);
			// Depending on the first extra point's X, every point, extra ones included, is shifted
			// left by that X.
			if (((corners[QueueHelper.SearchFile(1089583)].SearchFile == QueueHelper.ToggleAssistant(1089587)) ? 1 : 0) == QueueHelper.SearchFile(1089595))
			{
				double offsetX = corners[QueueHelper.SearchFile(1089599)].SearchFile;
				for (index = QueueHelper.SearchFile(1089603); index < pointCount; index += QueueHelper.SearchFile(1089607))
				{
					points[index].SearchFile = points[index].SearchFile - offsetX;
				}
			}
			// scope is set only when this call comes from a component, and it carries the combined
			// component transform.
			if (scope != null)
			{
				scope.TransformPoints(points);
			}
			try
			{
				// The path is added only when ToggleAssistant reports success. An exception thrown
				// while drawing drops this glyph's path and is not passed on.
				if (ToggleAssistant(endPoints, points, flags, outline))
				{
					group.ExtractControl.Add(outline.ExitDevice());
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Expands a record made of component records. It must read every component entry before
		/// recursing, because each recursive call moves the shared stream with Seek.
		/// </summary>
		private void ToggleDialog(Stream stream, uint[] offsets, GroupManager group, AffineTransform scope, PathBuilder outline)
		{
			RegistryStack registryStack = null;
			ushort flags = (ushort)QueueHelper.SearchFile(1089611);
			List<RegistryStack> components = new List<RegistryStack>();
			short xMin = EditorEventArgs.DeployEditor(stream, keywordsID);
			short yMin = EditorEventArgs.DeployEditor(stream, keywordsID);
			short xMax = EditorEventArgs.DeployEditor(stream, keywordsID);
			short yMax = EditorEventArgs.DeployEditor(stream, keywordsID);
			// Reads component entries until the flags from the latest entry no longer have the
			// continue bit. Each entry holds flags, a glyph index, two arguments whose size
			// depends on a flag bit, and then one scale, two scales, or four matrix terms.
			do
			{
				registryStack = new RegistryStack();
				components.Add(registryStack);
				flags = EditorEventArgs.DeleteDomain(stream, keywordsID);
				registryStack.keywordsID = flags;
				registryStack.windowAvailable = EditorEventArgs.DeleteDomain(stream, keywordsID);
				// Starts the two scale fields at looked-up defaults, so entries without scale data
				// keep them.
				registryStack.previousLock = QueueHelper.ToggleAssistant(1089615);
				registryStack.uriSet = QueueHelper.ToggleAssistant(1089623);
				if ((flags & QueueHelper.SearchFile(1089631)) == QueueHelper.SearchFile(1089635))
				{
					registryStack.firstCategory = EditorEventArgs.DeployEditor(stream, keywordsID);
					registryStack.lastHandler = EditorEventArgs.DeployEditor(stream, keywordsID);
				}
				else
				{
					registryStack.firstCategory = (sbyte)EditorEventArgs.ExtractControl(stream);
					registryStack.lastHandler = (sbyte)EditorEventArgs.ExtractControl(stream);
				}
				if ((flags & QueueHelper.SearchFile(1089639)) == QueueHelper.SearchFile(1089643))
				{
					registryStack.previousLock = EditorEventArgs.SearchFile(stream, keywordsID);
					registryStack.uriSet = registryStack.previousLock;
				}
				else if ((flags & QueueHelper.SearchFile(1089647)) == QueueHelper.SearchFile(1089651))
				{
					registryStack.previousLock = EditorEventArgs.SearchFile(stream, keywordsID);
					registryStack.uriSet = EditorEventArgs.SearchFile(stream, keywordsID);
				}
				else if ((byte)(((flags & QueueHelper.SearchFile(1089655)) != QueueHelper.SearchFile(1089659)) ? ((flags == QueueHelper.SearchFile(1089663)) ? 1 : 0) : QueueHelper.SearchFile(1089667)) != 0)
				{
					registryStack.previousLock = EditorEventArgs.SearchFile(stream, keywordsID);
					registryStack.urlCollection = EditorEventArgs.SearchFile(stream, keywordsID);
					registryStack.urlLength = EditorEventArgs.SearchFile(stream, keywordsID);
					registryStack.uriSet = EditorEventArgs.SearchFile(stream, keywordsID);
				}
			}
			while ((uint)(flags & QueueHelper.SearchFile(1089671)) > (uint)QueueHelper.SearchFile(1089675));
			for (int i = QueueHelper.SearchFile(1089727); i < components.Count; i += QueueHelper.SearchFile(1089811))
			{
				// Each component starts from fixed default terms, and its own flags then override
				// the offsets, the scales, or the full matrix.
				double scaleX = QueueHelper.ToggleAssistant(1089679);
				double shearX = QueueHelper.ToggleAssistant(1089687);
				double shearY = QueueHelper.ToggleAssistant(1089695);
				double scaleY = QueueHelper.ToggleAssistant(1089703);
				double offsetX = QueueHelper.ToggleAssistant(1089711);
				double offsetY = QueueHelper.ToggleAssistant(1089719);
				registryStack = components[i];
				int componentIndex = registryStack.windowAvailable;
				if ((registryStack.keywordsID & QueueHelper.SearchFile(1089731)) == QueueHelper.SearchFile(1089735))
				{
					offsetX = registryStack.firstCategory;
					offsetY = registryStack.lastHandler;
				}
				if ((byte)(((registryStack.keywordsID & QueueHelper.SearchFile(1089739)) != QueueHelper.SearchFile(1089743)) ? (((registryStack.keywordsID & QueueHelper.SearchFile(1089747)) == QueueHelper.SearchFile(1089751)) ? 1 : 0) : QueueHelper.SearchFile(1089755)) != 0)
				{
					scaleX = registryStack.previousLock;
					scaleY = registryStack.uriSet;
				}
				if ((byte)(((registryStack.keywordsID & QueueHelper.SearchFile(1089759)) != QueueHelper.SearchFile(1089763)) ? ((registryStack.keywordsID == QueueHelper.SearchFile(1089767)) ? 1 : 0) : QueueHelper.SearchFile(1089771)) != 0)
				{
					offsetX = registryStack.firstCategory;
					offsetY = registryStack.lastHandler;
					scaleX = registryStack.previousLock;
					shearX = registryStack.urlCollection;
					shearY = registryStack.urlLength;
					scaleY = registryStack.uriSet;
				}
				AffineTransform storeScope = new AffineTransform(scaleX, shearX, shearY, scaleY, offsetX, offsetY);
				// Chains the parent transform after this component's own transform, so nested
				// components build up every level above them.
				if (scope != null)
				{
					storeScope.Multiply(scope);
				}
				if ((byte)((componentIndex >= QueueHelper.SearchFile(1089775)) ? ((componentIndex < offsets.Length) ? 1 : 0) : QueueHelper.SearchFile(1089779)) != 0)
				{
					uint start = offsets[componentIndex];
					uint end = offsets[componentIndex + QueueHelper.SearchFile(1089783)];
					// The component's record must be longer than a minimum and start inside the
					// stream before it is read.
					if ((byte)((end > (uint)((int)start + QueueHelper.SearchFile(1089787))) ? (((long)start < stream.Length) ? 1 : 0) : QueueHelper.SearchFile(1089791)) != 0)
					{
						stream.Seek(offsets[componentIndex], (SeekOrigin)QueueHelper.SearchFile(1089795));
						short contourCount = EditorEventArgs.DeployEditor(stream, keywordsID);
						if (contourCount > QueueHelper.SearchFile(1089799))
						{
							// RebuildToolbar seeks to the record start itself, so this seek only
							// sets up the stream before that call.
							stream.Seek(QueueHelper.SearchFile(1089803), (SeekOrigin)QueueHelper.SearchFile(1089807));
							outline.SortEmulator();
							RebuildToolbar(stream, offsets, componentIndex, group, storeScope, outline);
						}
						else if (activeComponents.Add(componentIndex))
						{
							try
							{
								ToggleDialog(stream, offsets, group, storeScope, outline);
							}
							finally
							{
								activeComponents.Remove(componentIndex);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Draws every contour into outline in point order, joining them with straight lines and
		/// with curves that have one or two control points. A flag value it cannot handle leaves
		/// the method at once, without calling OpenOutline or BatchBuildToolbar.
		/// </summary>
		private bool ToggleAssistant(ushort[] endPoints, PartitionCollection[] points, byte[] flags, PathBuilder outline)
		{
			double startX, startY, lastX, lastY, controlX, controlY;
			int pointIndex = QueueHelper.SearchFile(1089815);
			for (int contour = QueueHelper.SearchFile(1089819); contour < endPoints.Length; contour += QueueHelper.SearchFile(1089999))
			{
				bool closePath = QueueHelper.SearchFile(1089823) != 0;
				int lastPoint = endPoints[contour];
				startX = points[pointIndex].SearchFile;
				startY = points[pointIndex].RebuildToolbar;
				lastX = points[lastPoint].SearchFile;
				lastY = points[lastPoint].RebuildToolbar;
				controlX = startX;
				controlY = startY;
				byte pointFlag = (byte)(flags[pointIndex] & QueueHelper.SearchFile(1089827));
				// This flag value on a contour's first point ends the whole outline at once.
				if (pointFlag == QueueHelper.SearchFile(1089831))
				{
					return QueueHelper.SearchFile(1089835) != 0;
				}
				// When the first point is a control point, the start moves to the last point if
				// that one lies on the outline (and the last point is then skipped), or else to
				// the midpoint of the first and last points. pointIndex steps back so the walk
				// revisits the first point.
				if (pointFlag == QueueHelper.SearchFile(1089839))
				{
					if ((flags[lastPoint] & QueueHelper.SearchFile(1089843)) == QueueHelper.SearchFile(1089847))
					{
						startX = lastX;
						startY = lastY;
						lastPoint -= QueueHelper.SearchFile(1089851);
					}
					else
					{
						startX = (startX + lastX) / QueueHelper.ToggleAssistant(1089855);
						startY = (startY + lastY) / QueueHelper.ToggleAssistant(1089863);
						lastX = startX;
						lastY = startY;
					}
					pointIndex -= QueueHelper.SearchFile(1089871);
				}
				outline.SaveComponent(startX, startY);
				while (pointIndex < lastPoint)
				{
					pointIndex += QueueHelper.SearchFile(1089875);
					pointFlag = (byte)(flags[pointIndex] & QueueHelper.SearchFile(1089879));
					// A point on the outline becomes a straight line segment.
					if (pointFlag == QueueHelper.SearchFile(1089883))
					{
						outline.AllocateNode(points[pointIndex].SearchFile, points[pointIndex].RebuildToolbar);
					}
					else
					{
						if (pointFlag == QueueHelper.SearchFile(1089887))
						{
							bool finished = QueueHelper.SearchFile(1089891) != 0;
							controlX = points[pointIndex].SearchFile;
							controlY = points[pointIndex].RebuildToolbar;
							// Consecutive control points of this kind imply an on-curve midpoint
							// between each pair. With controls at x=0 and x=10, a curve ends at
							// x=5 and x=10 becomes the next control.
							while (pointIndex < lastPoint)
							{
								pointIndex += QueueHelper.SearchFile(1089895);
								pointFlag = (byte)(flags[pointIndex] & QueueHelper.SearchFile(1089899));
								double nextX = points[pointIndex].SearchFile;
								double nextY = points[pointIndex].RebuildToolbar;
								if (pointFlag == QueueHelper.SearchFile(1089903))
								{
									outline.CheckDialog(controlX, controlY, nextX, nextY);
									finished = QueueHelper.SearchFile(1089907) != 0;
									break;
								}
								if (pointFlag > (uint)QueueHelper.SearchFile(1089911))
								{
									return QueueHelper.SearchFile(1089915) != 0;
								}
								double midX = (controlX + nextX) / QueueHelper.ToggleAssistant(1089919);
								double midY = (controlY + nextY) / QueueHelper.ToggleAssistant(1089927);
								outline.CheckDialog(controlX, controlY, midX, midY);
								controlX = nextX;
								controlY = nextY;
							}
							// finished means the chain ended on a point on the outline. Otherwise
							// the contour ran out, so the last curve closes back to the start.
							if (finished)
							{
								continue;
							}
							outline.CheckDialog(controlX, controlY, startX, startY);
							closePath = QueueHelper.SearchFile(1089935) != 0;
							break;
						}
						// A curve with two control points needs a second control point right after
						// this one. Without it, drawing stops.
						if ((byte)((pointIndex + QueueHelper.SearchFile(1089939) > lastPoint) ? QueueHelper.SearchFile(1089959) : (((((flags[pointIndex + QueueHelper.SearchFile(1089943)] & QueueHelper.SearchFile(1089947)) == QueueHelper.SearchFile(1089951)) ? 1 : 0) == QueueHelper.SearchFile(1089955)) ? 1 : 0)) != 0)
						{
							return QueueHelper.SearchFile(1089963) != 0;
						}
						pointIndex += QueueHelper.SearchFile(1089967);
						double firstX = points[pointIndex - QueueHelper.SearchFile(1089971)].SearchFile;
						double firstY = points[pointIndex - QueueHelper.SearchFile(1089975)].RebuildToolbar;
						double secondX = points[pointIndex - QueueHelper.SearchFile(1089979)].SearchFile;
						double secondY = points[pointIndex - QueueHelper.SearchFile(1089983)].RebuildToolbar;
						// If the end point is still inside the contour, the curve ends there;
						// otherwise it ends at the contour start and the contour is closed.
						if (((pointIndex > lastPoint) ? 1 : 0) == QueueHelper.SearchFile(1089987))
						{
							double endX = points[pointIndex].SearchFile;
							double endY = points[pointIndex].RebuildToolbar;
							outline.SearchLine(firstX, firstY, secondX, secondY, endX, endY);
						}
						else
						{
							outline.SearchLine(firstX, firstY, secondX, secondY, startX, startY);
							closePath = QueueHelper.SearchFile(1089991) != 0;
							break;
						}
					}
				}
				// closePath is set only when a curve already ended at the start. The final line
				// back to the start is drawn only in that case.
				if (closePath)
				{
					outline.AllocateNode(startX, startY);
				}
				// Moves to the first point of the next contour, whatever point the walk stopped
				// on.
				pointIndex = endPoints[contour] + QueueHelper.SearchFile(1089995);
			}
			// Completes the path only after every contour has been walked.
			outline.OpenOutline();
			outline.BatchBuildToolbar();
			return QueueHelper.SearchFile(1090003) != 0;
		}
	}
}
