/*
 * Builds a PaneInvoker of font metrics from a binary font stream. RemoveWindow wraps the stream in
 * an OutlineTree and reads a fixed header into a TreeNode with UnregisterSolution. It then uses
 * offsets from that header to seek to a ProcessCollection record, a 256-byte name and an array of
 * per-code values. The header is read from the stream's current position, so it must come first;
 * each later reader seeks to an absolute position before reading.
 */
using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics.Fonts;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.TrueType;
using A = GARSALIX.Components.PDF4NET.Win.EditorInvoker.SaveBitmap;
using GARSALIX.Components.PDF4NET.Core.Cos;
using System.IO;
using System.Security;
using GARSALIX.Components.PDF4NET.Win;
using N = GARSALIX.Components.PDF4NET;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class PageResolver
	{
		protected String cancelCache;

		internal PageResolver(String cancelCache)
		{
			this.cancelCache = cancelCache;
		}

		internal PaneInvoker RemoveWindow(Stream cancelCache)
		{
			OutlineTree ot = new OutlineTree(cancelCache);

			TreeNode t = UnregisterSolution(ot);
			ProcessCollection p = ReduceGroup(ot, t.containerList);

			// try to find the font name:
			String name = FindMenu(ot, t.filterInitialized);
			Int32 j, k;
			// When the stored name is empty, it is cut from the cancelCache string, running from
			// just after the last occurrence of one marker (or from the start if absent) up to the
			// last occurrence of another (or to the end). If the second marker's last occurrence
			// lies before the first's, Substring throws ArgumentOutOfRangeException.
			if (name == "")
			{
				j = this.cancelCache.LastIndexOf(TextFileType.RemoveWindow(70236));
				j = (j == -1) ? 0 : j + 1;
				k = this.cancelCache.LastIndexOf(TextFileType.RemoveWindow(24204)); k = (k == -1) ? this.cancelCache.Length : k;
				name = this.cancelCache.Substring(j, k - j);
			}

			Int32[] arr;
			arr = GenerateStub(ot, t.firstLog, t.previousQuery, t.messageInitialized);
            PaneInvoker c = new PaneInvoker
            {
                ClearMethod = name
            };
            PaneInvoker cdi = c;
			// A clear flag bit 0 or equal values of the two header fields marks the font, and that also
			// selects -20 or -100 for the left edge of the bounding box.
			cdi.ChangeSolution = (t.containerEnabled & 0x01) == 0x00 || t.uriCache == t.nameCollection;
			cdi.GenerateView = t.categoryHandle;
			
			cdi.SelectPciture = p.versionEnabled;
			cdi.GenerateServer = p.parentCaption;
			// The other box values pad the header numbers. With p.parentCaption 200,
			// t.nameCollection 600, t.categoryHandle 700 and the flag false, the array is [-100,
			// -205, 610, 705].
			cdi.ReplaceActivator = new Double[] { (c.ChangeSolution ? -20 : -100), -(p.parentCaption + 5), t.nameCollection + 10, t.categoryHandle + 5 };
			// Dividing by 10F gives a fractional value, so a stored 35 becomes 3.5.
			cdi.CloseBitmap = p.pathList / 10F;
			cdi.UnregisterXmlFile = 80;
			cdi.DisposeBitmap = p.optionsHeader;			
			cdi.Join = t.previousQuery;
			cdi.UpdateMemory = t.messageInitialized;
			Double avg = 0;
			// arr[0] belongs to code previousQuery, so code i reads arr[i - previousQuery]; a
			// range of 32 to 126 has 95 values. ClearAssistant stays 0 unless code 32 falls in the
			// range. ChangeDevice must already have room for codes up to messageInitialized.
			for (Int32 i = t.previousQuery; i <= t.messageInitialized; i++)
			{
				cdi.ChangeDevice[i] = arr[i - t.previousQuery];
				if (i == 32) avg = arr[i - t.previousQuery];
			}
			cdi.ClearAssistant = avg;

			return cdi;
		}


        #region Unregister Methods

        /// <summary>
        /// Object initializers run in written order, so each call consumes the next bytes from the
        /// stream's current position. Moving or removing one line shifts every field after it.
        /// NavigateTreeNode takes a block sized by its argument, as in FindMenu, and HideAssistant
        /// results are narrowed to Byte.
        /// </summary>
        private TreeNode UnregisterSolution(DialogEditor cancelCache)
        {
            return new TreeNode
            {
                cancelCache = cancelCache.ReduceGroup(),
                messageLength = cancelCache.GenerateStub(),
                versionEnabled = cancelCache.NavigateTreeNode(60),
                optionsHeader = cancelCache.ReduceGroup(),
                childName = cancelCache.ReduceGroup(),
                parentCaption = cancelCache.ReduceGroup(),
                pathList = cancelCache.ReduceGroup(),
                categoryHandle = cancelCache.ReduceGroup(),
                rootData = cancelCache.ReduceGroup(),
                addressCount = cancelCache.ReduceGroup(),
                rootId = (Byte)cancelCache.HideAssistant(),
                firstTimer = (Byte)cancelCache.HideAssistant(),
                parentData = (Byte)cancelCache.HideAssistant(),
                dataLength = cancelCache.ReduceGroup(),
                activeOptions = (Byte)cancelCache.HideAssistant(),
                lineID = cancelCache.ReduceGroup(),
                generatorEnabled = cancelCache.ReduceGroup(),
                containerEnabled = (Byte)cancelCache.HideAssistant(),
                uriCache = cancelCache.ReduceGroup(),
                nameCollection = cancelCache.ReduceGroup(),
                previousQuery = (Byte)cancelCache.HideAssistant(),
                messageInitialized = (Byte)cancelCache.HideAssistant(),
                firstUri = (Byte)cancelCache.HideAssistant(),
                managerCache = (Byte)cancelCache.HideAssistant(),
                variableMap = cancelCache.ReduceGroup(),
                generatorAvailable = cancelCache.GenerateStub(),
                outputPosition = cancelCache.GenerateStub(),
                lastUri = cancelCache.GenerateStub(),
                uriID = cancelCache.GenerateStub(),
                addressLength = cancelCache.ReduceGroup(),
                containerList = cancelCache.GenerateStub(),
                firstLog = cancelCache.GenerateStub(),
                wrapperMap = cancelCache.GenerateStub(),
                childCategory = cancelCache.GenerateStub(),
                logCache = cancelCache.GenerateStub(),
                filterInitialized = cancelCache.GenerateStub()
            };
        }

        private ProcessCollection ReduceGroup(DialogEditor cancelCache, Int64 messageLength)
        {
            // Seeks to the absolute offset taken from the header before reading. The fields are
            // then read in initializer order, as in UnregisterSolution.
            Int64 c = cancelCache.ExtractPciture.Seek(messageLength, SeekOrigin.Begin);

            return new ProcessCollection
            {
                cancelCache = cancelCache.ReduceGroup(),
                messageLength = cancelCache.NavigateTreeNode(12),
                versionEnabled = cancelCache.ReduceGroup(),
                optionsHeader = cancelCache.ReduceGroup(),
                childName = cancelCache.ReduceGroup(),
                parentCaption = cancelCache.ReduceGroup(),
                pathList = cancelCache.UnregisterSolution(),
                categoryHandle = cancelCache.UnregisterSolution(),
                rootData = cancelCache.UnregisterSolution(),
                addressCount = cancelCache.UnregisterSolution(),
                rootId = cancelCache.UnregisterSolution(),
                firstTimer = cancelCache.UnregisterSolution(),
                parentData = cancelCache.UnregisterSolution()
            };
        }

        private String FindMenu(DialogEditor cancelCache, Int64 messageLength)
        {
            Int64 r = cancelCache.ExtractPciture.Seek(messageLength, SeekOrigin.Begin);
            Byte[] Menu = cancelCache.NavigateTreeNode(256);
            int i;
            const Byte zeroByte = 0;
            // The name ends at the first zero byte, or after all 256 bytes if there is none; a
            // leading zero gives a length of 0.
            for (i = 0; i < 256; i++) if (Menu[i] == zeroByte) break;
            return A.TestIcon(Menu, 0, i);
        }

        private Int32[] GenerateStub(DialogEditor cancelCache, Int64 messageLength, Byte versionEnabled, Byte optionsHeader)
        {
            // The range is inclusive, so a first code of 32 and a last of 126 give 95 slots. A
            // last code one below the first gives length 0, and a larger gap gives a negative
            // size, which throws OverflowException.
            Int32[] res = new Int32[optionsHeader - versionEnabled + 1];
            Int64 h = cancelCache.ExtractPciture.Seek(messageLength, SeekOrigin.Begin);
            for (int i = 0; i < res.Length; i++)
            {
                res[i] = cancelCache.ReduceGroup();
            }
            return res;
        }

        #endregion
    }
}
