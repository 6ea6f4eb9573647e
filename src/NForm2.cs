using System.Windows.Forms;

namespace WebSailing
{
    /// <summary>
    /// The window that shows a search for the selected text inside WSE.
    /// </summary>
    public partial class NForm2 : Form
    {
        public NForm2()
        {
            InitializeComponent();
        }
    }
}
