using System;
using System.Collections.Generic;
using System.IO;
using GARSALIX.Components.PDF4NET.Core.Xml;



namespace GARSALIX.Components.PDF4NET.Win
{
    internal class IconDesigner
    {
        private String languageId;
        private String version;
        private ActivatorInvoker entries;

        /// <summary>
        /// isSaved starts out true, and nothing in this class sets it to false, so ExtractPackage
        /// has nothing to change unless that happens elsewhere.
        /// </summary>
        private bool isSaved = true;

        internal IconDesigner()
        {
            languageId = "";
        }
        internal IconDesigner(Stream idMessage)
            : this()
        {
            ViewRegistry(idMessage);
        }
        /// <summary>
        /// The language's Identifier.
        /// </summary>
        internal String ReduceStore
        {
            get
            {
                return languageId;
            }
            set
            {
                languageId = value;
            }
        }


        /// <summary>
        /// The UIEditor version.
        /// </summary>
        internal String ListBuilder
        {
            get
            {
                return version;
            }
        }

        /// <summary>
        /// the child uiEditor settings.
        /// </summary>
        internal ActivatorInvoker QuoteAssistant
        {
            get
            {
                return entries;
            }
        }
        internal static IconDesigner PrintQueue(String path)
        {
            // Any non-null path, even an empty string, causes the stream to be disposed after
            // loading.
            FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
            return ConnectTemplate(path, fs);
        }
        /// <summary>
        /// This method use to create the uiEditor Object from the given stream.
        /// </summary>
        /// <param name="stream">the given stream contains the uiEditor settings</param>
        /// <returns>the uiEditor object</returns>
        internal static IconDesigner ConnectTemplate(Stream stream)
        {
            // An empty path is not null, so this overload also disposes the caller's stream.
            return ConnectTemplate("", stream);
        }

        internal static IconDesigner ConnectTemplate(String path, Stream stream)
        {
            IconDesigner ceetype = new IconDesigner();
            try
            {
                ceetype.ViewRegistry(stream);
            }
            catch
            {
                throw;
            }
            finally
            {
                // The stream is disposed here whether parsing succeeds or throws, and any
                // exception still reaches the caller.
                if (path != null)
                    stream.Dispose();
            }

            return ceetype;
        }

        public void ConnectForm()
        {
            ExtractPackage(true);
        }

        /// <summary>
        /// Marks the uiEditor content as saved when a language identifier is set.
        /// </summary>
        protected void ExtractPackage(bool idNow)
        {
            if (!this.isSaved && this.languageId != "")
            {
                this.isSaved = true;
            }
        }

        /// <summary>
        /// This method Parses the stream contents and fills the entries.
        /// </summary>
        /// <param name="idDialog">This contains the uiEditor settings to be parsed.</param>
        protected void ViewRegistry(Stream idDialog)
        {
            // Version and entries stay null when the expected nodes are missing; they are not
            // replaced with empty values.
            XmlDocument idDoc = new XmlDocument();
            idDoc.Load(idDialog);
            ControlType idFlavor = new ControlType(idDoc);
            idFlavor.ListBuilder();


            entries = idFlavor.FindConnection;
            version = idFlavor.ReduceStore;
        }
    }

    internal class ControlType
    {

        /// <summary>
        ///  The xml document contents of the uiEditor configuration
        /// </summary>
        private XmlDocument document;


        /// <summary>
        /// The child entry about the langauge and its child informations.
        /// </summary>
        private ActivatorInvoker entries;

        /// <summary>
        /// The version of the langauge.
        /// </summary>
        private String version;

        /// <summary>
        /// The uiEditor parameterize constructor with the parsed xml document. 
        /// </summary>
        /// <param name="idXmlDoc">xml document contains uiEditor settings.</param>
        internal ControlType(XmlDocument idXmlDoc)
        {
            document = idXmlDoc;
        }


        /// <summary>
        /// Childs of the language defined in the uiEditor file.
        /// </summary>
        internal ActivatorInvoker FindConnection
        {
            get
            {
                return entries;
            }
        }

        /// <summary>
        /// The language version.
        /// </summary>
        internal String ReduceStore
        {
            get
            {
                return version;
            }
        }

        /// <summary>
        /// This method used to Parse the uiEditor configuration xml document 
        /// and update the language verison and get its child informations.
        /// </summary>
        internal void ListBuilder()
        {
            XmlNode idXmlRoot = document.Root;
            XmlNode idResourceNode = idXmlRoot.SelectSingleNode(new string[] { FileAttribute.DisablePackage(84875) });
            XmlName idVersionAttName = new XmlName(FileAttribute.DisablePackage(96266));
            // get the langauge version
            if (idResourceNode != null)
            {
                if (idResourceNode.Attributes[idVersionAttName] != null)
                {
                    // Leading and trailing whitespace is removed, so a version made only of spaces
                    // becomes an empty string.
                    version = idResourceNode.Attributes[idVersionAttName].Trim();
                }
            }

            // Load the languages.
            XmlNode idLanguageNode = idXmlRoot.SelectSingleNode(new string[] { FileAttribute.DisablePackage(96001) });
            if (idLanguageNode != null)
            {
                entries = QuoteAssistant(idLanguageNode.ChildNodes);
            }
        }

        /// <summary>
        /// The first pass builds the nested tree, and the second pass flattens it to leaf entries
        /// with dotted labels.
        /// </summary>
        private ActivatorInvoker QuoteAssistant(List<XmlNode> idList)
        {
            ActivatorInvoker idEntryList = PrintQueue(idList);
            idEntryList = ConnectTemplate(idEntryList);
            return idEntryList;
        }


        /// <summary>
        /// Nodes with no label or a blank label are skipped together with their whole subtree.
        /// </summary>
        private ActivatorInvoker PrintQueue(List<XmlNode> idList)
        {
            String idLabel;
            String idHelpText;
            ActivatorInvoker idEntries = new ActivatorInvoker(null);
            XmlName idLabelAtt = new XmlName(FileAttribute.DisablePackage(25556));

            for (int i = 0; i < idList.Count; i++)
            {
                idLabel = "";
                idHelpText = "";


                XmlNode idNode = idList[i];
                if (idNode.Attributes[idLabelAtt] != null)
                {
                    idLabel = idNode.Attributes[idLabelAtt].Trim();
                }

                if (idLabel.Length > 0)
                {

                    AssistantSite idEntry = new AssistantSite(idLabel, idHelpText, null);
                    idEntries.Add(idEntry);
                    List<XmlNode> idKids = idNode.SelectNodes(new string[] { FileAttribute.DisablePackage(96316) });

                    // A node that has children never reads its own values, so children take
                    // precedence over values.
                    if (idKids.Count > 0)
                    {
                        idEntry.PrintQueue = PrintQueue(idKids);
                    }
                    else
                    {

                        List<XmlNode> idValue = idNode.SelectNodes(new string[] { FileAttribute.DisablePackage(96116) });
                        if (idValue.Count > 0)
                        {
                            // A single value goes into the help text slot, while two or more go
                            // into the values array, so readers must check both.
                            if (idValue.Count > 1)
                            {
                                String[] idValueString = new String[idValue.Count];
                                for (int j = 0; j < idValue.Count; j++)
                                {
                                    idValueString[j] = idValue[j].Content;
                                }

                                idEntry.QuoteAssistant = idValueString;
                            }
                            else
                            {
                                idEntry.ListBuilder = idValue[0].Content;
                            }
                        }
                    }
                }

            }

            return idEntries;
        }


        /// <summary>
        /// Flattens the group entries into entries with dotted labels.
        /// </summary>
        /// <param name="idGroups">groups object.</param>
        /// <returns>the flattened entries</returns>
        private ActivatorInvoker ConnectTemplate(ActivatorInvoker idGroups)
        {
            ActivatorInvoker childEntries = new ActivatorInvoker(null);
            for (int i = 0; i < idGroups.Count; i++)
            {
                ConnectForm(childEntries, idGroups[i].ReduceStore, idGroups[i]);
            }
            return childEntries;
        }


        /// <summary>
        /// This method adds the entry, or its children with their combined labels, to the list.
        /// </summary>
        /// <param name="idConfigEntry"></param>
        /// <param name="idParentLabel"></param>
        /// <param name="idGroupEntry"></param>
        private void ConnectForm(ActivatorInvoker idConfigEntry, String idParentLabel, AssistantSite idGroupEntry)
        {

            if (idGroupEntry.PrintQueue != null && idGroupEntry.PrintQueue.Count > 0)
            {
                for (int i = 0; i < idGroupEntry.PrintQueue.Count; i++)
                {
                    // Labels are built down the tree; for example, group "a", child "b" and leaf
                    // "c" give "a" + separator + "b" + separator + "c".
                    ConnectForm(idConfigEntry, idParentLabel + FileAttribute.DisablePackage(24372) + idGroupEntry.PrintQueue[i].ReduceStore, idGroupEntry.PrintQueue[i]);
                }
            }
            else
            {
                // Only leaves are added; a group whose child list is empty is added as a leaf with
                // no values.
                AssistantSite idEntry = new AssistantSite(idParentLabel, idGroupEntry.ListBuilder, idGroupEntry.QuoteAssistant);
                idConfigEntry.Add(idEntry);
            }
        }
    }
}
