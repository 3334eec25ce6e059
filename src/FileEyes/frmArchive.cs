/*
 * Opens an archive through Cakdir3, shows its entries in a FileList and a FolderTree, and extracts
 * the whole archive to a folder the user picks. The constructor opens the given path at once.
 * OpenArchive replaces the cakdir field, lists every entry, sets the listing state on
 * Archive_Contents and rebuilds both views. Extraction runs a CakdirWorkItem whose message,
 * progress, start and stop events drive the progress panel. Those events may arrive off the UI
 * thread, so each handler re-invokes itself through Invoke. The busy flag and whether cakdir is
 * null decide which buttons UpdateActions enables.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cake3;
using FileEyes.Controls;

namespace FileEyes
{
	public class frmArchive : Form
	{
		#region Fields
		private IContainer components = null;
		private Button btnOpen;
		private Label lblFileList;
		private OpenFileDialog dlgOpen;
		private FileList lvFileList;
		private FolderTree tvFolderTree;
		private TextBox tbExtractTo;
		private Label lblExtractTo;
		private Button butBrowse;
		private Label lblFolderList;
		private Button btnExtract;
		private FolderBrowserDialog dlgFolderBrowse;
		private CheckBox chkSubFolder;
		private Panel panelProgress;
		private ProgressBar pBar;
		private TextBox tbMessage;
		private Label labelProgress;
		private Button butCloseProgress;
		private ToolTip toolTip1;

		/// <summary>
		/// True from StartWorking until StopWorking; while set, UpdateActions disables both the
		/// Open and Extract buttons.
		/// </summary>
		private bool busy = false;
		/// <summary>
		/// Stays null until OpenArchive runs; IsOpened tests it, but the tree and checkbox handlers
		/// dereference it without a check.
		/// </summary>
		private Cakdir3 cakdir = null;
		#endregion

		#region Constructors
		public frmArchive(string filePath)
		{
			// Must run first because the event hookups and OpenArchive below use controls created
			// here.
			InitializeComponent();

			// Add Event Handler for Archive_Contents_Changed Callback
			lvFileList.OnReloadRequired += new EventHandler(Contents_Updated);
			// A reload request from either the list or the tree rebuilds both views through
			// Contents_Updated.
			tvFolderTree.OnReloadRequired += new EventHandler(Contents_Updated);

			// Open the given Archive
			OpenArchive(filePath, "");
		}
		#endregion

		#region Designer
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmArchive));
			this.btnOpen = new System.Windows.Forms.Button();
			this.lblFileList = new System.Windows.Forms.Label();
			this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
			this.tbExtractTo = new System.Windows.Forms.TextBox();
			this.lblExtractTo = new System.Windows.Forms.Label();
			this.butBrowse = new System.Windows.Forms.Button();
			this.lblFolderList = new System.Windows.Forms.Label();
			this.btnExtract = new System.Windows.Forms.Button();
			this.dlgFolderBrowse = new System.Windows.Forms.FolderBrowserDialog();
			this.chkSubFolder = new System.Windows.Forms.CheckBox();
			this.panelProgress = new System.Windows.Forms.Panel();
			this.butCloseProgress = new System.Windows.Forms.Button();
			this.labelProgress = new System.Windows.Forms.Label();
			this.pBar = new System.Windows.Forms.ProgressBar();
			this.tbMessage = new System.Windows.Forms.TextBox();
			this.tvFolderTree = new FileEyes.Controls.FolderTree();
			this.lvFileList = new FileList();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.panelProgress.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOpen
			// 
			this.btnOpen.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOpen.BackgroundImage")));
			this.btnOpen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnOpen.Location = new System.Drawing.Point(12, 6);
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Size = new System.Drawing.Size(97, 39);
			this.btnOpen.TabIndex = 0;
			this.toolTip1.SetToolTip(this.btnOpen, "Open Archive");
			this.btnOpen.UseVisualStyleBackColor = true;
			this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
			// 
			// lblFileList
			// 
			this.lblFileList.AutoSize = true;
			this.lblFileList.Location = new System.Drawing.Point(12, 59);
			this.lblFileList.Name = "lblFileList";
			this.lblFileList.Size = new System.Drawing.Size(42, 13);
			this.lblFileList.TabIndex = 3;
			this.lblFileList.Text = "File List";
			// 
			// tbExtractTo
			// 
			this.tbExtractTo.Location = new System.Drawing.Point(290, 17);
			this.tbExtractTo.Name = "tbExtractTo";
			this.tbExtractTo.Size = new System.Drawing.Size(266, 20);
			this.tbExtractTo.TabIndex = 9;
			this.toolTip1.SetToolTip(this.tbExtractTo, "Path to Extract Archive");
			// 
			// lblExtractTo
			// 
			this.lblExtractTo.AutoSize = true;
			this.lblExtractTo.Location = new System.Drawing.Point(219, 19);
			this.lblExtractTo.Name = "lblExtractTo";
			this.lblExtractTo.Size = new System.Drawing.Size(65, 13);
			this.lblExtractTo.TabIndex = 8;
			this.lblExtractTo.Text = "&Extract To...";
			// 
			// butBrowse
			// 
			this.butBrowse.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butBrowse.BackgroundImage")));
			this.butBrowse.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.butBrowse.Location = new System.Drawing.Point(562, 6);
			this.butBrowse.Name = "butBrowse";
			this.butBrowse.Size = new System.Drawing.Size(114, 41);
			this.butBrowse.TabIndex = 10;
			this.toolTip1.SetToolTip(this.butBrowse, "Browse folder to Extract Archive");
			this.butBrowse.UseVisualStyleBackColor = true;
			this.butBrowse.Click += new System.EventHandler(this.butBrowse_Click);
			// 
			// lblFolderList
			// 
			this.lblFolderList.AutoSize = true;
			this.lblFolderList.Location = new System.Drawing.Point(380, 59);
			this.lblFolderList.Name = "lblFolderList";
			this.lblFolderList.Size = new System.Drawing.Size(41, 13);
			this.lblFolderList.TabIndex = 11;
			this.lblFolderList.Text = "Folders";
			// 
			// btnExtract
			// 
			this.btnExtract.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnExtract.BackgroundImage")));
			this.btnExtract.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnExtract.Enabled = false;
			this.btnExtract.Location = new System.Drawing.Point(115, 6);
			this.btnExtract.Name = "btnExtract";
			this.btnExtract.Size = new System.Drawing.Size(102, 39);
			this.btnExtract.TabIndex = 1;
			this.toolTip1.SetToolTip(this.btnExtract, "Extract Archive");
			this.btnExtract.UseVisualStyleBackColor = true;
			this.btnExtract.Click += new System.EventHandler(this.btnExtract_Click);
			// 
			// chkSubFolder
			// 
			this.chkSubFolder.AutoSize = true;
			this.chkSubFolder.Location = new System.Drawing.Point(116, 56);
			this.chkSubFolder.Name = "chkSubFolder";
			this.chkSubFolder.Size = new System.Drawing.Size(139, 17);
			this.chkSubFolder.TabIndex = 12;
			this.chkSubFolder.Text = "Show files in SubFolders";
			this.chkSubFolder.UseVisualStyleBackColor = true;
			this.chkSubFolder.CheckedChanged += new System.EventHandler(this.chkSubFolder_CheckedChanged);
			// 
			// panelProgress
			// 
			this.panelProgress.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelProgress.Controls.Add(this.butCloseProgress);
			this.panelProgress.Controls.Add(this.labelProgress);
			this.panelProgress.Controls.Add(this.pBar);
			this.panelProgress.Controls.Add(this.tbMessage);
			this.panelProgress.Location = new System.Drawing.Point(202, 302);
			this.panelProgress.Name = "panelProgress";
			this.panelProgress.Size = new System.Drawing.Size(337, 197);
			this.panelProgress.TabIndex = 13;
			// 
			// butCloseProgress
			// 
			this.butCloseProgress.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butCloseProgress.BackgroundImage")));
			this.butCloseProgress.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.butCloseProgress.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.butCloseProgress.Location = new System.Drawing.Point(317, 0);
			this.butCloseProgress.Name = "butCloseProgress";
			this.butCloseProgress.Size = new System.Drawing.Size(20, 20);
			this.butCloseProgress.TabIndex = 5;
			this.toolTip1.SetToolTip(this.butCloseProgress, "Close when Done !!");
			this.butCloseProgress.UseVisualStyleBackColor = true;
			this.butCloseProgress.Click += new System.EventHandler(this.butCloseProgress_Click);
			// 
			// labelProgress
			// 
			this.labelProgress.AutoSize = true;
			this.labelProgress.Location = new System.Drawing.Point(3, 2);
			this.labelProgress.Name = "labelProgress";
			this.labelProgress.Size = new System.Drawing.Size(89, 13);
			this.labelProgress.TabIndex = 4;
			this.labelProgress.Text = "Extracting Data...";
			// 
			// pBar
			// 
			this.pBar.Location = new System.Drawing.Point(0, 19);
			this.pBar.Name = "pBar";
			this.pBar.Size = new System.Drawing.Size(337, 25);
			this.pBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			this.pBar.TabIndex = 3;
			// 
			// tbMessage
			// 
			this.tbMessage.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tbMessage.Location = new System.Drawing.Point(0, 44);
			this.tbMessage.Multiline = true;
			this.tbMessage.Name = "tbMessage";
			this.tbMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbMessage.Size = new System.Drawing.Size(337, 153);
			this.tbMessage.TabIndex = 2;
			// 
			// tvFolderTree
			// 
			this.tvFolderTree.AllowDrop = true;
			this.tvFolderTree.ImageIndex = 0;
			this.tvFolderTree.Location = new System.Drawing.Point(383, 75);
			this.tvFolderTree.Name = "tvFolderTree";
			this.tvFolderTree.SelectedImageIndex = 0;
			this.tvFolderTree.Size = new System.Drawing.Size(250, 207);
			this.tvFolderTree.TabIndex = 7;
			this.toolTip1.SetToolTip(this.tvFolderTree, "Folders in Archive");
			this.tvFolderTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvFolderTree_AfterSelect);
			// 
			// lvFileList
			// 
			this.lvFileList.AllowDrop = true;
			this.lvFileList.Location = new System.Drawing.Point(12, 75);
			this.lvFileList.Name = "lvFileList";
			this.lvFileList.Size = new System.Drawing.Size(365, 209);
			this.lvFileList.TabIndex = 6;
			this.toolTip1.SetToolTip(this.lvFileList, "File in Archive");
			this.lvFileList.UseCompatibleStateImageBehavior = false;
			this.lvFileList.View = System.Windows.Forms.View.Details;
			this.lvFileList.VirtualMode = true;
			this.lvFileList.SelectedIndexChanged += new System.EventHandler(this.lvFileList_SelectedIndexChanged);
			// 
			// frmArchive
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(705, 568);
			this.Controls.Add(this.panelProgress);
			this.Controls.Add(this.chkSubFolder);
			this.Controls.Add(this.lblFolderList);
			this.Controls.Add(this.butBrowse);
			this.Controls.Add(this.tbExtractTo);
			this.Controls.Add(this.lblExtractTo);
			this.Controls.Add(this.tvFolderTree);
			this.Controls.Add(this.lvFileList);
			this.Controls.Add(this.lblFileList);
			this.Controls.Add(this.btnExtract);
			this.Controls.Add(this.btnOpen);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmArchive";
			this.Text = "frmArchive";
			this.Load += new System.EventHandler(this.frmArchive_Load);
			this.panelProgress.ResumeLayout(false);
			this.panelProgress.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region Properties
		/// <summary>
		/// Is this instance associated with an archive that is opened?
		/// </summary>
		/// <returns></returns>
		public bool IsOpened
		{
			get { return cakdir != null; }
		}

		/// <summary>
		/// Can this archive be extracted?
		/// </summary>
		/// <returns></returns>
		public bool CanExtract
		{
			get { return IsOpened && cakdir.CanExtract; }
		}

		/// <summary>
		/// Can this archive be added to?
		/// </summary>
		/// <returns></returns>
		public bool CanAdd
		{
			get { return IsOpened && cakdir.CanAdd; }
		}

		/// <summary>
		/// Can an item be deleted from this archive ?
		/// </summary>
		/// <returns></returns>
		public bool CanDelete
		{
			// Needs add support plus at least one selected row in the file list; UpdateActions
			// does not read it.
			get { return CanAdd && lvFileList.SelectionList.Length > 0; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Update the enabled state of tool strips, menu items, buttons, etc...
		/// </summary>
		public void UpdateActions()
		{
			btnOpen.Enabled = !busy;
			// Extract is enabled only with an open archive whose backend can extract and no work
			// in progress.
			btnExtract.Enabled = CanExtract && !busy;
		}

		/// <summary>
		/// Start the given work item.
		/// </summary>
		/// <param name="workItem"></param>
		private void StartWorkItem(Cake3.Queue.CakdirWorkItem workItem)
		{
			// Handlers are attached before Start so that no start, progress or stop event is
			// missed.
			initProgressScreen(workItem);

			workItem.Start();
		}

		/// <summary>
		/// Indicate that work has started.
		/// </summary>
		public void StartWorking()
		{
			busy = true;
			// The designer sets the bar to Marquee, so this value has no visible effect until a
			// progress event switches the style to Blocks.
			pBar.Value = 0;
			panelProgress.Visible = true;
			labelProgress.Text = "Extracting Data...";
			UpdateActions();
		}

		/// <summary>
		/// Indicate that work has stopped.
		/// </summary>
		public void StopWorking()
		{
			busy = false;
			// Blocks style is needed for the value of 100 to show as a full bar.
			pBar.Style = System.Windows.Forms.ProgressBarStyle.Blocks;
			pBar.Value = 100;
			labelProgress.Text = " DONE ";
			tbMessage.Text += "Extraction Complete..." + Environment.NewLine;
			if (cakdir != null)
			{
				// Re-listing refreshes the contents before both views are rebuilt.
				cakdir.List("*");
			}
			UpdateFileList();
			UpdateFolderTree();
			UpdateActions();
		}

        /// <summary>
        /// Open an archive with the given archiveName and coerce it using the given archiver.
        /// 
        /// If archiver is null or empty string, coercion is determined by file extension.
        /// </summary>
        /// <param name="archiveName"></param>
        /// <param name="archiver">May be empty string</param>
        public void OpenArchive(string archiveName, string archiver)
        {
            // Replaces any archive already open; per the method's comment, an empty archiver
            // leaves format detection to the file extension.
            cakdir = new Cakdir3(archiveName, archiver);
            cakdir.List("*");
            cakdir.Archive_Contents.Reverse = false;
            cakdir.Archive_Contents.Sort(ContentType.SortMetric.Modified);
            cakdir.Archive_Contents.Directory = "\\";
            cakdir.Archive_Contents.Subdir = true;
            // Directory and Subdir are set before this Sort, so the listing starts at the root,
            // includes all subfolders and is ordered by name.
            cakdir.Archive_Contents.Sort(ContentType.SortMetric.Name);

            // The checkbox is enabled only once a folder other than the whole-archive view is
            // selected in the tree.
            chkSubFolder.Enabled = false;

            UpdateFileList();
            UpdateFolderTree();
            UpdateActions();

            //set the title of the application to the name of the archive.
            //we need to split the name of the archive off from the rest of the path.

            int i = archiveName.LastIndexOf("\\") + 1;
            // For "C:\\a\\b.zip", LastIndexOf gives 4, so i is 5 and the title becomes "b.zip".
            // With no backslash, i is 0 and the whole name is used.
            this.Text = archiveName.Substring(i, archiveName.Length - i);

        }

		/// <summary>
		/// Open an archive.
		/// </summary>
		public void OpenArchive()
		{
			string[] description ;
			// OpenFilter fills description with one entry per filter. FilterIndex is 1-based,
			// hence the minus one below.
			dlgOpen.Filter = Cakdir3.OpenFilter(out description);
			if (dlgOpen.ShowDialog() == DialogResult.OK)
			{
				string archiver = description[dlgOpen.FilterIndex - 1];
				OpenArchive(dlgOpen.FileName, archiver);
			}
		}

		/// <summary>
		/// Extracts the archive contents to the given folder.
		/// </summary>
		/// <param name="filter"></param>
		/// <param name="extractTo">Folder where the contents should be extracted.</param>
		public void ExtractFile(string filter, string extractTo)
		{
			if (!IsOpened) { return; }
			if (!CanExtract) { return; }

            bool overwrite = true;
            bool subdir = true;
            // The archive is always extracted in full ("*"), keeping subfolders and overwriting
            // existing files.
            ExtractOptions extractOptions = new ExtractOptions(cakdir.ArchiveName, extractTo, new string[] { "*" }, subdir, overwrite);
            StartWorkItem(new Cake3.Queue.CakdirWorkItem(extractOptions));
		}

		/// <summary>
		/// Extract the archive to the folder given in the Extract To box.
		/// </summary>
		public void ExtractFile()
		{
			if (!IsOpened) { return; }
			if (!CanExtract) { return; }

			// The folder dialog opens only when the box is empty. If it is cancelled, the box
			// stays empty and nothing is extracted.
			if (tbExtractTo.Text.Trim() == String.Empty && dlgFolderBrowse.ShowDialog() == DialogResult.OK)
			{ tbExtractTo.Text = dlgFolderBrowse.SelectedPath; }
			if (tbExtractTo.Text.Trim() != String.Empty)
			{ ExtractFile("*", tbExtractTo.Text); }
		}

		/// <summary>
		/// Update the FileList from the opened archive
		/// </summary>
		public void UpdateFileList()
		{
			// With no archive open, the parameterless overload clears the list.
			if (!IsOpened)
			{ lvFileList.InitFileList(); return; }
			{ lvFileList.InitFileList(cakdir); return; }
		}

		/// <summary>
		/// Update the FolderTree from the opened archive
		/// </summary>
		public void UpdateFolderTree()
		{
			// The tree follows the same pattern: it is cleared without an archive and built from
			// cakdir with one.
			if (!IsOpened)
			{ tvFolderTree.InitFolderTree(); return; }
			{ tvFolderTree.InitFolderTree(cakdir); return; }
		}

		private void Contents_Updated(object sender, EventArgs e)
		{
			UpdateFileList();
			UpdateFolderTree();
		}

		private void lvFileList_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateActions();
		}

		private void btnOpen_Click(object sender, EventArgs e)
		{
			OpenArchive();
		}

		private void btnExtract_Click(object sender, EventArgs e)
		{
			ExtractFile();
		}

		private void frmArchive_Load(object sender, EventArgs e)
		{
			int editorWidth;
			int editorHeight;
			// The layout uses the primary monitor's size, not the form's. At a width of 1920, the
			// tree sits at x 1660 and the list is 1640 wide.
			editorHeight = SystemInformation.PrimaryMonitorSize.Height;
			editorWidth = SystemInformation.PrimaryMonitorSize.Width;
			lblFileList.Location = new Point(10, 50);
			lblFolderList.Location = new Point(editorWidth - 260, 50);
			tvFolderTree.Location = new Point(editorWidth - 260, 65);
			tvFolderTree.Size = new Size(250, editorHeight - 105);
			lvFileList.Location = new Point(10, 65);
			lvFileList.Size = new Size(editorWidth - 280, editorHeight - 105);
			chkSubFolder.Location = new Point(200 + lblFileList.Width, 45 );
			chkSubFolder.Enabled = false;

			// Centres the panel on the monitor. A 337x197 panel on 1920x1080 lands at (792, 442).
			panelProgress.Location = new Point(editorWidth / 2 - panelProgress.Width / 2, editorHeight / 2 - panelProgress.Height / 2);
			panelProgress.Visible = false;
			labelProgress.Text = "Extracting Data...";
		}

		private void butBrowse_Click(object sender, EventArgs e)
		{
			if (dlgFolderBrowse.ShowDialog() == DialogResult.OK)
			{
				tbExtractTo.Text = dlgFolderBrowse.SelectedPath;
			}
		}

		// Update the File List when a Folder is selected
		private void tvFolderTree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// Choosing the node whose text matches folderView returns to the full listing: it
			// re-lists, rebuilds the views and turns off the subfolder option.
			if (tvFolderTree.SelectedNode.Text == tvFolderTree.folderView)
			{
				cakdir.List("*");
				UpdateFileList();
				UpdateFolderTree();
				UpdateActions();
				chkSubFolder.Enabled = false;
                cakdir.Archive_Contents.Subdir = true;
                cakdir.Archive_Contents.Sort(ContentType.SortMetric.Name);
				return;
			}
			chkSubFolder.Enabled = true;
			// For any other folder, the checkbox decides whether files in nested folders are
			// included; the Directory sort then reapplies the listing.
			if (chkSubFolder.Checked)
			{
				cakdir.Archive_Contents.Subdir = true;
			}
			else
			{
				cakdir.Archive_Contents.Subdir = false;
			}
			cakdir.Archive_Contents.Sort(ContentType.SortMetric.Directory);
		}

		private void chkSubFolder_CheckedChanged(object sender, EventArgs e)
		{
			// Same rule as in the tree handler, applied when the checkbox is toggled.
			if (chkSubFolder.Checked)
			{
				cakdir.Archive_Contents.Subdir = true;
			}
			else
			{
				cakdir.Archive_Contents.Subdir = false;
			}
			cakdir.Archive_Contents.Sort(ContentType.SortMetric.Directory);
		}
		#endregion

		#region ProgressScreen Event Handlers

		/// <summary>
		/// Attaches the same four progress handlers to a Cakdir3 instance instead of a work item.
		/// </summary>
		private void initProgressScreen(Cakdir3 cakdir)
		{
			if (cakdir != null)
			{
				cakdir.OnMessage += new MessageEventHandler(ProgressScreen_Message);
				cakdir.OnProgress += new ProgressEventHandler(ProgressScreen_Progress);
				cakdir.OnStartWorking += new EventHandler(ProgressScreen_StartWorking);
				cakdir.OnStopWorking += new EventHandler(ProgressScreen_StopWorking);
			}
		}

		private void initProgressScreen(Cake3.Queue.CakdirWorkItem workItem)
		{
			if (workItem != null)
			{
				workItem.OnMessage += new MessageEventHandler(ProgressScreen_Message);
				workItem.OnProgress += new ProgressEventHandler(ProgressScreen_Progress);
				workItem.OnStartWorking += new EventHandler(ProgressScreen_StartWorking);
				workItem.OnStopWorking += new EventHandler(ProgressScreen_StopWorking);
			}
		}

		private void ProgressScreen_Message(object sender, MessageEventArgs e)
		{
			// When called off the UI thread, the handler reruns itself through Invoke and returns,
			// so only the UI thread touches the textbox.
			if (tbMessage.InvokeRequired)
			{
				tbMessage.Invoke(new MessageEventHandler(ProgressScreen_Message), new object[] { sender, e });
				return;
			}
			tbMessage.Text += e.Message + Environment.NewLine;
		}

		private void ProgressScreen_Progress(object sender, ProgressEventArgs e)
		{
			if (pBar.InvokeRequired)
			{
				pBar.Invoke(new ProgressEventHandler(ProgressScreen_Progress), new object[] { sender, e });
				return;
			}
			// Switches away from Marquee so the percentage shows as a filled bar.
			pBar.Style = System.Windows.Forms.ProgressBarStyle.Blocks;
			pBar.Value = e.Percent;
		}

		private void ProgressScreen_StartWorking(object sender, System.EventArgs e)
		{
			if (pBar.InvokeRequired)
			{
				pBar.Invoke(new EventHandler(ProgressScreen_StartWorking), new object[] { sender, e });
				return;
			}
			// StartWorking and StopWorking change controls, so they run only on the UI thread.
			StartWorking();
		}

		private void ProgressScreen_StopWorking(object sender, System.EventArgs e)
		{
			if (pBar.InvokeRequired)
			{
				pBar.Invoke(new EventHandler(ProgressScreen_StopWorking), new object[] { sender, e });
				return;
			}
			StopWorking();
		}

		#endregion

		private void butCloseProgress_Click(object sender, EventArgs e)
		{
			// The panel is only hidden. The message text remains and new messages are appended to
			// it on the next extraction.
			panelProgress.Visible = false;
		}

	}
}
