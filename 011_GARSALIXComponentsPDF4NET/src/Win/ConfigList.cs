/*
 * Collects dotted-decimal object identifier strings as internal compile-time constants, so other
 * code can use them by field name instead of repeating the literals.
 */
namespace GARSALIX.Components.PDF4NET.Win {
	/// <summary>
	/// Values sharing a prefix such as 1.2.840.113549.1.7 or 1.2.840.113549.1.9 sit together. Each
	/// value must stay an exact dotted string, because any change alters the identifier that
	/// callers produce or compare against.
	/// </summary>
	internal class ConfigList {
		internal const string currentSession = "1.2.840.113549.1.7.1";

		internal const string valuesDisposed = "1.2.840.113549.1.7.2";

		internal const string urlDisposed = "1.2.840.113549.1.7.3";

		internal const string messageInitialized = "1.3.14.3.2.26";

		internal const string nextNames = "2.16.840.1.101.3.4.2.1";

		internal const string wrapperLength = "2.16.840.1.101.3.4.2.2";

		internal const string urlCache = "2.16.840.1.101.3.4.2.3";

		internal const string variableHeader = "1.3.36.3.2.1";

		internal const string sessionID = "2.16.840.1.101.3.4.1.2";

		internal const string nameCount = "1.2.840.113549.1.9.3";

		internal const string childQuery = "1.2.840.113549.1.9.4";

		internal const string lastName = "1.2.840.113549.1.9.16.2.47";

		internal const string lineID = "1.2.840.113549.1.9.16.2.14";

		internal const string nameInstance = "1.2.840.113549.1.9.16.2.15";

		internal const string currentData = "1.3.6.1.5.5.7.1.1";

		internal const string idToken = "2.5.29.31";

		internal const string cancelInstance = "1.2.840.113583.1.1.8";
	}
}
