/*
 * Builds a single shared instance; its constructor sets two inherited values from
 * DeploymentProvider.FindCondition lookups and writes into the inherited nextUrl array.
 */
namespace GARSALIX.Applications.PDFXplorer {
	class ActivityToken : ActivityConverter {
		/// <summary>
		/// Created once when the type initializes; SaveClient returns this same instance every
		/// time.
		/// </summary>
		static ActivityToken colorInitialized = new ActivityToken();
		internal ActivityToken() {
			this.activeWrapper = DeploymentProvider.FindCondition(545511);
			for (int loggingGuard = FileStream.ProcessOutline(2399901); loggingGuard < nextUrl.Length; loggingGuard += FileStream.ProcessOutline(2399905)) {
				// Each visited slot gets its own index cast to byte, which keeps only the low 8
				// bits; the loop's start and step come from ProcessOutline lookups.
				this.nextUrl[loggingGuard] = (byte)loggingGuard;
			}
			this.linePosition = DeploymentProvider.FindCondition(343465);
		}
		internal static ActivityToken SaveClient {
			get {
				return ActivityToken.colorInitialized;
			}
		}
	}
}
