/*
 * Makes WinForms menu items owner-drawn and paints them from markers in each item's text: "-" is a
 * separator, "x" a title bar with a close image, "$NN" picks an icon by index, ">" marks a group
 * item, "<" a header, "(...)" a parameter drawn in red and " " a spacer. A constructor walks the
 * given menu, sets OwnerDraw and attaches OnMeasureItem and OnDrawItem to each item it reaches.
 * Windows then asks OnMeasureItem for a size before calling OnDrawItem. The fonts, brushes, pen
 * and icon array are fields shared by every item wired through one instance.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

using WelroNex.Gui;
using WelroNex.Gui.Menu;
using WelroNex.TraceCore;

namespace WelroNex.Gui.Menu
{
	public class ioMenuItems
	{
		/// <summary>
		/// Only the ContextMenu and MainMenu constructors replace this; with the MenuItem
		/// constructor it stays empty, so "$" items there have no icon to index.
		/// </summary>
		Image[] icons = new Image[0];

		/// <summary>
		/// OnDrawItem reassigns this on every call to fontDefault or fontNormal, so this first
		/// value is never used for drawing.
		/// </summary>
		Font font = new Font("Verdana",8.0f);
		Font fontNormal = new Font("Verdana",8.0f, FontStyle.Regular);
		Font fontDefault = new Font("Verdana",8.0f, FontStyle.Bold);
		Font fontRed = new Font("Verdana",7.0f, FontStyle.Regular);
		Font fontGroup = new Font("Verdana",6.0f, FontStyle.Bold);

		SolidBrush brushFontSel = new SolidBrush(Color.Black);
		SolidBrush brushFont = new SolidBrush(Color.DimGray);
		SolidBrush brushFontRed = new SolidBrush(Color.Red);
		SolidBrush brushFontGroup = new SolidBrush(Color.White);
		SolidBrush brushGroup = new SolidBrush( Color.LightSteelBlue );
		
		Pen penSeperator = new Pen(new SolidBrush(Color.LightSteelBlue),1);
		

		/// <summary>
		/// Walks at most three levels (items, their children, grandchildren); anything deeper keeps
		/// standard system drawing.
		/// </summary>
		public ioMenuItems(ContextMenu cntxMnu, Image[] _icons)
		{
			Console.WriteLine("init io menu");

			icons = _icons;

			for ( int i=0;i<cntxMnu.MenuItems.Count;i++ )
			{
				cntxMnu.MenuItems[ i ].OwnerDraw   = true;
				cntxMnu.MenuItems[ i ].MeasureItem+= new MeasureItemEventHandler(OnMeasureItem);
				cntxMnu.MenuItems[ i ].DrawItem   += new DrawItemEventHandler( OnDrawItem );

				if ( cntxMnu.MenuItems[ i ].IsParent == true )
				{
					for ( int ii=0;ii<cntxMnu.MenuItems[ i ].MenuItems.Count;ii++ )
					{
						cntxMnu.MenuItems[ i ].MenuItems[ ii ].OwnerDraw   = true;
						cntxMnu.MenuItems[ i ].MenuItems[ ii ].MeasureItem += new MeasureItemEventHandler(OnMeasureItem);
						cntxMnu.MenuItems[ i ].MenuItems[ ii ].DrawItem   += new DrawItemEventHandler( OnDrawItem );
						
						if ( cntxMnu.MenuItems[ i ].MenuItems[ ii ].IsParent == true )
						{
							for ( int iii=0;iii<cntxMnu.MenuItems[ i ].MenuItems[ ii ].MenuItems.Count;iii++ )
							{
								cntxMnu.MenuItems[ i ].MenuItems[ ii ].MenuItems[ iii ].OwnerDraw   = true;
								cntxMnu.MenuItems[ i ].MenuItems[ ii ].MenuItems[ iii ].MeasureItem += new MeasureItemEventHandler(OnMeasureItem);
								cntxMnu.MenuItems[ i ].MenuItems[ ii ].MenuItems[ iii ].DrawItem   += new DrawItemEventHandler( OnDrawItem );
							}
						}
					}
				}
			}
		}

		public ioMenuItems(MainMenu cntxMnu, Image[] _icons)
		{
			Console.WriteLine("init io menu");

			icons = _icons;

			for ( int i=0;i<cntxMnu.MenuItems.Count;i++ )
			{
				cntxMnu.MenuItems[ i ].OwnerDraw   = true;
				cntxMnu.MenuItems[ i ].MeasureItem+= new MeasureItemEventHandler(OnMeasureItem);
				cntxMnu.MenuItems[ i ].DrawItem   += new DrawItemEventHandler( OnDrawItem );
		
				if ( cntxMnu.MenuItems[ i ].IsParent == true )
				{
					for ( int ii=0;ii<cntxMnu.MenuItems[ i ].MenuItems.Count;ii++ )
					{
						cntxMnu.MenuItems[ i ].MenuItems[ ii ].OwnerDraw   = true;
						cntxMnu.MenuItems[ i ].MenuItems[ ii ].MeasureItem += new MeasureItemEventHandler(OnMeasureItem);
						cntxMnu.MenuItems[ i ].MenuItems[ ii ].DrawItem   += new DrawItemEventHandler( OnDrawItem );
						
						if ( cntxMnu.MenuItems[ i ].MenuItems[ ii ].IsParent == true )
						{
							for ( int iii=0;iii<cntxMnu.MenuItems[ i ].MenuItems[ ii ].MenuItems.Count;iii++ )
							{
								cntxMnu.MenuItems[ i ].MenuItems[ ii ].MenuItems[ iii ].OwnerDraw   = true;
								cntxMnu.MenuItems[ i ].MenuItems[ ii ].MenuItems[ iii ].MeasureItem += new MeasureItemEventHandler(OnMeasureItem);
								cntxMnu.MenuItems[ i ].MenuItems[ ii ].MenuItems[ iii ].DrawItem   += new DrawItemEventHandler( OnDrawItem );
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Wires only the direct children of the given item, one level deep; the item itself is
		/// left as it is.
		/// </summary>
		public ioMenuItems(MenuItem cntxMnu)
		{
			Console.WriteLine("init io menu");

			for ( int i=0;i<cntxMnu.MenuItems.Count;i++ )
			{
				cntxMnu.MenuItems[ i ].OwnerDraw   = true;
				cntxMnu.MenuItems[ i ].MeasureItem+= new MeasureItemEventHandler(OnMeasureItem);
				cntxMnu.MenuItems[ i ].DrawItem   += new DrawItemEventHandler( OnDrawItem );
			}
		}

		public void OnDrawItem(object sender,DrawItemEventArgs e)
		{
			MenuItem mnu = (MenuItem) sender;

			//
			// bold 
			//
			if ( mnu.DefaultItem == true )
				font = fontDefault;
			else
				font = fontNormal;

			e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

			Font   fontDef  = SystemInformation.MenuFont;
			SolidBrush  _brushSelected = null;

			string cmd		= mnu.Text;
			string cmdParam	= "";

			Image  imgCommand = null;

			bool isSelected   = false;
			bool isHideBorder = false;
			bool isCloseBtn   = false;
			bool isGroup	  = false;
			bool isHeader	  = false;

			//
			// separator
			//
			if ( mnu.Text == ("-"))
			{
				isHideBorder   = true;
			}


			//
			// close button
			//
			if ( mnu.Text == ("x"))
			{
				isCloseBtn   = true;
			}

			//
			// device commands?
			//
			if ( cmd.StartsWith("$") == true )
			{
				// Expects exactly two digits after "$": "$03Open" gives index 3, image icons[3]
				// and text "Open". Convert.ToInt32 throws on non-digits, and the index must be
				// inside icons.
				string strIndex = cmd.Substring(1,2);
				int index = Convert.ToInt32(strIndex);

				imgCommand = icons[ index ];

				int len = cmd.Length;
				cmd   = cmd.Substring(3,len-3);
				cmd   = ("" + cmd);
			}

			//
			// is it device command group text 
			//
			if ( cmd.StartsWith(">") == true )
			{
				// Group items later get a one-pixel brushGroup line on their left and right edges.
				isGroup = true;

				int len = cmd.Length;

				cmd   = cmd.Substring(1,len-1);
				cmd   = ("" + cmd);
			}

			//
			// is it device command group title
			//
			if ( cmd.StartsWith("<") == true )
			{
				isHeader = true;

				int len = cmd.Length;

				cmd   = cmd.Substring(1,len-1);
				cmd   = ("" + cmd);
			}
			
			// Splits "Name(param)" and assumes the text ends with ')': for "Speed(fast)" nParam is
			// 5, the parameter is Substring(6, 11-5-2) = "fast" and cmd becomes "Speed".
			int nParam  = cmd.IndexOf("(", 0, cmd.Length);
			if ( nParam != -1 )
			{
				 cmdParam   = cmd.Substring(nParam+1, cmd.Length-nParam-2);
				 cmd		= cmd.Substring(0,nParam);
			}

		
			// The six leading spaces leave room for the 14-pixel icon drawn at Left+4.
			cmd = "      "+cmd;

			// The "x" item is painted as a title bar from iconProvider images and returns early,
			// so no background brush is created for it.
			if ( isCloseBtn == true )
			{
				e.Graphics.FillRectangle( SystemBrushes.Menu, e.Bounds);
				e.Graphics.DrawImage    (IoTraceForm.iconProvider.imgHead, e.Bounds );

				e.Graphics.DrawImageUnscaled    (IoTraceForm.iconProvider.imgTitle, 2,0 );
				if ( (e.State & DrawItemState.Selected) != 0 )
					e.Graphics.DrawImage( IoTraceForm.iconProvider.imgCloseOver,e.Bounds.Width-11+0,0,11,11 );
				else
					e.Graphics.DrawImage( IoTraceForm.iconProvider.imgClose,e.Bounds.Width-11+0,0,11,11 ); 
				
				return;
			}

			//
			// header bkg
			//
			else if ( isHeader == true )
			{
				_brushSelected = new SolidBrush( System.Drawing.Color.LightSteelBlue );
			}
			//
			// default bkg
			//
			else
			{	
				// Selected and HotLight both mark the item as selected; isSelected stays true even
				// when the following chain replaces the brush, so a selected item paints imgSel
				// instead of the fill.
				if ( (e.State & DrawItemState.Selected) != 0 )
				{
					_brushSelected = new SolidBrush( Color.FromArgb(100, 0,0,255) );				
					isSelected	   = true;
				}
					
				if( (e.State & DrawItemState.HotLight) != 0 )
				{
					_brushSelected = new SolidBrush( Color.FromArgb(100, 0,0,255) );				
					isSelected	   = true;
				}
				else if ( mnu.IsParent == true )
					_brushSelected = new SolidBrush( Color.FromArgb(250,250,255));				
				else
					_brushSelected = new SolidBrush( SystemColors.Menu );
			
			}

			if ( isSelected == true && mnu.Enabled ==true )
			{
				e.Graphics.DrawString(cmd               , font, brushFontSel, e.Bounds.Left,e.Bounds.Top+2);
				if ( cmdParam.Length > 0 )
					e.Graphics.DrawString(cmdParam          , fontRed, brushFontRed, e.Bounds.Left+85,e.Bounds.Top+2);
			}

			// The " " spacer never gets the selection image, even when selected.
			if ( isSelected == true && mnu.Text != " " )
			{
				e.Graphics.DrawImage(IoTraceForm.iconProvider.imgSel,e.Bounds);			
			}
			else
			{
				e.Graphics.FillRectangle( _brushSelected, e.Bounds);
			}

			//
			// draw group lines
			//
			if ( isGroup == true )
			{
				e.Graphics.FillRectangle( brushGroup, e.Bounds.Left,e.Bounds.Top, 1, e.Bounds.Bottom-e.Bounds.Top);
				e.Graphics.FillRectangle( brushGroup, e.Bounds.Right-1,e.Bounds.Top, 1, e.Bounds.Bottom-e.Bounds.Top);
			}

			// A separator's measured height is 1, so this single line along its top edge is all
			// that shows.
			if ( isHideBorder == true )
			{
				e.Graphics.DrawLine( penSeperator,new Point(e.Bounds.Left,e.Bounds.Top),new Point(e.Bounds.Right,e.Bounds.Top));
			}
			else
			{
				// Disabled items get no text here; OnMeasureItem gives them a height of 0.
				if ( isSelected == false  && mnu.Enabled == true)
				{
					e.Graphics.DrawString(cmd               , font, brushFont, e.Bounds.Left,e.Bounds.Top+2);
					if ( cmdParam.Length > 0 )
						e.Graphics.DrawString(cmdParam          , fontRed, brushFontRed, e.Bounds.Left+85,e.Bounds.Top+2);
				}

				if ( isHeader == true )
				{
					// Header text is drawn at Left-15 in the small white bold font, shifting left
					// past part of the six-space prefix.
					e.Graphics.DrawString(cmd               , fontGroup , brushFontGroup, e.Bounds.Left+-15,e.Bounds.Top);
				}
			}

			//image
			if ( imgCommand != null )
			{
				e.Graphics.DrawImage(imgCommand, e.Bounds.Left+4,e.Bounds.Top+2,14,14);
			}
			// The brush is created anew for each draw, so it is released here.
			_brushSelected.Dispose();

			
		}

		public void OnMeasureItem(object sender, MeasureItemEventArgs e)
		{
			MenuItem mnu	= (MenuItem)sender;

			{
				// Width is estimated at 6 pixels per character plus 30, from the raw text with its
				// markers: "Open" gives 54, and any text containing "(" loses 35.
				e.ItemWidth  = mnu.Text.Length*6+30;

				int nParam  = mnu.Text.IndexOf("(", 0, mnu.Text.Length);
				if ( nParam != -1 )
					e.ItemWidth  = e.ItemWidth - 35;


				// The first matching case wins: "-" 1, "x" 15, "<" 10, hidden or disabled 0,
				// anything else 21.
				if ( mnu.Text == ("-") )
					e.ItemHeight = 1; 
				else if ( mnu.Text == ("x") )
					e.ItemHeight = 15; 
				else if ( mnu.Text.StartsWith("<") == true )
					e.ItemHeight = 10;
				else if ( mnu.Visible  == false )
					e.ItemHeight = 0;
				else if ( mnu.Enabled  == false )
					e.ItemHeight = 0;
				else 
					e.ItemHeight = 21;
			}

			// Checked after the chain, so a " " spacer ends at height 10 instead of the 21 it
			// would get there.
			if ( mnu.Text == (" "))
			{
				e.ItemHeight = 10;
			}
		}
	}
}
