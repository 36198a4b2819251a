/*
 * Builds a character-keyed table of DriveScope entries from records that AspectSettings reads at
 * fixed integer offsets. Each constructor sets handlerHeader from one stored integer.
 * QuoteCondition lets PageEditor do its own setup first, then fills timerList and windowCollection
 * and reads 105 consecutive records into previousLine. ChangeDeployment passes its argument
 * through unchanged.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class MenuItemSet : PageEditor
	{
		internal const char rootGenerator = (char)244;
		internal const char fontCache = (char)252;
		internal const char cancelCount = (char)250;

		public MenuItemSet()
		{
			// The two constructors read neighbouring integers (1299658 here, 1299662 in the
			// other), so handlerHeader can differ by constructor; any nonzero stored value makes
			// it true.
			this.handlerHeader = AspectSettings.DisposeTreeNode(1299658) != 0;
		}

		public MenuItemSet(string nextValues) : base(nextValues)
		{
			this.handlerHeader = AspectSettings.DisposeTreeNode(1299662) != 0;
		}

		protected override void QuoteCondition()
		{
			// Base setup runs before the fields and records below are loaded.
			base.QuoteCondition();
			this.timerList = (char)AspectSettings.DisposeTreeNode(1297238);
			this.windowCollection = TextFileSerializer.ShowBuilder(365496);

			// The offsets step by 23, from 1297242 to 1299634, which gives (1299634 - 1297242) /
			// 23 + 1 = 105 records, one per call.
			this.AddDriveScope(1297242);
			this.AddDriveScope(1297265);
			this.AddDriveScope(1297288);
			this.AddDriveScope(1297311);
			this.AddDriveScope(1297334);
			this.AddDriveScope(1297357);
			this.AddDriveScope(1297380);
			this.AddDriveScope(1297403);
			this.AddDriveScope(1297426);
			this.AddDriveScope(1297449);
			this.AddDriveScope(1297472);
			this.AddDriveScope(1297495);
			this.AddDriveScope(1297518);
			this.AddDriveScope(1297541);
			this.AddDriveScope(1297564);
			this.AddDriveScope(1297587);
			this.AddDriveScope(1297610);
			this.AddDriveScope(1297633);
			this.AddDriveScope(1297656);
			this.AddDriveScope(1297679);
			this.AddDriveScope(1297702);
			this.AddDriveScope(1297725);
			this.AddDriveScope(1297748);
			this.AddDriveScope(1297771);
			this.AddDriveScope(1297794);
			this.AddDriveScope(1297817);
			this.AddDriveScope(1297840);
			this.AddDriveScope(1297863);
			this.AddDriveScope(1297886);
			this.AddDriveScope(1297909);
			this.AddDriveScope(1297932);
			this.AddDriveScope(1297955);
			this.AddDriveScope(1297978);
			this.AddDriveScope(1298001);
			this.AddDriveScope(1298024);
			this.AddDriveScope(1298047);
			this.AddDriveScope(1298070);
			this.AddDriveScope(1298093);
			this.AddDriveScope(1298116);
			this.AddDriveScope(1298139);
			this.AddDriveScope(1298162);
			this.AddDriveScope(1298185);
			this.AddDriveScope(1298208);
			this.AddDriveScope(1298231);
			this.AddDriveScope(1298254);
			this.AddDriveScope(1298277);
			this.AddDriveScope(1298300);
			this.AddDriveScope(1298323);
			this.AddDriveScope(1298346);
			this.AddDriveScope(1298369);
			this.AddDriveScope(1298392);
			this.AddDriveScope(1298415);
			this.AddDriveScope(1298438);
			this.AddDriveScope(1298461);
			this.AddDriveScope(1298484);
			this.AddDriveScope(1298507);
			this.AddDriveScope(1298530);
			this.AddDriveScope(1298553);
			this.AddDriveScope(1298576);
			this.AddDriveScope(1298599);
			this.AddDriveScope(1298622);
			this.AddDriveScope(1298645);
			this.AddDriveScope(1298668);
			this.AddDriveScope(1298691);
			this.AddDriveScope(1298714);
			this.AddDriveScope(1298737);
			this.AddDriveScope(1298760);
			this.AddDriveScope(1298783);
			this.AddDriveScope(1298806);
			this.AddDriveScope(1298829);
			this.AddDriveScope(1298852);
			this.AddDriveScope(1298875);
			this.AddDriveScope(1298898);
			this.AddDriveScope(1298921);
			this.AddDriveScope(1298944);
			this.AddDriveScope(1298967);
			this.AddDriveScope(1298990);
			this.AddDriveScope(1299013);
			this.AddDriveScope(1299036);
			this.AddDriveScope(1299059);
			this.AddDriveScope(1299082);
			this.AddDriveScope(1299105);
			this.AddDriveScope(1299128);
			this.AddDriveScope(1299151);
			this.AddDriveScope(1299174);
			this.AddDriveScope(1299197);
			this.AddDriveScope(1299220);
			this.AddDriveScope(1299243);
			this.AddDriveScope(1299266);
			this.AddDriveScope(1299289);
			this.AddDriveScope(1299312);
			this.AddDriveScope(1299335);
			this.AddDriveScope(1299358);
			this.AddDriveScope(1299381);
			this.AddDriveScope(1299404);
			this.AddDriveScope(1299427);
			this.AddDriveScope(1299450);
			this.AddDriveScope(1299473);
			this.AddDriveScope(1299496);
			this.AddDriveScope(1299519);
			this.AddDriveScope(1299542);
			this.AddDriveScope(1299565);
			this.AddDriveScope(1299588);
			this.AddDriveScope(1299611);
			this.AddDriveScope(1299634);
		}

		/// <summary>
		/// Reads one record laid out as four ints and then a byte block: key at offset, code at +4,
		/// width at +8, block length at +12, and block bytes from +16. For offset 1297242 the
		/// header ints sit at 1297242, 1297246, 1297250 and 1297254, and the data starts at
		/// 1297258. Because callers space offsets 23 apart, a length above 7 makes the block
		/// overlap the next record's header.
		/// </summary>
		private void AddDriveScope(int offset)
		{
			int key = AspectSettings.DisposeTreeNode(offset);
			int code = AspectSettings.DisposeTreeNode(offset + 4);
			int width = AspectSettings.DisposeTreeNode(offset + 8);
			// A negative length read here makes the array allocation throw an OverflowException.
			byte[] data = new byte[AspectSettings.DisposeTreeNode(offset + 12)];
			AspectSettings.GenerateOutline(data, offset + 16);
			// Key and code are narrowed to char, so only their low 16 bits are kept.
			this.previousLine[(char)key] = new DriveScope((char)code, width, data);
		}

		/// <summary>
		/// Returns the input as it is, so this subclass applies no transformation to nextValues.
		/// </summary>
		protected override string ChangeDeployment(string nextValues)
		{
			return nextValues;
		}
	}
}
