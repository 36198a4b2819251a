using System;
namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Wraps a PDF dictionary whose Type is Collection and keeps typed objects for its Sort, Schema
	/// and Folders entries in step with that dictionary. Each setter writes the new object's
	/// dictionary back under its key.
	/// </summary>
	internal class PathAttribute
	{
		private GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary dictionary;
		/// <summary>
		/// Held only in this field. Its property setter writes nothing to the dictionary, unlike
		/// the sort, schema and folder setters.
		/// </summary>
		private GARSALIX.Components.PDF4NET.Portfolios.PDFPortfolioItem initialItem;
		private GARSALIX.Components.PDF4NET.Portfolios.PDFPortfolioSortInformation sortInformation;
		private GARSALIX.Components.PDF4NET.Portfolios.PDFPortfolioAttributeDefinitions attributeDefinitions;
		private GARSALIX.Components.PDF4NET.Portfolios.PDFPortfolioFolder rootFolder;
		/// <summary>
		/// Builds a new Collection dictionary with an empty root folder. The folder is assigned
		/// through AttachSymbol so that it is also stored under the Folders key.
		/// </summary>
		internal PathAttribute()
		{
			this.dictionary = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary();
			this.dictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.Type] = GARSALIX.Components.PDF4NET.Core.PDFNames.Collection;
			this.AttachSymbol = new GARSALIX.Components.PDF4NET.Portfolios.PDFPortfolioFolder();
		}
		/// <summary>
		/// Wraps an existing dictionary. Sort, Schema and Folders are each turned into a typed
		/// object only when the entry is a dictionary; otherwise that field stays null.
		/// </summary>
		internal PathAttribute(GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary dictionary)
		{
			this.dictionary = dictionary;
			GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary sortDictionary = dictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.Sort] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary;
			if (sortDictionary != null)
			{
				this.sortInformation = new GARSALIX.Components.PDF4NET.Portfolios.PDFPortfolioSortInformation(sortDictionary);
			}
			GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary schemaDictionary = dictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.Schema] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary;
			if (schemaDictionary != null)
			{
				this.attributeDefinitions = new GARSALIX.Components.PDF4NET.Portfolios.PDFPortfolioAttributeDefinitions(schemaDictionary);
			}
			GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary foldersDictionary = dictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.Folders] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary;
			// With a Folders dictionary present, the root folder wraps it and the method ends
			// here. Without one, a fresh folder is created below and written into the wrapped
			// dictionary, so loading such a dictionary adds a Folders entry to it.
			if (foldersDictionary != null)
			{
				this.rootFolder = new GARSALIX.Components.PDF4NET.Portfolios.PDFPortfolioFolder(foldersDictionary);
				return;
			}
			this.AttachSymbol = new GARSALIX.Components.PDF4NET.Portfolios.PDFPortfolioFolder();
		}
		internal GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary GenerateStub
		{
			get
			{
				return this.dictionary;
			}
		}
		/// <summary>
		/// The getter reads the stored view string (the default string is used when it is absent)
		/// and maps it to Details, Tile or Hidden. Any string it does not recognise falls back to
		/// Details.
		/// </summary>
		internal GARSALIX.Components.PDF4NET.Portfolios.PDFPortfolioDisplayMode HideAssistant
		{
			get
			{
				GARSALIX.Components.PDF4NET.Portfolios.PDFPortfolioDisplayMode result = GARSALIX.Components.PDF4NET.Portfolios.PDFPortfolioDisplayMode.Details;
				string view = this.dictionary.UpdateServer(TextFileType.RemoveWindow(23553), TextFileType.RemoveWindow(932));
				if (view == TextFileType.RemoveWindow(932))
				{
					result = GARSALIX.Components.PDF4NET.Portfolios.PDFPortfolioDisplayMode.Details;
				}
				else if (view == TextFileType.RemoveWindow(22604))
				{
					result = GARSALIX.Components.PDF4NET.Portfolios.PDFPortfolioDisplayMode.Tile;
				}
				else if (view == TextFileType.RemoveWindow(23564))
				{
					result = GARSALIX.Components.PDF4NET.Portfolios.PDFPortfolioDisplayMode.Hidden;
				}
				return result;
			}
			set
			{
				// Builds the name from a prefix string plus the first character of the enum member
				// name. For example, Tile gives its T, which is then resolved through
				// PDFNames.GetMatchingName and stored under View.
				string name = TextFileType.RemoveWindow(177) + value.ToString().Substring(0, 1);
				this.dictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.View] = GARSALIX.Components.PDF4NET.Core.PDFNames.GetMatchingName(name);
			}
		}
		internal GARSALIX.Components.PDF4NET.Portfolios.PDFPortfolioItem ExtractPciture
		{
			get
			{
				return this.initialItem;
			}
			set
			{
				this.initialItem = value;
			}
		}
		internal GARSALIX.Components.PDF4NET.Portfolios.PDFPortfolioSortInformation NavigateTreeNode
		{
			get
			{
				return this.sortInformation;
			}
			set
			{
				// Writes to the dictionary only when the value differs from the current field.
				// Null assigns null to the Sort entry; otherwise the entry is the sort object's
				// dictionary.
				if (this.sortInformation != value)
				{
					this.sortInformation = value;
					if (this.sortInformation != null)
					{
						this.dictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.Sort] = this.sortInformation.RemoveWindow;
						return;
					}
					this.dictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.Sort] = null;
				}
			}
		}
		internal GARSALIX.Components.PDF4NET.Portfolios.PDFPortfolioAttributeDefinitions TestIcon
		{
			get
			{
				return this.attributeDefinitions;
			}
			set
			{
				// Same pattern as the sort setter: the Schema entry follows the attribute
				// definitions object, or is set to null when the object is null.
				if (this.attributeDefinitions != value)
				{
					this.attributeDefinitions = value;
					if (this.attributeDefinitions != null)
					{
						this.dictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.Schema] = this.attributeDefinitions.UnregisterSolution;
						return;
					}
					this.dictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.Schema] = null;
				}
			}
		}
		internal GARSALIX.Components.PDF4NET.Portfolios.PDFPortfolioFolder AttachSymbol
		{
			get
			{
				return this.rootFolder;
			}
			set
			{
				// Same pattern as the sort setter, for the Folders entry. The two constructors
				// rely on this setter to store a newly created root folder in the dictionary.
				if (this.rootFolder != value)
				{
					this.rootFolder = value;
					if (this.rootFolder != null)
					{
						this.dictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.Folders] = this.rootFolder.GenerateStub;
						return;
					}
					this.dictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.Folders] = null;
				}
			}
		}
	}
}
namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Wraps a dictionary container whose S entry is MCD. ReduceGroup, FindMenu and GenerateStub
	/// read and write its N, CT and D entries.
	/// </summary>
	internal class MethodFactory
	{
		private GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionaryContainer dictionary;
		private XmlFileContext mediaData;
		/// <summary>
		/// Creates the container with S set to MCD and a P sub-dictionary holding one TF string
		/// entry.
		/// </summary>
		internal MethodFactory()
		{
			this.dictionary = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionaryContainer();
			this.dictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.S] = GARSALIX.Components.PDF4NET.Core.PDFNames.MCD;
			GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary permissions = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary();
			permissions[GARSALIX.Components.PDF4NET.Core.PDFNames.TF] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosString(TextFileType.RemoveWindow(23960));
			this.dictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.P] = permissions;
		}
		internal GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionaryContainer UnregisterSolution
		{
			get
			{
				return this.dictionary;
			}
			set
			{
				this.dictionary = value;
			}
		}
		internal string ReduceGroup
		{
			get
			{
				// Reads through a string key with an empty-string default, so a missing entry
				// yields "" rather than null.
				return this.dictionary.UpdateServer(TextFileType.RemoveWindow(14887), "");
			}
			set
			{
				this.dictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.N] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosString(value);
			}
		}
		public string FindMenu
		{
			get
			{
				return this.dictionary.UpdateServer(TextFileType.RemoveWindow(23953), "");
			}
			set
			{
				// Stores the value as a PDFCosString under CT. The getter above reads it back
				// through UpdateServer with "" as the default.
				this.dictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.CT] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosString(value);
			}
		}
		internal XmlFileContext GenerateStub
		{
			get
			{
				return this.mediaData;
			}
			// There is no equality check here, unlike the PathAttribute setters, so each
			// assignment rewrites the D entry. Null sets D to null.
			set
			{
				this.mediaData = value;
				if (this.mediaData != null)
				{
					this.dictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.D] = this.mediaData.UnregisterSolution;
					return;
				}
				this.dictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.D] = null;
			}
		}
	}
}
namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Wraps a dictionary container whose Type is Rendition and S is MR. It exposes a name, a
	/// linked MethodFactory under C, and two values kept in nested P and then BE sub-dictionaries.
	/// </summary>
	internal class OptionsSettings
	{
		private GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionaryContainer dictionary;
		private MethodFactory mediaClip;
		/// <summary>
		/// Chains to the wrapping constructor with a new container and then fills in the defaults.
		/// Assigning FindMenu here also stores the new MethodFactory's container under C.
		/// </summary>
		internal OptionsSettings() : this(new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionaryContainer())
		{
			this.dictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.Type] = GARSALIX.Components.PDF4NET.Core.PDFNames.Rendition;
			this.dictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.S] = GARSALIX.Components.PDF4NET.Core.PDFNames.MR;
			this.FindMenu = new MethodFactory();
			// The setter writes only when the value differs from what the getter reports. With no
			// P entry yet, the getter reports false.
			this.GenerateStub = false;
		}
		internal OptionsSettings(GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionaryContainer dictionary)
		{
			this.dictionary = dictionary;
		}
		internal GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionaryContainer UnregisterSolution
		{
			get
			{
				return this.dictionary;
			}
		}
		internal string ReduceGroup
		{
			get
			{
				return this.dictionary.UpdateServer(TextFileType.RemoveWindow(14887), "");
			}
			set
			{
				// Null is passed on as a null N entry instead of being wrapped in a PDFCosString.
				if (value != null)
				{
					this.dictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.N] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosString(value);
					return;
				}
				this.dictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.N] = null;
			}
		}
		internal MethodFactory FindMenu
		{
			get
			{
				return this.mediaClip;
			}
			set
			{
				this.mediaClip = value;
				if (this.mediaClip != null)
				{
					this.dictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.C] = this.mediaClip.UnregisterSolution;
					return;
				}
				this.dictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.C] = null;
			}
		}
		/// <summary>
		/// The getter walks P, then BE, and reads a boolean through a string key with default
		/// false. A missing level at any point also yields false.
		/// </summary>
		internal bool GenerateStub
		{
			get
			{
				bool result = false;
				GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary playParameters = this.dictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.P] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary;
				if (playParameters != null)
				{
					GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary bestEffort = playParameters[GARSALIX.Components.PDF4NET.Core.PDFNames.BE] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary;
					if (bestEffort != null)
					{
						result = bestEffort.ClearDevice(TextFileType.RemoveWindow(13158), false);
					}
				}
				return result;
			}
			set
			{
				// The setter creates any missing P or BE dictionary on the way down and then
				// stores the flag as a PDFCosBoolean under BE's C key.
				if (value != this.GenerateStub)
				{
					GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary playParameters = this.dictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.P] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary;
					if (playParameters == null)
					{
						playParameters = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary();
						this.dictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.P] = playParameters;
					}
					GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary bestEffort = playParameters[GARSALIX.Components.PDF4NET.Core.PDFNames.BE] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary;
					if (bestEffort == null)
					{
						bestEffort = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary();
						playParameters[GARSALIX.Components.PDF4NET.Core.PDFNames.BE] = bestEffort;
					}
					bestEffort[GARSALIX.Components.PDF4NET.Core.PDFNames.C] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosBoolean(value);
				}
			}
		}
		/// <summary>
		/// A duration kept under P, then BE, then D. The value -1.0 stands for no duration entry,
		/// and 0.0 means D's S is F. Any positive value is read from D's T dictionary through a
		/// string key, with default -1.0.
		/// </summary>
		internal double HideAssistant
		{
			get
			{
				double result = -1.0;
				GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary playParameters = this.dictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.P] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary;
				if (playParameters != null)
				{
					GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary bestEffort = playParameters[GARSALIX.Components.PDF4NET.Core.PDFNames.BE] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary;
					if (bestEffort != null)
					{
						GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary duration = bestEffort[GARSALIX.Components.PDF4NET.Core.PDFNames.D] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary;
						if (duration != null)
						{
							string durationType = duration.UpdateServer(TextFileType.RemoveWindow(603), "");
							// The duration type string picks the result: one string constant means
							// a timed value is read from T, and another gives 0.0. Any other type
							// leaves -1.0.
							if (durationType == TextFileType.RemoveWindow(22604))
							{
								GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary timeSpan = duration[GARSALIX.Components.PDF4NET.Core.PDFNames.T] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary;
								if (timeSpan != null)
								{
									result = timeSpan.SaveResource(TextFileType.RemoveWindow(23822), -1.0);
								}
							}
							else if (durationType == TextFileType.RemoveWindow(14))
							{
								result = 0.0;
							}
						}
					}
				}
				return result;
			}
			set
			{
				// Negative values are rejected except the sentinel -1.0. For example, -0.5 throws
				// while -1.0 is accepted.
				if (value < 0.0 && value != -1.0)
				{
					throw new System.ArgumentOutOfRangeException(TextFileType.RemoveWindow(23981), TextFileType.RemoveWindow(23998));
				}
				// Comparing against the current getter result skips the write when nothing
				// changes. It also keeps the setter from creating empty P and BE dictionaries when
				// -1.0 is assigned and no duration exists.
				if (value != this.HideAssistant)
				{
					GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary playParameters = this.dictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.P] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary;
					if (playParameters == null)
					{
						playParameters = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary();
						this.dictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.P] = playParameters;
					}
					GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary bestEffort = playParameters[GARSALIX.Components.PDF4NET.Core.PDFNames.BE] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary;
					if (bestEffort == null)
					{
						bestEffort = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary();
						playParameters[GARSALIX.Components.PDF4NET.Core.PDFNames.BE] = bestEffort;
					}
					GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary duration = bestEffort[GARSALIX.Components.PDF4NET.Core.PDFNames.D] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary;
					// A missing D is created only for a real duration. For -1.0 on an existing D,
					// the local reference is cleared and RebuildToolbox is called on BE, so
					// nothing further is written.
					if (duration == null)
					{
						if (value != -1.0)
						{
							duration = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary();
							bestEffort[GARSALIX.Components.PDF4NET.Core.PDFNames.D] = duration;
						}
					}
					else if (value == -1.0)
					{
						duration = null;
						bestEffort.RebuildToolbox(TextFileType.RemoveWindow(932));
					}
					if (duration != null)
					{
						// 0.0 sets D's S to F and clears T.
						if (value == 0.0)
						{
							duration[GARSALIX.Components.PDF4NET.Core.PDFNames.S] = GARSALIX.Components.PDF4NET.Core.PDFNames.F;
							duration[GARSALIX.Components.PDF4NET.Core.PDFNames.T] = null;
							return;
						}
						// A positive value sets S to T and makes sure a T dictionary with S set to
						// S exists. The number is then stored as V. For example, 5.0 gives D = {S:
						// T, T: {S: S, V: 5}}.
						duration[GARSALIX.Components.PDF4NET.Core.PDFNames.S] = GARSALIX.Components.PDF4NET.Core.PDFNames.T;
						GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary timeSpan = duration[GARSALIX.Components.PDF4NET.Core.PDFNames.T] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary;
						if (timeSpan == null)
						{
							timeSpan = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary();
							timeSpan[GARSALIX.Components.PDF4NET.Core.PDFNames.S] = GARSALIX.Components.PDF4NET.Core.PDFNames.S;
							duration[GARSALIX.Components.PDF4NET.Core.PDFNames.T] = timeSpan;
						}
						timeSpan[GARSALIX.Components.PDF4NET.Core.PDFNames.V] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(value);
					}
				}
			}
		}
	}
}
namespace GARSALIX.Components.PDF4NET.Win
{
	internal class IconCollection
	{
		/// <summary>
		/// Scales a value by an alpha using integer shifts instead of a division. For inputs in
		/// 0..255 the result is value*alpha/255 rounded. For example, 255,255 gives p = 65153, then
		/// (65153 + 254) &gt;&gt; 8 = 255. Likewise 128,128 gives p = 16512, then (16512 + 64)
		/// &gt;&gt; 8 = 64.
		/// </summary>
		internal static int DisconnectAssistant(int value, int alpha)
		{
			int product = value * alpha + 128;
			return product + (product >> 8) >> 8;
		}
		/// <summary>
		/// Linear interpolation of y for x between (x0, y0) and (x1, y1). There is no clamping, so
		/// x outside the range extrapolates: x = 20 with (0, 0) and (10, 100) gives 200, and x = 5
		/// gives 50.
		/// </summary>
		internal static double RemoveWindow(double x, double x0, double x1, double y0, double y1)
		{
			// Equal x bounds would divide by zero, so y0 is returned instead.
			if (x0 == x1)
			{
				return y0;
			}
			// A flat segment returns y0 directly, since the formula would give the same value.
			if (y0 == y1)
			{
				return y0;
			}
			return y0 + (x - x0) * (y1 - y0) / (x1 - x0);
		}
		/// <summary>
		/// Returns the axis-aligned bounding rectangle of the points as x, y, width, height, built
		/// from the minimum and maximum coordinates.
		/// </summary>
		internal static GARSALIX.Components.PDF4NET.Graphics.PDFDisplayRectangle UnregisterSolution(GARSALIX.Components.PDF4NET.Graphics.PDFPoint[] points)
		{
			// The large sentinels are replaced by the first point's coordinates. For an empty
			// array they stay, giving x = 999999999 and width -1999999998.
			double minX = 999999999.0;
			double maxX = -999999999.0;
			double minY = 999999999.0;
			double maxY = -999999999.0;
			for (int i = 0; i < points.Length; i++)
			{
				if (points[i].X < minX)
				{
					minX = points[i].X;
				}
				if (points[i].X > maxX)
				{
					maxX = points[i].X;
				}
				if (points[i].Y < minY)
				{
					minY = points[i].Y;
				}
				if (points[i].Y > maxY)
				{
					maxY = points[i].Y;
				}
			}
			return new GARSALIX.Components.PDF4NET.Graphics.PDFDisplayRectangle(minX, minY, maxX - minX, maxY - minY);
		}
	}
}
