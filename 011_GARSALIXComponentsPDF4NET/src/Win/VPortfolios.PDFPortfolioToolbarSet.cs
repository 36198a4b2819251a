/*
 * Wraps a portfolio collection dictionary and exposes its view mode, sort settings, schema and
 * root folder. Sort, schema and folder each keep a wrapper object and write that wrapper's
 * dictionary into the collection dictionary, or remove the entry when set to null. The public
 * constructor builds a new dictionary of Type Collection with an empty root folder. The internal
 * constructor wraps an existing dictionary, loads whichever entries are present, and creates a
 * root folder only if none exists. Toolbar is held in memory only.
 */
using System;
using System.Text;

using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Portfolios;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Represents the collection settings of a portfolio.
	/// </summary>
	internal class PDFPortfolioToolbarSet
	{
		//the cos dict that holds the current setup
		PDFCosDictionary _uiSetup;

		//the toolbar item
		PDFPortfolioItem _toolbar;

		//sort order
		PDFPortfolioSortInformation _sortInfo;

		//field mapping
		PDFPortfolioAttributeDefinitions _schema;

		//root folder
		PDFPortfolioFolder _folder;
		//---------------------------------------------------------------------
		internal PDFPortfolioToolbarSet()
		{
			_uiSetup = new PDFCosDictionary();
			_uiSetup[PDFNames.Type] = PDFNames.Collection;
			// Assigned through the property so the Folders entry is written into the new
			// dictionary.
			this.Folder = new PDFPortfolioFolder();
		}
		//---------------------------------------------------------------------
		internal PDFPortfolioToolbarSet(PDFCosDictionary collectionDict)
		{
			_uiSetup = collectionDict;

			PDFCosDictionary sortDict = collectionDict[PDFNames.Sort] as PDFCosDictionary;
			if (sortDict != null)
			{
				_sortInfo = new PDFPortfolioSortInformation(sortDict);
			}

			PDFCosDictionary schemaDict = collectionDict[PDFNames.Schema] as PDFCosDictionary;
			if (schemaDict != null)
			{
				_schema = new PDFPortfolioAttributeDefinitions(schemaDict);
			}

			PDFCosDictionary setupDict = collectionDict[PDFNames.Folders] as PDFCosDictionary;
			if (setupDict != null)
			{
				// Assigned to the field directly because the dictionary already holds this Folders
				// entry.
				_folder = new PDFPortfolioFolder(setupDict);
			}
			else
				this.Folder = new PDFPortfolioFolder();
		}
		//---------------------------------------------------------------------
		//Only for internal use.
		internal PDFCosDictionary CosDictionary
		{
			get { return _uiSetup; }
		}
		//---------------------------------------------------------------------
		/// <summary>
		/// Gets or sets the initial display mode. Default is PDFPortfolioDisplayMode.Details.
		/// </summary>
		internal PDFPortfolioDisplayMode InitialDisplay
		{
			get
			{
				PDFPortfolioDisplayMode displayMode = PDFPortfolioDisplayMode.Details;

				// An absent View entry reads as N, which maps to Details; an unknown value also
				// falls back to Details.
				string val = _uiSetup.GetString(PDFNames.View, PDFName.Key_N);
				switch (val)
				{
					case PDFName.Key_N:
						displayMode = PDFPortfolioDisplayMode.Details;
						break;
					case PDFName.Key_T:
						displayMode = PDFPortfolioDisplayMode.Tile;
						break;
					case PDFName.Key_H:
						displayMode = PDFPortfolioDisplayMode.Hidden;
						break;
					default:
						break;
				}

				return displayMode;
			}
			set
			{
				// The name is built from the first letter of the enum member, for example Tile
				// gives "/T", and is then resolved through PDFNames.GetMatchingName.
				string key = "/" + value.ToString().Substring(0, 1);

				_uiSetup[PDFNames.View] = PDFNames.GetMatchingName(key);
			}
		}
		//---------------------------------------------------------------------
		/// <summary>
		/// Gets or sets the toolbar item.
		/// </summary>
		internal PDFPortfolioItem Toolbar
		{
			get { return _toolbar; }
			set { _toolbar = value; }
		}
		//---------------------------------------------------------------------
		/// <summary>
		/// Gets or sets the sort information.
		/// </summary>
		internal PDFPortfolioSortInformation SortInformation
		{
			get { return _sortInfo; }
			set
			{
				// Compares by reference; when the value changes, the wrapper's dictionary is
				// stored under Sort, or the entry is removed for null.
				if (_sortInfo != value)
				{
					_sortInfo = value;
					if (_sortInfo != null)
						_uiSetup[PDFNames.Sort] = _sortInfo.CosDictionary;
					else
						_uiSetup[PDFNames.Sort] = null;
				}
			}
		}
		//---------------------------------------------------------------------
		/// <summary>
		/// Gets or sets the attribute definitions.
		/// </summary>
		internal PDFPortfolioAttributeDefinitions FieldMapping
		{
			get { return _schema; }
			set
			{
				// Same pattern as SortInformation, writing to the Schema entry.
				if (_schema != value)
				{
					_schema = value;
					if (_schema != null)
						_uiSetup[PDFNames.Schema] = _schema.CosDictionary;
					else
						_uiSetup[PDFNames.Schema] = null;
				}
			}
		}
		//---------------------------------------------------------------------
		/// <summary>
		/// Gets or sets the root folder of the portfolio.
		/// </summary>
		internal PDFPortfolioFolder Folder
		{
			get { return _folder; }
			set
			{
				// Same pattern, writing to the Folders entry that holds the root folder.
				if (_folder != value)
				{
					_folder = value;
					if (_folder != null)
						_uiSetup[PDFNames.Folders] = _folder.CosDictionary;
					else
						_uiSetup[PDFNames.Folders] = null;
				}
			}
		}
	}
}
