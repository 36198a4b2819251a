/*
 * Base for images stored as jagged rows of T0, held in an object field and exposed typed through
 * AllocateDockingPane. Constructors record width, height and the urlCache rectangle from (x, y) to
 * (x + width, y + height), but only store a caller's array. AllocateProject creates rows of width
 * * line elements, so a subclass must set line first. Other members branch on whether T0 is byte
 * (four bytes per pixel, alpha last) or int (one packed value per pixel, alpha in the top byte).
 */
using System;
using System.ComponentModel;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	public abstract class SolutionDictionary<T0> : TreeNodeAttribute where T0 : struct
	{
		/// <summary>
		/// Number of elements per pixel; while it is still zero, allocated rows have length zero.
		/// </summary>
		protected int line;
		/// <summary>
		/// Pixel rows as byte[][] or int[][]; null until they are allocated or supplied.
		/// </summary>
		protected object nextValues;

		////
		// Summary:
		//     A jagged array containing all the pixels of the image.
		public T0[][] AllocateDockingPane
		{
			get
			{
				return nextValues as T0[][];
			}
		}

		public SolutionDictionary(int width, int height)
			: this(AspectSettings.DisposeTreeNode(75542), AspectSettings.DisposeTreeNode(75546), width, height)
		{
		}

		public SolutionDictionary()
			: this(AspectSettings.DisposeTreeNode(75550), AspectSettings.DisposeTreeNode(75554), AspectSettings.DisposeTreeNode(75558), AspectSettings.DisposeTreeNode(75562))
		{
		}
		internal SolutionDictionary(int x, int y, int width, int height)
			: this(null, x, y, width, height)
		{
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal SolutionDictionary(T0[][] byteArray, int x, int y, int width, int height)
		{
			parentPath = width;
			outputPosition = height;
			urlCache = new VectorToken(x, y, x + parentPath, y + outputPosition);
			this.nextValues = byteArray;
		}

		/// <summary>
		/// Creates one helper per column: AssistantTable for byte images and ActivityFactory
		/// otherwise. For a T0 other than byte or int, ActivityFactory receives null.
		/// </summary>
		internal override void UncheckDomain(int columns)
		{
			SolutionDictionary<byte> nextValues = this as SolutionDictionary<byte>;
			if (nextValues != null)
			{
				base.childLock = new AssistantTable[columns];
				for (int i = 0; i < columns; i++)
				{
					childLock[i] = new AssistantTable(nextValues);
				}
			}
			else
			{
				base.childLock = new ActivityFactory[columns];
				for (int i = 0; i < columns; i++)
				{
					childLock[i] = new ActivityFactory(this as SolutionDictionary<int>);
				}
			}
		}

		internal override void AllocateProject(int x, int y, int width, int height)
		{
			parentPath = width;
			outputPosition = height;
			urlCache = new VectorToken(x, y, x + parentPath, y + outputPosition);
			T0[][] addField = new T0[height][];
			for (int i = 0; i < height; i++)
			{
				addField[i] = new T0[width * line];
			}
			nextValues = addField;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void ListPartition(byte value)
		{
			if (typeof(T0) == typeof(byte))
			{
				byte[][] array = this.nextValues as byte[][];
				for (int i = 0; i < outputPosition; i++)
				{
					for (int j = 0; j < parentPath; j++)
					{
						// Scales alpha by value / 256 with a bias of 255. Alpha 255 with value 128
						// gives (255 + 32640) >> 8 = 128, value 255 keeps it at 255, and value 0
						// gives 0.
						array[i][4 * j + 3] = (byte)(255 + array[i][4 * j + 3] * value >> 8);
					}
				}
				return;
			}
			int[][] array2 = this.nextValues as int[][];
			byte b = 0;
			for (int k = 0; k < outputPosition; k++)
			{
				for (int l = 0; l < parentPath; l++)
				{
					b = (byte)(array2[k][l] >> 24);
					b = (byte)(255 + b * value >> 8);
					// Only the top byte is replaced; the low 24 bits keep the colour.
					array2[k][l] = (b << 24) + (array2[k][l] & 0xFFFFFF);
				}
			}
		}

		internal override SolutionAttribute FindForm(int columns, int rightToLeft, int width, int height)
		{
			return new ProjectLayout(columns, rightToLeft, width, height);
		}

		internal override TreeNodeAttribute UncheckQueue(int columns, int rightToLeft, int width, int height)
		{
			return new PluginCollection<int>(columns, rightToLeft, width, height);
		}

		internal override int DisposeActivity()
		{
			return 32;
		}

		/// <summary>
		/// Writes all rows in order, without recording row positions. Byte rows are written at
		/// their full array length. Int rows pass through one reused buffer of parentPath * 4
		/// bytes, in the ints' in-memory byte order.
		/// </summary>
		internal override void ExitPlugin(Stream outstr)
		{
			if (typeof(T0) == typeof(byte))
			{
				byte[][] array = nextValues as byte[][];
				for (int i = 0; i < outputPosition; i++)
				{
					outstr.Write(array[i], 0, array[i].Length);
				}
				return;
			}
			int[][] widthCell = nextValues as int[][];
			byte[] array2 = new byte[parentPath * 4];
			for (int j = 0; j < outputPosition; j++)
			{
				Buffer.BlockCopy(widthCell[j], 0, array2, 0, array2.Length);
				outstr.Write(array2, 0, array2.Length);
			}
		}
	}
}
