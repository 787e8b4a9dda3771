/*
 * Tests for Document: each scanned side is written as an output image, a master and a .results
 * file, and ScannedDocument hands three sheets to AddSheet. The tests then check page order, how
 * backs link to fronts, conversion to TIFF, JPEG and PDF, and the viewer's page commands. Links
 * and Ink read back the document's order and each page's colour. xUnit builds a new instance for
 * each test, so each test gets its own folders, and Dispose deletes them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Drarovio.Shared.DataTypes;
using Kofax.Eclipse.Toolkit.DrarovioRequest;
using Kofax.Eclipse.Toolkit.Pages;
using Xunit;

namespace Tests.SharedDataTypes
{
	public class DocumentTests : IDisposable
	{
		/// <summary>
		/// Scanned sides are written here first; AddSheet then moves their files into the document.
		/// </summary>
		private readonly string m_ScanFolder = TestPages.NewFolder();
		private readonly string m_OutputFolder = TestPages.NewFolder();

		public void Dispose()
		{
			Directory.Delete(m_ScanFolder, true);
			Directory.Delete(m_OutputFolder, true);
		}

		/// <summary>A scanned side as the scan worker hands it over: output image, master and results.</summary>
		private PageInfo Side(string name, Color ink)
		{
			string output = TestPages.Write(m_ScanFolder, name + ".png", ink);
			string master = TestPages.Write(m_ScanFolder, name + "_m.png", ink);
			// The results file holds the side's name, so a test can check that results follow
			// their page through moves and swaps.
			File.WriteAllText(output + ".results", name);
			// The page is built on the master image, and the output image is set on it afterwards,
			// as the scan worker does.
			Page page = new Page(new Kofax.Eclipse.Toolkit.Pages.Image(master), Page.ImageType.CxImage);
			page.OutputImage = new Kofax.Eclipse.Toolkit.Pages.Image(output);
			return new PageInfo(page);
		}

		/// <summary>Three sheets: red front and blue back, a green front alone, black front and grey back.</summary>
		private Document ScannedDocument()
		{
			Document document = new Document(m_OutputFolder);
			document.AddSheet(Side("a", Color.Red), Side("b", Color.Blue));
			// A PageInfo with no page is a sheet with no back, so the three sheets give five
			// pages, not six.
			document.AddSheet(Side("c", Color.Green), new PageInfo(null));
			document.AddSheet(Side("d", Color.Black), Side("e", Color.Gray));
			return document;
		}

		/// <summary>
		/// Compares each page path with the one before it, starting from an empty path. For the
		/// scanned document this gives false, true, false, false, true: true at the two backs.
		/// </summary>
		private static List<bool> Links(Document document)
		{
			List<bool> links = new List<bool>();
			string previous = string.Empty;
			foreach (string page in document.OutputPageFullPaths)
			{
				links.Add(Document.IsPageLinked(previous, page));
				previous = page;
			}
			return links;
		}

		private static Color Ink(string file)
		{
			using (Bitmap page = new Bitmap(file))
			{
				// A point the tests expect to carry the side's ink.
				return page.GetPixel(60, 40);
			}
		}

		// The scan worker hands each sheet to AddSheet and converts the document at the end: the
		// pages' files move into the document, and the output folder gets the chosen file type.
		[Fact]
		public void ScannedSheetsAreConvertedIntoTheOutputFolder()
		{
			Document document = ScannedDocument();
			Assert.Equal(5, document.PageCount);
			Assert.Equal(new List<bool> { false, true, false, false, true }, Links(document));
			// AddSheet moved the side's files out of the scan folder.
			Assert.False(File.Exists(Path.Combine(m_ScanFolder, "a.png")));
			// Indexes start at 0, so page 1 is the blue back "b".
			Assert.True(File.Exists(document.GetMasterImageFile(1)));
			Assert.Equal("b", File.ReadAllText(document.GetOutputImageFile(1) + ".results"));

			// Multipage TIFF output is one file with one frame per page.
			document.ConvertDocument(Document.OutputType.MultipageTiff, "Scan", 0);
			using (System.Drawing.Image tiff = System.Drawing.Image.FromFile(Path.Combine(m_OutputFolder, "Scan.tif")))
			{
				Assert.Equal(5, tiff.GetFrameCount(FrameDimension.Page));
			}

			// JPEG output is one file per page, numbered with three digits, at quality 90.
			document.ConvertDocument(Document.OutputType.Jpeg, "Scan", 90);
			for (int page = 1; page <= 5; page++)
			{
				Assert.True(File.Exists(Path.Combine(m_OutputFolder, string.Format("Scan_{0:D3}.jpg", page))));
			}
			Color second = Ink(Path.Combine(m_OutputFolder, "Scan_002.jpg"));
			// JPEG is lossy, so the blue is checked by ranges rather than an exact match.
			Assert.True(second.B > 200 && second.R < 50, "page 2 is the blue back: " + second);
		}

		[Fact]
		public void ConversionNeedsPagesAndAKnownType()
		{
			Document empty = new Document(m_OutputFolder);
			Assert.False(empty.HasPages);
			Assert.Throws<Exception>(() => empty.ConvertDocument(Document.OutputType.PDF, "Scan", 0));

			Document document = ScannedDocument();
			// Plain PDF converts, but PDFText throws on these pages.
			Assert.Throws<Exception>(() => document.ConvertDocument(Document.OutputType.PDFText, "Scan", 0));
			document.ConvertDocument(Document.OutputType.PDF, "Scan", 0);
			string pdf = File.ReadAllText(Path.Combine(m_OutputFolder, "Scan.pdf"));
			Assert.StartsWith("%PDF-", pdf);
			Assert.Contains("/Count 5", pdf);
		}

		// The viewer's page commands: delete, move, swap, rotate and rescan.
		[Fact]
		public void DeleteAndMoveKeepSheetsTogether()
		{
			Document document = ScannedDocument();
			List<int> moved;
			// Moving the d/e sheet (pages 3 and 4) to the front gives the order d, e, a, b, c,
			// with the moved pages now at 0 and 1.
			document.MovePages(new int[] { 3, 4 }, 0, out moved);
			Assert.Equal(new List<int> { 0, 1 }, moved);
			Assert.Equal(new List<bool> { false, true, false, true, false }, Links(document));
			Assert.Equal(Color.Black.ToArgb(), Ink(document.GetOutputImageFile(0)).ToArgb());

			// Moving page 0 to position 5 sends "d" to the end: e, a, b, c, d.
			document.MovePages(new int[] { 0 }, 5, out moved);
			Assert.Equal(new List<int> { 4 }, moved);
			Assert.Equal(Color.Black.ToArgb(), Ink(document.GetOutputImageFile(4)).ToArgb());

			string deleted = document.GetOutputImageFile(1);
			// Deleting pages 3 and 1 ("c" and "a") leaves e, b, d; the deleted page's image and
			// results files are removed.
			document.DeletePages(new int[] { 3, 1 });
			Assert.Equal(3, document.PageCount);
			Assert.False(File.Exists(deleted));
			Assert.False(File.Exists(deleted + ".results"));
			Assert.Equal(Color.Blue.ToArgb(), Ink(document.GetOutputImageFile(1)).ToArgb());
		}

		[Fact]
		public void SwapTurnsOverASheet()
		{
			Document document = ScannedDocument();
			// A lone page of a two-sided sheet can be swapped, and so can {2, 4}; the one-sided
			// sheet alone cannot, and neither can {0, 1, 2}.
			Assert.True(document.CanBeSwapped(new int[] { 0 }));
			Assert.True(document.CanBeSwapped(new int[] { 2, 4 }));
			Assert.False(document.CanBeSwapped(new int[] { 2 }));
			Assert.False(document.CanBeSwapped(new int[] { 0, 1, 2 }));

			List<int> pages = new List<int> { 1 };
			string result;
			// Swapping page 1 widens the selection to both sides of its sheet, [0, 1]. The output,
			// master and results trade places, but the linking stays the same.
			Assert.True(document.SwapPages(ref pages, out result));
			Assert.Equal(new List<int> { 0, 1 }, pages);
			Assert.Equal(Color.Blue.ToArgb(), Ink(document.GetOutputImageFile(0)).ToArgb());
			Assert.Equal(Color.Red.ToArgb(), Ink(document.GetMasterImageFile(1)).ToArgb());
			Assert.Equal("a", File.ReadAllText(document.GetOutputImageFile(1) + ".results"));
			Assert.Equal(new List<bool> { false, true, false, false, true }, Links(document));

			pages = new List<int> { 2 };
			// The one-sided green sheet cannot be turned over, and result carries a message saying
			// why.
			Assert.False(document.SwapPages(ref pages, out result));
			Assert.NotEmpty(result);
		}

		[Fact]
		public void RotateTurnsOutputAndMasterImages()
		{
			Document document = ScannedDocument();
			Assert.True(document.RotatePages(new List<int> { 0, 2 }, Document.RotationType.Clockwise90));
			foreach (string file in new string[] { document.GetOutputImageFile(0), document.GetMasterImageFile(0), document.GetOutputImageFile(2) })
			{
				using (Bitmap page = new Bitmap(file))
				{
					// A 90° turn makes the 170 x 220 pages 220 x 170; page 1 was not chosen and
					// keeps its size.
					Assert.Equal(new Size(220, 170), page.Size);
					// The block at the top left is now at the top right.
					Assert.NotEqual(Color.White.ToArgb(), page.GetPixel(180, 60).ToArgb());
					Assert.Equal(Color.White.ToArgb(), page.GetPixel(20, 60).ToArgb());
				}
			}
			using (Bitmap page = new Bitmap(document.GetOutputImageFile(1)))
			{
				Assert.Equal(new Size(170, 220), page.Size);
			}
			// The two enum names for a half turn have the same value.
			Assert.Equal(Document.RotationType.CLOCKWISE1800ROT, Document.RotationType.Clockwise180);
		}

		[Fact]
		public void RescannedSheetReplacesTheSheetAtTheInsertPosition()
		{
			Document document = ScannedDocument();
			string oldFront = document.GetOutputImageFile(0);
			document.AddSheet(Side("f", Color.Orange), Side("g", Color.Purple));
			// The rescanned f/g sheet was appended last; it takes the place of the sheet at page
			// 0, so the count goes back to five and the old front's file is deleted.
			document.ReplaceSheetWithLastSheet(0, true);
			Assert.Equal(5, document.PageCount);
			Assert.Equal(Color.Orange.ToArgb(), Ink(document.GetOutputImageFile(0)).ToArgb());
			Assert.Equal(Color.Purple.ToArgb(), Ink(document.GetOutputImageFile(1)).ToArgb());
			Assert.Equal(Color.Green.ToArgb(), Ink(document.GetOutputImageFile(2)).ToArgb());
			Assert.False(File.Exists(oldFront));

			document.AddSheet(Side("h", Color.Yellow), new PageInfo(null));
			// A one-sided rescan replaces the one-sided sheet at page 2, and the links are as they
			// were after the first scan.
			document.ReplaceSheetWithLastSheet(2, false);
			Assert.Equal(5, document.PageCount);
			Assert.Equal(Color.Yellow.ToArgb(), Ink(document.GetOutputImageFile(2)).ToArgb());
			Assert.Equal(new List<bool> { false, true, false, false, true }, Links(document));
		}

		// A cancelled or rejected scan leaves canceled.txt with the reason for the caller; an
		// accepted one removes it. Insert as link moves the files out and leaves shortcuts.
		[Fact]
		public void CancelMarkerAndLinks()
		{
			Document document = ScannedDocument();
			string marker = Path.Combine(m_OutputFolder, "canceled.txt");
			document.MarkScanAsCancelled("Out of paper");
			Assert.Equal("Out of paper", File.ReadAllText(marker));
			document.MarkScanAsUNCancelled();
			Assert.False(File.Exists(marker));

			string links = TestPages.NewFolder();
			// A Scan.pdf already in the link folder makes the inserted file "Scan (2).pdf".
			File.WriteAllText(Path.Combine(links, "Scan.pdf"), "older");
			document.ConvertDocument(Document.OutputType.PDF, "Scan", 0);
			document.InsertAsLink(links);
			Assert.False(File.Exists(Path.Combine(m_OutputFolder, "Scan.pdf")));
			Assert.StartsWith("%PDF-", File.ReadAllText(Path.Combine(links, "Scan (2).pdf")));
			// A .url shortcut is left in the output folder, with the space in the file name
			// written as %20.
			string shortcut = File.ReadAllText(Path.Combine(m_OutputFolder, "Scan.pdf.url"));
			Assert.Contains("URL=file://", shortcut);
			Assert.Contains("Scan%20(2).pdf", shortcut);
		}
	}
}
