using System.Windows.Forms;

namespace SylaFen
{
    public partial class TextInputForm : Form
    {
        /// <summary>
        /// Callers set Text, preset and read TextInputTextBox, and act on DialogResult.OK.
        /// </summary>
        public TextInputForm()
        {
            InitializeComponent();
        }
    }
}
