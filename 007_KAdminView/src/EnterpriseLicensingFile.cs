/*
 * Writes and reads a plain-text license file in the install directory reported by the native
 * library, guarding its fields with an MD5 hash. Creating fills the string fields from a part
 * number, serial number and activation date, hashes them, and writes one "Label: value" line per
 * field. Reading runs ReadLicensingFile, Parse, Validate and then date and level parsing in that
 * order, and each step uses instance fields that the step before it filled. Each static helper
 * builds a fresh instance, so no state carries over between calls.
 */
using System;
using System.Globalization;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace KAdminView
{
	 public class EnterpriseLicensingFile
	 {
		  #region Public Members

		  /// <summary>
		  /// Checks the same path that GetLicensingFilePath builds, without opening or validating
		  /// the file.
		  /// </summary>
		  public static bool Exists()
		  {
				return File.Exists(GetLicensingFilePath());
		  }

		  public static LicensingFileStatus GetEnterpriseLicenseFromFile(out LicenseLevel level)
		  {
				return new EnterpriseLicensingFile().GetLicenseFromFile(out level);
		  }

		  public static bool CreateEnterpriseLicensingFile(string strPartNum,
																			string strSerialNum,
																			DateTime activationDate)
		  {
				return new EnterpriseLicensingFile().CreateLicensingFile(strPartNum, strSerialNum, activationDate);
		  }

		  public static string GetLicensingFilePath()
		  {
				// If the native call returns an empty directory, Path.Combine yields just the file
				// name, which then resolves against the current working directory.
				string directory = KAdminServices.GetInstallDirectory();
				return Path.Combine(directory, c_LicensingFileName);
		  }

		  public EnterpriseLicensingFile()
		  {
				m_strLicensingFilePath = GetLicensingFilePath();
		  }

		  public LicensingFileStatus GetLicenseFromFile(out LicenseLevel level)
		  {
				// level stays None on every non-OK return; only the final success path overwrites
				// it.
				level = LicenseLevel.None;
   
				// Attempt to read the licensing file
				LicensingFileStatus status = ReadLicensingFile();

				// On a failed read m_strContents is never set, so returning here keeps Parse from
				// running on a null buffer.
				if (status != LicensingFileStatus.OK)
				{
					 return status;
				}

				// Parse the license file
				Parse();

				// Match hash key with validator
				if (!Validate())
				{
					 // The hash check runs before the dates are parsed, so a file whose fields
					 // were edited is reported as Invalid rather than Expired.
					 return LicensingFileStatus.Invalid;
				}

				// Check activation and expiration dates
				try
				{
					 // A missing label yields an empty string, which ParseExact rejects; that case
					 // and an unrecognized level name both end up in the catch below as Invalid.
					 m_dateActivation = DateFromString(m_strActivationDate);
					 m_dateExpiration = DateFromString(m_strExpirationDate);
					 // Add a day to the expiration, so it does not expire
					 // until later on expiration date.
					 m_dateExpiration = m_dateExpiration.AddDays(1);
					 // The level text was written with the enum's own ToString, so a file produced
					 // by CreateLicensingFile parses back to the same value.
					 m_eLevel = (LicenseLevel)Enum.Parse(typeof(LicenseLevel), m_strLevel);
				}
				catch
				{
					 return LicensingFileStatus.Invalid;
				}

				// expired if the current date is past the expiration date, or before the activation date
				if (m_dateExpiration <= DateTime.Now
					 || DateTime.Now < m_dateActivation)
				{
					 // Example: a file activated on day D holds an expiration of D+90; the check
					 // compares against midnight of D+91, so the license works from midnight of D
					 // through the last moment of D+90.
					 return LicensingFileStatus.Expired;
				}

				level = m_eLevel;
				return LicensingFileStatus.OK;
		  }

		  public bool CreateLicensingFile(string strPartNum,
													 string strSerialNum,
													 DateTime activationDate)
		  {
				m_strPartNum = strPartNum;
				// The level comes from the native part-number lookup, and its enum name is what
				// gets written and hashed, so GetLicenseFromFile can parse it back.
				m_eLevel = KAdminServices.GetPartNumLevel(m_strPartNum);
				m_strLevel = m_eLevel.ToString();
				m_strSerialNum = strSerialNum;

				// compute activation and expiration dates
				// activate date is given (current date)
				m_strActivationDate = StringFromDate(activationDate);
				// expire date is activate date + expiration period
				m_dateExpiration = activationDate.AddDays(c_ExpirationPeriod);
				// Only whole dates are stored: any time of day on activationDate carries into
				// m_dateExpiration but is dropped by the "d" format.
				m_strExpirationDate = StringFromDate(m_dateExpiration);

				// Compute validator
				m_strValidator = GetValidator();

				// Create and write
				StreamWriter stream = null;
				try
				{
					 // GetValidator must run after all five field strings are set, because it
					 // hashes them. File.CreateText replaces any existing file. Values are read
					 // back trimmed and cut at the first line break, so a part or serial number
					 // with surrounding spaces or an embedded line break will not validate when
					 // the file is read.
					 stream = File.CreateText(m_strLicensingFilePath);
					 // unformatted title
					 stream.WriteLine("Galtarix DRAROVIO Enterprise Licensing File");
					 stream.WriteLine();
					 // unformatted level
					 stream.WriteLine("License Level: " + m_strLevel);
					 stream.WriteLine();
					 stream.WriteLine("Part Number: " + m_strPartNum);
					 stream.WriteLine("Serial Number: " + m_strSerialNum);
					 stream.WriteLine();
					 stream.WriteLine("Activation Date: " + m_strActivationDate);
					 stream.WriteLine("Expiration Date: " + m_strExpirationDate);
					 stream.WriteLine();
					 // unformatted validator
					 stream.WriteLine("Validator: " + m_strValidator);
				}
				catch
				{
					 // Any write error, such as a missing directory or denied access, is reported
					 // as false; the finally block still closes the writer.
					 return false;
				}
				finally
				{
					 if (stream != null)
					 {
						  stream.Close();
					 }
				}

				return true;
		  }

		  #endregion // Public Members


		  #region Private Members

		  private LicensingFileStatus ReadLicensingFile()
		  {
				StreamReader stream = null;

				try
				{
					 // A missing directory throws DirectoryNotFoundException, which is not a
					 // FileNotFoundException, so that case is reported as CannotRead.
					 stream = File.OpenText(m_strLicensingFilePath);
					 m_strContents = stream.ReadToEnd();
				}
				catch (System.IO.FileNotFoundException)
				{
					 return LicensingFileStatus.FileNotFound;
				}
				catch
				{
					 return LicensingFileStatus.CannotRead;
				}
				finally
				{
					 if (stream != null)
					 {
						  stream.Close();
					 }
				}

				return LicensingFileStatus.OK;
		  }

		  private void Parse()
		  {
				// Each field is looked up separately by its label, so the order of lines in the
				// file does not matter, and a missing label just gives an empty string.
				m_strLevel = GetLabeledString("License Level");
				m_strPartNum = GetLabeledString("Part Number");
				m_strSerialNum = GetLabeledString("Serial Number");
				m_strActivationDate = GetLabeledString("Activation Date");
				m_strExpirationDate = GetLabeledString("Expiration Date");
				m_strValidator = GetLabeledString("Validator");
		  }

		  private string GetLabeledString(string label)
		  {
				string labelWithColon = label + ": ";

				// Only the first occurrence counts. Example: for "Part Number: ABC\r\n" the value
				// starts after the 13 characters of "Part Number: " and ends at '\r', giving "ABC"
				// after Trim.
				int startIndex = m_strContents.IndexOf(labelWithColon);
				if (startIndex < 0)
				{
					 return "";
				}
				startIndex += labelWithColon.Length;
				char[] delimeters = { '\r', '\n' };
				int endIndex = m_strContents.IndexOfAny(delimeters, startIndex);
				// A value on a last line with no trailing line break is treated as missing; the
				// writer ends every line with WriteLine, so its own files avoid this.
				if (endIndex < 0)
				{
					 return "";
				}
				return m_strContents.Substring(startIndex, endIndex - startIndex).Trim();
		  }

		  private bool Validate()
		  {
				string validator = GetValidator();
				// Passes only when the stored text matches, ordinally and case-sensitively, the
				// hash recomputed from the parsed field strings.
				return validator == m_strValidator;
		  }

		  /// <summary>
		  /// Joins a fixed prefix with the level, part number, serial number and both date strings,
		  /// in that order and with no separators, hashes their UTF-16 bytes with MD5, and returns
		  /// the 16-byte digest as 24 Base64 characters. Changing the field order, prefix or
		  /// encoding changes every validator and makes existing files fail validation.
		  /// </summary>
		  private string GetValidator()
		  {
				// build all parameters into one string
				string param = "VALIDATOR_SALT_PLACEHOLDER" +     // salt string
					 m_strLevel +
					 m_strPartNum +
					 m_strSerialNum +
					 m_strActivationDate +
					 m_strExpirationDate;

				// create md5 for the validity code
				MD5 MD5 = new MD5CryptoServiceProvider();

				// encode the param to a byte array
				byte[] data = new UnicodeEncoding().GetBytes(param);

				// compute the hash of the byte array, with MD5
				byte[] hash = MD5.ComputeHash(data);

				// encode the hash as a base64 string
				string key = Convert.ToBase64String(hash);
				return key;

		  }

		  private string StringFromDate(DateTime date)
		  {
				// The invariant "d" pattern is MM/dd/yyyy, so the file format does not depend on
				// the machine's regional settings; DateFromString reads it back with the same
				// pattern.
				return date.ToString("d", DateTimeFormatInfo.InvariantInfo);
		  }

		  private DateTime DateFromString(string strDate)
		  {
				return DateTime.ParseExact(strDate, "d", DateTimeFormatInfo.InvariantInfo);
		  }

		  #endregion // Private Members


		  #region Member variables

		  private const string c_LicensingFileName = "EnterpriseLicense.txt";
		  /// <summary>
		  /// Number of days added to the activation date to get the expiration date written to the
		  /// file.
		  /// </summary>
		  private const double c_ExpirationPeriod = 90; // days
		  private string m_strLicensingFilePath = null;
		  /// <summary>
		  /// Holds the whole file text once ReadLicensingFile succeeds; GetLabeledString reads it
		  /// and assumes it is not null.
		  /// </summary>
		  private string m_strContents = null;
		  private string m_strLevel = null;
		  private string m_strPartNum = null;
		  private string m_strSerialNum = null;
		  private string m_strActivationDate = null;
		  private string m_strExpirationDate = null;
		  private string m_strValidator = null;
		  private LicenseLevel m_eLevel;
		  private DateTime m_dateActivation;
		  private DateTime m_dateExpiration;

		  #endregion // Member variables
	 }
}
