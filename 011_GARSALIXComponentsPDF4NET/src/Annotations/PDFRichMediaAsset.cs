/*
 * Wraps one rich media asset as an IconEditor stream object. The name lives on the IconEditor
 * itself, while data and MIME type go through its AddBuilder.ToggleFunction chain. The asset
 * collection reads this object through SortEmulator and stores its FindProject in the asset name
 * array.
 */
using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Win;
namespace GARSALIX.Components.PDF4NET.Annotations
{
	public class PDFRichMediaAsset
	{
		private IconEditor cosStream;
		/// <summary>
		/// Builds the whole AddBuilder.ToggleFunction chain here, so that the AssetData and
		/// MimeType setters have an object to write to.
		/// </summary>
		public PDFRichMediaAsset()
		{
			this.cosStream = new IconEditor();
			this.cosStream.AddBuilder = new CommandConverter();
			this.cosStream.AddBuilder.ToggleFunction = new ConnectionEditor();
		}
		public PDFRichMediaAsset(string assetName, byte[] assetData) : this()
		{
			this.AssetName = assetName;
			this.AssetData = assetData;
		}
		/// <summary>
		/// Does not chain to the parameterless constructor, so no new CommandConverter or
		/// ConnectionEditor is attached here.
		/// </summary>
		internal PDFRichMediaAsset(string assetName, PDFCosDictionary assetDictionary)
		{
			this.cosStream = new IconEditor(assetDictionary);
			this.AssetName = assetName;
		}
		/// <summary>
		/// The collections use this object's FindProject as the dictionary stored next to the asset
		/// name.
		/// </summary>
		internal IconEditor SortEmulator
		{
			get
			{
				return this.cosStream;
			}
			set
			{
				this.cosStream = value;
			}
		}
		public string AssetName
		{
			get
			{
				return this.cosStream.ToggleFunction;
			}
			set
			{
				// An empty name throws ArgumentNullException just as null does.
				if (string.IsNullOrEmpty(value))
				{
					throw new ArgumentNullException(TreeNodeStack.SortEmulator(598392));
				}
				this.cosStream.ToggleFunction = value;
			}
		}
		public byte[] AssetData
		{
			get
			{
				return this.cosStream.AddBuilder.ToggleFunction.FindProject;
			}
			set
			{
				// Null data is refused, but an empty array is accepted.
				if (value == null)
				{
					throw new ArgumentNullException();
				}
				this.cosStream.AddBuilder.ToggleFunction.FindProject = value;
			}
		}
		public string MimeType
		{
			get
			{
				return this.cosStream.AddBuilder.ToggleFunction.ToggleFunction;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					throw new ArgumentNullException(TreeNodeStack.SortEmulator(579842), TreeNodeStack.SortEmulator(579859));
				}
				this.cosStream.AddBuilder.ToggleFunction.ToggleFunction = value;
			}
		}
	}
}
