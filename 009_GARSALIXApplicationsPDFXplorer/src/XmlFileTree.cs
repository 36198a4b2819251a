/*
 * Extends GroupProvider with a dispatcher for content-stream operators and a concrete
 * ToggleMemory. LoadReference first passes each operator to CloneIcon; when that result equals a
 * looked-up value nothing else runs. Otherwise the operator's numeric code picks one handler,
 * which receives the converter read from captionDisposed and either the operands or a GroupEditor
 * taken from components, and codes with no handler fall through to the inherited LoadReference.
 * ToggleMemory uses the converter's SelectFile code to decide whether to build the designer's
 * NavigateAssembly and SaveComponent from the converter's fields.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
namespace GARSALIX.Applications.PDFXplorer
{
    internal class XmlFileTree : GroupProvider
    {
        public XmlFileTree(byte[] content) : base(content)
        {
        }
        internal XmlFileTree(FileManager fileManager, MethodConverter converter, int timerValue, byte[] content) : base(fileManager, converter, timerValue, content)
        {
        }
        public override void LoadReference(PDFContentStreamOperatorType operatorType, double[] operands, List<PdfObject> components)
        {
            // Compares CloneIcon's result, as 0 or 1, to a looked-up value; on a match the
            // operator is left to CloneIcon alone, otherwise dispatch continues below.
            if ((CloneIcon(operatorType, operands, components) ? 1 : 0) == QueueHelper.SearchFile(2637104))
            {
            }
            else
            {
                // The as-cast yields null when timerMap is not a DatabaseStack; only the first two
                // handlers read stack, through DeleteDomain.
                DatabaseStack stack = timerMap as DatabaseStack;
                // Peek reads the current converter without removing it, so whichever handler runs
                // works on that same entry.
                MethodConverter current = captionDisposed.Peek();
                if ((int)operatorType == QueueHelper.SearchFile(2637108))
                {
                    // The component is cast through object to GroupEditor, so a component of
                    // another type reaches CheckPlugin as null instead of throwing.
                    CheckPlugin(current, stack.DeleteDomain, (object)components[QueueHelper.SearchFile(2637112)] as GroupEditor);
                }
                else if ((int)operatorType == QueueHelper.SearchFile(2637116))
                {
                    ResolvePackage(current, stack.DeleteDomain, (object)components[QueueHelper.SearchFile(2637120)] as GroupEditor);
                }
                else if (((int)operatorType == QueueHelper.SearchFile(2637124) ? QueueHelper.SearchFile(2637132) : ((int)operatorType == QueueHelper.SearchFile(2637128) ? 1 : 0)) != 0)
                {
                    ExitMenuItem(current, operands);
                }
                else if (((int)operatorType == QueueHelper.SearchFile(2637136) ? QueueHelper.SearchFile(2637144) : ((int)operatorType == QueueHelper.SearchFile(2637140) ? 1 : 0)) != 0)
                {
                    DeleteCondition(current, operands);
                }
                else if ((int)operatorType == QueueHelper.SearchFile(2637148))
                {
                    ShowWindow(current, operands);
                }
                else if ((int)operatorType == QueueHelper.SearchFile(2637152))
                {
                    ExitTextFile(current, operands);
                }
                else if ((int)operatorType == QueueHelper.SearchFile(2637156))
                {
                    PublishMethod(current, operands);
                }
                else if ((int)operatorType == QueueHelper.SearchFile(2637160))
                {
                    UnregisterMenu(current, operands);
                }
                else if ((int)operatorType == QueueHelper.SearchFile(2637164))
                {
                    NavigateProcess(current, operands);
                }
                else if ((int)operatorType == QueueHelper.SearchFile(2637168))
                {
                    CleanGroup(current, operands);
                }
                else if ((int)operatorType == QueueHelper.SearchFile(2637172))
                {
                    CloseVector(current, operands);
                }
                else if ((int)operatorType == QueueHelper.SearchFile(2637176))
                {
                    SortNetwork(current, operands);
                }
                else if ((int)operatorType == QueueHelper.SearchFile(2637180))
                {
                    IncreasePage(current, operands);
                }
                else if ((int)operatorType == QueueHelper.SearchFile(2637184))
                {
                    ReduceDrive(current, operands);
                }
                else
                {
                    // Codes not handled here go to the inherited LoadReference with the arguments
                    // unchanged.
                    base.LoadReference(operatorType, operands, components);
                }
            }
        }
        /// <summary>
        /// Runs two independent checks on converter.SelectFile: one may set
        /// designer.NavigateAssembly and the other designer.SaveComponent, and both can fire for
        /// the same converter.
        /// </summary>
        protected override void ToggleMemory(DiskDesigner designer, MethodConverter converter)
        {
            bool firstMatch;
            // For SelectFile zero or either of two looked-up codes, the flag comes straight from a
            // lookup; any other code sets it only when it equals one specific looked-up code.
            if ((int)converter.SelectFile != 0 && (int)converter.SelectFile != QueueHelper.SearchFile(2637188) && (int)converter.SelectFile != QueueHelper.SearchFile(2637192))
            {
                firstMatch = (int)converter.SelectFile == QueueHelper.SearchFile(2637196);
            }
            else
            {
                firstMatch = QueueHelper.SearchFile(2637200) != 0;
            }
            if (firstMatch)
            {
                // With no AttachToolbox the test is a looked-up flag; with one, RegisterConfig
                // must also be non-null before BatchBuildToolbar is called with it.
                if (converter.AttachToolbox == null ? QueueHelper.SearchFile(2637204) != 0 : converter.RegisterConfig != null)
                {
                    // The ExitDevice code picks the wrapper: PcitureProvider receives the
                    // BatchBuildToolbar result cast to DialogDictionary, which is null for any
                    // other type, and PathLoader receives the result as it is.
                    if ((int)converter.AttachToolbox.ExitDevice == QueueHelper.SearchFile(2637208))
                    {
                        designer.NavigateAssembly = new PcitureProvider((object)converter.AttachToolbox.BatchBuildToolbar(converter.RegisterConfig) as DialogDictionary);
                    }
                    else
                    {
                        designer.NavigateAssembly = new PathLoader(converter.AttachToolbox.BatchBuildToolbar(converter.RegisterConfig));
                    }
                }
            }

            bool secondMatch;
            // Follows the same scheme as the first check, with three excluded codes in place of
            // zero and two codes, and reads OrderTreeNode and AllocateView instead.
            if ((int)converter.SelectFile != QueueHelper.SearchFile(2637212) && (int)converter.SelectFile != QueueHelper.SearchFile(2637216) && (int)converter.SelectFile != QueueHelper.SearchFile(2637220))
            {
                secondMatch = (int)converter.SelectFile == QueueHelper.SearchFile(2637224);
            }
            else
            {
                secondMatch = QueueHelper.SearchFile(2637228) != 0;
            }
            if (secondMatch)
            {
                if (converter.OrderTreeNode == null ? QueueHelper.SearchFile(2637232) != 0 : converter.AllocateView != null)
                {
                    if ((int)converter.OrderTreeNode.ExitDevice == QueueHelper.SearchFile(2637236))
                    {
                        // Both wrapper kinds also receive converter.IncreaseDomain.
                        designer.SaveComponent = new DomainCollection((object)converter.OrderTreeNode.BatchBuildToolbar(converter.AllocateView) as DialogDictionary, converter.IncreaseDomain);
                    }
                    else
                    {
                        designer.SaveComponent = new MenuItemInfo(converter.OrderTreeNode.BatchBuildToolbar(converter.AllocateView), converter.IncreaseDomain);
                    }
                    // Set after either wrapper is built, so both kinds carry the converter's
                    // SaveConnection and ClearDomain.
                    designer.SaveComponent.IncreaseXmlFile = converter.SaveConnection;
                    designer.SaveComponent.ToggleBitmap = converter.ClearDomain;
                }
            }
        }
    }
}
