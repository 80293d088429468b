/*
 * Shows a borderless, topmost, semi-transparent window that follows the cursor during a
 * drag-and-drop. The window draws its BackgroundImage and, optionally, a coloured action label
 * beside it. A 20 ms timer moves the window next to the mouse and, after each state change, drives
 * a burst of repaints. Callers start the drag with doDrag and report the current drop target
 * through dragAction. QueryContinueDrag raises dragEnded and disposes the window when the drag is
 * dropped or cancelled. BackgroundImage must be set before the first paint, because OnPaint and
 * dragAction both read its size.
 */
using WelroNex.Gfx.Preferences;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace WelroNex.Gui {
  public class IoDragItem : System.Windows.Forms.Form {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Timer timer1;
    public event System.EventHandler dragEnded;
    private bool doActionAni=true;
    /// <summary>
    /// Each tick adds 20 from -100, so the position passes 400 after 26 ticks, at 420, which is
    /// about half a second of repaints.
    /// </summary>
    private int actionAniPos=-100;
    private string actionText="";
    public System.Windows.Forms.Control linkControl;
    private System.Drawing.SolidBrush actionBrush=new System.Drawing.SolidBrush(Color.Black);
    /// <summary>
    /// Holds the last width used for sizing, so Size is reassigned only when the text or image
    /// width changes.
    /// </summary>
    private int curWidth=0;

    public IoDragItem() {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }




    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing ) {
      if( disposing ) {
        if(components != null) {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.timer1 = new System.Windows.Forms.Timer(this.components);
      this.SuspendLayout();
      // 
      // timer1
      // 
      this.timer1.Enabled = true;
      this.timer1.Interval = 20;
      this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
      // 
      // DragItem
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.BackColor = System.Drawing.Color.White;
      this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.ClientSize = new System.Drawing.Size(172, 16);
      this.ControlBox = false;
      this.DoubleBuffered = true;
      this.Enabled = false;
      this.ForeColor = System.Drawing.Color.White;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Name = "DragItem";
      this.Opacity = 0.85;
      this.ShowInTaskbar = false;
      this.Text = "DragItem";
      this.TopMost = true;
      this.TransparencyKey = System.Drawing.Color.White;
      this.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.DragItem_QueryContinueDrag);
      this.Load += new System.EventHandler(this.Form1_Load);
      this.ResumeLayout(false);

    }


    private void Form1_Load(object sender, System.EventArgs e) {

    }
    private void timer1_Tick(object sender, System.EventArgs e) {
      // Places the window's top-left corner 6 pixels right of and below the cursor.
      Location=new Point(MousePosition.X+6,MousePosition.Y+6);
      this.TopMost=true;
      if (doActionAni==true){
        actionAniPos+=20;
        Refresh();
        if (actionAniPos>400){
          doActionAni=false;
          actionAniPos=-100;
        }
      }
    }

    protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) {
      if (actionText!=""){
        System.Drawing.SizeF textSize=e.Graphics.MeasureString(actionText,GaldeRioPreferences.fontSliderValue);
        // With a 16-pixel image and 100-pixel text, the window becomes 121 wide and as tall as the
        // image.
        if (textSize.Width!=curWidth){
          Size=new Size ((int)textSize.Width+BackgroundImage.Width+5,BackgroundImage.Height);
          curWidth=(int)textSize.Width;
        }
        e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
        e.Graphics.TextContrast=0;
        using (SolidBrush labelBrush=new SolidBrush(GaldeRioPreferences.colorBkg))
          e.Graphics.FillRectangle(labelBrush,BackgroundImage.Width-1,0,Width-BackgroundImage.Width,15);
        using (Pen labelPen=new Pen(GaldeRioPreferences.colorBase))
          e.Graphics.DrawRectangle(labelPen,BackgroundImage.Width-1,0,Width-BackgroundImage.Width,15);
        e.Graphics.DrawString(actionText,GaldeRioPreferences.fontSliderValue,actionBrush,BackgroundImage.Width,2);
      }else{
        if (BackgroundImage.Width!=curWidth){
          Size=new Size(BackgroundImage.Width,BackgroundImage.Height);
          curWidth=BackgroundImage.Width;
        }
      }
      e.Graphics.DrawImageUnscaled(BackgroundImage,0,0);
    }
    protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e) {
      // White is also the TransparencyKey, so any area left unpainted shows through.
      e.Graphics.Clear(Color.White);
    }
    // The drag window is disabled, and Mono ignores WM_CLOSE for a disabled form, so it is
    // disposed rather than closed.
    private void DragItem_QueryContinueDrag(object sender, System.Windows.Forms.QueryContinueDragEventArgs e) {

      if (e.Action==DragAction.Cancel){
        System.Console.WriteLine("cancel di");
        if (dragEnded!=null)
          dragEnded(this,null);
        // A cancel disposes the window only when linkControl is set, while a drop always disposes
        // it.
        if(linkControl!=null)
          Dispose();
      }
      if (e.Action==DragAction.Drop){
        System.Console.WriteLine("drop di");
        if (dragEnded!=null)
          dragEnded(this,null);
        Dispose();
      }
    }
    public void doDrag(object dragObj){
      // DoDragDrop does not return until the drag has ended, so QueryContinueDrag runs while this
      // call is still in progress.
      this.DoDragDrop(dragObj,DragDropEffects.All);
    }
    private DragActionState dragActionStateOld=DragActionState.None;
    public void dragAction(DragActionState dragActionState,string desc){
      // Repeating the same state is ignored, even if desc differs, so the label text only updates
      // when the state changes.
      if (dragActionState!=dragActionStateOld){
        dragActionStateOld=dragActionState;
        doActionAni=true;
        actionAniPos=-100;
        actionText="";
        if (dragActionState==DragActionState.None){
          Size=new Size (BackgroundImage.Width,BackgroundImage.Height);
        }
        else{
          // The window is widened by 200 until OnPaint measures the real label width.
          Size=new Size (BackgroundImage.Width+200,BackgroundImage.Height);
        }
        if (dragActionState==DragActionState.Text){
          actionBrush.Color=Color.DarkGreen;
          actionText="   "+desc;
        }
        if (dragActionState==DragActionState.Move){
          actionBrush.Color=Color.DarkGreen;
          actionText="Move to "+desc;
        }
        if (dragActionState==DragActionState.Merge){
          actionBrush.Color=Color.DarkRed;
          actionText="Merge With "+desc;
        }
        if (dragActionState==DragActionState.Delete){
          actionBrush.Color=Color.DarkRed;
          actionText="Delete";
        }
      }
    }
    // Draw Rounded CornerSection of Border
    private void drawReg( int w,int h,int r )
    {
      try
      {
        // Each AddArc call has diameter r and places one corner arc, so the joined path is a
        // rounded rectangle w by h. Setting it as the Region clips the window, and any exception
        // leaves the old region in place.
        System.Drawing.Drawing2D.GraphicsPath p=new System.Drawing.Drawing2D.GraphicsPath();
    p.AddArc( 0,0, r, r, 180, 90 );
    p.AddArc( w-r, 0, r, r, 270, 90 );
    p.AddArc( w-r, h-r, r, r, 0,90 );
    p.AddArc( 0,h-r, r, r, 90,90 );
        Region=new Region( p );
      }
      catch{}
    }
  }
}
