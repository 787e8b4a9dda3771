using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Drarovio.ScanApp.Controls;
using Drarovio.ScanApp.Controls.ImageBrowser;
using Xunit;

namespace Tests.ScanAppControls
{
	/// <summary>
	/// The thumbnail viewer's browser as DocThumbnailViewer sets it up (items 100 wide, 35 apart,
	/// a linked back 15 from its front, rows from x 30 and y 30), driven by mouse and keys.
	/// </summary>
	public class ThumbnailBrowserTests
	{
		class Browser : SingleDocumentImageBrowser
		{
			public readonly SimpleGroupId Group = new SimpleGroupId();
			public readonly List<int> Moves = new List<int>();
			public int Deselected;

			public Browser(int width, params bool[] linked)
			{
				GroupPadding = new Padding(30, 10, 30, 10);
				ItemSeparatorSize = new Size(35, 10);
				LinkedItemSeparatorWidth = 15;
				ItemSize = 100;
				Size = new Size(width, 400);
				AddGroup(Group);
				for (int i = 0; i < linked.Length; i++)
				{
					AddItemToGroup(Group, new SimpleItemId(i + 1, "page" + i, linked[i]), 0, linked[i], i == linked.Length - 1);
				}
				SelectedItemsMoved += delegate(object s, ImageBrowser<SimpleGroupId, SimpleItemId>.WithinGroupEventArgs e) { Moves.Add(e.ItemIndex); };
				ItemsDeselected += delegate { Deselected++; };
			}

			public void Press(int x, int y) { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
			public void Move(int x, int y) { OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, x, y, 0)); }
			public void Release(int x, int y) { OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
			public void Key(Keys keys) { OnKeyDown(new KeyEventArgs(keys)); }

			public List<int> Selected
			{
				get
				{
					List<int> pages = new List<int>();
					if (SelectedItemIds.Count > 0)
						foreach (SimpleItemId id in SelectedItemIds[Group]) pages.Add(id.PageNumber);
					return pages;
				}
			}
		}

		// A back side is drawn 15 from its front instead of 35, and wraps to the next row with its
		// front when the two don't fit.
		[Fact]
		public void LinkedBackSitsCloseToItsFront()
		{
			Browser wide = new Browser(800, false, false, true);
			wide.Press(150 + 135, 80);
			wide.Release(150 + 135, 80);
			Assert.Equal(new List<int> { 3 }, wide.Selected);

			Browser narrow = new Browser(340, false, false, true);
			narrow.Press(80, 200);
			narrow.Release(80, 200);
			Assert.Equal(new List<int> { 2 }, narrow.Selected);
		}

		// A click selects one page, shift with the arrows reaches from it, and dragging the selection
		// reports where it is dropped as the index to insert at; Clear reports the selection gone.
		[Fact]
		public void SelectionAndDragReportTheInsertIndex()
		{
			Browser browser = new Browser(800, false, false, false, false);
			browser.Press(80, 80);
			browser.Release(80, 80);
			Assert.Equal(1, browser.ActiveItemId.PageNumber);
			browser.Key(Keys.Right | Keys.Shift);
			browser.Key(Keys.Right | Keys.Shift);
			Assert.Equal(new List<int> { 1, 2, 3 }, browser.Selected);

			browser.Press(30 + 2 * 135 + 50, 80);
			browser.Move(600, 80);
			browser.Move(700, 80);
			browser.Release(700, 80);
			browser.Press(30 + 135 + 50, 80);
			browser.Move(100, 80);
			browser.Move(20, 80);
			browser.Release(20, 80);
			Assert.Equal(new List<int> { 4, 0 }, browser.Moves);

			browser.Clear();
			Assert.Equal(1, browser.Deselected);
			Assert.Null(browser.ActiveItemId);
		}

		// The outside scroll bar is told the content's height; a position past the end is brought
		// back and reported again.
		[Fact]
		public void ScrollPropertiesFollowTheContent()
		{
			Browser browser = new Browser(300, new bool[20]);
			ImageBrowser<SimpleGroupId, SimpleItemId>.SimpleScrollEventArgs last = null;
			browser.VScrollPropertiesChanged += delegate(object s, ImageBrowser<SimpleGroupId, SimpleItemId>.SimpleScrollEventArgs e) { last = e; };
			browser.Size = new Size(300, 200);
			Assert.Equal(200, last.LargeChange);
			Assert.Equal(20 + 10 + 10 * 120 + 9 * 10 + 10 + 5 - 1, last.Maximum);
			browser.ScrollToVerticalPosition(100000);
			Assert.Equal(last.Maximum - last.LargeChange + 1, last.Value);
		}

		// Thumbnails fit the size and keep the page's shape; a missing file gives none and leaves
		// nothing behind, its page is not extracted, and an unreadable one is refused.
		[Fact]
		public void ThumbnailsFitTheSizeAndKeepTheShape()
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
			using (Bitmap page = new Bitmap(200, 400))
			{
				page.Save(file, ImageFormat.Png);
			}
			using (ThumbnailProvider provider = new ThumbnailProvider())
			{
				Bitmap thumbnail = provider.GetThumbnail(file, 100);
				Assert.Equal(new Size(50, 100), thumbnail.Size);
				Assert.Same(thumbnail, provider.GetThumbnail(file, 100));
				Assert.Null(provider.GetThumbnail(file + ".missing", 100));
				using (IFImageAPI api = new IFImageAPI())
					Assert.Equal(-1, api.ExtractPage(file + ".missing", 0, file + ".page"));

				// A file that is no image is refused with the loader's reason.
				File.WriteAllText(file, "no image");
				Exception refused = Assert.Throws<IFImageAPIException>(() => provider.GetThumbnail(file, 50));
				Assert.Contains("Cannot load the image", refused.Message);
			}
			File.Delete(file);
		}
	}
}
