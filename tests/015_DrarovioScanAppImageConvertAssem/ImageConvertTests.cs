/*
 * Runs the image converter's Main in-process through reflection and checks its exit codes, its
 * printed output and the files it writes. Run swaps Console.In and Console.Out so that Main reads
 * the input file name from one line of standard input and its output can be compared. The finally
 * block restores both streams even if Main throws. Arguments are the output folder followed by
 * three numbers; the last one picks the operation, as the comment on ConvertsAndCountsPages
 * describes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using Xunit;

namespace Tests.ImageConvert
{
	public class ImageConvertTests
	{
		/// <summary>Runs the program's Main with the input file name on standard input.</summary>
		private static int Run(string input, out string printed, params string[] args)
		{
			// Passing true for throwOnError makes a missing assembly or type fail the test here
			// instead of surfacing later as a null.
			Type program = Type.GetType("Drarovio.ScanApp.ImageConvertAssembly.ImageConvertAssembly, DrarovioScanAppImageConvertAssem", true);
			TextReader stdin = Console.In;
			TextWriter stdout = Console.Out;
			StringWriter output = new StringWriter();
			try
			{
				Console.SetIn(new StringReader(input + "\n"));
				Console.SetOut(output);
				// Main is not public, hence the NonPublic lookup. Its int return value is the exit
				// code the tests check.
				return (int)program.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { args });
			}
			finally
			{
				Console.SetIn(stdin);
				Console.SetOut(stdout);
				printed = output.ToString();
			}
		}

		// ROT 1 prints the page count; ROT 2-5 convert (and turn) the pages and print the names.
		[Fact]
		public void ConvertsAndCountsPages()
		{
			// Each test makes its own folder holding one red 170 x 220 page and deletes the folder
			// at the end.
			string folder = TestPages.NewFolder();
			string input = TestPages.Write(folder, "page.png", Color.Red);
			string printed;

			Assert.Equal(0, Run(input, out printed, folder, "3", "0", "1"));
			Assert.Equal("1", printed);

			Assert.Equal(0, Run(input, out printed, folder, "3", "80", "2"));
			Assert.Equal("page.pdf", printed);
			// The PDF is checked only by its %PDF- header.
			Assert.StartsWith("%PDF-", File.ReadAllText(Path.Combine(folder, "page.pdf")));

			Assert.Equal(0, Run(input, out printed, folder, "2", "80", "4"));
			Assert.Equal("page_001.jpg", printed);
			using (Bitmap turned = new Bitmap(Path.Combine(folder, "page_001.jpg")))
			{
				// Turned by 180 degrees, the red block is now at the bottom right.
				Assert.True(turned.GetPixel(110, 180).R > 200 && turned.GetPixel(110, 180).G < 60);
				// After the turn, a pixel at (x, y) comes from (169 - x, 219 - y). So (110, 180)
				// comes from (59, 39), inside the block at 20..149 by 20..79. (60, 40) comes from
				// (109, 179), which lies between the bars at rows 160..167 and 180..187, so it is
				// white.
				Assert.True(turned.GetPixel(60, 40).G > 200);
			}
			Directory.Delete(folder, true);
		}

		[Fact]
		public void BadArgumentsAndFilesAreRefused()
		{
			string folder = TestPages.NewFolder();
			string input = TestPages.Write(folder, "page.png", Color.Red);
			string printed;
			// Exit code 1 comes from a missing argument, a non-numeric one, or a first number of
			// 9. A last number of 0 gives -1, a missing input file gives 2, and a missing output
			// folder gives 3.
			Assert.Equal(1, Run(input, out printed, folder, "3", "0"));
			Assert.Equal(1, Run(input, out printed, folder, "pdf", "0", "2"));
			Assert.Equal(1, Run(input, out printed, folder, "9", "0", "2"));
			Assert.Equal(-1, Run(input, out printed, folder, "3", "0", "0"));
			Assert.Equal(2, Run(Path.Combine(folder, "absent.png"), out printed, folder, "3", "0", "2"));
			Assert.Equal(3, Run(input, out printed, Path.Combine(folder, "absent"), "3", "0", "2"));
			// None of the refused calls leaves a file behind: the folder holds only the input
			// page.
			Assert.Equal(new string[] { input }, Directory.GetFiles(folder));
			Directory.Delete(folder, true);
		}
	}
}
