/*
 * Dialog that asks for a view name in its public text box.
 */
using System.Windows.Forms;

namespace FridgeLog.Visualizer
    {
    public partial class RenameView : Form
        {
        public RenameView()
            {
            InitializeComponent();
            }
        }
    }
