/*
 * A form that lets the user open the file explorer, pick a file, or reopen one from a favourites
 * list, and sends each file to a viewer window on the main form according to its extension. On
 * Load it records the executable's directory, lays the controls out from the primary monitor size,
 * sets up the icon image lists and then reads the notes file and the favourites file kept in that
 * directory. Each Activated event reads both files again. Opening a file, from the dialog or by
 * double-clicking a favourite, goes through OpenFiles, which asks findExtType for a category code,
 * calls the matching frmMain method and closes this form. Saving notes and each add or remove of a
 * favourite rewrite the matching file from the controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Etier.IconHelper;

namespace FileEyes
{
    /// <summary>
    /// Form shown with ControlBox set to false, so code closes it, on the paths that hand a file or
    /// the explorer over to formMain.
    /// </summary>
    public class frmBlank : Form
    {
        /// <summary>
        /// Container the designer code creates; it owns the tooltip and is disposed with the form.
        /// </summary>
        private IContainer components;
        private MonthCalendar monthCalendar;
        private AnalogClock.AnalogClock theClock;
        private Panel panel1;
        private RichTextBox txtNotes;
        private Label label6;
        private Panel panelNotes;
        private Button butExplore;
        private Button butBrowse;
        private Button butOpenFile;
        private OpenFileDialog openFileDlg;
        private Button butSaveNotes;
        private Button butUpdateNotes;
        private Button butAddFile;
        private Button butRemFile;
        private PictureBox picBoxLogo;
        private Label labelWebsite;
        private ToolTip toolTip1;

        /// <summary>
        /// Primary monitor height, stored by ArrangeGadgets; only the width is used for placement.
        /// </summary>
        private int windowHeight;
        private int windowWidth;

        /// <summary>
        /// Form passed to the constructor; every open action calls back into it, so it must not be
        /// null.
        /// </summary>
        private frmMain formMain;

        /// <summary>
        /// Category code from findExtType for the last opened file: 1 to 9 for a known extension, 0
        /// for an unknown one.
        /// </summary>
        private int fileType;
        private string filePath;
        /// <summary>
        /// Folder holding notes.fey and favourite.fey; it is set in frmBlank_Load, so the note and
        /// favourite methods need Load to have run first.
        /// </summary>
        private string executableDirectoryName;

        ListView listViewFiles;
        Panel panelFavourites;
        Label label9;
        /// <summary>
        /// Icon lists shared between _iconListManager and listViewFiles, 16 and 32 pixels square at
        /// 32-bit depth once Load has configured them.
        /// </summary>
        private ImageList _smallImageList = new ImageList();
        private ImageList _largeImageList = new ImageList();
        /// <summary>
        /// Stays null until frmBlank_Load, so favouriteRead and butAddFile_Click depend on Load
        /// having run.
        /// </summary>
        IconListManager _iconListManager = null;

        /// <summary>
        /// Disposes the designer container, and through it the tooltip, before the base form cleans
        /// up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires their events. Load moves most of them again (notes,
        /// calendar, clock, logo, website label, the two large buttons and the favourites panel),
        /// so the positions set here only matter for butBrowse, which stays hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBlank));
            this.monthCalendar = new System.Windows.Forms.MonthCalendar();
            this.theClock = new AnalogClock.AnalogClock();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtNotes = new System.Windows.Forms.RichTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.panelNotes = new System.Windows.Forms.Panel();
            this.butUpdateNotes = new System.Windows.Forms.Button();
            this.butSaveNotes = new System.Windows.Forms.Button();
            this.butExplore = new System.Windows.Forms.Button();
            this.butBrowse = new System.Windows.Forms.Button();
            this.butOpenFile = new System.Windows.Forms.Button();
            this.listViewFiles = new System.Windows.Forms.ListView();
            this.panelFavourites = new System.Windows.Forms.Panel();
            this.butRemFile = new System.Windows.Forms.Button();
            this.butAddFile = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.openFileDlg = new System.Windows.Forms.OpenFileDialog();
            this.picBoxLogo = new System.Windows.Forms.PictureBox();
            this.labelWebsite = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.theClock)).BeginInit();
            this.panel1.SuspendLayout();
            this.panelNotes.SuspendLayout();
            this.panelFavourites.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // monthCalendar
            // 
            this.monthCalendar.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.monthCalendar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.monthCalendar.Location = new System.Drawing.Point(279, 347);
            this.monthCalendar.MaxSelectionCount = 1;
            this.monthCalendar.Name = "monthCalendar";
            this.monthCalendar.ShowWeekNumbers = true;
            this.monthCalendar.TabIndex = 0;
            this.monthCalendar.TitleBackColor = System.Drawing.Color.DarkRed;
            this.toolTip1.SetToolTip(this.monthCalendar, "Calender");
            // 
            // theClock
            // 
            this.theClock.BackColor = System.Drawing.Color.Transparent;
            this.theClock.Location = new System.Drawing.Point(530, 314);
            this.theClock.Name = "theClock";
            this.theClock.Size = new System.Drawing.Size(130, 130);
            this.theClock.TabIndex = 1;
            this.theClock.TabStop = false;
            this.toolTip1.SetToolTip(this.theClock, "Clock");
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Controls.Add(this.txtNotes);
            this.panel1.Location = new System.Drawing.Point(0, 33);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(241, 309);
            this.panel1.TabIndex = 3;
            // 
            // txtNotes
            // 
            this.txtNotes.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.txtNotes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtNotes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNotes.Location = new System.Drawing.Point(20, 7);
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.Size = new System.Drawing.Size(209, 273);
            this.txtNotes.TabIndex = 2;
            this.txtNotes.Text = "";
            this.toolTip1.SetToolTip(this.txtNotes, "Notes");
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.DarkRed;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(3, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(232, 32);
            this.label6.TabIndex = 4;
            this.label6.Text = "Notes";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelNotes
            // 
            this.panelNotes.Controls.Add(this.butUpdateNotes);
            this.panelNotes.Controls.Add(this.butSaveNotes);
            this.panelNotes.Controls.Add(this.label6);
            this.panelNotes.Controls.Add(this.panel1);
            this.panelNotes.Location = new System.Drawing.Point(295, 12);
            this.panelNotes.Name = "panelNotes";
            this.panelNotes.Size = new System.Drawing.Size(243, 345);
            this.panelNotes.TabIndex = 5;
            // 
            // butUpdateNotes
            // 
            this.butUpdateNotes.BackColor = System.Drawing.Color.Transparent;
            this.butUpdateNotes.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butUpdateNotes.BackgroundImage")));
            this.butUpdateNotes.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.butUpdateNotes.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.butUpdateNotes.Location = new System.Drawing.Point(168, 0);
            this.butUpdateNotes.Name = "butUpdateNotes";
            this.butUpdateNotes.Size = new System.Drawing.Size(32, 32);
            this.butUpdateNotes.TabIndex = 6;
            this.toolTip1.SetToolTip(this.butUpdateNotes, "Update Notes");
            this.butUpdateNotes.UseVisualStyleBackColor = true;
            this.butUpdateNotes.Click += new System.EventHandler(this.butUpdateNotes_Click);
            // 
            // butSaveNotes
            // 
            this.butSaveNotes.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butSaveNotes.BackgroundImage")));
            this.butSaveNotes.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.butSaveNotes.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.butSaveNotes.Location = new System.Drawing.Point(203, 0);
            this.butSaveNotes.Name = "butSaveNotes";
            this.butSaveNotes.Size = new System.Drawing.Size(32, 32);
            this.butSaveNotes.TabIndex = 5;
            this.toolTip1.SetToolTip(this.butSaveNotes, "Save Notes");
            this.butSaveNotes.UseVisualStyleBackColor = true;
            this.butSaveNotes.Click += new System.EventHandler(this.butSaveNotes_Click);
            // 
            // butExplore
            // 
            this.butExplore.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butExplore.BackgroundImage")));
            this.butExplore.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.butExplore.Location = new System.Drawing.Point(12, 12);
            this.butExplore.Name = "butExplore";
            this.butExplore.Size = new System.Drawing.Size(96, 96);
            this.butExplore.TabIndex = 6;
            this.toolTip1.SetToolTip(this.butExplore, "File Explorer");
            this.butExplore.UseVisualStyleBackColor = true;
            this.butExplore.Click += new System.EventHandler(this.butExplore_Click);
            // 
            // butBrowse
            // 
            this.butBrowse.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butBrowse.BackgroundImage")));
            this.butBrowse.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.butBrowse.Location = new System.Drawing.Point(124, 12);
            this.butBrowse.Name = "butBrowse";
            this.butBrowse.Size = new System.Drawing.Size(96, 96);
            this.butBrowse.TabIndex = 7;
            this.butBrowse.UseVisualStyleBackColor = true;
            this.butBrowse.Visible = false;
            this.butBrowse.Click += new System.EventHandler(this.butBrowse_Click);
            // 
            // butOpenFile
            // 
            this.butOpenFile.BackColor = System.Drawing.Color.Wheat;
            this.butOpenFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butOpenFile.BackgroundImage")));
            this.butOpenFile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.butOpenFile.Location = new System.Drawing.Point(12, 117);
            this.butOpenFile.Name = "butOpenFile";
            this.butOpenFile.Size = new System.Drawing.Size(96, 96);
            this.butOpenFile.TabIndex = 8;
            this.toolTip1.SetToolTip(this.butOpenFile, "Open File");
            this.butOpenFile.UseVisualStyleBackColor = false;
            this.butOpenFile.Click += new System.EventHandler(this.butOpenFile_Click);
            // 
            // listViewFiles
            // 
            this.listViewFiles.BackColor = System.Drawing.SystemColors.Window;
            this.listViewFiles.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.listViewFiles.Location = new System.Drawing.Point(0, 63);
            this.listViewFiles.Name = "listViewFiles";
            this.listViewFiles.Size = new System.Drawing.Size(200, 95);
            this.listViewFiles.TabIndex = 9;
            this.toolTip1.SetToolTip(this.listViewFiles, "Favourites");
            this.listViewFiles.UseCompatibleStateImageBehavior = false;
            this.listViewFiles.DoubleClick += new System.EventHandler(this.listViewFiles_DoubleClick);
            // 
            // panelFavourites
            // 
            this.panelFavourites.Controls.Add(this.butRemFile);
            this.panelFavourites.Controls.Add(this.butAddFile);
            this.panelFavourites.Controls.Add(this.listViewFiles);
            this.panelFavourites.Controls.Add(this.label9);
            this.panelFavourites.Location = new System.Drawing.Point(12, 251);
            this.panelFavourites.Name = "panelFavourites";
            this.panelFavourites.Size = new System.Drawing.Size(200, 158);
            this.panelFavourites.TabIndex = 10;
            // 
            // butRemFile
            // 
            this.butRemFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butRemFile.BackgroundImage")));
            this.butRemFile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.butRemFile.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.butRemFile.Location = new System.Drawing.Point(164, 0);
            this.butRemFile.Name = "butRemFile";
            this.butRemFile.Size = new System.Drawing.Size(32, 32);
            this.butRemFile.TabIndex = 12;
            this.toolTip1.SetToolTip(this.butRemFile, "Remove from Favourites");
            this.butRemFile.UseVisualStyleBackColor = true;
            this.butRemFile.Click += new System.EventHandler(this.butRemFile_Click);
            // 
            // butAddFile
            // 
            this.butAddFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butAddFile.BackgroundImage")));
            this.butAddFile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.butAddFile.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.butAddFile.Location = new System.Drawing.Point(126, 0);
            this.butAddFile.Name = "butAddFile";
            this.butAddFile.Size = new System.Drawing.Size(32, 32);
            this.butAddFile.TabIndex = 11;
            this.toolTip1.SetToolTip(this.butAddFile, "Add to Favourites");
            this.butAddFile.UseVisualStyleBackColor = true;
            this.butAddFile.Click += new System.EventHandler(this.butAddFile_Click);
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.DarkRed;
            this.label9.Dock = System.Windows.Forms.DockStyle.Top;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(0, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(200, 32);
            this.label9.TabIndex = 10;
            this.label9.Text = "Favourites";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picBoxLogo
            // 
            this.picBoxLogo.Image = ((System.Drawing.Image)(resources.GetObject("picBoxLogo.Image")));
            this.picBoxLogo.Location = new System.Drawing.Point(111, 329);
            this.picBoxLogo.Name = "picBoxLogo";
            this.picBoxLogo.Size = new System.Drawing.Size(150, 166);
            this.picBoxLogo.TabIndex = 11;
            this.picBoxLogo.TabStop = false;
            // 
            // labelWebsite
            // 
            this.labelWebsite.AutoSize = true;
            this.labelWebsite.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWebsite.Location = new System.Drawing.Point(121, 111);
            this.labelWebsite.Name = "labelWebsite";
            this.labelWebsite.Size = new System.Drawing.Size(178, 14);
            this.labelWebsite.TabIndex = 12;
            this.labelWebsite.Text = "From peldetix (www.peldetix.example)";
            // 
            // frmBlank
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(636, 507);
            this.ControlBox = false;
            this.Controls.Add(this.labelWebsite);
            this.Controls.Add(this.theClock);
            this.Controls.Add(this.picBoxLogo);
            this.Controls.Add(this.monthCalendar);
            this.Controls.Add(this.panelFavourites);
            this.Controls.Add(this.butOpenFile);
            this.Controls.Add(this.butBrowse);
            this.Controls.Add(this.butExplore);
            this.Controls.Add(this.panelNotes);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmBlank";
            this.Text = "Blank";
            this.Load += new System.EventHandler(this.frmBlank_Load);
            this.Activated += new System.EventHandler(this.frmBlank_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.theClock)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panelNotes.ResumeLayout(false);
            this.panelFavourites.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picBoxLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public frmBlank(frmMain formMainPass)     //Class Constructor
        {
            formMain = formMainPass;    //Copy formMain(the calling form)
            InitializeComponent();      //Necessary so that all widgets are initialized
        }

        /// <summary>
        /// The order matters: the directory must be known before the note and favourite files are
        /// read, and the image lists and icon manager must exist before favouriteRead adds items
        /// with icons.
        /// </summary>
        private void frmBlank_Load(object sender, EventArgs e)
        {
            string exeFilePath = Application.ExecutablePath;
            FileInfo exeFileInfo = new FileInfo(exeFilePath);
            executableDirectoryName = exeFileInfo.DirectoryName;
            // Moves controls now, before the first showing, using screen size rather than the
            // designer positions.
            ArrangeGadgets();

            _smallImageList.ColorDepth = ColorDepth.Depth32Bit;
            _largeImageList.ColorDepth = ColorDepth.Depth32Bit;

            _smallImageList.ImageSize = new Size(16, 16);
            _largeImageList.ImageSize = new Size(32, 32);

            // The manager adds each file's icon to both lists, and its return value becomes the
            // list item's image reference.
            _iconListManager = new IconListManager(_smallImageList, _largeImageList);

            listViewFiles.SmallImageList = _smallImageList;
            listViewFiles.LargeImageList = _largeImageList;

            notesRead();
            favouriteRead();
        }

        /// <summary>
        /// Places everything relative to the primary monitor width, not the form's client size. For
        /// example, with width 1920, panelNotes goes to (1657, 20), the calendar to X 1637 with Y
        /// 20 + 345 + 10 = 375, and the clock to X 1920 - 243 - 130 - 40 = 1507.
        /// </summary>
        private void ArrangeGadgets()       //For Arranging positions of gadgets in form Blank
        {
            windowHeight = SystemInformation.PrimaryMonitorSize.Height;
            windowWidth = SystemInformation.PrimaryMonitorSize.Width;

            panelNotes.Location = new Point(windowWidth - panelNotes.Width - 20, 20);
            monthCalendar.Location = new Point(windowWidth - panelNotes.Width - 40, (panelNotes.Location.Y + panelNotes.Height + 10));    //For arranging calender
            theClock.Location = new Point(windowWidth - panelNotes.Width - theClock.Width - 40, 10);    //For arranging clock
            picBoxLogo.Location = new Point(10, 10);
            labelWebsite.Location = new Point(5, (picBoxLogo.Location.Y + picBoxLogo.Height + 5));

            //For arranging buttons of form Blank
            int butWidth = theClock.Location.X - picBoxLogo.Width;
            butExplore.Location = new Point(picBoxLogo.Location.X + picBoxLogo.Width + (butWidth - butExplore.Width * 2) / 3, 40);
            butOpenFile.Location = new Point(butExplore.Location.X + butExplore.Width + (butWidth - butExplore.Width * 2) / 3, 40);

            // The favourites panel sits under the website label and reaches down to the calendar's
            // bottom edge. Its width stops 40 pixels short of the calendar's X.
            panelFavourites.Location = new Point(20, labelWebsite.Location.Y + labelWebsite.Height + 10);
            panelFavourites.Size = new Size((monthCalendar.Location.X - 40), (monthCalendar.Location.Y + monthCalendar.Height) - labelWebsite.Location.Y - labelWebsite.Height - 20);

            // The list fills the panel except the 32-pixel header row that holds the label and the
            // two small buttons.
            listViewFiles.Size = new Size(panelFavourites.Width, panelFavourites.Height - 32);

            // The add button goes in the header's right corner, with the remove button 5 pixels to
            // its left.
            butAddFile.Location = new Point(panelFavourites.Width - butAddFile.Width, 0);
            butRemFile.Location = new Point(panelFavourites.Width - butAddFile.Width - butRemFile.Width - 5, 0);
        }

        /// <summary>
        /// Maps an extension without its dot to a category code. Matching ignores letter case
        /// because the extension is upper-cased, so "JpG" gives 1. Unknown extensions, including an
        /// empty string, show an error box and return 0.
        /// </summary>
        private int findExtType(string extension)
        {
            switch (extension.ToUpper())
            {
                case "BMP":
                case "ICO":
                case "JPG":
                case "JIF":
                case "JPEG":
                case "JPE":
                case "JNG":
                case "KOA":
                case "IFF":
                case "LBM":
                case "MNG":
                case "PBM":
                case "PCD":
                case "PCX":
                case "PGM":
                case "PNG":
                case "PPM":
                case "RAS":
                case "TGA":
                case "TARGA":
                case "TIF":
                case "TIFF":
                case "WBMP":
                case "WBM":
                case "WAP":
                case "PSD":
                case "CUT":
                case "XBM":
                case "XPM":
                case "DDS":
                case "GIF":
                case "HDR":
                case "G3":
                case "SGI":
                case "EXR":
                case "J2K":
                case "J2C":
                case "JP2":
                case "PFM":
                case "PICT":
                    return (1);
                case "AVI":
                case "DIVX":
                case "FLV":
                case "MKV":
                case "MPG":
                case "MPEG":
                case "M1V":
                case "MPE":
                case "M2V":
                case "MPV2":
                case "MP2V":
                case "M2P":
                case "VOB":
                case "EVO":
                case "MOD":
                case "TS":
                case "M2TS":
                case "M2T":
                case "MTS":
                case "PVA":
                case "TP":
                case "TPR":
                case "MP4":
                case "M4V":
                case "MP4V":
                case "MPV4":
                case "3GP":
                case "3GPP":
                case "3G2":
                case "3GP2":
                case "OGM":
                case "OGV":
                case "WEBM":
                case "MOV":
                case "HDMOV":
                case "QT":
                case "AMV":
                case "RM":
                case "RMVB":
                case "WMV":
                case "ASF":
                case "IVF":
                    return (2);
                case "MP3":
                case "M4A":
                case "MKA":
                case "OGA":
                case "OGG":
                case "AC3":
                case "DTS":
                case "AMR":
                case "ALAC":
                case "APE":
                case "APL":
                case "AAC":
                case "MPC":
                case "MPP":
                case "XM":
                case "S3M":
                case "IT":
                case "UMX":
                case "OFR":
                case "OFS":
                case "RA":
                case "RAM":
                case "FLAC":
                case "WV":
                case "WMA":
                case "MID":
                case "MIDI":
                case "RMI":
                case "WAV":
                case "CDA":
                case "AU":
                case "SND":
                    return (3);
                case "HTM":
                case "HTML":
                case "MHT":
                case "ASP":
                case "ASPX":
                    return (4);
                case "TXT":
                case "C":
                case "CPP":
                case "HPP":
                case "H":
                case "CS":
                case "JAVA":
                case "CLASS":
                case "JS":
                case "PYW":
                case "PYC":
                case "PYO":
                case "PYD":
                case "PY":
                case "LISP":
                case "LSP":
                case "SQL":
                case "VBS":
                case "VBE":
                case "WSF":
                case "WSC":
                case "PHP":
                case "PHTML":
                case "PHP5":
                case "PHPS":
                case "VB":
                case "XML":
                case "PL":
                case "PM":
                case "CGI":
                case "AWK":
                case "CBL":
                case "COB":
                    return (5);
                case "PDF":
                    return (6);
                case "ARC":
                case "ARJ":
                case "ASD":
                case "B64":
                case "BEL":
                case "BZ2":
                case "DEB":
                case "YZ1":
                case "F":
                case "FRZ":
                case "ICL":
                case "CAB":
                case "JAM":
                case "LHA":
                case "LZH":
                case "LZS":
                case "HQX":
                case "CPT":
                case "DMG":
                case "PIT":
                case "PAK":
                case "WAD":
                case "RAR":
                case "RPM":
                case "7Z":
                case "7ZIP":
                case "SQX":
                case "MACBIN":
                case "GZ":
                case "TAR":
                case "CPIO":
                case "SHAR":
                case "UUE":
                case "XXE":
                case "ACE":
                case "IMP":
                case "YENC":
                case "ZIP":
                case "EAR":
                case "JAR":
                case "WAR":
                case "WSZ":
                case "MSKIN":
                case "BSZ":
                case "WAL":
                case "WMZ":
                case "ZOO":
                    return (7);
                case "CHM":
                case "CHI":
                case "CHQ":
                case "CHW":
                    return (8);
                case "FEPL":
                    return (9);
                default:
                    MessageBox.Show("This file type is not yet supported by FileEyes !", "FileEyes", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return (0);
            }
        }

        private void butOpenFile_Click(object sender, EventArgs e)
        {
            // Any file may be chosen here; unsupported types are rejected later by findExtType.
            openFileDlg.Filter = "All files (*.*)|*.*";

            if (openFileDlg.ShowDialog() == DialogResult.OK)
            {
                filePath = openFileDlg.FileName;
                OpenFiles(filePath);
            }
        }

        /// <summary>
        /// The extension is everything after the last dot. For "C:\a\song.mp3" the dot is at index
        /// 9, so "mp3" is taken and code 3 is returned. With no dot, LastIndexOf gives -1, the
        /// start is 0 and the whole path is used, so findExtType reports it as unsupported. A code
        /// 0 matches no case, so the form stays open.
        /// </summary>
        private void OpenFiles(string filePath)
        {
            string fileExtension;
            int fileExtStart = filePath.LastIndexOf(".") + 1;     //To find the last '.' in the path
            fileExtension = filePath.Substring(fileExtStart, filePath.Length - fileExtStart);   //Obtain file extension

            fileType = findExtType(fileExtension);

            switch (fileType)
            {
                case 1: //image
                    formMain.OpenImageWindow(filePath);
                    this.Close();
                    break;
                // Video, audio and code 9 all go to OpenMediaWindow, and the code passed along
                // tells that window which kind it got.
                case 2: //video
                    formMain.OpenMediaWindow(filePath, fileType);
                    this.Close();
                    break;
                case 3: //audio
                    formMain.OpenMediaWindow(filePath, fileType);
                    this.Close();
                    break;
                // Web pages are recognised but rejected here, and the form stays open; every other
                // handled case closes it after handing the file over.
                case 4: //web page
                    MessageBox.Show("This file type is not yet supported by FileEyes !", "FileEyes", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case 5: //code
                    formMain.OpenCodeWindow(filePath);
                    this.Close();
                    break;
                case 6: //pdf
                    formMain.OpenPDFWindow(filePath);
                    this.Close();
                    break;
                case 7: //archive
                    formMain.OpenArchiveWindow(filePath);
                    this.Close();
                    break;
                case 8: //chm
                    formMain.OpenCHMWindow(filePath);
                    this.Close();
                    break;
                case 9: //epl
                    formMain.OpenMediaWindow(filePath, fileType);
                    this.Close();
                    break;
            }
        }

        /// <summary>
        /// The wait cursor covers the time the explorer window takes to open; the default cursor is
        /// restored after this form closes.
        /// </summary>
        private void butExplore_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            formMain.OpenBrowseWindow();
            this.Close();
            Cursor.Current = Cursors.Default;
        }

        private void butBrowse_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Replaces the whole notes file with the current text box contents.
        /// </summary>
        private void notesWrite()
        {
            TextWriter notesWriter = new StreamWriter(Path.Combine(executableDirectoryName, "notes.fey"));
            notesWriter.Write(txtNotes.Text);
            notesWriter.Close();
        }

        /// <summary>
        /// Creates an empty notes file first if none exists, so the reader that follows always
        /// finds one. The file's text then replaces whatever is in the text box.
        /// </summary>
        private void notesRead()
        {
            if (!(File.Exists(Path.Combine(executableDirectoryName, "notes.fey"))))
            {
                FileStream fs = File.Create(Path.Combine(executableDirectoryName, "notes.fey"));
                fs.Close();
            }

            TextReader notesReader = new StreamReader(Path.Combine(executableDirectoryName, "notes.fey"));
            txtNotes.Text = notesReader.ReadToEnd();
            notesReader.Close();
        }

        private void butSaveNotes_Click(object sender, EventArgs e)
        {
            notesWrite();
        }

        /// <summary>
        /// Throws away edits not yet saved and shows the file as it is stored.
        /// </summary>
        private void butUpdateNotes_Click(object sender, EventArgs e)
        {
            notesRead();
        }

        /// <summary>
        /// Re-reads both files every time the form gains focus, so unsaved note edits are replaced
        /// by the stored text then too.
        /// </summary>
        private void frmBlank_Activated(object sender, EventArgs e)
        {
            notesRead();
            favouriteRead();
        }

        /// <summary>
        /// The favourites file is rewritten even when the dialog is cancelled, in which case it
        /// just writes back the current list.
        /// </summary>
        private void butAddFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                listViewFiles.Items.Add(openFileDialog.FileName, _iconListManager.AddFileIcon(openFileDialog.FileName));
            }
            favouriteWrite();
        }

        /// <summary>
        /// Removing always the first selected item empties SelectedItems one entry at a time, since
        /// the collection shrinks with each removal.
        /// </summary>
        private void butRemFile_Click(object sender, EventArgs e)
        {
            for (; listViewFiles.SelectedItems.Count > 0; )
            {
                listViewFiles.Items.Remove(listViewFiles.SelectedItems[0]);
            }
            favouriteWrite();
        }

        /// <summary>
        /// Stores one full path per line, in list order; this is the format favouriteRead expects.
        /// </summary>
        private void favouriteWrite()
        {
            StreamWriter favouriteWriter = new StreamWriter(Path.Combine(executableDirectoryName, "favourite.fey"));
            for (int i = 0; i < listViewFiles.Items.Count; i++)
            {
                favouriteWriter.WriteLine(listViewFiles.Items[i].Text);
            }
            favouriteWriter.Close();
        }

        /// <summary>
        /// Creates the file if it is missing, then rebuilds the list from scratch. Clear also drops
        /// any columns, and each line, blank ones included, becomes one item with its icon looked
        /// up again.
        /// </summary>
        private void favouriteRead()
        {
            if (!(File.Exists(Path.Combine(executableDirectoryName, "favourite.fey"))))
            {
                FileStream fs = File.Create(Path.Combine(executableDirectoryName, "favourite.fey"));
                fs.Close();
            }

            listViewFiles.Clear();
            String line;
            StreamReader sr = new StreamReader(Path.Combine(executableDirectoryName, "favourite.fey"));
            while ((line = sr.ReadLine()) != null)
            {
                listViewFiles.Items.Add(line, _iconListManager.AddFileIcon(line));
            }
            sr.Close();
        }

        /// <summary>
        /// With several items selected, only the first selected one is opened. It goes through the
        /// same extension routing as the Open File button.
        /// </summary>
        private void listViewFiles_DoubleClick(object sender, EventArgs e)
        {
            if (listViewFiles.SelectedItems.Count > 0)
            {
                OpenFiles(listViewFiles.SelectedItems[0].Text);
            }
        }
    }
}
