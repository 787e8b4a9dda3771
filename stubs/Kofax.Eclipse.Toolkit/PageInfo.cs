/*
 * Stand-in for the scanning toolkit's page information (Kofax.Eclipse.Toolkit.DrarovioRequest,
 * README "Stand-ins"): what a scanned page side leaves behind for later steps, kept with the page
 * as a BinaryFormatter file (016 ScanDocumentWorker writes it, 018 ScanAppSettings reads it) and
 * handed to 019's Document, which takes the page's files over.
 */
using System;
using Kofax.Eclipse.Toolkit.Pages;

namespace Kofax.Eclipse.Toolkit.DrarovioRequest
{
	[Serializable]
	public class PageInfo
	{
		private readonly string m_OutputImageFile;
		private readonly string m_MasterImageFile;
		private readonly LicenseLevel m_EclipseLicenseLevel;
		private readonly LicenseValidator m_EclipseLicenseValidator;

		/// <summary>A null page (a side that was not scanned) gives an empty information.</summary>
		public PageInfo(Page page)
		{
			if (page == null) return;
			m_EclipseLicenseLevel = page.EclipseLicenseLevel;
			if (page.OutputImage != null)
			{
				m_OutputImageFile = page.OutputImage.Filename;
			}
			if (page.MasterImage != null)
			{
				m_MasterImageFile = page.MasterImage.Filename;
				m_EclipseLicenseValidator = page.MasterImage.LicenseValidator;
			}
		}

		/// <summary>The processed image of the page, or null.</summary>
		public string OutputImageFile
		{
			get { return m_OutputImageFile; }
		}

		/// <summary>The image as scanned, or null.</summary>
		public string MasterImageFile
		{
			get { return m_MasterImageFile; }
		}

		public LicenseLevel EclipseLicenseLevel
		{
			get { return m_EclipseLicenseLevel; }
		}

		public LicenseValidator EclipseLicenseValidator
		{
			get { return m_EclipseLicenseValidator; }
		}
	}
}
