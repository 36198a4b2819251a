/*
 * Maps name strings to shared instances that each pair an integer id with a canonical name. The
 * table is built on the first ForName call and reused by every later call. Because the constructor
 * is private, instances come only from Initialize.
 */
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class RegistryList
	{
		private static Dictionary<string, RegistryList> mNameToMode;
		private string mName;
		private int mValue;

		private RegistryList(int value, string name)
		{
			mValue = value;
			mName = name;
		}

		private static void Initialize()
		{
			Dictionary<string, RegistryList> nameToMode = new Dictionary<string, RegistryList>();

			// The names come from BookmarkSet.UnregisterPartition. Ids 2 and 3 are registered
			// under the same names as ids 0 and 1, and the dictionary indexer overwrites, so those
			// names end up mapped to the id 2 and id 3 instances.
			AddMode(0, BookmarkSet.UnregisterPartition(28915), nameToMode);
			AddMode(1, new string[] { BookmarkSet.UnregisterPartition(28926), BookmarkSet.UnregisterPartition(28945) }, nameToMode);
			AddMode(2, BookmarkSet.UnregisterPartition(28915), nameToMode);
			AddMode(3, new string[] { BookmarkSet.UnregisterPartition(28926), BookmarkSet.UnregisterPartition(28945) }, nameToMode);
			AddMode(4, new string[] { BookmarkSet.UnregisterPartition(28966), BookmarkSet.UnregisterPartition(28985) }, nameToMode);
			AddMode(5, new string[] { BookmarkSet.UnregisterPartition(29006), BookmarkSet.UnregisterPartition(29025) }, nameToMode);
			AddMode(6, new string[] { BookmarkSet.UnregisterPartition(29046), BookmarkSet.UnregisterPartition(29065) }, nameToMode);
			AddMode(7, new string[] { BookmarkSet.UnregisterPartition(29086), BookmarkSet.UnregisterPartition(29105) }, nameToMode);
			AddMode(8, new string[] { BookmarkSet.UnregisterPartition(29126), BookmarkSet.UnregisterPartition(29145) }, nameToMode);
			AddMode(9, new string[] { BookmarkSet.UnregisterPartition(29166), BookmarkSet.UnregisterPartition(29185) }, nameToMode);
			AddMode(10, new string[] { BookmarkSet.UnregisterPartition(29206), BookmarkSet.UnregisterPartition(29225) }, nameToMode);
			AddMode(11, new string[] { BookmarkSet.UnregisterPartition(29246), BookmarkSet.UnregisterPartition(29265) }, nameToMode);
			AddMode(12, new string[] { BookmarkSet.UnregisterPartition(29286), BookmarkSet.UnregisterPartition(29307) }, nameToMode);
			AddMode(13, new string[] { BookmarkSet.UnregisterPartition(29330), BookmarkSet.UnregisterPartition(29351) }, nameToMode);
			// No entries are registered for ids 14 and 19.
			AddMode(15, new string[] { BookmarkSet.UnregisterPartition(29374), BookmarkSet.UnregisterPartition(29395) }, nameToMode);
			AddMode(16, new string[] { BookmarkSet.UnregisterPartition(29418), BookmarkSet.UnregisterPartition(29439) }, nameToMode);
			AddMode(17, new string[] { BookmarkSet.UnregisterPartition(29462), BookmarkSet.UnregisterPartition(29483) }, nameToMode);
			AddMode(18, new string[] { BookmarkSet.UnregisterPartition(29506), BookmarkSet.UnregisterPartition(29527) }, nameToMode);
			AddMode(20, new string[] { BookmarkSet.UnregisterPartition(29550), BookmarkSet.UnregisterPartition(29559) }, nameToMode);
			mNameToMode = nameToMode;
		}
		internal string GetName()
		{
			return mName;
		}
		internal int GetValue()
		{
			return mValue;
		}
		private static void AddMode(int id, string name,
												 Dictionary<string, RegistryList> nameToMode)
		{
			RegistryList mode = new RegistryList(id, name);
			nameToMode[name] = mode;
		}
		private static void AddMode(int id, string[] names,
												 Dictionary<string, RegistryList> nameToMode)
		{
			// The first name becomes the value returned by GetName, and every name in the array,
			// the first included, maps to this one instance.
			RegistryList mode = new RegistryList(id, names[0]);
			for (int i = 0; i < names.Length; i++)
			{
				nameToMode[names[i]] = mode;
			}
		}
		internal static RegistryList ForName(string modeString)
		{
			if (mNameToMode == null)
			{
				Initialize();
			}
			RegistryList mode ;
			// An unknown name leaves mode null, so the caller gets null rather than an exception;
			// a null modeString makes the dictionary throw ArgumentNullException.
			bool b = mNameToMode.TryGetValue(modeString, out mode);
			return mode;
		}
	}
}
