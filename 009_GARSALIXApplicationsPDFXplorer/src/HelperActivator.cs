/*
 * Holds the layout containers built from NodeSettings nodes and the loader that produces them.
 * ConfigService keeps an ordered node list, measures it, and writes it with spare width spread
 * over nodes whose ExitProject is true. NetworkEventArgs and EmulatorType differ in where each
 * added node is inserted, chosen from the node's CheckBookmark and the previous node's. They also
 * differ in whether their text is read forward or backward. ResourceLoader.AttachView picks
 * between a WindowEditor, built from ConnectionAttribute.OpenNetwork nodes, and an AssistantSite,
 * based on the tree's flag. ClientConverter is the read-only list of ActivatorSet items that
 * loaders return.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	public abstract class ActivatorSet
	{
		/// <summary>
		/// This can be null: ConfigService passes null and overrides BuildFile. Reading BuildFile
		/// or DeleteDomain from the base with a null collection throws NullReferenceException.
		/// </summary>
		private IconCollection keywordsID;

		internal ActivatorSet(IconCollection keywordsID)
		{
			this.keywordsID = keywordsID;
		}

		public virtual string ToggleAssistant
		{
			get 
			{
				return "";
			}
		}

		public IconCollection AttachView
		{
			get
			{
				return keywordsID;
			}
			internal set
			{
				keywordsID = value;
			}
		}

		internal virtual double BuildFile
		{
			get
			{
				return keywordsID.BuildFile;
			}
		}

		/// <summary>
		/// Returns the same collection value as BuildFile.
		/// </summary>
		internal virtual double DeleteDomain
		{
			get
			{
				return keywordsID.BuildFile;
			}
		}

		internal virtual bool DeployEditor
		{
			get 
			{
				return QueueHelper.SearchFile(1436654) != 0;
			}
		}

		internal virtual void LoadOutline(Stream keywordsID, byte[] windowAvailable, byte[] firstCategory, double lastHandler)
		{
		}

		/// <summary>
		/// Delegates to ToggleAssistant, so subclasses that override the text also change ToString.
		/// </summary>
		public override string ToString()
		{
			return ToggleAssistant;
		}
	}

	internal class NetworkEventArgs : ConfigService
	{
		internal NetworkEventArgs()
		{
		}

		public override string ToggleAssistant
		{
			get 
			{
				// The node texts are joined in list order.
				StringBuilder column_options = new StringBuilder();
				for (int i = QueueHelper.SearchFile(1436658); i < windowAvailable.Count; i += QueueHelper.SearchFile(1436662))
				{
					column_options.Append(windowAvailable[i].ResolvePane);
				}
				return column_options.ToString();
			}
		}

		internal override bool DeployEditor
		{
			get 
			{
				// An empty list yields a constant; otherwise the result depends on the kind of the
				// last node.
				return ((windowAvailable.Count > QueueHelper.SearchFile(1436666)) ?
					((int)windowAvailable[windowAvailable.Count - QueueHelper.SearchFile(1436674)].AttachView == QueueHelper.SearchFile(1436678) ? 1 : 0) :
					(QueueHelper.SearchFile(1436670))) != 0;
			}
		}

		internal override ConfigService ToggleBitmap()
		{
			return new NetworkEventArgs();
		}

		/// <summary>
		/// Nodes whose CheckBookmark matches the constant are appended. Others start a run at the
		/// end, when there is no previous node or the previous one matches the other constant, and
		/// record that position in lastHandler. Otherwise they are inserted at lastHandler, so
		/// consecutive nodes of one run end up in reverse arrival order.
		/// </summary>
		internal override void IncreaseXmlFile(NodeSettings keywordsID)
		{
			if ((int)keywordsID.CheckBookmark == QueueHelper.SearchFile(1436682))
			{
				windowAvailable.Add(keywordsID);
			}
			else
			{
				if ((firstCategory == null ? QueueHelper.SearchFile(1436690) : (int)firstCategory.CheckBookmark == QueueHelper.SearchFile(1436686) ? 1 : 0) != 0)
				{
					windowAvailable.Add(keywordsID);
					lastHandler = windowAvailable.Count - QueueHelper.SearchFile(1436694);
				}
				else
				{
					windowAvailable.Insert(lastHandler, keywordsID);
				}
			}
			// The node just added is kept so the next call can tell whether it continues the same
			// run.
			firstCategory = keywordsID;
		}
	}

	internal class EmulatorType : ConfigService
	{
		internal EmulatorType()
		{
		}

		public override string ToggleAssistant
		{
			get 
			{
				StringBuilder column_options = new StringBuilder();
				// The node texts are joined from the last node back to the first.
				for (int i = windowAvailable.Count - QueueHelper.SearchFile(1436698); (i < QueueHelper.SearchFile(1436706) ? 1 : 0) == QueueHelper.SearchFile(1436710); i -= QueueHelper.SearchFile(1436702))
				{
					column_options.Append(windowAvailable[i].ResolvePane);
				}
				return column_options.ToString();
			}
		}

		internal override bool DeployEditor
		{
			get 
			{
				// An empty list yields a constant; otherwise the result depends on the kind of the
				// first node.
				return ((windowAvailable.Count <= QueueHelper.SearchFile(1436714)) ?
					(QueueHelper.SearchFile(1436726)) :
					((int)windowAvailable[QueueHelper.SearchFile(1436718)].AttachView == QueueHelper.SearchFile(1436722) ? 1 : 0)) != 0;
			}
		}

		/// <summary>
		/// The last index ConfigService.LoadOutline walks to.
		/// </summary>
		internal override int ListActivity
		{
			get 
			{
				return windowAvailable.Count - QueueHelper.SearchFile(1436742);
			}
		}

		internal override ConfigService ToggleBitmap()
		{
			return new EmulatorType();
		}

		/// <summary>
		/// Matching nodes go in at a fixed position. Others either start a run at a fixed position
		/// and reset lastHandler, or go in at lastHandler and advance it, so a run keeps its
		/// arrival order there.
		/// </summary>
		internal override void IncreaseXmlFile(NodeSettings keywordsID)
		{
			if ((int)keywordsID.CheckBookmark == QueueHelper.SearchFile(1436770))
			{
				windowAvailable.Insert(QueueHelper.SearchFile(1436774), keywordsID);
			}
			else
			{
				if ((firstCategory == null ? QueueHelper.SearchFile(1436782) : (int)firstCategory.CheckBookmark == QueueHelper.SearchFile(1436778) ? 1 : 0) != 0)
				{
					windowAvailable.Insert(QueueHelper.SearchFile(1436786), keywordsID);
					lastHandler = QueueHelper.SearchFile(1436790);
				}
				else
				{
					windowAvailable.Insert(lastHandler,keywordsID);
					lastHandler += QueueHelper.SearchFile(1436794);
				}
			}
			firstCategory = keywordsID;
		}
	}

	internal partial class ConfigService:ActivatorSet
	{
		/// <summary>
		/// windowAvailable is the ordered node list, firstCategory the node added most recently,
		/// and lastHandler the insertion index of the current run.
		/// </summary>
		protected List<NodeSettings> windowAvailable;
		protected NodeSettings firstCategory;
		protected int lastHandler;

		internal ConfigService() : base(null)
		{
            windowAvailable = new List<NodeSettings>();
			firstCategory = null;
			lastHandler = QueueHelper.SearchFile(1436970);
		}
		
		/// <summary>
		/// Total width is the sum of every node's LoadOutline.
		/// </summary>
		internal override double BuildFile
		{
			get 
			{
				double available_length = QueueHelper.ToggleAssistant(1436798);
				for (int i = QueueHelper.SearchFile(1436806); i < windowAvailable.Count; i += QueueHelper.SearchFile(1436810))
				{
					available_length += windowAvailable[i].LoadOutline();
				}
				return available_length;
			}
		}
		
		internal virtual int OpenNetwork
		{
            get { return QueueHelper.SearchFile(1436814); }
        }

		internal virtual ConfigService ToggleBitmap()
		{
			return null;
		}

		internal virtual void IncreaseXmlFile(NodeSettings keywordsID)
		{
			windowAvailable.Add(keywordsID);
		}

		/// <summary>
		/// The parameters keywordsID, windowAvailable and firstCategory are the stream, the scratch
		/// buffer and the number buffer, while this.windowAvailable is the node list. lastHandler
		/// is the target width. Both passes walk from OpenNetwork to ListActivity and skip nodes of
		/// one AttachView kind.
		/// </summary>
		internal override void LoadOutline(Stream keywordsID, byte[] windowAvailable, byte[] firstCategory, double lastHandler)
		{
			double injected_byte_length = QueueHelper.ToggleAssistant(1436866);

			int begin = this.OpenNetwork;
			int end = this.ListActivity;
			// With a positive target, spare width is shared among ExitProject nodes. For example,
			// target 100 with two such nodes of width 30 each gives (100 - 60) / 2 = 20 extra per
			// node. The target is then replaced by a constant.
			if (lastHandler > QueueHelper.ToggleAssistant(1436874))
			{
				int row_length = QueueHelper.SearchFile(1436882);
				double real_length = QueueHelper.ToggleAssistant(1436886);
				for (int i = begin; (i > end ? 1 : 0) == QueueHelper.SearchFile(1436906); i += QueueHelper.SearchFile(1436902))
				{
					if ((int)this.windowAvailable[i].AttachView == QueueHelper.SearchFile(1436894)) continue;
					if (this.windowAvailable[i].ExitProject)
					{
						row_length += QueueHelper.SearchFile(1436898);
					}
					real_length += this.windowAvailable[i].LoadOutline();
				}

				if (row_length > QueueHelper.SearchFile(1436910))
				{
					injected_byte_length = (lastHandler - real_length) / row_length;
					lastHandler = QueueHelper.ToggleAssistant(1436914);
				}
			}

			double buffer_size = QueueHelper.ToggleAssistant(1436922);
			for (int i = begin; (i > end ? 1 : 0) == QueueHelper.SearchFile(1436958); i += QueueHelper.SearchFile(1436954))
			{
				if ((int)this.windowAvailable[i].AttachView == QueueHelper.SearchFile(1436930)) continue;
				// Each node writes itself. Its width, plus any injected extra, is added to
				// buffer_size.
				bool r = this.windowAvailable[i].IncreaseXmlFile(keywordsID, windowAvailable, firstCategory, lastHandler);

				buffer_size += this.windowAvailable[i].LoadOutline();
				if ((!this.windowAvailable[i].ExitProject ? QueueHelper.SearchFile(1436942) : injected_byte_length > QueueHelper.ToggleAssistant(1436934) ? 1 : 0) != 0)
				{
					ClientHelper.DisposeDockingPane(keywordsID, injected_byte_length, QueueHelper.ToggleAssistant(1436946));
					buffer_size += injected_byte_length;
				}
				
			}
			// Moving back by the total width returns the position to where the line started.
			ClientHelper.DisposeDockingPane(keywordsID, -buffer_size, QueueHelper.ToggleAssistant(1436962));
		}
	}

	/// <summary>
	/// ReadOnlyCollection wraps the given list without copying it, so later changes to that list
	/// show through.
	/// </summary>
	public class ClientConverter : System.Collections.ObjectModel.ReadOnlyCollection<ActivatorSet>
	{
		internal ClientConverter(IList<ActivatorSet> keywordsID) : base(keywordsID)
		{
		}
	}

	public class ResourceLoader
	{
		protected NodeQueue keywordsID;
		protected string windowAvailable;
		protected OptionsTree firstCategory;

		protected ResourceLoader(string keywordsID, OptionsTree windowAvailable)
		{
			this.windowAvailable = keywordsID;
			this.firstCategory = windowAvailable;
			this.keywordsID = (NodeQueue)QueueHelper.SearchFile(1436986);
		}

		internal NodeQueue IncreaseXmlFile
		{
			get
			{
				return keywordsID;
			}
			set
			{
				keywordsID = value;
			}
		}

		internal string OpenNetwork
		{
			get
			{
				return windowAvailable;
			}
		}

		internal OptionsTree ListActivity
		{
			get
			{
				return firstCategory;
			}
		}

		internal virtual void ToggleDialog(char[] keywordsID)
		{
		}

		internal virtual void ToggleAssistant(char[] keywordsID)
		{
		}

		internal virtual void BuildFile(NodeSettings keywordsID)
		{
		}

		internal virtual double DeleteDomain()
		{
			return QueueHelper.ToggleAssistant(1436974);
		}

		internal virtual ClientConverter DeployEditor(DriveTable keywordsID)
		{
			return null;
		}

		internal virtual bool LoadOutline(Stream keywordsID, byte[] windowAvailable, byte[] firstCategory, double lastHandler)
		{
			return QueueHelper.SearchFile(1436982) != 0;
		}

		internal virtual void ToggleBitmap(Stream keywordsID, byte[] windowAvailable , byte[] firstCategory, string lastHandler, QueueQueue previousLock, double uriSet, double urlCollection, double urlLength)
		{
		}
		
		/// <summary>
		/// A null tree is rejected first. FormatTextFile, which reads the tree's DeleteEditor flag,
		/// then decides between expanding a ConnectionAttribute into nodes for WindowEditor and
		/// using AssistantSite.
		/// </summary>
		internal static ResourceLoader AttachView(string keywordsID, OptionsTree windowAvailable, NodeQueue firstCategory)
		{
			if (windowAvailable == null) throw new ArgumentNullException(LineManager.ExtractControl(416899));
			if (NodeSettings.FormatTextFile(keywordsID, windowAvailable))
			{
				ConnectionAttribute connection = new ConnectionAttribute(keywordsID, windowAvailable, firstCategory);
				List<NodeSettings> services = connection.OpenNetwork();
				return new WindowEditor(services, firstCategory);
			}
			else
			{
				return new AssistantSite(keywordsID, windowAvailable);
			}
		}
	}
}
