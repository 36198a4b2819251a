/*
 * Represents a StreamDesigner that carries one extra character and yields sub-range copies that
 * keep it.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal class DockingPaneSettings : StreamDesigner
    {
        private char character;

        internal DockingPaneSettings() : base("")
        {
        }

        internal DockingPaneSettings(string text) : base(text)
        {
        }

        internal DockingPaneSettings(string text, StubSettings settings) : base(text, settings)
        {
        }

        /// <summary>
        /// Also copies the character, so copies made by AddMethod keep it.
        /// </summary>
        internal DockingPaneSettings(DockingPaneSettings source) : base(source)
        {
            this.character = source.character;
        }

        internal char ClearPciture
        {
            get => this.character;
            set => this.character = value;
        }

        internal override StreamDesigner AddMethod(int start, int length)
        {
            DockingPaneSettings copy = new DockingPaneSettings(this);
            // For example, start 2 and length 3 on "abcdef" give "cde". A range running past the
            // end throws ArgumentOutOfRangeException.
            copy.SplitImage = this.SplitImage.Substring(start, length);
            return copy;
        }
    }
}
