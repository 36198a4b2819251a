/*
 * A public contract for an object that exposes a string-to-string dictionary, builds
 * ActivatorFactory values from integer arguments and an AffineTransform from numbers, and accepts
 * a DeploymentDesigner in a long series of void operations. Every member except the two JoinStub
 * overloads carries EditorBrowsable Never. That hides them from editor completion while leaving
 * them fully callable. ConnectionSettings.ExtractControl returns an instance of this interface.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace GARSALIX.Applications.PDFXplorer
{
    public interface LineResolver
    {
        /// <summary>
        /// The property is get-only, but it hands back the dictionary itself, so a caller can still
        /// add, change or remove entries. Only replacing the whole dictionary is blocked.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        Dictionary<string, string> ResolvePane { get; }

        /// <summary>
        /// Takes four doubles and an int, and returns a AffineTransform.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        AffineTransform OpenOutline(double keywordsID, double windowAvailable, double firstCategory, double lastHandler, int previousLock);

        /// <summary>
        /// This JoinStub overload takes four ints, while the next one takes an int array plus four
        /// ints. The compiler picks between them by whether the first argument is an array.
        /// </summary>
        ActivatorFactory JoinStub(int keywordsID, int windowAvailable, int firstCategory, int lastHandler);

        ActivatorFactory JoinStub(int[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock);

        /// <summary>
        /// Takes nine arguments: an ActivatorFactory, a AffineTransform, two ReferenceInfo values, a
        /// DomainDesigner, an int, two doubles and a bool.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        void FormatTextFile(ActivatorFactory keywordsID, AffineTransform windowAvailable, ReferenceInfo firstCategory, ReferenceInfo lastHandler, DomainDesigner previousLock, int uriSet, double urlCollection, double urlLength, bool firstPropStore);

        /// <summary>
        /// DisableOutline and SortEmulator are the only members here that take no arguments and
        /// return nothing.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        void DisableOutline();

        [EditorBrowsable(EditorBrowsableState.Never)]
        void SortEmulator();

        /// <summary>
        /// Returns the same interface type, so calls can be chained. Whether the result is this
        /// instance or a new one is up to the implementer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        LineResolver PublishReference();

        /// <summary>
        /// The only hidden void method whose sole parameter is a bare int.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        void BatchBuildToolbar(int keywordsID);

        /// <summary>
        /// BuildDevice starts a run of void methods whose only parameter is a DeploymentDesigner.
        /// What each does with it is left to the implementer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        void BuildDevice(DeploymentDesigner keywordsID);

        [EditorBrowsable(EditorBrowsableState.Never)]
        void IncreaseForm(DeploymentDesigner keywordsID);

        [EditorBrowsable(EditorBrowsableState.Never)]
        void SaveComponent(DeploymentDesigner keywordsID);

        [EditorBrowsable(EditorBrowsableState.Never)]
        void NavigateAssembly(DeploymentDesigner keywordsID);

        [EditorBrowsable(EditorBrowsableState.Never)]
        void UncheckTextFile(DeploymentDesigner keywordsID);

        [EditorBrowsable(EditorBrowsableState.Never)]
        void AllocateNode(DeploymentDesigner keywordsID);

        [EditorBrowsable(EditorBrowsableState.Never)]
        void EnableWindow(DeploymentDesigner keywordsID);

        [EditorBrowsable(EditorBrowsableState.Never)]
        void SearchLine(DeploymentDesigner keywordsID);

        [EditorBrowsable(EditorBrowsableState.Never)]
        void SelectResource(DeploymentDesigner keywordsID);

        [EditorBrowsable(EditorBrowsableState.Never)]
        void GenerateRegistry(DeploymentDesigner keywordsID);

        [EditorBrowsable(EditorBrowsableState.Never)]
        void DisconnectBitmap(DeploymentDesigner keywordsID);

        /// <summary>
        /// Takes a DeploymentDesigner plus an object-to-object dictionary, the same shape as
        /// ExitDevice below.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        void CheckDialog(DeploymentDesigner keywordsID, Dictionary<object, object> windowAvailable);

        [EditorBrowsable(EditorBrowsableState.Never)]
        void ExitDevice(DeploymentDesigner keywordsID, Dictionary<object, object> windowAvailable);

        /// <summary>
        /// DeleteEditor and UncheckDevice (below) each take a DeploymentDesigner and two doubles,
        /// so only their names tell them apart.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        void DeleteEditor(DeploymentDesigner keywordsID, double windowAvailable, double firstCategory);

        [EditorBrowsable(EditorBrowsableState.Never)]
        void CopyProcess(DeploymentDesigner keywordsID);

        [EditorBrowsable(EditorBrowsableState.Never)]
        void DisableAddin(DeploymentDesigner keywordsID);

        [EditorBrowsable(EditorBrowsableState.Never)]
        void UncheckDevice(DeploymentDesigner keywordsID, double windowAvailable, double firstCategory);

        /// <summary>
        /// This ToggleMenu is unrelated to EmulatorContext.ToggleMenu, which belongs to another
        /// interface, takes no parameters and returns an array.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        void ToggleMenu(DeploymentDesigner keywordsID);
    }
}
