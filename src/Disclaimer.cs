/*
 * Shows the disclaimer that Form1_Load asks the user to accept before the terminal opens. Accept
 * closes it with OK, Decline with Cancel, which makes Form1_Load close the main form.
 */
using System.Windows.Forms;

namespace ZaldaTro
{
    public partial class Disclaimer : Form
    {
        public Disclaimer()
        {
            InitializeComponent();
        }
    }
}
