using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Object container that can find the objects reachable from it.
	/// </summary>
	public class ServerProvider : ReferenceManager
	{
		/// <summary>
		/// Internal constructor.
		/// </summary>
		internal ServerProvider() : base()
		{
		}
		/// <summary>
		/// Internal constructor.
		/// </summary>
		/// <param name="controlID">controlID</param>
		internal ServerProvider(PdfDictionary controlID) : base (controlID)
		{
		}

		/// <summary>
		/// Finds reachable code.
		/// </summary>
		/// <returns>Dictionary containing all visited objects.</returns>
		internal Dictionary<TreeNodeStream, bool> FreeBitmap()
		{
			return FreeBitmap(this);
		}

		/// <summary>
		/// Finds reachable code.
		/// </summary>
		/// <param name="hook">Object from where to start.</param>
		/// <returns>Dictionary containing all visited objects.</returns>
		internal static Dictionary<TreeNodeStream, bool> FreeBitmap(PdfObject hook)
		{
			// Depth-first walk with an explicit stack, so deep object graphs cannot overflow the
			// call stack.
			Stack<PdfObject> todo = new Stack<PdfObject>();
			todo.Push(hook);
			Dictionary<TreeNodeStream, bool> history = new Dictionary<TreeNodeStream, bool>();

			while (todo.Count > 0)
			{
				PdfObject elem = todo.Pop();

				// Only four kinds are followed. Objects of any other kind are popped and ignored.
				switch (elem.Kind)
				{
					// An indirect object is recorded but its wrapped value is not pushed. The walk
					// does not go through the wrapper into its content.
					case SymbolEditor.DICTIONARY:
					{
						ViewToken key = elem as ViewToken;

						// The same indirect object can be pushed several times before it is
						// popped, so it is recorded only once.
						if (!history.ContainsKey(key))
						{
							history[key] = true;
						}
						break;
					}
					// Tracked objects are recorded before their children are pushed. A cycle back
					// to this object then finds it in history and stops there.
					case SymbolEditor.CUSTOMDLG:
					{
						ReferenceManager key = elem as ReferenceManager;

						// The check is repeated on pop because the object may have been pushed
						// twice before its first visit.
						if (!history.ContainsKey((TreeNodeStream)key))
						{
							history[(TreeNodeStream)key] = true;

							foreach (string kid in key.HideNode)
							{
								elem = key[kid];
								switch (elem.Kind)
								{
									case SymbolEditor.DICTIONARY:
									case SymbolEditor.MAINSETTING:
									case SymbolEditor.BITDLG:
										todo.Push(elem);
										break;
									case SymbolEditor.CUSTOMDLG:
									{
										// Checking before the push keeps already-visited objects
										// off the stack. Objects not yet visited may still be
										// pushed more than once.
										if (!history.ContainsKey((TreeNodeStream)(elem as ReferenceManager)))
										{
											todo.Push(elem);
										}
										break;
									}
								}
							}
						}
						break;
					}
					// These containers are not recorded in history, so they are walked again each
					// time they are reached. A cycle made only of these kinds would never end.
					case SymbolEditor.MAINSETTING:
					{
						PdfDictionary key = elem as PdfDictionary;

						foreach (string kid in key.HideNode)
						{
							elem = key[kid];
							switch (elem.Kind)
							{
								case SymbolEditor.DICTIONARY:
								case SymbolEditor.MAINSETTING:
								case SymbolEditor.BITDLG:
									todo.Push(elem);
									break;
								case SymbolEditor.CUSTOMDLG:
								{
									if (!history.ContainsKey((TreeNodeStream)(elem as ReferenceManager)))
									{
										todo.Push(elem);
									}
									break;
								}
							}
						}
						break;
					}
					// Array-like container walked by index from 0 to JoinTextFile - 1.
					case SymbolEditor.BITDLG:
					{
						PdfArray key = elem as PdfArray;

						for (int i = 0; i < key.JoinTextFile; i++)
						{
							elem = key[i];
							switch (elem.Kind)
							{
								case SymbolEditor.DICTIONARY:
								case SymbolEditor.MAINSETTING:
								case SymbolEditor.BITDLG:
									todo.Push(elem);
									break;
								case SymbolEditor.CUSTOMDLG:
								{
									if (!history.ContainsKey((TreeNodeStream)(elem as ReferenceManager)))
									{
										todo.Push(elem);
									}
									break;
								}
							}
						}
						break;
					}
				}
			}
			return history;
		}

		/// <summary>
		/// Finds reachable data.
		/// </summary>
		/// <returns>Dictionary containing all visited objects.</returns>
		internal Dictionary<TreeNodeStream, bool> FindDatabase(PdfDictionary keywordsId)
		{
			Stack<PdfObject> todo = new Stack<PdfObject>();
			todo.Push(keywordsId);
			// This entry is cleared for the duration of the walk so that its target is not
			// followed. It is set to AspectSettings.lastData at the end, which is not necessarily
			// the value it held before the walk.
			keywordsId[AspectSettings.dataCount] = null;

			Dictionary<TreeNodeStream, bool> history = new Dictionary<TreeNodeStream, bool>();

			while (todo.Count > 0)
			{
				PdfObject elem = todo.Pop();

				switch (elem.Kind)
				{
					case SymbolEditor.DICTIONARY:
					{
						ViewToken key = elem as ViewToken;

						if (!history.ContainsKey(key))
						{
							history[key] = true;
						}
						break;
					}
					case SymbolEditor.CUSTOMDLG:
					{
						ReferenceManager key = elem as ReferenceManager;

						// The entry under this key is read, with an empty string used when it is
						// absent. When it matches either of the two values compared next, the
						// object is neither recorded nor walked into.
						string baseName = key.BuildEmulator(LineManager.ExtractControl(25211), "");
						if (baseName != LineManager.ExtractControl(496776) && baseName != LineManager.ExtractControl(496787) && !history.ContainsKey((TreeNodeStream)key))
						{
							history[(TreeNodeStream)key] = true;

							foreach (string kid in key.HideNode)
							{
								elem = key[kid];
								switch (elem.Kind)
								{
									case SymbolEditor.DICTIONARY:
									case SymbolEditor.MAINSETTING:
									case SymbolEditor.BITDLG:
										todo.Push(elem);
										break;
									case SymbolEditor.CUSTOMDLG:
									{
										if (!history.ContainsKey((TreeNodeStream)(elem as ReferenceManager)))
										{
											todo.Push(elem);
										}
										break;
									}
								}
							}
						}
						break;
					}
					case SymbolEditor.MAINSETTING:
					{
						PdfDictionary key = elem as PdfDictionary;

						foreach (string kid in key.HideNode)
						{
							elem = key[kid];
							switch (elem.Kind)
							{
								case SymbolEditor.DICTIONARY:
								case SymbolEditor.MAINSETTING:
								case SymbolEditor.BITDLG:
									todo.Push(elem);
									break;
								case SymbolEditor.CUSTOMDLG:
								{
									if (!history.ContainsKey((TreeNodeStream)(elem as ReferenceManager)))
									{
										todo.Push(elem);
									}
									break;
								}
							}
						}
						break;
					}
					case SymbolEditor.BITDLG:
					{
						PdfArray key = elem as PdfArray;

						for (int i = 0; i < key.JoinTextFile; i++)
						{
							elem = key[i];
							switch (elem.Kind)
							{
								case SymbolEditor.DICTIONARY:
								case SymbolEditor.MAINSETTING:
								case SymbolEditor.BITDLG:
									todo.Push(elem);
									break;
								case SymbolEditor.CUSTOMDLG:
								{
									if (!history.ContainsKey((TreeNodeStream)(elem as ReferenceManager)))
									{
										todo.Push(elem);
									}
									break;
								}
							}
						}
						break;
					}
				}
			}
			// This line is reached only if the walk finishes. If an exception occurs during the
			// walk, the entry stays null.
			keywordsId[AspectSettings.dataCount] = AspectSettings.lastData;
			return history;
		}
	}
	/// <summary>
	/// Object holding an id number and a generation number.
	/// </summary>
	public class ObjectReference : PdfObject
	{
		/// <summary>
		/// idNumber for export.idnumber[c] operator.
		/// </summary>
		private long urlLength;
		
		/// <summary>
		/// idNumber for export.idnumber[b] operator.
		/// </summary>
		private int logCount;
		
		/// <summary>
		/// NumberLoader constructor.
		/// </summary>
		public ObjectReference()
		{
			dataMap = SymbolEditor.LINEHASH;
		}
		
		/// <summary>
		/// Constructor for NumberLoader.
		/// </summary>
		/// <param name="BatchBuildEditor">id to use for export.idnumber[c].</param>
		/// <param name="CheckButton">id to use for export.idnumber[b].</param>
		public ObjectReference(int BatchBuildEditor, int CheckButton) : this()
		{
			urlLength = BatchBuildEditor;
			logCount = CheckButton;
		}
		
		/// <summary>
		/// Gets or sets id for export.idnumber[c] operator.
		/// </summary>
		public long BatchBuildEditor
		{
			get { return urlLength; }
			set { urlLength = value; }
		}
		
		/// <summary>
		/// Gets or sets id for export.idnumber[b] operator.
		/// </summary>
		public int FormatControl
		{
			get { return logCount; }
			set { logCount = value; }
		}
		
		/// <summary>
		/// See <see cref="System.Object.ToString()"/>.
		/// </summary>
		/// <returns>A string version of the object.</returns>
		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, LineManager.ExtractControl(527949), BatchBuildEditor, FormatControl);
		}

		/// <summary>
		/// Writes the object to the output.
		/// </summary>
		internal override void WriteTo(MethodStream src, long nextPropStore)
		{
			// Writes the id and the generation, then the reference marker.
			PaneSerializer.ToggleDialog(src.LoadOutline, urlLength, logCount);
			PaneSerializer.SearchFile(src.LoadOutline, LineManager.ExtractControl(351510));
		}

		/// <summary>
		/// Compares this object with another one.
		/// </summary>
		protected internal override bool IsEqualTo(PdfObject src)
		{
			var num = src as ObjectReference;
			if (num == null)
			{
				return false;
			}
			// Both numbers must match for two references to count as equal.
			return ((num.BatchBuildEditor == BatchBuildEditor)
					&& (num.FormatControl == FormatControl));
		}
	}
	/// <summary>
	/// Name object.
	/// </summary>
	public class GroupEditor : PdfObject
	{
		/// <summary>
		/// Name for the export.name[c] operator.
		/// </summary>
		protected string lastHandler;
		
		/// <summary>
		/// Name's constructor.
		/// </summary>
		public GroupEditor()
		{
			dataMap = SymbolEditor.DEVICEOBJ;
		}
		/// <summary>
		/// Constructor for Name.
		/// </summary>
		/// <param name="SyntaxStateDiscriminator">name to use for export.name[c].</param>
		public GroupEditor(string SyntaxStateDiscriminator) : this()
		{
			EditPage = SyntaxStateDiscriminator;
		}
		
		/// <summary>
		/// Gets or sets name for the export.name[c] operator.
		/// </summary>
		/// <exception cref="System.ArgumentNullException">Value is null or empty.</exception>
		/// <exception cref="System.ArgumentException">Value starts with '/' character.</exception>
		public string EditPage
		{
			get { return lastHandler; }
			set
			{
				// Null and empty names are both rejected with ArgumentNullException.
				if (value == null || value.Length == 0)
				{
					throw new ArgumentNullException(LineManager.ExtractControl(31801));
				}
				// The value must not start with the prefix checked here; the writer adds the
				// name's marker itself.
				if (value.StartsWith(LineManager.ExtractControl(2002)))
				{
					throw new ArgumentException(LineManager.ExtractControl(527968));
				}
				lastHandler = value;
				// Subscribers are notified only after the new value is stored.
				RaiseChanged();
			}
		}
		
		/// <summary>
		/// See <see cref="System.Object.ToString()"/>.
		/// </summary>
		/// <returns>A string version of the object.</returns>
		public override string ToString()
		{
			return lastHandler;
		}

		/// <summary>
		/// Writes the object to the output.
		/// </summary>
		internal override void WriteTo(MethodStream src, long nextPropStore)
		{
			// The stored name is converted before it is written. DirectoryResolver writes it
			// without conversion.
			PaneSerializer.SearchFile(src.LoadOutline, ToolboxSettings.ToggleAssistant(lastHandler, false));
		}

		/// <summary>
		/// Compares this object with another one.
		/// </summary>
		protected internal override bool IsEqualTo(PdfObject src)
		{
			var num = src as GroupEditor;

			if (num == null)
			{
				return false;
			}
			return num.EditPage == EditPage;
		}
		
		/// <summary>
		/// Creates a copy of the object.
		/// </summary>
		internal override PdfObject DeepCopy()
		{
			return new GroupEditor(lastHandler);
		}
		
		/// <summary>
		/// Determines whether the specified object is equal to this one.
		/// </summary>
		/// <returns>True if both names are equal.</returns>
		public override bool Equals(object obj)
		{
			GroupEditor name = obj as GroupEditor;

			if (name == null)
			{
				return false;
			}
			else
			{
				// Equality and GetHashCode both depend only on the name text, so equal names hash
				// alike when used as keys.
				return lastHandler.CompareTo(name.EditPage) == 0;
			}
		}
		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>Hash code for the object.</returns>
		public override int GetHashCode()
		{
			return lastHandler.GetHashCode();
		}
	}
	/// <summary>
	/// Name object written as it is.
	/// </summary>
	internal class DirectoryResolver : GroupEditor
	{
		/// <summary>
		/// Constructor for Name.
		/// </summary>
		/// <param name="hookId">name to use for export.name[c].</param>
		public DirectoryResolver(string hookId) : base(hookId)
		{
		}

		/// <summary>
		/// Writes the object to the output.
		/// </summary>
		internal override void WriteTo(MethodStream src, long nextPropStore)
		{
			// The name is written exactly as stored, with no conversion.
			PaneSerializer.SearchFile(src.LoadOutline, lastHandler);
		}
	}
	/// <summary>
	/// Name object that is not written.
	/// </summary>
	internal class WindowManager : GroupEditor
	{
		/// <summary>
		/// Constructor for Name.
		/// </summary>
		/// <param name="SyntaxStateDiscriminator">name to use for export.name[c].</param>
		internal WindowManager(string SyntaxStateDiscriminator) : base(SyntaxStateDiscriminator)
		{
		}
		/// <summary>
		/// Writes nothing.
		/// </summary>
		/// <param name="message">message</param>
		/// <param name="offset">offset</param>
		internal override void WriteTo(MethodStream message, long offset)
		{
		}
	}
	/// <summary>
	/// Null object.
	/// </summary>
	public class PdfNull : PdfObject
	{
		/// <summary>
		/// Backing variable for the default object.
		/// </summary>
		private static PdfNull nodeInitialized;

		/// <summary>
		/// DefaultLoader's constructor.
		/// </summary>
		public PdfNull()
		{
			dataMap = SymbolEditor.NULLCHR;
		}

		/// <summary>
		/// Gets a value of a object default.
		/// </summary>
		internal static PdfNull CloseAssistant
		{
			get 
			{
				// Created on first use and then returned for every later call.
				if (nodeInitialized == null)
				{
					nodeInitialized = new PdfNull();
				}
				return nodeInitialized;
			}
		}

		/// <summary>
		/// See <see cref="System.Object.ToString()"/>.
		/// </summary>
		/// <returns>A string version of the object.</returns>
		public override string ToString()
		{
			return LineManager.ExtractControl(527605);
		}

		/// <summary>
		/// Writes the object to the output.
		/// </summary>
		internal override void WriteTo(MethodStream src, long nextPropStore)
		{
			PaneSerializer.SearchFile(src.LoadOutline, LineManager.ExtractControl(527605));
		}

		/// <summary>
		/// Compares this object with another one.
		/// </summary>
		protected internal override bool IsEqualTo(PdfObject src)
		{
			var num = src as PdfNull;
			// Any null object matches any other null object, including the unwritten subclass.
			return (num != null);
		}
	}
	/// <summary>
	/// Null object that is not written.
	/// </summary>
	public class MenuCollection : PdfNull
	{
		/// <summary>
		/// Internal constructor.
		/// </summary>
		internal MenuCollection()
		{
		}

		/// <summary>
		/// Backing variable for Null property.
		/// </summary>
		private static MenuCollection firstValues = new MenuCollection();
		/// <summary>
		/// Gets a value of a object default.
		/// </summary>
		internal static MenuCollection SplitBookmark
		{
			get 
			{
				// One shared instance, created when the type is initialized.
				return firstValues;
			}
		}
		
		/// <summary>
		/// Writes nothing.
		/// </summary>
		/// <param name="message">message</param>
		/// <param name="offset">offset</param>
		internal override void WriteTo(MethodStream message, long offset)
		{
		}
	}
	/// <summary>
	/// Real number object.
	/// </summary>
	public class PdfNumber : PdfObject
	{
		/// <summary>
		/// Number for export.number[c] operator.
		/// </summary>
		protected double lastHandler;

		/// <summary>
		/// RealLoader constructor.
		/// </summary>
		public PdfNumber()
		{
			dataMap = SymbolEditor.NUMBER;
		}

		/// <summary>
		/// Constructor for RealLoader.
		/// </summary>
		/// <param name="CellHandling">number to use for export.number[c].</param>
		public PdfNumber(double CellHandling) : this()
		{
			lastHandler = CellHandling;
		}

		/// <summary>
		/// Gets or sets number for the export.number[c] operator.
		/// </summary>
		public double EditPage
		{
			get { return lastHandler; }
			set 
			{ 
				lastHandler = value;
				// Subscribers are notified after each assignment, even when the value does not
				// change.
				RaiseChanged();
			}
		}
		
		/// <summary>
		/// See <see cref="System.Object.ToString()"/>.
		/// </summary>
		/// <returns>A string version of the object.</returns>
		public override string ToString()
		{
			// The invariant culture keeps the decimal separator the same whatever the user's
			// locale is.
			return lastHandler.ToString(LineManager.ExtractControl(528025), System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Writes the object to the output.
		/// </summary>
		internal override void WriteTo(MethodStream src, long nextPropStore)
		{
			PaneSerializer.RebuildToolbar(src.LoadOutline, lastHandler);
		}

		/// <summary>
		/// Compares this object with another one.
		/// </summary>
		protected internal override bool IsEqualTo(PdfObject src)
		{
			var num = src as PdfNumber;
			if (num == null)
			{
				return false;
			}
			// Exact double comparison, so values that differ only by rounding are not equal.
			return num.EditPage == EditPage;
		}

		/// <summary>
		/// Creates a copy of the object.
		/// </summary>
		internal override PdfObject DeepCopy()
		{
			return new PdfNumber(lastHandler);
		}

		/// <summary>
		/// Determines whether the specified object is equal to this one.
		/// </summary>
		/// <returns>True if both numbers are equal.</returns>
		public override bool Equals(object obj)
		{
			PdfNumber num = obj as PdfNumber;

			if (num == null)
			{
				return false;
			}
			else
			{
				return lastHandler == num.EditPage;
			}
		}
		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>Hash code for the object.</returns>
		public override int GetHashCode()
		{
			return lastHandler.GetHashCode();
		}
	}
	/// <summary>
	/// Real number object that is not written.
	/// </summary>
	public class ComponentFactory : PdfNumber
	{
		/// <summary>
		/// Constructor for RealLoader.
		/// </summary>
		/// <param name="worldStep">number to use for export.number[c].</param>
		internal ComponentFactory(double worldStep) : base(worldStep)
		{
		}

		/// <summary>
		/// Writes nothing.
		/// </summary>
		/// <param name="message">message</param>
		/// <param name="offset">offset</param>
		internal override void WriteTo(MethodStream message, long offset)
		{
		}
	}
	/// <summary>
	/// Base class of all objects.
	/// </summary>
	public abstract class PdfObject
	{
		/// <summary>
		/// Backing field for DisableEmulator property.
		/// </summary>
		private bool propStoreInitialized;

		/// <summary>
		/// Contains the operator Name.
		/// </summary>
		internal SymbolEditor dataMap;

		/// <summary>
		/// Base constructor.
		/// </summary>
		public PdfObject()
		{
			// Every object starts with DisableEmulator set to true.
			propStoreInitialized = true;
		}

		/// <summary>
		/// Encoded separator written after an object header.
		/// </summary>
		internal static byte[] categoryCount = Encoding.UTF8.GetBytes(LineManager.ExtractControl(527908));
		/// <summary>
		/// Length of categoryCount.
		/// </summary>
		internal static int cancelAvailable = categoryCount.Length;
		/// <summary>
		/// Encoded marker written at the end of an object.
		/// </summary>
		internal static byte[] windowMap = Encoding.UTF8.GetBytes(LineManager.ExtractControl(527930));
		/// <summary>
		/// Length of windowMap.
		/// </summary>
		internal static int rootReason = windowMap.Length;
		/// <summary>
		/// Encoded marker written before stream data.
		/// </summary>
		internal static byte[] wrapperInitialized = Encoding.UTF8.GetBytes(LineManager.ExtractControl(528048));
		/// <summary>
		/// Length of wrapperInitialized.
		/// </summary>
		internal static int lineID = wrapperInitialized.Length;
		/// <summary>
		/// Encoded marker written after stream data.
		/// </summary>
		internal static byte[] keywordsList = Encoding.UTF8.GetBytes(LineManager.ExtractControl(528065));
		/// <summary>
		/// Length of keywordsList.
		/// </summary>
		internal static int captionPosition = keywordsList.Length;
		/// <summary>
		/// Gets or sets a value indicating whether the emulator is disabled.
		/// </summary>
		internal bool DisableEmulator { get { return propStoreInitialized; } set { propStoreInitialized = value; } }

		/// <summary>
		/// Gets the kind of the object.
		/// </summary>
		public SymbolEditor Kind
		{
			get
			{
				return dataMap;
			}
		}
		
		/// <summary>
		/// Event notifying whenever a object is to be changed.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private EventHandler<EventArgs> changedHandlers;
		/// <summary>
		/// Event notifying whenever a object is to be changed.
		/// </summary>
		public event EventHandler<EventArgs> Changed
		{
			add
			{
				// Lock-free subscription. If another thread changes the delegate between the read
				// and the CompareExchange, the loop retries with the new value, so no handler is
				// lost.
				EventHandler<EventArgs> d = this.changedHandlers;
				EventHandler<EventArgs> a;
				do
				{
					a = d;
					EventHandler<EventArgs> value2 = (EventHandler<EventArgs>)Delegate.Combine(a, value);
					d = System.Threading.Interlocked.CompareExchange<EventHandler<EventArgs>>(ref this.changedHandlers, value2, a);
				}
				while ((object)d != (object)a);
			}
			remove
			{
				EventHandler<EventArgs> d = this.changedHandlers;
				EventHandler<EventArgs> a;
				do
				{
					a = d;
					EventHandler<EventArgs> value2 = (EventHandler<EventArgs>)Delegate.Remove(a, value);
					d = System.Threading.Interlocked.CompareExchange<EventHandler<EventArgs>>(ref this.changedHandlers, value2, a);
				}
				while ((object)d != (object)a);
			}
		}

		/// <summary>
		/// Occurs whenever a object is changed.
		/// </summary>
		internal void RaiseChanged()
		{
			// A local copy is taken so that a concurrent unsubscribe cannot make the delegate null
			// between the check and the call.
			EventHandler<EventArgs> handler = this.changedHandlers;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Writes the object to the output.
		/// </summary>
		internal virtual void WriteTo(MethodStream src, long nextPropStore)
		{
		}

		/// <summary>
		/// Method for alloc serialObjs.
		/// </summary>
		internal virtual void AllocateView()
		{
		}

		/// <summary>
		/// Method for deep copy serialObjs.
		/// </summary>
		/// <returns>this</returns>
		internal virtual PdfObject DeepCopy()
		{
			// By default the same instance is returned, so types that do not override this share
			// one object between copies.
			return this;
		}

		/// <summary>
		/// Compares this object with another one.
		/// </summary>
		protected internal virtual bool IsEqualTo(PdfObject src)
		{
			// By default an object never matches another. Types that support comparison override
			// this.
			return false;
		}
	}
	/// <summary>
	/// Indirect object wrapping a value.
	/// </summary>
	internal class ViewToken : PdfObject, TreeNodeStream
	{
		/// <summary>
		/// Value type context.
		/// </summary>
		private PdfObject handlerEnabled;

		/// <summary>
		/// See <see cref="OpenStream"/>.
		/// </summary>
		private long urlLength;

		/// <summary>
		/// See <see cref="CheckContext"/>.
		/// </summary>
		private long firstPropStore;

		/// <summary>
		/// Pass in which the id was last assigned.
		/// </summary>
		private int nextUrl;

		/// <summary>
		/// Pass in which the object was last written.
		/// </summary>
		private int activePropStore;
		
		/// <summary>
		/// Pass in which the object was last visited.
		/// </summary>
		private int activeWrapper;

		/// <summary>
		/// Internal constructor.
		/// </summary>
		internal ViewToken(PdfObject value)
		{
			dataMap = SymbolEditor.DICTIONARY;
			handlerEnabled = value;
		}

		/// <summary>
		/// Gets the reference to the child DictionaryLoader.
		/// </summary>
		internal PdfObject InsertPath
		{
			get
			{
				return handlerEnabled;
			}
		}

		/// <summary>
		/// Gets or sets id for export.idindirect operator.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public long OpenStream
		{
			get
			{
				return BatchBuildEditor;
			}
			// Assignments through this property are ignored; the id is set through
			// BatchBuildEditor or the id-assigning methods.
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets id for export.idindirect operator.
		/// </summary>
		internal long BatchBuildEditor
		{
			get
			{
				return urlLength;
			}
			set
			{
				urlLength = value;
			}
		}

		/// <summary>
		/// Gets or sets cache for export.idindirect operator.
		/// </summary>
		internal long CheckContext
		{
			get
			{
				return firstPropStore;
			}
			set
			{
				firstPropStore = value;
			}
		}

		/// <summary>
		/// Assigns an id once per pass.
		/// </summary>
		/// <param name="message">message</param>
		/// <param name="offset">offset</param>
		internal long EditMenu(MethodStream message, long offset)
		{
			// The pass number makes the assignment happen once per pass. Example: the first call
			// in a pass with offset 5 assigns id 5 and returns 6. A later call in the same pass
			// returns 5 unchanged.
			if (message.DeployEditor != nextUrl)
			{
				nextUrl = message.DeployEditor;
				urlLength = offset;
				offset += 1;
			}
			
			return offset;
		}

		/// <summary>
		/// Marks the object as visited in the current pass.
		/// </summary>
		/// <param name="message">message</param>
		public bool GenerateView(object message)
		{
			var num = message as MethodStream;
			// True only on the first visit in a pass; later calls in the same pass return false.
			var result = activeWrapper != num.DeployEditor;
			activeWrapper = num.DeployEditor;
			return result;
		}
		
		/// <summary>
		/// Assigns an id once per pass.
		/// </summary>
		/// <param name="message">message</param>
		/// <param name="offset">offset</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public long AllocateTemplate(object message, long offset)
		{
			return EditMenu(message as MethodStream, offset);
		}

		/// <summary>
		/// Assigns an id.
		/// </summary>
		/// <param name="message">message</param>
		/// <param name="offset">offset</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public long ReplaceFunction(object message, long offset)
		{
			// Unlike EditMenu this always assigns a new id. It also marks the pass, so a following
			// EditMenu call in this pass keeps the new id.
			nextUrl = ((message as MethodStream).DeployEditor);
			urlLength = offset;
			return offset = offset + 1;
		}
		
		/// <summary>
		/// Writes the object once per pass.
		/// </summary>
		/// <param name="src">message</param>
		/// <param name="nextPropStore">offset</param>
		internal override void WriteTo(MethodStream src, long nextPropStore)
		{
			// Written at most once per pass, however many containers refer to it.
			if (src.DeployEditor != activePropStore)
			{
				activePropStore = src.DeployEditor;

				// The offset table is updated before the header is written, so the entry points at
				// the object's first byte.
				src.IncreaseXmlFile[urlLength] = src.LoadOutline.Position;
				PaneSerializer.ToggleDialog(src.LoadOutline, urlLength);

				src.LoadOutline.Write(categoryCount, 0, cancelAvailable);

				// The wrapped value is written between the header separator and the end marker. It
				// receives this object's id.
				InsertPath.WriteTo(src, urlLength);

				src.LoadOutline.Write(windowMap, 0, rootReason);
			}
		}

		/// <summary>
		/// Writes the object.
		/// </summary>
		/// <param name="message">message</param>
		/// <param name="offset">offset</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void AttachProcess(object message, long offset)
		{
			WriteTo(message as MethodStream, offset);
		}

		/// <summary>
		/// Writes the object.
		/// </summary>
		/// <param name="message">message</param>
		/// <param name="offset">offset</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void JoinEmulator(object message, long offset)
		{
			WriteTo(message as MethodStream, offset);
		}
	}
	/// <summary>
	/// Stream object whose data comes from a source stream.
	/// </summary>
	internal class CommandSerializer : ViewEditor
	{
		/// <summary>
		/// Source of the stream data.
		/// </summary>
		protected Stream address = null;

		/// <summary>
		/// Whether to close stream on disposal.
		/// </summary>
		private bool captionCache;

		/// <summary>
		/// Callback writing the stream data.
		/// </summary>
		internal ConnectionFactory nodeHeader;
		
		/// <summary>
		/// Constructor for SparseLoader.
		/// </summary>
		/// <param name="ItemInfo">source of the stream data.</param>
		/// <param name="ConnectCache">whether to close the source after writing.</param>
		internal CommandSerializer(Stream ItemInfo, bool ConnectCache)
		{
			address = ItemInfo;
			captionCache = ConnectCache;
			// The length entry is an indirect object holding a number. This lets the stream's
			// dictionary refer to it before the data size is known; the number is filled in after
			// the data is written.
			PdfNumber TemplateType = new PdfNumber();
			ViewToken viewItem = new ViewToken(TemplateType);
			this[AspectSettings.timer] = viewItem;
		}
		
		/// <summary>
		/// Gets or sets a value indicating whether to close the Stream on disposal.
		/// </summary>
		internal bool ConnectMethod
		{
			get { return captionCache; }
			set { captionCache = value; }
		}

		/// <summary>
		/// See <see cref="System.Object.ToString()"/>.
		/// </summary>
		/// <returns>A string version of the object.</returns>
		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, LineManager.ExtractControl(528086), BatchBuildEditor, CheckContext, base.ToString());
		}

		/// <summary>
		/// Writes the object to the output.
		/// </summary>
		internal override void WriteTo(MethodStream src, long nextPropStore)
		{
			// && binds tighter than ||, so the stream is written when NavigateStub is false and
			// ListActivity is set, or when it has not yet been written in the current pass. The
			// first case can write it more than once in a single pass.
			if (!NavigateStub && src.ListActivity || src.DeployEditor != activePropStore)
			{
				JoinEmulator(src, nextPropStore);
			}
		}

		/// <summary>
		/// Outputs the stream entry using the specified emulator.
		/// </summary>
		/// <param name="ControlManager">emulator to use for output.</param>
		/// <param name="id">id of the entry.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void JoinEmulator(object ControlManager, long id)
		{
			// Writes the complete stream entry: an offset-table entry, the header, the dictionary,
			// the data between the two stream markers, and the closing marker. Afterwards the
			// length object holds the number of data bytes.
			MethodStream emulator = ControlManager as MethodStream;
			// The pass is recorded before anything is written, so the inherited write-once check
			// treats this entry as already written in this pass.
			activePropStore = emulator.DeployEditor;
			// The offset is taken before the header, so the table entry for this id points at the
			// first byte of the object.
			emulator.IncreaseXmlFile[BatchBuildEditor] = emulator.LoadOutline.Position;
			PaneSerializer.ToggleDialog(emulator.LoadOutline, BatchBuildEditor);

			emulator.LoadOutline.Write(categoryCount, 0, cancelAvailable);

			DeleteIcon(emulator, BatchBuildEditor);

			emulator.LoadOutline.Write(wrapperInitialized, 0, lineID);
			// The length covers only what the callback writes. Both positions are read after the
			// start marker and before the end marker, so neither marker is counted.
			long beginPropPosition = emulator.LoadOutline.Position;
			// With no callback the data section is empty and the recorded length is 0.
			if (nodeHeader != null)
			{
				nodeHeader(address, emulator, BatchBuildEditor);
			}
			long endPropPosition = emulator.LoadOutline.Position;

			emulator.LoadOutline.Write(keywordsList, 0, captionPosition);
			emulator.LoadOutline.Write(windowMap, 0, rootReason);

			var valueDict = this[AspectSettings.timer] as ViewToken;

			var realValue = valueDict.InsertPath as PdfNumber;
			// Example: positions 1000 and 1250 give a length of 250. The value is set only after
			// the data is written. A length object written earlier in the output keeps the value
			// it had when it was written.
			realValue.EditPage = (endPropPosition - beginPropPosition);

			// The source is disposed only when the owner asked for it. After that this entry
			// cannot be written again from the same source.
			if (captionCache)
			{
				address.Dispose();
			}
		}
	}
	/// <summary>
	/// Literal string object.
	/// </summary>
	public class PdfString : PdfObject
	{
		/// <summary>
		/// String for export.String[c] operator.
		/// </summary>
		private string lastHandler;

		/// <summary>
		/// StringLoader's constructor.
		/// </summary>
		internal PdfString()
		{
			dataMap = SymbolEditor.IDENTIFIER;
		}
		/// <summary>
		/// Constructor for StringLoader.
		/// </summary>
		/// <param name="KeySounds">string to use for export.String[c].</param>
		internal PdfString(string KeySounds) : this()
		{
			EditPage = KeySounds;
		}

		/// <summary>
		/// Gets or sets string for the export.String[c] operator.
		/// </summary>
		/// <exception cref="System.ArgumentNullException">Value is null or empty.</exception>
		internal string EditPage
		{
			get { return lastHandler; }
			set 
			{ 
				// Empty strings are rejected as well as null, so every literal string written has
				// at least one character.
				if (value == null || value.Length == 0)
				{
					throw new ArgumentNullException(LineManager.ExtractControl(528183));
				}
				lastHandler = value;
			}
		}
		
		/// <summary>
		/// See <see cref="System.Object.ToString()"/>.
		/// </summary>
		/// <returns>A string version of the object.</returns>
		public override string ToString()
		{
			return lastHandler;
		}

		/// <summary>
		/// Writes the object to the output.
		/// </summary>
		internal override void WriteTo(MethodStream src, long nextPropStore)
		{
			// The stored text is written as it is, without conversion.
			PaneSerializer.SearchFile(src.LoadOutline, ToString());
		}

		/// <summary>
		/// Compares this object with another one.
		/// </summary>
		protected internal override bool IsEqualTo(PdfObject src)
		{
			var num = src as PdfString;
			if (num == null)
			{
				return false;
			}
			return num.EditPage == EditPage;
		}
	}
}
