/*
 * Constructor builds the borderless form's lyrics-search setting controls, exposed as public
 * fields.
 */
using System.Windows.Forms;

namespace SylaFen
{
    public partial class LyricsSearchSettingForm : Form
    {
        public LyricsSearchSettingForm()
        {
            InitializeComponent();
        }
    }
}
