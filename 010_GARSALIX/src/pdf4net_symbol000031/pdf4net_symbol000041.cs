/*
 * Holds two strings, a CID system info value and a style, which the constructor sets together.
 * Each can later be read and replaced through its own pdf4net_symbol00001 or pdf4net_symbol00002
 * accessor pair.
 */
namespace pdf4net_symbol000031 {

	internal class pdf4net_symbol000041 {       


        private string cidSystemInfo;
        private string style;

        /// <summary>
        /// Both arguments are stored as given, with no checks, so either may be null.
        /// </summary>
        internal pdf4net_symbol000041(string cidSystemInfo, string style)
        {
            this.cidSystemInfo = cidSystemInfo;
            this.style = style;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal string pdf4net_symbol00001()
        {
            return cidSystemInfo;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal void pdf4net_symbol00001(string value)
        {
            cidSystemInfo = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal string pdf4net_symbol00002()
        {
            return style;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal void pdf4net_symbol00002(string value)
        {
            style = value;
        }

	}

}
