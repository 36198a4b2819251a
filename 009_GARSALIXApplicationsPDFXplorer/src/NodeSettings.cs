/*
 * Base node for layout: holds the text, the OptionsTree, a NodeQueue direction (previousLock) and
 * an AssemblyDictionary kind (lastHandler). Its virtual members return defaults, and
 * ConnectionAttribute and FunctionDesigner override the measuring and writing ones. JoinStub
 * builds a ConnectionAttribute when the tree's DeleteEditor flag is set, and a SymbolConverter
 * otherwise.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	internal class NodeSettings
	{
		protected AssemblyDictionary lastHandler;
		protected NodeQueue previousLock;
		protected string uriSet;
		protected OptionsTree urlCollection;

		protected NodeSettings(string keywordsID, OptionsTree windowAvailable)
		{
			this.uriSet = keywordsID;
			this.urlCollection = windowAvailable;
			// A default direction; subclasses overwrite it after this constructor returns.
			previousLock = (NodeQueue)QueueHelper.SearchFile(1436610);
		}

		internal AssemblyDictionary AttachView
		{
			get
			{
				return lastHandler;
			}
			set
			{
				lastHandler = value;
			}
		}

		internal bool ExitProject
		{
			get 
			{
				// A zero kind yields a constant; any other kind is compared with a constant.
				// ConfigService.LoadOutline uses this to decide which nodes receive spare width.
				return ((int)this.lastHandler == 0 ? QueueHelper.SearchFile(1436594) : (int)this.lastHandler == QueueHelper.SearchFile(1436590) ? 1 : 0) != 0;
			}
		}

		internal NodeQueue CheckBookmark
		{
			get 
			{
				return previousLock;
			}
			set
			{
				this.previousLock = value;
			}
		}
		
		internal string ResolvePane
		{
			get 
			{
				return uriSet;
			}
		}
		
		internal OptionsTree OpenOutline
		{
			get 
			{
				return urlCollection;
			}
		}

		internal virtual void DeleteDomain(char[] keywordsID)
		{
		}

		internal virtual void DeployEditor(char[] keywordsID)
		{
		}
		
		internal virtual double LoadOutline()
		{
			return QueueHelper.ToggleAssistant(1436598);
		}

		internal virtual ClientConverter ToggleBitmap(DriveTable keywordsID)
		{
			return null;
		}

		internal virtual bool IncreaseXmlFile(Stream keywordsID, byte[] windowAvailable, byte[] firstCategory, double lastHandler)
		{
			return QueueHelper.SearchFile(1436606) != 0;
		}

		internal virtual List<NodeSettings> OpenNetwork()
		{
			return null;
		}

		internal static NodeSettings JoinStub(string keywordsID, OptionsTree windowAvailable, NodeQueue firstCategory)
		{
			// The tree is checked before FormatTextFile reads its DeleteEditor flag.
			if (windowAvailable == null) throw new ArgumentNullException(LineManager.ExtractControl(416899));
			if (FormatTextFile(keywordsID, windowAvailable))
			{
				return new ConnectionAttribute(keywordsID, windowAvailable, firstCategory);
			}
			else
			{
				return new SymbolConverter(keywordsID, windowAvailable);
			}
		}

		/// <summary>
		/// The choice rests only on the tree's flag; the string plays no part.
		/// </summary>
		internal static bool FormatTextFile(string keywordsID, OptionsTree windowAvailable)
		{
			return windowAvailable.DeleteEditor;
		}

		public override string ToString()
		{
			return ResolvePane;
		}
	}
}
