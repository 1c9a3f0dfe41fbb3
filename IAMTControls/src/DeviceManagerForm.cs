using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using IAMTRemoteStack;

namespace IAMTControls
{
    public partial class DeviceManagerForm : Form
    {

        SerialHighDriver serial;
        
        public DeviceManagerForm(SerialHighDriver serial)
        {
            this.serial = serial;
            InitializeComponent();
        }

        const int DN_STARTED = (0x00000008);  //This device is started
        const int DN_HAS_PROBLEM = (0x00000400);  //You can use CM_Get_DevNode_Status or CM_Get_DevNode_Status_Ex to determine the problem code.
        const int DN_PRIVATE_PROBLEM = (0x00008000);
        const int CM_PROB_DISABLED = (0x00000016);  //The device is disabled by user. Pnp Manager will not load the driver for the device and you will see a black down-arrow on the device icon in device manager

        private void DeviceManagerForm_Load(object sender, EventArgs e)
        {
            serial.ProcessDataBlockEvent += new SerialHighDriver.ProcessDataBlockHandler(ProcessDataBlockHandler);
            serial.WriteDataBlock("DEVC", null);
            toolStripStatusLabel.Text = Properties.Resources.Dev_Mgr_Loading;
        }

        void ProcessDataBlockHandler(SerialHighDriver sender, string name, byte[] data)
        {
            // Data blocks may arrive off the UI thread; Invoke moves the handling onto the form's
            // thread before any control is touched.
            this.Invoke(new SerialHighDriver.ProcessDataBlockHandler(ProcessDataBlockHandlerEx), new object[] { sender, name, data });
        }

        void ProcessDataBlockHandlerEx(SerialHighDriver sender, string name, byte[] data)
        {
            if (name.Length == 4 && name.Substring(0, 4).CompareTo("DENY") == 0)
            {
                MessageBox.Show("Error! You have not permission to perform this operate!");
                return;
            }

            if (name.Length == 4 && name.CompareTo("DEVC") == 0)
            {
                toolStripStatusLabel.Text = "";
                // BeginUpdate stops the tree from redrawing for each node while the whole list is
                // being added.
                DeviceTreeView.BeginUpdate();
                Fill_DeviceTreeView(data);               
                DeviceTreeView.EndUpdate();
            }
            if (name.Length == 4 && name.CompareTo("UPDT") == 0)
            {
                // After an update notice the tree is cleared and reloaded, so stale nodes are not
                // mixed with the new list.
                DeviceTreeView.Nodes.Clear();
                serial.WriteDataBlock("DEVC", null);
                toolStripStatusLabel.Text = "Loading...";
            }
        }

        private void DeviceManagerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The handler must be removed before the form goes away, or later blocks would Invoke
            // on a disposed form.
            serial.ProcessDataBlockEvent -= new SerialHighDriver.ProcessDataBlockHandler(ProcessDataBlockHandler);
            serial = null;
        }

        private void Fill_DeviceTreeView(byte[] data)  
        {
            // Encoding.Default must match the encoding the remote side used to write the list.
            string completeRead = Encoding.Default.GetString(data);
            string [] blocks = completeRead.Split('\r');
            TreeNode computerNode;
            int imageIndex =  this.deviceIconList2.Images.IndexOfKey("ComputerRoot");
            foreach (string block in blocks)
            {
                string [] devInfo = block.Split('|');
                if (devInfo.Length == 1 && devInfo[0] != "")
                {
                    // A line with no separator names the computer and becomes the single root;
                    // every class is later added under Nodes[0], so this line has to come first.
                    computerNode = new TreeNode(devInfo[0], imageIndex, imageIndex);
                    computerNode.ContextMenuStrip = this.hostContextMenu;
                    DeviceTreeView.Nodes.Add(computerNode);
                }
                else if(devInfo.Length != 1)
                {                  
                    // Each class line holds groups of four fields after the count in field 0:
                    // count, a name in field 1, the tag sent back as the class GUID in field 2,
                    // and the icon key in field 3. A key not in the image list makes IndexOfKey
                    // return -1.
                    imageIndex = this.deviceIconList2.Images.IndexOfKey(devInfo[3]);
                    TreeNode classNode = new TreeNode(devInfo[1], imageIndex, imageIndex);
                    classNode.Tag = devInfo[2];
                    classNode.Name = devInfo[3];
                    DeviceTreeView.Nodes[0].Nodes.Add(classNode);
                    
                    int deviceCount = int.Parse(devInfo[0]);                    
                    // Device records follow the class header in groups of four: tag, status
                    // flags, problem code, display name. A count of 2 reads fields 4 to 11, so the line
                    // must hold at least 4 + 4 × count fields or the indexing throws.
                    for (int i = 4; i < (deviceCount * 4) + 4; i += 4)
                    {
                        //We don't create Miniport devices and Microsoft Sound Mapper
                        if (!classNode.Text.Equals("Network adapters") || (!devInfo[i+3].Contains("Miniport") && !devInfo[i+3].Contains("Direct Parallel")))
                            if(!classNode.Text.Equals("Sound, video and game controllers") || !devInfo[i+3].Contains("Microsoft"))
                            {   
                                //For each device, we now add the usb devices connected to this specific device
                                uint deviceStatus = uint.Parse(devInfo[i + 1]);
                                uint problemCode = uint.Parse(devInfo[i + 2]);
                                //DN_HAS_PROBLEM indicates the devnode has a problem. If it is not present, we know everything is ok, so we don't do anything.

                                string suffix = "";
                                bool disabled = false;
                                imageIndex = this.deviceIconList2.Images.IndexOfKey(devInfo[3]);

                                // Field i+1 is tested against the DN_HAS_PROBLEM flag and field
                                // i+2 against the disabled problem code, so only a flagged device
                                // whose code is 0x16 is shown as disabled.
                                if (((deviceStatus & DN_HAS_PROBLEM) == DN_HAS_PROBLEM) && problemCode == CM_PROB_DISABLED)
                                {
                                    //CM_PROB_DISABLED  (0x16)  The device is disabled by user. Pnp Manager will not load the driver for the device and you will see a black down-arrow on the device icon in device manager .                                
                                    suffix = " - DISABLED";
                                    imageIndex = this.deviceIconList2.Images.IndexOfKey("Disable");
                                    disabled = true;
                                }
                                else if (((deviceStatus & DN_HAS_PROBLEM) == DN_HAS_PROBLEM))
                                {
                                    suffix = " - PROBLEM";
                                    imageIndex = this.deviceIconList2.Images.IndexOfKey("Problem");
                                    disabled = true;
                                }
                                // imageIndex starts each device at the class icon, so only a
                                // faulty or disabled device shows the Problem or Disable icon.
                                TreeNode deviceTreeNode = new TreeNode(devInfo[i + 3] + suffix, imageIndex, imageIndex);
                                deviceTreeNode.Tag = devInfo[i];
                                deviceTreeNode.ContextMenuStrip = this.deviceContextMenu;
                                int deviceTreeNodesAdded = DeviceTreeView.Nodes[0].Nodes.Count;
                                // Devices always go under the class node added last, which is the
                                // one built from this same line.
                                DeviceTreeView.Nodes[0].Nodes[deviceTreeNodesAdded-1].Nodes.Add(deviceTreeNode);

                                if (disabled)
                                {
                                    // Classes holding a disabled or faulty device are opened so
                                    // the device is visible without expanding by hand.
                                    DeviceTreeView.Nodes[0].Nodes[deviceTreeNodesAdded-1].Expand();
                                }
                            }
                    }
                    

                }
                
            }
            DeviceTreeView.Nodes[0].Expand();
        }

        private void DeviceTreeView_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                TreeNode deviceTreeNode = DeviceTreeView.GetNodeAt(e.X, e.Y);
                if (deviceTreeNode == null)
                    return;
                DeviceTreeView.SelectedNode = deviceTreeNode;
                
                // Enable or disable is chosen from the " - DISABLED" suffix added to the node text
                // while filling, so the suffix and this test must stay the same.
                if (DeviceTreeView.SelectedNode.Text.Contains(" - DISABLED"))
                {
                    enableMenuItem.Enabled = true;
                    disableMenuItem.Enabled = false;
                }
                else
                {                    
                    enableMenuItem.Enabled = false;
                    disableMenuItem.Enabled = true;
                }
            }
        }

        private void hwrescanMenuItem_Click(object sender, EventArgs e)
        {
            serial.WriteDataBlock("HWRS", null);
        }

        private void uninstallMenuItem_Click(object sender, EventArgs e)
        {
            string cmd = "";            
            // Only device nodes carry the device menu, so the selected node has a parent class
            // node whose Tag holds the class GUID.
            cmd += DeviceTreeView.SelectedNode.Parent.Tag.ToString() + "|"; //add the classGUID
            cmd +=  DeviceTreeView.SelectedNode.Tag.ToString();
            serial.WriteDataBlock("RMVD", Encoding.Default.GetBytes(cmd));
        }

        private void enableMenuItem_Click(object sender, EventArgs e)
        {
            string cmd = "";
            cmd += DeviceTreeView.SelectedNode.Parent.Tag.ToString() + "|"; //add the classGUID
            cmd += DeviceTreeView.SelectedNode.Tag.ToString();            
            serial.WriteDataBlock("ENAB", Encoding.Default.GetBytes(cmd));
        }

        private void disableMenuItem_Click(object sender, EventArgs e)
        {
            string cmd = "";
            cmd += DeviceTreeView.SelectedNode.Parent.Tag.ToString() + "|"; //add the classGUID
            cmd += DeviceTreeView.SelectedNode.Tag.ToString();
            serial.WriteDataBlock("DSAB", Encoding.Default.GetBytes(cmd));
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeviceTreeView.Nodes.Clear();
            serial.WriteDataBlock("DEVC", null);
            toolStripStatusLabel.Text = Properties.Resources.Dev_Mgr_Loading;
        }
        
    }
}
