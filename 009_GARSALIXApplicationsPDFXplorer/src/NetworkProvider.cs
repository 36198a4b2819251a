/*
 * Reads a stream into a group of child entries and then runs calls across those children.
 * SelectionEventArgs.ToggleDirectory saves the stream position and calls ShowToolbox. It then
 * seeks to each offset in the inherited urlHeader and passes the stream to the reader that matches
 * valuesHeader, storing each result in the child array. The other SelectionEventArgs methods walk
 * that array: one stops at the first true answer, two pass a value from child to child, and one
 * tests the kind or the first child. NetworkProvider is the plain entry with a settable number and
 * fixed answers.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Its virtual members give fixed answers that derived entries can override, and ExitSolution
    /// holds the number that ToggleDirectory assigns after reading.
    /// </summary>
    internal class NetworkProvider : PcitureCollection
    {
        int dataCollection;
        public NetworkProvider()
        {
        }
        internal int ExitSolution
        {
            get { return dataCollection; }
            set { dataCollection = value; }
        }
        internal virtual bool ReduceTextFile()
        {
            return false;
        }
        internal virtual bool DisconnectEditor(int wrapperSet)
        {
            return false;
        }
        internal virtual int SplitDevice(int wrapperSet)
        {
            // Ignores wrapperSet and returns a fixed value from ProcessOutline.
            return FileStream.ProcessOutline(1438484);
        }
        internal virtual ushort[] CopyMenu(params ushort[] wrapperSet)
        {
            // No array is produced, so any caller gets null from this entry.
            return null;
        }
    }
    internal class SelectionEventArgs : ActivityQueue
    {
        DatabaseQueue[] childReason;
        internal SelectionEventArgs()
        {
        }
        internal DatabaseQueue[] AttachProcess
        {
            get { return childReason; }
            set { childReason = value; }
        }
        /// <summary>
        /// colorInitialized is used only for the length check, and childCaption goes only to the
        /// readers in cases 4 to 6.
        /// </summary>
        internal static SelectionEventArgs ToggleDirectory(System.IO.Stream wrapperSet, int colorInitialized, ToolboxStream childCaption)
        {
            // Offsets in urlHeader are relative to this start position, so it is saved before
            // anything else touches the stream.
            long paletteResource = wrapperSet.Position;
            SelectionEventArgs elementWidth = new SelectionEventArgs();
            if (colorInitialized > FileStream.ProcessOutline(1438488))
            {
                // Tests whether the range runs past the stream end: start 100, colorInitialized 50
                // and Length 120 give 150 > 120, so 1 is compared with the constant.
                elementWidth.HideImage = (paletteResource + colorInitialized > wrapperSet.Length ? 1 : 0) == FileStream.ProcessOutline(1438492);
            }
            // Runs before urlHeader and valuesHeader are used below.
            SelectionEventArgs.ShowToolbox(elementWidth, wrapperSet);
            // Default number for the children; only the case 6 reader replaces it through its out
            // parameter, and a replaced value carries into later iterations.
            ushort method = (ushort)FileStream.ProcessOutline(1438496);
            // One child slot for each offset in urlHeader.
            elementWidth.childReason = new DatabaseQueue[elementWidth.urlHeader.Length];
            for (int nodeArea = FileStream.ProcessOutline(1438500); nodeArea < elementWidth.urlHeader.Length; nodeArea += FileStream.ProcessOutline(1438516))
            {
                // Each child is read from the start plus its offset, so start 100 and offset 40
                // seek to 140; the returned position is not used.
                long xmlOfLayout = wrapperSet.Seek(paletteResource + elementWidth.urlHeader[nodeArea], (System.IO.SeekOrigin)FileStream.ProcessOutline(1438504));
                // All children of one instance go to the same reader, because the switch depends
                // on valuesHeader and not on the child.
                switch (elementWidth.valuesHeader - FileStream.ProcessOutline(1438508))
                {
                    case 0:
                        elementWidth.childReason[nodeArea] = FormEditor.ToggleDirectory(wrapperSet);
                        break;
                    case 1:
                        elementWidth.childReason[nodeArea] = OptionsScope.ToggleDirectory(wrapperSet);
                        break;
                    case 2:
                        elementWidth.childReason[nodeArea] = DomainHelper.ToggleDirectory(wrapperSet);
                        break;
                    case 3:
                        elementWidth.childReason[nodeArea] = StoreResolver.ToggleDirectory(wrapperSet);
                        break;
                    case 4:
                        elementWidth.childReason[nodeArea] = Assembly.ToggleDirectory(wrapperSet, childCaption);
                        break;
                    case 5:
                        elementWidth.childReason[nodeArea] = IconDictionary.ToggleDirectory(wrapperSet, childCaption);
                        break;
                    case 6:
                        elementWidth.childReason[nodeArea] = MenuItemSerializer.ToggleDirectory(wrapperSet, childCaption, out method);
                        break;
                    case 7:
                        // This kind is not read; its slot gets an entry with the defaults.
                        elementWidth.childReason[nodeArea] = new NetworkProvider();
                        break;
                }
                // When valuesHeader matches the constant, children get the number held in method;
                // otherwise they get valuesHeader itself.
                elementWidth.childReason[nodeArea].ExitSolution = (elementWidth.valuesHeader == FileStream.ProcessOutline(1438512) ? method : elementWidth.valuesHeader);
            }
            return elementWidth;
        }
        internal override bool ReduceTextFile()
        {
            // For this kind, an empty array yields a constant, and otherwise the first child's
            // ExitSolution is compared with a constant.
            if (valuesHeader == FileStream.ProcessOutline(1438520))
            {
                return (childReason.Length == 0 ? FileStream.ProcessOutline(1438532) : childReason[FileStream.ProcessOutline(1438524)].ExitSolution == FileStream.ProcessOutline(1438528) ? 1 : 0) != 0;
            }
            // Any other kind is answered by comparing valuesHeader with a second constant.
            return valuesHeader == FileStream.ProcessOutline(1438536);
        }
        internal override bool DisconnectEditor(int wrapperSet)
        {
            // This starting value is what comes back when there are no children.
            bool previousRedirect = FileStream.ProcessOutline(1438540) != 0;
            for (int nodeArea = FileStream.ProcessOutline(1438544); nodeArea < childReason.Length; nodeArea += FileStream.ProcessOutline(1438548))
            {
                previousRedirect = childReason[nodeArea].DisconnectEditor(wrapperSet);
                // Stops at the first child that returns true, so later children are not asked.
                if (previousRedirect)
                {
                    break;
                }
            }
            return previousRedirect;
        }
        internal int SplitDevice(int wrapperSet)
        {
            // Threads the value through the children in order: with two children, input 5 goes to
            // the first and its result goes to the second; with none, 5 comes back unchanged.
            int widthFirst = wrapperSet;
            for (int nodeArea = FileStream.ProcessOutline(1438552); nodeArea < childReason.Length; nodeArea += FileStream.ProcessOutline(1438556))
            {
                widthFirst = childReason[nodeArea].SplitDevice(widthFirst);
            }
            return widthFirst;
        }
        internal ushort[] CopyMenu(ushort[] wrapperSet)
        {
            // Same chaining as SplitDevice but with arrays; the array from the last child is the
            // result.
            ushort[] widthFirst = wrapperSet;
            for (int nodeArea = FileStream.ProcessOutline(1438560); nodeArea < childReason.Length; nodeArea += FileStream.ProcessOutline(1438564))
            {
                widthFirst = childReason[nodeArea].CopyMenu(widthFirst);
            }
            return widthFirst;
        }
        public override string ToString()
        {
            // Fallback text for kinds outside the eight cases below.
            string description = DeploymentProvider.FindCondition(417382);
            switch (valuesHeader - FileStream.ProcessOutline(1438568))
            {
                case 0:
                    description = DeploymentProvider.FindCondition(418077);
                    break;
                case 1:
                    description = DeploymentProvider.FindCondition(418090);
                    break;
                case 2:
                    description = DeploymentProvider.FindCondition(418107);
                    break;
                case 3:
                    description = DeploymentProvider.FindCondition(418126);
                    break;
                case 4:
                    description = DeploymentProvider.FindCondition(418143);
                    break;
                case 5:
                    description = DeploymentProvider.FindCondition(418158);
                    break;
                case 6:
                    description = DeploymentProvider.FindCondition(418189);
                    break;
                case 7:
                    description = DeploymentProvider.FindCondition(418232);
                    break;
            }
            return description;
        }
    }
}
