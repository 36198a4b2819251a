/*
 * Looks up and lists named entries in a PDF catalog. Named destinations come either from the
 * /Dests name tree under the catalog's /Names or, only when /Names is absent, from the catalog's
 * own /Dests dictionary. Embedded files come only from the /EmbeddedFiles tree under /Names. Each
 * name tree is walked the same way: first the node's /Names array of key/value pairs, then each
 * /Kids entry depth-first. The document-level FindDestination turns the raw destination array into
 * a page destination and maps its first element to a page of the document.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using evmelix_symbol01;
using evmelix_symbol02;
using evmelix_symbol06;
using evmelix_symbol07;
using evmelix_symbol011;

namespace GARSALIX.Components.EvmeLix
{
    internal class NamedDestinations
    {
        /// <summary>
        /// Every member is static, and the protected constructor keeps outside code from creating
        /// instances.
        /// </summary>
        protected NamedDestinations()
        {
        }

        #region Find destionation in document

        /// <summary>
        /// Returns null when the name is not found. Otherwise it returns a PDFPageDestination whose
        /// Page is set only when element 0 of the array is a page object found in RawFile.Pages at
        /// an index below PageCount.
        /// </summary>
        internal static PDFDestination FindDestination(PDFDocument document, string name)
        {
            PDFPageDestination destination = null;

            evmelix_symbol011.ah destinationArray = FindDestination(document.RawFile.CatalogObject, name);
            if (destinationArray != null)
            {
                destination = new PDFPageDestination(destinationArray);
                // Element 0 of a destination array is the page reference. When it is another kind
                // of object, the cast yields null and Page stays unset.
                evmelix_symbol02.ai pageObject = destinationArray[0] as evmelix_symbol02.ai;
                if (pageObject != null)
                {
                    int pageIndex = document.RawFile.Pages.IndexOf(pageObject);
                    // This bounds check keeps the index valid for document.Pages as well as for
                    // the raw page list.
                    if ((pageIndex != -1) && (pageIndex < document.PageCount))
                    {
                        destination.Page = document.Pages[pageIndex];
                    }
                }
            }

            return destination;
        }

        internal static evmelix_symbol011.ah FindDestination(evmelix_symbol02.ai catalog, string name)
        {
            evmelix_symbol011.ah destinationArray = null;

            // If /Names exists, only its /Dests tree is searched. A catalog that has /Names
            // without /Dests returns null even when a catalog-level /Dests dictionary exists.
            evmelix_symbol05.aj names = catalog.Dictionary.evmelix_symbol01("/Names", (evmelix_symbol05.aj)null);
            if (names != null)
            {
                evmelix_symbol05.aj nameTree = names.evmelix_symbol01("/Dests", (evmelix_symbol05.aj)null);
                if (nameTree != null)
                {
                    destinationArray = FindDestination(nameTree, name);
                }
            }
            else
            {
                evmelix_symbol05.aj dests = catalog.Dictionary.evmelix_symbol01("/Dests", (evmelix_symbol05.aj)null);
                if (dests != null)
                {
                    // The older dictionary form is keyed by PDF names, so the key is the converted
                    // name prefixed with "/". Only an array value is returned; a dictionary value
                    // yields null here, unlike the name-tree path, which unwraps /D.
                    destinationArray = dests["/" + evmelix_symbol051.evmelix_symbol01.dau(name)] as evmelix_symbol011.ah;
                }
            }

            return destinationArray;
        }

        private static evmelix_symbol011.ah FindDestination(evmelix_symbol05.aj nameTree, string name)
        {
            evmelix_symbol011.ah destinationArray = null;

            const bool searchTree = true;
            if (searchTree)
            {
                evmelix_symbol011.ah namesArray = nameTree["/Names"] as evmelix_symbol011.ah;
                if (namesArray != null)
                {
                    // The /Names array alternates key and value, so the loop steps by two. For
                    // [(a) v1 (b) v2], it checks keys at indexes 0 and 2.
                    for (int i = 0; i < namesArray.Length; i += 2)
                    {
                        evmelix_symbol021.evmelix_symbol061 key = namesArray[i] as evmelix_symbol021.evmelix_symbol061;
                        // The match is ordinal and case-sensitive. A key sitting at the last
                        // index, with no value after it, is passed over.
                        if ((key != null) && (string.CompareOrdinal(key.Value, name) == 0) && ((i + 1) < namesArray.Length))
                        {
                            // The value may be a direct dictionary, an indirect object whose
                            // dictionary is used, or the destination array itself. When a
                            // dictionary is found, its /D entry is returned, or null if /D is not
                            // an array.
                            evmelix_symbol05.aj destinationDictionary = namesArray[i + 1] as evmelix_symbol05.aj;
                            if (destinationDictionary == null)
                            {
                                evmelix_symbol02.ai destinationObject = namesArray[i + 1] as evmelix_symbol02.ai;
                                if (destinationObject != null) destinationDictionary = destinationObject.Dictionary;
                            }
                            if (destinationDictionary != null)
                            {
                                destinationArray = destinationDictionary["/D"] as evmelix_symbol011.ah;
                                break;
                            }

                            // The first matching key always ends the scan. If its value is not an
                            // array, the result stays null, so later keys in this node are not
                            // checked, but the /Kids search below still runs.
                            destinationArray = namesArray[i + 1] as evmelix_symbol011.ah;
                            break;
                        }
                    }
                }

                evmelix_symbol011.ah kids = nameTree["/Kids"] as evmelix_symbol011.ah;
                // Kids are searched only when this node produced no array. The search is
                // depth-first in /Kids order, and the first hit wins.
                if ((kids != null) && (destinationArray == null))
                {
                    for (int k = 0; k < kids.Length; k++)
                    {
                        evmelix_symbol02.ai kid = kids[k] as evmelix_symbol02.ai;
                        if (kid != null)
                        {
                            destinationArray = FindDestination(kid.Dictionary, name);
                            if (destinationArray != null)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            return destinationArray;
        }

        #endregion

        #region Get destination related data

        /// <summary>
        /// Names are appended to the caller's list without clearing it. The same precedence
        /// applies: the /Dests name tree under /Names wins, and the catalog /Dests dictionary is
        /// read only when /Names is missing.
        /// </summary>
        internal static void GetDestinationNames(evmelix_symbol02.ai catalog, List<string> destinationNames)
        {
            evmelix_symbol05.aj names = catalog.Dictionary.evmelix_symbol01("/Names", (evmelix_symbol05.aj)null);
            if (names != null)
            {
                evmelix_symbol05.aj nameTree = names.evmelix_symbol01("/Dests", (evmelix_symbol05.aj)null);
                if (nameTree != null)
                {
                    GetDestinationNames(nameTree, destinationNames);
                }
            }
            else
            {
                evmelix_symbol05.aj dests = catalog.Dictionary.evmelix_symbol01("/Dests", (evmelix_symbol05.aj)null);
                if (dests != null)
                {
                    string[] keys = dests.Keys;
                    foreach (string key in keys)
                    {
                        // Dictionary keys are stored with a leading "/", which is stripped before
                        // the key is converted with pq.
                        string destinationName = evmelix_symbol051.evmelix_symbol01.pq(key.Substring(1));
                        destinationNames.Add(destinationName);
                    }
                }
            }
        }

        /// <summary>
        /// Collects names in tree order: this node's /Names keys first, then each kid depth-first.
        /// Duplicates are kept, and non-string keys are skipped. Unlike the lookup, a trailing key
        /// with no value after it is still added.
        /// </summary>
        private static void GetDestinationNames(evmelix_symbol05.aj nameTree, List<string> destinationNames)
        {
            evmelix_symbol011.ah namesArray = nameTree["/Names"] as evmelix_symbol011.ah;
            if (namesArray != null)
            {
                for (int i = 0; i < namesArray.Length; i += 2)
                {
                    evmelix_symbol021.evmelix_symbol061 key = namesArray[i] as evmelix_symbol021.evmelix_symbol061;
                    if (key != null)
                    {
                        destinationNames.Add(key.Value);
                    }
                }
            }

            evmelix_symbol011.ah kids = nameTree["/Kids"] as evmelix_symbol011.ah;
            if (kids != null)
            {
                for (int k = 0; k < kids.Length; k++)
                {
                    evmelix_symbol02.ai kid = kids[k] as evmelix_symbol02.ai;
                    if (kid != null)
                    {
                        GetDestinationNames(kid.Dictionary, destinationNames);
                    }
                }
            }
        }

        /// <summary>
        /// When the catalog has no /Names or no /EmbeddedFiles tree, the collection is left
        /// unchanged.
        /// </summary>
        internal static void GetEmbeddedFiles(evmelix_symbol02.ai catalog, PDFFileAttachmentCollection attachments)
        {
            evmelix_symbol05.aj names = catalog.Dictionary.evmelix_symbol01("/Names", (evmelix_symbol05.aj)null);
            if (names != null)
            {
                evmelix_symbol05.aj nameTree = names.evmelix_symbol01("/EmbeddedFiles", (evmelix_symbol05.aj)null);
                if (nameTree != null)
                {
                    GetEmbeddedFiles(nameTree, attachments);
                }
            }
        }

        private static void GetEmbeddedFiles(evmelix_symbol05.aj nameTree, PDFFileAttachmentCollection attachments)
        {
            evmelix_symbol011.ah namesArray = nameTree["/Names"] as evmelix_symbol011.ah;
            if (namesArray != null)
            {
                for (int i = 0; i < namesArray.Length; i += 2)
                {
                    evmelix_symbol021.evmelix_symbol061 key = namesArray[i] as evmelix_symbol021.evmelix_symbol061;
                    if ((key != null) && ((i + 1) < namesArray.Length))
                    {
                        // Only indirect objects become attachments; values of any other kind are
                        // skipped. The tree key is stored as the attachment's InternalDescription.
                        evmelix_symbol02.ai fileSpecification = namesArray[i + 1] as evmelix_symbol02.ai;
                        if (fileSpecification != null)
                        {
                            PDFFileAttachment attachment = new PDFFileAttachment(fileSpecification);
                            attachment.InternalDescription = key.Value;
                            attachments.Add(attachment);
                        }
                    }
                }
            }

            // Kids are always visited after this node's own entries, so attachments are added in
            // depth-first tree order.
            evmelix_symbol011.ah kids = nameTree["/Kids"] as evmelix_symbol011.ah;
            if (kids != null)
            {
                for (int k = 0; k < kids.Length; k++)
                {
                    evmelix_symbol02.ai kid = kids[k] as evmelix_symbol02.ai;
                    if (kid != null)
                    {
                        GetEmbeddedFiles(kid.Dictionary, attachments);
                    }
                }
            }
        }

        #endregion
    }
}
