/*
 * Provides the support types for text layout and geometry. TextFragment holds a run of text with
 * its font, matrix, bounds and one box per glyph. It can split itself with SubFragment or fold its
 * matrix into the glyph positions with ApplyTransform; both rebuild Bounds from the glyph boxes
 * and reset Transform to a rotation placed at the new bounds origin. TextLine groups fragments
 * with a start and end index. OperandStack is a growable double array that works as a stack, and
 * also supports removal from the front and a PostScript-style roll. RectangleD, MatrixD and PointD
 * are double-precision geometry helpers with System.Drawing conversions, and ResourceNames lists
 * embedded resource names.
 */
namespace TextLayout
{
	using System;
	using System.Collections.Generic;
	using Common;
	using Transforms;
	using pdfrender4net_symbol041;

	/// <summary>
	/// No property validates its input. SubFragment and ApplyTransform read text, glyphs, bounds
	/// and Transform, so all four must be assigned before either is called.
	/// </summary>
	internal class TextFragment
	{
		private string fontName;

		private double fontSize;

		/// <summary>
		/// Only ApplyTransform writes this, apart from the setter, and it sets it to scale.Y times
		/// fontSize.
		/// </summary>
		private double height;

		private MatrixD transform;

		private pdfrender4net_symbol08 bounds;

		/// <summary>
		/// Expected to line up with text: SubFragment uses the same start index into both.
		/// </summary>
		private pdfrender4net_symbol08[] glyphs;

		private string text;

		internal TextFragment()
		{
		}

		internal string FontName
		{
			get
			{
				return this.fontName;
			}
			set
			{
				this.fontName = value;
			}
		}

		internal double FontSize
		{
			get
			{
				return this.fontSize;
			}
			set
			{
				this.fontSize = value;
			}
		}

		internal double Height
		{
			get
			{
				return this.height;
			}
			set
			{
				this.height = value;
			}
		}

		internal MatrixD Transform
		{
			get
			{
				return this.transform;
			}
			set
			{
				this.transform = value;
			}
		}

		internal pdfrender4net_symbol08 Bounds
		{
			get
			{
				return this.bounds;
			}
			set
			{
				this.bounds = value;
			}
		}

		internal pdfrender4net_symbol08[] Glyphs
		{
			get
			{
				return this.glyphs;
			}
			set
			{
				this.glyphs = value;
			}
		}

		internal string Text
		{
			get
			{
				return this.text;
			}
			set
			{
				this.text = value;
			}
		}

		/// <summary>
		/// Both U+0096 and the en dash U+2013 become an ASCII hyphen, so a caller can compare
		/// dashes without caring which one the source used.
		/// </summary>
		internal string NormalizedText
		{
			get
			{
				string text = this.text.Replace('\x0096', '-');
				text = text.Replace('–', '-');
				return text;
			}
		}

		public override string ToString()
		{
			return this.text;
		}

		/// <summary>
		/// Takes everything from start to the end of the text. For "Hello", SubFragment(3) gives
		/// "lo" and SubFragment(5) gives null.
		/// </summary>
		internal TextFragment SubFragment(Int32 start)
		{
			return this.SubFragment(start, (this.text.Length - start));
		}

		/// <summary>
		/// Builds a new fragment for a slice of this one. The text and font are copied, the
		/// matching glyph entries are moved into a new array, and Bounds and Transform are rebuilt
		/// from those glyphs. The rotation angle is kept, but the origin moves to the first glyph
		/// of the slice.
		/// </summary>
		internal TextFragment SubFragment(Int32 start, Int32 length)
		{
			// An overlong length is cut to what the text holds. For example, "Hello" with start 3
			// and length 10 gives length 2.
			if (start + length > this.text.Length)
			{
				length = this.text.Length - start;
			}
			// An empty or negative slice yields null rather than an empty fragment, so callers
			// must check the result.
			if (length <= 0)
			{
				return null;
			}
			TextFragment fragment = new TextFragment();
			fragment.Text = this.text.Substring(start, length);
			fragment.FontName = this.fontName;
			fragment.FontSize = this.FontSize;
			Double angle = GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol052.pdfrender4net_symbol00(this.Transform);
			GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol052.ciq(this.Transform);
			// The length is clamped a second time against the glyph count, so a glyph array
			// shorter than the text does not overrun.
			if (start + length >= this.glyphs.Length)
			{
				length = this.glyphs.Length - start;
			}
			fragment.Glyphs = new pdfrender4net_symbol08[length];
			Int32 i = start;
			while (i < start + length)
			{
				fragment.Glyphs[i - start] = this.glyphs[i];
				i++;
			}
			// The new bounds take their pdfrender4net_symbol00, 01 and 03 values from the first
			// glyph of the slice. Its 02 value is set below from the computed width.
			fragment.Bounds = new pdfrender4net_symbol08(0.0, 0.0, 0.0, 0.0);
			fragment.Bounds.pdfrender4net_symbol00(fragment.Glyphs[0].pdfrender4net_symbol00());
			fragment.Bounds.pdfrender4net_symbol01(fragment.Glyphs[0].pdfrender4net_symbol01());
			fragment.Bounds.pdfrender4net_symbol03(fragment.Glyphs[0].pdfrender4net_symbol03());
			Double width = 0.0;
			// Near 90° or 270° (π/2 or 3π/2, within 0.001 rad), cos(angle) is close to zero, so
			// the span is measured from the pdfrender4net_symbol01 difference instead of dividing
			// by the cosine.
			if (System.Math.Abs(angle - 1.5707963267948966) < 0.001 || System.Math.Abs(angle - 4.71238898038469) < 0.001)
			{
				width = fragment.Glyphs[length - 1].pdfrender4net_symbol04() + (System.Single)System.Math.Abs(fragment.Glyphs[length - 1].pdfrender4net_symbol01() - fragment.Glyphs[0].pdfrender4net_symbol01());
			}
			else
			{
				// The pdfrender4net_symbol00 difference between the first and last glyph is
				// divided by cos(angle). For example, a difference of 30 at 60° (cos 0.5) becomes
				// 60. The last glyph's pdfrender4net_symbol04 is then added. The cast to Single
				// drops precision.
				width = fragment.Glyphs[length - 1].pdfrender4net_symbol04() + (System.Single)System.Math.Abs((fragment.Glyphs[length - 1].pdfrender4net_symbol00() - fragment.Glyphs[0].pdfrender4net_symbol00()) / System.Math.Cos(angle));
			}
			// The pdfrender4net_symbol02 value becomes pdfrender4net_symbol00 plus the span
			// computed above.
			fragment.Bounds.pdfrender4net_symbol02(fragment.Bounds.pdfrender4net_symbol00() + width);
			// The rotation angle is kept, and the translation moves to the new bounds'
			// pdfrender4net_symbol00 and pdfrender4net_symbol01 values.
			fragment.Transform = new MatrixD(System.Math.Cos(angle), System.Math.Sin(angle), -System.Math.Sin(angle), System.Math.Cos(angle), fragment.Bounds.pdfrender4net_symbol00(), fragment.Bounds.pdfrender4net_symbol01());
			return fragment;
		}

		/// <summary>
		/// Folds the angle and scale read from Transform into every glyph box and into Height. It
		/// then rebuilds Bounds and resets Transform in the same way as SubFragment, so calling it
		/// twice applies the scale twice. It needs at least one glyph, because Glyphs[0] is read
		/// afterwards.
		/// </summary>
		internal void ApplyTransform()
		{
			Double angle = GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol052.pdfrender4net_symbol00(this.Transform);
			PointD scale = GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol052.ciq(this.Transform);
			this.height = scale.Y * this.fontSize;
			List<pdfrender4net_symbol08> list = new List<pdfrender4net_symbol08>();
			Double width = 0.0;
			Int32 i = 0;
			while (i < this.glyphs.Length)
			{
				// The sizes are captured before the setters run, so every later formula uses the
				// sizes from before the transform.
				pdfrender4net_symbol08 glyph = new pdfrender4net_symbol08(this.glyphs[i].cci());
				Double glyphWidth = glyph.pdfrender4net_symbol04();
				Double glyphHeight = glyph.pdfrender4net_symbol05();
				Double glyphX = glyph.pdfrender4net_symbol00();
				// The glyph's offset from the bounds start is rotated and scaled. For example,
				// with bounds at 100, the glyph at 110, angle 0 and scale.X 2, it moves to 120.
				glyph.pdfrender4net_symbol00(this.bounds.pdfrender4net_symbol00() + (glyphX - this.bounds.pdfrender4net_symbol00()) * System.Math.Cos(angle) * scale.X);
				// At angle 0, sin is 0, so every glyph takes the bounds' pdfrender4net_symbol01
				// value.
				glyph.pdfrender4net_symbol01(this.bounds.pdfrender4net_symbol01() + (glyphX - this.bounds.pdfrender4net_symbol00()) * System.Math.Sin(angle) * scale.Y);
				// Both far-edge values are the new position plus the captured size times the
				// matching scale factor.
				glyph.pdfrender4net_symbol02(glyph.pdfrender4net_symbol00() + glyphWidth * scale.X);
				glyph.pdfrender4net_symbol03(glyph.pdfrender4net_symbol01() + glyphHeight * scale.Y);
				list.Add(glyph);
				// Only the last glyph sets the fragment width: its scaled offset from the start
				// plus its own transformed pdfrender4net_symbol04.
				if (i == this.glyphs.Length - 1)
				{
					width = (glyphX - this.bounds.pdfrender4net_symbol00()) * scale.X + glyph.pdfrender4net_symbol04();
				}
				i++;
			}
			// The original glyph array is replaced, not updated in place.
			this.Glyphs = list.ToArray();
			pdfrender4net_symbol08 newBounds = new pdfrender4net_symbol08(0.0, 0.0, 0.0, 0.0);
			newBounds.pdfrender4net_symbol00(this.Glyphs[0].pdfrender4net_symbol00());
			newBounds.pdfrender4net_symbol01(this.Glyphs[0].pdfrender4net_symbol01());
			newBounds.pdfrender4net_symbol03(this.Glyphs[0].pdfrender4net_symbol03());
			newBounds.pdfrender4net_symbol02(newBounds.pdfrender4net_symbol00() + width);
			this.Bounds = newBounds;
			// The new matrix keeps only the rotation, because the scale now lives in the glyph
			// boxes. Its translation is the new bounds origin.
			this.Transform = new MatrixD(System.Math.Cos(angle), System.Math.Sin(angle), -System.Math.Sin(angle), System.Math.Cos(angle), newBounds.pdfrender4net_symbol00(), newBounds.pdfrender4net_symbol01());
		}
	}
}

namespace ContentStreams
{
	using System;
	using System.Collections.Generic;
	using TextLayout;

	/// <summary>
	/// Groups fragments together with a start and end index. The indexes are plain values and are
	/// not checked against Fragments.
	/// </summary>
	internal class TextLine
	{
		private Int32 startIndex;

		private Int32 endIndex;

		/// <summary>
		/// Created in the constructor and exposed only through a getter, so it is never null and
		/// callers add to it directly.
		/// </summary>
		private List<TextFragment> fragments;

		internal TextLine()
		{
			this.fragments = new List<TextFragment>();
		}

		public Int32 StartIndex
		{
			get
			{
				return this.startIndex;
			}
			set
			{
				this.startIndex = value;
			}
		}

		public Int32 EndIndex
		{
			get
			{
				return this.endIndex;
			}
			set
			{
				this.endIndex = value;
			}
		}

		public List<TextFragment> Fragments
		{
			get
			{
				return this.fragments;
			}
		}
	}

	/// <summary>
	/// A double stack over an array. Slots from bottom to top hold the live values, so PopFirst can
	/// remove from the front without shifting anything.
	/// </summary>
	internal class OperandStack
	{
		/// <summary>
		/// Only Peek reads this flag. Pop and PopFirst ignore it.
		/// </summary>
		private Boolean ignoreUnderflow;

		private Double[] items;

		/// <summary>
		/// Index of the newest value, or -1 when the stack is empty.
		/// </summary>
		private Int32 top;

		private Int32 bottom;

		public OperandStack() : this(128)
		{
		}

		public OperandStack(Int32 capacity) : this(capacity, false)
		{
		}

		public OperandStack(Int32 capacity, Boolean ignoreUnderflow)
		{
			this.items = new System.Double[capacity];
			this.top = -1;
			this.bottom = 0;
			this.ignoreUnderflow = ignoreUnderflow;
		}

		public Int32 Count
		{
			get
			{
				// For example, with top 4 and bottom 2 there are 3 live values. In the empty state
				// (top -1, bottom 0) the count is 0.
				return this.top - this.bottom + 1;
			}
		}

		public void Push(Double value)
		{
			// Grows by 128 slots when the next index would fall outside the array. Space freed at
			// the front by PopFirst is not reclaimed here.
			if (this.top + 1 >= this.items.Length)
			{
				Double[] array = new System.Double[this.items.Length + 128];
				System.Array.Copy(this.items, 0, array, 0, this.items.Length);
				this.items = array;
			}
			this.top++;
			this.items[this.top] = value;
		}

		/// <summary>
		/// Returns the newest value. When the stack is empty, it returns 0.0 if ignoreUnderflow is
		/// set and throws otherwise.
		/// </summary>
		public Double Peek()
		{
			Double result;
			if (this.Count == 0)
			{
				if (this.ignoreUnderflow)
				{
					result = 0.0;
					return result;
				}
				throw new System.InvalidOperationException("Invalid pop operation. Stack is empty.");
			}
			result = this.items[this.top];
			return result;
		}

		/// <summary>
		/// On an empty stack this returns 0.0 whatever ignoreUnderflow is set to.
		/// </summary>
		public Double Pop()
		{
			if (this.Count == 0)
			{
				return 0.0;
			}
			Double result = this.items[this.top];
			this.top--;
			// Once the last value is removed, the indexes reset, so the array is reused from slot
			// 0.
			if (this.Count == 0)
			{
				this.Clear();
			}
			return result;
		}

		/// <summary>
		/// Removes the oldest value and always throws on an empty stack.
		/// </summary>
		public Double PopFirst()
		{
			Double result = 0.0;
			if (this.Count == 0)
			{
				throw new System.InvalidOperationException("Invalid pop operation. Stack is empty.");
			}
			result = this.items[this.bottom];
			this.bottom++;
			if (this.Count == 0)
			{
				this.Clear();
			}
			return result;
		}

		public void Clear()
		{
			this.top = -1;
			this.bottom = 0;
		}

		/// <summary>
		/// The index counts from the oldest live value: 0 is the bottom. The only range check is
		/// the array's own bounds.
		/// </summary>
		public Double this[Int32 index]
		{
			get
			{
				return this.items[index + this.bottom];
			}
		}

		/// <summary>
		/// Rotates the top count values by shift positions, as in PostScript roll. With a, b, c on
		/// top, a shift of 1 gives c, a, b and a shift of -1 gives b, c, a.
		/// </summary>
		public void Roll(Int32 count, Int32 shift)
		{
			// A zero count, a zero shift or a whole number of turns leaves the order unchanged.
			if (count == 0 || shift == 0 || shift % count == 0)
			{
				return;
			}
			// C# % keeps the sign, so negative shifts stay negative and take the second branch.
			shift %= count;
			Double[] array = new System.Double[count];
			Int32 i;
			if (shift > 0)
			{
				Int32 position = shift;
				i = 0;
				while (i < count)
				{
					array[position] = this.items[this.top - count + 1 + i];
					position++;
					if (position >= array.Length)
					{
						position = 0;
					}
					i++;
				}
			}
			else
			{
				// Trace of count 3, shift -1: position starts at 1, c goes to slot 1, b to slot 0,
				// then a wraps around to slot 2.
				Int32 position = array.Length + shift - 1;
				i = count - 1;
				while (i >= 0)
				{
					array[position] = this.items[this.top - (count - 1 - i)];
					position--;
					if (position < 0)
					{
						position = array.Length - 1;
					}
					i--;
				}
			}
			// The rotated block is written back over the same top count slots.
			System.Array.Copy(array, 0, this.items, this.top - array.Length + 1, array.Length);
		}
	}
}

namespace Common
{
	/// <summary>
	/// Names of embedded resources. The stamp names are compile-time constants.
	/// </summary>
	internal class ResourceNames
	{
		public const string ApprovedStampResource = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationApprovedAppearance.dat";

		public const string AsIsStampResource = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationAsIsAppearance.dat";

		public const string ConfidentialStampResource = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationConfidentialAppearance.dat";

		public const string DepartmentalStampResource = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationDepartmentalAppearance.dat";

		public const string DraftStampResource = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationDraftAppearance.dat";

		public const string ExperimentalStampResource = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationExperimentalAppearance.dat";

		public const string ExpiredStampResource = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationExpiredAppearance.dat";

		public const string FinalStampResource = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationFinalAppearance.dat";

		public const string ForCommentStampResource = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationForCommentAppearance.dat";

		public const string ForPublicReleaseStampResource = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationForPublicReleaseAppearance.dat";

		public const string NotApprovedStampResource = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationNotApprovedAppearance.dat";

		public const string NotForPublicReleaseStampResource = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationNotForPublicReleaseAppearance.dat";

		public const string SoldStampResource = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationSoldAppearance.dat";

		public const string TopSecretStampResource = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationTopSecretAppearance.dat";

		public ResourceNames()
		{
		}

		/// <summary>
		/// These three are static fields that are not readonly, so any code can reassign them at
		/// run time.
		/// </summary>
		public static string GlyphListResource = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Fonts.GlyphList.dat";

		public static string ZFontResource = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Fonts.Z.dat";

		public static string SFontResource = "GARSALIX.Components.PDFRender4NET.GARSALIX.PDFRender4NET.Fonts.S.dat";
	}
}

namespace Geometry
{
	using System.Drawing;
	using System;
	using System.Globalization;

	/// <summary>
	/// A rectangle stored as a left/top corner plus a size, in doubles.
	/// </summary>
	internal class RectangleD
	{
		private Double left;

		private Double top;

		private Double width;

		private Double height;

		public RectangleD()
		{
		}

		/// <summary>
		/// Unlike the Width and Height setters, the constructors accept negative sizes.
		/// </summary>
		public RectangleD(Double left, Double top, Double width, Double height)
		{
			this.left = left;
			this.top = top;
			this.width = width;
			this.height = height;
		}

		public RectangleD(RectangleF rectangle)
		{
			this.left = (Double) rectangle.Left;
			this.top = (Double) rectangle.Top;
			this.width = (Double) rectangle.Width;
			this.height = (Double) rectangle.Height;
		}

		public RectangleD(System.Drawing.Rectangle rectangle)
		{
			this.left = (Double) rectangle.Left;
			this.top = (Double) rectangle.Top;
			this.width = (Double) rectangle.Width;
			this.height = (Double) rectangle.Height;
		}

		public Double Left
		{
			get
			{
				return this.left;
			}
			set
			{
				this.left = value;
			}
		}

		public Double Top
		{
			get
			{
				return this.top;
			}
			set
			{
				this.top = value;
			}
		}

		public Double Width
		{
			get
			{
				return this.width;
			}
			set
			{
				if (value < 0.0)
				{
					throw new ArgumentOutOfRangeException("Width cannot be less than zero.");
				}
				this.width = value;
			}
		}

		public Double Height
		{
			get
			{
				return this.height;
			}
			set
			{
				if (value < 0.0)
				{
					throw new ArgumentOutOfRangeException("Height cannot be less than zero.");
				}
				this.height = value;
			}
		}

		/// <summary>
		/// Every edge counts as inside. For example, a rectangle at 0,0 with size 10,10 contains
		/// the point (10,10).
		/// </summary>
		public Boolean Contains(Double x, Double y)
		{
			Boolean result = false;
			result = (x >= this.left && x <= this.left + this.width && y >= this.top && y <= this.top + this.height);
			return result;
		}

		/// <summary>
		/// Rectangles that only touch along an edge still intersect. A null argument gives false.
		/// </summary>
		public Boolean IntersectsWith(RectangleD rectangle)
		{
			Boolean result = false;
			if (rectangle != null)
			{
				result = (rectangle.Left <= this.Left + this.Width && rectangle.Left + rectangle.Width >= this.Left && rectangle.Top <= this.Top + this.Height && rectangle.Top + rectangle.Height >= this.Top);
			}
			return result;
		}

		/// <summary>
		/// Uses the invariant culture and at most six decimals, so the output does not depend on
		/// the thread's locale.
		/// </summary>
		public override System.String ToString()
		{
			System.Globalization.CultureInfo invariantCulture = System.Globalization.CultureInfo.InvariantCulture;
			System.String format = "[L:{0:0.######} T:{1:0.######} W:{2:0.######} H:{3:0.######}]";
			Object[] args = new Object[]
			{
				this.left,
				this.top,
				this.width,
				this.height
			};
			return System.String.Format(invariantCulture, format, args);
		}

		/// <summary>
		/// Each value is cast to Single, so large or very precise coordinates lose precision.
		/// </summary>
		internal System.Drawing.RectangleF ToRectangleF()
		{
			return new RectangleF((Single)this.left, (Single)this.top, (Single)this.width, (Single)this.height);
		}
	}
}

namespace Transforms
{
	using System.Drawing.Drawing2D;
	using System;
	using System.Globalization;
	using Common;

	/// <summary>
	/// A 2D affine matrix. A point maps to x' = m11·x + m21·y + offsetX and y' = m12·x + m22·y +
	/// offsetY.
	/// </summary>
	internal class MatrixD
	{
		private Double m11;

		private Double m12;

		private Double m21;

		private Double m22;

		private Double offsetX;

		private Double offsetY;

		public MatrixD()
		{
			this.m11 = 1.0;
			this.m12 = 0.0;
			this.m21 = 0.0;
			this.m22 = 1.0;
			this.offsetX = 0.0;
			this.offsetY = 0.0;
		}

		public MatrixD(Double m11, Double m12, Double m21, Double m22, Double tx, Double ty)
		{
			this.m11 = m11;
			this.m12 = m12;
			this.m21 = m21;
			this.m22 = m22;
			this.offsetX = tx;
			this.offsetY = ty;
		}

		/// <summary>
		/// Elements are read in the order m11, m12, m21, m22, offsetX, offsetY, the same order as
		/// the GDI+ Matrix.Elements array.
		/// </summary>
		internal MatrixD(System.Double[] elements)
		{
			this.m11 = elements[0];
			this.m12 = elements[1];
			this.m21 = elements[2];
			this.m22 = elements[3];
			this.offsetX = elements[4];
			this.offsetY = elements[5];
		}

		internal MatrixD(MatrixD matrix)
		{
			this.m11 = matrix.M11;
			this.m12 = matrix.M12;
			this.m21 = matrix.M21;
			this.m22 = matrix.M22;
			this.offsetX = matrix.OffsetX;
			this.offsetY = matrix.OffsetY;
		}

		internal MatrixD(System.Drawing.Drawing2D.Matrix matrix)
		{
			this.m11 = (Double) matrix.Elements[0];
			this.m12 = (Double) matrix.Elements[1];
			this.m21 = (Double) matrix.Elements[2];
			this.m22 = (Double) matrix.Elements[3];
			this.offsetX = (Double) matrix.Elements[4];
			this.offsetY = (Double) matrix.Elements[5];
		}

		public Double M11
		{
			get
			{
				return this.m11;
			}
			set
			{
				this.m11 = value;
			}
		}

		public Double M12
		{
			get
			{
				return this.m12;
			}
			set
			{
				this.m12 = value;
			}
		}

		public Double M21
		{
			get
			{
				return this.m21;
			}
			set
			{
				this.m21 = value;
			}
		}

		public Double M22
		{
			get
			{
				return this.m22;
			}
			set
			{
				this.m22 = value;
			}
		}

		public Double OffsetX
		{
			get
			{
				return this.offsetX;
			}
			set
			{
				this.offsetX = value;
			}
		}

		public Double OffsetY
		{
			get
			{
				return this.offsetY;
			}
			set
			{
				this.offsetY = value;
			}
		}

		/// <summary>
		/// Replaces this matrix with its product with other, so the result maps a point p to
		/// this(other(p)). The new matrix applies other first, then the old transform.
		/// </summary>
		public void Multiply(MatrixD other)
		{
			Double newM11 = this.m11 * other.m11 + this.m21 * other.m12;
			Double newM12 = this.m12 * other.m11 + this.m22 * other.m12;
			Double newOffsetX = this.m11 * other.offsetX + this.m21 * other.offsetY + this.offsetX;
			Double newM21 = this.m11 * other.m21 + this.m21 * other.m22;
			Double newM22 = this.m12 * other.m21 + this.m22 * other.m22;
			Double newOffsetY = this.m12 * other.offsetX + this.m22 * other.offsetY + this.offsetY;
			this.m11 = newM11;
			this.m12 = newM12;
			this.m21 = newM21;
			this.m22 = newM22;
			this.offsetX = newOffsetX;
			this.offsetY = newOffsetY;
		}

		/// <summary>
		/// Because Multiply applies the argument first, the translation happens in the matrix's
		/// local space, before the existing transform.
		/// </summary>
		public void Translate(Double x, Double y)
		{
			MatrixD translation = new MatrixD(1.0, 0.0, 0.0, 1.0, x, y);
			this.Multiply(translation);
		}

		/// <summary>
		/// Takes degrees. A positive angle maps (1,0) to (cos, sin).
		/// </summary>
		public void Rotate(Double degrees)
		{
			Double cos = System.Math.Cos(3.141592653589793 * degrees / 180.0);
			Double sin = System.Math.Sin(3.141592653589793 * degrees / 180.0);
			MatrixD rotation = new MatrixD(cos, sin, -sin, cos, 0.0, 0.0);
			this.Multiply(rotation);
		}

		public void Scale(Double x, Double y)
		{
			MatrixD scaling = new MatrixD(x, 0.0, 0.0, y, 0.0, 0.0);
			this.Multiply(scaling);
		}

		internal System.Drawing.Drawing2D.Matrix ToMatrix()
		{
			return new Matrix((Single)this.m11, (Single)this.m12, (Single)this.m21, (Single)this.m22, (Single)this.offsetX, (Single)this.offsetY);
		}

		/// <summary>
		/// Each array element is replaced with a new transformed point.
		/// </summary>
		public void TransformPoints(PointD[] points)
		{
			for (Int32 i = 0; i < points.Length; i++)
			{
				points[i] = this.TransformPoint(points[i]);
			}
		}

		public void TransformVectors(PointD[] vectors)
		{
			for (Int32 i = 0; i < vectors.Length; i++)
			{
				vectors[i] = this.TransformVector(vectors[i]);
			}
		}

		public PointD TransformPoint(PointD point)
		{
			return this.TransformPoint(point.X, point.Y);
		}

		public PointD TransformVector(PointD vector)
		{
			return this.TransformVector(vector.X, vector.Y);
		}

		public PointD TransformPoint(Double x, Double y)
		{
			PointD point = new PointD();
			point.X = this.m11 * x + this.m21 * y + this.offsetX;
			point.Y = this.m12 * x + this.m22 * y + this.offsetY;
			return point;
		}

		/// <summary>
		/// Leaves out the offsets, so directions and sizes are mapped without translation.
		/// </summary>
		public PointD TransformVector(Double x, Double y)
		{
			PointD point = new PointD();
			point.X = this.m11 * x + this.m21 * y;
			point.Y = this.m12 * x + this.m22 * y;
			return point;
		}

		/// <summary>
		/// Returns the direction of the transformed x axis as an angle in radians, in the range [0,
		/// 2π). It compares the image of (10,0) with the offset and picks a quadrant. For example,
		/// the identity matrix gives 0, a 90° rotation gives π/2 (Atan of +∞) and a 180° rotation
		/// gives π.
		/// </summary>
		internal double GetRotationAngle()
		{
			var angle = 0.0;
			var point = this.TransformPoint(10.0, 0.0);
			if (point.X >= this.offsetX && point.Y > this.offsetY)
			{
				angle = Math.Atan((point.Y - this.offsetY) / (point.X - this.offsetX));
			}
			if (point.X < this.offsetX && point.Y >= this.offsetY)
			{
				if (point.Y > this.offsetY)
				{
					// The point lies in the second quadrant, or on the negative x axis relative to
					// the offset, which the else branch maps to π.
					angle = 1.5707963267948966 + Math.Atan((this.offsetX - point.X) / (point.Y - this.offsetY));
				}
				else
				{
					angle = 3.141592653589793;
				}
			}
			if (point.X < this.offsetX && point.Y < this.offsetY)
			{
				angle = 3.141592653589793 + Math.Atan((this.offsetY - point.Y) / (this.offsetX - point.X));
			}
			if (point.X >= this.offsetX && point.Y < this.offsetY)
			{
				// The point lies below the offset, so the angle is 3π/2 plus the turn back toward
				// the positive x axis.
				angle = 4.71238898038469 + Math.Atan((point.X - this.offsetX) / (this.offsetY - point.Y));
			}
			return angle;
		}

		/// <summary>
		/// Writes the six values separated by spaces, in constructor order, using the invariant
		/// culture.
		/// </summary>
		internal string ToElementString()
		{
			return string.Format(CultureInfo.InvariantCulture, "{0:0.######} {1:0.######} {2:0.######} {3:0.######} {4:0.######} {5:0.######}",
				this.m11, this.m12, this.m21, this.m22, this.offsetX, this.offsetY);
		}

		public override String ToString()
		{
			return "[" + this.ToElementString() + "]";
		}
	}
}

namespace Common
{
	using System.Drawing;
	using System;
	using System.Globalization;

	/// <summary>
	/// A mutable double-precision point. MatrixD's transform methods return new PointD objects
	/// rather than changing their input.
	/// </summary>
	internal class PointD
	{
		private Double x;

		private Double y;

		public PointD()
		{
			this.x = 0.0;
			this.y = 0.0;
		}

		public PointD(PointF point)
		{
			this.x = (Double) point.X;
			this.y = (Double) point.Y;
		}

		public PointD(System.Drawing.Point point)
		{
			this.x = (Double) point.X;
			this.y = (Double) point.Y;
		}

		public PointD(Double x, Double y)
		{
			this.x = x;
			this.y = y;
		}

		public Double X
		{
			get
			{
				return this.x;
			}
			set
			{
				this.x = value;
			}
		}

		public Double Y
		{
			get
			{
				return this.y;
			}
			set
			{
				this.y = value;
			}
		}

		public override System.String ToString()
		{
			System.Globalization.CultureInfo invariantCulture = System.Globalization.CultureInfo.InvariantCulture;
			System.String format = "[{0:0.######},{1:0.######}]";
			Object[] args = new Object[]
			{
				this.x,
				this.y
			};
			return System.String.Format(invariantCulture, format, args);
		}
	}
}
