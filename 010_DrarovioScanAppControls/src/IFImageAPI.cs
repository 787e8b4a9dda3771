using System;
using System.Drawing;
using System.IO; 
using System.Runtime.InteropServices;
using System.Diagnostics; 
using System.Threading;

namespace Drarovio.ScanApp.Controls 
{
	public class IFImageAPI:IDisposable
	{
		#region  Constructor 
		public IFImageAPI()
		{
			// The thread ID is logged so it can be matched against the one written when the object
			// is disposed.
			Trace.WriteLine( String.Format("**********************   IFImageAPI created from thread ID: {0}",Thread.CurrentThread.ManagedThreadId));
		}
		public void Dispose()
		{
			Trace.WriteLine( String.Format("**********************   IFImageAPI disposed from thread ID: {0}",Thread.CurrentThread.ManagedThreadId));
			// Native per-thread cleanup runs on whichever thread disposes the object, and the
			// trace lines let the creating and disposing thread IDs be compared.
			IFThreadDone();
		}
		#endregion
		#region imports 
		[DllImport("IFImage.dll", CharSet = CharSet.Ansi,EntryPoint = "_IFLoadBitmap@8")]
		private static extern int IFLoadBitmap(int hDC,  string fileName);

		[DllImport("IFImage.dll",CharSet = CharSet.Ansi ,EntryPoint = "_IFLoadBitmapPage@12")]
		private static extern int IFLoadBitmapPage(int hdc, string filename, int pagenum);

		[DllImport("IFImage.dll",CharSet = CharSet.Ansi, EntryPoint = "_IFLoadThumbnail@20")]
		private static extern IntPtr IFLoadThumbnail(int hdc, string filename, int pagenum, int width, int height);

		[DllImport("IFImage.dll",CharSet = CharSet.Ansi, EntryPoint = "_IFGetImageType@4")]
		private static extern int IFGetImageType(string filename);

		[DllImport("IFImage.dll",CharSet = CharSet.Ansi, EntryPoint = "_IFGetNumberOfPages@4")]
		private static extern int IFGetNumberOfPages(string filename);
		
		[DllImport("IFImage.dll", CharSet = CharSet.Ansi,EntryPoint = "_IFFreeBitmap@0")]
		private static extern int IFFreeBitmap();

		[DllImport("IFImage.dll", CharSet = CharSet.Ansi,EntryPoint = "_IFThreadDone@0")]
		private static extern int IFThreadDone();

		[DllImport("IFImage.dll", CharSet = CharSet.Ansi,EntryPoint = "_IFGetLastError@0")]
		private static extern IntPtr IFGetLastError();

		private static string ReadLastError()
		{
			return Marshal.PtrToStringAnsi(IFGetLastError());
		}
		#endregion
		#region PUBLIC methods 
		/// <summary>
		/// Method that loads a specific page out of a Multipage TIFF or Multipage PDF document.
		/// </summary>
		/// <param name="filename">The path to the TIFF or PDF file.</param>
		/// <param name="pageNum">The page number in the file to extract</param>
		/// <param name="outputfileName">The path to the new (single page) file to create.</param>
		/// <returns>0 if all clean, or the error value returned from the Internet Format.DLL</returns>
		[DllImport("IFImage.dll", CharSet = CharSet.Ansi, EntryPoint = "_IFExtractPage@12")]
		private static extern int IFExtractPage(
			string filename,
			int pageNum,
			string outputfileName);
		
		/// <summary>
		/// Loads a Bitmap from a file. 
		/// </summary>
		public System.Drawing.Bitmap GetImage(string imageURL)
		{
			Bitmap bitmap = null;
			// A missing file gives back null rather than throwing, so callers must check the
			// result.
			if(File.Exists(imageURL))
			{
				try
				{
					// No device context is passed, so 0 goes in as hDC.
					int hBitmap = IFImageAPI.IFLoadBitmap(0,imageURL);
					if(hBitmap!=0)
						bitmap = Bitmap.FromHbitmap(new IntPtr(hBitmap));
					else
					{
						// The native error text is read inside the try, before the finally block
						// calls IFFreeBitmap.
						string msg = string.Format("Error GetImage for URL '{0}' -  Error - '{1}'",imageURL,IFImageAPI.ReadLastError());
						throw new IFImageAPIException(msg);
					}
				}
				catch(Exception ex)
				{
					// Every exception is rewrapped here, including the IFImageAPIException thrown
					// just above, so callers only ever see IFImageAPIException carrying the
					// message alone.
					throw new IFImageAPIException(ex.Message);
				}
				finally
				{
					// Runs after every load attempt, whether it succeeded or failed, and after the
					// Bitmap has already been built from the handle.
					IFFreeBitmap();
				}
			}
			return bitmap;
		}

		/// <summary>
		/// Loads a thumbnail of specified dimensions from a file. 0 is between pages , 1 is the first page. 
		/// </summary>
		public System.Drawing.Bitmap GetThumbnail(string imageURL, int pagenum, int width,int height)
		{
			Bitmap bitmap = null;
			if(File.Exists(imageURL))
			{
				try
				{
					IntPtr hBitmap = IFImageAPI.IFLoadThumbnail(0,imageURL,pagenum,width,height);
					if(hBitmap!=IntPtr.Zero)
						bitmap = Bitmap.FromHbitmap(hBitmap);
					else
					{
						string msg = string.Format("Error GetThumbnail for URL '{0}' for page Index {1}- Error - '{2}'",imageURL,pagenum, IFImageAPI.ReadLastError());
						throw new IFImageAPIException(msg);
					}
				}
				catch(Exception ex)
				{
					throw new IFImageAPIException(ex.Message);
				}
				finally
				{
					IFFreeBitmap();
				}
			}
			return bitmap;
		}


		/// <summary>
		/// Loads a specific page of a file as a Bitmap. 
		/// </summary>
		public System.Drawing.Bitmap GetImage(string imageURL, int pagenum)
		{
			Bitmap bitmap = null;
			if(File.Exists(imageURL))
			{
				try
				{
					int hBitmap = IFImageAPI.IFLoadBitmapPage(0,imageURL,pagenum );
					if(hBitmap!=0)
						bitmap = Bitmap.FromHbitmap(new IntPtr(hBitmap));
					else
					{
						string msg = string.Format("Error GetImage for URL '{0}' for page Index {1}- Error - '{2}'",imageURL,pagenum, IFImageAPI.ReadLastError());
						throw new IFImageAPIException(msg);
					}
				}
				catch(Exception ex)
				{
					throw new IFImageAPIException(ex.Message);
				}
				finally
				{
					IFFreeBitmap();
				}
			}
			return bitmap;
		}
		
		/// <summary>
		/// Method that loads a specific page out of a Multipage TIFF or Multipage PDF document.
		/// </summary>
		/// <param name="filename">The path to the TIFF or PDF file.</param>
		/// <param name="pageNum">The page number in the file to extract</param>
		/// <param name="outputfileName">The path to the new (single page) file to create.</param>
		/// <returns>0 if all clean, -1 if the file is missing, or the error value returned from the Internet Format.DLL</returns>
		public int ExtractPage(
			string filename,
			int pageNum,
			string outputfileName)
		{
			int retval = -1 ;
			// A missing source file skips extraction and returns -1, an error value.
			if(File.Exists(filename))
			{
				try
				{
					retval = IFImageAPI.IFExtractPage(filename,pageNum,outputfileName);
					// Only a negative result counts as an error; zero or positive values go back
					// to the caller unchanged.
					if(retval<0)
					{
						string msg = string.Format("Error ExtractPage for URL '{0}' for page Index {1}- Error - '{2}'",filename,pageNum, IFImageAPI.ReadLastError());
						throw new IFImageAPIException(msg);
					}
				}
				catch(Exception ex)
				{
					throw new IFImageAPIException(ex.Message);
				}
				finally
				{
					// Native state is released on this path as well, even though no bitmap is
					// produced.
					IFFreeBitmap();
				}
			}
			return retval;
		}




		/// <summary>
		/// Gets the type of image.
		/// </summary>
		public ImageType GetImageType(string imageURL)
		{
			// There is no existence check and no IFFreeBitmap call here; the native code is mapped
			// as is, with -1 becoming ERROR.
			int iType = IFGetImageType(imageURL);
			return GetImageType(iType);
		}
		/// <summary>
		/// Gets the number of pages.
		/// </summary>
		public int GetNumberOfPages(string imageURL)
		{
			// The native count is passed straight through with no existence check and no error
			// translation.
			return IFGetNumberOfPages(imageURL);
		}
		#endregion
		
		#region methods 
		/// <summary>
		/// Any code outside -1 to 8 falls through to UNKNOWN.
		/// </summary>
		private static ImageType GetImageType(int iType)
		{
			ImageType imageType = ImageType.UNKNOWN;

			switch(iType)
			{
				case -1:
					imageType = ImageType.ERROR;
					break;
				case 0:
					imageType =ImageType.UNKNOWN;
					break;
				case 1:
					imageType =ImageType.WINDIB;
					break;
				case 2:
					imageType =ImageType.TIFF;
					break;
				case 3:
					imageType = ImageType.JPEG;
					break;
				case 4 :
					imageType = ImageType.JPEG2000; 
					break;
				case 5 :
					imageType =ImageType.PDF;
					break; 
				case 6:
					imageType =ImageType.TEXT;
					break;
				case 7 :
					imageType =ImageType.MIME;
					break;
				case 8 :
					imageType=ImageType.HTML;
					break;
			}
			return imageType;
		}
 
		#endregion

		#region public enum 
		/// <summary>
		/// The numeric values must stay equal to the native type codes; JPEG through HTML are
		/// numbered implicitly from 3 to 8, so reordering them breaks the mapping.
		/// </summary>
		public enum ImageType
		{
			ERROR = -1,
			UNKNOWN = 0,
			WINDIB = 1,
			TIFF = 2,
			JPEG,
			JPEG2000,
			PDF,
			TEXT,
			MIME,
			HTML
		}
		#endregion
	}

	public class IFImageAPIException: Exception
	{
		public IFImageAPIException(string message):base(message)
		{}

	} 
}
