/*
 * Unit tests of the GaldeRioUtils image helpers, the IoObjectList, IoButton, IoProgressBar and
 * IoCloseAni controls, and IoRegistry. Images are built with Filled and checked pixel by pixel.
 * Protected On* methods are called by reflection, and timer-driven effects get time through
 * TestHome.PumpUntil. The registry test relies on TestHome's static constructor having loaded the
 * key.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using WelroNex.AppCore;
using WelroNex.Gfx.Utils;
using WelroNex.Gui;

public class LibraryTests
{
	static Bitmap Filled(Color color, int width, int height)
	{
		Bitmap bmp = new Bitmap(width, height);
		using (Graphics g = Graphics.FromImage(bmp))
			g.Clear(color);
		return bmp;
	}

	[Fact]
	public void ImgTransitionSlidesTheFirstImageOutToTheLeft()
	{
		Bitmap red = Filled(Color.Red, 10, 4);
		Bitmap blue = Filled(Color.Blue, 10, 4);

		// The third argument is the percentage moved: on these 10-pixel-wide images, 50 shifts by
		// 5, so red keeps columns 0 to 4 and blue fills 5 to 9.
		Bitmap start = GaldeRioUtils.getImgTransition(red, blue, 0);
		Bitmap half = GaldeRioUtils.getImgTransition(red, blue, 50);
		Bitmap end = GaldeRioUtils.getImgTransition(red, blue, 100);

		Assert.Equal(red.Size, half.Size);
		Assert.Equal(Color.Red.ToArgb(), start.GetPixel(9, 2).ToArgb());
		Assert.Equal(Color.Red.ToArgb(), half.GetPixel(4, 2).ToArgb());
		Assert.Equal(Color.Blue.ToArgb(), half.GetPixel(5, 2).ToArgb());
		Assert.Equal(Color.Blue.ToArgb(), end.GetPixel(0, 2).ToArgb());
	}

	[Fact]
	public void AlphaImgLowersEveryPixelWithAFloorOfZero()
	{
		// 9 pixels: eight in the four-pixel passes, the last in the remainder loop.
		Bitmap bmp = Filled(Color.FromArgb(200, 10, 20, 30), 3, 3);
		bmp.SetPixel(2, 2, Color.FromArgb(50, 10, 20, 30));

		// With 155 each alpha drops by 255 - 155 = 100, so 200 becomes 100 and 50 stops at 0; the
		// source bitmap keeps its alpha.
		Bitmap result = (Bitmap)GaldeRioUtils.getAlphaImg(bmp, 155);

		Assert.Equal(100, result.GetPixel(0, 0).A);
		Assert.Equal(100, result.GetPixel(1, 2).A);
		Assert.Equal(0, result.GetPixel(2, 2).A);
		Assert.Equal(200, bmp.GetPixel(0, 0).A);
	}

	[Fact]
	public void SmoothWithAlphaFiltersEachChannelOnItsOwn()
	{
		// With weight 0 the centre becomes the mean of its eight neighbours, alpha included.
		Bitmap bmp = Filled(Color.FromArgb(10, 20, 30), 3, 3);
		// The transparent centre only comes back as the exact opaque colour if alpha is averaged
		// too: eight alphas of 255 average to 255.
		bmp.SetPixel(1, 1, Color.Transparent);

		Assert.True(GaldeRioUtils.Smooth(bmp, 0, true));

		Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), bmp.GetPixel(1, 1).ToArgb());
	}

	[Fact]
	public void ResaturateKeepsEveryRowOnItsOwnPixels()
	{
		// Three 24-bit pixels take 9 bytes, and each row is padded to 12.
		Bitmap bmp = Filled(Color.FromArgb(200, 100, 0), 3, 2);

		// The expected 150, 100, 50 is each channel moved halfway toward the pixel mean of 100;
		// checking row 1 catches a wrong row stride.
		Bitmap result = (Bitmap)GaldeRioUtils.getReSurateImg(bmp, 50);

		Assert.Equal(Color.FromArgb(150, 100, 50).ToArgb(), result.GetPixel(0, 1).ToArgb());
		Assert.Equal(Color.FromArgb(150, 100, 50).ToArgb(), result.GetPixel(2, 1).ToArgb());
	}

	[Fact]
	public void ObjectListGroupsCollapseToTheirHeader()
	{
		IoObjectList list = new IoObjectList();
		foreach (string group in new[] { "Network", "Network", "System" })
		{
			IoRowItem row = new IoRowItem();
			row.GroupId = group;
			list.Add(row);
		}
		list.refresh();

		// The list's first child holds one panel per GroupId; Network holds its header button and
		// two rows, and expanded it ends at its last row's bottom.
		IoGroupPanel network = (IoGroupPanel)list.Controls[0].Controls[0];
		IoGroupPanel system = (IoGroupPanel)list.Controls[0].Controls[1];
		int expanded = network.Height;
		Assert.Equal(3, network.Controls.Count);
		Assert.Equal(list.items[1].Bottom, expanded);

		// Collapsing by id shrinks only that panel to its header, and clicking the header restores
		// the same height.
		list.expandGroup("Network", false);
		Assert.Equal(network.ioButton1.Height, network.Height);
		Assert.True(system.Height > system.ioButton1.Height);

		network.ioButton1.performClick();
		Assert.True(network.Expanded);
		Assert.Equal(expanded, network.Height);

		// A rebuild puts the same items into new group panels and disposes every old one.
		list.refresh();
		Assert.False(list.items[0].IsDisposed);
		Assert.Same(list.Controls[0].Controls[0], list.items[1].Parent);
		Assert.True(network.IsDisposed);
		Assert.True(system.IsDisposed);
	}

	[Fact]
	public void ObjectListPlacesEachItemInItsGroupAndColumn()
	{
		IoObjectList list = new IoObjectList();
		list.Columns = 3;
		foreach (string group in new[] { "Network", "System", "Network", "Network" })
		{
			IoRowItem row = new IoRowItem();
			row.GroupId = group;
			list.Add(row);
		}
		list.refresh();

		// Each column is a third of the panel wide. The second and third Network rows sit one and
		// two columns over, one pixel left of the boundary, on the first row's line.
		int column = list.Controls[0].Width / 3;
		Assert.Same(list.Controls[0].Controls[0], list.items[2].Parent);
		Assert.Equal(column - 1, list.items[2].Left);
		Assert.Equal(2 * column - 1, list.items[3].Left);
		Assert.Equal(list.items[0].Top, list.items[3].Top);
	}

	[Fact]
	public void SelectItemSelectsOneItemAndReportsIt()
	{
		IoObjectList list = new IoObjectList();
		list.Add(new IoRowItem());
		list.Add(new IoRowItem());
		list.refresh();
		int changes = 0;
		// Counted before selecting, so both SelectItem calls must raise the event, and removing
		// the selected item leaves -1.
		list.SelectionChanged += delegate { changes++; };

		list.SelectItem(1);
		list.SelectItem(0);

		Assert.Equal(2, changes);
		Assert.Equal(0, list.GetSelectedIndex());
		Assert.True(list.items[0].Selected);
		Assert.False(list.items[1].Selected);

		list.Remove(list.items[0]);
		Assert.Equal(-1, list.GetSelectedIndex());
	}

	[Fact]
	public void ControlReportsPressesAndStopsAnimatingOnceDisposed()
	{
		IoButton button = new IoButton();
		int presses = 0;
		button.MouseDown += delegate { presses++; };
		// OnMouseDown is protected, so reflection raises MouseDown as a real press would.
		typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
			.Invoke(button, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
		Assert.Equal(1, presses);

		// A hover glow fades on the shared timer's ticks, but not on a disposed control.
		button.Dispose();
		button.aniHover = 255;
		TestHome.PumpUntil(() => false, 1);
		Assert.Equal(255, button.aniHover);
	}

	[Fact]
	public void TrackBarShowsItsPickerAtTheLowestValue()
	{
		IoProgressBar bar = new IoProgressBar();
		bar.Size = new Size(100, 20);
		bar.TrackBar = true;
		bar.Value = bar.Minimum;
		// The picker slides to the new value on the shared timer's ticks.
		TestHome.PumpUntil(() => false, 1);
		Bitmap shown = new Bitmap(100, 20);
		using (Graphics g = Graphics.FromImage(shown))
			typeof(Control).GetMethod("OnPaint", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(bar, new object[] { new PaintEventArgs(g, new Rectangle(0, 0, 100, 20)) });

		// The background is the same across the width; the picker is centred on the inner left
		// border.
		Assert.NotEqual(shown.GetPixel(50, 14), shown.GetPixel(2, 14));
	}

	[Fact]
	public void CloseAnimationStopsCountingOnceItsWindowIsGone()
	{
		IoCloseAni ani = new IoCloseAni(Filled(Color.Red, 20, 20), new Point(50, 50));
		Assert.True(TestHome.PumpUntil(() => ani.IsDisposed, 5));

		// ia is private and is read by reflection; after disposal, another second of ticks must
		// leave it unchanged.
		FieldInfo countdown = typeof(IoCloseAni).GetField("ia", BindingFlags.NonPublic | BindingFlags.Instance);
		int left = (int)countdown.GetValue(ani);
		TestHome.PumpUntil(() => false, 1);
		Assert.Equal(left, (int)countdown.GetValue(ani));
	}

	[Fact]
	public void RegistryStoresTheDefaultThenKeepsWhatIsSaved()
	{
		TestHome.Init();

		// A missing value is written with its default and returned; a saved value then wins and
		// comes back as the string "9", not as an int.
		Assert.Equal(7, IoRegistry.Load("testValue", 7));
		Assert.Equal(7, IoRegistryProvider.rgTsfs.GetValue("testValue"));

		IoRegistry.Save("testValue", "9");
		Assert.Equal("9", IoRegistry.Load("testValue", 7));
	}
}
