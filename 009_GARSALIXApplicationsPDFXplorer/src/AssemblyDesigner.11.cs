/*
 * Builds AssemblyDesigner instances on demand through static getters, each pairing one Icon member
 * with a DockingPaneResolver whose LoadOutline array holds a fixed pattern of ones and zeros.
 * Every getter follows the same three steps. It constructs a resolver with false and assigns its
 * array, wraps the resolver and the icon in a new IconSettings through ChangeResource and
 * DisableAddin, and passes that settings object to the AssemblyDesigner constructor. No field of
 * this class is read or written, so the getters share no state of their own, and each read
 * allocates a fresh designer, settings object, resolver and array.
 */
namespace GARSALIX.Applications.PDFXplorer {
    public partial class AssemblyDesigner : MenuItemFactory {
        /// <summary>
        /// Reading this property twice yields two separate designers, so object.ReferenceEquals on
        /// the two results is false. A change made through one of them, such as writing into its
        /// resolver's LoadOutline array, does not reach the other or any later read.
        /// </summary>
        public static AssemblyDesigner OrderDockingPane {
            get {
                // The resolver's constructor runs before the initializer assigns LoadOutline, so
                // that constructor cannot see this array. The float literals 1f and 0f widen
                // implicitly to double, and both convert exactly to 1.0 and 0.0. This six-element
                // pattern is a one, then three zeros, then two ones.
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f, 0f, 0f, 1f, 1f } };
                // IconSettings is built with its parameterless constructor, and then
                // ChangeResource and DisableAddin are set in the written order. The finished
                // settings object is what the AssemblyDesigner constructor receives; this getter
                // keeps no other reference to it.
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.CloseDocument,
                    DisableAddin = resolver
                });
            }
        }

        /// <summary>
        /// Differs from OrderDockingPane only in the icon and the fifth array element, which is
        /// zero here instead of one. Both arrays have six elements.
        /// </summary>
        public static AssemblyDesigner AddMemory {
            get {
                // The first and last entries are one and the four between them are zero.
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f, 0f, 0f, 0f, 1f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.CloneDiagram,
                    DisableAddin = resolver
                });
            }
        }

        /// <summary>
        /// First of the ten-element patterns. ClearControl further down builds an identical array
        /// with a different icon, so those two designers differ only in ChangeResource.
        /// </summary>
        public static AssemblyDesigner CheckMemory {
            get {
                // Ones sit at zero-based positions 0, 4 and 9, and every other entry is zero.
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f, 0f, 0f, 1f, 0f, 0f, 0f, 0f, 1f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.IncreaseLabelSpacingButton,
                    DisableAddin = resolver
                });
            }
        }

        /// <summary>
        /// Builds the same ten-element array as ToggleWindow, so only the Icon member passed to
        /// ChangeResource separates the two.
        /// </summary>
        public static AssemblyDesigner BuildWindow {
            get {
                // Ones at positions 0, 5, 6 and 9, zeros elsewhere.
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f, 0f, 0f, 0f, 1f, 1f, 0f, 0f, 1f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.DecreaseLabelSpacingButton,
                    DisableAddin = resolver
                });
            }
        }

        /// <summary>
        /// Unlike every other ten-element pattern in this class, this one ends in zero rather than
        /// one.
        /// </summary>
        public static AssemblyDesigner SortResource {
            get {
                // Ones at positions 0, 4, 5, 7 and 8.
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f, 0f, 0f, 1f, 1f, 0f, 1f, 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.SelectAll,
                    DisableAddin = resolver
                });
            }
        }

        /// <summary>
        /// Matches SortResource at positions 0 to 6 and at 8. The two differ only at positions 7
        /// and 9, where the values are swapped: here 7 is zero and 9 is one.
        /// </summary>
        public static AssemblyDesigner TestMenu {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f, 0f, 0f, 1f, 1f, 0f, 0f, 1f, 1f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.CloseBookmark,
                    DisableAddin = resolver
                });
            }
        }

        /// <summary>
        /// Five-element array. RegisterCommand at the end of the class builds the same one, so
        /// these two getters differ only by icon.
        /// </summary>
        public static AssemblyDesigner JoinResource {
            get {
                // A single leading one followed by four zeros. SortToolbar's five-element array
                // differs only in its last entry, which is one there.
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f, 0f, 0f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.ViewCaptionAbove,
                    DisableAddin = resolver
                });
            }
        }

        /// <summary>
        /// From here the getters mostly use the two-element array {1, 0}, the shortest pattern in
        /// this class. Only ReduceAction interrupts that run before ToggleWindow.
        /// </summary>
        public static AssemblyDesigner ShowDevice {
            get {
                // Each two-element getter allocates its own array even though the contents are
                // equal. Writing into one resolver's LoadOutline therefore leaves the arrays held
                // by the other resolvers untouched.
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.ShowCaptionImage,
                    DisableAddin = resolver
                });
            }
        }

        public static AssemblyDesigner FindMethod {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.ViewLeftOfCaption,
                    DisableAddin = resolver
                });
            }
        }

        public static AssemblyDesigner DeployActivity {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.BackwardShape,
                    DisableAddin = resolver
                });
            }
        }

        public static AssemblyDesigner ResolveDialog {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.GroupShapes,
                    DisableAddin = resolver
                });
            }
        }

        /// <summary>
        /// The only eight-element pattern in the class, set between getters that all use
        /// two-element arrays.
        /// </summary>
        public static AssemblyDesigner ReduceAction {
            get {
                // Ones at positions 0, 4 and 6. Positions 1 to 3, 5 and 7 are zero.
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f, 0f, 0f, 1f, 0f, 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.BackgroundColor,
                    DisableAddin = resolver
                });
            }
        }

        /// <summary>
        /// Back to the {1, 0} pattern. From this getter through HideEditor every resolver receives
        /// that same two-element array, and these getters differ from one another only by their
        /// Icon member.
        /// </summary>
        public static AssemblyDesigner BatchBuild {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.SendBackward,
                    DisableAddin = resolver
                });
            }
        }

        public static AssemblyDesigner LoadTemplate {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.CloseDocumentGroup,
                    DisableAddin = resolver
                });
            }
        }

        public static AssemblyDesigner SaveImage {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.SelectNextControl,
                    DisableAddin = resolver
                });
            }
        }

        public static AssemblyDesigner DisposeNetwork {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.Properties,
                    DisableAddin = resolver
                });
            }
        }

        /// <summary>
        /// The getter takes no arguments and reads no field. Every read therefore returns a
        /// designer built from the same icon and array values as the previous read, though never
        /// the same object.
        /// </summary>
        public static AssemblyDesigner ViewPage {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.Code,
                    DisableAddin = resolver
                });
            }
        }

        public static AssemblyDesigner RemoveXmlFile {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.HTMLDocument,
                    DisableAddin = resolver
                });
            }
        }

        public static AssemblyDesigner DisposePage {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.Stop,
                    DisableAddin = resolver
                });
            }
        }

        public static AssemblyDesigner ReplaceMethod {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.TableStyleLight1,
                    DisableAddin = resolver
                });
            }
        }

        public static AssemblyDesigner AllocateEmulator {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.GraphicsItemGroup,
                    DisableAddin = resolver
                });
            }
        }

        public static AssemblyDesigner UpdateToolbar {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.BooksStack,
                    DisableAddin = resolver
                });
            }
        }

        public static AssemblyDesigner IncreaseConfig {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.InsertColumnsRight,
                    DisableAddin = resolver
                });
            }
        }

        public static AssemblyDesigner UnregisterWindow {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.ShowImageField,
                    DisableAddin = resolver
                });
            }
        }

        public static AssemblyDesigner DisposeDrive {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.ToolsTab,
                    DisableAddin = resolver
                });
            }
        }

        public static AssemblyDesigner ReduceProcess {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.FormatTablePropertiesDialog,
                    DisableAddin = resolver
                });
            }
        }

        /// <summary>
        /// No two getters in this class pass the same Icon member, so each Icon value used here
        /// appears in exactly one getter.
        /// </summary>
        public static AssemblyDesigner UpdateNetwork {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.PageOrientationLandscape,
                    DisableAddin = resolver
                });
            }
        }

        public static AssemblyDesigner TestDatabase {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.FiltersRemove,
                    DisableAddin = resolver
                });
            }
        }

        public static AssemblyDesigner IncreaseRegistry {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.InsertTableRowAbove,
                    DisableAddin = resolver
                });
            }
        }

        public static AssemblyDesigner UncheckVector {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.FormatStringDialog,
                    DisableAddin = resolver
                });
            }
        }

        public static AssemblyDesigner FreeConfig {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.EditWeekNumbers,
                    DisableAddin = resolver
                });
            }
        }

        public static AssemblyDesigner TogglePackage {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.ShowFooter,
                    DisableAddin = resolver
                });
            }
        }

        public static AssemblyDesigner AttachServer {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.FileProtectedBar,
                    DisableAddin = resolver
                });
            }
        }

        public static AssemblyDesigner RemoveSelection {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.ShowLegend,
                    DisableAddin = resolver
                });
            }
        }

        public static AssemblyDesigner OpenToolbox {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.IntervalTime,
                    DisableAddin = resolver
                });
            }
        }

        public static AssemblyDesigner UpdateSelection {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.TextScale,
                    DisableAddin = resolver
                });
            }
        }

        /// <summary>
        /// Any exception thrown by the DockingPaneResolver, IconSettings or AssemblyDesigner
        /// constructors propagates straight out of the getter. Nothing here catches it or falls
        /// back to another value.
        /// </summary>
        public static AssemblyDesigner ViewDirectory {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.CustomHtml,
                    DisableAddin = resolver
                });
            }
        }

        public static AssemblyDesigner EnableLine {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.TransparencyWithIcon,
                    DisableAddin = resolver
                });
            }
        }

        public static AssemblyDesigner Navigate {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.TransparentBackground,
                    DisableAddin = resolver
                });
            }
        }

        public static AssemblyDesigner AllocateConnection {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.ResetBackground,
                    DisableAddin = resolver
                });
            }
        }

        public static AssemblyDesigner ExtractFile {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.Background,
                    DisableAddin = resolver
                });
            }
        }

        public static AssemblyDesigner SortNode {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.ShowGridLines,
                    DisableAddin = resolver
                });
            }
        }

        public static AssemblyDesigner DisableSolution {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.ConditionalFormats,
                    DisableAddin = resolver
                });
            }
        }

        public static AssemblyDesigner AllocateSymbol {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.BackColorFourColors,
                    DisableAddin = resolver
                });
            }
        }

        public static AssemblyDesigner ExtractClient {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.EnvelopeLine,
                    DisableAddin = resolver
                });
            }
        }

        public static AssemblyDesigner RegisterPath {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.DuplicatesHighlightCellsList,
                    DisableAddin = resolver
                });
            }
        }

        public static AssemblyDesigner BatchBuildMemory {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.DuplicatesRemoveDuplicates,
                    DisableAddin = resolver
                });
            }
        }

        public static AssemblyDesigner GenerateOutline {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.TableToolsTable,
                    DisableAddin = resolver
                });
            }
        }

        public static AssemblyDesigner CleanOptions {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.TableToolsDistributeRows,
                    DisableAddin = resolver
                });
            }
        }

        /// <summary>
        /// HideEditor is the last getter with the two-element array. ToggleWindow below returns to
        /// ten elements.
        /// </summary>
        public static AssemblyDesigner HideEditor {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.PageSize100,
                    DisableAddin = resolver
                });
            }
        }

        /// <summary>
        /// Rebuilds BuildWindow's exact array but pairs it with Icon.Replace. Both designers
        /// therefore carry equal LoadOutline contents, each in its own separate array.
        /// </summary>
        public static AssemblyDesigner ToggleWindow {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f, 0f, 0f, 0f, 1f, 1f, 0f, 0f, 1f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.Replace,
                    DisableAddin = resolver
                });
            }
        }

        /// <summary>
        /// Same ten entries as CheckMemory, with ones at positions 0, 4 and 9. Only ChangeResource
        /// differs between the two.
        /// </summary>
        public static AssemblyDesigner ClearControl {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f, 0f, 0f, 1f, 0f, 0f, 0f, 0f, 1f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.AddDiagonalHeaderColumn,
                    DisableAddin = resolver
                });
            }
        }

        /// <summary>
        /// Agrees with TestMenu at positions 0 to 5, 7 and 9, and differs at 6 and 8. Here position
        /// 6 is one and position 8 is zero, which is the reverse of TestMenu.
        /// </summary>
        public static AssemblyDesigner QuoteClient {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f, 0f, 0f, 1f, 1f, 1f, 0f, 0f, 1f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.NewFeatures,
                    DisableAddin = resolver
                });
            }
        }

        /// <summary>
        /// Ones at positions 0, 5, 7 and 9. It matches BuildWindow through position 5 and at 8 and
        /// 9, and differs only at 6 and 7, where the values are swapped.
        /// </summary>
        public static AssemblyDesigner EnableContext {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f, 0f, 0f, 0f, 1f, 0f, 1f, 0f, 1f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.HeaderFooterTextbox,
                    DisableAddin = resolver
                });
            }
        }

        /// <summary>
        /// Five elements like JoinResource, but ending in one: {1, 0, 0, 0, 1}.
        /// </summary>
        public static AssemblyDesigner SortToolbar {
            get {
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f, 0f, 0f, 1f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.ShowShapeOutline,
                    DisableAddin = resolver
                });
            }
        }

        /// <summary>
        /// Last getter, and a repeat of JoinResource's five-element array paired with a different
        /// icon.
        /// </summary>
        public static AssemblyDesigner RegisterCommand {
            get {
                // Every resolver in this class is constructed with false, and every LoadOutline
                // array begins with a one followed by a zero, whatever its length of 2, 5, 6, 8 or
                // 10.
                DockingPaneResolver resolver = new DockingPaneResolver(false) { LoadOutline = new double[] { 1f, 0f, 0f, 0f, 0f } };
                return new AssemblyDesigner(new IconSettings {
                    ChangeResource = Icon.ReplaceDataSourceList,
                    DisableAddin = resolver
                });
            }
        }
    }
}
