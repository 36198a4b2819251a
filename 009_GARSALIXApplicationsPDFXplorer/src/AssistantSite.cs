/*
 * AssistantSite keeps a text value in the inherited windowAvailable field, edits it by trimming
 * characters from either end or appending another converter's ResolvePane, and passes it to
 * firstCategory helpers. DeployEditor splits it through BuilderContext into pieces, each wrapped
 * in a ProjectService. LoadOutline and ToggleBitmap turn it into key bytes and write them to a
 * stream through ClientHelper.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Class to manage Resources
    /// </summary>
    public class AssistantSite : ResourceLoader
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        internal AssistantSite(String keywordsID, OptionsTree windowAvailable) : base(keywordsID, windowAvailable)
        {

        }
        internal override void ToggleDialog(Char[] keywordsID)
        {
            // TrimStart removes every leading character found in the array; an empty array makes
            // it trim whitespace instead.
            this.windowAvailable = this.windowAvailable.TrimStart(keywordsID);

        }
        internal override void ToggleAssistant(Char[] keywordsID)
        {
            this.windowAvailable = this.windowAvailable.TrimEnd(keywordsID);
        }
        internal override void BuildFile(NodeSettings keywordsID)
        {
            SymbolConverter resourse = keywordsID as SymbolConverter;

            if (resourse != null)
            {
                // Only a SymbolConverter adds text; any other NodeSettings, or null, leaves the
                // value unchanged.
                windowAvailable = windowAvailable + resourse.ResolvePane;
            }
        }
        internal override double DeleteDomain()
        {
            return (this.firstCategory.DisconnectBitmap(this.windowAvailable));
        }
        internal override ClientConverter DeployEditor(DriveTable keywordsID)
        {
            if (keywordsID == null)

                throw new System.ArgumentNullException("ResourceName must not be empty.");
            // A negative AttachView is rejected before BuilderContext ever sees the argument.
            if (keywordsID.AttachView < 0)
                throw new System.ArgumentOutOfRangeException("Index was out of bouds");

            List<ActivatorSet> resourcesDataStream = new List<ActivatorSet>();

            List<String> resources = BuilderContext.ToggleAssistant(this.windowAvailable, this.firstCategory, keywordsID);

            for (var i = 0; i < resources.Count; i++)
            {

                ActivatorSet dataStream;

                // Each piece gets an IconCollection starting at 0, 0 with that piece's own
                // DisconnectBitmap value.
                dataStream = new ProjectService(resources[i], this.firstCategory, new IconCollection(0, 0, this.firstCategory.DisconnectBitmap(resources[i]), this.firstCategory.SaveComponent));

                resourcesDataStream.Add(dataStream);

            }


            return new ClientConverter(resourcesDataStream);


        }
        internal override bool LoadOutline(Stream keywordsID, byte[] windowAvailable, byte[] firstCategory, double lastHandler)
        {
            // The byte-array parameters share names with the fields, so the fields are reached
            // only through this.
            byte[] key = null;
            string All = this.windowAvailable.Trim();
            // A positive lastHandler selects EnableWindow with that value; zero or a negative
            // value falls back to AllocateNode.
            if (lastHandler > 0)
            {
                key = this.firstCategory.EnableWindow(All, lastHandler, this.firstCategory.SearchLine);
            }
            else 
            {
                key = this.firstCategory.AllocateNode(All, this.firstCategory.SearchLine);
            }
                
            ClientHelper.TestCondition(keywordsID, key);
            // The result is always true.
            return (1 == 1);
        }
        internal override void ToggleBitmap(Stream keywordsID, byte[] windowAvailable, byte[] firstCategory, string lastHandler, QueueQueue previousLock, double uriSet, double urlCollection, double urlLength)
        {
            // ExitDevice runs before the key is built, and here the untrimmed value is used.
            this.firstCategory.ExitDevice(this.windowAvailable);

            byte[] key = this.firstCategory.AllocateNode(this.windowAvailable,this.firstCategory.SearchLine);

            // previousLock is cast to int before being passed on.
            ClientHelper.FindDialog(keywordsID, key, lastHandler, this.firstCategory.SaveConnection,(int)previousLock,
                this.firstCategory.SplitActivator, this.firstCategory.SaveConfig, uriSet, urlCollection, urlLength);

        }
    }
}
