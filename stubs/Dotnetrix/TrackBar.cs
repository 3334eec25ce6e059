// Stand-in for the Dotnetrix.Controls TrackBar, which no registry serves (see README.md): a track
// bar that takes the transparent background that frmMedia's designer code gives it.
using System.Windows.Forms;

namespace Dotnetrix.Controls
{
    public class TrackBar : System.Windows.Forms.TrackBar
    {
        public TrackBar()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }
    }
}
