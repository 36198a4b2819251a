/*
 * Wraps a Collection dictionary and exposes its Sort, Schema and Folders entries as typed
 * portfolio objects, plus its View as a display mode. The constructor that takes a dictionary
 * wraps the sub-dictionaries it finds. The setters swap a wrapper and write its dictionary back
 * under the same key, or write null. TestDeployment is held only in a field and is never written
 * to the dictionary.
 */
using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.IO;
using GARSALIX.Components.PDF4NET.Portfolios;
namespace GARSALIX.Components.PDF4NET.Win
{	
	internal class OutlineTable
	{
		internal OutlineTable()
		{
			this.currentSession = new PDFCosDictionary();
			this.currentSession[PDFNames.Type] = (PDFCosObject)PDFNames.Collection;
			// Goes through the setter so the new root folder's dictionary is also stored under
			// Folders.
			this.ClonePackage = new PDFPortfolioFolder();
		}

		internal OutlineTable(PDFCosDictionary currentSession)
		{
			this.currentSession = currentSession;
			PDFCosDictionary sortDictionary = currentSession[PDFNames.Sort] as PDFCosDictionary;
			if (sortDictionary != null)
			{
				this.urlDisposed = new PDFPortfolioSortInformation(sortDictionary);
			}
			PDFCosDictionary schemaDictionary = currentSession[PDFNames.Schema] as PDFCosDictionary;
			if (schemaDictionary != null)
			{
				this.messageInitialized = new PDFPortfolioAttributeDefinitions(schemaDictionary);
			}
			PDFCosDictionary foldersDictionary = currentSession[PDFNames.Folders] as PDFCosDictionary;
			if (foldersDictionary != null)
			{
				// The field is set directly because Folders already holds this dictionary. When
				// Folders is missing, the setter below creates an empty folder and stores it.
				this.nextNames = new PDFPortfolioFolder(foldersDictionary);
				return;
			}
			this.ClonePackage = new PDFPortfolioFolder();
		}

		internal PDFCosDictionary ConnectAssistant
		{
			get
			{
				return this.currentSession;
			}
		}

		internal PDFPortfolioDisplayMode ClearDatabase
		{
			get
			{
				PDFPortfolioDisplayMode displayMode = PDFPortfolioDisplayMode.Details;
				// The default matches the Details comparison, so a missing or unrecognized view
				// returns Details.
				string viewName = this.currentSession.AllocateVector(AddinList.ToggleFile(23721), AddinList.ToggleFile(932));
				if (viewName == AddinList.ToggleFile(932))
				{
					displayMode = PDFPortfolioDisplayMode.Details;
				}
				else if (viewName == AddinList.ToggleFile(22723))
				{
					displayMode = PDFPortfolioDisplayMode.Tile;
				}
				else if (viewName == AddinList.ToggleFile(23732))
				{
					displayMode = PDFPortfolioDisplayMode.Hidden;
				}
				return displayMode;
			}
			set
			{
				// Appends the first letter of the enum name to a prefix, so Tile adds "T" and
				// Hidden adds "H". The result is stored under View as a name object.
				string val = AddinList.ToggleFile(177) + value.ToString().Substring(0, 1);
				this.currentSession[PDFNames.View] = (PDFCosObject)PDFNames.GetMatchingName(val);
			}
		}

		internal PDFPortfolioItem TestDeployment
		{
			get
			{
				// Kept only in this field; nothing here writes it to the dictionary.
				return this.valuesDisposed;
			}
			set
			{
				this.valuesDisposed = value;
			}
		}

		internal PDFPortfolioSortInformation ConnectDisk
		{
			get
			{
				return this.urlDisposed;
			}
			set
			{
				// Assigning the same instance does nothing. A different wrapper replaces Sort with
				// its dictionary, and null writes null to Sort.
				if (this.urlDisposed != value)
				{
					this.urlDisposed = value;
					if (this.urlDisposed != null)
					{
						this.currentSession[PDFNames.Sort] = (PDFCosObject)this.urlDisposed.ToggleFile;
						return;
					}
					this.currentSession[PDFNames.Sort] = null;
				}
			}
		}

		internal PDFPortfolioAttributeDefinitions NavigateProject
		{
			get
			{
				return this.messageInitialized;
			}
			set
			{
				// Same swap rule, applied to the Schema entry.
				if (this.messageInitialized != value)
				{
					this.messageInitialized = value;
					if (this.messageInitialized != null)
					{
						this.currentSession[PDFNames.Schema] = (PDFCosObject)this.messageInitialized.FreePciture;
					}
					else
					{
						this.currentSession[PDFNames.Schema] = null;
					}
				}
			}
		}

		internal PDFPortfolioFolder ClonePackage
		{
			get
			{
				return this.nextNames;
			}
			set
			{
				// Same swap rule, applied to Folders. Setting null clears the entry while the
				// field becomes null.
				if (this.nextNames != value)
				{
					this.nextNames = value;
					if (this.nextNames != null)
					{
						this.currentSession[PDFNames.Folders] = (PDFCosObject)this.nextNames.ConnectAssistant;
						return;
					}
					this.currentSession[PDFNames.Folders] = null;
				}
			}
		}

		/// <summary>
		/// The wrapped dictionary; every setter except TestDeployment's writes into it.
		/// </summary>
		private PDFCosDictionary currentSession;

		private PDFPortfolioItem valuesDisposed;

		private PDFPortfolioSortInformation urlDisposed;

		private PDFPortfolioAttributeDefinitions messageInitialized;

		private PDFPortfolioFolder nextNames;
	}
}
