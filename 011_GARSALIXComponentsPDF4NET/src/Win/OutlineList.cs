/*
 * Property bag with no logic: three strings, a PDFCosArray and six Int64 values, each exposed by a
 * read-write property with a different name. Nothing is validated, so callers may store any value,
 * including null.
 */
using System;
using APT = GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Encodings;
using GARSALIX.Components.PDF4NET.Graphics.Fonts;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.TrueType;
using GARSALIX.Components.PDF4NET.Win;
using N = GARSALIX.Components.PDF4NET;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class OutlineList
	{
		private String cancelCache;
		private String messageLength;
		private String[] versionEnabled;
		/// <summary>
		/// Null until ReduceAspect is assigned; the strings and the string array likewise start
		/// null.
		/// </summary>
		private PDFCosArray addressCount;
		/// <summary>
		/// All six Int64 fields start at 0x7fffffffffffffff, which is Int64.MaxValue, rather than
		/// 0. A property that is never assigned therefore reads back as 9223372036854775807, which
		/// differs from a stored zero.
		/// </summary>
		private Int64 optionsHeader = 0x7fffffffffffffff;
		private Int64 childName = 0x7fffffffffffffff;
		private Int64 parentCaption = 0x7fffffffffffffff;
		private Int64 pathList = 0x7fffffffffffffff;
		private Int64 categoryHandle = 0x7fffffffffffffff;
		private Int64 rootData = 0x7fffffffffffffff;

		internal OutlineList()
		{
		}

		#region properties

		internal String AttachSymbol
		{
			get { return cancelCache; }
			set { cancelCache = value; }
		}

		internal String DisposeMemory
		{
			get { return messageLength; }
			set { messageLength = value; }
		}

		internal String[] SaveBitmap
		{
			get { return versionEnabled; }
			set { versionEnabled = value; }
		}

		internal Int64 HideDevice
		{
			get { return optionsHeader; }
			set { optionsHeader = value; }
		}

		internal Int64 CleanToolbox
		{
			get { return childName; }
			set { childName = value; }
		}

		internal Int64 NavigatePartition
		{
			get { return parentCaption; }
			set { parentCaption = value; }
		}

		internal Int64 CloseDeployment
		{
			get { return pathList; }
			set { pathList = value; }
		}

		internal Int64 NavigateNode
		{
			get { return categoryHandle; }
			set { categoryHandle = value; }
		}

		internal Int64 CopyProject
		{
			get { return rootData; }
			set { rootData = value; }
		}

		internal PDFCosArray ReduceAspect
		{
			get { return addressCount; }
			set { addressCount = value; }
		}
		#endregion
	}
}
