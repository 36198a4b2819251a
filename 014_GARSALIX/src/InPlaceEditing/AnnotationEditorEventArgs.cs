using System;

namespace InPlaceEditing
{
    /// <summary>
    /// Outcome of an edit. DropDownListFieldControl passes the Shift state of Tab as committed, so
    /// committed also gives the direction to the next field.
    /// </summary>
    internal class AnnotationEditorEventArgs : EventArgs
    {
        // Fields
        private Boolean accepted;
        private Boolean committed;
        private System.Drawing.Point location;

        // Methods
        public AnnotationEditorEventArgs(Boolean accepted, Boolean committed, System.Drawing.Point location)
        {
            this.accepted = accepted;
            this.committed = committed;
            this.location = location;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public Boolean GetAccepted()
        {
            return this.accepted;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public Boolean GetCommitted()
        {
            return this.committed;
        }



    }
}
