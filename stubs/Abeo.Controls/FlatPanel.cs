// Stand-in for Abeo.Controls' FlatPanel: a plain panel.
using System.Windows.Forms;

namespace Abeo.Controls
{
    public class FlatPanel : Panel
    {
    }
}
