/*
 * A form with no logic beyond building its controls in InitializeComponent.
 */
using System.Windows.Forms;

namespace SylaFen
{
    public partial class LyricsEditForm : Form
    {
        public LyricsEditForm()
        {
            InitializeComponent();
        }
    }
}
