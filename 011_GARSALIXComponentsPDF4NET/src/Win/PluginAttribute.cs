#region

using GARSALIX.Components.PDF4NET.Core.Encodings;

#endregion

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Represents a single byte character mapping text encoding.
	/// </summary>
	internal class PluginAttribute : FileEditor
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="PluginAttribute"/> class.
		/// </summary>
		internal PluginAttribute()
		{
			// The character table is indexed by code, because the loop below makes every code its
			// own table position.
			lastFilter = FileAttribute.DisablePackage(561825);

			for (int i = 0; i < captionSet.Length; i++)
			{
				captionSet[i] = (byte)i;
			}
		}
		#endregion

		#region Static readonly data fields

		/// <summary>
		/// This is built once during type initialization and shared, so a LoadBookmark call on the
		/// singleton changes the mapping for every caller.
		/// </summary>
		private static PluginAttribute lastTimer = new PluginAttribute();
		/// <summary>
		/// Gets the singleton.
		/// </summary>
		/// <value>
		/// The singleton.
		/// </value>
		internal static PluginAttribute ReduceAction
		{
			get
			{ 
				return PluginAttribute.lastTimer;
			}
		}
		#endregion		
	}
}
