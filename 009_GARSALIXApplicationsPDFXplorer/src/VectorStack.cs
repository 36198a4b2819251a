/*
 * Base class for an object whose settings are kept in a PluginInfo dictionary keyed by
 * ActivitySite values. The string properties store each value wrapped in a QueueDictionary, or
 * null. They read back through ClearProject with "" as the default. Derived classes may override
 * the certificate and MenuItemLoader properties to fill the protected cache fields on demand.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace GARSALIX.Applications.PDFXplorer
{
	public abstract class VectorStack
	{
		// fields
		private PluginInfo properties;
		protected X509Certificate2 colorInitialized;
		protected MenuItemLoader childCaption;
		protected int idInstance = FileStream.ProcessOutline(24801);

		// constructors
		protected VectorStack()
		{
		}

		// properties
		internal PluginInfo ResolveControl
		{
			get { return properties; }
			set { properties = value; }
		}

		public MethodStack AddPage
		{
			get { return properties; }
		}

		public string DisableVector
		{
			get { return properties.ClearProject(ActivitySite.namesHeader, ""); }
			// Assigning null stores a null entry, and the getter then returns "".
			set { properties[ActivitySite.namesHeader] = (ServerCollection)(value != null ? new QueueDictionary(value) : null); }
		}

		public string FindStore
		{
			get { return properties.ClearProject(ActivitySite.queryInitialized, ""); }
			set { properties[ActivitySite.queryInitialized] = (ServerCollection)(value != null ? new QueueDictionary(value) : null); }
		}

		public string DetachEmulator
		{
			get { return properties.ClearProject(ActivitySite.wrapperList, ""); }
			set { properties[ActivitySite.wrapperList] = (ServerCollection)(value != null ? new QueueDictionary(value) : null); }
		}

		public string AttachControl
		{
			get { return properties.ClearProject(ActivitySite.versionID, ""); }
			set { properties[ActivitySite.versionID] = (ServerCollection)(value != null ? new QueueDictionary(value) : null); }
		}

		public DateTime DisposeControl
		{
			get
			{
				string hidden = properties.ClearProject(ActivitySite.firstQuery, (string)null);

				// A missing entry reads as DateTime.MinValue. Assigning DateTime.MinValue stores
				// the current time instead, so reading it back returns that time rather than
				// MinValue.
				return hidden == null ? DateTime.MinValue : MethodLayout.DisableVector(hidden);
			}
			set
			{
				string hidden = MethodLayout.AddPage(value == DateTime.MinValue ? DateTime.Now : value);

				properties[ActivitySite.firstQuery] = (ServerCollection)new QueueDictionary(hidden);
			}
		}

		public virtual X509Certificate2 AllocateStub
		{
			get { return colorInitialized; }
			set 
			{ 
				colorInitialized = value;

				// A non-null certificate also overwrites DetachEmulator with a name taken from it
				// through GetNameInfo. Assigning null leaves DetachEmulator unchanged.
				if (colorInitialized != null)
				{
					DetachEmulator = colorInitialized.GetNameInfo((X509NameType)FileStream.ProcessOutline(24785), FileStream.ProcessOutline(24789) != 0);
				}
			}
		}

		public virtual MenuItemLoader AllocateMenu
		{
			get { return childCaption; }
			set 
			{
				// This particular value is rejected, and the field keeps its previous value.
				if (value == (MenuItemLoader) FileStream.ProcessOutline(24793))
				{
					throw new ArgumentOutOfRangeException(DeploymentProvider.FindCondition(32577));
				}

				childCaption = value; 
			}
		}

		internal int ResolveToolbar
		{
			get { return idInstance; }
			set { idInstance = value; }
		}

		internal long BuildLine
		{
			get { return properties.ViewOptions; }
		}

		internal long LoadDrive
		{
			get { return properties.DeleteControl; }
		}

		internal long OrderClient
		{
			get { return properties.ConnectImage; }
		}

		// public methods
		internal virtual byte[] GenerateLine(DomainToken stream)
		{
			// Returns null unless a derived class overrides it.
			return null;
		}

		// internal methods
		internal virtual int ReplaceFunction()
		{
			return FileStream.ProcessOutline(24797);
		}
	}
}
