using System.Drawing;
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

		Bitmap result = (Bitmap)GaldeRioUtils.getAlphaImg(bmp, 155);

		Assert.Equal(100, result.GetPixel(0, 0).A);
		Assert.Equal(100, result.GetPixel(1, 2).A);
		Assert.Equal(0, result.GetPixel(2, 2).A);
		Assert.Equal(200, bmp.GetPixel(0, 0).A);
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

		IoGroupPanel network = (IoGroupPanel)list.Controls[0].Controls[0];
		IoGroupPanel system = (IoGroupPanel)list.Controls[0].Controls[1];
		int expanded = network.Height;
		Assert.Equal(3, network.Controls.Count);
		Assert.Equal(list.items[1].Bottom, expanded);

		list.expandGroup("Network", false);
		Assert.Equal(network.ioButton1.Height, network.Height);
		Assert.True(system.Height > system.ioButton1.Height);

		network.ioButton1.performClick();
		Assert.True(network.Expanded);
		Assert.Equal(expanded, network.Height);

		// A rebuild puts the same items into new group panels.
		list.refresh();
		Assert.False(list.items[0].IsDisposed);
		Assert.Same(list.Controls[0].Controls[0], list.items[1].Parent);
	}

	[Fact]
	public void SelectItemSelectsOneItemAndReportsIt()
	{
		IoObjectList list = new IoObjectList();
		list.Add(new IoRowItem());
		list.Add(new IoRowItem());
		list.refresh();
		int changes = 0;
		list.SelectionChanged += delegate { changes++; };

		list.SelectItem(1);
		list.SelectItem(0);

		Assert.Equal(2, changes);
		Assert.Equal(0, list.GetSelectedIndex());
		Assert.True(list.items[0].Selected);
		Assert.False(list.items[1].Selected);
	}

	[Fact]
	public void RegistryStoresTheDefaultThenKeepsWhatIsSaved()
	{
		TestHome.Init();

		Assert.Equal(7, IoRegistry.Load("testValue", 7));
		Assert.Equal(7, IoRegistryProvider.rgTsfs.GetValue("testValue"));

		IoRegistry.Save("testValue", "9");
		Assert.Equal("9", IoRegistry.Load("testValue", 7));
	}
}
