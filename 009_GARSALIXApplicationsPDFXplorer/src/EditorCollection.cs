/*
 * Names a resource for a content-stream operator and lazily resolves it into a ToolbarResolver by
 * searching outward from the SortOutline of SearchDockingPane. InsertPath writes the name's
 * CopyComponent, one extra byte and then the operator string, and it writes nothing when no name
 * is set.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Operators;

namespace GARSALIX.Applications.PDFXplorer
{
	public class EditorCollection : ToolbarSet
	{
		private ConditionCollection resourceName;

		private ToolbarResolver resolver;

		public ConditionCollection CopyMethod
		{
			get
			{
				return resourceName;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException(DeploymentProvider.FindCondition(416238));
				}
				resourceName = value;
			}
		}

		public ToolbarResolver FormatMenu
		{
			get
			{
				// The search runs only while no resolver is cached, so a later change to
				// CopyMethod does not start a new search. SearchDockingPane must be set first, or
				// reading SortOutline throws.
				if (resolver == null)
				{
					bool searching = FileStream.ProcessOutline(1428255) != 0;
					MethodStack current = base.SearchDockingPane.SortOutline;
					while (searching)
					{
						// The inner loop climbs pathEnabled links until it reaches a node with a
						// parentFont MethodStack or the chain ends.
						MethodStack resources = current[ActivitySite.parentFont] as MethodStack;
						while ((searching ? ((resources == null) ? 1 : 0) : FileStream.ProcessOutline(1428263)) != 0)
						{
							current = current[ActivitySite.pathEnabled] as MethodStack;
							if (current == null)
							{
								searching = (FileStream.ProcessOutline(1428259) != 0);
							}
							else
							{
								resources = (current[ActivitySite.parentFont] as MethodStack);
							}
						}
						if (resources != null)
						{
							// The sessionMap category is indexed by the resource name, and a
							// BookmarkStack hit becomes the cached resolver.
							MethodStack category = resources[ActivitySite.sessionMap] as MethodStack;
							if (category != null)
							{
								BookmarkStack entry = category[resourceName] as BookmarkStack;
								if (entry != null)
								{
									resolver = new ToolbarResolver(entry);
									searching = (FileStream.ProcessOutline(1428267) != 0);
								}
							}
						}
						// On a miss the search steps one node up and stops when there is none, so
						// the getter returns null if no node holds the name.
						if (resolver == null)
						{
							current = (current == null) ? null : (current[ActivitySite.pathEnabled] as MethodStack);
							searching = (current != null);
						}
					}
				}
				return resolver;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException(DeploymentProvider.FindCondition(416265));
				}
				resolver = value;
			}
		}

		public EditorCollection()
			: base((PDFContentStreamOperatorType)FileStream.ProcessOutline(1428275))
		{
		}

		public EditorCollection(ConditionCollection name)
			: base((PDFContentStreamOperatorType)FileStream.ProcessOutline(1428279))
		{
			resourceName = name;
		}

		/// <summary>
		/// The one-argument constructor accepts a null name, and in that case nothing is written.
		/// </summary>
		internal override void InsertPath(Stream stream)
		{
			if (resourceName != null)
			{
				BitmapHelper.FindCondition(stream, resourceName.CopyComponent);
				stream.WriteByte((byte)FileStream.ProcessOutline(1428271));
				base.InsertPath(stream);
			}
		}
	}
}
