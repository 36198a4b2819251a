/*
 * Builds a media rendition dictionary and maps its nested entries to simple properties. Players
 * keeps a MediaClipData in the C entry, while Permissions and DurationLimit read and write inside
 * P and then BE, creating those dictionaries on demand. Both of those setters first compare
 * against their getter and write nothing when the value is unchanged.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
	using System;
	using GARSALIX.Components.PDF4NET;
	using GARSALIX.Components.PDF4NET.Core;
	using GARSALIX.Components.PDF4NET.Core.Cos;

	class MediaRendition
	{
		#region private fields
		PDFCosDictionaryContainer map;
		MediaClipData view;
		#endregion

		#region constructors
		/// <summary>
		/// The chained constructor stores the new container first, so the Type, S, Players and
		/// Permissions assignments below all go to that map.
		/// </summary>
		internal MediaRendition() : this(new PDFCosDictionaryContainer())
		{
			map[PDFNames.Type] = PDFNames.Rendition;
			map[PDFNames.S] = PDFNames.MR;
			Players = new MediaClipData();
			Permissions = false;
		}

		/// <summary>
		/// Wraps an existing rendition map; the view field stays null, so Players returns null even
		/// if the map has a C entry.
		/// </summary>
		internal MediaRendition(PDFCosDictionaryContainer map)
		{
			this.map = map;
		}
		#endregion

		#region internal methods

		internal PDFCosDictionaryContainer CosObject
		{
			get { return map; }
		}

		/// <summary>
		/// Specifies the name of the rendition.
		/// </summary>
		internal string RenditionName
		{
			get { return map.GetString(PDFNames.N,""); }
			set
			{
				if (value != null)
					map[PDFNames.N] = new PDFCosString(value);
				else
					map[PDFNames.N] = null;
			}
		}

		internal MediaClipData Players
		{
			get { return view; }
			set
			{
				view = value;
				if (view != null)
					map[PDFNames.C] = view.CosObject;
				else
					map[PDFNames.C] = null;
			}
		}

		internal bool Permissions
		{
			get
			{
				bool bPermission = false;
				PDFCosDictionary pdd = map[PDFNames.P] as PDFCosDictionary;
				if (pdd != null)
				{
					PDFCosDictionary bev = pdd[PDFNames.BE] as PDFCosDictionary;
					if (bev != null)
					{
						// The getter reads C, the same key the setter writes.
						bPermission = bev.GetBoolean(PDFNames.C, false);
					}
				}
				return bPermission;
			}
			set
			{
				// Because the getter reads false when P, BE or C is missing, setting false on a
				// fresh map creates nothing; only true builds the P/BE chain.
				if (value != Permissions)
				{
					PDFCosDictionary pdd = map[PDFNames.P] as PDFCosDictionary;
					if (pdd == null)
					{
						pdd = new PDFCosDictionary();
						map[PDFNames.P] = pdd;
					}

					PDFCosDictionary bev = pdd[PDFNames.BE] as PDFCosDictionary;
					if (bev == null)
					{
						bev = new PDFCosDictionary();
						pdd[PDFNames.BE] = bev;
					}

					bev[PDFNames.C] = new PDFCosBoolean(value);
				}
			}
		}

		internal double DurationLimit
		{
			get
			{
				// -1 means no limit; it is returned when any level is missing, when S is neither T
				// nor F, or when T lacks V.
				double iDurationLimit = -1;
				PDFCosDictionary pdd = map[PDFNames.P] as PDFCosDictionary;
				if (pdd != null)
				{
					PDFCosDictionary bev = pdd[PDFNames.BE] as PDFCosDictionary;
					if (bev != null)
					{
						PDFCosDictionary mcd = bev[PDFNames.D] as PDFCosDictionary;
						if (mcd != null)
						{
							string sType = mcd.GetString(PDFNames.S,"");

							if (sType == "T")
							{
								PDFCosDictionary to = mcd[PDFNames.T] as PDFCosDictionary;
								if (to != null)
								{
									iDurationLimit = to.GetDouble(PDFNames.V,-1);
								}
							}
							else if (sType == "F")
							{
								iDurationLimit = 0;
							}
						}
					}
				}
				return iDurationLimit;
			}
			set
			{
				// Only -1 is accepted below zero, since it is the no-limit value.
				if (value < 0 && value != -1)
					throw new ArgumentOutOfRangeException("Duration", "Argument must be 0 or positive!");

				if (value != DurationLimit)
				{
					PDFCosDictionary pdd = map[PDFNames.P] as PDFCosDictionary;
					if (pdd == null)
					{
						pdd = new PDFCosDictionary();
						map[PDFNames.P] = pdd;
					}

					PDFCosDictionary bev = pdd[PDFNames.BE] as PDFCosDictionary;
					if (bev == null)
					{
						bev = new PDFCosDictionary();
						pdd[PDFNames.BE] = bev;
					}

					PDFCosDictionary mcd = bev[PDFNames.D] as PDFCosDictionary;
					if (mcd == null)
					{
						if (value != -1)
						{
							mcd = new PDFCosDictionary();
							bev[PDFNames.D] = mcd;
						}
					}
					else if (value == -1)
					{
						// Switching to -1 drops the D dictionary so the getter falls back to -1.
						mcd = null;
						bev.Remove("D");
					}

					if (mcd != null)
					{
						// 0 stores S as F and clears T; a positive value such as 2.5 stores S as T
						// plus a T dictionary whose V is 2.5, and that dictionary's own S is set
						// only when it is first created.
						if (value == 0)
						{
							mcd[PDFNames.S] = PDFNames.F;
							mcd[PDFNames.T] = null;
						}
						else
						{
							mcd[PDFNames.S] = PDFNames.T;

							PDFCosDictionary to = mcd[PDFNames.T] as PDFCosDictionary;
							if (to == null)
							{
								to = new PDFCosDictionary();
								to[PDFNames.S] = PDFNames.S;
								mcd[PDFNames.T] = to;
							}

							to[PDFNames.V] = new PDFCosNumber(value);
						}
					}
				}
			}
		}
		#endregion
	}
}
