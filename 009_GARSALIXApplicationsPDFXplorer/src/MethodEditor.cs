/*
 * Parses a loaded XmlDocument into three results: a trimmed attribute from one section, a
 * flattened list of entries from another, and the raw child nodes of a third. DeleteDomain must
 * run before the properties are read, since they stay null until then. LoadOutline first reads the
 * entries into a tree. ToggleBitmap and IncreaseXmlFile then walk that tree depth-first and keep
 * only the leaves, each renamed with the ids of its ancestors joined by a separator string.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core.Xml;

namespace GARSALIX.Applications.PDFXplorer
{
    internal class MethodEditor
    {
        private XmlDocument doc;
        private ConnectionResolver settings;
        private List<XmlNode> filterParms;
        private string Filter;

        internal MethodEditor(XmlDocument doc)
        {
            this.doc = doc;
        }
        #region Internal Members
        internal ConnectionResolver ToggleDialog
        {
            get { return settings; }
        }

        internal List<XmlNode> ToggleAssistant
        {
            get { return filterParms; }
        }

        internal string BuildFile
        {
            get { return Filter; }
        }

        internal void DeleteDomain()
        {
            XmlNode root = doc.Root;
            XmlNode paneNode = root.SelectSingleNode(new string[] { LineManager.ExtractControl(31272) });

            XmlName mask = new XmlName(LineManager.ExtractControl(31275));
            // Filter is set only when both the section and its attribute exist; otherwise it stays
            // null.
            if (paneNode != null && paneNode.Attributes[mask] != null)
                this.Filter = paneNode.Attributes[mask].Trim();

            XmlNode dictsNode = root.SelectSingleNode(new string[] { LineManager.ExtractControl(31003) });
            if (dictsNode != null)
            {
                // A missing section leaves settings null rather than an empty list.
                this.settings = DeployEditor(dictsNode.ChildNodes);
            }

            XmlNode filtersNode = root.SelectSingleNode(new string[] { LineManager.ExtractControl(31325) });
            if (filtersNode != null)
                this.filterParms = filtersNode.ChildNodes;
        }

        private ConnectionResolver DeployEditor(List<XmlNode> groupsNode)
        {
            ConnectionResolver settingsAssistant = LoadOutline(groupsNode);

            settingsAssistant = ToggleBitmap(settingsAssistant);
            return settingsAssistant;
        }

        /// <summary>
        /// Recursive: each qualifying node becomes an entry that is added before its children are
        /// read, so list order follows document order. Nodes lacking the id attribute get an empty
        /// id, which must still pass the length check below to be kept.
        /// </summary>
        private ConnectionResolver LoadOutline(List<XmlNode> itemsNode)
        {
            ConnectionResolver nodeItems = new ConnectionResolver(null);
            XmlName attributeMask = new XmlName(LineManager.ExtractControl(25531));
            for ( int ImageList =  QueueHelper.SearchFile(24161); ImageList < itemsNode.Count; ImageList +=  QueueHelper.SearchFile(24209))
            {

                string Id = "";
                string _attributeIndex = "";
                XmlNode node = itemsNode[ImageList];

                if (node.Attributes[attributeMask] != null)
                    Id = node.Attributes[attributeMask].Trim();

                if (Id.Length >  QueueHelper.SearchFile(24165))
                {
                    // Starts with an empty filter and a null array; at most one of them is filled
                    // below.
                    ConfigConverter ids = new ConfigConverter(Id, _attributeIndex, null);

                    nodeItems.Add(ids);

                    List<XmlNode> itemNodes = node.SelectNodes(new string[] { LineManager.ExtractControl(31338) });
                    if (itemNodes.Count >  QueueHelper.SearchFile(24177))
                    {
                        // An entry with item children takes only those children, and its own
                        // filter nodes are not read.
                        ids.DeleteDomain = LoadOutline(itemNodes);
                    }
                    else
                    {

                        List<XmlNode> filterNodes = node.SelectNodes(new string[] { LineManager.ExtractControl(14719) });
                        if (filterNodes.Count >  QueueHelper.SearchFile(24189))
                        {
                            // Above the second threshold, every filter node's content is copied in
                            // node order into BuildFile. Otherwise one node, at a looked-up index,
                            // supplies ToggleAssistant.
                            if (filterNodes.Count >  QueueHelper.SearchFile(24193))
                            {
                                string[] filters = new string[filterNodes.Count];
                                for (int j =  QueueHelper.SearchFile(24197); j < filterNodes.Count; j +=  QueueHelper.SearchFile(24201))
                                {
                                    filters[j] = filterNodes[j].Content;
                                }
                                ids.BuildFile = filters;
                            }
                            else
                            {

                                ids.ToggleAssistant = filterNodes[ QueueHelper.SearchFile(24205)].Content;
                            }
                        }
                    }


                }


            }
            return nodeItems;
        }

        /// <summary>
        /// Flattens the tree. Each top-level entry starts its path name with its own id, and the
        /// result is a new list whose entries have no children.
        /// </summary>
        private ConnectionResolver ToggleBitmap(ConnectionResolver keywordsID)
        {
            ConnectionResolver nodeItems = new ConnectionResolver(null);
            for ( int ImageList =  QueueHelper.SearchFile(24213); ImageList < keywordsID.Count; ImageList +=  QueueHelper.SearchFile(24217))
            {
                IncreaseXmlFile(nodeItems, keywordsID[ImageList].ToggleDialog, keywordsID[ImageList]);
            }
            return nodeItems;
        }

        /// <summary>
        /// A node whose child count passes the check contributes only its descendants; any other
        /// node is added as a leaf carrying its path name and its filters. Example, assuming the
        /// check passes for A and C: A with leaf child B and child C that has leaf D yields two
        /// entries, A+sep+B and A+sep+C+sep+D, where sep is the ExtractControl(26623) string.
        /// </summary>
        private void IncreaseXmlFile(ConnectionResolver keywordsID, string keywordName, ConfigConverter documentEditor)
        {
            if (documentEditor.DeleteDomain != null && documentEditor.DeleteDomain.Count >  QueueHelper.SearchFile(24221))
            {

                for ( int ImageList =  QueueHelper.SearchFile(24229); ImageList < documentEditor.DeleteDomain.Count; ImageList +=  QueueHelper.SearchFile(24233))
                {
                    IncreaseXmlFile(keywordsID, keywordName + LineManager.ExtractControl(26623) + documentEditor.DeleteDomain[ImageList].ToggleDialog, documentEditor.DeleteDomain[ImageList]);
                }
            }
            else
            {
                ConfigConverter iAttributeID = new ConfigConverter(keywordName, documentEditor.ToggleAssistant, documentEditor.BuildFile);


                keywordsID.Add(iAttributeID);
            }

        }
        #endregion

    }
}
