/*
 * Builds a borderless form whose text boxes and drop-down lists are public fields set up by
 * InitializeComponent.
 */
using System.Windows.Forms;

namespace SylaFen
{
    public partial class SupplementaryInformationForm : Form
    {
        public SupplementaryInformationForm()
        {
            InitializeComponent();
        }
    }
}
