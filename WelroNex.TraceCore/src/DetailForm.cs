/*
 * Shows a fixed set of memory, processor and network counters in a tool window and refreshes them
 * once a second. The constructor builds the item list, adds every item to olDetails, then calls
 * the connection handler to initialize the items. Later IoTraceForm.OnConnected events repeat that
 * initialization and update the adapter label. The availableItems list is shared by all handlers,
 * and its order fixes both the item Ids and the display order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WelroNex.Gui;

namespace WelroNex.TraceCore
{
    public partial class DetailForm : IoToolForm
    {
        List<IoInfoItem> availableItems = new List<IoInfoItem>();
        IoInfoOptions infoOptions = new IoInfoOptions();
        Random r = new Random();
        public DetailForm()
        {
            // This must run first, because timerUpdate, olDetails and label1 are null until
            // InitializeComponent creates them.
            InitializeComponent();
            IoTraceForm.OnConnected += new EventHandler(FormMain_OnConnected);
            timerUpdate.Enabled = true;

            // createInfos registers whatever the list holds at that moment, so the list is filled
            // first. The direct handler call then gives each item its first Init and sets the
            // label before any connection event fires.
            createAvailableItems();
            createInfos();
            FormMain_OnConnected(null, null);
        }

        void FormMain_OnConnected(object sender, EventArgs e)
        {
            foreach (IoInfoItem item2 in availableItems)
            {
                r.NextDouble();
                item2.Init();
            }
            try
            {
                // Any exception from reading the adapter name is swallowed, so label1 keeps its
                // previous text, which is "-" at first.
                label1.Text = IoTraceForm.adapter.name;
            }
            catch { }

        }

        private void createAvailableItems()
        {
            // Each entry gives a group, a category, a counter name, a format string (F2 for two
            // decimals, F0 for none), a unit label and a float. The float sits beside a matching
            // unit label, for example 0.001 with Kb/Sec for Bytes Received/sec.
            availableItems.Add(new IoInfoItem("Memory", "Memory", "% Committed Bytes In Use", "F2", "%", 1.0f));
            availableItems.Add(new IoInfoItem("Memory", "Memory", "Available MBytes", "F2", "Mb", 1.0f));
            availableItems.Add(new IoInfoItem("Memory", "Memory", "Commit Limit", "F2", "Mb", 0.000001f));
            availableItems.Add(new IoInfoItem("Memory", "Memory", "Committed Bytes", "F2", "Mb", 0.000001f));

            availableItems.Add(new IoInfoItem("System", "ProcessorPerformance", "Processor Frequency", "F2", "MHz", 0.001f));
            availableItems.Add(new IoInfoItem("System", "Processor", "DPC Rate", "F2", "Rate", 1.0f));
            availableItems.Add(new IoInfoItem("System", "Processor", "DPCs Queued/sec", "F2", "DPC/Sec", 1.0f));
            availableItems.Add(new IoInfoItem("System", "Processor", "Interrupts/sec", "F2", "Interr./Sec", 1.0f));

            availableItems.Add(new IoInfoItem("Packets", "Network Interface", "Output Queue Length", "F0", "Packets", 1.0f));
            availableItems.Add(new IoInfoItem("Packets", "Network Interface", "Packets Outbound Discarded", "F0", "Packets", 1.0f));
            availableItems.Add(new IoInfoItem("Packets", "Network Interface", "Packets Outbound Errors", "F0", "Packets", 1.0f));
            availableItems.Add(new IoInfoItem("Packets", "Network Interface", "Packets Received Discarded", "F0", "Packets", 1.0f));
            availableItems.Add(new IoInfoItem("Packets", "Network Interface", "Packets Received Errors", "F0", "Packets", 1.0f));
            availableItems.Add(new IoInfoItem("Packets", "Network Interface", "Packets Received Non-Unicast/sec", "F0", "Packets/Sec", 1.0f));
            availableItems.Add(new IoInfoItem("Packets", "Network Interface", "Packets Received Unicast/sec", "F0", "Packets/Sec", 1.0f));
            availableItems.Add(new IoInfoItem("Packets", "Network Interface", "Packets Received Unknown", "F0", "Packets", 1.0f));
            availableItems.Add(new IoInfoItem("Packets", "Network Interface", "Packets Received/sec", "F0", "Packets/Sec", 1.0f));
            availableItems.Add(new IoInfoItem("Packets", "Network Interface", "Packets Sent/sec", "F0", "Packets/Sec", 1.0f));
            availableItems.Add(new IoInfoItem("Packets", "Network Interface", "Packets Sent Non-Unicast/sec", "F0", "Packets/Sec", 1.0f));
            availableItems.Add(new IoInfoItem("Packets", "Network Interface", "Packets Sent Unicast/sec", "F0", "Packets/Sec", 1.0f));

            availableItems.Add(new IoInfoItem("General", "Network Interface", "Bytes Received/sec", "F2", "Kb/Sec", 0.001f));
            availableItems.Add(new IoInfoItem("General", "Network Interface", "Bytes Sent/sec", "F2", "Kb/Sec", 0.001f));
            availableItems.Add(new IoInfoItem("General", "Network Interface", "Bytes Total/sec", "F2", "Kb/Sec", 0.001f));
            availableItems.Add(new IoInfoItem("General", "Network Interface", "Current Bandwidth", "F0", "MB / Sec", 0.000001f));
        }

        private void createInfos()
        {
            int i = 0;
            foreach (var item in availableItems)
            {
                // Ids follow list position, so the 24 items get 0 through 23 in creation order.
                item.Id = i;
                item.Dragable = false;
                item.Dropable = false;
                olDetails.Add(item);
                i++;
            }
            // The list is refreshed once, after all items have been added.
            olDetails.refresh();
        }

        private void update()
        {
            // The designer leaves cbUpdate checked and hidden, and nothing shown unchecks it, so
            // every tick updates every item.
            if (cbUpdate.Checked && availableItems != null && availableItems.Count > 0)
            {
                foreach (var item in availableItems)
                {
                    // With the 1000 ms interval, each Calculate receives a one-second span, and
                    // reading it from the timer keeps the two matched.
                    item.Calculate(TimeSpan.FromMilliseconds(timerUpdate.Interval));
                }
            }
        }

        private void timerUpdate_Tick(object sender, EventArgs e)
        {
            update();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cbShowDesc_CheckedChanged(object sender, EventArgs e)
        {
            foreach (var infoItem in availableItems)
            {
                // This runs only on a change, so items keep their initial ShowDesc until the box
                // is first ticked.
                if (cbShowDesc.Checked)
                {
                    infoItem.ShowDesc = true;
                }
                else
                {
                    infoItem.ShowDesc = false;
                }
            }
        }

        private void ioComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void cbUpdate_CheckedChanged(object sender, EventArgs e)
        {
        }

    }
}
