using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// A graphics state contains all graphics parameters that can be set by operators in a content stream
    /// </summary>
    internal class AddinContext
    {
        internal string layerName;
        internal Control clipState;
        internal GARSALIX.Components.PDF4NET.Graphics.PDFBlendMode blendMode;

        internal AddinContext()
        {
            // A new root state begins with a fixed default blend mode and no clip state or layer
            // name.
            this.blendMode = (GARSALIX.Components.PDF4NET.Graphics.PDFBlendMode)QueueHelper.SearchFile(94699);
        }

        internal AddinContext(AddinContext graphicsState)
        {
            // The clip state is deep-copied, so clipping inside a nested level does not change the
            // parent.
            this.clipState = new Control(graphicsState.clipState);
            this.blendMode = graphicsState.blendMode;
        }
    }
}
