/*
 * Holds a GraphicsPath together with a graphic-state object as a drawing command derived from the
 * base command class. The constructor passes the operator type to an inherited method, then stores
 * both references. The overridden cleanup hook releases the path.
 */
namespace pdfrender4net_symbol04
{
    /// <summary>
    /// A drawing command that holds the graphics path to fill and the graphic state used to draw it.
    /// </summary>
    internal class pdfrender4net_symbol09 : global::pdfrender4net_symbol011.pdfrender4net_symbol04
    {
        private System.Drawing.Drawing2D.GraphicsPath path;
        private global::pdfrender4net_symbol061.pdfrender4net_symbol06 graphicState;

        internal pdfrender4net_symbol09()
        {

        }

        /// <summary>
        /// The path and state are kept by reference, not copied.
        /// </summary>
        internal pdfrender4net_symbol09(global::pdfrender4net_symbol03.pdfrender4net_symbol031 operatorType, System.Drawing.Drawing2D.GraphicsPath path,
            global::pdfrender4net_symbol061.pdfrender4net_symbol06 graphicState) 
		{
            this.pdfrender4net_symbol01(operatorType);
            this.path = path;
            this.graphicState = graphicState;
        }

        internal System.Drawing.Drawing2D.GraphicsPath Path
        {
            get { return path; }
            // Replacing the path does not dispose the previous one.
            set { path = value; }
        }

        internal global::pdfrender4net_symbol061.pdfrender4net_symbol06 GraphicState
        {
            get { return graphicState; }
            set { graphicState = value; }
        }


        /// <summary>
        /// Only the path is disposed; graphicState is left untouched, so any path assigned here is
        /// owned by this command.
        /// </summary>
        protected override void pdfrender4net_symbol00()
        {
            if (path != null)
            {
                path.Dispose();
            }

        }

    }

}
