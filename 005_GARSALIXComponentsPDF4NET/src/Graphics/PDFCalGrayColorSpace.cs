/*
 * Models a CalGray color space as a two-entry COS array: a name followed by a parameter dictionary
 * whose white point, black point and gamma are exposed as properties. Conversions to RGB and to a
 * gray level do not read those parameters; they go through a static table of packed 32-bit values,
 * indexed by the component scaled to 0..255. CleanProject turns a component array back into a
 * PDFCalGrayColor bound to this space. The ColorComponentCount of 1 matches the single value
 * PDFCalGrayColor writes.
 */
using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// This class represents CalGray color space
	/// </summary>
	public class PDFCalGrayColorSpace : PDFColorSpace
	{
		#region Construction
		/// <summary>
		/// Wraps an existing array without adding entries, so the properties below work only if
		/// element 1 of that array is a dictionary; otherwise the as-cast yields null and
		/// dereferencing it throws.
		/// </summary>
		internal PDFCalGrayColorSpace(PDFCosArray activeManager)
			: base(activeManager)
		{
			this.type = PDFColorSpaceType.CalGray;
		}

		/// <summary>
		/// Initializes new <see cref="PDFCalGrayColorSpace" /> instance.
		/// </summary>
		public PDFCalGrayColorSpace()
			: base(new PDFCosArray())
		{
			// The name and the dictionary must be added before the WhitePoint and Gamma setters
			// run, because both setters read element 1 of this array.
			InsertQueue.Add(PDFNames.CalGray);
			InsertQueue.Add(new PDFCosDictionary());

			// defaults
			WhitePoint = new double[] { 0.9505, 1.0000, 1.0890 };
			// The float literal widens to double and is stored in the dictionary as a PDFCosNumber
			// under the Gamma key.
			Gamma = 1.0f;
			this.type = PDFColorSpaceType.CalGray;
		}
		#endregion

		#region Fields
		/// <summary>
		/// Each entry packs three 8-bit channels at bit offsets 16, 8 and 0, which ConvertToRgb and
		/// UnregisterDisk read; index i is chosen for a component of about i/255.
		/// </summary>
		static uint[] activeManager = new uint[] { 4278190080, 4279045389, 4279637526, 4280032284, 4280427042, 4280690214, 4280953386, 4281216558, 4281479730, 4281677109, 4281874488, 4282071867, 4282203453, 4282400832, 4282532418, 4282729797, 4282861383, 4282992969, 4283124555, 4283256141, 4283387727, 4283519313, 4283650899, 4283782485, 4283848278, 4283979864, 4284111450, 4284243036, 4284308829, 4284440415, 4284506208, 4284637794, 4284703587, 4284835173, 4284900966, 4285032552, 4285098345, 4285164138, 4285295724, 4285361517, 4285427310, 4285558896, 4285624689, 4285690482, 4285756275, 4285887861, 4285953654, 4286019447, 4286085240, 4286151033, 4286216826, 4286348412, 4286414205, 4286479998, 4286545791, 4286611584, 4286677377, 4286743170, 4286808963, 4286874756, 4286940549, 4287006342, 4287072135, 4287137928, 4287203721, 4287269514, 4287335307, 4287401100, 4287466893, 4287532686, 4287598479, 4287664272, 4287730065, 4287795858, 4287861651, 4287927444, 4287927444, 4287993237, 4288059030, 4288124823, 4288190616, 4288256409, 4288322202, 4288387995, 4288387995, 4288453788, 4288519581, 4288585374, 4288651167, 4288651167, 4288716960, 4288782753, 4288848546, 4288914339, 4288914339, 4288980132, 4289045925, 4289111718, 4289177511, 4289177511, 4289243304, 4289309097, 4289374890, 4289374890, 4289440683, 4289506476, 4289572269, 4289572269, 4289638062, 4289703855, 4289703855, 4289769648, 4289835441, 4289901234, 4289901234, 4289967027, 4290032820, 4290032820, 4290098613, 4290164406, 4290164406, 4290230199, 4290295992, 4290361785, 4290361785, 4290427578, 4290493371, 4290493371, 4290559164, 4290624957, 4290624957, 4290690750, 4290690750, 4290756543, 4290822336, 4290822336, 4290888129, 4290953922, 4290953922, 4291019715, 4291085508, 4291085508, 4291151301, 4291151301, 4291217094, 4291282887, 4291282887, 4291348680, 4291348680, 4291414473, 4291480266, 4291480266, 4291546059, 4291546059, 4291611852, 4291677645, 4291677645, 4291743438, 4291743438, 4291809231, 4291875024, 4291875024, 4291940817, 4291940817, 4292006610, 4292006610, 4292072403, 4292138196, 4292138196, 4292203989, 4292203989, 4292269782, 4292269782, 4292335575, 4292335575, 4292401368, 4292401368, 4292467161, 4292532954, 4292532954, 4292598747, 4292598747, 4292664540, 4292664540, 4292730333, 4292730333, 4292796126, 4292796126, 4292861919, 4292861919, 4292927712, 4292927712, 4292993505, 4293059298, 4293059298, 4293125091, 4293125091, 4293190884, 4293190884, 4293256677, 4293256677, 4293322470, 4293322470, 4293388263, 4293388263, 4293454056, 4293454056, 4293519849, 4293519849, 4293585642, 4293585642, 4293651435, 4293651435, 4293717228, 4293717228, 4293783021, 4293783021, 4293848814, 4293848814, 4293848814, 4293914607, 4293914607, 4293980400, 4293980400, 4294046193, 4294046193, 4294111986, 4294111986, 4294177779, 4294177779, 4294243572, 4294243572, 4294309365, 4294309365, 4294375158, 4294375158, 4294375158, 4294440951, 4294440951, 4294506744, 4294506744, 4294572537, 4294572537, 4294638330, 4294638330, 4294704123, 4294704123, 4294704123, 4294769916, 4294769916, 4294835709, 4294835709, 4294901502, 4294901502, 4294967295, 4294967295 };
		#endregion

		#region Properties

		#region Properties (Internal)
		/// <summary>
		/// Typed view of the base object as a PDFCosArray; the public constructor puts the CalGray
		/// name at element 0 and the parameter dictionary at element 1.
		/// </summary>
		internal PDFCosArray InsertQueue
		{
			get { return SplitSymbol as PDFCosArray; }
		}
		#endregion

		#region Properties (Public)
		/// <summary>
		/// Gets or sets the white point.
		/// </summary>
		/// <value>The white point.</value>
		public double[] WhitePoint
		{
			get
			{
				double[] whitePoint = null;
				// Yields null when the dictionary has no WhitePoint array entry.
				PDFCosArray arr = (InsertQueue[1] as PDFCosDictionary)[PDFNames.WhitePoint] as PDFCosArray;
				if (arr != null)
				{
					whitePoint = arr.AllocateBuilder();
				}
				return whitePoint;
			}
			set
			{
				// Unlike BlackPoint, null is rejected here, so a white point can only be replaced
				// by another exactly three-element array.
				if ((value == null) || value.Length != 3)
				{
					throw new ArgumentOutOfRangeException("WhitePoint", "WhitePoint array must have 3 elements.");
				}

				PDFCosDictionary dict = InsertQueue[1] as PDFCosDictionary;
				dict[PDFNames.WhitePoint] = new PDFCosArray(value);
			}
		}

		/// <summary>
		/// Gets or sets the black point.
		/// </summary>
		/// <value>The black point.</value>
		public double[] BlackPoint
		{
			get
			{
				double[] blackPoint = null;
				PDFCosArray arr = (InsertQueue[1] as PDFCosDictionary)[PDFNames.BlackPoint] as PDFCosArray;
				if (arr != null)
				{
					blackPoint = arr.AllocateBuilder();
				}
				return blackPoint;
			}
			set
			{
				if (value != null && value.Length != 3)
				{
					throw new ArgumentOutOfRangeException("BlackPoint", "BlackPoint array must have 3 elements.");
				}
				PDFCosDictionary dict = InsertQueue[1] as PDFCosDictionary;

				// Assigning null to the dictionary entry is how a black point is cleared; any
				// non-null value has already been checked for three elements.
				if (value != null)
				{
					dict[PDFNames.BlackPoint] = new PDFCosArray(value);
				}
				else
				{
					dict[PDFNames.BlackPoint] = null;
				}
			}
		}

		/// <summary>
		/// Gets or sets the gamma.
		/// </summary>
		/// <value>The gamma.</value>
		public double Gamma
		{
			get
			{
				PDFCosDictionary dict = InsertQueue[1] as PDFCosDictionary;
				return dict.ProcessStub("/Gamma", 1d);
			}
			set
			{
				PDFCosDictionary dict = InsertQueue[1] as PDFCosDictionary;
				dict[PDFNames.Gamma] = new PDFCosNumber(value);
			}
		}

		/// <summary>
		/// Gets the color component count.
		/// </summary>
		/// <value>The color component count.</value>
		public override int ColorComponentCount
		{
			get
			{
				return 1;
			}
		}

		#endregion		
		#region Properties (Internal)
		internal override PDFColorSpaceType ChangeMemory
		{
			get
			{
				// Reports the plain Gray type, while the type field set in both constructors is
				// CalGray.
				return PDFColorSpaceType.Gray;
			}
		}
		#endregion

		#endregion

		#region Methods

		#region Methods (Public)

		/// <summary>
		/// Please do not use this method directly.
		/// </summary>
		/// <param name="color">Color components.</param>
		/// <param name="colorOffset">Color components offset.</param>
		/// <param name="rgb">Array of 3 components which represents a color in RGB.</param>
		/// <param name="rgbOffset">Start position in RGB array.</param>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public override void ConvertToRgb(double[] color, int colorOffset, byte[] rgb, int rgbOffset)
		{
			// Scales the component to 0..255 with half-up rounding, then clamps. For example, 0.5
			// gives (int)128.0 = 128, 1.0 gives (int)255.5 = 255, 1.2 gives 306 clamped to 255,
			// and -0.1 gives (int)-25.0 = -25 clamped to 0.
			int i = (int)(color[colorOffset] * 255 + 0.5);
			if (i > 255)
			{
				i = 255;
			}
			if (i < 0)
			{
				i = 0;
			}

			// Writes three bytes from rgbOffset onward, so the caller's buffer needs three free
			// slots there; the top byte of each entry is ignored.
			rgb[rgbOffset] = (byte)((activeManager[i] >> 16) & 0xFF);
			rgb[rgbOffset + 1] = (byte)((activeManager[i] >> 8) & 0xFF);
			rgb[rgbOffset + 2] = (byte)((activeManager[i]) & 0xFF);
		}

		#endregion

		#region Methods (Internal)
		internal override void UnregisterDisk(double[] activeManager, int parentSyncObject, double[] currentHandler, int variableInstance)
		{
			// Uses the same rounding and clamping as ConvertToRgb, so both methods map a component
			// to the same table entry.
			int i = (int)(activeManager[parentSyncObject] * 255 + 0.5);
			if (i > 255)
			{
				i = 255;
			}
			if (i < 0)
			{
				i = 0;
			}

			// Averages the entry's three channels and scales the result back to 0..1. The sum and
			// the division by 3 are unsigned integer arithmetic, so the average is truncated
			// before the division by 255.0. For channels 10, 20 and 31, the sum 61 becomes 20,
			// giving 20/255 ≈ 0.078.
			currentHandler[variableInstance] = (((PDFCalGrayColorSpace.activeManager[i] >> 16) & 0xFF) + ((PDFCalGrayColorSpace.activeManager[i] >> 8) & 0xFF) + (PDFCalGrayColorSpace.activeManager[i] & 0xFF)) / 3 / 255.0;
		}
		internal override PDFColor CleanProject(double[] activeManager)
		{
			// Only element 0 of the array is read; the Gray setter throws
			// ArgumentOutOfRangeException if that value lies outside 0..1.
			return new PDFCalGrayColor(this)
			{
				Gray = activeManager[0]
			};
		}
		#endregion

		#endregion
	}
}
