using System.Windows.Forms;

namespace PelviRio
{
}
