/*
 * Static helpers for reading XFA form XML. They parse canonical date and time strings into
 * DateTime, read trimmed attributes, convert dimension attributes to points, and map attribute or
 * child-element names onto XFA enums. They also flatten the data section into rows: each leaf
 * element becomes a list of name, value and sibling-index entries, one for every ancestor down to
 * the leaf. The date and time parsers throw ArgumentException on malformed input. The dimension
 * reader returns 0 when it cannot parse a value.
 */
using System;
using System.Globalization;
using System.Collections; 
using System.Xml;  

using GARSALIX.Components.PDF4NET.Forms.XFA;

namespace GARSALIX.Components.PDF4NET.Utils
{
    /// <summary>
    /// Utils for processing XFA
    /// </summary>
    internal class XFAUtils
    {
        #region DateTime Utils

        /// <summary>
        /// Splits at the first 'T'. Without a 'T', the whole string is read as a date and the time
        /// defaults to midnight.
        /// </summary>
        internal static DateTime GetCanonicalDateTime(string XFACanonicalDateTime)
        {
            string XFACanonicalDate = XFACanonicalDateTime;
            string XFACanonicalTime = "00:00:00";
            // split date&time
            int CharacterPos = XFACanonicalDateTime.IndexOf('T');
            if (CharacterPos != -1)
            {
                XFACanonicalDate = XFACanonicalDateTime.Substring(0, CharacterPos);
                XFACanonicalTime = XFACanonicalDateTime.Substring(CharacterPos + 1);
            }

            // parse date & time
            DateTime date = GetCanonicalDate(XFACanonicalDate);
            // The time is parsed on its own. Only its hour, minute, second and millisecond are
            // kept when combining with the date.
            DateTime time = GetCanonicalTime(XFACanonicalTime);

            // combine date and time
            DateTime dateTime = new DateTime(date.Year, date.Month, date.Day,
                time.Hour, time.Minute, time.Second, time.Millisecond);
            return dateTime;
        }

        /// <summary>
        /// After the dashes are removed, the date must be 4, 6 or 8 digits (YYYY, YYYYMM or
        /// YYYYMMDD). Any month or day that is not given defaults to 1.
        /// </summary>
        internal static DateTime GetCanonicalDate(string XFACanonicalDate)
        {
            // remove delimiters between components of date
            string XFACanonicalDateNoDelimiters = XFACanonicalDate.Replace("-", "");

            // validate length
            if (XFACanonicalDateNoDelimiters.Length != 4 && XFACanonicalDateNoDelimiters.Length != 6
                && XFACanonicalDateNoDelimiters.Length != 8)
            {
                // The input string is passed as the exception's parameter name.
                throw new ArgumentException("Invalid XFA canonical date: " + XFACanonicalDate,
                    XFACanonicalDate);
            }

            // validate contents
            for (int i = 0; i < XFACanonicalDateNoDelimiters.Length; i++)
            {
                // Any non-digit left after removing the dashes is rejected, including signs,
                // spaces and other separators.
                if (!Char.IsDigit(XFACanonicalDateNoDelimiters[i]))
                {
                    throw new ArgumentException("Invalid XFA canonical date: " + XFACanonicalDate,
                        XFACanonicalDate);
                }
            }

            // year
            int year = Int32.Parse(XFACanonicalDateNoDelimiters.Substring(0, 4));

            // These defaults apply when the string has only a year, or only a year and month.
            int month = 1;
            int day = 1;

            // month
            if (XFACanonicalDateNoDelimiters.Length >= 6)
            {
                month = Int32.Parse(XFACanonicalDateNoDelimiters.Substring(4, 2));
            }

            // day
            if (XFACanonicalDateNoDelimiters.Length == 8)
            {
                day = Int32.Parse(XFACanonicalDateNoDelimiters.Substring(6, 2));
            }

            // Digit strings that pass the checks can still be out of range. Month 13, day 31 in a
            // 30-day month, or year 0000 make this constructor throw ArgumentOutOfRangeException.
            DateTime dateTime = new DateTime(year, month, day);
            return dateTime;
        }

        internal static DateTime GetCanonicalTime(string XFACanonicalTime)
        {
            // remove timezone
            string XFACanonicalTimeConstruct = XFACanonicalTime;
            // Cuts at the first '+', '-' or 'Z'. Any offset after it is dropped and never applied
            // to the time.
            int CharacterPos = XFACanonicalTimeConstruct.IndexOfAny(new char[] { '+', '-', 'Z' });
            if (CharacterPos != -1)
            {
                XFACanonicalTimeConstruct = XFACanonicalTimeConstruct.Substring(0, CharacterPos);
            }

            // fraction of second
            int hour = 0;
            int minute = 0;
            int second = 0;
            int millisecond = 0;

            // Handles the fraction of a second. The digits after '.' are padded with "000" and the
            // first three are kept, so ".5" gives 500 ms and ".12345" gives 123 ms.
            CharacterPos = XFACanonicalTimeConstruct.IndexOf('.');
            if (CharacterPos != -1)
            {
                try { millisecond = Int32.Parse((XFACanonicalTimeConstruct.Substring(CharacterPos + 1) + "000").Substring(0, 3)); }
                catch { }
                XFACanonicalTimeConstruct = XFACanonicalTimeConstruct.Substring(0, CharacterPos);
            }

            // remove delimiters between components of time
            XFACanonicalTimeConstruct = XFACanonicalTimeConstruct.Replace(":", "");
            // After the colons are removed, 2, 4 or 6 digits are accepted: "10" (hours only),
            // "1020" (hours and minutes) or "102030" (all three). Missing parts stay 0.
            if (XFACanonicalTimeConstruct.Length != 2 && XFACanonicalTimeConstruct.Length != 4
                && XFACanonicalTimeConstruct.Length != 6)
            {
                throw new ArgumentException("Invalid XFA canonical time: " + XFACanonicalTime,
                    XFACanonicalTime);
            }

            for (int i = 0; i < XFACanonicalTimeConstruct.Length; i++)
            {
                if (!Char.IsDigit(XFACanonicalTimeConstruct[i]))
                {
                    throw new ArgumentException("Invalid XFA canonical time: " + XFACanonicalTime,
                        XFACanonicalTime);
                }
            }

            // hours
            hour = Int32.Parse(XFACanonicalTimeConstruct.Substring(0, 2));

            // minutes
            if (XFACanonicalTimeConstruct.Length >= 4)
            {
                minute = Int32.Parse(XFACanonicalTimeConstruct.Substring(2, 2));
            }

            // seconds
            if (XFACanonicalTimeConstruct.Length == 6)
            {
                // An hour above 23, or a minute or second above 59, passes these checks but makes
                // the DateTime built below throw.
                second = Int32.Parse(XFACanonicalTimeConstruct.Substring(4, 2));
            }

            // note: timezone is currently ignored

            DateTime dateTime = new DateTime(1, 1, 1, hour, minute, second, millisecond);
            // The result sits on day 1/1/1; callers use only its time fields.
            return dateTime;
        }
        #endregion

        #region Attributes Utils
        /// <summary>
        /// Get dimension attribute value
        /// </summary>
        /// <param name="XMLNode">XML element</param>
        /// <param name="AttributeKey">Attribute name</param>
        /// <returns>Value in points if available, otherwise 0</returns>
        internal static float GetXMLDimensionAttribute(XmlNode XMLNode, string AttributeKey)
        {
            // Convert from in, pt, cm, mm to 1/72 inch
            float UnitConversionRate = 72f; // in
            // With no recognised suffix the value is taken as inches, at 72 points per inch. A
            // missing attribute yields "0" and returns 0.
            bool UnitRateFound = false;

            string SainXMLDimensionAttributeValue = GetXMLAttribute(XMLNode, AttributeKey, "0");
            if (SainXMLDimensionAttributeValue.EndsWith("in"))
            {
                UnitConversionRate = 72f;
                UnitRateFound = true;
            }
            if (SainXMLDimensionAttributeValue.EndsWith("cm"))
            {
                // 72 / 2.54 points per centimetre, so "2.5cm" gives about 70.87 points. The mm
                // rate is one tenth of this.
                UnitConversionRate = 28.3464573f;
                UnitRateFound = true;
            }
            if (SainXMLDimensionAttributeValue.EndsWith("mm"))
            {
                UnitConversionRate = 2.83464573f;
                UnitRateFound = true;
            }
            if (SainXMLDimensionAttributeValue.EndsWith("pt"))
            {
                UnitConversionRate = 1f;
                UnitRateFound = true;
            }

            // remove unit
            if (UnitRateFound)
            {
                // Every recognised unit is two characters, so two are removed. "10in" becomes "10"
                // and returns 720.
                SainXMLDimensionAttributeValue = SainXMLDimensionAttributeValue.Substring(0,
                    SainXMLDimensionAttributeValue.Length - 2);
            }

            // Convert from string to float
            try
            {
                return float.Parse(SainXMLDimensionAttributeValue.Trim(), NumberStyles.Float,
                    CultureInfo.InvariantCulture) * UnitConversionRate;
            }
            catch
            {
                // Text that still cannot be parsed, such as an unknown unit, returns 0.
                return 0f;
            }
        }

        /// <summary>
        /// Get attribute value.
        /// If not available, return default string
        /// </summary>
        /// <param name="XMLNode">XMLNode</param>
        /// <param name="AttributeKey">Attribute Name</param>
        /// <returns></returns>
        internal static string GetXMLAttribute(XmlNode XMLNode, string AttributeKey)
        {
            return GetXMLAttribute(XMLNode, AttributeKey, "");
        }

        /// <summary>
        /// Get attribute value.
        /// If not available, return default string
        /// </summary>
        /// <param name="XMLNode">XMLNode</param>
        /// <param name="AttributeKey">Attribute Name</param>
        /// <param name="DefaultString">Default string</param>
        /// <returns></returns>
        internal static string GetXMLAttribute(XmlNode XMLNode, string AttributeKey, string DefaultString)
        {
            string XMLAttributeValue = DefaultString;
            // An attribute that is present but empty or all whitespace returns "", not the
            // default.
            if (XMLNode.Attributes != null && XMLNode.Attributes[AttributeKey] != null)
                XMLAttributeValue = XMLNode.Attributes[AttributeKey].Value.Trim();

            return XMLAttributeValue;
        }
        #endregion

        #region Content Utils
        /// <summary>
        /// Get XFA content access.
        /// </summary>
        /// <param name="XMLNode">XMLNode</param>
        /// <returns></returns>
        internal static XFAContentAccess GetXFAContentAccess(XmlNode XMLNode)
        {
            // A missing or empty "access" attribute means Open. Other values are matched
            // case-insensitively, and a name that matches no member makes Enum.Parse throw.
            XFAContentAccess ACCESS = XFAContentAccess.Open;
            string AccessString = GetXMLAttribute(XMLNode, "access");
            if (AccessString.Length > 0)
                ACCESS = (XFAContentAccess)Enum.Parse(typeof(XFAContentAccess), AccessString, true);

            return ACCESS;
        }

        /// <summary>
        /// Get XFA content visibility.
        /// </summary>
        /// <param name="XMLNode">XMLNode</param>
        /// <returns></returns>
        internal static XFAContentVisibility GetXFAContentVisibility(XmlNode XMLNode)
        {
            // Same rule as access, applied to the "presence" attribute, with Visible as the
            // default.
            XFAContentVisibility VISIBILITY = XFAContentVisibility.Visible;
            string VisibilityString = GetXMLAttribute(XMLNode, "presence");
            if (VisibilityString.Length > 0)
                VISIBILITY = (XFAContentVisibility)Enum.Parse(typeof(XFAContentVisibility), VisibilityString, true);

            return VISIBILITY;
        }

        /// <summary>
        /// Get content type.
        /// </summary>
        /// <param name="XMLNode">XMLNode</param>
        /// <returns></returns>
        internal static XFAContentType GetXFAContentType(XmlNode XMLNode)
        {
            XFAContentType TYPE = XFAContentType.Null;
            // The enum value comes from the name of the node's first child. With no child the
            // result stays Null, and an unmatched name throws.
            XmlNode contentNode = XMLNode.FirstChild;
            if (contentNode != null)
            {
                string NodeName = contentNode.Name;
                TYPE = (XFAContentType)Enum.Parse(typeof(XFAContentType), NodeName, true);
            }

            return TYPE;
        }

        /// <summary>
        /// Get content value.
        /// </summary>
        /// <param name="XMLNode">XMLNode</param>
        /// <returns></returns>
        internal static string GetXFAContentValue(XmlNode XMLNode)
        {
            return GetXFAContentValue(XMLNode, "");
        }

        /// <summary>
        /// Get content value.
        /// </summary>
        /// <param name="XMLNode">XMLNode</param>
        /// <param name="DefaultValue">Default value</param>
        /// <returns></returns>
        internal static string GetXFAContentValue(XmlNode XMLNode, string DefaultValue)
        {
            string contentValue = DefaultValue;
            XmlNode contentNode = XMLNode.FirstChild;
            if (contentNode != null)
            {
                // Returns the text of the first child, including all of its descendants. The
                // default is used only when there is no child at all.
                contentValue = contentNode.InnerText;
            }

            return contentValue;
        }

        /// <summary>
        /// Get Widget Type
        /// </summary>
        /// <param name="XMLNode">XMLNode</param>
        /// <returns></returns>
        internal static string GetWidgetType(XmlNode XMLNode)
        {
            string SstrUIWidgetType = "";
            // Only the first "ui" child is used. The widget type is the name of its first child,
            // and "" is returned when there is no "ui" child.
            for (int i = 0; i < XMLNode.ChildNodes.Count; i++)
            {
                if (XMLNode.ChildNodes[i].Name == "ui")
                {
                    SstrUIWidgetType = XMLNode.ChildNodes[i].FirstChild.Name;
                    break;
                }
            }

            return SstrUIWidgetType;
        }

        /// <summary>
        /// Get Data Reference
        /// </summary>
        /// <param name="XMLNode">XMLNode</param>
        /// <returns></returns>
        internal static string GetDataReference(XmlNode XMLNode)
        {
            // search data reference
            string SstrBindNodeRef = "";
            // Only the first "bind" child is examined. Its "ref" is returned only when its "match"
            // is "dataRef"; otherwise the result is "".
            for (int i = 0; i < XMLNode.ChildNodes.Count; i++)
            {
                if (XMLNode.ChildNodes[i].Name == "bind")
                {
                    string SstrMatchAttributeValue = GetXMLAttribute(XMLNode.ChildNodes[i], "match");
                    if (SstrMatchAttributeValue == "dataRef")
                    {
                        SstrBindNodeRef = GetXMLAttribute(XMLNode.ChildNodes[i], "ref");
                    }
                    break;
                }
            }

            return SstrBindNodeRef;
        }
        #endregion

        #region XMLData Utils
        /// <summary>
        /// Each given node is walked recursively, and one row is appended for each leaf, in
        /// document order.
        /// </summary>
        internal static ArrayList PrintXMLData(XmlNodeList XMLNodes)
        {
            ArrayList XMLDataAL = new ArrayList();
            for (int i = 0; i < XMLNodes.Count; i++)
            {
                PrintXMLChild(XMLNodes[i], XMLDataAL);
            }

            return XMLDataAL;
        }

        private static void PrintXMLChild(XmlNode XMLNode, ArrayList XMLDataAL)
        {
            // Check if this is a leaf
            string SstrHref = GetXMLAttribute(XMLNode, "href", "");
            // A leaf is an element whose only child is a text node, or an element with no children
            // that carries an href attribute.
            if ((XMLNode.ChildNodes.Count == 1 && XMLNode.ChildNodes[0] is XmlText) ||
                (XMLNode.ChildNodes.Count == 0 && SstrHref.Length > 0))
            {
                XFADataRow XFADataElement = new XFADataRow();
                // Climbs from the leaf through its ancestors until it reaches an element named
                // "xfa:data", so every leaf must sit below one. Inserting at position 0 orders the
                // row from the outermost ancestor down to the leaf.
                while (XMLNode.Name != "xfa:data")
                {
                    PdfFormDataInfo XMLElementData = new PdfFormDataInfo();
                    XMLElementData.Name = XMLNode.LocalName;
                    // Only the first entry created, which is the leaf itself, is flagged as a form
                    // field and gets a value.
                    XMLElementData.IsFormField = ((XFADataElement.Count) == 0);
                    if (XMLElementData.IsFormField)
                    {
                        // Blank text becomes null. An element with an href then gets "imagehref:"
                        // followed by that href as its value.
                        XMLElementData.Value = (XMLNode.InnerText.Trim() == "" ? null : XMLNode.InnerText.Trim());

                        if (XMLElementData.Value == null && SstrHref.Length > 0)
                        {
                            XMLElementData.Value = "imagehref:" + SstrHref;
                        }
                    }
                    // Records the node's position among its same-named siblings of the same kind
                    // (leaf or container).
                    XMLElementData.ArrayIndex = FindNodeArrayIndex(XMLNode, XMLNode.ParentNode.ChildNodes, XMLElementData.IsFormField);

                    XFADataElement.Insert(0, XMLElementData);
                    XMLNode = XMLNode.ParentNode;
                }
                XMLDataAL.Add(XFADataElement);
            }
            else
            {
                // Only work on elements
                for (int i = 0; i < XMLNode.ChildNodes.Count; i++)
                {
                    PrintXMLChild(XMLNode.ChildNodes[i], XMLDataAL);
                }
            }
        }

        /// <summary>
        /// Return the index of the node amonth nodes with same type.
        /// </summary>
        /// <param name="CurrentXMLNode">Current Node</param>
        /// <param name="ParentNodes">Parent nodes list</param>
        /// <param name="bFormField">Is form field</param>
        /// <returns></returns>
        private static int FindNodeArrayIndex(XmlNode CurrentXMLNode, XmlNodeList ParentNodes, bool bFormField)
        {
            // Starts at -1, so the first match gives 0. For three same-named leaf siblings, the
            // third one gets index 2.
            int ArrayIndex = -1;
            for (int i = 0; i < ParentNodes.Count; i++)
            {
                XmlNode XMLNode = ParentNodes[i];
                if (XMLNode.Name == CurrentXMLNode.Name)
                {
                    if (bFormField)
                    {
                        // Leaf-like siblings are those with a single text child or no children.
                        // Unlike the leaf test above, an href is not required here.
                        if (XMLNode.ChildNodes.Count == 1 && XMLNode.ChildNodes[0] is XmlText ||
                            XMLNode.ChildNodes.Count == 0)
                        {
                            ArrayIndex++;
                        }
                    }
                    else
                    {
                        // Container siblings are those whose first child is not a text node.
                        if (XMLNode.ChildNodes.Count > 0 && !(XMLNode.ChildNodes[0] is XmlText))
                        {
                            ArrayIndex++;
                        }
                    }
                }
                // Counting stops after the current node, so later siblings never affect its index.
                if (XMLNode == CurrentXMLNode)
                    break;
            }

            return ArrayIndex;
        }
        #endregion
    }
}
