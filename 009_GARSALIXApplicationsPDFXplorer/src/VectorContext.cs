/*
 * Wraps an AddinStack dictionary, held in the inherited nextValues, and exposes typed properties
 * that read and write entries in it. The default constructor seeds entries, while the internal one
 * adopts an existing dictionary as is. LoadMenu, FormatSelection and SplitProject each keep a
 * sub-dictionary under the shared session key. Each maps the stored names AnyOrder and RTL to
 * members of its enum, and returns a default member when the entry is missing or holds another
 * name. UnregisterPage is a plain flag and never touches the dictionary.
 */
using System;
using GARSALIX.Components.PDF4NET.Graphics.OptionalContent;

namespace GARSALIX.Applications.PDFXplorer
{
	public class VectorContext : EmulatorList
	{
		private bool addressPosition;

		public VectorContext()
		{
			// The childTimer entry is seeded first. The following PublishPciture assignment goes
			// through its setter, which writes an entry only for the members its switch handles.
			nextValues[ConfigDictionary.childTimer] = ConfigDictionary.lastContainer;
			PublishPciture = FormLoader.controlInitialized;
			addressPosition = false;
		}

		internal VectorContext(AddinStack nextValues)
		{
			// The caller's dictionary is shared, not copied, so writes through these properties
			// are visible to every other holder of that dictionary.
			this.nextValues = nextValues;
		}

		public string GenerateOutline
		{
			get
			{
				return nextValues.GenerateDrive("URI", null);
			}

			set
			{
				// Null and empty strings are both rejected. An accepted value is wrapped in a new
				// AddinCollection before it is stored.
				if (string.IsNullOrEmpty(value))
				{
					throw new ArgumentNullException("URI");
				}
				nextValues[ConfigDictionary.categoryHandle] = new AddinCollection(value);
			}
		}

		public FormLoader PublishPciture
		{
			get
			{
				// queryContext is returned when the entry is missing, which is read as an empty
				// string, or when it holds any name other than AnyOrder or RTL.
				FormLoader query = FormLoader.queryContext;
				string manager = nextValues.GenerateDrive(PluginTable.nextValues, "");

				switch (manager)
				{
					case "AnyOrder":
						query = FormLoader.nextValues;
						break;

					case "RTL":
						query = FormLoader.keywordsToken;
						break;
				}

				return query;
			}

			set
			{
				// Only the three cases shown write an entry. Any other member leaves the stored
				// entry as it was, so an earlier choice is not cleared.
				switch (value)
				{
					case FormLoader.nextValues:
						nextValues[PluginTable.nextValues] = ConfigDictionary.userDataPosition;
						break;

					case FormLoader.keywordsToken:
						nextValues[PluginTable.nextValues] = ConfigDictionary.lastLog;
						break;

					case FormLoader.addressPosition:
						nextValues[PluginTable.nextValues] = ConfigDictionary.currentQuery;
						break;
				}
			}
		}

		public bool UnregisterPage
		{
			get
			{
				return addressPosition;
			}
			set
			{
				addressPosition = value;
			}
		}

		public DeviceProvider LoadMenu
		{
			get
			{
				// For example, session → colorDisposed → idList holding RTL yields keywordsToken,
				// while a missing session dictionary yields memoCollection.
				DeviceProvider generateUrl = DeviceProvider.memoCollection;

				AddinStack assistant = nextValues[ConfigDictionary.session] as AddinStack;
				if (assistant != null)
				{
					AddinStack dict = assistant[ConfigDictionary.colorDisposed] as AddinStack;
					if (dict != null)
					{
						string rtl = dict.GenerateDrive(ConfigDictionary.idList, "");

						if (rtl == "AnyOrder")
						{
							generateUrl = DeviceProvider.nextValues;
						}
						else if (rtl == "RTL")
						{
							generateUrl = DeviceProvider.keywordsToken;
						}
					}
				}

				return generateUrl;
			}
			set
			{
				// The setter compares with the current getter result first, so assigning the value
				// already in effect writes nothing and creates no dictionaries.
				if (value != LoadMenu)
				{
					AddinStack nextValues;

					nextValues = this.nextValues[ConfigDictionary.session] as AddinStack;
					// The outer dictionary is created only when absent, so any other entries it
					// holds are kept.
					if (nextValues == null)
					{
						nextValues = new AddinStack();
						this.nextValues[ConfigDictionary.session] = nextValues;
					}

					if (value == DeviceProvider.memoCollection)
					{
						// Storing null under colorDisposed makes the getter's AddinStack cast
						// fail, so it reads back as memoCollection.
						nextValues[ConfigDictionary.colorDisposed] = null;
					}
					else
					{
						AddinStack subValues = nextValues[ConfigDictionary.colorDisposed] as AddinStack;
						if (subValues == null)
						{
							subValues = new AddinStack();
							nextValues[ConfigDictionary.colorDisposed] = subValues;
						}
						// Only nextValues writes userDataPosition; every other non-default member,
						// such as keywordsToken, writes lastLog.
						subValues[ConfigDictionary.idList] = value == DeviceProvider.nextValues ? ConfigDictionary.userDataPosition : ConfigDictionary.lastLog;
					}
				}
			}
		}

		public PathManager FormatSelection
		{
			get
			{
				PathManager transformField = PathManager.handlersContext;

				AddinStack assistant = nextValues[ConfigDictionary.session] as AddinStack;
				if (assistant != null)
				{
					AddinStack dict = assistant[ConfigDictionary.previousQuery] as AddinStack;
					if (dict != null)
					{
						string rtl = dict.GenerateDrive(ConfigDictionary.reasonMap, "");

						if (rtl == "AnyOrder")
						{
							transformField = PathManager.propertySupport;
						}
						else if (rtl == "RTL")
						{
							transformField = PathManager.queryProvider;
						}
					}
				}

				return transformField;
			}
			set
			{
				if (value != FormatSelection)
				{
					AddinStack transformMenu;

					transformMenu = nextValues[ConfigDictionary.session] as AddinStack;
					// Unlike LoadMenu, this setter starts a fresh session dictionary when the
					// value is handlersContext or PathManager.nextValues. That also drops the
					// LoadMenu and SplitProject sub-dictionaries stored there.
					if (transformMenu == null || value == PathManager.handlersContext || value == PathManager.nextValues)
					{
						transformMenu = new AddinStack();
						nextValues[ConfigDictionary.session] = transformMenu;
					}

					if (value == PathManager.handlersContext)
					{
						transformMenu[ConfigDictionary.previousQuery] = null;
					}
					else
					{
						AddinStack transformTarget = transformMenu[ConfigDictionary.previousQuery] as AddinStack;
						if (transformTarget == null)
						{
							transformTarget = new AddinStack();
							transformMenu[ConfigDictionary.previousQuery] = transformTarget;
						}
						// PathManager.nextValues writes userDataPosition, and every other member
						// reaching this line writes lastLog. The getter maps these back through
						// reasonMap's AnyOrder and RTL names.
						transformTarget[ConfigDictionary.reasonMap] = value == PathManager.nextValues ? ConfigDictionary.userDataPosition : ConfigDictionary.lastLog;
					}
				}
			}
		}

		public AssistantDesigner SplitProject
		{
			get
			{
				AssistantDesigner flattenPlugin = AssistantDesigner.dateContext;

				AddinStack assistant = nextValues[ConfigDictionary.session] as AddinStack;
				if (assistant != null)
				{
					AddinStack dict = assistant[ConfigDictionary.colorSet] as AddinStack;
					if (dict != null)
					{
						string rtl = dict.GenerateDrive(ConfigDictionary.uriLength, "");

						if (rtl == "AnyOrder")
						{
							flattenPlugin = AssistantDesigner.stringSet;
						}
						else if (rtl == "RTL")
						{
							flattenPlugin = AssistantDesigner.idLength;
						}
					}
				}

				return flattenPlugin;
			}
			set
			{
				if (value != SplitProject)
				{
					AddinStack xmlMenu;

					xmlMenu = nextValues[ConfigDictionary.session] as AddinStack;
					// The same replacement rule applies here. dateContext or stringSet replaces
					// the whole session dictionary, while any other value reuses an existing one.
					if (xmlMenu == null || value == AssistantDesigner.dateContext || value == AssistantDesigner.stringSet)
					{
						xmlMenu = new AddinStack();
						nextValues[ConfigDictionary.session] = xmlMenu;
					}

					if (value == AssistantDesigner.dateContext)
					{
						xmlMenu[ConfigDictionary.colorSet] = null;
					}
					else
					{
						AddinStack xmlTarget = xmlMenu[ConfigDictionary.colorSet] as AddinStack;
						if (xmlTarget == null)
						{
							xmlTarget = new AddinStack();
							xmlMenu[ConfigDictionary.colorSet] = xmlTarget;
						}
						// For example, setting idLength on an existing session dictionary keeps
						// that dictionary, creates colorSet if it is absent, and stores lastLog
						// under uriLength.
						xmlTarget[ConfigDictionary.uriLength] = value == AssistantDesigner.stringSet ? ConfigDictionary.userDataPosition : ConfigDictionary.lastLog;
					}
				}
			}
		}
	}
}
