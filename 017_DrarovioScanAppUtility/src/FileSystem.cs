using System;
using System.Reflection;
using System.IO;

namespace Drarovio.ScanApp.Utility
{
	/// <summary>
	/// File and directory helpers.
	/// </summary>
	public class FileSystem
	{
		/// <summary>
		/// Copy all the files within from one folder to another folder
		/// </summary>
		/// <param name="src"></param>
		/// <param name="dest"></param>
		/// <param name="searchPattern"></param>
		public static void CopyDirectory(string src, string dest, string searchPattern)
		{
			// An empty pattern copies every file; otherwise only names beginning with the pattern
			// match, since the pattern is used as a prefix before "*.*".
			string[] files = (searchPattern == string.Empty)?Directory.GetFiles(src): Directory.GetFiles(src, searchPattern + "*.*");
			string strFile = string.Empty;	
			foreach (string strFileLoop in files)
			{
				// The pattern prefix is stripped from each copied name, so copying
				// "abc_report.txt" with pattern "abc_" writes "report.txt" into dest.
				strFile = Path.GetFileName(strFileLoop).Substring(searchPattern.Length);
				// File.Copy without overwrite throws if the target already exists, which ends the
				// loop with the remaining files uncopied.
				File.Copy(strFileLoop, Path.Combine(dest, Path.GetFileName(strFile)));
			}
		}

		/// <summary>
		/// Delete a file, but nothing if file doesn't exist.
		/// </summary>
		/// <param name="strFileToDelete">File to delete</param>
		public static void FileDelete(string strFileToDelete)
		{
			if (File.Exists(strFileToDelete))
			{
				File.Delete(strFileToDelete);
			}
		}

		/// <summary>
		/// Delete a directory, but nothing if directory doesn't exist.
		/// </summary>
		/// <param name="strDirectoryToDelete">Directory to delete</param>
		public static void DirectoryDelete(string strDirectoryToDelete)
		{
			if (Directory.Exists(strDirectoryToDelete))
			{
				// Any failure of the recursive delete, such as a locked file, is swallowed, so the
				// directory may partly remain.
				try
				{					
					Directory.Delete(strDirectoryToDelete, true);
				}
				catch (Exception)
				{
					
				}
			}
		}

		/// <summary>
		/// Create a directory if it doesn't already exist.
		/// </summary>
		/// <param name="strDirectoryToCreate">Directory</param>
		public static void DirectoryCreate(string strDirectoryToCreate)
		{
			if (!Directory.Exists(strDirectoryToCreate))
			{
				Directory.CreateDirectory(strDirectoryToCreate);
			}			
		}

		/// <summary>
		/// Return the parent folder of the folder
		/// that holds this executable.
		/// </summary>
		/// <returns>Home folder, ending with a backslash</returns>
		public static string GetHomeDir()
		{			
			string strLocation = "";
			
			strLocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location); 
			// Taking the directory name twice climbs one level above the assembly folder, e.g.
			// "C:\App\bin\x.dll" gives "C:\App\".
			strLocation = Path.GetDirectoryName(strLocation);
			strLocation += "\\";

			return strLocation;
		}

	}
}
