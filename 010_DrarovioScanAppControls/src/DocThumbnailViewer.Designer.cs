  namespace Drarovio.ScanApp.Controls
{
    partial class DocThumbnailViewer
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocThumbnailViewer));
            this.thumbBrowser = new Drarovio.ScanApp.Controls.SingleDocumentImageBrowser();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.SuspendLayout();
            // 
            // thumbBrowser
            // 
            this.thumbBrowser.ActiveGroupBkgrColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(240)))), ((int)(((byte)(250)))));
            this.thumbBrowser.ActiveItemOverlay = Drarovio.ScanApp.Controls.ImageBrowser.TextOverlay.BottomLeft;
            this.thumbBrowser.AllowCollapsibleGroups = false;
            this.thumbBrowser.AllowDrop = true;
            this.thumbBrowser.AllowSelectGroup = false;
            this.thumbBrowser.AutoExpandGroups = false;
            this.thumbBrowser.BackColor = this.thumbBrowser.ActiveGroupBkgrColor;
            this.thumbBrowser.ControlPadding = new System.Windows.Forms.Padding(0);
            resources.ApplyResources(this.thumbBrowser, "thumbBrowser");
            this.thumbBrowser.GroupBkgrColor = this.thumbBrowser.ActiveGroupBkgrColor;
            this.thumbBrowser.GroupCaptionFont = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.thumbBrowser.GroupCaptionFontColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(74)))), ((int)(((byte)(140)))));
            this.thumbBrowser.GroupCaptionHeight = 20;
            this.thumbBrowser.GroupHeadingBkgrColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(250)))), ((int)(((byte)(253)))));
            this.thumbBrowser.GroupHeadingBkgrColorGradient = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(222)))), ((int)(((byte)(247)))));
            this.thumbBrowser.GroupPadding = new System.Windows.Forms.Padding(30, 10, 30, 10);
            this.thumbBrowser.GroupSeparatorSize = new System.Drawing.Size(5, 5);
            this.thumbBrowser.ItemBoundsColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.thumbBrowser.ItemCaptionFont = new System.Drawing.Font("Arial", 8F);
            this.thumbBrowser.ItemCaptionFontColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(74)))), ((int)(((byte)(140)))));
            this.thumbBrowser.ItemCaptionFontColorInActiveGroup = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(74)))), ((int)(((byte)(140)))));
            this.thumbBrowser.ItemCaptionHeight = 20;
            this.thumbBrowser.ItemSeparatorSize = new System.Drawing.Size(35, 10);
            this.thumbBrowser.ItemShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.thumbBrowser.ItemSize = 100;
            this.thumbBrowser.LassoToolColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(140)))), ((int)(((byte)(10)))));
            this.thumbBrowser.LinkedItemSeparatorWidth = 15;
            this.thumbBrowser.Name = "thumbBrowser";
            this.thumbBrowser.PackedGroupLayout = false;
            this.thumbBrowser.SelectedGroupHeadingBkgrColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(176)))), ((int)(((byte)(80)))));
            this.thumbBrowser.SelectedGroupHeadingBkgrColorGradient = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(242)))), ((int)(((byte)(228)))));
            this.thumbBrowser.SelectionMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(140)))), ((int)(((byte)(10)))));
            this.thumbBrowser.ShadowDepth = 2;
            this.thumbBrowser.ShakeOffset = 15;
            this.thumbBrowser.ShakeStep = 5;
            // 
            // vScrollBar1
            // 
            resources.ApplyResources(this.vScrollBar1, "vScrollBar1");
            this.vScrollBar1.Name = "vScrollBar1";
            // 
            // DocThumbnailViewer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.thumbBrowser);
            this.Controls.Add(this.vScrollBar1);
            this.Name = "DocThumbnailViewer";
            this.ResumeLayout(false);

        }

        #endregion
        
        private SingleDocumentImageBrowser thumbBrowser;
        private System.Windows.Forms.VScrollBar vScrollBar1;
    }
}
