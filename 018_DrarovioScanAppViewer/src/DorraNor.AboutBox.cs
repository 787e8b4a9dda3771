/*
 * Shows an About dialog whose version text and license level come from a native admin services
 * library, and whose company details and logo can be replaced by an AboutInfo.xml and
 * AboutInfo.bmp placed beside the executing assembly. Callers construct the form and then call
 * Initialize. Initialize reads the version and loads the license text and file overrides through
 * LoadInfo and LoadInfoFromFile. Only after that does it stack the visible controls from top to
 * bottom and size the form to fit. Controls whose text ends up empty are hidden and take no
 * vertical space, and the URL and email link labels launch their targets through the shell.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Diagnostics;
using System.Xml;
using Drarovio.ScanApp.Library.Properties;
using Drarovio.ScanApp.Utility;

namespace Drarovio.ScanApp.Viewer
{
    public class AboutBox : System.Windows.Forms.Form
    {
        //==========================================================================
        //	DLL Entry Points imported from KAdminServices.dll
        //==========================================================================
        [DllImport("KAdminServices.dll", EntryPoint = "KAdminServics_GetVersionInfo")]
        private static extern void KAdminServics_GetVersionInfo(System.Text.StringBuilder sbVersionInfo);

        /// <summary>
        /// Returns a raw integer license code, which GetLicenseLevel maps onto ELicenseLevel.
        /// </summary>
        [DllImport("KAdminServices.dll", EntryPoint = "KAdminServics_GetLicenseLevel")]
        private static extern int KAdminServics_GetLicenseLevel();

        /// <summary>
        /// Fills the caller's buffer with the install directory; CompanyURL_LinkClicked uses it to
        /// resolve a relative link file.
        /// </summary>
        [DllImport("KAdminServices.dll", EntryPoint = "KAdminServics_GetInstallDirectory")]
        private static extern void KAdminServics_GetInstallDirectory(System.Text.StringBuilder sbInstallDirectory);

        /// <summary>
        /// Return a string that represents the version info reported by the
        /// admin services library.
        /// </summary>
        /// <returns>Returns a string that represents the version info reported by the
        /// admin services library.</returns>
        public static string GetVersionInfo()
        {
            const int MAX_PATH = 256;
            // The builder is created with a preset capacity so the native call has a buffer to
            // write into, and the marshaled text comes back through the same builder.
            System.Text.StringBuilder sbVersionInfo = new System.Text.StringBuilder("", MAX_PATH);

            KAdminServics_GetVersionInfo(sbVersionInfo);

            return sbVersionInfo.ToString();
        }

        /// <summary>
        /// Maps native codes onto the enum: 0 is Demo, 2 Standard, 3 Desktop, 4 Workgroup and 5
        /// Production.
        /// </summary>
        public static ELicenseLevel GetLicenseLevel()
        {
            int licenseLevel = KAdminServics_GetLicenseLevel();

            switch (licenseLevel)
            {
                case 0: return ELicenseLevel.Demo;
                case 2: return ELicenseLevel.Standard;
                case 3: return ELicenseLevel.Desktop;
                case 4: return ELicenseLevel.Workgroup;
                case 5: return ELicenseLevel.Production;
            }

            // Any other code, such as 1, 6 or a negative value, falls through to Demo.
            return ELicenseLevel.Demo;
        }

        private string GetInstallDirectory()
        {
            const int MAX_PATH = 260;
            System.Text.StringBuilder sbInstallDirectory = new System.Text.StringBuilder("", MAX_PATH);

            KAdminServics_GetInstallDirectory(sbInstallDirectory);

            return sbInstallDirectory.ToString();
        }

        //==========================================================================

        /// <summary>
        /// Defines the fudge factor that must be accounted for to arrive at the
        /// form height
        /// </summary>
        const int mc_formBorderHeight = 26;
        /// <summary>
        /// Defines the default number of lines for a copy right paragraph without
        /// scrolling. This constant must correspond to the number of lines defined
        /// by the copy right label box.
        /// </summary>
        const int mc_CopyrightLines = 3;
        /// <summary>
        /// Defines the default number of lines for a company address paragraph without
        /// scrolling.
        /// </summary>
        const int mc_CompanyAddressLines = 3;

        /// <summary>
        /// Defines the default number of lines for a special paragraph without
        /// scrolling.
        /// </summary>
        const int mc_SpecialLines = 3;
        /// <summary>
        /// The label box just above the panel title needs to be offset the data below
        /// it by a small amount so that they all appear to be on the same baseline.
        /// This constant defines the small amount by which to offset those boxes. 
        /// It's not currently used by the URL box
        /// </summary>

        const int mc_textOffset = 4;

        /// <summary>
        /// This is used to define the size of the buffer that is needed to retrieve information
        /// from the dll.
        /// </summary>
        const int mc_MAX_PATH = 256;

        private System.Windows.Forms.Panel panelTitle;
        private System.Windows.Forms.Panel panelBitmap;
        private System.Windows.Forms.TextBox textSpecial;
        private System.Windows.Forms.TextBox LicenseLevel;
        private System.Windows.Forms.TextBox LicenseLevelCaption;
        private System.Windows.Forms.TextBox VersionNumber;
        private System.Windows.Forms.TextBox VersionLabel;
        private System.Windows.Forms.TextBox Copyright;
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.TextBox CompanyAddress;
        private System.Windows.Forms.LinkLabel CompanyURL;
        private System.Windows.Forms.TextBox CompanyFax;
        private System.Windows.Forms.TextBox CompanyPhone;
        private System.Windows.Forms.LinkLabel CompanyEmail;
        private System.Windows.Forms.TextBox textTitle;
        private PictureBox LogoBitmap;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Relative file name read from the URLLink node. When it is non-empty, clicking the URL
        /// opens this file under the install directory's bin folder instead of the URL text. It
        /// stays empty unless LoadInfoFromFile finds the node.
        /// </summary>
        private string m_URLLink = "";

        public AboutBox()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutBox));
            this.panelTitle = new System.Windows.Forms.Panel();
            this.textTitle = new System.Windows.Forms.TextBox();
            this.panelBitmap = new System.Windows.Forms.Panel();
            this.LogoBitmap = new System.Windows.Forms.PictureBox();
            this.textSpecial = new System.Windows.Forms.TextBox();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.OK = new System.Windows.Forms.Button();
            this.LicenseLevel = new System.Windows.Forms.TextBox();
            this.LicenseLevelCaption = new System.Windows.Forms.TextBox();
            this.VersionNumber = new System.Windows.Forms.TextBox();
            this.VersionLabel = new System.Windows.Forms.TextBox();
            this.Copyright = new System.Windows.Forms.TextBox();
            this.CompanyAddress = new System.Windows.Forms.TextBox();
            this.CompanyURL = new System.Windows.Forms.LinkLabel();
            this.CompanyFax = new System.Windows.Forms.TextBox();
            this.CompanyPhone = new System.Windows.Forms.TextBox();
            this.CompanyEmail = new System.Windows.Forms.LinkLabel();
            this.panelTitle.SuspendLayout();
            this.panelBitmap.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LogoBitmap)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTitle
            // 
            this.panelTitle.Controls.Add(this.textTitle);
            resources.ApplyResources(this.panelTitle, "panelTitle");
            this.panelTitle.Name = "panelTitle";
            // 
            // textTitle
            // 
            this.textTitle.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textTitle, "textTitle");
            this.textTitle.Name = "textTitle";
            this.textTitle.ReadOnly = true;
            this.textTitle.TabStop = false;
            // 
            // panelBitmap
            // 
            this.panelBitmap.Controls.Add(this.LogoBitmap);
            resources.ApplyResources(this.panelBitmap, "panelBitmap");
            this.panelBitmap.Name = "panelBitmap";
            // 
            // LogoBitmap
            // 
            resources.ApplyResources(this.LogoBitmap, "LogoBitmap");
            this.LogoBitmap.Name = "LogoBitmap";
            this.LogoBitmap.TabStop = false;
            // 
            // textSpecial
            // 
            this.textSpecial.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textSpecial, "textSpecial");
            this.textSpecial.Name = "textSpecial";
            this.textSpecial.ReadOnly = true;
            this.textSpecial.TabStop = false;
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.OK);
            this.panelBottom.Controls.Add(this.LicenseLevel);
            this.panelBottom.Controls.Add(this.LicenseLevelCaption);
            this.panelBottom.Controls.Add(this.VersionNumber);
            this.panelBottom.Controls.Add(this.VersionLabel);
            this.panelBottom.Controls.Add(this.Copyright);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            // 
            // OK
            // 
            this.OK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.OK, "OK");
            this.OK.Name = "OK";
            // 
            // LicenseLevel
            // 
            this.LicenseLevel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.LicenseLevel, "LicenseLevel");
            this.LicenseLevel.Name = "LicenseLevel";
            this.LicenseLevel.ReadOnly = true;
            this.LicenseLevel.TabStop = false;
            // 
            // LicenseLevelCaption
            // 
            this.LicenseLevelCaption.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.LicenseLevelCaption, "LicenseLevelCaption");
            this.LicenseLevelCaption.Name = "LicenseLevelCaption";
            this.LicenseLevelCaption.ReadOnly = true;
            this.LicenseLevelCaption.TabStop = false;
            // 
            // VersionNumber
            // 
            this.VersionNumber.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.VersionNumber, "VersionNumber");
            this.VersionNumber.Name = "VersionNumber";
            this.VersionNumber.ReadOnly = true;
            this.VersionNumber.TabStop = false;
            // 
            // VersionLabel
            // 
            this.VersionLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.VersionLabel, "VersionLabel");
            this.VersionLabel.Name = "VersionLabel";
            this.VersionLabel.ReadOnly = true;
            this.VersionLabel.TabStop = false;
            // 
            // Copyright
            // 
            this.Copyright.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.Copyright, "Copyright");
            this.Copyright.Name = "Copyright";
            this.Copyright.ReadOnly = true;
            this.Copyright.TabStop = false;
            // 
            // CompanyAddress
            // 
            this.CompanyAddress.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.CompanyAddress, "CompanyAddress");
            this.CompanyAddress.Name = "CompanyAddress";
            this.CompanyAddress.ReadOnly = true;
            this.CompanyAddress.TabStop = false;
            // 
            // CompanyURL
            // 
            this.CompanyURL.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.CompanyURL, "CompanyURL");
            this.CompanyURL.Name = "CompanyURL";
            this.CompanyURL.TabStop = true;
            this.CompanyURL.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.CompanyURL_LinkClicked);
            // 
            // CompanyFax
            // 
            this.CompanyFax.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.CompanyFax, "CompanyFax");
            this.CompanyFax.Name = "CompanyFax";
            this.CompanyFax.ReadOnly = true;
            this.CompanyFax.TabStop = false;
            // 
            // CompanyPhone
            // 
            this.CompanyPhone.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.CompanyPhone, "CompanyPhone");
            this.CompanyPhone.Name = "CompanyPhone";
            this.CompanyPhone.ReadOnly = true;
            this.CompanyPhone.TabStop = false;
            // 
            // CompanyEmail
            // 
            resources.ApplyResources(this.CompanyEmail, "CompanyEmail");
            this.CompanyEmail.Name = "CompanyEmail";
            this.CompanyEmail.TabStop = true;
            this.CompanyEmail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.CompanyEmail_LinkClicked);
            // 
            // AboutBox
            // 
            this.AcceptButton = this.OK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.OK;
            this.Controls.Add(this.CompanyAddress);
            this.Controls.Add(this.CompanyURL);
            this.Controls.Add(this.CompanyFax);
            this.Controls.Add(this.CompanyPhone);
            this.Controls.Add(this.CompanyEmail);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.textSpecial);
            this.Controls.Add(this.panelBitmap);
            this.Controls.Add(this.panelTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.AboutBox_HelpRequested);
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            this.panelBitmap.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LogoBitmap)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        public void Initialize(ELicenseLevel licenseLevel)
        {
            // Cleared so the special paragraph shows only when AboutInfo.xml supplies Special
            // text; with NONE the file is never read, so it stays hidden.
            textSpecial.Text = "";
            VersionNumber.Text = GetVersionInfo();

            // NONE skips LoadInfo entirely, so neither license text nor file overrides are loaded
            // and the company fields keep their designer resource text.
            if (licenseLevel == ELicenseLevel.NONE)
            {
                LicenseLevel.Text = "";
                LicenseLevelCaption.Text = "";
            }
            else
                LoadInfo(licenseLevel);

            // Running vertical offset that each visible control advances. With a 40 pixel title, a
            // 30 pixel address and a 20 pixel URL, the controls land at 0, 40 and 70, leaving top
            // at 90.
            int top = 0;
            if (textTitle.Text != "")
            {
                panelTitle.Top = top;
                top += panelTitle.Height;
            }
            else
                panelTitle.Visible = false;

            if (CompanyAddress.Text != "")
            {
                CompanyAddress.Top = top;
                top += CompanyAddress.Height;
            }
            else
                CompanyAddress.Visible = false;

            if (CompanyURL.Text != "")
            {
                CompanyURL.Top = top;
                top = (CompanyURL.Top + CompanyURL.Height);
            }
            else
                CompanyURL.Visible = false;

            if (CompanyEmail.Text != "")
            {
                // Continuing the example above, the email box starts at 86 rather than 90, which
                // pulls it up onto the previous line's baseline. The phone and fax boxes repeat
                // the same 4 pixel pull-up.
                CompanyEmail.Top = top - mc_textOffset;
                top = CompanyEmail.Top + CompanyEmail.Height;
            }
            else
                CompanyEmail.Visible = false;

            if (CompanyPhone.Text != "")
            {
                CompanyPhone.Top = top - mc_textOffset;
                top = CompanyPhone.Top + CompanyPhone.Height;
            }
            else
                CompanyPhone.Visible = false;

            if (CompanyFax.Text != "")
            {
                CompanyFax.Top = top - mc_textOffset;
                top = CompanyFax.Top + CompanyFax.Height;
            }
            else
                CompanyFax.Visible = false;

            // If nothing above the logo is visible, the logo is pushed down 4 pixels rather than
            // sitting flush against the form's top edge.
            if (top == 0)
                top += mc_textOffset;
            
            // The logo panel and the bottom panel are always placed; only the text blocks around
            // them can collapse.
            panelBitmap.Top = top;
            top += panelBitmap.Height;

            if (textSpecial.Text != "")
            {
                textSpecial.Top = top;
                top += textSpecial.Height;
            }
            else
                textSpecial.Visible = false;

            panelBottom.Top = top;
            top += panelBottom.Height;

            // The form's height is the summed content height plus a fixed allowance for the
            // caption and border.
            this.Height = top + mc_formBorderHeight;

            OK.Focus();
        }

        /// <summary>
        /// A non-empty m_URLLink takes priority, and the file it names is launched through the
        /// shell. Otherwise the label text itself is handed to Process.Start as a URL.
        /// </summary>
        private void CompanyURL_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                if (m_URLLink.Length > 0)
                {
                    // For example, an install directory C:\App and a link help.htm give
                    // C:\App\bin\help.htm.
                    string url = GetInstallDirectory() + "\\bin\\" + m_URLLink;
                    EventLogger.log("Invoking file: " + url);

                    ProcessStartInfo psi = new ProcessStartInfo(url);
                    psi.UseShellExecute = true;

                    try
                    {
                        Process.Start(psi);
                    }
                    catch (System.Exception ex)
                    {
                        // The resource format string receives the path and the exception message,
                        // in that order.
                        string format = Resources.Error_VRSUI_FileDisplayFailed;
                        string msg = string.Format(format, url, ex.Message);
                        MessageBox.Show(msg,
                                        Resources.Info_VRSUI_ErrorCaption);
                    }
                }
                else if (CompanyURL.Text.Length > 0)
                    System.Diagnostics.Process.Start(CompanyURL.Text);                        
            }
            catch (System.Exception ex)
            {
                // Failures outside the inner try, such as the install directory lookup or starting
                // the plain URL, are only logged and the user sees nothing.
                EventLogger.logException(ex);
            }
        }

        /// <summary>
        /// Prefixes the label text with mailto: so the shell opens the default mail client
        /// addressed to it.
        /// </summary>
        private void CompanyEmail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                if (CompanyEmail.Text.Length > 0)
                    System.Diagnostics.Process.Start("mailto:" + CompanyEmail.Text);
            }
            catch (System.Exception ex)
            {
                EventLogger.logException(ex);
            }
        }

        /// <summary>
        /// The OK button already closes the dialog through its DialogResult, so a handler added
        /// here runs in addition to that, not instead of it.
        /// </summary>
        public void AddOkButtonClickHandler(EventHandler eh)
        {
            this.OK.Click += eh;
        }

        #region Help
        /// <summary>
        /// Marking the event handled stops the help request from also reaching the parent form.
        /// </summary>
        private void AboutBox_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            DRAROVIOHelp.ShowHelp(this, "Connectivity_Use/About_DRAROVIO_Dialog_Box.htm");
            hlpevent.Handled = true;
        }


        #endregion Help

        /// <summary>
        /// Sets the license text, applies the file overrides, and then adjusts the controls that
        /// depend on the final text.
        /// </summary>
        public void LoadInfo(ELicenseLevel licenseLevel)
        {
            bool GotQcLicense = false;
            string resourceString;

            // For Standard, the key becomes Info_VRSUI_LicenseLevel_Standard, looked up in the
            // library resources.
            if (!GotQcLicense)
                resourceString = "Info_VRSUI_LicenseLevel_" + licenseLevel.ToString();
            else
                resourceString = "Info_VRSUI_LicenseLevel_QCLater";

            LicenseLevel.Text = Resources.ResourceManager.GetString(resourceString);

            // Must run before the checks below, because the scrollbar, prefix and link area
            // decisions depend on the text this call may replace.
            LoadInfoFromFile();

            // A paragraph longer than its three visible lines gets a vertical scrollbar instead of
            // growing the box.
            if (CompanyAddress.Lines.Length > mc_CompanyAddressLines)
                CompanyAddress.ScrollBars = ScrollBars.Vertical;
            if (this.Copyright.Lines.Length > mc_CopyrightLines)
                this.Copyright.ScrollBars = ScrollBars.Vertical;
            if (this.textSpecial.Lines.Length > mc_SpecialLines)
                this.textSpecial.ScrollBars = ScrollBars.Vertical;
        
            // The caption is added only to non-empty text, so an empty phone or fax stays empty
            // and Initialize hides it.
            if(CompanyPhone.Text != "")
                CompanyPhone.Text = Resources.Info_AboutDialog_Phone + " " + CompanyPhone.Text;
            if(CompanyFax.Text != "")
                CompanyFax.Text = Resources.Info_AboutDialog_Fax + " " + CompanyFax.Text;

            // The link area is set after the text is final so that the whole label, including
            // overridden text, is clickable.
            CompanyURL.LinkArea = new LinkArea(0, CompanyURL.Text.Length);
            CompanyEmail.LinkArea = new LinkArea(0, CompanyEmail.Text.Length);
        }

        /// <summary>
        /// Does nothing unless the assembly's directory can be resolved and one of the two files
        /// exists there.
        /// </summary>
        public void LoadInfoFromFile()
        {
            /* Check the installation directory containing the .EXE for two files:
               AboutInfo.xml and AboutInfo.bmp.  The .xml file contains overriden
               text definitions, the .bmp file defines a new logo bitmap.
            */
            string exeDir = "";
            try
            {
                // If the location cannot be resolved, the method returns and the designer defaults
                // remain.
                exeDir = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }
            catch
            {
                return;
            }
      
            if (exeDir.Length == 0)
                return;

            string infoPath = exeDir + "\\AboutInfo.xml";
            string bmpPath = exeDir + "\\AboutInfo.bmp";
     
            if (System.IO.File.Exists(infoPath))
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    // Without a resolver, external DTDs or entities referenced by the file are not
                    // fetched while loading.
                    doc.XmlResolver = null;
                    doc.Load(infoPath);

                    // A bare element name selects only direct children of the root element, so
                    // nested elements with these names are ignored.
                    XmlNode titleNode = doc.DocumentElement.SelectSingleNode("Title");
                    XmlNode addressNode = doc.DocumentElement.SelectSingleNode("Address");
                    XmlNode phoneNode = doc.DocumentElement.SelectSingleNode("Phone");
                    XmlNode faxNode = doc.DocumentElement.SelectSingleNode("Fax");
                    XmlNode URLNode = doc.DocumentElement.SelectSingleNode("URL");
                    XmlNode EmailNode = doc.DocumentElement.SelectSingleNode("Email");
                    XmlNode specialNode = doc.DocumentElement.SelectSingleNode("Special");
                    XmlNode URLLinkNode = doc.DocumentElement.SelectSingleNode("URLLink");

                    // A missing node blanks its field, which Initialize then hides. A load or
                    // parse error jumps to the catch before any assignment, leaving every field at
                    // its designer text.
                    this.textTitle.Text = (titleNode != null) ? titleNode.InnerText : "";
                    this.CompanyAddress.Text = (addressNode != null) ? addressNode.InnerText : "";
                    this.CompanyAddress.Text = (addressNode != null) ? addressNode.InnerText : "";
                    this.CompanyPhone.Text = (phoneNode != null) ? phoneNode.InnerText : "";
                    this.CompanyFax.Text = (faxNode != null) ? faxNode.InnerText : "";
                    this.CompanyURL.Text = (URLNode != null) ? URLNode.InnerText : "";
                    this.CompanyEmail.Text = (EmailNode != null) ? EmailNode.InnerText : "";
                    this.textSpecial.Text = (specialNode != null) ? specialNode.InnerText : "";
                    m_URLLink = (URLLinkNode != null) ? URLLinkNode.InnerText : "";
                }
                catch (System.Exception)
                {
                }
            }

            // The bitmap replaces the logo image, but the logo panel's height is unchanged, so the
            // layout in Initialize does not depend on the image size.
            if (System.IO.File.Exists(bmpPath))
            {
                Bitmap bitmap = new Bitmap(bmpPath);

                if (bitmap != null)
                    this.LogoBitmap.Image = bitmap;
            }
        }
    }
}
