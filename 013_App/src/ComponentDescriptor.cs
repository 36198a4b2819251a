/*
 * Copies eight fields of one decoded ImageComponent into ints and a bool, exposed through
 * properties of which only Precision is writable, and keeps the component so CreatePixels can
 * build a J2kPixels over it.
 */
using BitMiracle.Jpeg2k;

internal class ComponentDescriptor
{
	private readonly ImageComponent component;

	private readonly int x0;

	private readonly int y0;

	private readonly int x1;

	private readonly int y1;

	private int precision;

	private readonly bool isSigned;

	private readonly int offsetX;

	private readonly int offsetY;

	public int X0 => x0;

	public int Y0 => y0;

	public int X1 => x1;

	public int Y1 => y1;

	public int Precision
	{
		get
		{
			return precision;
		}
		set
		{
			// Setting Precision changes only this copy; the kept component still holds its own
			// uint_6.
			precision = value;
		}
	}

	public bool IsSigned => isSigned;

	public int OffsetX => offsetX;

	public int OffsetY => offsetY;

	public ComponentDescriptor(ImageComponent source)
	{
		x0 = (int)source.uint_4;
		y0 = (int)source.uint_5;
		x1 = (int)source.uint_2;
		y1 = (int)source.uint_3;
		Precision = (int)source.uint_6;
		// Any nonzero uint_8 counts as signed.
		isSigned = source.uint_8 != 0;
		offsetX = (int)source.uint_0;
		offsetY = (int)source.uint_1;
		component = source;
	}

	public BitMiracle.Jpeg2k.J2kPixels CreatePixels()
	{
		return new BitMiracle.Jpeg2k.J2kPixels(component);
	}
}
