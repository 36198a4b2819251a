/*
 * Turns an XmlDocument into one trimmed attribute string plus a flat list of ProcessContext leaves
 * carrying full path names. ConnectAssistant drives the work: it reads the attribute from one node
 * under the root, then passes the children of a second node to TestDeployment, which builds a tree
 * of named groups. ConnectDisk and NavigateProject then flatten that tree. Both results are null
 * until ConnectAssistant has run.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core.Xml;
namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ActionService
    {
        XmlDocument currentSession;
        VectorFactory valuesDisposed;
        string urlDisposed;

        internal ActionService(XmlDocument currentSession)
        {
            this.currentSession = currentSession;
        }


        internal VectorFactory UncheckAssembly
        {
            get { return valuesDisposed; }
        }

        internal string HideAssistant
        {
            get { return urlDisposed; }
        }

        /// <summary>
        /// Both nodes are looked up under the document root. If the first node or its attribute is
        /// missing, HideAssistant stays null. If the second node is missing, UncheckAssembly stays
        /// null rather than becoming an empty list.
        /// </summary>
        internal void ConnectAssistant()
        {
            XmlNode rootNode = currentSession.Root;
            XmlNode fileInformationNode = rootNode.SelectSingleNode(AddinList.ToggleFile(84875));
            XmlName versionAttribute = new XmlName(AddinList.ToggleFile(96266));
            if (fileInformationNode != null)
            {
                if (fileInformationNode.Attributes[versionAttribute] != null)
                {
                    urlDisposed = fileInformationNode.Attributes[versionAttribute].Trim();
                }
            }
            XmlNode valuesNode = rootNode.SelectSingleNode(AddinList.ToggleFile(96001));

            if (valuesNode != null)
            {
                valuesDisposed = ClearDatabase(valuesNode.ChildNodes);
            }
        }

        private VectorFactory ClearDatabase(List<XmlNode> currentSession)
        {
            VectorFactory valuesDisposed = TestDeployment(currentSession);
            valuesDisposed = ConnectDisk(valuesDisposed);
            return valuesDisposed;
        }

        /// <summary>
        /// Nodes without the name attribute, or whose name is blank after trimming, are dropped
        /// together with everything below them. Each group is added to the list before its contents
        /// are read, and it gets either nested groups (by recursion on the selected child nodes) or
        /// values, never both.
        /// </summary>
        private VectorFactory TestDeployment(List<XmlNode> currentSession)
        {
            VectorFactory valuesDisposed = new VectorFactory(null);

            XmlName attribute = new XmlName(AddinList.ToggleFile(25556));

            for (int i = 0; i < currentSession.Count; i++)
            {
                string currentSession1 = "";
                string currentSession2 = "";

                XmlNode node = currentSession[i];
                if (node.Attributes[attribute] != null)
                {
                    currentSession1 = node.Attributes[attribute].Trim();
                }
                if (currentSession1.Length > 0)
                {
                    ProcessContext group = new ProcessContext(currentSession1, currentSession2, null);

                    valuesDisposed.Add(group);

                    List<XmlNode> li = node.SelectNodes(AddinList.ToggleFile(96316));

                    if (li.Count > 0)
                    {
                        group.TestDeployment = TestDeployment(li);

                    }
                    else
                    {
                        List<XmlNode> key = node.SelectNodes(AddinList.ToggleFile(96116));

                        if (key.Count > 0)
                        {
                            // With two or more value nodes, their contents go into the array and
                            // the single value stays empty. Exactly one node goes into
                            // ConnectAssistant with the array left null. No value nodes leaves
                            // both as set at construction.
                            if (key.Count > 1)
                            {
                                string[] ss = new string[key.Count];

                                for (int j = 0; j < key.Count; j++)
                                {
                                    ss[j] = key[j].Content;
                                }
                                group.ClearDatabase = ss;
                            }
                            else
                            {
                                group.ConnectAssistant = key[0].Content;
                            }
                        }
                    }
                }
            }
            return valuesDisposed;
        }
        private VectorFactory ConnectDisk(VectorFactory currentSession)
        {
            VectorFactory valuesDisposed = new VectorFactory(null);
            for (int i = 0; i < currentSession.Count; i++)
            {
                NavigateProject(valuesDisposed, currentSession[i].HideAssistant, currentSession[i]);
            }
            return valuesDisposed;
        }

        /// <summary>
        /// Depth-first walk that builds each leaf's name by joining the parent path and the child
        /// name with the ToggleFile(24372) separator. Example: group "a" with children "b" (one
        /// value x) and "c" (values y and z) yields a leaf named "a"+separator+"b" carrying x and a
        /// leaf named "a"+separator+"c" carrying the array. A group whose nested list is null or
        /// empty is emitted as a leaf itself, so a group whose children all lacked names ends up as
        /// a leaf with an empty value.
        /// </summary>
        private void NavigateProject(VectorFactory currentSession, string valuesDisposed, ProcessContext urlDisposed)
        {
            if (urlDisposed.TestDeployment != null)
            {
                if (urlDisposed.TestDeployment.Count > 0)
                {
                    for (int i = 0; i < urlDisposed.TestDeployment.Count; i++)
                    {
                        NavigateProject(currentSession, valuesDisposed + AddinList.ToggleFile(24372) + urlDisposed.TestDeployment[i].HideAssistant, urlDisposed.TestDeployment[i]);
                    }
                    return;
                }
            }
            ProcessContext documentGroup = new ProcessContext(valuesDisposed, urlDisposed.ConnectAssistant, urlDisposed.ClearDatabase);
            (currentSession).Add(documentGroup);
        }


    }
}
