/*
 * A settings page that lists the network adapters, lets the user pick the one to monitor, and sets
 * the download and upload speed limits, automatic detection, speed locking, CPU display in the
 * title bar and refresh speed. Settings live in static fields of IoTracePreferences and
 * IoTraceForm, so every instance of the page shares them. The constructor loads saved values,
 * fills the adapter list and then assigns each control, which fires the change handlers. Each
 * handler writes its value to the shared preferences and the registry at once, so there is no
 * separate save step.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using WelroNex.Gfx.Preferences;
using WelroNex.Gui;
using WelroNex.AppCore;
using WelroNex.TraceCore.Preferences;

namespace WelroNex.TraceCore
{
    public class OptionsNetwork : IoView
    {
        private Container components = null;


        private Label label10;
        private CheckBox cdLockSpeed;
        /// <summary>
        /// Holds the upload speed, or the placeholders AUTO or LOCKED set by the lock handler; its
        /// TextChanged handler never stores either placeholder.
        /// </summary>
        public IoTextBox tbUpSpeed;
        private Label label21;
        private CheckBox cbCpuUpload;
        /// <summary>
        /// Holds the download speed in KB/sec, or the placeholder AUTO while automatic detection is
        /// on; its TextChanged handler decides whether the text is stored.
        /// </summary>
        public IoTextBox tbLineSpeed;
        private CheckBox cdAutoSpeed;
        private Label label2;
        private Label label1;
        private IoObjectList ioObjectList1;
        /// <summary>
        /// Snapping slider from 0 to 2 whose position is the refresh speed preference.
        /// </summary>
        private IoSlider trackBarRefresh;

	    #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each Text and Value default here is assigned before its change handler is attached, so
        /// the designer's 256 and 1 never reach the preferences or the registry.
        /// </summary>
        private void InitializeComponent()
        {
            this.label10 = new System.Windows.Forms.Label();
            this.cdLockSpeed = new System.Windows.Forms.CheckBox();
            this.tbUpSpeed = new IoTextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.cbCpuUpload = new System.Windows.Forms.CheckBox();
            this.tbLineSpeed = new IoTextBox();
            this.cdAutoSpeed = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ioObjectList1 = new WelroNex.Gui.IoObjectList();
            this.trackBarRefresh = new IoSlider();
            this.SuspendLayout();
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(10, 263);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(172, 16);
            this.label10.TabIndex = 46;
            this.label10.Text = "Global update speed:";
            // 
            // cdLockSpeed
            // 
            this.cdLockSpeed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cdLockSpeed.Location = new System.Drawing.Point(12, 152);
            this.cdLockSpeed.Name = "cdLockSpeed";
            this.cdLockSpeed.Size = new System.Drawing.Size(205, 23);
            this.cdLockSpeed.TabIndex = 40;
            this.cdLockSpeed.Text = "Lock download and upload speed";
            this.cdLockSpeed.UseVisualStyleBackColor = false;
            this.cdLockSpeed.CheckedChanged += new System.EventHandler(this.cdLockSpeed_CheckedChanged);
            // 
            // tbUpSpeed
            // 
            this.tbUpSpeed.Font = new System.Drawing.Font("Arial", 8F);
            this.tbUpSpeed.Location = new System.Drawing.Point(241, 197);
            this.tbUpSpeed.Name = "tbUpSpeed";
            this.tbUpSpeed.OverrideColor = false;
            this.tbUpSpeed.OverrideFont = false;
            this.tbUpSpeed.Size = new System.Drawing.Size(48, 20);
            this.tbUpSpeed.TabIndex = 38;
            this.tbUpSpeed.Text = "256";
            this.tbUpSpeed.TextChanged += new System.EventHandler(this.tbUpSpeed_TextChanged);
            // 
            // label21
            // 
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.Location = new System.Drawing.Point(28, 202);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(213, 16);
            this.label21.TabIndex = 39;
            this.label21.Text = "Enter max. upload  speed:";
            // 
            // cbCpuUpload
            // 
            this.cbCpuUpload.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbCpuUpload.Location = new System.Drawing.Point(12, 235);
            this.cbCpuUpload.Name = "cbCpuUpload";
            this.cbCpuUpload.Size = new System.Drawing.Size(310, 21);
            this.cbCpuUpload.TabIndex = 36;
            this.cbCpuUpload.Text = "Display CPU usage instead of upload value in title bar ";
            this.cbCpuUpload.UseVisualStyleBackColor = false;
            this.cbCpuUpload.CheckedChanged += new System.EventHandler(this.cbCpuUpload_CheckedChanged);
            // 
            // tbLineSpeed
            // 
            this.tbLineSpeed.Font = new System.Drawing.Font("Arial", 8F);
            this.tbLineSpeed.Location = new System.Drawing.Point(241, 174);
            this.tbLineSpeed.Name = "tbLineSpeed";
            this.tbLineSpeed.OverrideColor = false;
            this.tbLineSpeed.OverrideFont = false;
            this.tbLineSpeed.Size = new System.Drawing.Size(48, 20);
            this.tbLineSpeed.TabIndex = 29;
            this.tbLineSpeed.Text = "256";
            this.tbLineSpeed.TextChanged += new System.EventHandler(this.tbLineSpeed_TextChanged);
            // 
            // cdAutoSpeed
            // 
            this.cdAutoSpeed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cdAutoSpeed.Location = new System.Drawing.Point(12, 131);
            this.cdAutoSpeed.Name = "cdAutoSpeed";
            this.cdAutoSpeed.Size = new System.Drawing.Size(253, 19);
            this.cdAutoSpeed.TabIndex = 27;
            this.cdAutoSpeed.Text = "Automatic  determine  max.  download  speed";
            this.cdAutoSpeed.UseVisualStyleBackColor = false;
            this.cdAutoSpeed.CheckedChanged += new System.EventHandler(this.cdAutoSpeed_CheckedChanged);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(28, 178);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(213, 16);
            this.label2.TabIndex = 32;
            this.label2.Text = "Enter max. download  speed [KB/sec.]:";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(8, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(311, 26);
            this.label1.TabIndex = 31;
            this.label1.Text = "Select  your  internet / network  connection  from  following  list.";
            // 
            // ioObjectList1
            // 
            this.ioObjectList1.AnimateText = false;
            this.ioObjectList1.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(72)))), ((int)(((byte)(123)))), ((int)(((byte)(197)))));
            this.ioObjectList1.ColorSelected = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(218)))), ((int)(((byte)(118)))));
            this.ioObjectList1.Columns = 1;
            this.ioObjectList1.Default = false;
            this.ioObjectList1.Dragable = false;
            this.ioObjectList1.DragData = null;
            this.ioObjectList1.DrawBorder = true;
            this.ioObjectList1.Dropable = false;
            this.ioObjectList1.Editable = false;
            this.ioObjectList1.GroupId = "";
            this.ioObjectList1.Image = null;
            this.ioObjectList1.InvokeParent = false;
            this.ioObjectList1.ItemsMultiSelectable = false;
            this.ioObjectList1.ItemsSelectable = true;
            this.ioObjectList1.Label = "Item";
            this.ioObjectList1.Location = new System.Drawing.Point(13, 52);
            this.ioObjectList1.Name = "ioObjectList1";
            this.ioObjectList1.OverrideBaseColor = false;
            this.ioObjectList1.OverrideColor = false;
            this.ioObjectList1.OverrideFont = false;
            this.ioObjectList1.OverrideSelectedColor = false;
            this.ioObjectList1.RoundCorners = false;
            this.ioObjectList1.Selected = false;
            this.ioObjectList1.Size = new System.Drawing.Size(301, 77);
            this.ioObjectList1.TabIndex = 48;
            this.ioObjectList1.SelectionChanged += new System.EventHandler(this.ioObjectList1_SelectionChanged);
            // 
            // trackBarRefresh
            // 
            this.trackBarRefresh.AnimateText = false;
            this.trackBarRefresh.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(72)))), ((int)(((byte)(123)))), ((int)(((byte)(197)))));
            this.trackBarRefresh.ColorSelected = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(218)))), ((int)(((byte)(118)))));
            this.trackBarRefresh.ColorTrackBar = null;
            this.trackBarRefresh.ColorTrackPicker = System.Drawing.Color.Empty;
            this.trackBarRefresh.Default = false;
            this.trackBarRefresh.Dragable = false;
            this.trackBarRefresh.DragData = null;
            this.trackBarRefresh.DrawBorder = true;
            this.trackBarRefresh.Dropable = false;
            this.trackBarRefresh.Editable = false;
            this.trackBarRefresh.GroupId = "";
            this.trackBarRefresh.Image = null;
            this.trackBarRefresh.InvokeParent = false;
            this.trackBarRefresh.Label = "";
            this.trackBarRefresh.LabelDisplay = WelroNex.Gui.LABELDISPLAY.None;
            this.trackBarRefresh.LabelStrings = new string[] {
        "Slow",
        "Medium",
        "Fast"};
            this.trackBarRefresh.Location = new System.Drawing.Point(11, 282);
            this.trackBarRefresh.Maximum = 2F;
            this.trackBarRefresh.Minimum = 0F;
            this.trackBarRefresh.Name = "trackBarRefresh";
            this.trackBarRefresh.OverrideBaseColor = false;
            this.trackBarRefresh.OverrideSelectedColor = false;
            this.trackBarRefresh.OverrideTrackPickerColor = false;
            this.trackBarRefresh.RoundCorners = true;
            this.trackBarRefresh.Selected = false;
            this.trackBarRefresh.ShowLabel = false;
            this.trackBarRefresh.ShowRuler = true;
            this.trackBarRefresh.Size = new System.Drawing.Size(303, 30);
            this.trackBarRefresh.Snap = true;
            this.trackBarRefresh.TabIndex = 114;
            this.trackBarRefresh.TrackBar = false;
            this.trackBarRefresh.Value = 1F;
            this.trackBarRefresh.OnDataChanged += new System.EventHandler(this.trackBarRefresh_Scroll);
            // 
            // OptionsNetwork
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.trackBarRefresh);
            this.Controls.Add(this.ioObjectList1);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.cdLockSpeed);
            this.Controls.Add(this.tbUpSpeed);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.cbCpuUpload);
            this.Controls.Add(this.tbLineSpeed);
            this.Controls.Add(this.cdAutoSpeed);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "OptionsNetwork";
            this.Size = new System.Drawing.Size(325, 329);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public OptionsNetwork()
        {
            // Must run first, because everything below writes to the controls it creates.
            InitializeComponent();

            this.BackColor = GaldeRioPreferences.colorFormBkg;
            this.ForeColor = GaldeRioPreferences.colorFormFrg;

            // Any failure escapes to the outer catch, which only logs, so the page stays in
            // whatever state it had reached.
            try
            {
                // Registry values are read only once per process; later instances of this page
                // reuse the values already held in IoTracePreferences.
                if (IoTraceForm.initNet == false)
                {
                    IoTraceForm.initNet = true;
                    // The registry defaults give first-run values of auto on, lock on, CPU display
                    // off, 256 KB/sec for both speeds and refresh speed 1.
                    IoTracePreferences.bAutoSpeed= Convert.ToBoolean(IoRegistry.Load("bAutoSpeed",true));
                    IoTracePreferences.bLockSpeed = Convert.ToBoolean(IoRegistry.Load("bLockSpeed",true));
                    IoTracePreferences.bCpuUpload = Convert.ToBoolean(IoRegistry.Load("bCpuUpload",false));
                    IoTracePreferences.lineSpeed = Convert.ToInt32(IoRegistry.Load("lineSpeed",256));
                    IoTracePreferences.upSpeed = Convert.ToInt32(IoRegistry.Load("upSpeed",256));
                    IoTracePreferences.refreshSpeed = Convert.ToInt32(IoRegistry.Load("refreshSpeed",1));
                }

                // The default of 0 selects the first adapter when nothing has been saved.
                int adpterSel = Convert.ToInt32(IoRegistry.Load("adapter",0));
                trackBarRefresh.Value = IoTracePreferences.refreshSpeed;
                try
                {
                    // A null adapters array throws here, and the empty catch below swallows it, so
                    // setup continues with an empty list.
                    if (IoTraceForm.adapters.Length == 0)
                    {
                        MessageBox.Show("No network adapters found on this computer.");
                        // Returning here skips the checkbox and text setup below, so the controls
                        // keep their designer defaults of 256 and unchecked.
                        return;
                    }
                    else
                    {
                        for (int i = 0; i < IoTraceForm.adapters.Length; i++)
                        {
                            // One row per adapter, labelled with the adapter's name, added in
                            // array order.
                            IoRowItem row = new IoRowItem();
                            row.Label= IoTraceForm.adapters[i].Name;
                            // Id is the position in IoTraceForm.adapters, so the list's selected
                            // index maps straight back to an adapter.
                            row.Id=i;
                            row.Dragable=false;
                            row.Dropable=false;
                            row.GroupId="Network Connections";
                            ioObjectList1.Add(row);
                        }

                        // Called once after all rows are added, rather than after each Add.
                        ioObjectList1.refresh();
                    }
                }
                catch{}

                try
                {
                    try
                    {
                        // A saved index that SelectItem rejects, such as one from a machine with
                        // more adapters, falls back to the first adapter.
                        ioObjectList1.SelectItem(adpterSel); 
                    }
                    catch
                    {ioObjectList1.SelectItem(0);}
                }
                catch { }

                // Assigning Text fires TextChanged, so these lines also write the speeds back to
                // preferences and the registry. They come first, so the placeholders below stay.
                tbUpSpeed.Text = IoTracePreferences.upSpeed.ToString();
                tbLineSpeed.Text = IoTracePreferences.lineSpeed.ToString();
                // Setting Checked fires the CheckedChanged handlers, which write the registry and
                // may put "AUTO" or "LOCKED" in the text boxes. Lock is set before auto because
                // the auto handler finishes by re-running the lock handler, so the upload box ends
                // in a state that reflects both flags.
                cdLockSpeed.Checked = IoTracePreferences.bLockSpeed;
                cdAutoSpeed.Checked = IoTracePreferences.bAutoSpeed;
                cbCpuUpload.Checked = IoTracePreferences.bCpuUpload;

         
            }
            catch
            {
                Console.WriteLine("init NET OPTIONS failed");
            }

        }

        /// <summary>
        /// The selected index is used as a position in IoTraceForm.adapters, because the
        /// constructor gave each row Id = i in list order. The index is saved as text under the
        /// adapter key that the constructor reads back.
        /// </summary>
        private void ioObjectList1_SelectionChanged(object sender, EventArgs e)
        {
            Console.WriteLine("chg networkconnection");
            // Monitoring is stopped before starting on the new adapter, so only one adapter is
            // monitored at a time.
            IoTraceForm.monitor.StopMonitoring();
            IoTraceForm.monitor.StartMonitoring(IoTraceForm.adapters[ioObjectList1.GetSelectedIndex()]);
            IoTraceForm.adapter = IoTraceForm.adapters[ioObjectList1.GetSelectedIndex()];
            IoRegistry.Save("adapter", ioObjectList1.GetSelectedIndex().ToString() );
            // This is reset to 1 so automatic speed detection starts again for the newly chosen
            // adapter.
            IoTracePreferences.autoLineSpeed = 1;

            try
            {
                // A failure here is ignored, so the new adapter and the restarted monitor stay in
                // place even if opening the statistics adapter throws.
                Statistic.openAdapter();
            }
            catch { }
        }

        private void cdAutoSpeed_CheckedChanged(object sender, EventArgs e)
        {
            if (cdAutoSpeed.Checked)
            {
                label2.Enabled = false;
                tbLineSpeed.Enabled = false;
                // Writing AUTO fires tbLineSpeed_TextChanged, which cannot parse it and stores
                // nothing, so the saved lineSpeed survives for the else branch to restore.
                tbLineSpeed.Text = "AUTO";
                IoTracePreferences.bAutoSpeed = true;
                // Booleans are stored as the strings true and false, which Convert.ToBoolean
                // parses back in the constructor.
                IoRegistryProvider.rgTsfs.SetValue("bAutoSpeed", "true");
                // Resetting both auto values to 1 makes detection start over when automatic mode
                // is switched on.
                IoTracePreferences.autoLineSpeed = 1;
                IoTracePreferences.autoUpSpeed = 1;
            }
            else
            {
                label2.Enabled = true;
                tbLineSpeed.Enabled = true;
                // Restoring the number fires TextChanged, which stores the same value again.
                tbLineSpeed.Text = IoTracePreferences.lineSpeed.ToString();
                IoRegistryProvider.rgTsfs.SetValue("bAutoSpeed", "false");
                IoTracePreferences.bAutoSpeed = false;
            }

            // The upload box depends on both auto and lock, so it is re-evaluated whenever auto
            // changes. It is called with null arguments because neither is read.
            cdLockSpeed_CheckedChanged(null, null);
        }

        /// <summary>
        /// Decides the state of the upload box from both flags, and lock wins. Lock on with auto on
        /// gives LOCKED. Lock off with auto on gives AUTO. Both off restore the saved number and
        /// enable editing.
        /// </summary>
        private void cdLockSpeed_CheckedChanged(object sender, EventArgs e)
        {
            Console.WriteLine("look changed " + cdAutoSpeed.Checked.ToString());
            if (cdLockSpeed.Checked)
            {
                IoTracePreferences.bLockSpeed = true;
                tbUpSpeed.Text = "LOCKED";
                label21.Enabled = false;
                tbUpSpeed.Enabled = false;
                IoRegistryProvider.rgTsfs.SetValue("bLockSpeed", "true");
            }
            else
            {
                IoTracePreferences.bLockSpeed = false;
                if (cdAutoSpeed.Checked == true)
                {
                    tbUpSpeed.Text = "AUTO";
                    label21.Enabled = false;
                    tbUpSpeed.Enabled = false;
                    IoTracePreferences.autoLineSpeed = 1;
                    IoTracePreferences.autoUpSpeed = 1;
                }
                else
                {
                    // Restoring the number fires tbUpSpeed_TextChanged, which stores it again.
                    tbUpSpeed.Text = IoTracePreferences.upSpeed.ToString();
                    label21.Enabled = true;
                    tbUpSpeed.Enabled = true;
                }

                IoRegistryProvider.rgTsfs.SetValue("bLockSpeed", "false");
            }
        }

        /// <summary>
        /// Example: typing -5 makes the first block set the text to 1. That re-entry stores 1, and
        /// back here the second block stores 1 again. Typing abc fails both conversions, so nothing
        /// changes.
        /// </summary>
        private void tbLineSpeed_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Values below 1 are clamped to "1". Assigning Text re-enters this handler once
                // with a valid value. Non-numeric text such as "AUTO" throws and is ignored.
                if (Convert.ToInt32(tbLineSpeed.Text) < 1)
                {
                    tbLineSpeed.Text = "1";
                }
            }
            catch { }

            try
            {
                // The "AUTO" placeholder is not a speed, so it is never stored.
                if (tbLineSpeed.Text.ToLower() != "auto")
                {
                    // Empty text and values beyond Int32 throw here and are ignored, so the last
                    // valid speed stays stored.
                    IoTracePreferences.lineSpeed = Convert.ToInt32(tbLineSpeed.Text);
                    IoRegistryProvider.rgTsfs.SetValue("lineSpeed", tbLineSpeed.Text.ToString());
                }
            }
            catch { }
        }

        private void tbUpSpeed_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Values below 1 are clamped to "1", as in the download handler. Text like
                // "LOCKED" throws and is skipped.
                if (Convert.ToInt32(tbUpSpeed.Text) < 1)
                {
                    tbUpSpeed.Text = "1";
                }
            }
            catch { }

            try
            {
                // Both placeholders are compared in lower case, so any capitalisation of AUTO or
                // LOCKED is skipped.
                if (tbUpSpeed.Text.ToLower() != "auto" && tbUpSpeed.Text.ToLower() != "locked")
                {
                    IoTracePreferences.upSpeed = Convert.ToInt32(tbUpSpeed.Text);
                    IoRegistryProvider.rgTsfs.SetValue("upSpeed", tbUpSpeed.Text.ToString());
                }
            }
            catch { }
        }

        /// <summary>
        /// Mirrors the check box into the preference and the registry, and nothing else reacts to
        /// it here.
        /// </summary>
        private void cbCpuUpload_CheckedChanged(object sender, EventArgs e)
        {
            if (cbCpuUpload.Checked)
            {
                IoTracePreferences.bCpuUpload = true;
                IoRegistryProvider.rgTsfs.SetValue("bCpuUpload", "true");
            }
            else
            {
                IoTracePreferences.bCpuUpload = false;
                IoRegistryProvider.rgTsfs.SetValue("bCpuUpload", "false");
            }
        }


        private void trackBarRefresh_Scroll(object sender, EventArgs e)
        {        
           
            // The slider runs from 0 to 2 and snaps, so the cast gives 0, 1 or 2, matching the
            // labels Slow, Medium and Fast.
            IoTracePreferences.refreshSpeed = (int)trackBarRefresh.Value;
            // The raw slider value is written, and the constructor reads it back through
            // Convert.ToInt32.
            IoRegistryProvider.rgTsfs.SetValue("refreshSpeed", trackBarRefresh.Value);
          
        }

    }
}
