/*
 * Holds a set of internal string constants, each a dotted numeric identifier in the ASN.1 object
 * identifier form; the class keeps no instance state and serves only as a container for them.
 */
using System;


namespace GARSALIX.Components.PDF4NET.Win {

	/// <summary>
	/// Const members are implicitly static, so they are reached through the type name rather than
	/// through an instance.
	/// </summary>
	internal class FormEventArgs {
  internal const String cancelCache = "1.2.840.113549.1.7.1";

  internal const String messageLength = "1.2.840.113549.1.7.2";

  internal const String versionEnabled = "1.2.840.113549.1.7.3";

  internal const String optionsHeader = "1.3.14.3.2.26";

  internal const String childName = "2.16.840.1.101.3.4.2.1";

  internal const String parentCaption = "2.16.840.1.101.3.4.2.2";

  internal const String pathList = "2.16.840.1.101.3.4.2.3";

  internal const String categoryHandle = "1.3.36.3.2.1";

  internal const String rootData = "2.16.840.1.101.3.4.1.2";

  internal const String addressCount = "1.2.840.113549.1.9.3";

  internal const String rootId = "1.2.840.113549.1.9.4";

  internal const String firstTimer = "1.2.840.113549.1.9.16.2.47";

  internal const String parentData = "1.2.840.113549.1.9.16.2.14";

  internal const String dataLength = "1.2.840.113549.1.9.16.2.15";

  internal const String activeOptions = "1.3.6.1.5.5.7.1.1";

  internal const String lineID = "2.5.29.31";

  internal const String generatorEnabled = "1.2.840.113583.1.1.8";
  
  /// <summary>
  /// The empty constructor allows instances to be created, but they carry no data.
  /// </summary>
  public FormEventArgs() {
	}
}}
