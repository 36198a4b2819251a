/*
 * Defines COS objects that write themselves to output through Toolbox calls on the save context's
 * NavigateProject, plus a helper that splits a combined text alignment into horizontal and
 * vertical parts. ToolbarAttribute writes a dictionary entry by entry. It emits nested dictionary
 * containers by their ListConnection number and records output positions around its Contents value
 * and before its ByteRange value. When built from a digital signature, it first fills Contents and
 * ByteRange with StubInfo placeholders. StubInfo and DomainInfo write their stored text as held,
 * and PluginTree writes a fixed text.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.ComponentModel;
    using System.Collections.Generic;
    
    using GARSALIX.Components.PDF4NET;
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Graphics;
    using GARSALIX.Components.PDF4NET.DigitalSignatures;

	/// <summary>
	/// COS object that carries any object in FreeClient; its text form and its output are the same
	/// fixed string whatever that object is.
	/// </summary>
	internal class PluginTree : PDFCosObject
	{	
		#region Fields

		private object idToken;
		#endregion

		#region Constructors

		internal PluginTree() : base()
		{}

		internal PluginTree(object currentSession) : base()
		{	
			idToken = currentSession;
		}

		#endregion

		#region Properties

		internal object FreeClient
		{
			get
			{
				return idToken;
			}
			set
			{
				idToken = value;
			}
		}
		#endregion
	
        #region Instance Methods

        public override string ToString()
        {
            return AddinList.ToggleFile(563759);
        }
		#endregion

		#region Non-public methods
        
        /// <summary>
        /// Writes the same fixed text that ToString returns; the object number is not used.
        /// </summary>
        internal override void OpenSelection(DirectoryList currentSession, long valuesDisposed)
		{
            Toolbox.ToggleFile(currentSession.NavigateProject, AddinList.ToggleFile(563759));
        }
	
		#endregion
	}

    /// <summary>
    /// Dictionary whose three long properties hold output positions recorded during WriteNoCheck;
    /// they stay zero until it runs or a setter assigns them.
    /// </summary>
    internal class ToolbarAttribute : PDFCosDictionaryContainer
    {
        private PDFBaseDigitalSignature cancelInstance;
        private long versionLength;
        private long lastOptions;
        private long containerLength;

        internal ToolbarAttribute(PDFBaseDigitalSignature currentSession)
        {
            cancelInstance = currentSession;
        }

        /// <summary>
        /// Copies each entry of an existing dictionary through PublishAssistant. When Contents is a
        /// COS string, replaces it with a StubInfo holding the text that TextFileStack.FreePciture
        /// makes from its bytes, so that text is written as held on save.
        /// </summary>
        internal ToolbarAttribute(PDFCosDictionary currentSession)
        {
            foreach(string helpCommands in currentSession.Keys)
            {
                this[helpCommands] = currentSession[helpCommands].PublishAssistant();
            }

            PDFCosString managementTask = currentSession[PDFNames.Contents] as PDFCosString;
            if( managementTask != null)
            {
                string idFree = TextFileStack.FreePciture(managementTask.BinaryValue);
                this[PDFNames.Contents] = new StubInfo(idFree);
            }
        }

        /// <summary>
        /// Output position just before the Contents value is written.
        /// </summary>
        internal long DetachActivity
        {
            get
            {
                return versionLength;
            }
            set
            {
                versionLength = value;
            }
        }

        /// <summary>
        /// Output position just after the Contents value is written.
        /// </summary>
        internal long CloneOutline
        {
            get
            {
                return lastOptions;
            }
            set
            {
                lastOptions = value;
            }
        }

        /// <summary>
        /// Output position just before the ByteRange value is written.
        /// </summary>
        internal long AttachBitmap
        {
            get
            {
                return containerLength;
            }
            set
            {
                containerLength = value;
            }
        }

        #region Non-public methods

        /// <summary>
        /// Saves object to binary stream. Performs no specific checks.
        /// </summary>
        /// <param name="currentSession">Save context object.</param>
        /// <param name="valuesDisposed">Object number.</param>
        internal override void OpenSelection(DirectoryList currentSession, long valuesDisposed)
        {
            WriteNoCheck(currentSession, valuesDisposed);
        }
        #endregion

        #region IPDFCosObject Members

        /// <summary>
        /// Saves object to binary stream. Performs no specific checks.
        /// </summary>
        /// <param name="saveContextObj">Save context object.</param>
        /// <param name="objectNumber">Object number.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void WriteNoCheck(object saveContextObj, long objectNumber)
        {
            DirectoryList urlDisposed = saveContextObj as DirectoryList;
            // With a signature attached, Contents becomes a StubInfo built from a zero-filled
            // buffer whose length comes from the signature's UncheckAssembly, and ByteRange
            // becomes a fixed-text StubInfo. Both are set before the entry loop so that their
            // positions get recorded.
            if (cancelInstance != null)
            {
                int helpCommands = cancelInstance.UncheckAssembly();
                string idFree = TextFileStack.FreePciture(new byte[helpCommands]);
                this[PDFNames.Contents] = new StubInfo(idFree);
                this[PDFNames.ByteRange] = new StubInfo(AddinList.ToggleFile(99473));
            }
            

            // Stores where this object starts in the output under its ListConnection number, then
            // writes that number and two fixed strings ahead of the entries.
            urlDisposed.InsertPackage[ListConnection] = urlDisposed.NavigateProject.Position;
            Toolbox.HideAssistant(urlDisposed.NavigateProject, new long[]{ListConnection});
            Toolbox.ToggleFile(urlDisposed.NavigateProject, AddinList.ToggleFile(563949));
            Toolbox.ToggleFile(urlDisposed.NavigateProject, AddinList.ToggleFile(30670));

            // Nested dictionary containers are written by their ListConnection number rather than
            // inline, and every other value writes itself with the same objectNumber. For
            // Contents, the position is taken both before and after the value; for ByteRange, only
            // before.
            foreach( KeyValuePair<PDFCosName, PDFCosObject> helpCommands2 in BatchBuildGroup)
            {
                PDFCosDictionaryContainer urlDisposed2 = helpCommands2.Value as PDFCosDictionaryContainer;
                if( urlDisposed2 != null)
                {
                    Toolbox.ToggleFile(urlDisposed.NavigateProject, helpCommands2.Key.Value + AddinList.ToggleFile(17324));
                    Toolbox.HideAssistant(urlDisposed.NavigateProject, new long[]{urlDisposed2.ListConnection});
                    Toolbox.ToggleFile(urlDisposed.NavigateProject, AddinList.ToggleFile(563962));
                }
                else
                {
                    Toolbox.ToggleFile(urlDisposed.NavigateProject, helpCommands2.Key.Value + AddinList.ToggleFile(17324));
                    if( helpCommands2.Key.Equals( PDFNames.ByteRange))
                    {
                        containerLength = urlDisposed.NavigateProject.Position;
                    }
                    if( helpCommands2.Key.Equals( PDFNames.Contents))
                    {
                        versionLength = urlDisposed.NavigateProject.Position;
                    }
                    helpCommands2.Value.OpenSelection(urlDisposed, objectNumber);
                    if( helpCommands2.Key.Equals( PDFNames.Contents))
                    {
                        lastOptions = urlDisposed.NavigateProject.Position;
                    }
                }
            }
            // Closes the object with two fixed strings after the last entry.
            Toolbox.ToggleFile(urlDisposed.NavigateProject, AddinList.ToggleFile(563793));
            Toolbox.ToggleFile(urlDisposed.NavigateProject, AddinList.ToggleFile(563971));
        }
		#endregion
    }

    internal class DomainInfo : PDFCosName
    {
        public DomainInfo(string currentSession)
            :base(currentSession)
        { }

        /// <summary>
        /// Writes the name's stored value text directly through Toolbox.
        /// </summary>
        internal override void OpenSelection(DirectoryList currentSession, long valuesDisposed)
        {
            Toolbox.ToggleFile(currentSession.NavigateProject, value);
        }
    }

    /// <summary>
    /// COS object of type String whose text is written exactly as stored; above, it serves as the
    /// Contents and ByteRange placeholder.
    /// </summary>
    internal class StubInfo : PDFCosObject
    {
		#region Fields

		private string currentSession;
		#endregion
	
		#region Constructors

		internal StubInfo() : base()
		{
			colorEnabled = PDFCosObjectType.String;
		}

		internal StubInfo(string currentSession) : this()
		{		
			PrintAssembly = currentSession;
		}

		#endregion

        #region Properties

		internal string PrintAssembly
		{
			get
			{
				return currentSession;
			}
			// Rejects null and empty text with ArgumentNullException, so a StubInfo built with
			// text holds at least one character; the parameterless constructor leaves the text
			// null.
			set
			{
				if( value == null || value.Length == 0 )
				{
					throw new ArgumentNullException(AddinList.ToggleFile(564127));
				}
				currentSession = value;
			}
		}

        #endregion

        #region Instance Methods

        public override string ToString()
        {
            return currentSession;
        }
		#endregion

		#region Non-public methods

        /// <summary>
        /// Writes the stored text through Toolbox as it is held here.
        /// </summary>
        internal override void OpenSelection(DirectoryList currentSession, long valuesDisposed)
        {
            Toolbox.ToggleFile(currentSession.NavigateProject, ToString());
        }

        /// <summary>
        /// Matches only another StubInfo with the same text by ordinal string equality; null or any
        /// other object type gives false.
        /// </summary>
        protected internal override bool IsLogicalMatch(PDFCosObject objectToMatch)
		{
			StubInfo urlDisposed = objectToMatch as StubInfo;
			
			if( urlDisposed == null)
			{
				return false;
			}

			return	urlDisposed.PrintAssembly == PrintAssembly;
		}
		#endregion
	}

    class EmulatorInfo
    {
        public EmulatorInfo()
        { }

        /// <summary>
        /// Splits a combined alignment into its horizontal and vertical parts; for example,
        /// MiddleRight gives Right and Middle. A value not listed keeps the initial Left and Top.
        /// </summary>
        internal static void JoinConnection(PDFTextAlign currentSession, out PDFStringHorizontalAlign valuesDisposed, out PDFStringVerticalAlign urlDisposed)
        {
            valuesDisposed = PDFStringHorizontalAlign.Left;
            urlDisposed = PDFStringVerticalAlign.Top;

            switch (currentSession)
            {
                case PDFTextAlign.TopLeft:
                    valuesDisposed = PDFStringHorizontalAlign.Left;
                    urlDisposed = PDFStringVerticalAlign.Top;
                    break;
                case PDFTextAlign.TopCenter:
                    valuesDisposed = PDFStringHorizontalAlign.Center;
                    urlDisposed = PDFStringVerticalAlign.Top;
                    break;
                case PDFTextAlign.TopRight:
                    valuesDisposed = PDFStringHorizontalAlign.Right;
                    urlDisposed = PDFStringVerticalAlign.Top;
                    break;
                case PDFTextAlign.TopJustified:
                    valuesDisposed = PDFStringHorizontalAlign.Justified;
                    urlDisposed = PDFStringVerticalAlign.Top;
                    break;
                case PDFTextAlign.MiddleLeft:
                    valuesDisposed = PDFStringHorizontalAlign.Left;
                    urlDisposed = PDFStringVerticalAlign.Middle;
                    break;
                case PDFTextAlign.MiddleCenter:
                    valuesDisposed = PDFStringHorizontalAlign.Center;
                    urlDisposed = PDFStringVerticalAlign.Middle;
                    break;
                case PDFTextAlign.MiddleRight:
                    valuesDisposed = PDFStringHorizontalAlign.Right;
                    urlDisposed = PDFStringVerticalAlign.Middle;
                    break;
                case PDFTextAlign.MiddleJustified:
                    valuesDisposed = PDFStringHorizontalAlign.Justified;
                    urlDisposed = PDFStringVerticalAlign.Middle;
                    break;
                case PDFTextAlign.BottomLeft:
                    valuesDisposed = PDFStringHorizontalAlign.Left;
                    urlDisposed = PDFStringVerticalAlign.Bottom;
                    break;
                case PDFTextAlign.BottomCenter:
                    valuesDisposed = PDFStringHorizontalAlign.Center;
                    urlDisposed = PDFStringVerticalAlign.Bottom;
                    break;
                case PDFTextAlign.BottomRight:
                    valuesDisposed = PDFStringHorizontalAlign.Right;
                    urlDisposed = PDFStringVerticalAlign.Bottom;
                    break;
                case PDFTextAlign.BottomJustified:
                    valuesDisposed = PDFStringHorizontalAlign.Justified;
                    urlDisposed = PDFStringVerticalAlign.Bottom;
                    break;
            }
        }
    }
}
