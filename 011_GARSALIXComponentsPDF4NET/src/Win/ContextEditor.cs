using System;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// File specification of an embedded file.
	/// </summary>
	internal class ContextEditor
	{
		// Cos dictionary
		private PDFCosDictionary userDataAvailable;
		// Embedded file stream
		private MethodSite uriDisposed;

		/// <summary>
		/// Constructor.
		/// </summary>
		internal ContextEditor() : this(new PDFCosDictionaryContainer())
		{
			// The chained constructor runs first, so the Type entry is added only for new
			// specifications, never to a dictionary passed in.
			userDataAvailable[PDFNames.Type] = PDFNames.Filespec;

		}

		/// <summary>
		/// Constructor.
		/// </summary>
		internal ContextEditor(PDFCosDictionary userDataAvailable)
		{
			this.userDataAvailable = userDataAvailable;

			// An existing EF entry is wrapped once here; later changes go through SortWindow so
			// the field and dictionary stay in step.
			PDFCosDictionary eeCosDictionary = userDataAvailable[PDFNames.EF] as PDFCosDictionary;
			if(eeCosDictionary != null)
			{
				uriDisposed = new MethodSite(eeCosDictionary);
			}
		}

		/// <summary>
		/// Gets the underlying Cos dictionary.
		/// </summary>
		internal PDFCosDictionary BatchBuildPath
		{
			get
			{
				return userDataAvailable;
			}
		}

		/// <summary>
		/// Gets or sets filename equivalent of embedded file.
		/// </summary>
		internal string DeployMenu
		{
			get
			{
				// The first key read wins; the second is only a fallback, and an empty string
				// comes back when neither is present.
				string fileName = userDataAvailable.AttachAspect(ConditionType.CloneToolbox(511), null);
				if(fileName == null)
				{
					fileName = userDataAvailable.AttachAspect(ConditionType.CloneToolbox(14), "");
				}

				return fileName;
			}
			set
			{
				// Empty names are rejected as well as null, so both name entries always hold the
				// same non-empty string.
				if(String.IsNullOrEmpty(value))
				{
					throw new ArgumentNullException(ConditionType.CloneToolbox(518));
				}

				userDataAvailable[PDFNames.F ] = new PDFCosString(value);
				userDataAvailable[PDFNames.UF] = new PDFCosString(value);
			}
		}

		/// <summary>
		/// Gets or sets description of embedded file.
		/// </summary>
		internal string CheckPlugin
		{
			get
			{
				return userDataAvailable.AttachAspect(ConditionType.CloneToolbox(535), "");
			}
			set
			{
				if(value != null)
				{
					userDataAvailable[PDFNames.Desc] = new PDFCosString(value);
				}
				else
				{
					// Assigning null clears the description entry instead of storing an empty
					// string.
					userDataAvailable[PDFNames.Desc] = null;
				}
			}
		}

		/// <summary>
		/// Gets or sets stream.
		/// </summary>
		internal MethodSite SortWindow
		{
			get
			{
				return uriDisposed;
			}
			set
			{
				uriDisposed = value;
				if(uriDisposed != null)
				{
					userDataAvailable[PDFNames.EF] = uriDisposed.BatchBuildPath;
				}
				else
				{
					// Clearing the stream also clears the EF entry, so the dictionary never points
					// at a detached stream.
					userDataAvailable[PDFNames.EF] = null;
				}
			}
		}
	}
}
