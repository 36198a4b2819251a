/*
 * Builds a menu model from an XML configuration document. Load reads an optional attribute of one
 * node into ResourceFile. It then turns the children of the menu node into a nested TreeControl
 * and flattens that into a single-level TreeControl exposed as Root. Nesting comes from
 * createSubMenus recursing into child nodes, and copyMenu names each flattened leaf by joining the
 * labels of its ancestors.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core.Xml;
namespace GARSALIX.Components.PDF4NET.Win
{
    internal class FileStream
    {
        private XmlDocument _configDocument;
        /// <summary>
        /// Holds the flattened list built by Load; it is null until Load runs, and stays null when
        /// the menu node is missing.
        /// </summary>
        private TreeControl _mRoot;
        /// <summary>
        /// Set from a trimmed attribute by Load and exposed as ResourceFile; it keeps its previous
        /// value when the node or attribute is absent.
        /// </summary>
        private string _formLayout;
        internal FileStream(XmlDocument configDocument)
        {
            this._configDocument = configDocument;
        }
        internal TreeControl Root
        {
            get
            {
                return this._mRoot;
            }
        }
        internal string ResourceFile
        {
            get
            {
                return this._formLayout;
            }
        }
        /// <summary>
        /// Must run before Root or ResourceFile are read; a later call replaces Root only if the
        /// menu node is found again.
        /// </summary>
        internal void Load()
        {
            XmlNode nMnu = this._configDocument.Root;
            XmlNode nFrm = nMnu.SelectSingleNode(new string[] { ConditionType.CloneToolbox(72391) });
            XmlName nFrmName = new XmlName(ConditionType.CloneToolbox(94279));
            if (nFrm != null)
            {
                if (nFrm.Attributes[nFrmName] != null)
                {
                    this._formLayout = nFrm.Attributes[nFrmName].Trim();
                }
            }
            XmlNode menuNode = nMnu.SelectSingleNode(new string[] { ConditionType.CloneToolbox(94014) });
            if (menuNode != null)
            {
                this._mRoot = parseMenuNode(menuNode.ChildNodes);
            }
        }
        /// <summary>
        /// Runs in two passes, building the nested tree and then returning a flattened copy, so
        /// callers never receive the nested form.
        /// </summary>
        private TreeControl parseMenuNode(List<XmlNode> childNodes)
        {
            TreeControl menu = createSubMenus(childNodes);
            menu = createMenuActions(menu);
            return menu;
        }
        private TreeControl createSubMenus(List<XmlNode> childNodes)
        {
            TreeControl menu = new TreeControl(null);
            XmlName subMenuText = new XmlName(ConditionType.CloneToolbox(25190));
            // A child whose label attribute is missing or empty after trimming is skipped,
            // together with everything beneath it.
            for (int i = 0; i < childNodes.Count; ++i)
            {
                string menuText = "";
                string submenuAction = "";
                XmlNode subMenu = childNodes[i];
                if (subMenu.Attributes[subMenuText] != null)
                {
                    menuText = subMenu.Attributes[subMenuText].Trim();
                }
                if (menuText.Length > 0)
                {
                    NodeData menuData = new NodeData(menuText, submenuAction, null);
                    menu.Add(menuData);
                    List<XmlNode> subMenuNodes = subMenu.SelectNodes(new string[] { ConditionType.CloneToolbox(94329) });
                    // Child submenus take precedence: when any are present, the action nodes of
                    // this item are never read.
                    if (subMenuNodes.Count > 0)
                    {
                        menuData.Root = createSubMenus(subMenuNodes);
                    }
                    else
                    {
                        List<XmlNode> actionNodes = subMenu.SelectNodes(new string[] { ConditionType.CloneToolbox(94129) });
                        if (actionNodes.Count > 0)
                        {
                            // Several action nodes go into FormLayout as an array in document
                            // order, while a single one goes into ToolbarAction, so this branch
                            // sets only one of the two.
                            if (actionNodes.Count > 1)
                            {
                                string[] methods = new string[actionNodes.Count];
                                for (int j = 0; j < actionNodes.Count; ++j)
                                {
                                    methods[j] = actionNodes[j].Content;
                                }
                                menuData.FormLayout = methods;
                            }
                            else
                            {
                                menuData.ToolbarAction = actionNodes[0].Content;
                            }
                        }
                    }
                }
            }
            return menu;
        }
        private TreeControl createMenuActions(TreeControl menu)
        {
            TreeControl tempMenu = new TreeControl(null);
            // Suppose top item A has submenus B and C. The result then holds two entries, A, a
            // fixed string, then B, and A, the same string, then C, each carrying the action
            // fields of its leaf.
            for (int i = 0; i < menu.Count; ++i)
            {
                copyMenu(tempMenu, menu[i].ColumnLabel, menu[i]);
            }
            return tempMenu;
        }
        private void copyMenu(TreeControl menu, string itemName, NodeData menuItem)
        {
            // An item whose Root exists but is empty is added as a leaf under its own path name;
            // this happens when no child submenu had a label.
            if (menuItem.Root != null)
            {
                if (menuItem.Root.Count > 0)
                {
                    for (int i = 0; i < menuItem.Root.Count; ++i)
                    {
                        // Each level extends the name with a fixed string and the child label, so
                        // the depth is limited only by the XML nesting.
                        copyMenu(menu, itemName + ConditionType.CloneToolbox(23999) + menuItem.Root[i].ColumnLabel, menuItem.Root[i]);
                    }
                }
                else
                {
                    NodeData node = new NodeData(itemName, menuItem.ToolbarAction, menuItem.FormLayout);
                    menu.Add(node);
                }
            }
            else
            {
                NodeData node = new NodeData(itemName, menuItem.ToolbarAction, menuItem.FormLayout);
                menu.Add(node);
            }
        }
    }
}
