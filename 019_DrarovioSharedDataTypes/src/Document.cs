using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

using Drarovio.ScanApp.Utility;
using Kofax.Eclipse.Toolkit.DrarovioRequest;

namespace Drarovio.Shared.DataTypes
{
    /// <summary>
    /// The scanned document of one scan task: its pages, kept in the "Pages" folder of the output
    /// folder, and the files it is converted into in the output folder. Each page is an output
    /// (processed) image with its master image beside it, plus the page's ".results" and
    /// ".pageinfo" files and, once cleaned up by hand, the master's ".profile". A sheet's pages are
    /// named SheetNNNNF (front) and SheetNNNNB (back); a back page right after its own front is
    /// linked to it.
    /// </summary>
    public class Document
    {
        /// <summary>
        /// The output file types, numbered as ImgConv takes them. MultipageTiff and MultiTiff are two
        /// names of one type; one file per page for SingleTiff, Jpeg, BMP and PNG.
        /// </summary>
        public enum OutputType
        {
            MultiTiff = 0,
            MultipageTiff = MultiTiff,
            SingleTiff = 1,
            Jpeg = 2,
            PDF = 3,
            BMP = 4,
            PNG = 5,
            PDFText = 6
        }

        /// <summary>
        /// Clockwise page rotations, numbered as ImgConv takes them (its 1 only counts pages). The
        /// viewer names them Clockwise90/180/270, its interactive settings CLOCKWISE900ROT/...
        /// </summary>
        public enum RotationType
        {
            NOROTATION = 2,
            Clockwise90 = 3,
            Clockwise180 = 4,
            Clockwise270 = 5,
            CLOCKWISE900ROT = Clockwise90,
            CLOCKWISE1800ROT = Clockwise180,
            CLOCKWISE2700ROT = Clockwise270
        }

        [DllImport("ImgConv.dll", EntryPoint = "ImgConvEx")]
        private static extern int ImgConvEx(string strInFilename, string strOutDirname, int nOutType, int nCompressionQuality, int nRotType, out int nNumPages, StringBuilder sbOutFileBuf, int nOutFileBufLen);

        private const string PagesFolderName = "Pages";
        private const string MasterSuffix = "_master";

        private readonly string m_OutputDirectory;
        private readonly string m_PagesDirectory;
        private readonly List<string> m_Pages = new List<string>();
        private readonly List<string> m_OutputFiles = new List<string>();
        private int m_SheetCount;

        public Document(string outputDir)
        {
            m_OutputDirectory = outputDir;
            m_PagesDirectory = Path.Combine(outputDir, PagesFolderName);
        }

        #region Pages

        public int PageCount
        {
            get { return m_Pages.Count; }
        }

        public bool HasPages
        {
            get { return m_Pages.Count > 0; }
        }

        /// <summary>The output images of the pages, in page order.</summary>
        public List<string> OutputPageFullPaths
        {
            get { return new List<string>(m_Pages); }
        }

        public string GetOutputImageFile(int pageIndex)
        {
            return m_Pages[pageIndex];
        }

        public string GetMasterImageFile(int pageIndex)
        {
            return MasterOf(m_Pages[pageIndex]);
        }

        /// <summary>True when the current page is the back of the sheet whose front is the previous page.</summary>
        public static bool IsPageLinked(string previousPage, string currentPage)
        {
            if (string.IsNullOrEmpty(previousPage) || string.IsNullOrEmpty(currentPage))
            {
                return false;
            }
            string previous = Path.GetFileNameWithoutExtension(previousPage);
            string current = Path.GetFileNameWithoutExtension(currentPage);
            return current.EndsWith("B") && previous.EndsWith("F")
                && current.Substring(0, current.Length - 1) == previous.Substring(0, previous.Length - 1);
        }

        /// <summary>
        /// Adds a scanned sheet: takes the files of each side that has an output image into the
        /// document (a blank side whose image was deleted, or a side not scanned, adds no page).
        /// </summary>
        public void AddSheet(PageInfo front, PageInfo back)
        {
            m_SheetCount++;
            FileSystem.DirectoryCreate(m_PagesDirectory);
            TakePage(front, "F");
            TakePage(back, "B");
        }

        private void TakePage(PageInfo page, string side)
        {
            if (page == null || page.OutputImageFile == null || !File.Exists(page.OutputImageFile))
            {
                return;
            }
            string name = Path.Combine(m_PagesDirectory, string.Format("Sheet{0:D4}{1}", m_SheetCount, side));
            string output = name + Path.GetExtension(page.OutputImageFile);
            MoveFile(page.OutputImageFile, output);
            MoveFile(page.OutputImageFile + ".results", output + ".results");
            MoveFile(page.OutputImageFile + ".pageinfo", output + ".pageinfo");
            if (page.MasterImageFile != null)
            {
                string master = name + MasterSuffix + Path.GetExtension(page.MasterImageFile);
                MoveFile(page.MasterImageFile, master);
                MoveFile(page.MasterImageFile + ".profile", master + ".profile");
            }
            m_Pages.Add(output);
        }

        public void DeletePages(IEnumerable<int> pages)
        {
            List<int> indices = new List<int>(pages);
            indices.Sort();
            for (int i = indices.Count - 1; i >= 0; i--)
            {
                foreach (string file in FilesOf(m_Pages[indices[i]]))
                {
                    FileSystem.FileDelete(file);
                }
                m_Pages.RemoveAt(indices[i]);
            }
        }

        /// <summary>
        /// Moves the pages, in their order, to stand before the page that is now at index moveTo
        /// (the page count puts them at the end); movedIndices are their places afterwards.
        /// </summary>
        public void MovePages(IEnumerable<int> pages, int moveTo, out List<int> movedIndices)
        {
            List<int> indices = new List<int>(pages);
            indices.Sort();
            List<string> moved = new List<string>();
            int insertAt = moveTo;
            for (int i = indices.Count - 1; i >= 0; i--)
            {
                moved.Insert(0, m_Pages[indices[i]]);
                m_Pages.RemoveAt(indices[i]);
                if (indices[i] < moveTo) insertAt--;
            }
            insertAt = Math.Max(0, Math.Min(insertAt, m_Pages.Count));
            m_Pages.InsertRange(insertAt, moved);
            movedIndices = new List<int>();
            for (int i = 0; i < moved.Count; i++)
            {
                movedIndices.Add(insertAt + i);
            }
        }

        /// <summary>Two pages, or one page of a two-sided sheet, can swap their images.</summary>
        public bool CanBeSwapped(IEnumerable<int> pages)
        {
            List<int> indices = new List<int>(pages);
            return indices.Count == 2 || (indices.Count == 1 && PartnerOf(indices[0]) >= 0);
        }

        /// <summary>
        /// Swaps the images (with their results and master images) of the two pages; one page
        /// stands for its sheet's two sides, and the list then holds both.
        /// </summary>
        public bool SwapPages(ref List<int> pages, out string resultString)
        {
            if (!CanBeSwapped(pages))
            {
                resultString = "Select two pages, or one side of a two-sided sheet, to swap.";
                return false;
            }
            if (pages.Count == 1)
            {
                pages = new List<int>(new int[] { pages[0], PartnerOf(pages[0]) });
                pages.Sort();
            }
            List<string> first = FilesOf(m_Pages[pages[0]]);
            List<string> second = FilesOf(m_Pages[pages[1]]);
            for (int i = 0; i < first.Count; i++)
            {
                string temporary = first[i] + ".swap";
                MoveFile(first[i], temporary);
                MoveFile(second[i], first[i]);
                MoveFile(temporary, second[i]);
            }
            resultString = string.Empty;
            return true;
        }

        /// <summary>Rotates the output and master images of the pages through ImgConv.</summary>
        public bool RotatePages(List<int> pages, RotationType rotation)
        {
            foreach (int page in pages)
            {
                if (!Rotate(m_Pages[page], rotation) || !Rotate(MasterOf(m_Pages[page]), rotation))
                {
                    return false;
                }
            }
            return true;
        }

        private static bool Rotate(string file, RotationType rotation)
        {
            if (!File.Exists(file))
            {
                return true;
            }
            int pageCount;
            StringBuilder rotated = new StringBuilder(260);
            string folder = Path.GetDirectoryName(file);
            if (ImgConvEx(file, folder, (int)OutputType.SingleTiff, 0, (int)rotation, out pageCount, rotated, rotated.Capacity) != 0)
            {
                return false;
            }
            File.Delete(file);
            File.Move(Path.Combine(folder, rotated.ToString()), file);
            return true;
        }

        /// <summary>
        /// Puts the last sheet scanned (its two pages when hasBlankBack, else one) in the place of
        /// the sheet whose first page is at sheetIndex, whose pages are deleted.
        /// </summary>
        public void ReplaceSheetWithLastSheet(int sheetIndex, bool hasBlankBack)
        {
            int newPages = hasBlankBack ? 2 : 1;
            List<int> last = new List<int>();
            for (int i = m_Pages.Count - newPages; i < m_Pages.Count; i++)
            {
                last.Add(i);
            }
            List<int> old = new List<int>();
            old.Add(sheetIndex);
            if (sheetIndex + 1 < m_Pages.Count - newPages && IsPageLinked(m_Pages[sheetIndex], m_Pages[sheetIndex + 1]))
            {
                old.Add(sheetIndex + 1);
            }
            List<int> moved;
            MovePages(last, sheetIndex, out moved);
            List<int> replaced = new List<int>();
            foreach (int page in old)
            {
                replaced.Add(page + newPages);
            }
            DeletePages(replaced);
        }

        /// <summary>The other page of the page's two-sided sheet, or -1.</summary>
        private int PartnerOf(int page)
        {
            if (page + 1 < m_Pages.Count && IsPageLinked(m_Pages[page], m_Pages[page + 1]))
            {
                return page + 1;
            }
            if (page > 0 && page < m_Pages.Count && IsPageLinked(m_Pages[page - 1], m_Pages[page]))
            {
                return page - 1;
            }
            return -1;
        }

        private static string MasterOf(string output)
        {
            return Path.Combine(Path.GetDirectoryName(output),
                Path.GetFileNameWithoutExtension(output) + MasterSuffix + Path.GetExtension(output));
        }

        /// <summary>Every file of a page, in a fixed order.</summary>
        private static List<string> FilesOf(string output)
        {
            string master = MasterOf(output);
            return new List<string>(new string[] { output, output + ".results", output + ".pageinfo", master, master + ".profile" });
        }

        /// <summary>Moves a file (across file systems too); a missing file is left alone.</summary>
        private static void MoveFile(string from, string to)
        {
            if (File.Exists(from))
            {
                File.Copy(from, to, true);
                File.Delete(from);
            }
        }

        #endregion

        #region Output

        /// <summary>Writes the cancel marker file with the reason into the output folder.</summary>
        public void MarkScanAsCancelled(string message)
        {
            FileSystem.DirectoryCreate(m_OutputDirectory);
            File.WriteAllText(Path.Combine(m_OutputDirectory, Configuration.CanceledTextFile), message);
        }

        public void MarkScanAsUNCancelled()
        {
            FileSystem.FileDelete(Path.Combine(m_OutputDirectory, Configuration.CanceledTextFile));
        }

        /// <summary>
        /// Writes the pages into the output folder as baseName.tif or .pdf, or as baseName_001.jpg,
        /// ... one file a page, with ImgConv; quality 0 is ImgConv's default JPEG quality.
        /// </summary>
        public void ConvertDocument(OutputType outputType, string baseName, int quality)
        {
            if (!HasPages)
            {
                throw new Exception("The document has no pages.");
            }
            string work = Path.Combine(m_PagesDirectory, "Convert");
            FileSystem.DirectoryDelete(work);
            FileSystem.DirectoryCreate(work);
            try
            {
                string allPages = Path.Combine(work, baseName + ".tif");
                WriteMultipageTiff(allPages, m_Pages);
                int pageCount;
                StringBuilder names = new StringBuilder(260 + 64 * m_Pages.Count);
                int result = ImgConvEx(allPages, m_OutputDirectory, (int)outputType, quality, (int)RotationType.NOROTATION,
                                       out pageCount, names, names.Capacity);
                if (result != 0)
                {
                    throw new Exception(string.Format("ImgConv could not write the document as {0} (error {1}).", new DocumentOutputType(outputType), result));
                }
                m_OutputFiles.Clear();
                foreach (string name in names.ToString().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    m_OutputFiles.Add(Path.Combine(m_OutputDirectory, name));
                }
            }
            finally
            {
                FileSystem.DirectoryDelete(work);
            }
        }

        /// <summary>
        /// Moves the converted files into the folder (a name already there gets a number) and leaves
        /// in the output folder, for each, an Internet shortcut "name.url" to its new place.
        /// </summary>
        public void InsertAsLink(string dir)
        {
            foreach (string file in m_OutputFiles)
            {
                string target = Path.Combine(dir, Path.GetFileName(file));
                for (int n = 2; File.Exists(target); n++)
                {
                    target = Path.Combine(dir, string.Format("{0} ({1}){2}", Path.GetFileNameWithoutExtension(file), n, Path.GetExtension(file)));
                }
                MoveFile(file, target);
                File.WriteAllText(file + ".url", "[InternetShortcut]\r\nURL=" + new Uri(Path.GetFullPath(target)).AbsoluteUri + "\r\n");
            }
        }

        /// <summary>
        /// Writes the page images into one uncompressed 8-bit RGB TIFF file, a page each, for
        /// ImgConv to convert at once.
        /// </summary>
        private static void WriteMultipageTiff(string path, List<string> pages)
        {
            using (BinaryWriter writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write((ushort)0x4949);
                writer.Write((ushort)42);
                long nextDirectoryPointer = writer.BaseStream.Position;
                writer.Write(0u);
                foreach (string page in pages)
                {
                    int width, height;
                    float dpi;
                    byte[] rgb = ReadRgb(page, out width, out height, out dpi);
                    uint pixels = (uint)writer.BaseStream.Position;
                    writer.Write(rgb);
                    if (writer.BaseStream.Position % 2 != 0) writer.Write((byte)0);
                    uint resolution = (uint)writer.BaseStream.Position;
                    writer.Write((uint)Math.Round(dpi * 100));
                    writer.Write(100u);
                    uint bitsPerSample = (uint)writer.BaseStream.Position;
                    writer.Write((ushort)8);
                    writer.Write((ushort)8);
                    writer.Write((ushort)8);
                    writer.Write((ushort)0);

                    uint directory = (uint)writer.BaseStream.Position;
                    writer.BaseStream.Position = nextDirectoryPointer;
                    writer.Write(directory);
                    writer.BaseStream.Position = directory;
                    writer.Write((ushort)12);
                    WriteTag(writer, 256, 4, 1, (uint)width);
                    WriteTag(writer, 257, 4, 1, (uint)height);
                    WriteTag(writer, 258, 3, 3, bitsPerSample);
                    WriteTag(writer, 259, 3, 1, 1);
                    WriteTag(writer, 262, 3, 1, 2);
                    WriteTag(writer, 273, 4, 1, pixels);
                    WriteTag(writer, 277, 3, 1, 3);
                    WriteTag(writer, 278, 4, 1, (uint)height);
                    WriteTag(writer, 279, 4, 1, (uint)rgb.Length);
                    WriteTag(writer, 282, 5, 1, resolution);
                    WriteTag(writer, 283, 5, 1, resolution);
                    WriteTag(writer, 296, 3, 1, 2);
                    nextDirectoryPointer = writer.BaseStream.Position;
                    writer.Write(0u);
                }
            }
        }

        private static void WriteTag(BinaryWriter writer, ushort tag, ushort type, uint count, uint value)
        {
            writer.Write(tag);
            writer.Write(type);
            writer.Write(count);
            writer.Write(value);
        }

        /// <summary>The pixels of the image file as rows of red, green and blue bytes.</summary>
        private static byte[] ReadRgb(string file, out int width, out int height, out float dpi)
        {
            using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(file)))
            using (Image image = Image.FromStream(stream))
            using (Bitmap page = new Bitmap(image.Width, image.Height, PixelFormat.Format24bppRgb))
            {
                width = image.Width;
                height = image.Height;
                dpi = image.HorizontalResolution > 1 ? image.HorizontalResolution : 200;
                using (Graphics graphics = Graphics.FromImage(page))
                {
                    graphics.DrawImage(image, new Rectangle(0, 0, width, height), 0, 0, width, height, GraphicsUnit.Pixel);
                }
                byte[] rgb = new byte[width * height * 3];
                BitmapData data = page.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                for (int y = 0; y < height; y++)
                {
                    Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), rgb, y * width * 3, width * 3);
                }
                page.UnlockBits(data);
                for (int i = 0; i < rgb.Length; i += 3)
                {
                    byte blue = rgb[i];
                    rgb[i] = rgb[i + 2];
                    rgb[i + 2] = blue;
                }
                return rgb;
            }
        }

        #endregion
    }
}
