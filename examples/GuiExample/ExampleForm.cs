/*
 * Builds a demo window of Gui controls: a side navigator showing its modules in a separate main
 * view, a tool group with a strip menu, a toggle button, two object lists of draggable rows and a
 * form context menu. Each row handles drops on itself, so a row can be moved from one list to the
 * other.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WelroNex.Gui;
using WelroNex.Gui.Menu;
using WelroNex.TraceCore;

namespace GuiExample
{
	public class ExampleForm : Form
	{
		private SideNavigator sideNavigator;
		private SideNavContainer mainView;
		private IoToolGroup ioToolGroup;
		private IoToogleButton ioToogleButton;
		private IoObjectList listLeft;
		private IoObjectList listRight;
		private ContextMenuStrip contextMenuStrip;
		private ContextMenu contextMenu;

		public ExampleForm()
		{
			InitializeComponent();

			fill(listLeft, "Left", 3);
			fill(listRight, "Right", 2);

			// ioMenuItems draws its close row and selection from the meter's icon provider.
			IoTraceForm.iconProvider = new ioMenuIconProvider();
			new ioMenuItems(contextMenu, new Image[] { SystemIcons.Information.ToBitmap() });
		}

		private void fill(IoObjectList list, string group, int count)
		{
			for (int i = 1; i <= count; i++)
			{
				IoRowItem row = new IoRowItem();
				row.Label = group + " item " + i;
				row.GroupId = group;
				row.Dropable = true;
				// The row itself is the drag payload, which row_DragDrop unwraps from the DragObj.
				row.DragData = row;
				row.DragDrop += new DragEventHandler(row_DragDrop);
				list.Add(row);
			}
			list.refresh();
		}

		/// <summary>
		/// An item dropped on an item of the other list moves into that list.
		/// </summary>
		private void row_DragDrop(object sender, DragEventArgs e)
		{
			IoRowItem target = (IoRowItem)sender;
			IoRowItem dragged = (IoRowItem)((DragObj)e.Data.GetData(typeof(DragObj))).Data;
			// Membership picks the lists: a row not in listLeft counts as listRight's, and a drop
			// within one list changes nothing.
			IoObjectList from = listLeft.items.Contains(dragged) ? listLeft : listRight;
			IoObjectList to = listLeft.items.Contains(target) ? listLeft : listRight;
			if (from == to)
				return;

			from.items.Remove(dragged);
			// Taking the target's group puts the row into the target's group panel once the list
			// is rebuilt.
			dragged.GroupId = target.GroupId;
			to.items.Add(dragged);
			// Changing items alone does not lay the rows out again, as in fill, so both lists are
			// rebuilt.
			from.refresh();
			to.refresh();
		}

		private void InitializeComponent()
		{
			this.sideNavigator = new WelroNex.Gui.SideNavigator();
			this.mainView = new WelroNex.Gui.SideNavContainer();
			this.ioToolGroup = new WelroNex.Gui.IoToolGroup();
			this.ioToogleButton = new WelroNex.Gui.IoToogleButton();
			this.listLeft = new WelroNex.Gui.IoObjectList();
			this.listRight = new WelroNex.Gui.IoObjectList();
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip();
			this.contextMenu = new System.Windows.Forms.ContextMenu();
			this.SuspendLayout();
			// 
			// sideNavigator
			// 
			this.sideNavigator.Dock = System.Windows.Forms.DockStyle.Left;
			this.sideNavigator.MainView = this.mainView;
			this.sideNavigator.Name = "sideNavigator";
			// 
			// mainView
			// 
			this.mainView.Location = new System.Drawing.Point(220, 10);
			this.mainView.Name = "mainView";
			this.mainView.Size = new System.Drawing.Size(300, 280);
			// 
			// ioToolGroup
			// 
			this.ioToolGroup.ContextMenuStrip = this.contextMenuStrip;
			this.ioToolGroup.Label = "Tool group (right-click)";
			this.ioToolGroup.Location = new System.Drawing.Point(220, 310);
			this.ioToolGroup.Name = "ioToolGroup";
			this.ioToolGroup.Size = new System.Drawing.Size(180, 40);
			// 
			// ioToogleButton
			// 
			this.ioToogleButton.Label = "Toogle button";
			this.ioToogleButton.Location = new System.Drawing.Point(220, 360);
			this.ioToogleButton.Name = "ioToogleButton";
			// 
			// listLeft
			// 
			this.listLeft.Location = new System.Drawing.Point(540, 10);
			this.listLeft.Name = "listLeft";
			this.listLeft.Size = new System.Drawing.Size(200, 160);
			// 
			// listRight
			// 
			this.listRight.Location = new System.Drawing.Point(540, 190);
			this.listRight.Name = "listRight";
			this.listRight.Size = new System.Drawing.Size(200, 160);
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				new IoToolStripMenuItem { Text = "<Tools" },
				new IoToolStripMenuItem { Text = "Open(Ctrl+O)" },
				new IoToolStripMenuItem { Text = ">Grouped item" },
				new IoToolStripMenuItem { Text = "-" },
				new IoToolStripMenuItem { Text = "Close" }});
			// 
			// contextMenu
			// 
			this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				new MenuItem("x"),
				new MenuItem("<Menu"),
				new MenuItem("$00Information(F1)"),
				new MenuItem("-"),
				new MenuItem(">Grouped item"),
				new MenuItem("Close")});
			// 
			// ExampleForm
			// 
			this.ClientSize = new System.Drawing.Size(760, 420);
			this.ContextMenu = this.contextMenu;
			this.Controls.Add(this.mainView);
			this.Controls.Add(this.ioToolGroup);
			this.Controls.Add(this.ioToogleButton);
			this.Controls.Add(this.listLeft);
			this.Controls.Add(this.listRight);
			this.Controls.Add(this.sideNavigator);
			this.Name = "ExampleForm";
			this.Text = "GuiExample";
			this.ResumeLayout(false);
		}
	}
}
