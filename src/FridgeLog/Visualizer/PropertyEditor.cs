/*
 * Shows any object in a property grid that fills the form.
 */
using System.Windows.Forms;

namespace FridgeLog.Visualizer
    {
    public partial class PropertyEditor : Form
        {
        public PropertyEditor(object O)
            {
            InitializeComponent();
            this.ppObject.SelectedObject = O;
            }
        }
    }
