/*
 * Keeps a list of controls and shows them in the inner scrolling panel, grouped by each item's
 * GroupId into stacked group panels and laid out in Columns columns. Add only appends to items;
 * the panel shows changes only after refresh, OnDataChanged or Remove call initList, which tears
 * down the group panels and rebuilds them from items. initList also hooks each item's Click to
 * Ctrl_Click, which keeps selectedControls and each item's Selected flag in step and raises
 * SelectionChanged. BackColor, ForeColor and Font return the shared preference values unless the
 * matching override flag is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using WelroNex.Gfx.Preferences;

namespace WelroNex.Gui
{
    public partial class IoObjectList : IoControl
    {
        #region VARIABLES

        /// <summary>
        /// Source of truth for what initList lays out; an item's position here becomes its Index on
        /// the next rebuild.
        /// </summary>
        public List<IoControl> items = new List<IoControl>();
        /// <summary>
        /// Holds the selected controls in the order they were picked; GetSelectedIndex reads only
        /// the first.
        /// </summary>
        public List<IoControl> selectedControls = new List<IoControl>();
        private bool overrideColor = false;
        private bool overrideFont = false;

        private int columns = 1;
        private bool itemsMultiSelectable = true;
        private bool itemsSelectable = true;

        #endregion


        #region OVERRIDES

        public bool OverrideColor
        {
            get { return overrideColor; }
            set { overrideColor = value; }
        }
        public bool OverrideFont
        {
            get { return overrideFont; }
            set { overrideFont = value; }
        }
        /// <summary>
        /// While OverrideColor is false the getter returns the preference color, but the setter
        /// still stores the value in the base, so it shows once OverrideColor is set; ForeColor and
        /// Font follow the same rule.
        /// </summary>
        public override Color BackColor
        {
            get{
                if (!overrideColor) { return GaldeRioPreferences.colorControlBkg; }
                return base.BackColor;
            }
            set{
                base.BackColor = value;
            }
        }
        public override Color ForeColor
        {
            get
            {
                if (!overrideColor) { return GaldeRioPreferences.colorControlFgr; }
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
            }
        }
        public override Font Font
        {
            get
            {
                if (!overrideFont) { return GaldeRioPreferences.fontNormal; }
                return base.Font;
            }
            set
            {
                base.Font = value;
            }
        }
        /// <summary>
        /// Must be above zero: initList divides the panel width by it, and it is also handed to
        /// every new group panel.
        /// </summary>
        public int Columns
        {
            get { return columns; }
            set { columns = value; }
        }

        #endregion


        /// <summary>
        /// OBSERVERS
        /// </summary> 

        private EventHandler onSelChanged;
        /// <summary>
        /// Raised with null event args after SelectItem or a click changes the selection.
        /// </summary>
        public event EventHandler SelectionChanged
        {
            add { onSelChanged += value; }
            remove { onSelChanged -= value; }
        }   

        public IoObjectList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting this to true also turns ItemsSelectable on, and setting ItemsSelectable to false
        /// turns this off, so multi-selection never stays on while selection is off.
        /// </summary>
        public bool ItemsMultiSelectable
        {
            get { return itemsMultiSelectable; }
            set 
            { 
                itemsMultiSelectable = value;

                //if we can multiselect, then we can select
                if(value)
                {
                    itemsSelectable = value;
                }
            }
        }
        public bool ItemsSelectable
        {
            get { return itemsSelectable; }
            set 
            { 
                itemsSelectable = value;

                //if we disable non mutliselect, then we also disable multiselect
                if(!value)
                {
                    itemsMultiSelectable = value;
                }
            }
        }


        #region FUNCTIONS

        /// <summary>
        /// Only appends; call refresh to show the new item.
        /// </summary>
        public void Add(IoControl obj)
        {
            items.Add(obj);
        }

        /// <summary>
        /// Disposes every item before emptying the list and the selection, but does not rebuild the
        /// panel.
        /// </summary>
        public void Clear()
        {
            for (int i = 0; i < items.Count; i++)
            {
                items[i].Dispose();
            }
            items.Clear();
            selectedControls.Clear();
        }

        public void Remove(IoControl obj)
        {
            // Disposes the removed control, drops it from the selection and rebuilds the list.
            items.Remove(obj);
            selectedControls.Remove(obj);
            // The control is disposed and the list rebuilt even when obj was not in items.
            obj.Dispose();
            OnDataChanged(items);
        }

        /// <summary>
        /// Ignores its argument and rebuilds from items; derived classes can override it to react
        /// to data changes.
        /// </summary>
        public virtual void OnDataChanged(IList<IoControl> obj)
        {
            initList(items);
        }

        public void refresh()
        {
            initList(items);
        }

        /// <summary>
        /// Sets Expanded on every group panel whose header button label equals groupId; with no
        /// match nothing changes.
        /// </summary>
        public void expandGroup(string groupId, bool expand)
        {
            foreach(Control child in pContent.Controls)
            {
                IoGroupPanel gp = child as IoGroupPanel;
                if (gp != null)
                {
                    if (gp.ioButton1.Label == groupId)
                    {
                        gp.Expanded = expand;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds pContent from obj: the old group panels go first, then each item is placed into
        /// the panel for its GroupId, created when that id is first seen, so groups appear in the
        /// order their first item appears. A null obj leaves the panel empty.
        /// </summary>
        public void initList(List<IoControl> obj)
        {

            { //CLEAR EXISTING
                // Disposing a panel removes it from pContent, so the panels are taken from the end.
                for (int i = pContent.Controls.Count - 1; i >= 0; i--)
                {
                    pContent.Controls[i].Dispose();
                }
                pContent.Controls.Clear();
            }

            {
                if(obj != null){
                    List<string> groups = new List<string>();

                    // Each item gets pContent.Width / columns as its width, e.g. 200 / 2 = 100,
                    // before it is positioned.
                    for (int i = 0; i < obj.Count; i++)
                    {

                        // Index records the position in obj, which GetSelectedIndex later reports.
                        obj[i].Index = i;
                        // Unhooking first keeps the handler attached just once when initList runs
                        // again on the same items.
                        obj[i].Click -= new EventHandler(Ctrl_Click);
                        obj[i].Click += new EventHandler(Ctrl_Click);

                        // -- CREATE WIDTH / LOCATION
                        obj[i].Width = pContent.Width / columns;
                        // Only an item entering an empty group keeps the Right anchor; the loop
                        // below drops it for every other item, since c = 0 always counts as a row
                        // start.
                        obj[i].Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);

                        //SEE IF GROUP EXISTS
                        if (!groups.Contains(obj[i].GroupId))
                        {
                            // A new group's panel is docked to the top and added to pContent in
                            // the same step as its id is added to groups, which keeps the two
                            // indexes aligned.
                            IoGroupPanel gp = new IoGroupPanel();
                            gp.Columns = columns;
                            gp.Dock = DockStyle.Top;
                            gp.ioButton1.Label = obj[i].GroupId;

                            pContent.Controls.Add(gp);
                            groups.Add(obj[i].GroupId);
                        }

                        //CALC LOCATION
                        int x = 0;
                        int y = 0;
                        // Group panels are found by position: the item's group has the same index in
                        // groups as its panel has in pContent.
                        int groupIndex = groups.IndexOf(obj[i].GroupId);
                        // With one column, each control already in the group adds its height minus
                        // 1, so a third item after two of height 30 lands at y = 29 + 29 = 58 and
                        // x = 0.
                        for (int c = 0; c < pContent.Controls[groupIndex].Controls.Count; c++)
                        {
                            // Walks the items already in the group: each new row adds the previous
                            // item's height minus 1 so borders overlap; other columns sit at their
                            // number of column widths minus 1.
                            if (c % columns == 0)
                            {
                                y += pContent.Controls[groupIndex].Controls[c].Height;
                                y -= 1;
                                x = 0;
                                obj[i].Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                            }
                            else
                            {
                                x = (c % columns) * (pContent.Width / columns);
                                x -= 1;
                            }
                        }
                        obj[i].Location = new Point(x, y);


                        //ADD ITEM TO GROUP
                        pContent.Controls[groupIndex].Controls.Add(obj[i]);
                    }

                    //AND RESIZE GROUPS / PANELS
                    for (int i = 0; i < pContent.Controls.Count; i++)
                    {
                        ((IoGroupPanel)pContent.Controls[i]).performResize();
                    }
                }
            }   
            pContent.Visible = true; //Trick the box into redrawing itself
        }

        /// <summary>
        /// Replaces any selection with items[index]; index must be a valid position in items. When
        /// selection is disabled the old selection is still cleared, but nothing is added and no
        /// event is raised.
        /// </summary>
        public void SelectItem(int index)
        {
            clearSelections();
            if (ItemsSelectable)
            {
                selectedControls.Add(items[index]);
                items[index].Selected = true;

                if (onSelChanged != null)
                {
                    onSelChanged(this, null);
                }
            }
        }

        /// <summary>
        /// Returns the Index that initList last gave the first selected control, or -1 when nothing
        /// is selected.
        /// </summary>
        public int GetSelectedIndex()
        {
            if (selectedControls.Count > 0)
            {
                return selectedControls[0].Index;
            }
            return -1;
        }

        #endregion

        //EVENTS
        private void Ctrl_Click(object sender, EventArgs e)
        {
            // When Ctrl is the only modifier held and multi-selection is on, a click adds the
            // sender to the selection; any other click replaces the selection. A Ctrl click on an
            // already selected item raises no event.
            if (ItemsSelectable)
            {
                if (Control.ModifierKeys == Keys.Control && ItemsMultiSelectable)
                {
                    if (!selectedControls.Contains((IoControl)sender))
                    {
                        selectedControls.Add((IoControl)sender);
                        if (onSelChanged != null)
                        {
                            onSelChanged(this, null);
                        }
                    }
                }
                else
                {
                    clearSelections();
                    selectedControls.Add((IoControl)sender);
                    if (onSelChanged != null)
                    {
                        onSelChanged(this, null);
                    }
                }

                // The sender's Selected flag is set in both branches, after the list has been
                // updated.
                if (sender as IoControl != null)
                {
                    (sender as IoControl).Selected = true;
                }
            }
        }

        private void clearSelections()
        {
            // Unmarks the tracked selection first, which can hold controls no longer in items,
            // then every control in items, and only then empties the list.
            for (int i = 0; i < selectedControls.Count; i++)
            {
                IoControl ctrl = selectedControls[i];
                if (ctrl != null)
                {
                    ctrl.Selected = false;
                }
            }
            selectedControls.Clear();

            foreach(IoControl ctrl in items)
            {
                ctrl.Selected = false;
            }
        }

        /// <summary>
        /// Appends a new IoButton and rebuilds the panel at once.
        /// </summary>
        private void ioBtnAdd_Click(object sender, EventArgs e)
        {
            this.Add(new IoButton());
            this.refresh();
        }

        /// <summary>
        /// Drops each selected control from items and disposes it, then empties the selection and
        /// rebuilds the panel once.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (selectedControls.Count > 0) //Remove and Clear selection buffer
            {
                for (int i = 0; i < selectedControls.Count; i++)
                {
                    items.Remove(selectedControls[i]);
                    selectedControls[i].Dispose();
                }
                selectedControls.Clear();
                OnDataChanged(items);
            }
        }
    }
}
