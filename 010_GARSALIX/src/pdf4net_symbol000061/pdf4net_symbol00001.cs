/*
 * Derives from pdf4net_symbol000041.pdf4net_symbol000051, adding only a public parameterless
 * constructor.
 */
namespace pdf4net_symbol000061
{
    internal class pdf4net_symbol00001 : pdf4net_symbol000041.pdf4net_symbol000051
    {
        public pdf4net_symbol00001()
        {
        }
    }
}
