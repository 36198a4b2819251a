using System;
using GARSALIX.Components.PDF4NET.Actions;
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Represents a rendition action that sends an operation to a set of media players.
    /// </summary>
    internal class PDFMediaRenditionAction : PDFAction
    {
        #region Fields

        protected FunctionEventArgs m_mediaPlayers;

        #endregion 
        
        #region Constructors

        /// <summary>
        /// Constructor. Initializes a new instance of the PDFMediaRenditionAction class.
        /// </summary>
        internal PDFMediaRenditionAction()
            : this(new PDFCosDictionaryContainer())
		{
            // The constructor chain runs the base constructor first; these entries are then set on
            // the new dictionary.
            CosAction[PDFNames.Type] = PDFNames.Action;
            CosAction[PDFNames.S] = PDFNames.Rendition;

            // Starts with an empty player set, which also writes the R entry.
            MediaPlayers = new FunctionEventArgs();
            // Operation 0 plays the media.
            Operation = 0;
            // Clears any Next entry, so a new rendition action has no following actions.
            CosAction[PDFNames.Next] = null;
        }

        internal PDFMediaRenditionAction(PDFCosDictionary cosAction)
            : base(cosAction)
		{
            // Only an R entry of the container type is read; otherwise MediaPlayers stays null.
            PDFCosDictionaryContainer players = cosAction[PDFNames.R] as PDFCosDictionaryContainer;
            if (players != null)
            {
                m_mediaPlayers = new FunctionEventArgs(players);
            }
        }

        #endregion

        #region Internal properties

        /// <summary>
        /// Gets or sets the media players that will receive the operation described by the action.
        /// </summary>
        internal FunctionEventArgs MediaPlayers
        {
            get
            {
                return m_mediaPlayers;
            }
            set
            {
                m_mediaPlayers = value;
                if (m_mediaPlayers != null)
                {
                    // Stores the player set's own dictionary data as the R entry; null removes it.
                    CosAction[PDFNames.R] = m_mediaPlayers.FindProject;
                }
                else
                {
                    CosAction[PDFNames.R] = null;
                }
            }
        }

        /// <summary>
        /// Sets the screen annotation associated with the action.
        /// </summary>
        internal PDFScreenAnnotation ScreenAnnotation
        {
            // Stores the annotation's dictionary data as the AN entry; there is no getter.
            set { CosAction[PDFNames.AN] = value.QuoteComponent; }
        }

        /// <summary>
        /// Gets or sets the operation type of the action.
        /// 0 = A conforming reader shall play the media by using the rendition in the media clip data dictionary.
        /// 1 = If the document is currently playing some renditions with the same screen annotation as the action, stop all of them. Otherwise, this key shall be ignored.
        /// 2 = If the document is currently playing a rendition with the same screen annotation as the action, pause it. Otherwise, this key shall be ignored.
        /// 3 = If the document has paused any renditions with the same screen annotation as the action, resume them. Otherwise, this key shall be ignored.
        /// 4 = If the document is currently playing any renditions with the same screen annotation as the action, stop the playback and pause those renditions. Otherwise, if paused renditions exist, resume them.
        /// </summary>
        internal int Operation
        {
            // A missing entry reads as 0, the play operation.
            get { return CosAction.PrintSolution(TreeNodeStack.SortEmulator(77002), 0); }
            set { CosAction[PDFNames.OP] = new PDFCosNumber(value); }
        }

        #endregion
    }
}
