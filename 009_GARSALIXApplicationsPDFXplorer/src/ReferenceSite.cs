/*
 * Defines ReferenceSite, a ResourceType whose ToggleXmlFile override fills inherited state from
 * values looked up by integer key. The override first sets four single-value fields. It then
 * stores twelve ControlAttribute entries in variableMap, and each store is followed by a BuildFile
 * call on that entry's KeyPair. Every value comes from QueueHelper or LineManager, so the results
 * depend entirely on those helpers.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	using System.Windows.Forms;
	using System.Xml.XPath;
	using System.Drawing.Drawing2D;
	using System.Drawing.Text;
	
	/// <summary>
	/// Declares no fields of its own; every member that ToggleXmlFile writes comes from
	/// ResourceType or above.
	/// </summary>
	public class ReferenceSite : ResourceType
	{
		public ReferenceSite()
			: base()
		{

		}
		/// <summary>
		/// Passes keywordsID straight to the base constructor with no extra setup, like the
		/// parameterless constructor above.
		/// </summary>
		public ReferenceSite(string keywordsID) : base(keywordsID) {}

		/// <summary>
		/// Each run builds every ControlAttribute with a new zero-filled byte array, and that
		/// array's length is itself a lookup result.
		/// </summary>
		protected override void ToggleXmlFile()
		{
			// The cast to char narrows each looked-up value, so previousQuery and timerInstance
			// hold only what fits in a char.
			this.previousQuery = (char)QueueHelper.SearchFile(1322748);
			this.timerInstance = (char)QueueHelper.SearchFile(1322752);
			// childNode comes from LineManager and childTimer from ToggleAssistant, so their types
			// follow those helpers' return types rather than SearchFile's.
			this.childNode = LineManager.ExtractControl(369883);
			this.childTimer = QueueHelper.ToggleAssistant(1322756);
			// The same pattern repeats in each pair below. The map key, the attribute's char and
			// int arguments, and the array length are separate lookups, with keys rising by four
			// within an entry.
			this.variableMap[(char)QueueHelper.SearchFile(1322764)] = new ControlAttribute((char)QueueHelper.SearchFile(1322768), QueueHelper.SearchFile(1322772), new byte[QueueHelper.SearchFile(1322776)]);
			// Reads the entry back by the same key it was stored under, so this call must stay
			// after the assignment above it.
			QueueHelper.BuildFile(this.variableMap[(char)QueueHelper.SearchFile(1322764)].KeyPair, 1322780);
			this.variableMap[(char)QueueHelper.SearchFile(1322786)] = new ControlAttribute((char)QueueHelper.SearchFile(1322790), QueueHelper.SearchFile(1322794), new byte[QueueHelper.SearchFile(1322798)]);
			QueueHelper.BuildFile(this.variableMap[(char)QueueHelper.SearchFile(1322786)].KeyPair, 1322802);
			this.variableMap[(char)QueueHelper.SearchFile(1322808)] = new ControlAttribute((char)QueueHelper.SearchFile(1322812), QueueHelper.SearchFile(1322816), new byte[QueueHelper.SearchFile(1322820)]);
			QueueHelper.BuildFile(this.variableMap[(char)QueueHelper.SearchFile(1322808)].KeyPair, 1322824);
			this.variableMap[(char)QueueHelper.SearchFile(1322830)] = new ControlAttribute((char)QueueHelper.SearchFile(1322834), QueueHelper.SearchFile(1322838), new byte[QueueHelper.SearchFile(1322842)]);
			QueueHelper.BuildFile(this.variableMap[(char)QueueHelper.SearchFile(1322830)].KeyPair, 1322846);
			this.variableMap[(char)QueueHelper.SearchFile(1322852)] = new ControlAttribute((char)QueueHelper.SearchFile(1322856), QueueHelper.SearchFile(1322860), new byte[QueueHelper.SearchFile(1322864)]);
			QueueHelper.BuildFile(this.variableMap[(char)QueueHelper.SearchFile(1322852)].KeyPair, 1322868);
			this.variableMap[(char)QueueHelper.SearchFile(1322874)] = new ControlAttribute((char)QueueHelper.SearchFile(1322878), QueueHelper.SearchFile(1322882), new byte[QueueHelper.SearchFile(1322886)]);
			QueueHelper.BuildFile(this.variableMap[(char)QueueHelper.SearchFile(1322874)].KeyPair, 1322890);
			this.variableMap[(char)QueueHelper.SearchFile(1322896)] = new ControlAttribute((char)QueueHelper.SearchFile(1322900), QueueHelper.SearchFile(1322904), new byte[QueueHelper.SearchFile(1322908)]);
			QueueHelper.BuildFile(this.variableMap[(char)QueueHelper.SearchFile(1322896)].KeyPair, 1322912);
			this.variableMap[(char)QueueHelper.SearchFile(1322918)] = new ControlAttribute((char)QueueHelper.SearchFile(1322922), QueueHelper.SearchFile(1322926), new byte[QueueHelper.SearchFile(1322930)]);
			QueueHelper.BuildFile(this.variableMap[(char)QueueHelper.SearchFile(1322918)].KeyPair, 1322934);
			this.variableMap[(char)QueueHelper.SearchFile(1322940)] = new ControlAttribute((char)QueueHelper.SearchFile(1322944), QueueHelper.SearchFile(1322948), new byte[QueueHelper.SearchFile(1322952)]);
			QueueHelper.BuildFile(this.variableMap[(char)QueueHelper.SearchFile(1322940)].KeyPair, 1322956);
			this.variableMap[(char)QueueHelper.SearchFile(1322962)] = new ControlAttribute((char)QueueHelper.SearchFile(1322966), QueueHelper.SearchFile(1322970), new byte[QueueHelper.SearchFile(1322974)]);
			QueueHelper.BuildFile(this.variableMap[(char)QueueHelper.SearchFile(1322962)].KeyPair, 1322978);
			this.variableMap[(char)QueueHelper.SearchFile(1322984)] = new ControlAttribute((char)QueueHelper.SearchFile(1322988), QueueHelper.SearchFile(1322992), new byte[QueueHelper.SearchFile(1322996)]);
			QueueHelper.BuildFile(this.variableMap[(char)QueueHelper.SearchFile(1322984)].KeyPair, 1323000);
			// Last entry. Between entries no order matters beyond each assignment preceding its
			// own BuildFile call.
			this.variableMap[(char)QueueHelper.SearchFile(1323004)] = new ControlAttribute((char)QueueHelper.SearchFile(1323008), QueueHelper.SearchFile(1323012), new byte[QueueHelper.SearchFile(1323016)]);
			QueueHelper.BuildFile(this.variableMap[(char)QueueHelper.SearchFile(1323004)].KeyPair, 1323020);
		}
	}
}
