/*
 * Represents one lookup: it parses the lookup's subtables and applies them in sequence.
 * ClearBookmark lets EditTreeNode handle the lookup header, then seeks to each subtable offset and
 * picks a parser by the lookup type held in nextLog. It passes the DialogScope to the contextual
 * kinds so they can reach other lookups. GenerateCondition and ConnectMenu feed the output of each
 * subtable into the next, and the contextual subtables call GenerateCondition on their nested
 * lookups.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ServerService : ComponentLayout
    {
        /// <summary>
        /// One parsed subtable per offset, in stored order; that order decides how
        /// GenerateCondition and ConnectMenu chain them.
        /// </summary>
        AssemblyService[] offsetValue;

        #region Constructors

        internal ServerService()
        {

        }

        #endregion


        #region Properties

        internal AssemblyService[] AddGroup { get { return offsetValue; } }
        #endregion

        #region Methods

        internal static ServerService ClearBookmark(Stream currentSession, int valuesDisposed, DialogScope urlDisposed)
        {
            long offset = currentSession.Position;

            ServerService result = new ServerService();
            // A positive length marks the lookup valid only if that many bytes from the start fit
            // in the stream; start 100, length 50 and stream length 140 gives false.
            if (valuesDisposed > 0)
            {
                result.IsValid = offset + valuesDisposed <= currentSession.Length;
            }
            ComponentLayout.EditTreeNode(result, currentSession);

            result.offsetValue = new AssemblyService[result.colorDisposed.Length];

            for (int i = 0; i < result.colorDisposed.Length; i++)
            {
                // Subtable offsets are relative to the lookup start, not to the previous subtable.
                currentSession.Seek(offset + result.colorDisposed[i], SeekOrigin.Begin);
                switch (result.nextLog)
                {
                    case ClientList.variableHeader:
                        break;
                    case ClientList.currentSession:
                        result.offsetValue[i] = SelectionFactory.ClearBookmark(currentSession);
                        break;
                    case ClientList.valuesDisposed:
                        result.offsetValue[i] = LineManager.ClearBookmark(currentSession);
                        break;
                    case ClientList.urlDisposed:
                        result.offsetValue[i] = SymbolStream.ClearBookmark(currentSession);
                        break;
                    case ClientList.messageInitialized:
                        result.offsetValue[i] = ServerSet.ClearBookmark(currentSession);
                        break;
                    case ClientList.nextNames:
                        result.offsetValue[i] = ConditionInfo.ClearBookmark(currentSession, urlDisposed);
                        break;
                    case ClientList.wrapperLength:
                        result.offsetValue[i] = QueueSerializer.ClearBookmark(currentSession, urlDisposed);
                        break;
                    case ClientList.urlCache:
                        ushort extensionType;
                        result.offsetValue[i] = ServerEditor.ClearBookmark(currentSession, urlDisposed, out extensionType);
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Runs the value through every subtable in order, each one getting the previous result;
        /// with subtables A then B the result is B(A(x)). A subtable that keeps the base method
        /// turns any value into -1 for the ones after it.
        /// </summary>
        internal int GenerateCondition(int nameDisposed)
        {
            int protocolValue = nameDisposed;

            for (int i = 0; i < offsetValue.Length; i++)
            {
                protocolValue = offsetValue[i].GenerateCondition(protocolValue);
            }

            return protocolValue;
        }

        /// <summary>
        /// Uses the same chaining for whole arrays: each subtable's ConnectMenu output becomes the
        /// next one's input.
        /// </summary>
        internal ushort[] ConnectMenu(ushort[] activeKeywords)
        {
            ushort[] processData = activeKeywords;

            for (int i = 0; i < offsetValue.Length; i++)
            {
                processData = offsetValue[i].ConnectMenu(processData);
            }

            return processData;
        }

        /// <summary>
        /// Names the lookup type for display; a type outside 1 to 8 keeps the initial string.
        /// </summary>
        override public string ToString()
        {
            string lookupValue = "AnchorCount";
            switch (nextLog)
            {		
                case ClientList.currentSession: lookupValue = "SingleSubstitution"; break;
				case ClientList.valuesDisposed: lookupValue = "MultipleSubstitution"; break;
				case ClientList.urlDisposed: lookupValue = "AlternateSubstitution"; break;
                case ClientList.messageInitialized: lookupValue = "LigatureSubstitution"; break;
                case ClientList.nextNames: lookupValue = "ContextualSubstitution"; break;
                case ClientList.wrapperLength: lookupValue = "ChainedSequenceContextSubstitution"; break;
                case ClientList.urlCache: lookupValue = "ReverseChainedSequenceContextSubstitution"; break;
                case ClientList.variableHeader: lookupValue = "Reserved"; break;
            }
            return lookupValue;
        }

        #endregion

        
    }
}
