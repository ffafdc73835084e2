/*
 * Offers only fridges that no view shows yet. A fridge counts as shown when any sensor of any view
 * names its branch and fridge, compared without regard to case. The constructor lists each branch
 * that has at least one unshown fridge, and picking a branch fills the second list with those
 * fridges. Both lists are public, so the caller reads the choice from them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace FridgeLog.Visualizer
    {
    public partial class SelectVisualFridge : Form
        {
        private BindingList<Data.Branch> branches;
        private VisualData visualData;

        public SelectVisualFridge(BindingList<Data.Branch> branches, VisualData visualData)
            {
            InitializeComponent();
            this.branches = branches;
            this.visualData = visualData;
            // n counts the branch's fridges that are already shown: 3 fridges with 2 shown give n
            // = 2, so the branch is listed. With no visualData, n stays 0, so every branch with
            // fridges is listed and a branch with no fridges never is.
            int n;
            foreach (Data.Branch b in branches)
                {
                n = 0;
                foreach (Data.Fridge f in b.Fridges)
                    {
                    if(visualData!=null)
                    foreach (VisualView v in visualData.Views)
                        {
                        bool found = false;
                        foreach (VisualSensor vs in v.Sensors)
                            if (vs.Branch.ToUpper().Equals(b.Name.ToUpper()) && vs.Fridge.ToUpper().Equals(f.Name.ToUpper()))
                                {
                                found = true;
                                break;
                                }
                        if (found)
                            {
                            n++;
                            break;
                            }
                        
                        }

                    }
                if (n != b.Fridges.Count)
                    this.lbBranches.Items.Add(b);
                }
            if (lbBranches.Items.Count > 0)
                {
                this.lbBranches.SelectedItem = this.lbBranches.Items[0];
                // Called directly so the fridge list is filled for the first branch; the handler
                // clears the list first, so a fill already started by setting SelectedItem is not
                // doubled.
                lbBranches_SelectedValueChanged(null, null);
                }
            }
        /// <summary>
        /// Repeats the constructor's match for each fridge of the selected branch and lists the
        /// fridges that no sensor matches.
        /// </summary>
        private void lbBranches_SelectedValueChanged(object sender, EventArgs e)
            {
            lbFridges.Items.Clear();
            if (lbBranches.SelectedItem == null || !(lbBranches.SelectedItem is Data.Branch)) return;
            Data.Branch b = (Data.Branch)lbBranches.SelectedItem;
            foreach (Data.Fridge f in b.Fridges)
                {
                bool found = false;
                if (visualData != null)
                    foreach (VisualView v in visualData.Views)
                        {
                       
                        foreach (VisualSensor vs in v.Sensors)
                            if (vs.Branch.ToUpper().Equals(b.Name.ToUpper()) && vs.Fridge.ToUpper().Equals(f.Name.ToUpper()))
                                {
                                found = true;
                                break;
                                }
                        if (found)
                            {
                            break;
                            }
                        
                        }
                if (!found)
                    this.lbFridges.Items.Add(f);
                }
            }
        }
    }
