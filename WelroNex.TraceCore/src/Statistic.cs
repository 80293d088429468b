/*
 * Keeps a per-adapter traffic log and shows it as a chart of hourly, daily or monthly totals.
 * openAdapter picks the log file for the current adapter, and loadStat reads it into three
 * parallel static lists. update() turns IoTraceForm's running totals into a change since the last
 * call, appends it to the file and the lists, and redraws if the window is shown. drawStat runs
 * getStatData, which sums the samples into buckets around the chosen date cd, passes the buckets
 * to ioAniChart1, and calls drawText to fill the scale and summary labels. A one-minute timer,
 * activation and the Refresh button call update(); the radio buttons change sID and the calendar
 * changes cd, and each of these redraws.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using WelroNex.Gfx;
using System.Drawing.Imaging;
using WelroNex.Gui;

namespace WelroNex.TraceCore
{
	/// <summary>
	/// Logging state is static, so openAdapter, Log, DumpLog and loadStat work without an instance.
	/// The view choice sID and the controls belong to each window.
	/// </summary>
	public class Statistic : IoToolForm
	{
        /// <summary>
        /// These values match the sID values that getStatData switches on.
        /// </summary>
        private const uint csDAY = 1;
        private const uint csMONTH = 2;
        private const uint csYEAR = 3;

        IoButton but_hideCal;
        IoButton but_cancelCal;
        /// <summary>
        /// Created enabled, with a 60000 ms interval, by InitializeComponent, so update() runs once
        /// a minute from then on.
        /// </summary>
        Timer timerStat;
        RadioButton rbMonth;
        RadioButton rbDay;
        RadioButton rbYear;
        IoButton button1;
        IoButton butRefresh;
        IoButton butDatePick;
        MonthCalendar cal;

        /// <summary>
        /// Path of the log that update() appends to, set by openAdapter from the adapter name.
        /// update() replaces it with error.nmLog when appending fails.
        /// </summary>
        public static string file = "";
        /// <summary>
        /// Name of the adapter whose log is loaded. openAdapter compares the current adapter name
        /// with it to decide whether to switch logs.
        /// </summary>
        private static string adapterOld = "";

        /// <summary>
        /// Running download total read at the previous update(). curDl is the change that update()
        /// last logged.
        /// </summary>
        public static int    curDlOld = 0;
        public static int    curDl    = 0;

        public static int    curUpOld = 0;
        public static int    curUp    = 0;

        public static double dl       = 0;
        public static double up       = 0;

        /// <summary>
        /// Tick time of the sample update() wrote last, in the same units as the entries in tsData.
        /// </summary>
        public static long ts = 0;

        /// <summary>
        /// These lists are static and shared by all instances. They must stay the same length,
        /// because index i in each list belongs to the same logged sample.
        /// </summary>
        private static ArrayList dlData = new ArrayList();
        private static ArrayList upData = new ArrayList();
        private static ArrayList tsData = new ArrayList();

        /// <summary>
        /// Bucketed results rebuilt by getStatData and read by drawText and the chart. The three
        /// lists have one entry per bucket: 24 in day view, 28 to 31 in month view, 12 in year
        /// view.
        /// </summary>
        private static ArrayList statDlData = new ArrayList();
        private static ArrayList statUpData = new ArrayList();
        private static ArrayList statTsData = new ArrayList();

        /// <summary>
        /// Starts at day view, which matches rbDay being checked in InitializeComponent.
        /// </summary>
        private uint sID = csDAY;

        /// <summary>
        /// sMonths gives the short name in the rbMonth label. sMonthsFull gives the bucket labels
        /// in year view, indexed 0 to 11.
        /// </summary>
        private string[] sMonths    = new string[12] {"Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec"};
        private string[] sMonthsFull = new string[12] {"January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December"};

        /// <summary>
        /// Indexed by the integer value of DateTime.DayOfWeek when the rbDay label is built.
        /// </summary>
        private string[] sDays      = new string[7] { "Sun", "Mon", "Tue", "Wed", "Thu", "Fri", "Sat" };
        private string[] sDaysShort = new string[7] {"Su", "Mo", "Tu", "We", "Th", "Fr", "Sa"};

        /// <summary>
        /// Date the three views are built around. getStatData uses only its year, month and day,
        /// never its time of day.
        /// </summary>
        public static DateTime cd = new DateTime(DateTime.Now.Ticks);

        /// <summary>
        /// Each entry is the 12-hour clock label for that hour index.
        /// </summary>
        public static int[] legTime = new int[24] {12,1,2,3,4,5,6,7,8,9,10,11,12,1,2,3,4,5,6,7,8,9,10,11};

        Point Off = new Point(10, 327);
        Brush brushDl = new SolidBrush(Color.FromArgb(150, 162, 255, 000));
        Brush brushUp = new SolidBrush(Color.FromArgb(150, 253, 169, 050));
        Brush brushWh = new SolidBrush(Color.FromArgb(255, 255, 255, 255));
        Brush brushWhA = new SolidBrush(Color.FromArgb(200, 255, 255, 255));

        Brush brushAUp = new SolidBrush(Color.FromArgb(120, 162, 255, 000));
        Brush brushADn = new SolidBrush(Color.FromArgb(120, 253, 169, 050));

        Brush brushAUpCap = new SolidBrush(Color.FromArgb(255, 162, 255, 000));
        Brush brushADnCap = new SolidBrush(Color.FromArgb(255, 253, 169, 050));

        Pen penWhLine = new Pen(new SolidBrush(Color.FromArgb(200, 255, 255, 255)), 1);
        Pen penDlLine = new Pen(new SolidBrush(Color.FromArgb(200, 162, 255, 000)), 1);
        Pen penUpLine = new Pen(new SolidBrush(Color.FromArgb(200, 253, 169, 050)), 1);
        Pen penWhGrid = new Pen(new SolidBrush(Color.FromArgb(50, 255, 255, 255)), 0.1f);

        Font verdana8 = new Font("Verdana", 8f, FontStyle.Bold);
        Font verdana8b = new Font("Verdana", 8f, FontStyle.Bold);
        Font verdana6 = new Font("Arial", 7f, FontStyle.Bold);
        Font verdana4 = new Font("Arial", 4.8f, FontStyle.Regular);


        /// <summary>
        /// Black brush for the four offset copies that drawTextOut draws behind the coloured text.
        /// </summary>
        SolidBrush brushB = new SolidBrush(Color.Black);
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label lTAvg;
        private Label lUpAvg;
        private Label lDlAvg;
        private Label lTSum;
        private Label lUpSum;
        private Label lDlSum;
        private Panel panel1;
        private Label l25;
        private Label l75;
        private Label l50;
        private Label lMin;
        private Label lMax;
        private Label lInfo;
        /// <summary>
        /// Receives sID and the three stat lists from drawStat each time the statistics are
        /// redrawn.
        /// </summary>
        private IoAniChart ioAniChart1;
        private Panel panel2;
        private PictureBox pictureBox1;
        private Label lInfo1;


		public Statistic()
		{
            // Runs before the controls exist and before the first update(), so imported logs are
            // on disk before this instance writes to them.
            updateDataFromOld();
			// Must run before the rbYear, rbMonth, lInfo and lInfo1 lines below, which need the
			// controls to exist.
			InitializeComponent();

            // Only month and year are locked. Day view stays available when the trial has expired
            // without activation.
            if (!AppCore.IoRegistryProvider.activated && AppCore.IoRegistryProvider.expired)
            {
                rbYear.Enabled = false;
                rbMonth.Enabled = false;
                lInfo.Visible = true;
                lInfo1.Visible = true;
            }

            // Visible is still false during construction, so update() only logs here. The drawStat
            // call below draws the first chart.
            update();
            try
            {
                // A drawing failure while the form is being built is ignored, so the window still
                // opens.
                drawStat();
            }
            catch { }
		}

		/// <summary>
		/// Disposing components also releases timerStat, because the timer was created with that
		/// container.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Windows Forms Designer generated code
        private IContainer components;
        /// <summary>
        /// Builds the controls and wires their events. It also starts the timer and loads
        /// ioAniChart1's first lists from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Statistic));
            this.timerStat = new System.Windows.Forms.Timer(this.components);
            this.rbYear = new System.Windows.Forms.RadioButton();
            this.rbMonth = new System.Windows.Forms.RadioButton();
            this.rbDay = new System.Windows.Forms.RadioButton();
            this.cal = new System.Windows.Forms.MonthCalendar();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lTAvg = new System.Windows.Forms.Label();
            this.lUpAvg = new System.Windows.Forms.Label();
            this.lDlAvg = new System.Windows.Forms.Label();
            this.lTSum = new System.Windows.Forms.Label();
            this.lUpSum = new System.Windows.Forms.Label();
            this.lDlSum = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.l25 = new System.Windows.Forms.Label();
            this.l75 = new System.Windows.Forms.Label();
            this.l50 = new System.Windows.Forms.Label();
            this.lMin = new System.Windows.Forms.Label();
            this.lMax = new System.Windows.Forms.Label();
            this.lInfo = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.but_cancelCal = new WelroNex.Gui.IoButton();
            this.but_hideCal = new WelroNex.Gui.IoButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.butDatePick = new WelroNex.Gui.IoButton();
            this.butRefresh = new WelroNex.Gui.IoButton();
            this.button1 = new WelroNex.Gui.IoButton();
            this.lInfo1 = new System.Windows.Forms.Label();
            this.ioAniChart1 = new WelroNex.TraceCore.IoAniChart();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // timerStat
            // 
            this.timerStat.Enabled = true;
            this.timerStat.Interval = 60000;
            this.timerStat.Tick += new System.EventHandler(this.timerStat_Tick);
            // 
            // rbYear
            // 
            this.rbYear.Location = new System.Drawing.Point(8, 95);
            this.rbYear.Name = "rbYear";
            this.rbYear.Size = new System.Drawing.Size(169, 15);
            this.rbYear.TabIndex = 12;
            this.rbYear.Text = "Year of";
            this.rbYear.UseVisualStyleBackColor = false;
            this.rbYear.CheckedChanged += new System.EventHandler(this.rbYear_CheckedChanged);
            // 
            // rbMonth
            // 
            this.rbMonth.Location = new System.Drawing.Point(8, 120);
            this.rbMonth.Name = "rbMonth";
            this.rbMonth.Size = new System.Drawing.Size(169, 18);
            this.rbMonth.TabIndex = 13;
            this.rbMonth.Text = "Month of";
            this.rbMonth.UseVisualStyleBackColor = false;
            this.rbMonth.CheckedChanged += new System.EventHandler(this.rbMonth_CheckedChanged);
            // 
            // rbDay
            // 
            this.rbDay.Checked = true;
            this.rbDay.Location = new System.Drawing.Point(8, 144);
            this.rbDay.Name = "rbDay";
            this.rbDay.Size = new System.Drawing.Size(169, 25);
            this.rbDay.TabIndex = 14;
            this.rbDay.TabStop = true;
            this.rbDay.Text = "Day of";
            this.rbDay.UseVisualStyleBackColor = false;
            this.rbDay.CheckedChanged += new System.EventHandler(this.rbDay_CheckedChanged);
            // 
            // cal
            // 
            this.cal.BackColor = System.Drawing.Color.White;
            this.cal.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.cal.ForeColor = System.Drawing.Color.SteelBlue;
            this.cal.Location = new System.Drawing.Point(93, 91);
            this.cal.Name = "cal";
            this.cal.ShowWeekNumbers = true;
            this.cal.TabIndex = 19;
            this.cal.TitleBackColor = System.Drawing.Color.SlateGray;
            this.cal.TitleForeColor = System.Drawing.Color.White;
            this.cal.TrailingForeColor = System.Drawing.Color.LightSteelBlue;
            this.cal.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(268, 66);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(91, 14);
            this.label1.TabIndex = 31;
            this.label1.Text = "Total Downloads:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(268, 83);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(75, 14);
            this.label2.TabIndex = 32;
            this.label2.Text = "Total Uploads:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(268, 102);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 14);
            this.label3.TabIndex = 33;
            this.label3.Text = "Total Traffic:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(268, 120);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(110, 14);
            this.label4.TabIndex = 34;
            this.label4.Text = "Average Downloads:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(268, 139);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(94, 14);
            this.label5.TabIndex = 35;
            this.label5.Text = "Average Uploads:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(268, 156);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(87, 14);
            this.label6.TabIndex = 36;
            this.label6.Text = "Average Traffic:";
            // 
            // lTAvg
            // 
            this.lTAvg.Location = new System.Drawing.Point(373, 156);
            this.lTAvg.Name = "lTAvg";
            this.lTAvg.Size = new System.Drawing.Size(113, 13);
            this.lTAvg.TabIndex = 42;
            this.lTAvg.Text = "Average Traffic:";
            this.lTAvg.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lUpAvg
            // 
            this.lUpAvg.Location = new System.Drawing.Point(373, 139);
            this.lUpAvg.Name = "lUpAvg";
            this.lUpAvg.Size = new System.Drawing.Size(113, 13);
            this.lUpAvg.TabIndex = 41;
            this.lUpAvg.Text = "Average Uploads:";
            this.lUpAvg.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lDlAvg
            // 
            this.lDlAvg.Location = new System.Drawing.Point(373, 120);
            this.lDlAvg.Name = "lDlAvg";
            this.lDlAvg.Size = new System.Drawing.Size(113, 13);
            this.lDlAvg.TabIndex = 40;
            this.lDlAvg.Text = "Average Downloads:";
            this.lDlAvg.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lTSum
            // 
            this.lTSum.Location = new System.Drawing.Point(373, 102);
            this.lTSum.Name = "lTSum";
            this.lTSum.Size = new System.Drawing.Size(113, 13);
            this.lTSum.TabIndex = 39;
            this.lTSum.Text = "Total Traffic:";
            this.lTSum.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lUpSum
            // 
            this.lUpSum.Location = new System.Drawing.Point(373, 83);
            this.lUpSum.Name = "lUpSum";
            this.lUpSum.Size = new System.Drawing.Size(113, 13);
            this.lUpSum.TabIndex = 38;
            this.lUpSum.Text = "Total Uploads:";
            this.lUpSum.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lDlSum
            // 
            this.lDlSum.Location = new System.Drawing.Point(373, 66);
            this.lDlSum.Name = "lDlSum";
            this.lDlSum.Size = new System.Drawing.Size(113, 13);
            this.lDlSum.TabIndex = 37;
            this.lDlSum.Text = "Total Downloads:";
            this.lDlSum.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.Controls.Add(this.l25);
            this.panel1.Controls.Add(this.l75);
            this.panel1.Controls.Add(this.l50);
            this.panel1.Controls.Add(this.lMin);
            this.panel1.Controls.Add(this.lMax);
            this.panel1.ForeColor = System.Drawing.Color.White;
            this.panel1.Location = new System.Drawing.Point(6, 175);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(57, 275);
            this.panel1.TabIndex = 43;
            // 
            // l25
            // 
            this.l25.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.l25.Location = new System.Drawing.Point(0, 179);
            this.l25.Name = "l25";
            this.l25.Size = new System.Drawing.Size(57, 16);
            this.l25.TabIndex = 4;
            this.l25.Text = "250 MB";
            this.l25.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // l75
            // 
            this.l75.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.l75.Location = new System.Drawing.Point(0, 59);
            this.l75.Name = "l75";
            this.l75.Size = new System.Drawing.Size(57, 16);
            this.l75.TabIndex = 3;
            this.l75.Text = "750 MB";
            this.l75.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // l50
            // 
            this.l50.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.l50.Location = new System.Drawing.Point(0, 119);
            this.l50.Name = "l50";
            this.l50.Size = new System.Drawing.Size(57, 16);
            this.l50.TabIndex = 2;
            this.l50.Text = "500 MB";
            this.l50.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lMin
            // 
            this.lMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lMin.Location = new System.Drawing.Point(0, 236);
            this.lMin.Name = "lMin";
            this.lMin.Size = new System.Drawing.Size(57, 16);
            this.lMin.TabIndex = 1;
            this.lMin.Text = "0 MB";
            this.lMin.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lMax
            // 
            this.lMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lMax.Location = new System.Drawing.Point(0, 1);
            this.lMax.Name = "lMax";
            this.lMax.Size = new System.Drawing.Size(57, 16);
            this.lMax.TabIndex = 0;
            this.lMax.Text = "999 MB";
            this.lMax.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lInfo
            // 
            this.lInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lInfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lInfo.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lInfo.Location = new System.Drawing.Point(7, 35);
            this.lInfo.Name = "lInfo";
            this.lInfo.Size = new System.Drawing.Size(478, 14);
            this.lInfo.TabIndex = 44;
            this.lInfo.Text = "14 day trail expired.\r\n \r\n";
            this.lInfo.Visible = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.but_cancelCal);
            this.panel2.Controls.Add(this.but_hideCal);
            this.panel2.Location = new System.Drawing.Point(93, 255);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(250, 27);
            this.panel2.TabIndex = 46;
            this.panel2.Visible = false;
            // 
            // but_cancelCal
            // 
            this.but_cancelCal.AllowDrop = true;
            this.but_cancelCal.AnimateText = false;
            this.but_cancelCal.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.but_cancelCal.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(72)))), ((int)(((byte)(123)))), ((int)(((byte)(197)))));
            this.but_cancelCal.ColorSelected = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(218)))), ((int)(((byte)(118)))));
            this.but_cancelCal.Default = false;
            this.but_cancelCal.Dragable = false;
            this.but_cancelCal.DragData = null;
            this.but_cancelCal.DrawBorder = true;
            this.but_cancelCal.Dropable = false;
            this.but_cancelCal.Editable = false;
            this.but_cancelCal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.but_cancelCal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.but_cancelCal.GroupId = "";
            this.but_cancelCal.Image = global::WelroNex.TraceCore.Properties.Resources.cancel;
            this.but_cancelCal.InvokeParent = false;
            this.but_cancelCal.Label = "Cancel";
            this.but_cancelCal.Location = new System.Drawing.Point(5, 2);
            this.but_cancelCal.Name = "but_cancelCal";
            this.but_cancelCal.OverrideBaseColor = false;
            this.but_cancelCal.OverrideSelectedColor = false;
            this.but_cancelCal.RoundCorners = true;
            this.but_cancelCal.Selected = false;
            this.but_cancelCal.Size = new System.Drawing.Size(78, 24);
            this.but_cancelCal.TabIndex = 22;
            this.but_cancelCal.Visible = false;
            this.but_cancelCal.Click += new System.EventHandler(this.but_cancelCal_Click);
            // 
            // but_hideCal
            // 
            this.but_hideCal.AllowDrop = true;
            this.but_hideCal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.but_hideCal.AnimateText = false;
            this.but_hideCal.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(72)))), ((int)(((byte)(123)))), ((int)(((byte)(197)))));
            this.but_hideCal.ColorSelected = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(218)))), ((int)(((byte)(118)))));
            this.but_hideCal.Default = false;
            this.but_hideCal.Dragable = false;
            this.but_hideCal.DragData = null;
            this.but_hideCal.DrawBorder = true;
            this.but_hideCal.Dropable = false;
            this.but_hideCal.Editable = false;
            this.but_hideCal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.but_hideCal.ForeColor = System.Drawing.Color.Green;
            this.but_hideCal.GroupId = "";
            this.but_hideCal.Image = global::WelroNex.TraceCore.Properties.Resources.check21;
            this.but_hideCal.InvokeParent = false;
            this.but_hideCal.Label = "Select";
            this.but_hideCal.Location = new System.Drawing.Point(170, 2);
            this.but_hideCal.Name = "but_hideCal";
            this.but_hideCal.OverrideBaseColor = false;
            this.but_hideCal.OverrideSelectedColor = false;
            this.but_hideCal.RoundCorners = true;
            this.but_hideCal.Selected = false;
            this.but_hideCal.Size = new System.Drawing.Size(76, 24);
            this.but_hideCal.TabIndex = 21;
            this.but_hideCal.Visible = false;
            this.but_hideCal.Click += new System.EventHandler(this.but_hideCal_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::WelroNex.TraceCore.Properties.Resources.stat_legend;
            this.pictureBox1.Location = new System.Drawing.Point(250, 66);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(11, 103);
            this.pictureBox1.TabIndex = 30;
            this.pictureBox1.TabStop = false;
            // 
            // butDatePick
            // 
            this.butDatePick.AllowDrop = true;
            this.butDatePick.AnimateText = false;
            this.butDatePick.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(72)))), ((int)(((byte)(123)))), ((int)(((byte)(197)))));
            this.butDatePick.ColorSelected = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(218)))), ((int)(((byte)(118)))));
            this.butDatePick.Default = false;
            this.butDatePick.Dragable = false;
            this.butDatePick.DragData = null;
            this.butDatePick.DrawBorder = true;
            this.butDatePick.Dropable = false;
            this.butDatePick.Editable = false;
            this.butDatePick.GroupId = "";
            this.butDatePick.Image = global::WelroNex.TraceCore.Properties.Resources.time;
            this.butDatePick.InvokeParent = false;
            this.butDatePick.Label = "Select Date";
            this.butDatePick.Location = new System.Drawing.Point(93, 66);
            this.butDatePick.Name = "butDatePick";
            this.butDatePick.OverrideBaseColor = false;
            this.butDatePick.OverrideSelectedColor = false;
            this.butDatePick.RoundCorners = true;
            this.butDatePick.Selected = false;
            this.butDatePick.Size = new System.Drawing.Size(102, 24);
            this.butDatePick.TabIndex = 28;
            this.butDatePick.Click += new System.EventHandler(this.butDatePick_Click);
            // 
            // butRefresh
            // 
            this.butRefresh.AllowDrop = true;
            this.butRefresh.AnimateText = false;
            this.butRefresh.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(72)))), ((int)(((byte)(123)))), ((int)(((byte)(197)))));
            this.butRefresh.ColorSelected = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(218)))), ((int)(((byte)(118)))));
            this.butRefresh.Default = false;
            this.butRefresh.Dragable = false;
            this.butRefresh.DragData = null;
            this.butRefresh.DrawBorder = true;
            this.butRefresh.Dropable = false;
            this.butRefresh.Editable = false;
            this.butRefresh.GroupId = "";
            this.butRefresh.Image = global::WelroNex.TraceCore.Properties.Resources.refresh1;
            this.butRefresh.InvokeParent = false;
            this.butRefresh.Label = "Refresh";
            this.butRefresh.Location = new System.Drawing.Point(7, 66);
            this.butRefresh.Name = "butRefresh";
            this.butRefresh.OverrideBaseColor = false;
            this.butRefresh.OverrideSelectedColor = false;
            this.butRefresh.RoundCorners = true;
            this.butRefresh.Selected = false;
            this.butRefresh.Size = new System.Drawing.Size(80, 24);
            this.butRefresh.TabIndex = 27;
            this.butRefresh.Click += new System.EventHandler(this.but_refresh_Click);
            // 
            // button1
            // 
            this.button1.AllowDrop = true;
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.AnimateText = false;
            this.button1.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(72)))), ((int)(((byte)(123)))), ((int)(((byte)(197)))));
            this.button1.ColorSelected = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(218)))), ((int)(((byte)(118)))));
            this.button1.Default = false;
            this.button1.Dragable = false;
            this.button1.DragData = null;
            this.button1.DrawBorder = true;
            this.button1.Dropable = false;
            this.button1.Editable = false;
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.button1.ForeColor = System.Drawing.Color.SteelBlue;
            this.button1.GroupId = "";
            this.button1.Image = global::WelroNex.TraceCore.Properties.Resources.cancel;
            this.button1.InvokeParent = false;
            this.button1.Label = "";
            this.button1.Location = new System.Drawing.Point(471, 0);
            this.button1.Name = "button1";
            this.button1.OverrideBaseColor = false;
            this.button1.OverrideSelectedColor = false;
            this.button1.RoundCorners = false;
            this.button1.Selected = false;
            this.button1.Size = new System.Drawing.Size(20, 20);
            this.button1.TabIndex = 26;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // lInfo1
            // 
            this.lInfo1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lInfo1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lInfo1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lInfo1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lInfo1.Location = new System.Drawing.Point(7, 50);
            this.lInfo1.Name = "lInfo1";
            this.lInfo1.Size = new System.Drawing.Size(478, 14);
            this.lInfo1.TabIndex = 48;
            this.lInfo1.Text = "You have to buy this product to enable year and month statistics.";
            this.lInfo1.Visible = false;
            // 
            // ioAniChart1
            // 
            this.ioAniChart1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ioAniChart1.Location = new System.Drawing.Point(64, 175);
            this.ioAniChart1.Name = "ioAniChart1";
            this.ioAniChart1.Size = new System.Drawing.Size(422, 275);
            this.ioAniChart1.StatDlData = ((System.Collections.ArrayList)(resources.GetObject("ioAniChart1.StatDlData")));
            this.ioAniChart1.statTsData = ((System.Collections.ArrayList)(resources.GetObject("ioAniChart1.statTsData")));
            this.ioAniChart1.StatUpData = ((System.Collections.ArrayList)(resources.GetObject("ioAniChart1.StatUpData")));
            this.ioAniChart1.TabIndex = 45;
            this.ioAniChart1.Load += new System.EventHandler(this.ioAniChart1_Load);
            // 
            // Statistic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(246)))));
            this.ClientSize = new System.Drawing.Size(491, 455);
            this.ControlBox = false;
            this.Controls.Add(this.lInfo1);
            this.Controls.Add(this.lInfo);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.cal);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lTAvg);
            this.Controls.Add(this.lUpAvg);
            this.Controls.Add(this.lDlAvg);
            this.Controls.Add(this.lTSum);
            this.Controls.Add(this.lUpSum);
            this.Controls.Add(this.lDlSum);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.butDatePick);
            this.Controls.Add(this.butRefresh);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.rbYear);
            this.Controls.Add(this.rbMonth);
            this.Controls.Add(this.rbDay);
            this.Controls.Add(this.ioAniChart1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Label = "Statistic";
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Statistic";
            this.Opacity = 0.9999;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Statistic";
            this.Deactivate += new System.EventHandler(this.options_Deactivate);
            this.Enter += new System.EventHandler(this.options_Activated);
            this.Activated += new System.EventHandler(this.options_Activated);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.options_MouseUp);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.options_MouseMove);
            this.Leave += new System.EventHandler(this.options_Deactivate);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.options_MouseDown);
            this.Load += new System.EventHandler(this.options_Load);
            this.Controls.SetChildIndex(this.ioAniChart1, 0);
            this.Controls.SetChildIndex(this.rbDay, 0);
            this.Controls.SetChildIndex(this.rbMonth, 0);
            this.Controls.SetChildIndex(this.rbYear, 0);
            this.Controls.SetChildIndex(this.button1, 0);
            this.Controls.SetChildIndex(this.butRefresh, 0);
            this.Controls.SetChildIndex(this.butDatePick, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.label5, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.lDlSum, 0);
            this.Controls.SetChildIndex(this.lUpSum, 0);
            this.Controls.SetChildIndex(this.lTSum, 0);
            this.Controls.SetChildIndex(this.lDlAvg, 0);
            this.Controls.SetChildIndex(this.lUpAvg, 0);
            this.Controls.SetChildIndex(this.lTAvg, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.cal, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.lInfo, 0);
            this.Controls.SetChildIndex(this.lInfo1, 0);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


        /// <summary>
        /// Copies log files from an earlier install into this install's logs folder. The earlier
        /// location is read from a lunch_path registry value.
        /// </summary>
        private void updateDataFromOld()
        {
            String[] logs;
            logs = Directory.GetFiles(Application.StartupPath + "\\logs\\");

            // A logs folder with fewer than two files counts as a fresh install, and only then is
            // an older install searched. Directory.GetFiles throws if the logs folder does not
            // exist.
            if (logs.Length < 2)
            {
                Console.WriteLine("check for old data");
                String result = "";
                try
                {
                    // A missing key makes OpenSubKey return null, and the exception is caught, so
                    // on06 is tried first and on05 only if on06 cannot be read. The first
                    // lunch_path found is used.
                    Microsoft.Win32.RegistryKey baseKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software").OpenSubKey("io").OpenSubKey("on06", true);

                    result = baseKey.GetValue("lunch_path").ToString();
                }
                catch
                {
                    try
                    {
                        Microsoft.Win32.RegistryKey baseKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software").OpenSubKey("io").OpenSubKey("on05", true);

                        result = baseKey.GetValue("lunch_path").ToString();
                    }
                    catch
                    {
                        Console.WriteLine("no old version aviable");
                    }
                    // Runs whether or not the on05 read worked, so the message appears even when a
                    // path was found.
                    Console.WriteLine("no old version aviable");
                }

                // Goes on only if one of the two registry reads produced a path.
                if (result != "")
                {
                    try
                    {
                        String[] logs1;
                        logs1 = Directory.GetFiles(result + "\\logs\\");

                        for (int i = 0; i < logs1.Length; i++)
                        {

                            // The copies share one try. File.Copy does not overwrite, so a name
                            // that already exists throws, ends the import at that file and skips
                            // the success message.
                            if (Path.GetFileName(logs1[i]) != "seperator.txt")
                            {
                                File.Copy(logs1[i], Application.StartupPath + "\\logs\\" + Path.GetFileName(logs1[i]));
                            }

                        }

                        MessageBox.Show("Statistic-Data from an older orangeNettrace version was successfully imported into the new version.", "Data Imported");
                    }
                    catch
                    {
                        Console.WriteLine("dataimport failed");
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing while the same adapter stays selected, so repeated calls keep the samples
        /// already loaded.
        /// </summary>
        public static void openAdapter()
        {
            if (IoTraceForm.adapter.Name != adapterOld)
            {
                IoTraceForm.resetAll();

                adapterOld = IoTraceForm.adapter.Name;

                // With the previous totals at zero, the next update() logs the whole current
                // running total as one entry.
                curDlOld = 0;
                curDl = 0;

                curUpOld = 0;
                curUp = 0;

                dl   = 0;
                up   = 0;

                file = Application.StartupPath + "\\logs\\" + IoTraceForm.adapter.Name + ".nmLog";
                // loadStat opens the file without checking that it exists. A missing log therefore
                // throws out of openAdapter to its caller.
                loadStat(file);
            }
        }

        /// <summary>
        /// Writes one line and flushes it at once. The caller still owns the writer and closes it.
        /// </summary>
        public static void Log(string logMessage, long ts, TextWriter w)
        {
            w.WriteLine("{0}{1}", ts.ToString(), logMessage);
            w.Flush();
        }

        /// <summary>
        /// Prints every line of the reader to the console and closes the reader when the end is
        /// reached.
        /// </summary>
        public static void DumpLog(StreamReader r)
        {
            String line;
            while ((line = r.ReadLine()) != null)
            {
                Console.WriteLine(line);
            }
            r.Close();
        }

        /// <summary>
        /// Replaces the in-memory samples with the contents of one log file. Samples added by
        /// update() after this call are appended to these lists.
        /// </summary>
        public static void loadStat(String f)
        {
            // The lists are cleared first so samples from the previous adapter's log are not mixed
            // in.
            dlData.Clear();
            upData.Clear();
            tsData.Clear();


            String line;
	        // The file must exist, because File.OpenText throws otherwise.
	        StreamReader r = File.OpenText(f);
	        while ((line = r.ReadLine()) != null)
	        {
                try
                {

                    string[] split, split2;
                    int temp;
                    // A line has the form "<ticks>d<down>u<up>", as written by update(). Ticks are
                    // all digits, so the first 'd' ends them. A line that does not parse is
                    // skipped, and negative amounts are stored as 0.
                    split = line.Split('d');
                    // A line with no 'd' has no second element, so this throws and the catch below
                    // skips the line.
                    split2 = split.GetValue(1).ToString().Split('u');
                    // Convert.ToInt64 throws on an empty or non-numeric prefix, which also skips
                    // the line.
                    long tsTemp = Convert.ToInt64(split.GetValue(0));

                    temp = Convert.ToInt32(split2.GetValue(0));
                    if (temp < 0)
                        temp = 0;
                    int dlTemp = temp;

                    temp = Convert.ToInt32(split2.GetValue(1));
                    if (temp < 0)
                        temp = 0;

                    // Added only once the whole line has parsed, so the three lists stay aligned.
                    tsData.Add(tsTemp);
                    dlData.Add(dlTemp);
                    upData.Add(temp);

                }
                catch { }
            }
            // The reader is closed only after the loop, so reading stops at the first null line.
            r.Close();


            Console.WriteLine("TS_COUNT: " + tsData.Count);
	
        }

        /// <summary>
        /// Logs one sample and, if the window is shown, redraws. Every caller, whether timer,
        /// activation or Refresh, goes through here.
        /// </summary>
        public void update()
        {
            // The values read from IoTraceForm are running totals. The logged amount is the change
            // since the last call, e.g. totals of 1500 then 1720 log 220. A negative change
            // becomes 0.
            curDl = Convert.ToInt32(IoTraceForm.valDnSum) - curDlOld;
            curDlOld = Convert.ToInt32(IoTraceForm.valDnSum);

            curUp = Convert.ToInt32(IoTraceForm.valUpSum) - curUpOld;
            curUpOld = Convert.ToInt32(IoTraceForm.valUpSum);

            if (curDl < 0)           curDl    = 0;
            if (curUp < 0)           curUp    = 0;
            // Keeps the stored previous totals from going below zero, so the next change is
            // measured from zero or more.
            if (curDlOld < 0)        curDlOld = 0;
            if (curUpOld < 0)        curUpOld = 0;

            StreamWriter w;
            try
            {
                // If the adapter log cannot be opened, for instance while file is still empty,
                // writing moves to error.nmLog. file keeps that value until openAdapter sees a
                // different adapter name.
                w = File.AppendText(file);
            }
            catch
            {
                file = Application.StartupPath + "\\logs\\error.nmLog";
                w = File.AppendText(file);
            }

            // The time is taken after the file is opened, so the logged time is when the line was
            // written.
            ts = DateTime.Now.Ticks;

            // Log puts the ticks directly in front of this text with no separator, giving e.g.
            // "638000000000000000d220u40". loadStat depends on this layout.
            Log("d" + curDl + "u" + curUp, ts, w);

            // Added in the same order as loadStat adds them, so index i still refers to the same
            // sample in all three lists.
            dlData.Add(curDl);
            upData.Add(curUp);
            tsData.Add(ts);

            // The writer is closed after each sample, so the file is not held open between timer
            // ticks.
            w.Close();

            // Samples are logged and kept in memory even while the window is hidden. Only the
            // redraw is skipped.
            if (Visible)
                drawStat();
        }


        /// <summary>
        /// getStatData must run before drawText, because drawText reads the stat lists that
        /// getStatData rebuilds.
        /// </summary>
        private void drawStat()
        {
            getStatData();
            // The chart gets the view kind as well as the lists, so it can tell hour, day and
            // month buckets apart.
            ioAniChart1.sID = sID;

            ioAniChart1.StatDlData = statDlData;
            ioAniChart1.StatUpData = statUpData;
            ioAniChart1.statTsData = statTsData;

            drawText();
        }
        /// <summary>
        /// Rebuilds the three stat lists for the current sID around cd. For any other sID the lists
        /// are left as they were.
        /// </summary>
        public void getStatData()
        {
            if (sID == csDAY)
            {
                statDlData.Clear();
                statUpData.Clear();
                statTsData.Clear();

                DateTime d1 = new DateTime(DateTime.Now.Ticks);

                for (int hour = 0; hour < 24; hour++)
                {
                    // Hour 0 begins at midnight of cd's date, so the 24 buckets together cover
                    // that calendar day.
                    DateTime hourStart = new DateTime(cd.Year, cd.Month, cd.Day, hour, 00, 00, 00);
                    DateTime hourStop = hourStart.AddHours(1);

                    int tmpDl = 0;
                    int tmpUp = 0;
                    // Every bucket scans all loaded samples. A day costs 24 × n checks, a month up
                    // to 31 × n and a year 12 × n.
                    for (int i = 0; i < tsData.Count; i++)
                    {
                        try
                        {
                            // The cast unboxes a long. loadStat and update() add only longs to
                            // tsData, so this cast succeeds for their entries.
                            DateTime ts = new DateTime((long)tsData[i]);

                            // A sample counts from the start of its bucket up to, but not including,
                            // the start of the next one, as for days and months.
                            if (ts.Ticks >= hourStart.Ticks && ts.Ticks < hourStop.Ticks)
                            {
                                // dlData and upData hold boxed ints, so the (int) casts match what
                                // loadStat and update() add.
                                tmpDl += (int)dlData[i];
                                tmpUp += (int)upData[i];
                            }
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Exception GET STAT DATA: {0}", ex);
                        }
                    }
                    statDlData.Add(tmpDl);
                    statUpData.Add(tmpUp);
                    // legTime turns the hour into a 12-hour label, so hour 0 becomes 12 and hour
                    // 13 becomes 1.
                    statTsData.Add(legTime[hour]);


                }
                DateTime d3 = new DateTime(DateTime.Now.Ticks);

                Console.WriteLine("time needed: " + (d1 - d3));
            }
            else if (sID == csMONTH)
            {
                statDlData.Clear();
                statUpData.Clear();
                statTsData.Clear();

                // There is one bucket per day of the chosen month, so the chart gets 28 to 31
                // entries.
                for (int day = 1; day <= DateTime.DaysInMonth(cd.Year, cd.Month); day++)
                {
                    // Built at midnight, so each bucket covers one whole calendar day of cd's
                    // month.
                    DateTime dayStart = new DateTime(cd.Year, cd.Month, day);
                    DateTime dayStop = dayStart.AddDays(1);

                    int tmpDl = 0;
                    int tmpUp = 0;
                    for (int i = 0; i < tsData.Count; i++)
                    {
                        try
                        {
                            DateTime ts = new DateTime((long)tsData[i]);

                            if (ts.Ticks >= dayStart.Ticks && ts.Ticks < dayStop.Ticks)
                            {
                                tmpDl += (int)dlData[i];
                                tmpUp += (int)upData[i];
                            }
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Exception GET STAT DATA: {0}", ex);
                        }
                    }
                    statDlData.Add(tmpDl);
                    statUpData.Add(tmpUp);
                    // The bucket label is the day number, 1 up to the month's length.
                    statTsData.Add(day);


                }
            }

            else if (sID == csYEAR)
            {
                statDlData.Clear();
                statUpData.Clear();
                statTsData.Clear();

                for (int month = 0; month < 12; month++)
                {
                    Console.WriteLine(month);

                    // DateTime months are numbered from 1, so the index 0 to 11 is shifted by one.
                    DateTime monthStart = new DateTime(cd.Year, month+1, 1);
                    // For December, AddMonths rolls over to 1 January of the next year, so the
                    // last bucket still ends on the following month's first day.
                    DateTime monthStop = monthStart.AddMonths(1);

                    int tmpDl = 0;
                    int tmpUp = 0;
                    for (int i = 0; i < tsData.Count; i++)
                    {
                        try
                        {
                            DateTime ts = new DateTime((long)tsData[i]);

                            if (ts.Ticks >= monthStart.Ticks && ts.Ticks < monthStop.Ticks)
                            {
                                tmpDl += (int)dlData[i];
                                tmpUp += (int)upData[i];
                            }
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Exception GET STAT DATA: {0}", ex);
                        }
                    }
                    statDlData.Add(tmpDl);
                    statUpData.Add(tmpUp);
                    Console.WriteLine(month);
                    // statTsData holds strings in the year view and ints in the other views.
                    // drawText uses only its Count.
                    statTsData.Add(sMonthsFull[month]);


                }
            }
        }
        /// <summary>
        /// Sets the four scale labels and the six summary labels from the current buckets, and
        /// renames the radio buttons after cd. With no buckets, nothing changes.
        /// </summary>
        private void drawText()
        {
            // This guard keeps the averages below from dividing by zero.
            if (statTsData.Count > 0)
            {
                int tmpDl = 0;
                int tmpUp = 0;
                int tmpT = 0;

                // Max starts at 1, so data that is all zero still gives a positive scale, and
                // every label rounds to 0 MB.
                int max = 1;
                // One max covers both series, so downloads and uploads share a single scale.
                for (int i = 0; i < statTsData.Count; i++)
                {
                    if ((int)statDlData[i] > max)
                        max = (int)statDlData[i];

                    if ((int)statUpData[i] > max)
                        max = (int)statUpData[i];

                }

                for (int i = 0; i < statTsData.Count; i++)
                {
                    tmpDl += (int)statDlData[i];
                    tmpUp += (int)statUpData[i];
                }

                tmpT = tmpDl + tmpUp;

                // These are averages per bucket: per hour in day view, per day in month view, per
                // month in year view. Integer division truncates, e.g. 1000 over 24 hours gives
                // 41.
                int avgDl = tmpDl / statTsData.Count;
                int avgUp = tmpUp / statTsData.Count;
                // The total average is taken from the summed totals, not from the two averages.
                // With 5 down and 5 up over 3 buckets it gives 10/3 = 3, while 1 + 1 would give 2.
                int avgT = (tmpDl + tmpUp) / statTsData.Count;

                // Amounts are divided by 1000 for display in MB. For example, a max of 250000
                // shows 250 MB, and its 75 % mark of 187.5 rounds to 188.
                lMax.Text = (String.Format("{0:0} MB", Math.Round((float)max / 1000, 0)));
                lMin.Text = (String.Format("{0:0} MB", 0));

                l75.Text = (String.Format("{0:0} MB", Math.Round((float)max / 1000 * 0.75f, 0)));
                l50.Text = (String.Format("{0:0} MB", Math.Round((float)max / 1000 * 0.5f, 0)));
                l25.Text = (String.Format("{0:0} MB", Math.Round((float)max / 1000 * 0.25f, 0)));

                // The "n" format shows two decimals and group separators in the current culture,
                // e.g. 1234567 becomes 1,234.57 MB.
                lDlSum.Text = (String.Format("{0:n} MB", (float)tmpDl / 1000));
                lUpSum.Text = (String.Format("{0:n} MB", (float)tmpUp / 1000));
                lTSum.Text = (String.Format("{0:n} MB", (float)tmpT / 1000));

                lDlAvg.Text = (String.Format("{0:n} MB", (float)avgDl / 1000));
                lUpAvg.Text = (String.Format("{0:n} MB", (float)avgUp / 1000));
                lTAvg.Text = (String.Format("{0:n} MB", (float)avgT / 1000));

                rbYear.Text = "Year Statistic of: " + cd.Year;
                // cd.Month runs from 1 to 12, and sMonths is indexed from 0.
                rbMonth.Text = "Month Statistic of: " + sMonths[cd.Month - 1] + ".";

                // DayOfWeek counts from Sunday as 0, which matches the order of sDays.
                rbDay.Text = "Day Statistic of: " + sDays[Convert.ToInt32(cd.DayOfWeek)] + ". " + cd.Day;
            }

        }
        /// <summary>
        /// Four black copies drawn one pixel off diagonally give the text an outline, and the
        /// coloured text is drawn on top.
        /// </summary>
        private void drawTextOut(Graphics e, string val, Font font, Brush brush, Point point)
        {
            e.DrawString(val, font, brushB, new Point(point.X - 1, point.Y - 1));
            e.DrawString(val, font, brushB, new Point(point.X + 1, point.Y + 1));
            e.DrawString(val, font, brushB, new Point(point.X - 1, point.Y + 1));
            e.DrawString(val, font, brushB, new Point(point.X + 1, point.Y - 1));
            e.DrawString(val, font, brush, point);
        }
        /// <summary>
        /// Same signature as drawTextOut, but draws the text once with no outline.
        /// </summary>
        private void drawTextOut1(Graphics e, string val, Font font, Brush brush, Point point)
        {
            e.DrawString(val, font, brush, point);
        }


        /// <summary>
        /// Written by options_MouseDown and read by options_MouseMove while the left button is held
        /// down.
        /// </summary>
        Point mouse_offset;
        private void options_Load(object sender, EventArgs e)
        {

        }
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            Hide();
        }

		private void but_ok_Click(object sender, EventArgs e)
		{
			Hide();
		}
        /// <summary>
        /// Stores the negative press position. For example, a press at (5,5) on the form gives
        /// (-5,-5). If the cursor is later at screen (300,200), the form moves to (295,195).
        /// </summary>
        private void options_MouseDown(object sender, MouseEventArgs e)
        {
            Control c = (Control)sender;
            // Controls are told apart by Name, so a press on any control not named like the form
            // goes down the child-control path.
            if (c.Name.ToString() != this.Name.ToString())
            {
                // When the press starts on a child control, that control's position is added so
                // the form keeps its position relative to the cursor while dragged.
                mouse_offset = new Point(-e.X - c.Location.X, -e.Y - c.Location.Y);
            }
            else
                mouse_offset = new Point(-e.X, -e.Y);
        }
        private void options_MouseUp(object sender, MouseEventArgs e)
        {
        }
        private void options_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Point pos = MousePosition;
                // MousePosition is in screen coordinates, so adding the stored offset gives the
                // form's new top-left corner.
                pos.Offset(mouse_offset.X, mouse_offset.Y);
                this.Location = pos;
            }
        }
        private void options_Activated(object sender, EventArgs e)
        {
            // Activation and Refresh also call update(). Each call logs only the change since the
            // previous call, so the extra entries do not count any traffic twice.
            update();
            o = 1;
        }
        /// <summary>
        /// Sets o to 0.6 on Deactivate and Leave. options_Activated sets it back to 1.
        /// </summary>
        private void options_Deactivate(object sender, EventArgs e)
        {
            o = 0.6f;
        }
        public double o;
        /// <summary>
        /// Runs every 60 s while the timer is enabled, whether or not the window is visible.
        /// </summary>
        private void timerStat_Tick(object sender, EventArgs e)
        {
            update();
        }
        /// <summary>
        /// Sets sID without reading rbYear.Checked. CheckedChanged is also raised when a radio
        /// button becomes unchecked.
        /// </summary>
        private void rbYear_CheckedChanged(object sender, EventArgs e)
        {
            sID = csYEAR;
            drawStat();
        }

        private void rbMonth_CheckedChanged(object sender, EventArgs e)
        {
            sID = csMONTH;
            drawStat();
        }

        private void rbDay_CheckedChanged(object sender, EventArgs e)
        {
            sID = csDAY;
            drawStat();
        }

        /// <summary>
        /// Shows the calendar and puts panel2 directly below it at the same width, so the Select
        /// and Cancel buttons sit under the calendar.
        /// </summary>
        private void butDatePick_Click(object sender, EventArgs e)
        {
            cal.Visible = true;
            panel2.Location = new Point(cal.Location.X, cal.Location.Y + cal.Height);
            panel2.Width = cal.Width;
            but_hideCal.Visible = true;
            but_cancelCal.Visible = true;
            panel2.Visible = true;
        }

        private void but_hideCal_Click(object sender, EventArgs e)
        {
            cal.Visible = false;
            but_hideCal.Visible = false;
            but_cancelCal.Visible = false;
            panel2.Visible = false;
            // cd is static and is used by all three views, so picking a date changes the day,
            // month and year shown.
            cd = new DateTime(cal.SelectionStart.Ticks);

            // Writes the chosen month to the console. This does not affect the view.
            Console.WriteLine(cal.SelectionStart.Month);
            drawStat();
        }
        /// <summary>
        /// Hides the calendar without touching cd, so the view stays on the previous date.
        /// </summary>
        private void but_cancelCal_Click(object sender, EventArgs e)
        {
            cal.Visible = false;
            but_hideCal.Visible = false;
            but_cancelCal.Visible = false;
            panel2.Visible = false;
        }

        private void but_refresh_Click(object sender, EventArgs e)
        {
            update();
        }

        /// <summary>
        /// Hides the window instead of closing it, so the timer keeps logging samples while the
        /// window is hidden.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // When form animation is on, a snapshot of the window is handed to IoCloseAni together
            // with the window position before the window hides.
            if (Gfx.Preferences.GaldeRioPreferences.formAniOn)
            {
                Bitmap sc = new Bitmap(Width, Height, PixelFormat.Format32bppArgb);
                DrawToBitmap(sc, new Rectangle(0, 0, Width, Height));
                new IoCloseAni(sc, Location);
                sc.Dispose();
            }
            Hide();
        }

        private void ioAniChart1_Load(object sender, EventArgs e)
        {

        }
    }
}
