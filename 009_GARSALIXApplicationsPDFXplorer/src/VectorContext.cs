using System;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Optional content group whose settings live in an underlying dictionary; getters fall back to
	/// defaults when entries are absent.
	/// </summary>
	public class VectorContext : EmulatorList
	{
		private bool addressPosition;

		public VectorContext()
		{
			// A new group gets its type entry and a default mode so it is valid when first
			// written.
			nextValues[AspectSettings.childTimer] = ConfigDictionary.lastContainer;
			PublishPciture = FormLoader.controlInitialized;
			addressPosition = false;
		}

		internal VectorContext(AddinStack nextValues)
		{
			// Wraps an existing dictionary without adding defaults, so parsed groups keep their
			// stored values.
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
				// Null or empty values are rejected, so a stored entry is never empty.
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
				FormLoader query = FormLoader.queryContext;
				string manager = nextValues.GenerateDrive(PluginTable.nextValues, "");

				// Unrecognised or missing values map to the default returned above.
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
				// Values not listed leave the dictionary unchanged.
				switch (value)
				{
					case FormLoader.nextValues:
						nextValues[PluginTable.nextValues] = AspectSettings.userDataPosition;
						break;

					case FormLoader.keywordsToken:
						nextValues[PluginTable.nextValues] = AspectSettings.lastLog;
						break;

					case FormLoader.addressPosition:
						nextValues[PluginTable.nextValues] = AspectSettings.currentQuery;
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
				// Each usage getter walks two nested dictionaries and returns the default if
				// either level or the value is missing.
				DeviceProvider generateUrl = DeviceProvider.memoCollection;

				AddinStack assistant = nextValues[AspectSettings.session] as AddinStack;
				if (assistant != null)
				{
					AddinStack dict = assistant[AspectSettings.colorDisposed] as AddinStack;
					if (dict != null)
					{
						string rtl = dict.GenerateDrive(AspectSettings.idList, "");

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
				// Assigning the current value is a no-op, avoiding needless rebuilding of the
				// nested dictionaries.
				if (value != LoadMenu)
				{
					AddinStack nextValues;

					nextValues = this.nextValues[AspectSettings.session] as AddinStack;
					// For some values the outer dictionary is replaced with a fresh one, dropping
					// any other entries it held.
					if (nextValues == null || value == DeviceProvider.memoCollection ||
						value == DeviceProvider.keywordsToken)
					{
						nextValues = new AddinStack();
						this.nextValues[AspectSettings.session] = nextValues;
					}

					if (value == DeviceProvider.memoCollection)
					{
						// Choosing the default removes the nested entry rather than storing a
						// default value.
						nextValues[AspectSettings.colorDisposed] = null;
					}
					else
					{
						AddinStack subValues = nextValues[AspectSettings.colorDisposed] as AddinStack;
						if (subValues == null)
						{
							subValues = new AddinStack();
							nextValues[AspectSettings.colorDisposed] = subValues;
						}
						subValues[AspectSettings.idList] = value == DeviceProvider.nextValues ? AspectSettings.userDataPosition : AspectSettings.lastLog;
					}
				}
			}
		}

		/// <summary>
		/// Same two-level read and write pattern as the property above, under a different key.
		/// </summary>
		public PathManager FormatSelection
		{
			get
			{
				PathManager transformField = PathManager.handlersContext;

				AddinStack assistant = nextValues[AspectSettings.session] as AddinStack;
				if (assistant != null)
				{
					AddinStack dict = assistant[AspectSettings.previousQuery] as AddinStack;
					if (dict != null)
					{
						string rtl = dict.GenerateDrive(AspectSettings.reasonMap, "");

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

					transformMenu = nextValues[AspectSettings.session] as AddinStack;
					// This replaces the outer dictionary too, so settings made through the other
					// properties are lost.
					if (transformMenu == null || value == PathManager.handlersContext || value == PathManager.nextValues)
					{
						transformMenu = new AddinStack();
						nextValues[AspectSettings.session] = transformMenu;
					}

					if (value == PathManager.handlersContext)
					{
						transformMenu[AspectSettings.previousQuery] = null;
					}
					else
					{
						AddinStack transformTarget = transformMenu[AspectSettings.previousQuery] as AddinStack;
						if (transformTarget == null)
						{
							transformTarget = new AddinStack();
							transformMenu[AspectSettings.previousQuery] = transformTarget;
						}
						transformTarget[AspectSettings.reasonMap] = value == PathManager.nextValues ? AspectSettings.userDataPosition : AspectSettings.lastLog;
					}
				}
			}
		}

		/// <summary>
		/// Same pattern again; setting these properties in different orders can give different
		/// dictionary contents.
		/// </summary>
		public AssistantDesigner SplitProject
		{
			get
			{
				AssistantDesigner flattenPlugin = AssistantDesigner.dateContext;

				AddinStack assistant = nextValues[AspectSettings.session] as AddinStack;
				if (assistant != null)
				{
					AddinStack dict = assistant[AspectSettings.colorSet] as AddinStack;
					if (dict != null)
					{
						string rtl = dict.GenerateDrive(AspectSettings.uriLength, "");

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

					xmlMenu = nextValues[AspectSettings.session] as AddinStack;
					// Reset of the shared outer dictionary also affects the other two properties.
					if (xmlMenu == null || value == AssistantDesigner.dateContext || value == AssistantDesigner.stringSet)
					{
						xmlMenu = new AddinStack();
						nextValues[AspectSettings.session] = xmlMenu;
					}

					if (value == AssistantDesigner.dateContext)
					{
						xmlMenu[AspectSettings.colorSet] = null;
					}
					else
					{
						AddinStack xmlTarget = xmlMenu[AspectSettings.colorSet] as AddinStack;
						if (xmlTarget == null)
						{
							xmlTarget = new AddinStack();
							xmlMenu[AspectSettings.colorSet] = xmlTarget;
						}
						xmlTarget[AspectSettings.uriLength] = value == AssistantDesigner.stringSet ? AspectSettings.userDataPosition : AspectSettings.lastLog;
					}
				}
			}
		}
	}
}
