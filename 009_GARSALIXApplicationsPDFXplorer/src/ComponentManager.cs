/*
 * Holds an image as jagged rows of either bytes (four per pixel) or ints (one packed value per
 * pixel), and picks behaviour at each call by testing whether nextValues is byte. Construction
 * fixes the element count per pixel before any storage is allocated. The other methods then work
 * on the array exposed by the base class's AllocateDockingPane: filling with one colour,
 * compositing partly transparent pixels over white, copying a sub-rectangle, deriving an
 * AssistantResolver image, and passing rows through streams. The row writers record each row's
 * start position and byte count in caller-supplied arrays, which need one slot per row.
 */
using System;
using System.ComponentModel;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Only byte and int are handled: every type other than byte takes the int path, and for any
	/// other struct type the casts to int[][] yield null.
	/// </summary>
	public class ComponentManager<nextValues> : SolutionDictionary<nextValues> where nextValues : struct
	{
		////
		// Summary:
		//     Constructor. Create an empty image with specific width and height.
		//
		public ComponentManager(int width, int height) : this(AspectSettings.DisposeTreeNode(75006), AspectSettings.DisposeTreeNode(75010), width, height)
		{
		}

		////
		// Summary:
		//     Constructor. Create an empty image with default dimensions.
		//
		public ComponentManager()
			: this(AspectSettings.DisposeTreeNode(75014), AspectSettings.DisposeTreeNode(75018), AspectSettings.DisposeTreeNode(75022), AspectSettings.DisposeTreeNode(75026))
		{
		}

		/// <summary>
		/// Passes a null array so that the full constructor allocates fresh zeroed storage of width
		/// by height pixels.
		/// </summary>
		internal ComponentManager(int x, int y, int width, int height)
			: this(null, x, y, width, height)
		{
		}

		/// <summary>
		/// line must be assigned before AllocateProject runs, because the base allocation sizes
		/// each row as width * line elements. When an array is supplied, nothing is allocated and
		/// the caller's rows are used as they are.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal ComponentManager(nextValues[][] byteArray, int x, int y, int width, int height) : base(byteArray, x, y, width, height)
		{
			if (typeof(nextValues) == typeof(byte))
			{
				lastHandler = (ReferenceEditor)AspectSettings.DisposeTreeNode(75030);
				line = 4;
			}
			else
			{
				lastHandler = (ReferenceEditor)AspectSettings.DisposeTreeNode(75038);
				line = 1;
			}
			if (byteArray == null)
			{
				AllocateProject(x, y, width, height);
			}
			rootAddress = AspectSettings.DisposeTreeNode(75046) != 0;
			variableLength = AspectSettings.DisposeTreeNode(75050);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override void AllocateProject(int x, int y, int width, int height)
		{
			base.AllocateProject(x, y, width, height);
		}

		////
		// Summary:
		//     Fill the image with the specific color.
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void ConnectConnection(byte red, byte green, byte blue, byte alpha)
		{
			// Every pixel in every row is overwritten; in the byte layout each pixel is stored as
			// red, green, blue, alpha in that order.
			if (typeof(nextValues) == typeof(byte))
			{
				byte[][] array = base.AllocateDockingPane as byte[][];
				foreach (byte[] array2 in array)
				{
					byte[] array3 = array2;
					for (int j = 0; j < array3.Length; j += 4)
					{
						array3[j] = red;
						array3[j + 1] = green;
						array3[j + 2] = blue;
						array3[j + 3] = alpha;
					}
				}
			}
			else
			{
				// Puts alpha in the top byte, then red, green and blue. For example, red 255,
				// green 128, blue 0 and alpha 255 give 0xFFFF8000, which is negative as an int
				// because the top bit is set.
				int num = (alpha << 24) + (red << 16) + (green << 8) + blue;
				int[][] array4 = base.AllocateDockingPane as int[][];
				foreach (int[] array5 in array4)
				{
					int[] array6 = array5;
					for (int j = 0; j < array6.Length; j++)
					{
						array6[j] = num;
					}
				}
			}
		}

		/// <summary>
		/// Flattens transparency against white in place. Each channel of a partly transparent pixel
		/// becomes (alpha * c + (255 - alpha) * 255) &gt;&gt; 8, and opaque pixels keep their
		/// colour.
		/// </summary>
		internal override void BuildStub()
		{
			if (typeof(nextValues) == typeof(byte))
			{
				// Without ListConfig the byte layout is left unchanged.
				if (ListConfig)
				{
					byte[][] array = base.AllocateDockingPane as byte[][];
					byte[][] array3 = base.AllocateDockingPane as byte[][];
					byte b4 = 0;
					byte b5 = 0;
					byte b6 = 0;
					byte b7 = 0;
					for (int i = 0; i < array.Length; i++)
					{
						byte[] array4 = array3[i];
						byte[] array5 = array[i];
						for (int j = 0; j < array4.Length; j += 4)
						{
							b7 = array5[j + 3];
							if (b7 < 255)
							{
								// In the byte layout a fully transparent pixel becomes all zeros,
								// including its alpha byte.
								if (b7 == 0)
								{
									array4[j] = (array4[j + 1] = (array4[j + 2] = (array4[j + 3] = 0)));
									continue;
								}
								b4 = array5[j];
								b5 = array5[j + 1];
								b6 = array5[j + 2];
								// Example: with alpha 128, channel 0 gives (0 + 127 * 255) >> 8 =
								// 32385 >> 8 = 126, and channel 255 gives (32640 + 32385) >> 8 =
								// 254.
								int num = (255 - b7) * 255;
								b4 = (byte)((b7 * b4 + num >> 8) & 0xFF);
								b5 = (byte)((b7 * b5 + num >> 8) & 0xFF);
								b6 = (byte)((b7 * b6 + num >> 8) & 0xFF);
								array4[j] = b4;
								array4[j + 1] = b5;
								array4[j + 2] = b6;
								array4[j + 3] = byte.MaxValue;
							}
						}
					}
				}
			}
			else
			{
				byte b8 = 0;
				byte b9 = 0;
				byte b10 = 0;
				byte b11 = 0;
				int[][] array6 = base.AllocateDockingPane as int[][];
				if (ListConfig)
				{
					foreach (int[] array7 in array6)
					{
						for (int k = 0; k < array7.Length; k++)
						{
							b11 = (byte)((array7[k] >> 24) & 0xFF);
							b8 = (byte)((array7[k] >> 16) & 0xFF);
							b9 = (byte)((array7[k] >> 8) & 0xFF);
							b10 = (byte)(array7[k] & 0xFF);
							if (b11 < 255)
							{
								if (b11 == 0)
								{
									// In the int layout the channels are zeroed here, but the
									// repack below forces alpha to 255, so the pixel ends up
									// opaque black, unlike in the byte layout.
									b11 = (b10 = (b9 = (b8 = 0)));
								}
								else
								{
									int num = (255 - b11) * 255;
									b8 = (byte)((b11 * b8 + num >> 8) & 0xFF);
									b9 = (byte)((b11 * b9 + num >> 8) & 0xFF);
									b10 = (byte)((b11 * b10 + num >> 8) & 0xFF);
								}
							}
							// -16777216 is 0xFF000000, so every pixel written back is fully opaque
							// whatever its alpha was.
							array7[k] = (b8 << 16) + (b9 << 8) + b10 + -16777216;
						}
					}
					return;
				}
				foreach (int[] array8 in array6)
				{
					for (int l = 0; l < array8.Length; l++)
					{
						b11 = (byte)((array8[l] >> 24) & 0xFF);
						b8 = (byte)((array8[l] >> 16) & 0xFF);
						b9 = (byte)((array8[l] >> 8) & 0xFF);
						b10 = (byte)(array8[l] & 0xFF);
						// Without ListConfig, the alpha byte is kept in the top byte.
						array8[l] = (b11 << 24) + (b8 << 16) + (b9 << 8) + b10;
					}
				}
			}
		}

		/// <summary>
		/// When there are fewer stored rows than height, the result is a flag taken from
		/// AspectSettings. Otherwise the result depends on whether the first row holds fewer than
		/// width * line elements, matched against another AspectSettings flag. Storage must already
		/// be allocated.
		/// </summary>
		internal override bool ResolveStub(int width, int height)
		{
			nextValues[][] byteArray = AllocateDockingPane;
			if (byteArray.Length < height)
			{
				return AspectSettings.DisposeTreeNode(74630) != 0;
			}
			return (byteArray[0].Length < width * line) == (AspectSettings.DisposeTreeNode(74626) != 0);
		}

		/// <summary>
		/// Always returns a new image of the requested size at (x, y); pixels are copied only when
		/// doCopy is set, and otherwise the new storage stays zeroed. Source rows and columns are
		/// offset by urlCache.keywordsToken and urlCache.nextValues: with urlCache.nextValues 10
		/// and x 12, copying starts at pixel 2, which is byte offset 8 in the byte layout. The
		/// rectangle must lie within the stored rows or Array.Copy throws.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override TreeNodeAttribute TogglePciture(int x, int y, int width, int height, bool doCopy)
		{
			ComponentManager<nextValues> displayItems = new ComponentManager<nextValues>(x, y, width, height);
			if (doCopy)
			{
				if (typeof(nextValues) == typeof(byte))
				{
					byte[][] array = base.AllocateDockingPane as byte[][];
					byte[][] array2 = displayItems.AllocateDockingPane as byte[][];
					for (int i = 0; i < height; i++)
					{
						Array.Copy(array[y - base.urlCache.keywordsToken + i], (x - base.urlCache.nextValues) * 4, array2[i], 0, width * 4);
					}
				}
				else
				{
					int[][] array3 = base.AllocateDockingPane as int[][];
					int[][] array4 = displayItems.AllocateDockingPane as int[][];
					for (int j = 0; j < height; j++)
					{
						Array.Copy(array3[y - base.urlCache.keywordsToken + j], x - base.urlCache.nextValues, array4[j], 0, width);
					}
				}
			}
			return displayItems;
		}

		/// <summary>
		/// Builds an AssistantResolver from the dimensions held in urlCache and fills it row by
		/// row. For each pixel, one output slot receives a weighted sum of the first three source
		/// bytes, using factors from AspectSettings.AllocateQueue, and a second slot receives the
		/// fourth byte unchanged. Output slot positions come from AspectSettings. The source is
		/// read as byte[][], so the byte layout is required.
		/// </summary>
		internal AssistantResolver DisposePage()
		{
			AssistantResolver grayImage = new AssistantResolver(base.urlCache.nextValues, base.urlCache.keywordsToken, base.urlCache.DetachView, base.urlCache.AllocateQueue);
			byte[][] array = base.AllocateDockingPane as byte[][];
			byte[][] array2 = grayImage.AllocateDockingPane;
			for (var y = 0 ; y < outputPosition ; y++) 
			{
				for (var x = 0 ; x < parentPath;x++)
				{
					array2[y][AspectSettings.DisposeTreeNode(74674) * x] = (byte)(AspectSettings.AllocateQueue(74678) * array[y][4 * x] + AspectSettings.AllocateQueue(74690) * array[y][4 * x + 1] + AspectSettings.AllocateQueue(74706) * array[y][4 * x + 2]);
					array2[y][AspectSettings.DisposeTreeNode(74722) * x + AspectSettings.DisposeTreeNode(74726)] = array[y][4 * x + 3];
				}
			}
			return grayImage;
		}

		/// <summary>
		/// Writes each stored row to outstr and records two values per row. startRows gets the
		/// stream position before the row, and endRows gets the row's byte count (parentPath * 4),
		/// not an end position. Both arrays need outputPosition slots.
		/// </summary>
		internal override void OrderAssembly(Stream outstr, int[] startRows, int[] endRows)
		{
			if (typeof(nextValues) == typeof(byte))
			{
				byte[][] array = base.AllocateDockingPane as byte[][];
				for (int i = 0; i < outputPosition; i++)
				{
					startRows[i] = (int)outstr.Position;
					outstr.Write(array[i], 0, parentPath * 4);
					endRows[i] = parentPath * 4;
				}
			}
			else
			{
				byte b2 = 0;
				// Int rows are block-copied into one reused buffer in the ints' in-memory byte
				// order. Each four-byte group is then reordered using offsets from AspectSettings
				// before writing, so the stored ints are not modified.
				byte[] array2 = new byte[parentPath * 4];
				int[][] array3 = base.AllocateDockingPane as int[][];
				for (int k = 0; k < outputPosition; k++)
				{
					Buffer.BlockCopy(array3[k], 0, array2, 0, parentPath * 4);
					for (int j = 0; j < array2.Length; j += 4)
					{
						b2 = array2[j + AspectSettings.DisposeTreeNode(74790)];
						array2[j + AspectSettings.DisposeTreeNode(74794)] = array2[j];
						array2[j] = b2;
						b2 = array2[j + AspectSettings.DisposeTreeNode(74798)];
						array2[j + AspectSettings.DisposeTreeNode(74802)] = array2[j + AspectSettings.DisposeTreeNode(74806)];
						array2[j + AspectSettings.DisposeTreeNode(74810)] = b2;
					}
					startRows[k] = (int)outstr.Position;
					outstr.Write(array2, 0, parentPath * 4);
					endRows[k] = parentPath * 4;
				}
			}
		}

		/// <summary>
		/// Handles urlCache.AllocateQueue rows of urlCache.DetachView * 4 bytes each, pairing a
		/// MemoryStream over each row with inputStream. removeMarkers picks the helper. With
		/// EmulatorTree.LoadMenu, the returned length becomes endrow, and inputStream is moved to
		/// the row start plus that length. Otherwise a new OptionsService on a new AddinStack runs
		/// OrderOutline, and endrow is the distance the stream actually moved.
		/// </summary>
		internal override void OpenPage(Stream inputStream, VectorProvider removeMarkers, int[] startrow, int[] endrow)
		{
			int num = base.urlCache.DetachView * 4;
			int num2 = base.urlCache.AllocateQueue;
			if (typeof(nextValues) == typeof(byte))
			{
				byte[][] array = base.AllocateDockingPane as byte[][];
				if ((int)removeMarkers == AspectSettings.DisposeTreeNode(74838))
				{
					for (int i = 0; i < num2; i++)
					{
						startrow[i] = (int)inputStream.Position;
						// This MemoryStream wraps the stored row itself, limited to num bytes, so
						// no copy of the row is made.
						MemoryStream memoryStream = new MemoryStream(array[i], 0, num);
						long num3 = EmulatorTree.LoadMenu(memoryStream, inputStream);
						inputStream.Position = startrow[i] + num3;
						endrow[i] = (int)num3;
					}
					return;
				}
				for (int j = 0; j < num2; j++)
				{
					startrow[j] = (int)inputStream.Position;
					MemoryStream memoryStream2 = new MemoryStream(array[j], 0, num);
					OptionsService optionsService = new OptionsService(new AddinStack());
					optionsService.OrderOutline(memoryStream2, inputStream);
					endrow[j] = (int)(inputStream.Position - startrow[j]);
				}
				return;
			}
			byte b = 0;
			// Int rows go through a reused byte buffer: each row is block-copied in and its
			// four-byte groups are reordered, as in OrderAssembly, before the buffer is wrapped in
			// a MemoryStream.
			byte[] array2 = new byte[num];
			int[][] array3 = base.AllocateDockingPane as int[][];
			if ((int)removeMarkers == AspectSettings.DisposeTreeNode(74866))
			{
				for (int k = 0; k < num2; k++)
				{
					startrow[k] = (int)inputStream.Position;
					Buffer.BlockCopy(array3[k], 0, array2, 0, num);
					for (int l = 0; l < array2.Length; l += 4)
					{
						b = array2[l + AspectSettings.DisposeTreeNode(74886)];
						array2[l + AspectSettings.DisposeTreeNode(74890)] = array2[l];
						array2[l] = b;
						b = array2[l + AspectSettings.DisposeTreeNode(74894)];
						array2[l + AspectSettings.DisposeTreeNode(74898)] = array2[l + AspectSettings.DisposeTreeNode(74902)];
						array2[l + AspectSettings.DisposeTreeNode(74906)] = b;
					}
					MemoryStream memoryStream3 = new MemoryStream(array2);
					long num4 = EmulatorTree.LoadMenu(memoryStream3, inputStream);
					inputStream.Position = startrow[k] + num4;
					endrow[k] = (int)num4;
				}
				return;
			}
			for (int m = 0; m < num2; m++)
			{
				startrow[m] = (int)inputStream.Position;
				Buffer.BlockCopy(array3[m], 0, array2, 0, num);
				for (int n = 0; n < array2.Length; n += 4)
				{
					b = array2[n + AspectSettings.DisposeTreeNode(74934)];
					array2[n + AspectSettings.DisposeTreeNode(74938)] = array2[n];
					array2[n] = b;
					b = array2[n + AspectSettings.DisposeTreeNode(74942)];
					array2[n + AspectSettings.DisposeTreeNode(74946)] = array2[n + AspectSettings.DisposeTreeNode(74950)];
					array2[n + AspectSettings.DisposeTreeNode(74954)] = b;
				}
				MemoryStream s = new MemoryStream(array2);
				OptionsService optionsService2 = new OptionsService(new AddinStack());
				optionsService2.OrderOutline(s, inputStream);
				endrow[m] = (int)(inputStream.Position - startrow[m]);
			}
		}

		/// <summary>
		/// Copies one stored row of urlCache.DetachView * 4 bytes into target at targetPos; target
		/// must have that many bytes available from targetPos. For the int layout the copied bytes
		/// are then reordered in target, four at a time, with offsets from AspectSettings, and
		/// storage is left unchanged.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void IncreaseComponent(int row, byte[] target, int targetPos, int components)
		{
			int num = base.urlCache.DetachView * 4;
			if (typeof(nextValues) == typeof(byte))
			{
				byte[][] array = base.AllocateDockingPane as byte[][];
				Buffer.BlockCopy(array[row], 0, target, targetPos, num);
				return;
			}
			byte b = 0;
			int[][] array2 = base.AllocateDockingPane as int[][];
			Buffer.BlockCopy(array2[row], 0, target, targetPos, num);
			for (int i = targetPos; i < num + targetPos; i += 4)
			{
				b = target[i + AspectSettings.DisposeTreeNode(74978)];
				target[i + AspectSettings.DisposeTreeNode(74982)] = target[i];
				target[i] = b;
				b = target[i + AspectSettings.DisposeTreeNode(74986)];
				target[i + AspectSettings.DisposeTreeNode(74990)] = target[i + AspectSettings.DisposeTreeNode(74994)];
				target[i + AspectSettings.DisposeTreeNode(74998)] = b;
			}
		}
	}
}
