/*
 * Stand-in for the scanning toolkit's page types (Kofax.Eclipse.Toolkit.Pages, README
 * "Stand-ins"): a scanned sheet with its front and back pages, a page's master (as scanned) and
 * output (processed) images, and the results the DRAROVIO processing found on the page.
 */
using System;
using System.IO;

namespace Kofax.Eclipse.Toolkit.Pages
{
	public class Sheet
	{
		private readonly Page m_Front;
		private readonly Page m_Back;

		internal Sheet(Page front, Page back)
		{
			m_Front = front;
			m_Back = back;
		}

		public Page Front
		{
			get { return m_Front; }
		}

		/// <summary>Null when the sheet was scanned one-sided.</summary>
		public Page Back
		{
			get { return m_Back; }
		}

		/// <summary>
		/// Deletes the image files of both pages that are still where the scanner wrote them; a
		/// workflow calls it once it has taken what it needs from the sheet.
		/// </summary>
		public void DeleteData()
		{
			foreach (Page page in new Page[] { m_Front, m_Back })
			{
				if (page == null) continue;
				foreach (Image image in new Image[] { page.MasterImage, page.OutputImage })
				{
					if (image != null && image.Filename != null && File.Exists(image.Filename))
					{
						File.Delete(image.Filename);
					}
				}
			}
		}
	}

	public class Page
	{
		/// <summary>The in-memory image kind the master image is read into.</summary>
		public enum ImageType { CxImage }

		private readonly Image m_MasterImage;
		private readonly ImageType m_ImageType;

		public Page(Image image, ImageType imageType)
		{
			m_MasterImage = image;
			m_ImageType = imageType;
		}

		/// <summary>The image as scanned, that processing starts from.</summary>
		public Image MasterImage
		{
			get { return m_MasterImage; }
		}

		/// <summary>Where processing writes the cleaned-up image.</summary>
		public Image OutputImage { get; set; }

		public DrarovioCmdSettings DrarovioCmdSettings { get; set; }

		/// <summary>The settings the page was first processed with.</summary>
		public DrarovioCmdSettings OriginalDrarovioCmdSettings { get; set; }

		/// <summary>Null until the page has been processed.</summary>
		public DrarovioResults DrarovioResults { get; internal set; }

		public LicenseLevel EclipseLicenseLevel { get; set; }
	}

	/// <summary>An image file of a page.</summary>
	public class Image
	{
		public Image()
		{
		}

		public Image(string filename)
		{
			Filename = filename;
		}

		public string Filename { get; set; }

		public LicenseValidator LicenseValidator { get; set; }
	}

	/// <summary>
	/// What the DRAROVIO processing found on a page: blank or not, the output colour mode, the
	/// brightness and contrast (0-255) and the colour content of the master image, the output size
	/// in pixels, the skew, speckles and orientation it detected, and an orientation set by hand
	/// (-1 = none).
	/// </summary>
	public class DrarovioResults : ISerialize
	{
		public DrarovioResults()
		{
			ManualOrientation = -1;
		}

		public bool IsBlank { get; internal set; }
		public ColorMode ColorMode { get; internal set; }
		public int DetectedBrightness { get; internal set; }
		public int DetectedContrast { get; internal set; }
		public bool ColorDetectIsColor { get; internal set; }
		public int ColorConfidence { get; internal set; }
		public int ImageWidth { get; internal set; }
		public int ImageHeight { get; internal set; }
		public double SkewAngleDetected { get; internal set; }
		public int NumSpecklesRemoved { get; internal set; }
		public int DetectedOrientation { get; internal set; }
		public int ManualOrientation { get; set; }

		public DrarovioResults Clone()
		{
			return (DrarovioResults)MemberwiseClone();
		}

		public int ClassVersion
		{
			get { return 1; }
		}

		public void Serialize(Serializer serializer)
		{
			SettingsIO.Write(this, serializer);
		}

		public void Deserialize(Deserializer deserializer, int classVersion)
		{
			SettingsIO.Read(this, deserializer);
		}
	}
}
