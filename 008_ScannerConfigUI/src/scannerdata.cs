/*
 * Builds an in-memory catalogue of scanner drivers, grouped by manufacturer, from the native
 * ScannerConfig.dll. Refresh opens the library, asks it to update its list, and then calls
 * GetDriverInfo, first with bFirst true and afterwards false, until it returns nonzero. Each
 * ScannerInfo it reads is filed under the Manufacturer whose name matches, both lists are sorted
 * by name, and the library is closed. Deserialize rebuilds the same structure from numbered keys
 * in an INI file read through KCLGetProfileStringEx. Serialize writes those keys back but does
 * nothing while c_NoPersist is true. Every path shares m_MfgList, which stays null until the first
 * manufacturer is added.
 */
using System;
using System.Collections;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace ScannerConfigUI
{
	/// Summary description for ScannerData.
	public class ScannerData
	{ 
	
	


      #region DLL                ScannerConfig.dll wrappers
      /// <summary>
      /// Refresh treats a return of 0 as success and passes any nonzero value back to its caller
      /// unchanged.
      /// </summary>
      [DllImport("ScannerConfig.dll")]
      private static extern int ScannerConfig_Open();

      [DllImport("ScannerConfig.dll")]
      private static extern int ScannerConfig_Close();

      [DllImport("ScannerConfig.dll")]
      private static extern int ScannerConfig_UpdateScannerList();


		// nBufSz includes the null-terminator
		[ DllImport("ScannerConfig.dll") ]
		public static extern int ScannerConfig_GetDriverInfo( 
			bool bFirst, 
			StringBuilder lpName, int cbNameBuf, 
			StringBuilder lpMfr,  int cbMfrBuf,  
			StringBuilder lpScannerName, int cbScannerNameBuf, 
			out int nDriverInstalled,
			out int nIsCertified,
			out int nDRAROVIOSupportType);



     /// <summary>
     /// Nonzero means the list exists; see CertifiedListExists.
     /// </summary>
     [DllImport("ScannerConfig.dll")]
      private static extern int ScannerConfig_CertifiedListExists();


      #endregion


      /// <summary>Stuff to help us keep the scanner varieties persisted. Only do this 
      /// once. Due to the amount of time required to build the list<br>
      /// Uses KCLSetProfileString and KCLGetProfileStringEx.</br></summary>
	   [DllImport("KCL310.dll")]
	   private static extern int KCLSetProfileString(
		   string iniSection,
		   string inx,
		   string scannerInfo,
		   string iniFile);

		/// <summary>
		/// Fills scannerInfo with the value stored under the key inx in the given section, using
		/// defaultVal otherwise. Deserialize stops on a nonzero return or an empty buffer.
		/// </summary>
		[DllImport("KCL310.dll")]
		private static extern int KCLGetProfileStringEx( 
			string iniSection,  
			string inx,  
			string defaultVal,  
			StringBuilder scannerInfo, 
			int bufSz,  
			string iniFile, 
			out int lpReserved );			 							 
      #region CONSTANTS

      /// <summary>
      /// Passed to the int constructor by the default constructor; that constructor stores nothing,
      /// so the value has no effect on the object.
      /// </summary>
      public const int c_NoScanner = -1; // in this version we'll not show no scanner


      /// <summary>
      /// File name at the end of the path built by GetPersistedScannerListFileName.
      /// </summary>
      const string    c_strScannerINIFileName = "scannerlist.ini";
      /// <summary>
      /// Every entry is written to and read from this one section, under keys "0", "1", "2" and so
      /// on.
      /// </summary>
      const string    c_strScannerINISection = "Scanners";
      #endregion


      #region DATA


      #endregion


      #region CONSTRUCTION
      /// <summary>
      /// Leaves m_MfgList null; a list exists only after BuildList, DoRefresh or Deserialize adds a
      /// manufacturer.
      /// </summary>
      public ScannerData():this(c_NoScanner)
      {
   
      }



      public		ScannerData( int i )
      {
    }

      #endregion








      #region APIs



      /// <summary>
      /// Any nonzero result from the native call counts as true; only 0 gives false.
      /// </summary>
      public bool CertifiedListExists( )
      {
   
          if( ScannerConfig_CertifiedListExists() == 0 )
          
              return false;
    
          return true;

      }


      /// <summary>
      /// Adds the entries to whatever m_MfgList already holds, because the list is not cleared
      /// first. Returns false only when the file does not exist.
      /// </summary>
      public bool Deserialize()
      {
     
         
     
         string strPath;

         // Computing the path also creates its folders if they are missing.
         strPath = GetPersistedScannerListFileName();
   
         if( System.IO.File.Exists( strPath ) == false )
         {
             return false;
          }


	      int inx = 0;
		  StringBuilder strBuff;
		  string strFile=GetPersistedScannerListFileName();
		  // Keys are consecutive integers starting at "0", matching the numbering Serialize
		  // writes.
		  string strItem=inx.ToString();

		  // Capacity 200, maximum 300; 200 is also the size passed to the native call.
		  strBuff=new StringBuilder(200, 300);
		  int nReserved = 0;
		  int nRet=  KCLGetProfileStringEx(c_strScannerINISection, strItem, 
		  " ", strBuff, 200, strFile,out nReserved);
		  // Reading ends at the first key that fails or comes back empty, so a gap in the
		  // numbering hides every later entry.
		  while (nRet==0 && strBuff.Length!=0)
		  {
			  ScannerData.ScannerInfo scanner_info = new ScannerInfo();
			  scanner_info.Parse(strBuff.ToString());
			  inx++;

			  // Groups by exact, case-sensitive manufacturer name and creates the group on first
			  // sight, as Refresh does.
			  ScannerData.Manufacturer mfg = FindManufacturer(scanner_info.Manufacturer);

			  if( mfg != null )
				  mfg.AddScanner( scanner_info );
			  else
			  {
				  mfg = new ScannerData.Manufacturer( scanner_info.Manufacturer );
				  mfg.AddScanner( scanner_info );
				  AddManufacturer( mfg );
			  }

			  strItem=inx.ToString();

			  // A new buffer is allocated for each key, so text from the previous entry cannot
			  // remain.
			  strBuff=new StringBuilder(200, 300);
			  nReserved = 0;
			  nRet=  KCLGetProfileStringEx(c_strScannerINISection, strItem, 
			  " ", strBuff, 200, strFile,out nReserved);

		  }

         // True even when no entries were read, for example when the section is empty.
         return true;

      }

      #region SUPPORT

      /// <summary>
      /// Creates any missing folder along the path and returns the full INI path.
      /// </summary>
      private string GetPersistedScannerListFileName()
      {
     
	string strPath=Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
	if(!Directory.Exists(strPath))
	{
		Directory.CreateDirectory(strPath);
	}


	  // Placeholder only; both branches below replace it.
	  string strFileName= new String(' ', 512 );
	   

	  if(strPath!=null)
	  {
		  // For example, CommonApplicationData\<fixed folder>\ScannerConfig\scannerlist.ini, with
		  // each folder created the first time it is needed.
		  strFileName=strPath+"\\Galtarix";
		  if(!Directory.Exists(strFileName))
			  Directory.CreateDirectory(strFileName);

		  strFileName+="\\ScannerConfig";
		  if(!Directory.Exists(strFileName))
			  Directory.CreateDirectory(strFileName);

		  strFileName+="\\"+c_strScannerINIFileName;		 
	  }
	  else
	  {
		  strFileName = c_strScannerINIFileName;
	  }

	  return strFileName;

      }



      #endregion
      /// <summary>
      /// While this is true, Serialize writes nothing and BuildList always refreshes from the
      /// native library.
      /// </summary>
      bool c_NoPersist=true;

      public bool Serialize()
      {
	      if(c_NoPersist)
		      return true;

     	
          if (m_MfgList==null)
   	         return false;


          // Keys continue across manufacturers. For example, two manufacturers with 3 and 2
          // scanners are written as keys "0" through "4" in sorted order.
          int mfg_count = m_MfgList.Count;
          int index = 0;
          string strPath = GetPersistedScannerListFileName(); 

		  for (int i_mfg = 0; i_mfg < mfg_count ; i_mfg++)
         {
             ScannerData.Manufacturer mfg = (ScannerData.Manufacturer)m_MfgList[i_mfg];

             int count_scanners = mfg.ScannerList.Count;

			for(int i_list = 0; i_list < count_scanners; ++i_list)
             {
                ScannerData.ScannerInfo ci = (ScannerData.ScannerInfo)mfg.ScannerList[i_list];
                string item = index.ToString();
                
	         // Each value is ScannerInfo.ToString, which Parse reads back. The return code of the
	         // write is not checked.
	         KCLSetProfileString(c_strScannerINISection, item, ci.ToString(), strPath );
 
                index++;
            }
         }
         
         return true;
      }


      


      /// <summary>
      /// Always rebuilds from the native library and returns 0 or the first native error code.
      /// </summary>
      public int	DoRefresh()
	{

		return Refresh();

	} // end "DoRefresh"
	
	/// <summary>
	/// Refreshes only while c_NoPersist is true and returns 1 in every case, so a native error from
	/// Refresh is not reported to the caller.
	/// </summary>
	public int	BuildList()
	{
		if(c_NoPersist)
		Refresh();

		return 1;

	} // end "BuildList"



      /// <summary>
      /// Returns early with the native code if Open or UpdateScannerList fails. In that case the
      /// previous list is left as it was, because clearing happens only after both succeed.
      /// </summary>
      private int Refresh()
	{
	
     
		// always refresh


		int n = ScannerConfig_Open();

		if( n != 0 )
			return n;

		n = ScannerConfig_UpdateScannerList();

		if( n != 0 )

			return n;


		// assume the caller is keeping track of which driver they want to use


		if (m_MfgList != null) 
			m_MfgList.Clear();

		bool first = true;
		// The same three buffers, each of capacity 100, are reused for every call, and len is
		// passed as each buffer's size.
		int len = 100;
		StringBuilder name = new StringBuilder("", len );
		StringBuilder mfg_name = new StringBuilder("", len );
		StringBuilder scan_name = new StringBuilder("", len );
		int nDRAROVIOCert = 0;
		int nDriverInstalled = 0;
		int nDrarovioSupportType = 0;


		// The first call passes first = true to start the enumeration. It is then set to false so
		// that later calls continue from the previous driver.
		int b = ScannerConfig_GetDriverInfo( first, name, len, mfg_name, len, 
			scan_name, len, out nDriverInstalled, out nDRAROVIOCert, 
			out nDrarovioSupportType );

		first = false;

		// Any nonzero return, including the normal end of the list, stops the loop.
		while( b == 0 )         // get all spec'd drivers
		{
			ScannerData.ScannerInfo	ci =new ScannerData.ScannerInfo();

			ci.Manufacturer = mfg_name.ToString();
			ci.Name = scan_name.ToString();
			ci.Driver = name.ToString();
			// The native ints become bools where nonzero means true. The support type is stored as
			// given.
			ci.DRAROVIOCertified = ( nDRAROVIOCert == 0 ? false : true );
			ci.DriverInstalled = ( nDriverInstalled == 0 ? false : true );
			ci.DrarovioSupportType = nDrarovioSupportType;

		

			//  add  the driver to the list of drivers


			// get this manufacturer


			ScannerData.Manufacturer mfg = FindManufacturer( ci.Manufacturer );


			// A driver whose manufacturer string differs only in case or spacing starts a separate
			// group.
			if( mfg != null )

				mfg.AddScanner( ci );
			else
			{
				mfg = new ScannerData.Manufacturer( ci.Manufacturer );
				mfg.AddScanner( ci );
				AddManufacturer( mfg );
			}


			//  get the next driver
			b = ScannerConfig_GetDriverInfo( first, name, len, mfg_name, len, 
				scan_name, len, out nDriverInstalled, out nDRAROVIOCert, 
				out nDrarovioSupportType );
		}


		// sort the list

		Sort();
	       

		// Called only after a successful enumeration.
		ScannerConfig_Close();
	      

		return 0;

	} // end "Refresh"


    /// <summary>
    /// Sorts manufacturers by Name and then each manufacturer's scanners by display Name, both
    /// through String.CompareTo.
    /// </summary>
    private void Sort()
	{

		if( m_MfgList == null )
			return;
    
	// sort manufacturers


		ScannerData.ManufacturerComparer mc = new ScannerData.ManufacturerComparer();

		m_MfgList.Sort( mc );


	// now sort each manufacturer's lists of scanners

		ScannerData.Manufacturer mfg;

		int count_mfg = m_MfgList.Count;

		ScannerData.ScannerInfoComparer sic = new ScannerData.ScannerInfoComparer();
		for( int i = 0; i < count_mfg; i++ )
		{
			mfg = (ScannerData.Manufacturer)m_MfgList[i];

			if( mfg.ScannerList != null )
			{
				mfg.ScannerList.Sort( sic );
			}
		}
	} // end "Sort"
    




    /// <summary>
    /// Creates the list on first use, so m_MfgList is non-null only once at least one manufacturer
    /// exists.
    /// </summary>
    private void AddManufacturer( ScannerData.Manufacturer mfg )
	{

		if( m_MfgList == null )
			m_MfgList = new ArrayList();
    
		m_MfgList.Add( mfg );

	} // end "AddManufacturer"




    /// <summary>
    /// Linear search by exact string equality; returns the first match or null.
    /// </summary>
    private ScannerData.Manufacturer FindManufacturer( string mfg )
	{

		if( m_MfgList == null )
			return null;

		int index = 0,
			count = m_MfgList.Count;

		for( index = 0; index < count; ++index )
	
	
		{

			ScannerData.Manufacturer m = (ScannerData.Manufacturer)m_MfgList[index];

			if( m.Name == mfg )

				return m;
		}

		return null;

	} // end "FindManufacturer"




    /// <summary>
    /// Compares against ScannerInfo.Name, the display name, not the driver name, using
    /// case-sensitive Equals.
    /// </summary>
    public bool ScannerExists( string scannerName )
	{


		if( m_MfgList == null )
			return false;

		int index = 0,
			count = m_MfgList.Count;

		for( index = 0; index < count; ++index )
		{

			ScannerData.Manufacturer m = (ScannerData.Manufacturer)m_MfgList[index];


            int scanCount = m.ScannerList.Count;
            for (int i = 0; i < scanCount; i++)
            {
                ScannerData.ScannerInfo scanner = (ScannerData.ScannerInfo)m.ScannerList[i];

                if (scanner.Name.Equals(scannerName))
                    return true;
            }
		}

		return 
			false;

	} // end "ScannerExists"





    ///   <summary>
	/// This wants the ArayList, not an array.
	/// </summary>



	public System.Collections.ArrayList GetManufacturers()
	{ 
	
		// Returns the live list, not a copy, so caller changes affect this object. It is null if
		// nothing has been loaded.
		return m_MfgList;
	
	
	}



      #endregion

      #region SUPPORTING CLASSES


      /// This class models a Manufacturer, which has a list of models.
      public class Manufacturer : IComparable
      {

          /// FUNCTIONS
          #region FUNCTIONS


          public int CompareTo( object obj )
          {

              //throws exception if obj isn't the same object; see IComparable API help


              if( obj is ScannerData.Manufacturer )
              {

                  ScannerData.Manufacturer mfg2 = (ScannerData.Manufacturer)obj;


                  // Uses String.CompareTo, a culture-sensitive comparison of manufacturer names.
                  return Name.CompareTo( mfg2.Name );

              }
              else

                  throw new ArgumentException( "Object is not a Manufacturer." );
          }

          public int CompareTo( ScannerData.Manufacturer mfg2 )
          {


              return Name.CompareTo( mfg2.Name );

          }
          #endregion



          /// PROPERTIES




          #region PROPERTIES


          public string Name
          {

              get { return m_strMfgName; }
          }



          public ArrayList ScannerList
          {

              get { return m_Scanners; }
          }

          #endregion


          #region DATA

          string m_strMfgName = null;

          ArrayList m_Scanners = null;


          #endregion




          #region CONSTRUCTORS

          /// <summary>
          /// Each manufacturer starts with an empty scanner list, so ScannerList is non-null for
          /// any instance.
          /// </summary>
          public Manufacturer( string name )
          {

              m_strMfgName = name;

              m_Scanners = new ArrayList();

          }


          /// <summary>
          /// Creates a manufacturer whose Name is null.
          /// </summary>
          public Manufacturer()
              : this( null )
          {

          }
          #endregion



          #region PUBLIC OPERATIONS
          /// <summary>
          /// Appends without checking for duplicates; ordering comes only from Sort.
          /// </summary>
          public void AddScanner( ScannerInfo ci )
          {

              m_Scanners.Add( ci );
          }
          #endregion
      }//	class




      /// <summary>
      /// Passed to ArrayList.Sort in Sort. It rejects non-Manufacturer items and delegates to the
      /// typed CompareTo.
      /// </summary>
      public class ManufacturerComparer : IComparer
      {

        public int Compare(object x, object y)
        {


            ScannerData.Manufacturer lx;
            if (x is ScannerData.Manufacturer)
            {
                lx = (x as ScannerData.Manufacturer);
            }

            else

                throw new ArgumentException("Object is not of type Manufacturer.");


            ScannerData.Manufacturer ly;

            if (y is ScannerData.Manufacturer)
            {
                ly = (y as ScannerData.Manufacturer);
            }

            else

                throw new ArgumentException("Object is not of type Manufacturer.");


            return lx.CompareTo(ly);
        }

      }//	class




      /// <summary>
      /// Holds one driver's details and converts them to and from the "$"-delimited Tag=Value text
      /// stored in the INI file.
      /// </summary>
      public class ScannerInfo : IComparable
      {
          /// <summary>
          /// Each int code has a matching description string below with the same suffix.
          /// </summary>
          public const int c_source_isis_drarovio_aipe = 11;
          public const int c_source_isis_drarovio = 12;
          public const int c_source_isis_aipe = 13;
          public const int c_source_isis = 14;
          public const int c_source_twain_drarovio_aipe = 21;
          public const int c_source_twain_drarovio = 22;
          public const int c_source_twain_aipe = 23;
          public const int c_source_twain = 24;
          public const int c_source_kfxscsi_aipe = 31;
          public const int c_source_kfxscsi = 32;
          public const int c_source_file_import_aipe = 71;
          public const int c_source_file_import = 72;
          public const string c_str_source_isis_drarovio_aipe = "Software DRAROVIO -- ISIS scanning with Image Processing (AIPE)";
          public const string c_str_source_isis_drarovio = "Software DRAROVIO -- ISIS scanning";
          public const string c_str_source_isis_aipe = "ISIS scanning with Image Processing (AIPE)";
          public const string c_str_source_isis = "ISIS scanning";
          public const string c_str_source_twain_drarovio_aipe = "Software DRAROVIO -- TWAIN scanning with Image Processing (AIPE)";
          public const string c_str_source_twain_drarovio = "Software DRAROVIO -- TWAIN scanning";
          public const string c_str_source_twain_aipe = "TWAIN scanning with Image Processing (AIPE)";
          public const string c_str_source_twain = "TWAIN scanning";
          public const string c_str_source_kfxscsi_aipe = "Hardware DRAROVIO -- SCSI scanning with Image processing (AIPE)";
          public const string c_str_source_kfxscsi = "Hardware  DRAROVIO -- SCSI scanning";
          public const string c_str_source_file_import_aipe = "Galtarix Software -- Import from disk with image processing";
          public const string c_str_source_file_import = "Galtarix Software -- Import from disk without image processing";
          /// <summary>
          /// These are the values stored in DrarovioSupportType and written as "Type=" by ToString.
          /// </summary>
          public const int c_drarovio_isis = 1;
          public const int c_drarovio_twain = 2;
          public const int c_drarovio_kfxscsi = 3;
          public const int c_drarovio_isisNoAipe = 4;
          public const int c_drarovio_i600 = 5;
          public const int c_drarovio_i600Toggle = 6;
          public const int c_drarovio_fileImport = 7;
          
          /// <summary>
          /// Separates the Tag=Value pairs in ToString; Parse also splits on '='.
          /// </summary>
          private const char cDELIM = '$';
          private const string CSTRTagDriverName = "Name";
          private const string CSTRTagDriverType = "Type";
          private const string CSTRMfg = "Mfg";
          private const string CSTRTagDriverPrettyName = "PrettyName";
          private const string CSTRTagDRAROVIOCert = "DRAROVIOCert";
          private const string CSTRTagInstalled = "Installed";
          public const string c_strYes = "Yes";
          public const string c_strNo = "No";

          public int CompareTo(object obj)
          {

              //throws exception if obj isn't the same object; see IComparable API help


              if (obj is ScannerData.ScannerInfo)
              {

                  ScannerData.ScannerInfo si2 = (ScannerData.ScannerInfo)obj;


                  return Name.CompareTo(si2.Name);

              }
              else

                  throw new ArgumentException("Object is not a ScannerInfo.");
          }

          public int CompareTo(ScannerData.ScannerInfo si2)
          {


              return Name.CompareTo(si2.Name);

          }

          #region DATA

          string m_strMfg = null;
          string m_strName = null;
          string m_strDriver = null;
          bool m_bDRAROVIOCertified = false;
          bool m_bDriverInstalled = false;

          /// <summary>
          /// -1 marks an unset or unrecognised support type.
          /// </summary>
          int m_nDrarovioSupportType = -1;//set to invalid value

          #endregion
          public ScannerInfo()
          {
          }

          /// <summary>
          /// This produces, for example,
          /// "Name=drv$Type=2$Mfg=M$PrettyName=P$DRAROVIOCert=Yes$Installed=No" with no trailing
          /// delimiter. Null strings are written as empty.
          /// </summary>
          public override string ToString()
          {

              string s = "Name=" + m_strDriver + cDELIM;

              s += "Type=";

              s += m_nDrarovioSupportType;

              s += cDELIM;


              s +=  "Mfg=" + m_strMfg +cDELIM;
              s += "PrettyName=" + m_strName + cDELIM;

              s += "DRAROVIOCert=";

              if( m_bDRAROVIOCertified )

                  s+=	c_strYes;
              else
                  s+=c_strNo;

              s+= cDELIM ;

              s += "Installed=" ;

              if( m_bDriverInstalled )

                  s +=	c_strYes ;
              else
                  s+=c_strNo;



              return s;

          }



          public void Parse(string s)
          {
              // Splitting on both characters makes tags and values alternate. For example,
              // "Name=drv$Type=2" becomes ["Name","drv","Type","2"]. A value that contains '$' or
              // '=' is therefore split into extra parts.
              string[] parts = s.Split(new char[2] {cDELIM, '='});


              // On a recognised tag, the loop increments i to consume the following value.
              // Unrecognised parts are skipped one at a time. Fields whose tag is absent keep
              // their current values.
              for( int i = 0; i < parts.Length; ++i )
              {

                  //ScannerName

                  if( parts[i] == CSTRTagDriverName )

                  {

                      i++;

                      if( i < parts.Length )
                      {

                          m_strDriver = parts[i];   
                      }   

                  }

                  //type

                  else if( parts[i] == CSTRTagDriverType )
                  {
                      i++;

                      if( i < parts.Length )
                      {

                          string s2 = parts[i];

                          // Only 1 through 6 are recognised, so c_drarovio_fileImport (7) written by
                          // ToString reads back as -1.
                          if( s2 == "1" )

                              m_nDrarovioSupportType = c_drarovio_isis;

                          else if( s2 == "2" )

                              m_nDrarovioSupportType = c_drarovio_twain;

                          else if( s2 == "3" )

                              m_nDrarovioSupportType = c_drarovio_kfxscsi;

                          else if( s2 == "4" )

                              m_nDrarovioSupportType = c_drarovio_isisNoAipe;

                          else if( s2 == "5" )

                              m_nDrarovioSupportType = c_drarovio_i600;

                          else if( s2 == "6" )

                              m_nDrarovioSupportType = c_drarovio_i600Toggle;

                          else 
                              m_nDrarovioSupportType = -1;     // unknown



                      }

                  }

                  else if( parts[i] == CSTRMfg )

                  {
                      i++;

                      if( i < parts.Length )
                      {


                          m_strMfg = parts[i];


                      }


                  }

                  else if( parts[i] == CSTRTagDriverPrettyName )
                  {

                      i++;

                      if( i < parts.Length )
                      {

                          m_strName = parts[i];

                      }

                  }

                  else if( parts[i] == CSTRTagDRAROVIOCert )
                  {
                      i++;

                      if( i < parts.Length )

                      {

                          string s2 = parts[i];

                          // Only the exact text "Yes" gives true; any other value gives false.
                          if( c_strYes == s2 )

                              m_bDRAROVIOCertified = true;
                          else

                              m_bDRAROVIOCertified = false;
                      }

                  }

                  else if( parts[i] == CSTRTagInstalled )
                  {

                      i++;

                      if( i < parts.Length )

                      {

                          string s2 = parts[i];


                          if( c_strYes == s2 )

                              m_bDriverInstalled = true;
                          else

                              m_bDriverInstalled = false;

                      }
                  }
              }

          }



          // PROPERTIES


          public string Manufacturer
          {

              get { return m_strMfg; }

              set { m_strMfg = value; }
          }

          public string Name
          {

              get { return m_strName; }

              set { m_strName = value; }
          }



          public string Driver
          {

              get { return m_strDriver; }

              set { m_strDriver = value; }
          }


          public bool DRAROVIOCertified
          {

              get { return m_bDRAROVIOCertified; }

              set { m_bDRAROVIOCertified = value; }
          }


          public bool DriverInstalled
          {

              get { return m_bDriverInstalled; }

              set { m_bDriverInstalled = value; }
          }


          public int DrarovioSupportType
          {

              get { return m_nDrarovioSupportType; }

              set { m_nDrarovioSupportType = value; }
          }


      }//	class


      /// <summary>
      /// A preset entry that needs no native driver enumeration: certified, installed, and of
      /// support type c_drarovio_fileImport.
      /// </summary>
      public class FileImport: ScannerInfo
      {

          public FileImport()
              : base()
          {

              Name = "File Import";

              Driver = "disk.kpm";
              Manufacturer = "Galtarix";
              DRAROVIOCertified = true;
              DriverInstalled = true;
              DrarovioSupportType = c_drarovio_fileImport;
          }


      }



      /// <summary>
      /// Passed to ArrayList.Sort for each manufacturer's scanner list. It rejects non-ScannerInfo
      /// items and orders by Name.
      /// </summary>
      public class ScannerInfoComparer : IComparer
      {

          public int Compare(object x, object y)
          {


              ScannerData.ScannerInfo lx;
              if (x is ScannerData.ScannerInfo)
              {
                  lx = (x as ScannerData.ScannerInfo);
              }
              
              else

                  throw new ArgumentException("Object is not of type ScannerInfo.");
              

              ScannerData.ScannerInfo ly;

              if (y is ScannerData.ScannerInfo)
              {
                  ly = (y as ScannerData.ScannerInfo);
              }
              
              else

                  throw new ArgumentException("Object is not of type ScannerInfo.");
              


              return lx.CompareTo(ly);
          }
      }//	class












      #endregion




   
      /// <summary>
      /// Shared by Refresh, Deserialize, Serialize and the lookups; null until AddManufacturer
      /// first runs.
      /// </summary>
      ArrayList m_MfgList = null;

 
	}
}
