/*
 * Wraps a PDF Cos stream that holds an embedded file's data and exposes its bytes, subtype and
 * dates. Setting the bytes stores them through ToolboxAttribute.DisposeRegistry, marks the stream
 * FlateDecode, records the original length and stamps the modification date. Both dates live in a
 * Params dictionary that setters create on demand. Subtype is stored as a name with a prefix and
 * read back without it.
 */
using System;
using System.IO;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Embedded file stream data.
	/// </summary>
	internal class ToolboxToken
	{
		// Cos stream
		private PDFCosStream userDataAvailable;

		/// <summary>
		/// Constructor.
		/// </summary>
		internal ToolboxToken()
		{
			// A fresh empty stream; Params and Subtype are absent until a setter adds them.
			userDataAvailable = new PDFCosStream();
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		internal ToolboxToken(PDFCosStream userDataAvailable)
		{
			this.userDataAvailable = userDataAvailable;
		}

		/// <summary>
		/// Gets the underlying Cos stream.
		/// </summary>
		internal PDFCosStream CloneToolbox
		{
			get
			{
				return userDataAvailable;
			}
		}

		/// <summary>
		/// Gets or sets embedded file as an array of bytes.
		/// </summary>
		internal byte[] BatchBuildPath
		{
			get
			{
				return (userDataAvailable.DecodedStream as PDFBlockStream).ConnectAspect();
			}
			set
			{
				if(value == null)
				{
					throw new ArgumentNullException(ConditionType.CloneToolbox(428), ConditionType.CloneToolbox(445));
				}

				// Filter declares FlateDecode for the stored data, while DL and Params Size both
				// keep the unencoded length; a 1000-byte array gives 1000 in each, whatever length
				// is stored.
				userDataAvailable.InternalStream = ToolboxAttribute.DisposeRegistry(new MemoryStream(value));
				userDataAvailable[PDFNames.Filter] = PDFNames.FlateDecode;
				userDataAvailable[PDFNames.DL]     = new PDFCosNumber(value.Length);

				// An existing Params dictionary is reused, so a creation date already set is kept
				// and only Size is overwritten.
				PDFCosDictionary paramsDictionary = userDataAvailable[PDFNames.Params] as PDFCosDictionary;
				if(paramsDictionary == null)
				{
					paramsDictionary = new PDFCosDictionary();
					userDataAvailable[PDFNames.Params] = paramsDictionary;
				}
				
				paramsDictionary[PDFNames.Size] = new PDFCosNumber(value.Length);

				// Set modification date
				this.SortWindow = System.DateTime.Now;
			}
		}
		
		/// <summary>
		/// Gets or sets subtype of embedded file.
		/// </summary>
		internal string DeployMenu
		{
			get
			{
				string subtypeString = userDataAvailable.AttachAspect(ConditionType.CloneToolbox(494), "");
				// Empty means no Subtype entry; otherwise the first character is dropped before
				// PathInfo.SortWindow converts the rest.
				if(subtypeString.Length > 0)
				{
					subtypeString = PathInfo.SortWindow(subtypeString.Substring(1));
				}

				return subtypeString;
			}
			// The stored name is CloneToolbox(177) followed by the value, which the getter's
			// Substring(1) removes again.
			set
			{
				// Check input parameters
				PathInfo.CheckPlugin(value);

				// Set subtype string
				userDataAvailable[PDFNames.Subtype] = new PDFCosName(ConditionType.CloneToolbox(177) + value);
			}
		}

		/// <summary>
		/// Gets or sets creation date.
		/// </summary>
		internal DateTime CheckPlugin
		{
			get
			{
				// DateTime.MinValue is returned when Params is missing or the entry is empty.
				DateTime result = DateTime.MinValue;
				PDFCosDictionary paramsDictionary = userDataAvailable[PDFNames.Params] as PDFCosDictionary;
				if(paramsDictionary != null)
				{
					string resultString = paramsDictionary.AttachAspect(ConditionType.CloneToolbox(283), "");
					if(resultString != "")
					{
						result = ActivatorOptions.ExtractLine(resultString);
					}
				}

				return result;

			}
			set
			{
				// Params is created on demand, so a date can be set before any bytes are assigned.
				PDFCosDictionary paramsDictionary = userDataAvailable[PDFNames.Params] as PDFCosDictionary;
				if(paramsDictionary == null)
				{
					paramsDictionary = new PDFCosDictionary();
					userDataAvailable[PDFNames.Params] = paramsDictionary;
				}			
				
				paramsDictionary[PDFNames.CreationDate] = new PDFCosString(ActivatorOptions.SortWindow(value));
			}
		}

		/// <summary>
		/// Gets or sets modification date.
		/// </summary>
		public DateTime SortWindow
		{
			get
			{
				DateTime result = DateTime.MinValue;
				PDFCosDictionary paramsDictionary = userDataAvailable[PDFNames.Params] as PDFCosDictionary;
				if(paramsDictionary != null)
				{
					string resultString = paramsDictionary.AttachAspect(ConditionType.CloneToolbox(310), "");
					if(resultString != "")
					{
						result = ActivatorOptions.ExtractLine(resultString);
					}
				}
				return result;
			}
			set
			{
				PDFCosDictionary paramsDictionary = userDataAvailable[PDFNames.Params] as PDFCosDictionary;
				if(paramsDictionary == null)
				{
					paramsDictionary = new PDFCosDictionary();
					userDataAvailable[PDFNames.Params] = paramsDictionary;
				}			
				
				// The byte setter also writes this entry, so an explicit set afterwards replaces
				// that automatic stamp.
				paramsDictionary[PDFNames.ModDate] = new PDFCosString(ActivatorOptions.SortWindow(value));
			}
		}
	}
}
