using System;
using System.Drawing;
using System.Windows.Forms;

using WelroNex.AppCore;
using WelroNex.Gui;
using WelroNex.Gfx.Preferences;

namespace WelroNex.TraceCore
{
	/// <summary>
	/// The meter the program runs. Before the controls exist it reads the registry, runs the
	/// updater check and loads the meter images; after them it builds the options window. Once
	/// the monitor thread knows the adapters, the network page and the Statistic window follow.
	/// </summary>
	public class FormMain : IoTraceForm
	{
		private IoToolForm options;
		private TabControl tabOptions;
		private TabPage tpNetwork;
		private TabPage tpForm;
		private TabPage tpColors;
		private IoHSLColorPicker colorPicker;
		private IoButton btnCloseOptions;
		private Statistic statistic;

		public override void doBeforeInitComponents()
		{
			IoRegistryProvider.registerKeys();
			IoRegistryProvider.getRegistry(IoAppSettings.Build);
			IoRegistryProvider.traceStartup(IoAppSettings.Build);

			// At the first start no position is saved yet.
			IoRegistry.Load("locX", 100);
			IoRegistry.Load("locY", 100);

			imgFormBkgSmall = Image.FromFile(IoAppSettings.imgPath + "bkg_small.png");
			imgPanelBkg = Image.FromFile(IoAppSettings.imgPath + "panel_bkg.png");
			bkg = Image.FromFile(IoAppSettings.imgPath + "bkg.png");
		}

		public override void doAfterInitComponents()
		{
			createOptions();

			// DoOptions is raised on the monitor thread and handed to this form's thread, which
			// needs the handle for that.
			CreateHandle();
			DoOptions += new EventHandler(FormMain_DoOptions);
		}

		private void FormMain_DoOptions(object sender, EventArgs e)
		{
			Invoke(new MethodInvoker(addNetworkOptions));
		}

		/// <summary>
		/// The network page selects the saved adapter, which starts monitoring and opens its log;
		/// the Statistic window then logs that adapter each minute while hidden.
		/// </summary>
		private void addNetworkOptions()
		{
			tpNetwork.Controls.Add(new OptionsNetwork());
			statistic = new Statistic();
		}

		public override void showOptions()
		{
			options.Show();
			options.Activate();
		}

		public override void showOptionsEvent()
		{
			tabOptions.SelectedTab = tpColors;
			showOptions();
		}

		public override void showStatistic()
		{
			statistic.Show();
			statistic.Activate();
		}

		public override void showDetails()
		{
			new DetailForm().Show();
		}

		private void colorPicker_OnColorChanged(object sender, EventArgs e)
		{
			GaldeRioPreferences.colorBase = colorPicker.SelectedColor;
		}

		private void btnCloseOptions_Click(object sender, EventArgs e)
		{
			options.Hide();
		}

		private void options_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				options.Hide();
			}
		}

		private void createOptions()
		{
			this.options = new IoToolForm();
			this.tabOptions = new TabControl();
			this.tpNetwork = new TabPage();
			this.tpForm = new TabPage();
			this.tpColors = new TabPage();
			this.colorPicker = new IoHSLColorPicker();
			this.btnCloseOptions = new IoButton();
			this.tabOptions.SuspendLayout();
			this.options.SuspendLayout();
			// 
			// tabOptions
			// 
			this.tabOptions.Controls.Add(this.tpNetwork);
			this.tabOptions.Controls.Add(this.tpForm);
			this.tabOptions.Controls.Add(this.tpColors);
			this.tabOptions.Location = new System.Drawing.Point(4, 34);
			this.tabOptions.Name = "tabOptions";
			this.tabOptions.Size = new System.Drawing.Size(344, 368);
			// 
			// tpNetwork
			// 
			this.tpNetwork.Name = "tpNetwork";
			this.tpNetwork.Text = "Network";
			// 
			// tpForm
			// 
			this.tpForm.Controls.Add(new OptionsForm());
			this.tpForm.Name = "tpForm";
			this.tpForm.Text = "Display";
			// 
			// tpColors
			// 
			this.tpColors.Controls.Add(this.colorPicker);
			this.tpColors.Name = "tpColors";
			this.tpColors.Text = "Colors";
			// 
			// colorPicker
			// 
			this.colorPicker.Location = new System.Drawing.Point(6, 6);
			this.colorPicker.Name = "colorPicker";
			this.colorPicker.OnColorChanged += new System.EventHandler(this.colorPicker_OnColorChanged);
			// 
			// btnCloseOptions
			// 
			this.btnCloseOptions.Image = WelroNex.TraceCore.Properties.Resources.cancel;
			this.btnCloseOptions.Label = "";
			this.btnCloseOptions.Location = new System.Drawing.Point(332, 0);
			this.btnCloseOptions.Name = "btnCloseOptions";
			this.btnCloseOptions.Size = new System.Drawing.Size(20, 20);
			this.btnCloseOptions.Click += new System.EventHandler(this.btnCloseOptions_Click);
			// 
			// options
			// 
			this.options.ClientSize = new System.Drawing.Size(352, 406);
			this.options.Controls.Add(this.tabOptions);
			this.options.Controls.Add(this.btnCloseOptions);
			this.options.Label = "Options";
			this.options.Name = "options";
			this.options.Text = "Options";
			this.options.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.options_FormClosing);
			this.options.Controls.SetChildIndex(this.tabOptions, 0);
			this.options.Controls.SetChildIndex(this.btnCloseOptions, 0);
			this.tabOptions.ResumeLayout(false);
			this.options.ResumeLayout(false);
		}
	}
}
