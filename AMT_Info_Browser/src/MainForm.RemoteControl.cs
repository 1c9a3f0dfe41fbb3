/*
 * Menu, button, tree and drawing handlers for the main form let the user load, connect and
 * disconnect remote computers, export data, owner-draw tabs and list views, and send power and
 * boot commands. Each computer is an AmtSystem object stored in the Tag of both a discovery list
 * item and a child of rootNode in treeView1, and connect and disconnect replace or update those
 * Tags so both views point to the same live object. Remote-control commands act on the system in
 * the selected tree node and go through SendRemoteControl, with OpenTerminal showing the terminal
 * form. Export writes the event log list or each checked system's configuration to a file the user
 * picks.
 */
using System;
using System.Text;
using System.Windows.Forms;
using IAMTRemoteStack;
using System.IO;
using System.Diagnostics;
using System.Threading;
using IAMTControls;
using CustomGroupBox;
using Microsoft.Win32;
using Excel = Microsoft.Office.Interop.Excel;
using GradientButton;
using System.Drawing;
using System.Net.NetworkInformation;

namespace AMT_Info_Browser
{
    public partial class MainForm : Form
    {

       
        /// <summary>
        /// Loads computers from an XML file chosen by the user, deserializes it into an
        /// AmtSerialSystemSettings array, and adds one tree entry per element through AddComputer.
        /// </summary>
        private void loadComputersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog is reconfigured on each call because the same openFileDialog instance may
            // be set up differently by other handlers.
            this.openFileDialog.Title = "Open Intel AMT Computers";
            this.openFileDialog.DefaultExt = "xml";
            this.openFileDialog.FileName = "computers.xml";
            this.openFileDialog.Filter = "XML Files (*.xml)|*.xml";
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                // read in the file.
                FileStream f = new FileStream(openFileDialog.FileName, FileMode.Open);
                // The whole file is read into one buffer sized from the stream length, so the file
                // must fit in an int-sized array.
                byte[] b = new byte[f.Length];
                f.Read(b, 0, (int)f.Length);
                f.Close();
                // Encoding.Default is the system's ANSI code page, so the bytes are decoded with
                // that code page and not with any encoding declared inside the XML.
                string s = System.Text.Encoding.Default.GetString(b);
                // Unserialize returns an object that is cast to the array type; each element's
                // GetSystem result is passed to AddComputer in file order.
                AmtSerialSystemSettings[] systemarr = (AmtSerialSystemSettings[])(ISDUUtils.Unserialize(s, typeof(AmtSerialSystemSettings[])));
                foreach (AmtSerialSystemSettings system in systemarr)
                {
                    // Create info node and add it to the root node.
                    AddComputer(system.GetSystem());
                }
            }
        }

        /// <summary>
        /// Exits the application through Application.Exit, which closes all open forms.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Button handler that reuses the disconnect menu handler, so it acts only on the currently
        /// selected discovery list items.
        /// </summary>
        private void DisconnectALL_Click(object sender, EventArgs e)
        {
            disconnectToolStripMenuItem_Click(sender, e);
        }
               
        /// <summary>
        /// Connects every selected discovery item still in the Discovered state, replacing its Tag
        /// with a new AmtSystem built from the host name and the credentials typed into the
        /// username and password boxes. Items already connecting or connected are skipped. Nothing
        /// happens when no item is selected.
        /// </summary>
        private void ConnectALL_Click(object sender, EventArgs e)
        {
            if (this.discoveryListView.SelectedItems.Count == 0) return;

            // Get all of the selected items.
            foreach (ListViewItem lvi in this.discoveryListView.SelectedItems)
            {
                AmtSystem source = (AmtSystem)lvi.Tag;
                // Only Discovered entries are handled here; this keeps a second click from
                // building a second AmtSystem for a host that already has one.
                if ((source.state == AmtSystemObjState.Discovered))
                {
                    AmtSystem target = null;
                    // The new object takes only the host name from the discovered entry; the DNS
                    // fields are copied over on the next lines so name-based connection details
                    // are kept.
                    target = new AmtSystem(source.HostName, 16992, this.usernameTextBox.Text, this.passwordTextBox.Text, true, false);
                    //Below lines are added for connecting to a system by name (IP Address).
                    target.boDNSNameFound = source.boDNSNameFound;
                    target.DnsIPaddress = source.DnsIPaddress;
                    target.PCName = source.PCName;
                    lvi.Tag = target;
                    bool FIND_FLAG = false;
                    if (this.rootNode != null)
                    {
                        this.rootNode.Expand();
                    }
                   
                    // Connect is started before the state handler is attached, and the list item
                    // is set to the connecting status text and image index 17 right afterward.
                    target.Connect();
                    target.OnStateChanged += new AmtSystem.ObjectStateHandler(this.SystemStateChangedHandler);
                    lvi.SubItems[1].Text = Program.m_ResourceManager.GetString("Connectionstatus2");
                    lvi.ImageIndex = 17;
                    lvi.Tag = target;

                    // Add the target to the tree.
                    foreach (TreeNode node in this.rootNode.Nodes)
                    {
                        AmtSystem nodeSystem = (AmtSystem)node.Tag;
                        if (nodeSystem.HostName == target.HostName)
                        {
                            FIND_FLAG = true;
                            node.Tag = target; // update the tree with the known, active, system.
                            break;
                        }
                    }
                    if (!FIND_FLAG)
                    {
                        AddComputer(target);
                        if (this.rootNode != null)
                        {
                            this.rootNode.Expand();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Menu entry that forwards to ConnectALL_Click with the same selection rules.
        /// </summary>
        private void connectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConnectALL_Click(sender,e);
        }
        
        /// <summary>
        /// Disconnects each selected item that is not in the Discovered state. The state handler is
        /// removed first so later state events from this object no longer reach the form, then
        /// Disconnect is called and vUpdateTreeDiscoverListView refreshes both views for that
        /// system.
        /// </summary>
        private void disconnectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Get all of the selected items.
            foreach (ListViewItem lvi in this.discoveryListView.SelectedItems)
            {
                AmtSystem source = (AmtSystem)lvi.Tag;
                if (source.state != AmtSystemObjState.Discovered)
                {
                    // Removing a newly created delegate works because delegates compare equal when
                    // they target the same method on the same object.
                    source.OnStateChanged -= new AmtSystem.ObjectStateHandler(this.SystemStateChangedHandler);
                    source.Disconnect();
                    vUpdateTreeDiscoverListView(source);
                }
            }
        }

        /// <summary>
        /// Exports the event log list view to a spreadsheet through Excel automation, falling back
        /// to a tab-separated text file written to the same path if any step of the Excel path
        /// throws.
        /// </summary>
        private void ExportData_Click(object sender, EventArgs e)
        {
            string filepath = null;
            RegistryKey OfficeExcelReg = Microsoft.Win32.Registry.LocalMachine;
            // The presence of the OFFICE_EXCEL_LOCATION registry key decides whether the dialog
            // offers .xlsx or the older .xls format; a missing key gives .xls.
            OfficeExcelReg = OfficeExcelReg.OpenSubKey(OFFICE_EXCEL_LOCATION, false);
            this.saveFileDialog.Title = "Export as Excel file";
            if (OfficeExcelReg != null)
            {
                this.saveFileDialog.DefaultExt = "xlsx";
                this.saveFileDialog.FileName = "EventLog.xlsx";
                this.saveFileDialog.Filter = "Excel Files (*.xlsx)|*.xlsx";
            }
            else
            {
                this.saveFileDialog.DefaultExt = "xls";
                this.saveFileDialog.FileName = "EventLog.xls";
                this.saveFileDialog.Filter = "Excel Files (*.xls)|*.xls";
            }
            if (saveFileDialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            // An existing file at the chosen path is deleted first; if deletion fails (for
            // example, the file is open elsewhere) a message is shown and the export stops.
            try
            {
                if (File.Exists(saveFileDialog.FileName))
                {
                    File.Delete(saveFileDialog.FileName);
                }
            }
            catch
            {
                MessageBox.Show(Program.m_ResourceManager.GetString("Filenotopenmsg"));
                return;
            }
            filepath = saveFileDialog.FileName;
            try
            {
               Excel.Application appExcel = new Excel.Application();
               Excel._Worksheet sheetWork;
               Excel._Workbook workbook;
               Excel.Workbooks books = appExcel.Workbooks;
               // Excel runs hidden so the user does not see the workbook being filled.
               appExcel.Visible = false;
               // Because any existing file was deleted above, this check normally finds no file
               // and a new workbook is added; the open branch runs only if a file appeared at that
               // path in between.
               if (File.Exists(filepath))
               {
                  workbook = books.Open(filepath, 0, false, 5, "", "", false, Excel.XlPlatform.xlWindows, "", true, false, 0, true, false, false);
                   sheetWork = (Excel._Worksheet)appExcel.ActiveSheet;
                   sheetWork.Name = "Log Events";
                }
                else
                {
                   workbook = books.Add(System.Reflection.Missing.Value);
                   sheetWork = (Excel._Worksheet)appExcel.ActiveSheet;
                   sheetWork.Name = "Log Events";
                }
               // Only A1 to D1 is made bold, so header cells beyond the fourth column keep the
               // normal font.
               Excel.Range rangeSet = sheetWork.get_Range("A1", "D1");
               Excel.Font font1 = rangeSet.Font;
               font1.Bold = true;
               // Excel cells are 1-based while list view collections are 0-based, so header column
               // i reads Columns[i - 1].
               for (int i = 1; i <= this.lstviewEventLog.Columns.Count; i++)
               {
                  sheetWork.Cells[1, i] = this.lstviewEventLog.Columns[i -1].Text;
               }
               for (int j = 1; j <= this.lstviewEventLog.Items.Count; j++)
               {
                  for (int k = 1; k <= this.lstviewEventLog.Columns.Count; k++)
                  {
                     // Row j + 1 keeps data below the header row; for example, list item 0,
                     // subitem 2 goes to cell row 2, column 3.
                     sheetWork.Cells[j + 1, k] = this.lstviewEventLog.Items[j - 1].SubItems[k - 1].Text;
                  }
               }
               if (File.Exists(filepath))
               {
                  workbook.Save();
               }
               else
               {
                  workbook.SaveAs(filepath, System.Reflection.Missing.Value, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                    Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
               }
               // The workbook is closed without saving again since it was saved just before, and
               // Quit ends the hidden Excel process.
               workbook.Close(false, filepath, Type.Missing);
               appExcel.Quit();
               
               // Each COM object obtained above is released with NAR, from the innermost (font) to
               // the application, so Excel does not stay alive holding references.
               NAR(font1);
               NAR(rangeSet);
               NAR(sheetWork);
               NAR(workbook);
               NAR(books);
               NAR(appExcel);

              MessageBox.Show(Program.m_ResourceManager.GetString("Exportcompletedmsg"), Program.m_ResourceManager.GetString("Exportcompletedmsgtle"));
              
            }
            catch
            {
               // After the error message, the same data is written as tab-separated text to the
               // chosen path, even though that path still carries the Excel extension.
               MessageBox.Show(Program.m_ResourceManager.GetString("Errorexportexcelmsg"), Program.m_ResourceManager.GetString("Errorexportexcelmsgtle"));
                StreamWriter output = null;
                try
                {
                   output = new StreamWriter(filepath, false);
                   for (int j = 0; j < this.lstviewEventLog.Columns.Count; j++)
                   {
                      output.Write(this.lstviewEventLog.Columns[j].Text);
                      // The last column ends the line and every other column is followed by a tab;
                      // three columns A, B, C produce "A\tB\tC" plus a newline.
                      if (j == (this.lstviewEventLog.Columns.Count - 1))
                      {
                         output.Write(output.NewLine);
                      }
                      else
                      {
                         output.Write('\t');
                      }
                   }
                   for (int j = 0; j < this.lstviewEventLog.Items.Count; j++)
                   {
                      for (int k = 0; k < this.lstviewEventLog.Columns.Count; k++)
                      {
                         output.Write(this.lstviewEventLog.Items[j].SubItems[k].Text);
                         if (k == (this.lstviewEventLog.Columns.Count - 1))
                         {
                            output.Write(output.NewLine);
                         }
                         else 
                         {
                            output.Write('\t');
                         }
                      }
                   }
                   output.Close();
                   MessageBox.Show(Program.m_ResourceManager.GetString("Exportcompletedmsg"), Program.m_ResourceManager.GetString("Exportcompletedmsgtle"));
                }
                catch
                {
                   // The writer is closed on failure so the file handle is not left open before
                   // the failure message.
                   if (output != null) output.Close();
                   MessageBox.Show(Program.m_ResourceManager.GetString("Exportfailmsg"), Program.m_ResourceManager.GetString("Exportfailmsgtle"));
                }
            }
        }

        /// <summary>
        /// Releases one COM reference through Marshal.ReleaseComObject and ignores any exception,
        /// so a failed release never interrupts the export.
        /// </summary>
        void NAR(object o)
        {
            try
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(o);
            }
            catch { }
            finally
            {
                o = null;
            }
        }
        /// <summary>
        /// Runs after a tree checkbox changes. Checking or unchecking the root copies that state to
        /// every child, and the export and control buttons are then enabled from the count of
        /// checked children whose system is Connected.
        /// </summary>
        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e != null)
            {
               if (e.Node == this.rootNode)
               {
                  // Setting Checked on each child raises AfterCheck again for that child, so this
                  // method also runs once per child.
                  foreach (TreeNode childnode in this.treeView1.Nodes[0].Nodes)
                  {
                     childnode.Checked = this.rootNode.Checked;
                  }
               }
            }
            AmtSystem tag;
            {
                bool checkboxClicked = false;
                int checkc = 0;
                // Only connected systems count; a checked node whose system is Discovered or has
                // no Tag leaves the buttons as if it were unchecked.
                foreach (TreeNode node in this.rootNode.Nodes)
                {
                    tag = (AmtSystem)node.Tag;
                    if ((tag != null) && (tag.state == AmtSystemObjState.Connected))
                    {
                        if (node.Checked == true)
                        {
                            checkboxClicked = true;
                            checkc++;
                        }
                    }
                }
                if (!checkboxClicked) // This means that no check boxes are clicked
                {
                    this.exportConfigToolStripMenuItem.Enabled = false;
                    this.Applypolicybutton.Enabled = false;
                    this.Controlallbutton.Enabled = false;
                    this.exportMotherBoardSerialNoToolStripMenuItem.Enabled = false;

                }
                else
                {
                    this.exportConfigToolStripMenuItem.Enabled = true;
                    this.exportMotherBoardSerialNoToolStripMenuItem.Enabled = true;
                    // Policy application needs at least two checked connected systems: with checkc
                    // of 1 it stays disabled, with 2 or more it is enabled.
                    if (checkc != 1)
                    {
                        this.Applypolicybutton.Enabled = true;
                    }
                    else
                    {
                        this.Applypolicybutton.Enabled = false;
                    }

                    this.Controlallbutton.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Exports the configuration of every checked, connected system in the tree to one Excel
        /// file chosen by the user, calling ISDUUtils.ExportConfigToExcel once per system with the
        /// same path.
        /// </summary>
        private void exportDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RegistryKey OfficeExcelReg = Microsoft.Win32.Registry.LocalMachine;
            OfficeExcelReg = OfficeExcelReg.OpenSubKey(OFFICE_EXCEL_LOCATION, false);
            this.saveFileDialog.Title = "Export as Excel file";
            // Same registry test as the event log export: the key's presence picks .xlsx, its
            // absence .xls.
            if (OfficeExcelReg != null)
            {
                this.saveFileDialog.DefaultExt = "xlsx";
                this.saveFileDialog.FileName = "ExportData.xlsx";
                this.saveFileDialog.Filter = "Excel Files (*.xlsx)|*.xlsx";
            }
            else
            {
                this.saveFileDialog.DefaultExt = "xls";
                this.saveFileDialog.FileName = "ExportData.xls";
                this.saveFileDialog.Filter = "Excel Files (*.xls)|*.xls";
            }
            if (saveFileDialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            try
            {
                if (File.Exists(saveFileDialog.FileName))
                {
                    File.Delete(saveFileDialog.FileName);
                }
            }
            catch
            {
                MessageBox.Show(Program.m_ResourceManager.GetString("Filenotopenmsg"));
                return;
            }
            AmtSystem tag;
            // Children are visited in tree order; unchecked nodes are skipped, and the first
            // system whose export returns false stops the loop so later systems are not written.
            foreach (TreeNode node in this.rootNode.Nodes)
            {
                if (node.Checked)
                {
                    tag = (AmtSystem)node.Tag;
                    if (tag.state == AmtSystemObjState.Connected)
                    {
                        if (!ISDUUtils.ExportConfigToExcel(tag, saveFileDialog.FileName))
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Double-clicking exactly one discovery item toggles its connection: connected or
        /// connecting systems are disconnected, discovered ones are connected, and other states do
        /// nothing.
        /// </summary>
        private void discoveryListView_DoubleClick(object sender, EventArgs e)
        {
            if (this.discoveryListView.SelectedItems.Count != 1)
            {
                return;
            }
            AmtSystem tag = (AmtSystem)this.discoveryListView.SelectedItems[0].Tag;
            if ((tag.state == AmtSystemObjState.Connected) || (tag.state == AmtSystemObjState.Connecting))
            {
                // The forwarded handlers act on SelectedItems, which here holds only this one
                // item.
                this.disconnectToolStripMenuItem_Click(sender, e);
                return;
            }
            if (tag.state == AmtSystemObjState.Discovered)
            {
                this.connectToolStripMenuItem_Click(sender, e);
                return;
            }
        }

        /// <summary>
        /// Menu alias for exportDataToolStripMenuItem_Click.
        /// </summary>
        private void exportConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            exportDataToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Owner-draws the main tab control. Although DrawItem is raised per tab, each call
        /// repaints the whole strip: it fills the background, draws a grey border, and paints every
        /// tab's background image and centred caption.
        /// </summary>
        private void tabAMTControl_DrawItem(Object sender, DrawItemEventArgs e)
        {
            Graphics gr = e.Graphics;
            Rectangle tabRect = this.Tabcontrol.GetTabRect(e.Index);

            Rectangle clientRect = this.Tabcontrol.ClientRectangle;
            Brush br = new SolidBrush(System.Drawing.SystemColors.Window);
            e.Graphics.FillRectangle(br, tabRect);
            e.Graphics.FillRectangle(br, clientRect);
            br.Dispose();

            // Draw a border around the TabPages.
            Rectangle displayRect = this.Tabcontrol.DisplayRectangle;
            Pen pen = new Pen(System.Drawing.Color.FromArgb(196, 196, 196));
            // Inflating by one pixel horizontally and two vertically places the border just
            // outside the page area.
            displayRect.Inflate(1, 2);
            gr.DrawRectangle(pen, displayRect);
            pen.Dispose();

            // Fix the color of the other two TabPages.
            int i = 0;
            for (i = 0; i < this.Tabcontrol.TabPages.Count; i++)
            {
                // Every page's BackColor is set to the Window colour so the page bodies match the
                // painted background.
                this.Tabcontrol.TabPages[i].BackColor = System.Drawing.SystemColors.Window;
            }

            // Draw string.
            // Center text and center image alignment
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;

            br = new SolidBrush(System.Drawing.Color.Black);
            i = 0;
            while (i < this.Tabcontrol.TabPages.Count)
            {
                System.Drawing.FontFamily fnt = new System.Drawing.FontFamily("Verdana");
                Font fnt1 = null;
                int width = 127;
                int height = 37;
                System.Drawing.RectangleF newRect = this.Tabcontrol.GetTabRect(i);
                Image TabIcon = null;
                // Unselected tabs use image 0 at 127 by 37 pixels and a regular font; the selected
                // tab uses image 1, a bold font and a height of 41, so it stands 4 pixels taller.
                if (i != this.Tabcontrol.SelectedIndex)
                {
                    fnt1 = new Font(fnt, 11, FontStyle.Regular, GraphicsUnit.Pixel);
                    this.Tabcontrol.GetTabRect(i);
                    TabIcon = this.tabBackgroundImageList.Images[0];
                    gr.DrawImage(TabIcon, this.Tabcontrol.GetTabRect(i).X, this.Tabcontrol.GetTabRect(i).Y, width, height);
                }
                else
                {
                    fnt1 = new Font(fnt, 11, FontStyle.Bold, GraphicsUnit.Pixel);
                    TabIcon = this.tabBackgroundImageList.Images[1];
                    gr.DrawImage(TabIcon, this.Tabcontrol.GetTabRect(i).X, this.Tabcontrol.GetTabRect(i).Y, width, height + 4);
                }

                // The caption is centred in both directions inside the tab rectangle using the
                // shared StringFormat.
                gr.DrawString(this.Tabcontrol.TabPages[i].Text, fnt1, br, newRect, stringFormat);
                // Font objects are created and disposed once per tab inside the loop, so no GDI
                // font is kept between tabs.
                fnt.Dispose();
                fnt1.Dispose();
                i++;
            }
            br.Dispose();
        }

        /// <summary>
        /// The list view draw handlers below all delegate to the shared ISDUUtils draw routines so
        /// the memory, CPU and event log lists look the same.
        /// </summary>
        private void lstviewMemory_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            ISDUUtils.DrawColumnHeader(sender, e);
        }

        private void lstviewMemory_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            ISDUUtils.DrawSubItem(sender, e);
        }

        private void lstviewCPUConfig_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            ISDUUtils.DrawColumnHeader(sender, e);
        }

        private void lstviewCPUConfig_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            ISDUUtils.DrawSubItem(sender, e);
        }

        private void lstviewEventLog_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            ISDUUtils.DrawColumnHeader(sender, e);
        }

        private void lstviewEventLog_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            ISDUUtils.DrawSubItem(sender, e);
        }


        /// <summary>
        /// Same drawing as tabAMTControl_DrawItem for tabcontrol2, using the connection tab images
        /// at 119 by 33 pixels, with the selected tab drawn 4 pixels taller.
        /// </summary>
        private void tabcontrol2_DrawItem(Object sender, DrawItemEventArgs e)
        {
            Graphics gr = e.Graphics;
            Rectangle tabRect = this.tabcontrol2.GetTabRect(e.Index);

            Rectangle clientRect = this.tabcontrol2.ClientRectangle;
            Brush br = new SolidBrush(System.Drawing.SystemColors.Window);
            e.Graphics.FillRectangle(br, tabRect);
            e.Graphics.FillRectangle(br, clientRect);
            br.Dispose();

            // Draw a border around the TabPages.
            Rectangle displayRect = this.tabcontrol2.DisplayRectangle;
            Pen pen = new Pen(System.Drawing.Color.FromArgb(196, 196, 196));
            displayRect.Inflate(1, 2);
            gr.DrawRectangle(pen, displayRect);
            pen.Dispose();

            // Fix the color of the other two TabPages.
            int i = 0;
            for (i = 0; i < this.tabcontrol2.TabPages.Count; i++)
            {
                this.tabcontrol2.TabPages[i].BackColor = System.Drawing.SystemColors.Window;
            }

            // Draw string.
            // Center text and center image alignment
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;

            br = new SolidBrush(System.Drawing.Color.Black);
            i = 0;
            while (i < this.tabcontrol2.TabPages.Count)
            {
                System.Drawing.FontFamily fnt = new System.Drawing.FontFamily("Verdana");
                Font fnt1 = null;
                int width = 119;
                int height = 33;
                System.Drawing.RectangleF newRect = this.tabcontrol2.GetTabRect(i);
                Image TabIcon = null;
                if (i != this.tabcontrol2.SelectedIndex)
                {
                    fnt1 = new Font(fnt, 11, FontStyle.Regular, GraphicsUnit.Pixel);
                    this.tabcontrol2.GetTabRect(i);
                    TabIcon = this.connectionTabImageList.Images[0];
                    gr.DrawImage(TabIcon, this.tabcontrol2.GetTabRect(i).X, this.tabcontrol2.GetTabRect(i).Y, width, height);
                }
                else
                {
                    fnt1 = new Font(fnt, 11, FontStyle.Bold, GraphicsUnit.Pixel);
                    TabIcon = this.connectionTabImageList.Images[1];
                    gr.DrawImage(TabIcon, this.tabcontrol2.GetTabRect(i).X, this.tabcontrol2.GetTabRect(i).Y, width, height + 4);
                }

                gr.DrawString(this.tabcontrol2.TabPages[i].Text, fnt1, br, newRect, stringFormat);
                fnt.Dispose();
                fnt1.Dispose();
                i++;
            }
            br.Dispose();
        }

        /// <summary>
        /// Carries out the remote-control choice for the system in the selected tree node: boot
        /// from a redirected image, power off, boot into BIOS, or hard reset, power cycle or power
        /// up. Any exception, including one from a missing selected node, ends in
        /// ErrorDisconnection.
        /// </summary>
        private void btnRemoteControl_Click(object sender, EventArgs e)
        {
            try
            {
                AmtSystem systemSel = (AmtSystem)this.treeView1.SelectedNode.Tag;

                // Systems that are not yet connected are ignored, and GetNetworkStatus must also
                // succeed before any command is sent.
                if (((systemSel == null) || (systemSel.state == AmtSystemObjState.Discovered) || (systemSel.state == AmtSystemObjState.Connecting)))
                {
                    return;
                }
                if (!ISDUUtils.GetNetworkStatus(systemSel))
                {
                  return;
                }
                if (this.Bootimagecheck.Checked)
                {
                    if (this.Floppyradio.Checked || this.CDradio.Checked || this.Imageradio.Checked)
                    {
                        // Choosing floppy or CD redirection clears the stored CdromRedirect and
                        // FloppyRedirect values in the per-user application registry.
                        if (this.Floppyradio.Checked || this.CDradio.Checked)
                        {
                            Application.UserAppDataRegistry.SetValue("CdromRedirect", "");
                            Application.UserAppDataRegistry.SetValue("FloppyRedirect", "");
                        }
                    }
                }
                AmtSystem.AmtPowerStates powerstate = systemSel.GetSystemPowerState();
                this.Currentstatelabel.Text = powerstate.ToString();
                // The image-boot branch runs only when the checkbox is both enabled and checked,
                // and then returns without reaching the power branches.
                if (this.Bootimagecheck.Enabled && this.Bootimagecheck.Checked)
                {
                    if (this.Floppyradio.Checked == true)
                    {
                        systemSel.ImageOptions = AmtImageReboot.floppy;
                    }
                    else if (this.CDradio.Checked == true)
                    {
                        systemSel.ImageOptions = AmtImageReboot.cdrom;
                    }
                    else if (this.Imageradio.Checked == true)  // IDER Device radio button is selected
                    {
                        // For the IDE redirection option, the image type must already have been
                        // set to iderFloppy or iderCdrom elsewhere; otherwise the user is asked to
                        // select an image and nothing is sent.
                        if ((systemSel.ImageOptions != AmtImageReboot.iderFloppy) && (systemSel.ImageOptions != AmtImageReboot.iderCdrom))
                        {
                            MessageBox.Show(Program.m_ResourceManager.GetString("Imageselect"), Program.m_ResourceManager.GetString("Imageselecttitle"));
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                    // Reboot options are cleared so that OpenTerminal skips its BIOS path and
                    // simply shows the terminal form for the image boot.
                    systemSel.RebootOptions = AmtRebootOption.none;
                    this.treeView1.SelectedNode.Tag = systemSel;
                    //Image served as cdrom or floppy is launched so terminal is opened.
                    OpenTerminal();
                    systemSel.BootConsoleEnabled = false;
                    this.treeView1.SelectedNode.Tag = systemSel;
                    return;
                }
                else if (this.Turnoffradio.Checked)
                {
                    // Power off first stops the terminal's serial session, if one is open, and
                    // waits 100 ms before dropping the form reference, then asks for confirmation
                    // before sending.
                    byte powerState = (byte)SCRIPT_SENT_VALUES.TurnOffValue; //Power Down
                    //If powering down, close terminal
                    if (systemSel.ControlForm != null)
                    {
                        ((TerminalForm)systemSel.ControlForm).StopSerial();
                        System.Threading.Thread.Sleep(100);
                        systemSel.ControlForm = null;
                    }
                    if (MessageBox.Show(Program.m_ResourceManager.GetString("Powerdownconfirmation"), Program.m_ResourceManager.GetString("Powerdownconfirmationtle"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                    {
                        //Sending remote control(power down) command
                        AmtCallStatus rstatus = systemSel.SendRemoteControl(powerState, (uint)SCRIPT_SENT_VALUES.CommandContext, 0, 0, 0, 0);
                        // Success and the asynchronous-set status are both treated as accepted;
                        // any other status is appended to the failure message.
                        switch (rstatus)
                        {
                          case AmtCallStatus.Success:{ break; }
                          case AmtCallStatus.ASYNC_SET_CALL_STATUS:{ break; }
                          default:{ MessageBox.Show(Program.m_ResourceManager.GetString("Powerdownfailmsg")+rstatus.ToString()); break; }
                        }
                        powerstate = systemSel.GetSystemPowerState();
                        this.Currentstatelabel.Text = powerstate.ToString();
                    }
                }
                else
                {
                    if (this.Biosradio.Checked)
                    {
                        // BIOS boot stores useBios on the system and lets OpenTerminal confirm and
                        // send the command.
                        systemSel.RebootOptions = AmtRebootOption.useBios;
                        this.treeView1.SelectedNode.Tag = systemSel;

                        OpenTerminal();
                    }
                    else 
                    {
                        // If none of the three radios is checked, RebootOptions keeps its previous
                        // value, and the confirmation strings stay empty unless that value matches
                        // one of the checks below.
                        if (this.Resetradio.Checked) // Hard Reset
                        {
                            systemSel.RebootOptions = AmtRebootOption.hardReset;
                        }
                        else if (this.Cyclepowerradio.Checked) // Power Cycle
                        {
                            systemSel.RebootOptions = AmtRebootOption.powerCycle;
                        }
                        else if (this.Turnonradio.Checked)   //Power Up
                        {
                            systemSel.RebootOptions = AmtRebootOption.powerUp;
                        }
                        powerstate = systemSel.GetSystemPowerState();
                        this.Currentstatelabel.Text = powerstate.ToString();
                        // ResetValue is the default command; the checks below replace it based on
                        // the option and the power state just read.
                        byte powerState = (byte)SCRIPT_SENT_VALUES.ResetValue;
                        String dialogTitle = "";
                        String confirmationMessage = "";
                        String failMessage = "";

                        if (systemSel.RebootOptions == AmtRebootOption.hardReset)
                        {
                            dialogTitle = Program.m_ResourceManager.GetString("Resetconfirmationmsgtle");
                            confirmationMessage = Program.m_ResourceManager.GetString("Resetconfirmationmsg");
                            failMessage = Program.m_ResourceManager.GetString("Resetfailmsg");
                            // A hard reset of a system that is off or soft-off sends TurnOnValue
                            // instead, since there is nothing running to reset.
                            if (powerstate == AmtSystem.AmtPowerStates.system_Off || powerstate == AmtSystem.AmtPowerStates.system_SoftOff)
                            {
                                powerState = (byte)SCRIPT_SENT_VALUES.TurnOnValue;
                            }
                        }
                        if (systemSel.RebootOptions == AmtRebootOption.powerUp)
                        {
                            dialogTitle = Program.m_ResourceManager.GetString("Powerupconfirmationmsgtle");
                            confirmationMessage = Program.m_ResourceManager.GetString("Powerupconfirmationmsg");
                            failMessage = Program.m_ResourceManager.GetString("Powerupfailmsg");
                            powerState = (byte)SCRIPT_SENT_VALUES.TurnOnValue;
                        }
                        if (systemSel.RebootOptions == AmtRebootOption.powerCycle)
                        {
                            powerState = (byte)SCRIPT_SENT_VALUES.CyclePowerValue;
                            dialogTitle = Program.m_ResourceManager.GetString("Powercycleconfirmationtle");
                            confirmationMessage = Program.m_ResourceManager.GetString("Powercycleconfirmation");
                            failMessage = Program.m_ResourceManager.GetString("Powercyclefail");
                            // A power cycle of a soft-off system also sends TurnOnValue; other
                            // states keep CyclePowerValue.
                            if (powerstate == AmtSystem.AmtPowerStates.system_SoftOff)
                            {
                                powerState = (byte)SCRIPT_SENT_VALUES.TurnOnValue;
                            }
                        }
                        if (MessageBox.Show(this, confirmationMessage, dialogTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                        {
                            //close terminal if resetting
                            if (powerState == (byte)SCRIPT_SENT_VALUES.ResetValue)
                            {
                                if (systemSel.ControlForm != null)
                                {
                                    ((TerminalForm)systemSel.ControlForm).StopSerial();
                                    System.Threading.Thread.Sleep(100);
                                    ((TerminalForm)systemSel.ControlForm).DisposeTerminal();
                                    systemSel.ControlForm = null;
                                }
                            }
                            //Sending remote control command
                            AmtCallStatus rstatus = systemSel.SendRemoteControl(powerState, (uint)SCRIPT_SENT_VALUES.CommandContext, 0, 0, 0, 0);
                            switch (rstatus)
                            {
                              case AmtCallStatus.Success:{ break; }
                              case AmtCallStatus.ASYNC_SET_CALL_STATUS:{ break; }
                              default:{ MessageBox.Show(failMessage+" : "+rstatus.ToString()); break; }
                            }
                            this.Currentstatelabel.Text = systemSel.GetSystemPowerState().ToString();
                        }
                        // After any of these power commands the image option is cleared, so a
                        // later boot does not reuse a previous image selection.
                        systemSel.ImageOptions = AmtImageReboot.none;
                        this.treeView1.SelectedNode.Tag = systemSel;
                    }
                }
                // The displayed power state is read again at the end of every path that reaches
                // here, so the label follows the command just sent.
                this.Currentstatelabel.Text = systemSel.GetSystemPowerState().ToString();
            }
            catch
            {
                ErrorDisconnection();
            }
        }

        /// <summary>
        /// Shows the terminal form for the selected system. When BIOS boot is chosen and enabled,
        /// it first confirms and sends a remote-control command to boot into BIOS setup, opening
        /// the terminal only if that command is accepted.
        /// </summary>
        private void OpenTerminal()
        {
            TreeNode node = this.treeView1.SelectedNode;
            AmtSystem system = (AmtSystem)node.Tag;
            AmtSystem.AmtPowerStates powerstate = system.GetSystemPowerState();
            if (this.Biosradio.Enabled && this.Biosradio.Checked && system.RebootOptions == AmtRebootOption.useBios)
            {
                system.ImageOptions = AmtImageReboot.none;
                byte powerState = (byte)SCRIPT_SENT_VALUES.TurnOnValue; // This state is required to see the BIOS Screen
                // A system that is off receives TurnOnValue, while one that is on or asleep
                // receives ResetValue, since either way it must restart to reach the BIOS screen.
                if (powerstate == AmtSystem.AmtPowerStates.system_On || powerstate == AmtSystem.AmtPowerStates.system_Sleep)
                {
                    powerState = (byte)SCRIPT_SENT_VALUES.ResetValue;
                }
                // Systems that are not connected get neither the command nor the terminal.
                if ((system == null) || (system.state != AmtSystemObjState.Connected))
                {
                    return;
                }
                if (System.Windows.Forms.MessageBox.Show(Program.m_ResourceManager.GetString("Bootbiosconfirmation"), Program.m_ResourceManager.GetString("Bootbiosconfirmationtle"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                {
                    // Only when AmtRev is 1 is the existing terminal's serial session stopped,
                    // followed by a 100 ms pause, before the command is sent.
                    if (system.AmtRev == 1)
                    {
                        if (system.ControlForm != null)
                        {
                            ((TerminalForm)system.ControlForm).StopSerial();
                        }
                        System.Threading.Thread.Sleep(100);
                    }
                    //Sending command for booting into bios setup using remote control
                    AmtCallStatus rstatus = system.SendRemoteControl(powerState, (uint)SCRIPT_SENT_VALUES.CommandContext, 193, 8, 0, 1);
                    switch (rstatus)
                    {
                      case AmtCallStatus.Success:{break;}
                      case AmtCallStatus.ASYNC_SET_CALL_STATUS:{break;}
                      // A rejected status shows a warning and returns, so no terminal is opened
                      // after a failed BIOS request.
                      default:{ System.Windows.Forms.MessageBox.Show(Program.m_ResourceManager.GetString("Bootbiosfailmsg"), Program.m_ResourceManager.GetString("Bootbiosfailmsgtle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);return;}
                    }
                    TerminalForm.ShowRemotingForm(system, this, true, iCurLanguageSel);
                }
                return;
            }
            // Every path other than BIOS boot, including image boot, opens the terminal directly
            // with the current language selection.
            TerminalForm.ShowRemotingForm(system, this, true, iCurLanguageSel);
        }

        /// <summary>
        /// The radio handlers below update the remote-control tab through
        /// SetRemoteControlTabOptions; power off passes the literal 9u and then the console-enabled
        /// index.
        /// </summary>
        private void radPwrOff_CheckedChanged(object sender, EventArgs e)
        {
            SetRemoteControlTabOptions(9u);   
            SetRemoteControlTabOptions(INDEX_SHOW_CONSOLE_ENABLED);
        }
        /// <summary>
        /// BIOS boot sets its own checked index and then the console-enabled index.
        /// </summary>
        private void radioBIOS_CheckedChanged(object sender, EventArgs e)
        {
             SetRemoteControlTabOptions(INDEX_BOOT_WITH_BIOS_CHECKED);
             SetRemoteControlTabOptions(INDEX_SHOW_CONSOLE_ENABLED);
         }

        /// <summary>
        /// Power cycle sets its checked index and then the console-enabled index.
        /// </summary>
        private void radCyclePwr_CheckedChanged(object sender, EventArgs e)
        {
           SetRemoteControlTabOptions(INDEX_CYCLE_POWER_CHECKED);
           SetRemoteControlTabOptions(INDEX_SHOW_CONSOLE_ENABLED); 
        }

        /// <summary>
        /// Reset passes only the warm-reset index, without the console-enabled call the other
        /// handlers make.
        /// </summary>
        private void radReset_CheckedChanged(object sender, EventArgs e)
        {
          SetRemoteControlTabOptions(INDEX_WARM_RESET_CHECKED);
        }
    }
}
