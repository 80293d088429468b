/*
 * Draws a borderless, per-pixel-alpha window and a tray icon that show smoothed download, upload
 * and CPU readings, a scrolling history graph, and resettable totals and averages. The constructor
 * starts a worker thread that builds the network monitor and adapter list. While bConnecting is
 * set, drawing shows a pulsing connect image instead of values. Four WinForms timers share the
 * work: timerPrc samples CPU, TimerCounter eases values toward the samples, timer2 accumulates
 * totals and repaints the tray icon, and timerAni steps animations. draw composes panel, title
 * strip and graph into imgForm, and refresh hands it to SetBitmap, which puts it on screen with
 * UpdateLayeredWindow at the current alpha.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Collections;
using System.Windows.Forms;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Diagnostics;

using WelroNex.AppCore;
using WelroNex.Gui;
using WelroNex.Gui.Menu;
using WelroNex.Gfx.Utils;
using WelroNex.Gfx;
using WelroNex.SystemCore;
using WelroNex.TraceCore.Adapter;
using WelroNex.TraceCore.Preferences;
namespace WelroNex.TraceCore
{
	public class IoTraceForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Starts true and is cleared only at the end of trdConnectMonitor on the worker thread.
		/// draw, drawPanel and the menu handlers read it on the UI thread to hold back anything
		/// that needs adapter data.
		/// </summary>
		private static bool bConnecting = true;
		/// <summary>
		/// Eased upload speed in Kbps. Each TimerCounter tick moves it one fifteenth of the way
		/// toward the adapter's current reading.
		/// </summary>
		private double upVal = 0;
		private double dnVal = 0;
		/// <summary>
		/// Eased CPU reading that TimerCounter moves toward curCpu through smoothMove1. Displays
		/// multiply it by 0.2 to get a percent.
		/// </summary>
		private double iCurCpu = 0;
		public static ioMenuIconProvider iconProvider = null;
		public static NetworkMonitor monitor = null;
		/// <summary>
		/// Every speed read in this class is skipped while this is null.
		/// </summary>
		public static NetworkAdapter adapter = null;
		/// <summary>
		/// Filled by the worker thread. It stays null if building the monitor threw.
		/// </summary>
		public static NetworkAdapter[] adapters = null;

		public static bool initNet=false;

		private IoCoreLink ioSysCore;
		private Image icoImg;
		private Bitmap bmp;
		/// <summary>
		/// Latest raw reading from ioSysCore.getCpuUsageSimple, replaced on every timerPrc tick.
		/// </summary>
		private double curCpu = 0;

		public static bool bStartUp = false;

		/// <summary>
		/// Speeds scaled into drawing units. Example: valDn 100 gives a 135 px title bar (×1.35), a
		/// 12.5 px graph column (÷8) and a 10 px tray column (×0.1).
		/// </summary>
		public double valUp = 0;
		public double valDn = 0;

		/// <summary>
		/// Running totals in Kb, grown by timer2. They are static so resetAll can clear them
		/// without a form instance.
		/// </summary>
		public static double valUpSum;
		public static double valDnSum;

		/// <summary>
		/// Totals since the last resetSum, shown as Downloaded/Uploaded after dividing by 1000 into
		/// Mb.
		/// </summary>
		private double valUpSumResetable;
		private double valDnSumResetable;

		/// <summary>
		/// Values of the running totals when resetSum last ran. Subtracting them restarts the shown
		/// totals without losing the running sum.
		/// </summary>
		private static double valUpSumOffset = 0;
		private static double valDnSumOffset = 0;

		/// <summary>
		/// High-water marks of the running totals. timer2 restores a total from these if it ever
		/// drops below its previous value.
		/// </summary>
		public static double valUpSumOld;
		public static double valDnSumOld;

		/// <summary>
		/// Average speed in Kb/s since the last resetAvg: (sum since reset) / (elapsed ms) × 1000.
		/// </summary>
		private double valUpAvg;
		private double valDnAvg;

		/// <summary>
		/// Milliseconds of timer2 intervals added up since the last average reset. It is the
		/// divisor for the averages.
		/// </summary>
		private static long avrMesureTime = 0;

		/// <summary>
		/// Total transferred since the last resetAvg, used as the numerator of the averages.
		/// </summary>
		private double valUpAvgCaclBase;
		private double valDnAvgCaclBase;

		private static double valUpAvgOffset = 0;
		private static double valDnAvgOffset = 0;

		/// <summary>
		/// Graph pipeline: imgAreaRaw keeps the 400×20 history between frames, imgAreaBuffer
		/// receives the shifted history plus the new column, and imgArea is the 135×20 crop that
		/// draw pastes into the title strip.
		/// </summary>
		private Graphics gArea;
		private Graphics gAreaRaw;
		private Bitmap imgAreaRaw;
		private Bitmap imgAreaBuffer;
		private Bitmap imgArea;

		/// <summary>
		/// Background images that drawPanel and draw read without checking for null. Both must be
		/// assigned before the constructor calls drawPanel.
		/// </summary>
		public static Image imgFormBkgSmall=null;
		public static Image imgPanelBkg=null;
		public static Image bkg=null;

		private Image imgForm;
		private Image imgPanel;

		private Graphics gForm;
		private Graphics gPanel;

		/// <summary>
		/// Chooses how drawArea shifts the old history each frame: 0 nearest-neighbour by one
		/// pixel, 1 bicubic by about four pixels, 2 bilinear squeeze.
		/// </summary>
		private int areaMode = 0;

		/// <summary>
		/// Opacity of the connect image. It bounces between 150 and 255 while connecting.
		/// </summary>
		private int connAlpha = 0;

		private bool bFirstDraw = false;

		public static bool bRedraw = false;

		/// <summary>
		/// How much of the panel is shown, from 0 to 100 percent. It is eased by smoothMoveF toward
		/// 100 when bMore is set and toward 0 otherwise.
		/// </summary>
		private float panelPosY = 0;

		/// <summary>
		/// Int copy of alpha so a ±15 step can overshoot the byte range before it is clamped.
		/// </summary>
		private int _alpha;

		private Bitmap imgUpDnTxt;
		private Bitmap imgUpDnSum;
		/// <summary>
		/// Negated cursor position inside the form at mouse-down. MouseMove adds it to the screen
		/// cursor position to keep the grab point under the cursor.
		/// </summary>
		private Point mouse_offset;
		private bool mDown = false;
		/// <summary>
		/// True while the cursor is over the time-scale strip. It blocks window dragging in
		/// MouseMove.
		/// </summary>
		private bool bTimeScale = false;
		/// <summary>
		/// True while the window is being dragged. It suppresses the time-scale hover handling in
		/// drawArea.
		/// </summary>
		private bool bDragApp = false;
		/// <summary>
		/// Set by chkTitleDsp. When it is true and the panel is collapsed, the graph is not updated
		/// and the hover strip moves to the lower position.
		/// </summary>
		private bool bTitleDspBars = false;
		/// <summary>
		/// bMinAni marks a running minimize or restore animation. bMinAniDir true means it heads to
		/// the tray and hides the window when it ends.
		/// </summary>
		private bool bMinAni = false;
		private bool bMinAniDir = false;

		#region Images


		private Image imgFormBkg = Image.FromFile(Application.StartupPath + "/ui/default/bkg.png");

		private TextureBrush brushIconDnUp =new TextureBrush(Image.FromFile(IoAppSettings.imgPath+"nIcon_filled.PNG"),WrapMode.Clamp);
		private TextureBrush brushIconCpu = new TextureBrush(Image.FromFile(IoAppSettings.imgPath + "nIcon_filledCpu.PNG"), WrapMode.Clamp);

		private Image imgConnect = Image.FromFile(Application.StartupPath + "/ui/default/connect.png");
		private Image imgResetBut = Image.FromFile(Application.StartupPath + "/ui/default/reset_over.png");
		/// <summary>
		/// Hit rectangles in form coordinates. The panel is drawn 24 px down, so the hover images
		/// drawn at Y−20 on the panel land 4 px below each rectangle's top.
		/// </summary>
		private Rectangle rResetButSum = new Rectangle(179, 24, 34, 34);
		private Rectangle rResetButAvg = new Rectangle(179, 50, 34, 34);

		private Image imgStatBut = Image.FromFile(Application.StartupPath + "/ui/default/stat_over.png");
		private Rectangle rStatButSum = new Rectangle(17, 96, 70, 26);
		private Image imgOptionsBut = Image.FromFile(Application.StartupPath + "/ui/default/options_over.png");
		private Rectangle rOptionsButAvg = new Rectangle(125, 96, 70, 26);


		private Image imgCpuOver = Image.FromFile(Application.StartupPath + "/ui/default/cpu_over.png");
		private Image imgCpuBkg = Image.FromFile(Application.StartupPath + "/ui/default/cpu_bkg.png");

		
		#endregion

		#region Brushes/Pens

		/// <summary>
		/// timeScale is the marker position (2 to 135 px). timeScale1 is derived from it, and
		/// drawArea shows the last timeScale1×2 history columns. Example: timeScale 100 gives
		/// timeScale1 148, so 296 columns are squeezed into 135 px.
		/// </summary>
		private int timeScale1 = 1;
		private int timeScale = 100;

		private System.Drawing.Font fontA = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Bold);

		private SolidBrush brush = new SolidBrush(Color.FromArgb(255, 185, 254, 0));
		private SolidBrush brush1 = new SolidBrush(Color.FromArgb(255, 255, 180, 0));
		private SolidBrush brush2 = new SolidBrush(Color.FromArgb(255, 200, 238, 255));

		private SolidBrush brushUp = new SolidBrush(Color.FromArgb(130, 162, 255, 0));
		private SolidBrush brushDn = new SolidBrush(Color.FromArgb(130, 253, 169, 50));
		private SolidBrush brushR = new SolidBrush(Color.FromArgb(200, 255, 50, 50));

		private SolidBrush brushAr = new SolidBrush(Color.FromArgb(200, 27, 150, 220));
		private SolidBrush brushAUp = new SolidBrush(Color.FromArgb(110, 162, 255, 0));
		private SolidBrush brushADn = new SolidBrush(Color.FromArgb(110, 253, 169, 50));
		
		private SolidBrush brushACp = new SolidBrush(Color.FromArgb(110, 24, 161, 255));
		private SolidBrush brushAUpCap = new SolidBrush(Color.FromArgb(255, 162, 255, 0));
		private SolidBrush brushADnCap = new SolidBrush(Color.FromArgb(255, 253, 169, 50));
		private SolidBrush brushACpCap = new SolidBrush(Color.FromArgb(255, 24, 161, 255));
		
		private SolidBrush brushAUp1 = new SolidBrush(Color.FromArgb(255, 112, 205, 0));
		private SolidBrush brushADn1 = new SolidBrush(Color.FromArgb(255, 203, 119, 0));

		private SolidBrush brushAW1 = new SolidBrush(Color.FromArgb(180, 255, 255, 255));
		private SolidBrush brushAB1 = new SolidBrush(Color.FromArgb(200, 0, 0, 0));

		private Pen penr = new Pen(new SolidBrush(Color.FromArgb(100, 86, 194, 255)));

		#endregion

		#region Arraylists
		private System.Collections.ArrayList ar = new ArrayList();
		private System.Collections.ArrayList ar1 = new ArrayList();
		#endregion

		#region variables
		public string sValUp = "";
		public string sValDn = "";
		private string sValCpu = "0";

		private System.Drawing.Font font = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Bold);
		private System.Collections.ArrayList upDat = new ArrayList(400);
		private System.Collections.ArrayList dnDat = new ArrayList(400);

		/// <summary>
		/// Direction of the connect pulse: true raises connAlpha by 22 per frame, false lowers it
		/// by 8.
		/// </summary>
		private bool connAlphaDir = true;
		/// <summary>
		/// True while the panel slides or the minimize animation runs. In that case timerAni (30
		/// ms) calls draw; otherwise TimerCounter does.
		/// </summary>
		private bool bAni=true;
		private bool bPanelVisible = true;

		#endregion


		/// <summary>
		/// Both events are raised from the worker thread with null sender and arguments, so
		/// handlers run off the UI thread.
		/// </summary>
		public static event System.EventHandler DoOptions;

		public static event System.EventHandler OnConnected;



		/// <summary>
		/// The order matters. The tray icon background is loaded before timer2 can draw on it.
		/// InitializeComponent creates timerPrc before its interval is passed to IoCoreLink.
		/// drawPanel builds imgPanel before the timers can call draw.
		/// </summary>
		public IoTraceForm()
		{
			icoImg=Image.FromFile(IoAppSettings.imgPath+"nIcon_bkg.PNG");
			

			doBeforeInitComponents();
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			doAfterInitComponents();

			ioSysCore = new IoCoreLink(timerPrc.Interval);

			System.Threading.Thread trdMonitor = new System.Threading.Thread(new System.Threading.ThreadStart(trdConnectMonitor));
			trdMonitor.Start();
			
			drawPanel();

			timerPrc.Enabled = true;
			TimerCounter.Enabled = true;
			timer2.Enabled = true;
		
			Point p = new Point();
			// Restores the saved locX/locY position and keeps it in minAniPosOrig so a later
			// restore animation returns there.
			p.X= Convert.ToInt32(IoRegistryProvider.rgTsfs.GetValue("locX").ToString());
			p.Y = Convert.ToInt32(IoRegistryProvider.rgTsfs.GetValue("locY").ToString());
			minAniPosOrig = new PointF(p.X, p.Y);
			Location=p;


			// Display the NotifyIcon control.
			notifyIcon1.Visible = true;

			if(IoRegistryProvider.expired)
			{
				IoRegInfo h=new IoRegInfo();
				h.Show();
			}

			// Starting minimized toggles into the tray animation and hides at once. Otherwise the
			// position animation runs from location (0,0) to the saved spot, so the window glides
			// in.
			if((IoAppSettings.bStartUp && IoTracePreferences.formMinStart==true) || IoTracePreferences.formMinAlways==true)
			{
				setWindowState();

				this.Visible = false;
			}
			else
			{
				minAniPos=new PointF(p.X,p.Y);
				bMinAni=true;
				bMinAniDir=false;
			}
		}

		/// <summary>
		/// Empty hook called just before InitializeComponent. A subclass can override it to prepare
		/// state the designer setup needs.
		/// </summary>
		public virtual void doBeforeInitComponents()
		{
		}

		/// <summary>
		/// Empty hook called right after InitializeComponent and before the CPU link and worker
		/// thread are created.
		/// </summary>
		public virtual void doAfterInitComponents()
		{
		}

		/// <summary>
		/// Runs on the worker thread. If NetworkMonitor construction throws, monitor stays null,
		/// the Adapters read then throws and is swallowed, and adapters stays null. The events
		/// still fire and bConnecting is still cleared, so the UI leaves the connecting state
		/// either way.
		/// </summary>
		private static void trdConnectMonitor(){
			bConnecting=true;
			System.Console.WriteLine("init network");
			try{
				monitor = new NetworkMonitor();
			}
			catch{
			}
			System.Console.WriteLine("init adapters");
			try{
				adapters = monitor.Adapters;
			}catch{
			}
			System.Console.WriteLine("done");
			
			if(DoOptions!=null)
			{
				DoOptions(null,null);
			}
			if(OnConnected!=null)
			{
				OnConnected(null,null);
			}

			bConnecting=false;
		}

		/// <summary>
		/// Shows a blocking message while connecting and returns the flag. Callers go on only when
		/// it returns false.
		/// </summary>
		public static bool isConnecting(){
			if(bConnecting==true){
				MessageBox.Show("Please wait... - Connecting to Network-Adapters");
			}
			return bConnecting;
		}

		private void FormMain_Load(object sender, System.EventArgs e)
		{
			timerAni.Enabled = true;
		}

		/// <summary>
		/// Moves curVal one twelfth of the gap toward setVal and snaps to setVal within ±0.5.
		/// Example: 0 toward 120 gives 10, then 19.17; 119.7 snaps to 120. Both branches use the
		/// same formula. The last return is reached only when both comparisons fail, as with NaN.
		/// </summary>
		public double smoothMove1(double curVal,double setVal)
		
		{
			if(curVal<setVal+.5 && curVal>setVal-.5)
			{
				return setVal;
			}

			if(curVal>setVal)
			{
				return curVal+(setVal-curVal)/12;
			}

			if(curVal<setVal)
			{
				return curVal-(curVal-setVal)/12;
			}

			return setVal;
		}

		/// <summary>
		/// Same easing with a one-fifth step, used for the panel slide. Example: 0 toward 100 goes
		/// 20, 36, 48.8, and so on until within 0.5, then returns exactly 100. calcPanelYPos's
		/// equality tests depend on that snap.
		/// </summary>
		public float smoothMoveF(float curVal,float setVal)
		
		{
			if(curVal<setVal+.5 && curVal>setVal-.5)
			{
				return setVal;
			}

			if(curVal>setVal)
			{
				return curVal+(setVal-curVal)/5;
			}

			if(curVal<setVal)
			{
				return curVal-(curVal-setVal)/5;
			}

			return setVal;
		}

		/// <summary>
		/// One-sixth step with a ±1 snap, used for minimize position and size. The exact snap lets
		/// calcPanelYPos detect that the animation has ended by equality.
		/// </summary>
		public float smoothMoveMin(float curVal,float setVal)
		
		{
			if(curVal<setVal+1 && curVal>setVal-1)
			{
				return setVal;
			}

			if(curVal>setVal)
			{
				return curVal+(setVal-curVal)/6;
			}

			if(curVal<setVal)
			{
				return curVal-(curVal-setVal)/6;
			}

			return setVal;
		}

		/// <summary>
		/// Presents imgForm and then disposes it and its Graphics, so every present needs a freshly
		/// built imgForm from draw.
		/// </summary>
		private void refresh(){

			SetBitmap((Bitmap)imgForm, alpha);
			if(imgForm!=null)
				imgForm.Dispose();

			if(gForm!=null)
				gForm.Dispose();
		}


		/// <summary>
		/// Also watches IoAppSettings.shutDown: when set, it stops timer2 and itself and closes the
		/// form.
		/// </summary>
		private void TimerCounter_Tick(object sender, System.EventArgs e)
		{
			if(bRedraw)
			{
				bRedraw=false;
				refresh();
			}

			if(IoAppSettings.shutDown)
			{
				timer2.Enabled=false;
				TimerCounter.Enabled=false;
				Close();
			}

			if(adapter!=null)
			{
				double cDn=adapter.DownloadSpeedKbps;
				double cUp=adapter.UploadSpeedKbps;

				if(cDn<0)cDn=0;
				if(cUp<0)cUp=0;


				// Each tick closes one fifteenth of the gap. Example: dnVal 0 and cDn 300 give 20,
				// then 38.7.
				double s=15;
				if(dnVal<cDn)dnVal+=(cDn-dnVal)/s;
				if(dnVal>cDn)dnVal-=(dnVal-cDn)/s;
				if(upVal<cUp)upVal+=(cUp-upVal)/s;
				if(upVal>cUp)upVal-=(upVal-cUp)/s;

				// In auto mode the scale is the highest speed seen so far, and with bLockSpeed one
				// shared maximum scales both directions. Example: dnVal 200, autoLineSpeed 400
				// gives valDn = 200/400×100×1.5 = 75.
				if(IoTracePreferences.bAutoSpeed==true)
				{
					if(IoTracePreferences.bLockSpeed==true)
					{
						if(IoTracePreferences.autoLineSpeed<cDn)
						{IoTracePreferences.autoLineSpeed=cDn;}
						if(IoTracePreferences.autoLineSpeed<cUp)
						{IoTracePreferences.autoLineSpeed=cUp;}
					}
					else
					{
						if(IoTracePreferences.autoLineSpeed<cDn)
						{IoTracePreferences.autoLineSpeed=cDn;}
						if(IoTracePreferences.autoUpSpeed<cUp)
						{IoTracePreferences.autoUpSpeed=cUp;}
					}
					valDn=dnVal/IoTracePreferences.autoLineSpeed*100*1.5;

					if(IoTracePreferences.bLockSpeed==true){
						valUp=upVal/IoTracePreferences.autoLineSpeed*100*1.5;
					}
					else
					{
						valUp=upVal/IoTracePreferences.autoUpSpeed*100*1.5;
					}
				}
				else
				{
					valDn=dnVal/IoTracePreferences.lineSpeed*100*1.5;
					valUp=upVal/IoTracePreferences.upSpeed*100*1.5;
				}

			}
			// iCurCpu eases toward the latest sample from timerPrc_Tick.
			iCurCpu = smoothMove1(iCurCpu,curCpu);

			if(bAni==false){
				draw();
			}
		}
		


		/// <summary>
		/// Only samples CPU here. Easing happens in TimerCounter_Tick, so the display moves
		/// smoothly between these 500 ms samples.
		/// </summary>
		private void timerPrc_Tick(object sender, System.EventArgs e)
		{
			if(ioSysCore!=null)
			{
				curCpu=ioSysCore.getCpuUsageSimple();
				return;
			}
			System.Console.WriteLine("core null");
		}

		private void LabelUploadValue_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// refreshSpeed 0, 1 and 2 choose timer2 intervals of 500, 250 and 125 ms with div 1, 2 and
		/// 4. Any other value leaves the intervals as they are with div 1.
		/// </summary>
		private void timer2_Elapsed(object sender, System.EventArgs e)
		{
			int div=1;

			if(IoTracePreferences.refreshSpeed==0)
			{
				if(timer2.Interval!=500)timer2.Interval=500;
				if(TimerCounter.Interval!=80)TimerCounter.Interval=60;
			}

			if(IoTracePreferences.refreshSpeed==1)
			{
				if(timer2.Interval!=250)timer2.Interval=250;
				if(TimerCounter.Interval!=50)TimerCounter.Interval=50;
				div=2;
			}

			if(IoTracePreferences.refreshSpeed==2)
			{
				if(timer2.Interval!=125)timer2.Interval=125;
				if(TimerCounter.Interval!=30)TimerCounter.Interval=40;
				div=4;
			}

			if(adapter!=null)
			{
				Text="Down:" + String.Format("{0:n}",adapter.DownloadSpeedKbps) + " Kb/Sec | Up:" + String.Format("{0:n}",adapter.UploadSpeedKbps) +" Kb/Sec";
				notifyIcon1.Text = "Down:   " + String.Format("{0:n}",adapter.DownloadSpeedKbps) + " Kb/Sec" + "\n" + 
								   "Up:       " + String.Format("{0:n}",adapter.UploadSpeedKbps)+" Kb/Sec";
				// speed/2/div equals speed × interval in seconds for the three settings. Example:
				// 100 Kb/s at 250 ms, div 2, adds 25 Kb.
				valDnSum+=adapter.DownloadSpeedKbps/2/div;
				valUpSum+=adapter.UploadSpeedKbps/2/div;
			
			// Keeps each running total from moving backwards: a drop below the high-water mark
			// restores the mark, and a rise raises it.
			if(valDnSum<valDnSumOld)
			{valDnSum=valDnSumOld;}else{valDnSumOld=valDnSum;}
			if(valUpSum<valUpSumOld)
			{valUpSum=valUpSumOld;}else{valUpSumOld=valUpSum;}

				valDnSumResetable=(valDnSum-valDnSumOffset);
				valUpSumResetable=(valUpSum-valUpSumOffset);
			
				valDnAvgCaclBase=(valDnSum-valDnAvgOffset);
				valUpAvgCaclBase=(valUpSum-valUpAvgOffset);

				// The interval is added before dividing, so after a reset the first average
				// divides by one interval and not by zero. Example: 3000 Kb over 6000 ms gives 500
				// Kb/s.
				avrMesureTime+=timer2.Interval;

				valDnAvg=valDnAvgCaclBase/avrMesureTime*1000;
				valUpAvg=valUpAvgCaclBase/avrMesureTime*1000;
			}

			if(bmp!=null){
				bmp.Dispose();
			}



			// A fresh 16×16 tray image each tick shows download on the left half and upload on the
			// right, with a full-width CPU fill on top. Example: 50 % CPU (iCurCpu 250) gives
			// 250×0.2×0.16 = 8 px.
			bmp = new Bitmap(16, 16);
			Graphics bmpGraph = Graphics.FromImage(bmp);
			bmpGraph.DrawImageUnscaled(icoImg,0,0);



			bmpGraph.FillRectangle(brushIconDnUp,0,16-Convert.ToInt32(valDn*0.1),8,  Convert.ToInt32(valDn*0.1));
			bmpGraph.FillRectangle(brushIconDnUp,8,16-Convert.ToInt32(valUp*0.1),8, Convert.ToInt32(valUp*0.1));
			bmpGraph.FillRectangle(brushIconCpu,0,16-(float)((iCurCpu*0.2)*0.16),16, (float)((iCurCpu*0.2)*0.16));

			// GetHicon creates a native icon handle on every tick. DestroyIcon releases it so
			// handles do not pile up at up to eight per second.
			IntPtr ptr = bmp.GetHicon();
			System.Drawing.Icon iconPtr = System.Drawing.Icon.FromHandle(ptr);

			notifyIcon1.Icon = iconPtr;
			

			DestroyIcon(ptr);

			bmpGraph.Dispose();
		}

		[DllImport("user32.dll")]
		static extern bool DestroyIcon(IntPtr hIcon);



		/// <summary>
		/// After the sums are zeroed, each offset is copied from a zero sum, so totals, averages
		/// and elapsed time all restart from 0. It is static so it can run without a form instance.
		/// </summary>
		public static void resetAll()
		{
			valDnSum = 0;
			valDnSumOld = 0;
			valUpSum = 0;
			valUpSumOld = 0;

			valDnSumOffset = valDnSum;
			valUpSumOffset = valUpSum;

			valDnAvgOffset = valDnSum;
			valUpAvgOffset = valUpSum;

			avrMesureTime=0;
		}

		/// <summary>
		/// Restarts only the shown totals. The running sums, the averages and their offsets are
		/// untouched.
		/// </summary>
		private void resetSum()
		{
			valDnSumOffset = valDnSum;
			valUpSumOffset = valUpSum;
		}

		/// <summary>
		/// Restarts the averages by moving their base to the current sums and clearing elapsed
		/// time.
		/// </summary>
		private void resetAvg()
		{
			valDnAvgOffset = valDnSum;
			valUpAvgOffset = valUpSum;

			avrMesureTime=0;
			
		}

  /// <summary>
  /// Keeps TopMost in step with the preference, and draws at 30 ms only while an animation runs.
  /// </summary>
  private void timerAni_Tick(object sender, System.EventArgs e)
		{
			if(IoTracePreferences.formOnTop!=TopMost){
				TopMost=IoTracePreferences.formOnTop;
			}

			if(bAni==true){
				draw();
			}
		}

		/// <summary>
		/// Updates text, panel and graph, steps all animations in calcPanelYPos, then composes a
		/// new frame sized to the title background plus the visible share of the panel. Example: a
		/// 100 px panel at panelPosY 48.8 adds 48 px.
		/// </summary>
		private void draw(){
			if(Visible){

				if(!bConnecting){
					drawText();
				}

				if(bMore==true){
					drawPanel();
				}

				// The graph history only advances here. In title-bars mode with the panel
				// collapsed it freezes.
				if(bMore==true || bTitleDspBars==false){

					if(!bConnecting){
						drawArea();
					}
				}

				calcPanelYPos();

				if(bFirstDraw==false)
				{
					bFirstDraw=true;
				}

				size = new Size(imgFormBkgSmall.Width,((imgFormBkgSmall.Height)+(int)((imgPanel.Height/100.0f)*panelPosY)));

				try
				{
					
					imgForm = new Bitmap(size.Width, size.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
					gForm = System.Drawing.Graphics.FromImage(imgForm);

					gForm.CompositingQuality = CompositingQuality.HighQuality;
					gForm.CompositingMode =CompositingMode.SourceOver;
					gForm.SmoothingMode = SmoothingMode.HighQuality;
					gForm.PixelOffsetMode = PixelOffsetMode.HighQuality;

					if(bAni==true){
						gForm.InterpolationMode = InterpolationMode.HighQualityBicubic;
					}

					if(bPanelVisible==true){
						// The panel is drawn first and squeezed to its visible height, then the
						// title background is drawn over it so the strip covers the panel's top.
						gForm.DrawImage(imgPanel,new Rectangle(0,24,imgPanel.Width,(int)((imgPanel.Height/100.0f)*panelPosY)),new Rectangle(0,0,imgPanel.Width, imgPanel.Height), GraphicsUnit.Pixel);
					}
					gForm.DrawImage(imgFormBkgSmall,0,0);


					if(bConnecting)
					{
						if(connAlphaDir==true)
						{
							connAlpha+=22;
						}
						else
						{
							connAlpha-=8;
						}

						if(connAlpha>255)
						{
							connAlpha = 255;
							connAlphaDir = false;
						}

						if(connAlpha<150)
						{
							connAlpha = 150;
							connAlphaDir = true;			
						}



						// Clones the connect image so getAlphaImg works on a copy, and draws it at
						// the bouncing connAlpha.
						using (Image connect = (Image)imgConnect.Clone())
						using (Image connectAlpha = GaldeRioUtils.getAlphaImg(connect,(byte)connAlpha))
							gForm.DrawImageUnscaled(connectAlpha,0,0);
					}
					else
					{
						gForm.DrawImage(imgArea, new Rectangle(19,3,135,20),new Rectangle(0,0, 135, 20), GraphicsUnit.Pixel);


						gForm.FillRectangle(brushBars,19,0,(float)valDn*1.35f,6);
						gForm.FillRectangle(brushBars,19,20,(float)valUp*1.35f,6);

						gForm.DrawImage(imgUpDnTxt, 158, 3);

					}

					// During minimize or restore the whole frame is rescaled to minAniSize, and
					// the full-size bitmap and its Graphics are disposed first.
					if(bMinAni==true)
					{
						Image frame = imgForm;
						imgForm = new Bitmap(frame,(int)minAniSize.Width,(int)minAniSize.Height);
						gForm.Dispose();
						frame.Dispose();
					}
					
					refresh();
				}
				catch
				{
					// Any failure while building the frame, such as a zero-sized rescale, sets
					// alpha to 0. calcPanelYPos then fades it back toward alphaSet in steps of 15.
					alpha = 0;
				}

			}
		}

		/// <summary>
		/// Rebuilds imgPanel from imgPanelBkg on each call, because text and hover highlights are
		/// drawn straight onto it.
		/// </summary>
		private void drawPanel()
		{
			if(imgPanel!=null)
				imgPanel.Dispose();

			if(gPanel!=null)
				gPanel.Dispose();
						
			imgPanel = new Bitmap(imgPanelBkg);
			gPanel = System.Drawing.Graphics.FromImage(imgPanel);

			if(imgUpDnSum!=null)
				imgUpDnSum.Dispose();

			gPanel.CompositingQuality = CompositingQuality.HighQuality;
			gPanel.CompositingMode =CompositingMode.SourceOver;
			gPanel.SmoothingMode = SmoothingMode.HighQuality;
			gPanel.PixelOffsetMode = PixelOffsetMode.HighQuality;


			// Text rows land at y 5, 17, 34, 46 and 63. The two larger gaps separate the totals,
			// the averages and the CPU line.
			int tY=5;
			int a1=20;

			if(!bConnecting){

				drawTextOut( gPanel, "Downloaded: "+
					String.Format("{0:n}",(valDnSumResetable/1000))+
					" Mb",font,brush,
					new Point(a1,tY));

				drawTextOut( gPanel, "Uploaded:       "+
					String.Format("{0:n}",(valUpSumResetable/1000))+
					" Mb",font,brush1,
					new Point(a1,tY+=12));


				drawTextOut( gPanel, "Ø Download: "+
					String.Format("{0:n}",(valDnAvg))+
					" Kb/sec",font,brush,
					new Point(a1,tY+=17));

				drawTextOut( gPanel, "Ø Upload:       "+
					String.Format("{0:n}",(valUpAvg))+
					" Kb/sec",font,brush1,
					new Point(a1,tY+=12));

				drawTextOut( gPanel, "CPU Usage:   "+
					String.Format("{0:n}",(sValCpu))+
					"",font,brush2,
					new Point(a1,tY+=17));
			}


			
			// Recovers the number from sValCpu by dropping its last character. On a parse failure
			// v stays 0 and no CPU fill is drawn. Example: v 50 on a 60 px image shows 30 px.
			double v=0;
			try
				{
				v=Convert.ToDouble(sValCpu.Substring(0,sValCpu.Length-1));
			}
			catch
			{}

			int imgX=0;

			if(v!=0)imgX=(int)(imgCpuOver.Width*(v/100));

			gPanel.DrawImage(imgCpuBkg,140,65);
			gPanel.DrawImage(imgCpuOver,new Rectangle(140,65 ,imgX,
				imgCpuOver.Height),new Rectangle(0,0, imgX, imgCpuOver.Height), GraphicsUnit.Pixel);

			// Only the first hovered button is highlighted, in the same order as the clicks in
			// FormMain_MouseDown. Where the two reset rectangles overlap (y 50 to 57), the sum
			// button wins.
			if(rResetButSum.IntersectsWith(new Rectangle((Control.MousePosition.X-Location.X),
				(Control.MousePosition.Y-Location.Y),1,1)))
			{
				gPanel.DrawImage(imgResetBut,rResetButSum.X, rResetButSum.Y-20 );		
				return;
			}

			if(rResetButAvg.IntersectsWith(new Rectangle((Control.MousePosition.X-Location.X),
				(Control.MousePosition.Y-Location.Y),1,1)))
			{
				gPanel.DrawImage(imgResetBut,rResetButAvg.X, rResetButAvg.Y-20 );		
				return;
			}

			if(rStatButSum.IntersectsWith(new Rectangle((Control.MousePosition.X-Location.X),
				(Control.MousePosition.Y-Location.Y),1,1)))
			{
				gPanel.DrawImage(imgStatBut, rStatButSum.X, rStatButSum.Y-20 );		
				return;
			}

			if(rOptionsButAvg.IntersectsWith(new Rectangle((Control.MousePosition.X-Location.X),
				(Control.MousePosition.Y-Location.Y),1,1)))
			{
				gPanel.DrawImage(imgOptionsBut, rOptionsButAvg.X, rOptionsButAvg.Y-20 );		
			}
		}

		/// <summary>
		/// Runs once per draw and advances every animation by one step: panel slide, minimize move
		/// and size, and opacity fade.
		/// </summary>
		private void calcPanelYPos()
		
		{
			if(bMore==true)
			{
				panelPosY=smoothMoveF(panelPosY,100);
			}
			else
			{
				panelPosY=smoothMoveF(panelPosY,0);
			}

			if(panelPosY==0){
				bPanelVisible=false;
			}
			else{
				bPanelVisible=true;
			}

			// bAni stays true only while the panel is between its ends, which moves drawing to the
			// faster timerAni.
			if(panelPosY!=100 && panelPosY!=0)
				{bAni=true;}
			else
				{bAni=false;}

			if(bMinAni)
			{
				bAni=true;
				location=new PointF(
					smoothMoveMin(location.X,minAniPos.X),
					smoothMoveMin(location.Y,minAniPos.Y));

				Location=new System.Drawing.Point((int)location.X,(int)location.Y);

				minAniSize=new SizeF(
					smoothMoveMin(minAniSize.Width,minAniSizeDest.Width),
					smoothMoveMin(minAniSize.Height, minAniSizeDest.Height));


				// Ends only on exact equality, which smoothMoveMin's snapping guarantees. A
				// tray-bound animation then hides the window.
				if(minAniSize.Height==minAniSizeDest.Height &&
					minAniSize.Width==minAniSizeDest.Width &&
					location.X==minAniPos.X &&
					location.Y==minAniPos.Y)
				{
					bMinAni=false;
					bAni=false;


					if(bMinAniDir==true){
						Visible=false;
					}
					
				}
			}

			// Moves alpha 15 per call toward alphaSet and clamps to 0–255. Example: 255 to 150
			// takes 7 steps, and 0 to 255 takes 17.
			if(alpha!=alphaSet)
			{
					_alpha=alpha;
				

				if(this._alpha>alphaSet)
				{
					this._alpha-=15;                
				}

				if(this._alpha<alphaSet)
				{
					this._alpha+=15;                
				}

				if(this._alpha>255){this._alpha=255;}
				if(this._alpha<0){this._alpha=0;}

				alpha=(byte)this._alpha;
			}
		}

		/// <summary>
		/// Renders the two 60×26 title text lines. The second line shows CPU or upload according to
		/// bCpuUpload.
		/// </summary>
		private void drawText(){

			
			if(adapter!=null){
				sValDn = String.Format("{0:0.0} Kb/s",adapter.DownloadSpeedKbps);
				sValUp = String.Format("{0:0.0} Kb/s",adapter.UploadSpeedKbps);
			}

			// iCurCpu × 0.2 is shown as CPU percent. Example: 250 gives 50.00 %. The tray icon
			// and graph use the same scale.
			sValCpu = String.Format("{0:n} %",(Math.Round(iCurCpu*0.2,2)));	

			if(imgUpDnTxt!=null)
				imgUpDnTxt.Dispose();

			imgUpDnTxt = new Bitmap(60, 26, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

			Graphics g = System.Drawing.Graphics.FromImage(imgUpDnTxt);



			
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

			drawTextOut(g,
				sValDn
				,font,brush,new Point(0,-2));
			if(IoTracePreferences.bCpuUpload==true){
				drawTextOut(g,
					sValCpu
					,font,brush2,new Point(0,8));
			}else{
				drawTextOut(g,
					sValUp
					,font,brush1,new Point(0,8));
			}


			g.Dispose();
		}

		/// <summary>
		/// Draws four dark copies shifted one pixel around pos+1, smooths the target bitmap with
		/// GaldeRioUtils.Smooth, then draws four copies with a fully transparent brush and finally
		/// the text at pos.
		/// </summary>
		private void drawShadowString(System.Drawing.Graphics g, String str, Font font, Brush brush, Point pos, Bitmap bmp)
		{
			int x = pos.X;
			int y = pos.Y;
			x++;
			y++;

			GaldeRioUtils.setToBestQuality(ref g);
			SolidBrush shadow = new SolidBrush(Color.FromArgb(220,0,0,0));

			Color col=Color.FromArgb(0);

			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

			g.DrawString(str, font, shadow, x-1, y-0); 
			g.DrawString(str, font, shadow, x-0, y-1); 
			g.DrawString(str, font, shadow, x+1, y-0); 
			g.DrawString(str, font, shadow, x-0, y+1); 

			GaldeRioUtils.Smooth(bmp,0,true);

			x--;
			y--;

			shadow = new SolidBrush(col);

			
			g.DrawString(str, font, shadow, x-1, y-0); 
			g.DrawString(str, font, shadow, x-0, y-1); 
			g.DrawString(str, font, shadow, x+1, y-0); 
			g.DrawString(str, font, shadow, x-0, y+1); 

			g.DrawString(str, font, brush, x, y); 
			shadow.Dispose();
		}
		
		/// <summary>
		/// Scrolls the history left, paints the newest samples into column 399, keeps the result as
		/// the next history, and crops the newest timeScale1×2 columns into imgArea.
		/// </summary>
		private void drawArea(){
			
			if(bMore==true || bTitleDspBars==false){

				if(gAreaRaw!=null)
					gAreaRaw.Dispose();	

				if(imgAreaBuffer!=null)
					imgAreaBuffer.Dispose();

				if(imgAreaRaw==null)
				{
					imgAreaRaw = new Bitmap(400,20, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
				}

				imgAreaBuffer = new Bitmap(400,20, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
				gAreaRaw=System.Drawing.Graphics.FromImage(imgAreaBuffer);

				gAreaRaw.CompositingMode =CompositingMode.SourceOver;
				gAreaRaw.PixelOffsetMode = PixelOffsetMode.HighQuality;
				gAreaRaw.SmoothingMode = SmoothingMode.HighQuality;
				gAreaRaw.CompositingQuality = CompositingQuality.AssumeLinear;





				// Mode 1 copies from x 4 into 399 px, a shift of about four pixels. Mode 2
				// squeezes all 400 px into 399. The default moves the image one pixel left.
				if(areaMode==1)
				{
					gAreaRaw.InterpolationMode = InterpolationMode.HighQualityBicubic;
					gAreaRaw.DrawImage(imgAreaRaw,
						new Rectangle(0,0,399, 20),
						new Rectangle(4,0, 396, 20),
						GraphicsUnit.Pixel);
				}

				else if(areaMode==2)
				{
					gAreaRaw.InterpolationMode = InterpolationMode.Bilinear;
					gAreaRaw.DrawImage(imgAreaRaw,
						0,0,399, 20);
				}

				else{

					gAreaRaw.InterpolationMode = InterpolationMode.NearestNeighbor;
					gAreaRaw.DrawImage(imgAreaRaw,
						-1,0,400, 20);
				}

					// Column bar heights: CPU percent × 0.2 gives 0 to 20 px, and speeds are
					// divided by 8. Each bar gets a solid one-pixel cap. Example: valDn 80 fills
					// 10 px from y 10.
					gAreaRaw.FillRectangle(brushACp,399,(float)(((double)(20-(iCurCpu*0.2)*0.2))),1,(float)((double)(iCurCpu*0.2)*0.2));

					gAreaRaw.FillRectangle(brushACpCap,399,(float)((20-(iCurCpu*0.2)*0.2)),1,1);
					gAreaRaw.FillRectangle(brushAUp,399,(float)(20-valDn/8),1,(float)valDn/8);
					gAreaRaw.FillRectangle(brushAUpCap,399,(float)(20-valDn/8),1,1);
					gAreaRaw.FillRectangle(brushADn,399,(float)(20-valUp/8),1,(float)valUp/8);
					gAreaRaw.FillRectangle(brushADnCap,399,(float)(20-valUp/8),1,1);


				// The buffer is copied into a new history bitmap because imgAreaBuffer is disposed
				// and rebuilt on the next call.
				imgAreaRaw.Dispose();
				imgAreaRaw=new Bitmap(imgAreaBuffer);

				if(gArea!=null)
					gArea.Dispose();	

				if(imgArea!=null)
					imgArea.Dispose();

				imgArea = new Bitmap(135,20, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
				gArea=System.Drawing.Graphics.FromImage(imgArea);
				gArea.CompositingMode =CompositingMode.SourceOver;
				gArea.PixelOffsetMode = PixelOffsetMode.HighQuality;
				gArea.SmoothingMode = SmoothingMode.HighQuality;
				gArea.CompositingQuality = CompositingQuality.HighQuality;
				gArea.InterpolationMode = InterpolationMode.HighQualityBicubic;
				gArea.DrawImage(imgAreaBuffer,
					new Rectangle(0,0,
					135, 20),
					400-(timeScale1*2),0,
					(timeScale1*2),20, GraphicsUnit.Pixel);
				//Do ToolTip mouse hover
				if(!bDragApp)
				{
					
					// The hover strip is 5 px tall: y 3 to 8 in normal mode and y 85 to 90 in
					// title-bars mode. While bDragTime is set it stays active even after the
					// cursor leaves the strip.
					if((Control.MousePosition.Y>(Location.Y+3)&&Control.MousePosition.Y<(Location.Y+3+5) && !bTitleDspBars)
						||(Control.MousePosition.Y>(Location.Y+85) && Control.MousePosition.Y<(Location.Y+85+5) && bTitleDspBars)
						||(bDragTime))
					{
						if((Control.MousePosition.X>(Location.X+19) && Control.MousePosition.X<(Location.X+19+135) && !bTitleDspBars)
							||
							(Control.MousePosition.X>(Location.X+10) && Control.MousePosition.X<(Location.X+10+135) && bTitleDspBars)
							||
							(bDragTime))
						{										
							bTimeScale = true;

							Cursor.Current = System.Windows.Forms.Cursors.NoMoveHoriz;

							gArea.CompositingMode =CompositingMode.SourceOver;
							gArea.PixelOffsetMode = PixelOffsetMode.HighQuality;
							gArea.SmoothingMode = SmoothingMode.HighQuality;
							gArea.CompositingQuality = CompositingQuality.HighQuality;
							gArea.InterpolationMode = InterpolationMode.HighQualityBicubic;
							gArea.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
							


							if(mDown==true)
							{
								bDragTime=true;
								if(bTitleDspBars)
								{
									// The marker follows the cursor's x offset from the strip
									// start. It is clamped to 2–135 and snaps 96–104 to 100.
									// Example: a cursor 100 px past the start in normal mode gives
									// 100.
									timeScale=Control.MousePosition.X-Location.X-10;
								}
								else
								{
									timeScale=Control.MousePosition.X-Location.X-19;
								}
							

								if(timeScale<2)timeScale=2;
								if(timeScale>135)timeScale=135;
								if(timeScale>(95) && timeScale<(105))timeScale=100;


								string s = "Time-Scale: "+timeScale+"%";
								Point p = new Point(3,3);
								SolidBrush shadow = new SolidBrush(Color.FromArgb(150,0,0,0));
								float sC=0.5f;

								

								gArea.DrawString(s, fontA, shadow, new PointF(p.X-sC, p.Y-sC));
								gArea.DrawString(s, fontA, shadow, new PointF(p.X+sC, p.Y+sC));
								gArea.DrawString(s, fontA, shadow, new PointF(p.X-sC, p.Y+sC)); 
								gArea.DrawString(s, fontA, shadow, new PointF(p.X+sC, p.Y-sC)); 

								gArea.DrawString(s, fontA, brushAW1, new PointF(p.X, p.Y));

								shadow.Dispose();
							}
							else
							{
								string s = "Drag to scale time";
								Point p = new Point(3,3);
								SolidBrush shadow = new SolidBrush(Color.FromArgb(150,0,0,0));
								float sC=0.5f;
								gArea.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

								

								gArea.DrawString(s, fontA, shadow, new PointF(p.X-sC, p.Y-sC));
								gArea.DrawString(s, fontA, shadow, new PointF(p.X+sC, p.Y+sC));
								gArea.DrawString(s, fontA, shadow, new PointF(p.X-sC, p.Y+sC)); 
								gArea.DrawString(s, fontA, shadow, new PointF(p.X+sC, p.Y-sC)); 

								gArea.DrawString(s, fontA, brushAW1, new PointF(p.X, p.Y));

								shadow.Dispose();
							}
						}						
					}
					else
					{							
						if(Cursor.Current!=Cursors.Default)
						Cursor.Current=Cursors.Default;
						bTimeScale=false;
					}
				}


				// Turns the marker position into a column count. Example: timeScale 135 gives 200,
				// so all 400 history columns are shown.
				timeScale1 = (int)((float)timeScale/135*200f);

				if(timeScale1>200){timeScale1=200;}
				if(timeScale1<2){timeScale1=2;}

				// The blue fill from the marker to x 135 in the top 3 px shows how much history is
				// hidden.
				gArea.FillRectangle(brushAr,timeScale,0,135-timeScale,3);
				gArea.DrawRectangle(penr,0,0,200,3);
			}
		}

		/// <summary>
		/// Gives an embossed look: grey copies shifted up-left and up-right, black copies
		/// down-right and down-left, then the text itself.
		/// </summary>
		private void drawTextOut( Graphics e, string val , Font font, Brush brush, Point point){
			
			e.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

			float sC=1;
			e.DrawString(val, font, brushW, new PointF(point.X-sC, point.Y-sC));
			e.DrawString(val, font, brushW, new PointF(point.X+sC, point.Y-sC));
			e.DrawString(val, font, brushB, new PointF(point.X+sC, point.Y+sC));
			e.DrawString(val, font, brushB, new PointF(point.X-sC, point.Y+sC));
			e.DrawString(val, font, brush, new PointF(point.X, point.Y));
		}

		/// <summary>
		/// Button hits are tested only for a left click on the visible, expanded form, in the order
		/// reset sum, reset average, options rectangle (which opens showDetails) and statistic.
		/// </summary>
		private void FormMain_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
			
		{
			if(e.Button==MouseButtons.Left)
			{mDown=true;}

			Control c = (Control)sender;
			if(c.Name.ToString()!=this.Name.ToString())
			{
				// When a child control raised the event, its location is included so the offset
				// stays relative to the form.
				mouse_offset = new Point(-e.X-c.Location.X, -e.Y-c.Location.Y);
			}
			else
			{
				mouse_offset = new System.Drawing.Point(-e.X, -e.Y);
			}  


			if(e.Button==MouseButtons.Left && bMore==true && Visible==true)
			{
			
				bool b = rResetButSum.IntersectsWith(new Rectangle((Control.MousePosition.X-Location.X),
					(Control.MousePosition.Y-Location.Y),1,1));

				if(b==true)
				{
						resetSum();
						return;
				}

				b = rResetButAvg.IntersectsWith(new Rectangle((Control.MousePosition.X-Location.X),
						(Control.MousePosition.Y-Location.Y),1,1));

				if(b==true)
				{
					resetAvg();
					return;
				}

				b = rOptionsButAvg.IntersectsWith(new Rectangle((Control.MousePosition.X-Location.X),
					(Control.MousePosition.Y-Location.Y),1,1));

				if(b==true)
				{
					if(isConnecting()==false){
						showDetails();
					}
					return;
				}

				b = rStatButSum.IntersectsWith(new Rectangle((Control.MousePosition.X-Location.X),
					(Control.MousePosition.Y-Location.Y),1,1));

				if(b==true)
				{
					if(isConnecting()==false){
						showStatistic();
					}
				}				
			}
		}

		private void FormMain_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
			
		{
			// Drags the window only when no time-scale hover or drag and no minimize animation is
			// active. alphaSet 150 dims the window while it moves.
			if (e.Button==MouseButtons.Left && bTimeScale==false && bDragTime==false && bMinAni ==false)
			{
				alphaSet=150;
				bDragApp=true;

				Point newMousePosition = Control.MousePosition;
				
				newMousePosition.Offset(mouse_offset.X,mouse_offset.Y);

				// Snaps to the left or top edge within 8 px. Near the bottom it pins the top 26 px
				// above the screen edge.
				if(newMousePosition.X<8){newMousePosition = new Point(0,newMousePosition.Y);}
				if(newMousePosition.Y<8){newMousePosition = new Point(newMousePosition.X,0);}
				if(newMousePosition.Y>(Screen.PrimaryScreen.Bounds.Height-26-8)){newMousePosition = new Point(newMousePosition.X,Screen.PrimaryScreen.Bounds.Height-26);}

				Location=newMousePosition;

				// Saves the new position on every move, so the constructor reopens the window
				// there.
				IoRegistryProvider.rgTsfs.SetValue("locX",(Location.X));
				IoRegistryProvider.rgTsfs.SetValue("locY",(Location.Y));
			}
			else
			{
				bDragApp=false;
			}
		}

		private void FormMain_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
			
		{
			// Restores full opacity after a drag unless the minimize animation owns alphaSet.
			if(!bMinAni)
			{alphaSet=255;}
			
			mDown=false;
			bDragTime=false;
		}

		private void FormMain_DoubleClick(object sender, System.EventArgs e)
			
		{
			// Only flips the flag. calcPanelYPos then slides the panel open or shut over the
			// following frames.
			bMore = bMore==false;
		}

		public virtual void showOptions()
		{
		}
		public virtual void showStatistic()
		{
		}
		public virtual void showDetails()
		{
		}

		private bool bDragTime = false;



		/// <summary>
		/// Sets bTitleDspBars, which draw and drawArea read. areaMode is left unchanged on every
		/// path.
		/// </summary>
		public void chkTitleDsp(bool val)
		{
			if(val==true)
			{				
				bTitleDspBars=true;

				if(areaMode==0){
					return;}
				if(areaMode==1){
					return;}
				if(areaMode==2){
					return;}
			}
			else
			{
				bTitleDspBars=false;
				if(areaMode==0){
					return;}
				if(areaMode==1){
					return;}
				if(areaMode==2){
					return;}
			}
		}

		private void notifyIcon1_DoubleClick(object sender, System.EventArgs e)
		{
			setWindowState();
		}



		private void miOptions_Click(object sender, System.EventArgs e) {
			if (isConnecting()==false){
				showOptions();
			}

		}

		private void miStatistic_Click(object sender, System.EventArgs e) {		
			if(isConnecting()==false){
				showStatistic();				
			}
		}

		private void miDetails_Click(object sender, System.EventArgs e) {
			if(isConnecting()==false){
			
				showDetails();
			}

		}

		private void miClose_Click(object sender, System.EventArgs e) {
		
			Close();

		}

		bool bMinimize=false;

		private void miMinimize_Click(object sender, System.EventArgs e) {
			setWindowState();
		}

		/// <summary>
		/// Each call flips between minimizing and restoring.
		/// </summary>
		private void setWindowState()
		{
			bMinimize = (bMinimize==false);

			if(bMinimize==true)
			{
				// The origin is recorded only when no animation is running, so minimizing during a
				// restore keeps the real position.
				if(!bMinAni)
				{
					minAniPosOrig=new PointF(Location.X,Location.Y);
				}

				this.bMinAni=true;
				this.bMinAniDir=true;
				this.location=Location;
				// Shrinks to 16×16 at width−50, height−16 of the primary screen while fading to
				// alpha 0. calcPanelYPos hides the window when it arrives.
				this.minAniPos=new PointF(Screen.PrimaryScreen.Bounds.Width-50,Screen.PrimaryScreen.Bounds.Height-16);
				this.minAniSize=new SizeF(size.Width,size.Height);
				this.minAniSizeDest=new SizeF(16,16);
				draw();
				miMinimize.Text="Maximize";
				alphaSet=0;
			}
			else
			{
				// Visible is set first because draw does nothing for a hidden form. Then the
				// window grows from the tray spot back to the last frame size and saved position.
				this.Visible=true;
				this.bMinAni=true;
				this.bMinAniDir=false;
				this.location=new PointF(Screen.PrimaryScreen.Bounds.Width-50,Screen.PrimaryScreen.Bounds.Height-16);
				this.minAniPos=new PointF(minAniPosOrig.X,minAniPosOrig.Y);
				this.minAniSize=new SizeF(16,16);
				this.minAniSizeDest=new SizeF(size.Width,size.Height);
				draw();
				miMinimize.Text="Minimize";
				alphaSet=255;
			}
		}

		private void miMore_Click(object sender, System.EventArgs e) {

			bMore = (bMore==false);


		}

		private void miTitleArea_Click(object sender, System.EventArgs e) {
			areaMode=0;
			chkTitleDsp(false);
			
			// Persists the graph mode under "titleDsp". The bars handler stores −1.
			IoRegistry.Save("titleDsp",0);
		}

		private void miTitleArea1_Click(object sender, System.EventArgs e) {
			areaMode = 1;
			chkTitleDsp(false);
			IoRegistry.Save("titleDsp",1);
		}

		private void miTitleArea2_Click(object sender, System.EventArgs e) {
			areaMode=2;
			chkTitleDsp(false);
			IoRegistry.Save("titleDsp",2);
		}

		private void miTitleBars_Click(object sender, System.EventArgs e) {

			chkTitleDsp(true);
			IoRegistry.Save("titleDsp",-1);
		}

		private void miColors_Click(object sender, System.EventArgs e) {
			showOptionsEvent();
		}

		public virtual void showOptionsEvent()
		{}

		/// <summary>
		/// Opens a web address through the shell, which hands it to the default handler.
		/// </summary>
		private void miForum_Click(object sender, System.EventArgs e) {
			Process p = new Process();
			p.StartInfo.FileName="http://www.vendor.example/index.php?link=forum";
			p.StartInfo.WindowStyle =ProcessWindowStyle.Normal;
			p.StartInfo.UseShellExecute=true;
			p.Start();
		}

		private void miWeb_Click(object sender, System.EventArgs e) {
			Process p = new Process();
			p.StartInfo.FileName="http://www.vendor.example/index.php?link=products";
			p.StartInfo.WindowStyle =ProcessWindowStyle.Normal;
			p.StartInfo.UseShellExecute=true;
			p.Start();
		}

		private void miUpdate_Click(object sender, System.EventArgs e) {
			Process p = new Process();
			// Runs the updater next to the executable with version, build and "true" as arguments.
			// With UseShellExecute false it starts directly.
			p.StartInfo.FileName=Application.StartupPath+"\\IoUpdate.exe";
			p.StartInfo.Arguments=IoAppSettings.NickVersion+" "+IoAppSettings.Build+" true";
			p.StartInfo.WindowStyle =ProcessWindowStyle.Normal;
			p.StartInfo.UseShellExecute=false;
			p.Start();
		}

		private void miBuy_Click(object sender, System.EventArgs e) {
			Process p = new Process();
			p.StartInfo.FileName="http://www.vendor.example/index.php?link=shop";
			p.StartInfo.WindowStyle =ProcessWindowStyle.Normal;
			p.StartInfo.UseShellExecute=true;
			p.Start();
		}


		private void miAuth_Click(object sender, System.EventArgs e) {
			IoRegistryProvider.serialForm.Show();
		}

		private void miAbout_Click(object sender, System.EventArgs e) {
			WelroNex.AppCore.About a = new WelroNex.AppCore.About();
			a.Show();
		}

		/// <summary>
		/// Layered extended window style (WS_EX_LAYERED). UpdateLayeredWindow in SetBitmap works
		/// only on windows created with it.
		/// </summary>
		const int layeredWindowStyle = 0x80000;
		protected override System.Windows.Forms.CreateParams CreateParams
		{
			get
			{
				System.Windows.Forms.CreateParams cp = base.CreateParams;
				cp.ExStyle |= layeredWindowStyle;
				return cp;
			}
		}

		/// <summary>
		/// Only 32 bpp ARGB bitmaps are accepted, because ULW_ALPHA with AC_SRC_ALPHA blends per
		/// pixel and then applies opacity as a constant alpha. The window size comes from imgForm,
		/// which refresh passes in as the bitmap. During the minimize animation the float location
		/// is used instead of Location.
		/// </summary>
		public void SetBitmap(Bitmap bitmap, byte opacity)
		{
			if (bitmap.PixelFormat != System.Drawing.Imaging.PixelFormat.Format32bppArgb)
				throw new ApplicationException("The bitmap must be 32ppp with alpha-channel.");

			IntPtr screenDc = Win32.GetDC(IntPtr.Zero);
			IntPtr memDc = Win32.CreateCompatibleDC(screenDc);
			IntPtr hBitmap = IntPtr.Zero;
			IntPtr hOldBitmap = IntPtr.Zero;
			int Hdelta=imgForm.Height;
		
			System.Drawing.Point desk;

			desk = new Point(Location.X, Location.Y);
			if(bMinAni==true)
			{
				desk = new Point((int)location.X, (int)location.Y);
			}


			try
			{
				hBitmap = bitmap.GetHbitmap(Color.FromArgb(0));
				hOldBitmap = Win32.SelectObject(memDc, hBitmap);
				Win32.Size newSize = new Win32.Size(imgForm.Width,Hdelta);
				Win32.Point sourceLocation = new Win32.Point(0, 0);
				Win32.Point newLocation = new Win32.Point(desk.X, desk.Y);
				Win32.BLENDFUNCTION blend = new Win32.BLENDFUNCTION();
				blend.BlendOp = Win32.AC_SRC_OVER;
				blend.BlendFlags = 0;
				blend.SourceConstantAlpha = opacity;
				blend.AlphaFormat = Win32.AC_SRC_ALPHA;
				Win32.UpdateLayeredWindow(this.Handle, screenDc, ref newLocation, ref newSize, memDc, ref sourceLocation,0, ref blend,Win32.ULW_ALPHA);
			}
			finally
			{
				Win32.ReleaseDC(IntPtr.Zero, screenDc);
				if (hBitmap != IntPtr.Zero)
				{
					Win32.SelectObject(memDc, hOldBitmap);
					Win32.DeleteObject(hBitmap);
				}
				Win32.DeleteDC(memDc);
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IoTraceForm));
			this.TimerCounter = new System.Windows.Forms.Timer(this.components);
			this.timer2 = new System.Windows.Forms.Timer(this.components);
			this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
			this.contextMainMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.miDetails = new System.Windows.Forms.ToolStripMenuItem();
			this.titleDisplayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.customizeColorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.optionsConnectionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.moreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.miMinimize = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.registerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.buyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.enterSerialToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.webToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.checkForUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.forumPostBugsIdeasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.websiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
			this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.timerPrc = new System.Windows.Forms.Timer(this.components);
			this.timerAni = new System.Windows.Forms.Timer(this.components);
			this.contextMainMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// TimerCounter
			// 
			this.TimerCounter.Interval = 50;
			this.TimerCounter.Tick += new System.EventHandler(this.TimerCounter_Tick);
			// 
			// timer2
			// 
			this.timer2.Interval = 250;
			this.timer2.Tick += new System.EventHandler(this.timer2_Elapsed);
			// 
			// notifyIcon1
			// 
			this.notifyIcon1.ContextMenuStrip = this.contextMainMenuStrip1;
			this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
			this.notifyIcon1.Text = "orangeNettrace 2006 loading...";
			this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
			// 
			// contextMainMenuStrip1
			// 
			this.contextMainMenuStrip1.BackColor = System.Drawing.Color.GhostWhite;
			this.contextMainMenuStrip1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.contextMainMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miDetails,
            this.titleDisplayToolStripMenuItem,
            this.toolStripMenuItem1,
            this.settingsToolStripMenuItem,
            this.customizeColorsToolStripMenuItem,
            this.optionsConnectionsToolStripMenuItem,
            this.toolStripMenuItem2,
            this.viewToolStripMenuItem,
            this.moreToolStripMenuItem,
            this.miMinimize,
            this.toolStripMenuItem3,
            this.registerToolStripMenuItem,
            this.buyToolStripMenuItem,
            this.enterSerialToolStripMenuItem,
            this.toolStripMenuItem4,
            this.webToolStripMenuItem,
            this.checkForUpdatesToolStripMenuItem,
            this.forumPostBugsIdeasToolStripMenuItem,
            this.websiteToolStripMenuItem,
            this.aboutToolStripMenuItem,
            this.toolStripMenuItem6,
            this.closeToolStripMenuItem});
			this.contextMainMenuStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Table;
			this.contextMainMenuStrip1.Name = "contextMainMenuStrip1";
			this.contextMainMenuStrip1.Size = new System.Drawing.Size(247, 430);
			// 
			// miDetails
			// 
			this.miDetails.Image = global::WelroNex.TraceCore.Properties.Resources.Performance_16;
			this.miDetails.Name = "miDetails";
			this.miDetails.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
			this.miDetails.Size = new System.Drawing.Size(246, 22);
			this.miDetails.Text = "Details";
			this.miDetails.Click += new System.EventHandler(this.miDetails_Click);
			// 
			// titleDisplayToolStripMenuItem
			// 
			this.titleDisplayToolStripMenuItem.Image = global::WelroNex.TraceCore.Properties.Resources.statistic;
			this.titleDisplayToolStripMenuItem.Name = "titleDisplayToolStripMenuItem";
			this.titleDisplayToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
			this.titleDisplayToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
			this.titleDisplayToolStripMenuItem.Text = "Statistic";
			this.titleDisplayToolStripMenuItem.Click += new System.EventHandler(this.miStatistic_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(243, 6);
			// 
			// settingsToolStripMenuItem
			// 
			this.settingsToolStripMenuItem.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.settingsToolStripMenuItem.Enabled = false;
			this.settingsToolStripMenuItem.ForeColor = System.Drawing.Color.White;
			this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
			this.settingsToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
			this.settingsToolStripMenuItem.Text = "Settings";
			this.settingsToolStripMenuItem.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
			this.settingsToolStripMenuItem.Visible = false;
			// 
			// customizeColorsToolStripMenuItem
			// 
			this.customizeColorsToolStripMenuItem.Image = global::WelroNex.TraceCore.Properties.Resources.palette;
			this.customizeColorsToolStripMenuItem.Name = "customizeColorsToolStripMenuItem";
			this.customizeColorsToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
			this.customizeColorsToolStripMenuItem.Text = "Customize Colors";
			this.customizeColorsToolStripMenuItem.Click += new System.EventHandler(this.miColors_Click);
			// 
			// optionsConnectionsToolStripMenuItem
			// 
			this.optionsConnectionsToolStripMenuItem.Image = global::WelroNex.TraceCore.Properties.Resources.ctxIco_options;
			this.optionsConnectionsToolStripMenuItem.Name = "optionsConnectionsToolStripMenuItem";
			this.optionsConnectionsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
			this.optionsConnectionsToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
			this.optionsConnectionsToolStripMenuItem.Text = "Options";
			this.optionsConnectionsToolStripMenuItem.Click += new System.EventHandler(this.miOptions_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(243, 6);
			// 
			// viewToolStripMenuItem
			// 
			this.viewToolStripMenuItem.Enabled = false;
			this.viewToolStripMenuItem.ForeColor = System.Drawing.Color.White;
			this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
			this.viewToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
			this.viewToolStripMenuItem.Text = "<View";
			this.viewToolStripMenuItem.Visible = false;
			// 
			// moreToolStripMenuItem
			// 
			this.moreToolStripMenuItem.Name = "moreToolStripMenuItem";
			this.moreToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E)));
			this.moreToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
			this.moreToolStripMenuItem.Text = "Expand";
			this.moreToolStripMenuItem.Click += new System.EventHandler(this.miMore_Click);
			// 
			// miMinimize
			// 
			this.miMinimize.Name = "miMinimize";
			this.miMinimize.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.M)));
			this.miMinimize.Size = new System.Drawing.Size(246, 22);
			this.miMinimize.Text = "Minimize (Send To Tray)";
			this.miMinimize.Click += new System.EventHandler(this.miMinimize_Click);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(243, 6);
			// 
			// registerToolStripMenuItem
			// 
			this.registerToolStripMenuItem.Enabled = false;
			this.registerToolStripMenuItem.Name = "registerToolStripMenuItem";
			this.registerToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
			this.registerToolStripMenuItem.Text = "Register";
			this.registerToolStripMenuItem.Visible = false;
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(243, 6);
			// 
			// webToolStripMenuItem
			// 
			this.webToolStripMenuItem.Enabled = false;
			this.webToolStripMenuItem.Name = "webToolStripMenuItem";
			this.webToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
			this.webToolStripMenuItem.Text = "Web";
			this.webToolStripMenuItem.Visible = false;
			// 
			// toolStripMenuItem6
			// 
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			this.toolStripMenuItem6.Size = new System.Drawing.Size(243, 6);
			// 
			// timerPrc
			// 
			this.timerPrc.Interval = 500;
			this.timerPrc.Tick += new System.EventHandler(this.timerPrc_Tick);
			// 
			// timerAni
			// 
			this.timerAni.Interval = 30;
			this.timerAni.Tick += new System.EventHandler(this.timerAni_Tick);
			// 
			// buyToolStripMenuItem
			// 
			this.buyToolStripMenuItem.Image = global::WelroNex.TraceCore.Properties.Resources.buy;
			this.buyToolStripMenuItem.Name = "buyToolStripMenuItem";
			this.buyToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
			this.buyToolStripMenuItem.Text = "Buy";
			this.buyToolStripMenuItem.Click += new System.EventHandler(this.miBuy_Click);
			// 
			// enterSerialToolStripMenuItem
			// 
			this.enterSerialToolStripMenuItem.Image = global::WelroNex.TraceCore.Properties.Resources.key_16;
			this.enterSerialToolStripMenuItem.Name = "enterSerialToolStripMenuItem";
			this.enterSerialToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
			this.enterSerialToolStripMenuItem.Text = "Enter Serial";
			this.enterSerialToolStripMenuItem.Click += new System.EventHandler(this.miAuth_Click);
			// 
			// checkForUpdatesToolStripMenuItem
			// 
			this.checkForUpdatesToolStripMenuItem.Image = global::WelroNex.TraceCore.Properties.Resources.update_16;
			this.checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
			this.checkForUpdatesToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.U)));
			this.checkForUpdatesToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
			this.checkForUpdatesToolStripMenuItem.Text = "Check For Updates";
			this.checkForUpdatesToolStripMenuItem.Click += new System.EventHandler(this.miUpdate_Click);
			// 
			// forumPostBugsIdeasToolStripMenuItem
			// 
			this.forumPostBugsIdeasToolStripMenuItem.Image = global::WelroNex.TraceCore.Properties.Resources.User_16;
			this.forumPostBugsIdeasToolStripMenuItem.Name = "forumPostBugsIdeasToolStripMenuItem";
			this.forumPostBugsIdeasToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
			this.forumPostBugsIdeasToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
			this.forumPostBugsIdeasToolStripMenuItem.Text = "Forum (Post Bugs, Ideas,..)";
			this.forumPostBugsIdeasToolStripMenuItem.Click += new System.EventHandler(this.miForum_Click);
			// 
			// websiteToolStripMenuItem
			// 
			this.websiteToolStripMenuItem.Image = global::WelroNex.TraceCore.Properties.Resources.io_ico_16;
			this.websiteToolStripMenuItem.Name = "websiteToolStripMenuItem";
			this.websiteToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
			this.websiteToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
			this.websiteToolStripMenuItem.Text = "Website";
			this.websiteToolStripMenuItem.Click += new System.EventHandler(this.miWeb_Click);
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Image = global::WelroNex.TraceCore.Properties.Resources.app_ico_16;
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
			this.aboutToolStripMenuItem.Text = "About";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.miAbout_Click);
			// 
			// closeToolStripMenuItem
			// 
			this.closeToolStripMenuItem.Image = global::WelroNex.TraceCore.Properties.Resources.ctxIco_exit;
			this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
			this.closeToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4)));
			this.closeToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
			this.closeToolStripMenuItem.Text = "Close";
			this.closeToolStripMenuItem.Click += new System.EventHandler(this.miClose_Click);
			// 
			// IoTraceForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(217, 108);
			this.ContextMenuStrip = this.contextMainMenuStrip1;
			this.ControlBox = false;
			this.ForeColor = System.Drawing.Color.White;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "IoTraceForm";
			this.ShowInTaskbar = false;
			this.Text = "orangeNettrace 2007";
			this.TopMost = true;
			this.DoubleClick += new System.EventHandler(this.FormMain_DoubleClick);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseUp);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseMove);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseDown);
			this.Load += new System.EventHandler(this.FormMain_Load);
			this.contextMainMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Graphics



		/// <summary>
		/// Grey outline brush that drawTextOut uses for the two upper offsets. brushB supplies the
		/// lower ones.
		/// </summary>
		SolidBrush brushW = new SolidBrush(Color.FromArgb(255,150,150,150));

		private ContextMenuStrip contextMainMenuStrip1;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Timer timerPrc;
		private System.Windows.Forms.NotifyIcon notifyIcon1;

		private System.Windows.Forms.Timer timerAni;
		private System.Windows.Forms.Timer TimerCounter;
		private System.Windows.Forms.Timer timer2;


		Image imgBarUpCap = new Bitmap(IoAppSettings.imgPath+"barUpCap.png");
		Image imgBarDnCap = new Bitmap(IoAppSettings.imgPath+"barDnCap.png");

		/// <summary>
		/// Clamped texture for the title-strip bars, so widths past the image do not repeat it.
		/// </summary>
		TextureBrush brushBars = new TextureBrush(Image.FromFile(IoAppSettings.imgPath+"barsActive.png"),WrapMode.Clamp);

		SolidBrush brushB = new SolidBrush(Color.FromArgb(255,0,0,0));
		#endregion

		/// <summary>
		/// alpha is the opacity handed to SetBitmap. alphaSet is its target: 150 while dragging, 0
		/// when minimizing, 255 otherwise.
		/// </summary>
		byte alpha=0;
		byte alphaSet=255;
		/// <summary>
		/// Size of the last full frame. setWindowState uses it as the start or end size of the
		/// minimize animation.
		/// </summary>
		Size size = new Size(0,0);
		/// <summary>
		/// Float position during the minimize animation, so sub-pixel steps accumulate. Location
		/// gets the truncated value.
		/// </summary>
		PointF location = new PointF(0,0);
		PointF minAniPos=new PointF(0,0);
		PointF minAniPosOrig=new PointF(0,0);
		SizeF minAniSize= new SizeF(0,0);
		SizeF minAniSizeDest= new SizeF(0,0);
		/// <summary>
		/// Panel expanded flag. It is toggled by double-click and by the Expand menu item.
		/// </summary>
		public bool bMore = false;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolStripMenuItem miDetails;
		private System.Windows.Forms.ToolStripMenuItem titleDisplayToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem customizeColorsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem optionsConnectionsToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem moreToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem miMinimize;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem registerToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem buyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem enterSerialToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem webToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem checkForUpdatesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem forumPostBugsIdeasToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem websiteToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
		private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
	}
}
