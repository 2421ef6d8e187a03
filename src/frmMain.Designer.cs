namespace AWSGlacier
{
    partial class frmMain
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.gbValut = new System.Windows.Forms.GroupBox();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.cboRegion = new System.Windows.Forms.ToolStripComboBox();
            this.btnDeleteVault = new System.Windows.Forms.Button();
            this.lblVaultStatus = new System.Windows.Forms.Label();
            this.btnCreateVault = new System.Windows.Forms.Button();
            this.tbVaultName = new System.Windows.Forms.TextBox();
            this.gbUploadArchive = new System.Windows.Forms.GroupBox();
            this.cbNewFilesOnly = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSelectDir = new System.Windows.Forms.Button();
            this.tbDirectory = new System.Windows.Forms.TextBox();
            this.toolStrip4 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripCboRegion = new System.Windows.Forms.ToolStripComboBox();
            this.cboVault_upload = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripBtnUpload = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStriplblUploadPerc = new System.Windows.Forms.ToolStripLabel();
            this.lblUploadStatus = new System.Windows.Forms.Label();
            this.tbFileName = new System.Windows.Forms.TextBox();
            this.btnSelectFileDir = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.customizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scheduleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.openDownloadFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MPUtoolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkForUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.helpDocumentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.btnDeleteVault_tab1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnRequestInventory_tab1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.lblMessage_tab1 = new System.Windows.Forms.ToolStripLabel();
            this.lvVaultDetails = new System.Windows.Forms.ListView();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.btnRefreshUploads_tab2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.btnRequestArchive_tab2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.btnDeleteArchive_tab2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.btnReUpload_tab2 = new System.Windows.Forms.ToolStripButton();
            this.lblUploadHistoryMessage = new System.Windows.Forms.ToolStripLabel();
            this.lvUploadHistory = new System.Windows.Forms.ListView();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.toolStrip7 = new System.Windows.Forms.ToolStrip();
            this.btnRefreshQueue_tab4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.btnProcessJob_tab4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.progressBar_tab4 = new System.Windows.Forms.ToolStripProgressBar();
            this.lblQueueMessage = new System.Windows.Forms.ToolStripLabel();
            this.lvRequestQueue = new System.Windows.Forms.ListView();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.toolStrip6 = new System.Windows.Forms.ToolStrip();
            this.btnRefreshInvReq_tab3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.btnRecreateUploadHistory_tab3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.btnRequestAllArchives_tab3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnDeleteAllArchives_tab3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.lblTab3Message = new System.Windows.Forms.ToolStripLabel();
            this.lvVaultDetails_req = new System.Windows.Forms.ListView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.requestSelectedArchiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addSelectedToLocalUploadHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteSelectedArchiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reguestALLArchivesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabMessages = new System.Windows.Forms.TabPage();
            this.lvMessages = new System.Windows.Forms.ListView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.button1 = new System.Windows.Forms.Button();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblSchdeule_StatusStrip = new System.Windows.Forms.ToolStripStatusLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.gbValut.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.gbUploadArchive.SuspendLayout();
            this.toolStrip4.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.toolStrip7.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.toolStrip6.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.tabMessages.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbValut
            // 
            this.gbValut.Controls.Add(this.toolStrip2);
            this.gbValut.Controls.Add(this.btnDeleteVault);
            this.gbValut.Controls.Add(this.lblVaultStatus);
            this.gbValut.Controls.Add(this.btnCreateVault);
            this.gbValut.Controls.Add(this.tbVaultName);
            this.gbValut.Location = new System.Drawing.Point(13, 31);
            this.gbValut.Margin = new System.Windows.Forms.Padding(4);
            this.gbValut.Name = "gbValut";
            this.gbValut.Padding = new System.Windows.Forms.Padding(4);
            this.gbValut.Size = new System.Drawing.Size(256, 155);
            this.gbValut.TabIndex = 7;
            this.gbValut.TabStop = false;
            this.gbValut.Text = "Create Vault: ";
            // 
            // toolStrip2
            // 
            this.toolStrip2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.cboRegion});
            this.toolStrip2.Location = new System.Drawing.Point(4, 126);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(248, 25);
            this.toolStrip2.TabIndex = 11;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(44, 22);
            this.toolStripLabel1.Text = "Region:";
            // 
            // cboRegion
            // 
            this.cboRegion.Name = "cboRegion";
            this.cboRegion.Size = new System.Drawing.Size(180, 25);
            // 
            // btnDeleteVault
            // 
            this.btnDeleteVault.Image = global::AWSGlacier.Properties.Resources._1385_Disable_16x16_72;
            this.btnDeleteVault.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeleteVault.Location = new System.Drawing.Point(125, 53);
            this.btnDeleteVault.Margin = new System.Windows.Forms.Padding(4);
            this.btnDeleteVault.Name = "btnDeleteVault";
            this.btnDeleteVault.Size = new System.Drawing.Size(107, 34);
            this.btnDeleteVault.TabIndex = 10;
            this.btnDeleteVault.TabStop = false;
            this.btnDeleteVault.Text = "Delete Vault";
            this.btnDeleteVault.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDeleteVault.UseVisualStyleBackColor = true;
            this.btnDeleteVault.Click += new System.EventHandler(this.btnDeleteVault_Click);
            // 
            // lblVaultStatus
            // 
            this.lblVaultStatus.AutoSize = true;
            this.lblVaultStatus.ForeColor = System.Drawing.Color.DarkRed;
            this.lblVaultStatus.Location = new System.Drawing.Point(151, 89);
            this.lblVaultStatus.Name = "lblVaultStatus";
            this.lblVaultStatus.Size = new System.Drawing.Size(81, 16);
            this.lblVaultStatus.TabIndex = 9;
            this.lblVaultStatus.Text = "Vault Status:";
            // 
            // btnCreateVault
            // 
            this.btnCreateVault.Image = global::AWSGlacier.Properties.Resources._112_Plus_Green_16x16_72;
            this.btnCreateVault.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCreateVault.Location = new System.Drawing.Point(10, 53);
            this.btnCreateVault.Margin = new System.Windows.Forms.Padding(4);
            this.btnCreateVault.Name = "btnCreateVault";
            this.btnCreateVault.Size = new System.Drawing.Size(107, 34);
            this.btnCreateVault.TabIndex = 8;
            this.btnCreateVault.TabStop = false;
            this.btnCreateVault.Text = "Create Vault";
            this.btnCreateVault.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCreateVault.UseVisualStyleBackColor = true;
            this.btnCreateVault.Click += new System.EventHandler(this.btnCreateVault_Click);
            // 
            // tbVaultName
            // 
            this.tbVaultName.Location = new System.Drawing.Point(10, 27);
            this.tbVaultName.Margin = new System.Windows.Forms.Padding(4);
            this.tbVaultName.Name = "tbVaultName";
            this.tbVaultName.Size = new System.Drawing.Size(222, 22);
            this.tbVaultName.TabIndex = 7;
            this.tbVaultName.TabStop = false;
            // 
            // gbUploadArchive
            // 
            this.gbUploadArchive.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbUploadArchive.Controls.Add(this.cbNewFilesOnly);
            this.gbUploadArchive.Controls.Add(this.label1);
            this.gbUploadArchive.Controls.Add(this.btnSelectDir);
            this.gbUploadArchive.Controls.Add(this.tbDirectory);
            this.gbUploadArchive.Controls.Add(this.toolStrip4);
            this.gbUploadArchive.Controls.Add(this.lblUploadStatus);
            this.gbUploadArchive.Controls.Add(this.tbFileName);
            this.gbUploadArchive.Controls.Add(this.btnSelectFileDir);
            this.gbUploadArchive.Location = new System.Drawing.Point(276, 30);
            this.gbUploadArchive.Name = "gbUploadArchive";
            this.gbUploadArchive.Size = new System.Drawing.Size(604, 156);
            this.gbUploadArchive.TabIndex = 8;
            this.gbUploadArchive.TabStop = false;
            this.gbUploadArchive.Text = "Upload Archives: ";
            // 
            // cbNewFilesOnly
            // 
            this.cbNewFilesOnly.AutoSize = true;
            this.cbNewFilesOnly.Checked = true;
            this.cbNewFilesOnly.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbNewFilesOnly.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbNewFilesOnly.Location = new System.Drawing.Point(429, 102);
            this.cbNewFilesOnly.Name = "cbNewFilesOnly";
            this.cbNewFilesOnly.Size = new System.Drawing.Size(169, 17);
            this.cbNewFilesOnly.TabIndex = 16;
            this.cbNewFilesOnly.Text = "Only files not uploaded  before";
            this.cbNewFilesOnly.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(141, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 16);
            this.label1.TabIndex = 15;
            this.label1.Text = " -- OR --";
            // 
            // btnSelectDir
            // 
            this.btnSelectDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectDir.Location = new System.Drawing.Point(457, 72);
            this.btnSelectDir.Name = "btnSelectDir";
            this.btnSelectDir.Size = new System.Drawing.Size(75, 23);
            this.btnSelectDir.TabIndex = 14;
            this.btnSelectDir.Text = "Browse...";
            this.btnSelectDir.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSelectDir.UseVisualStyleBackColor = true;
            this.btnSelectDir.Click += new System.EventHandler(this.btnSelectDir_Click);
            // 
            // tbDirectory
            // 
            this.tbDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbDirectory.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.tbDirectory.Location = new System.Drawing.Point(6, 72);
            this.tbDirectory.Name = "tbDirectory";
            this.tbDirectory.Size = new System.Drawing.Size(445, 22);
            this.tbDirectory.TabIndex = 13;
            this.tbDirectory.Tag = "";
            this.tbDirectory.Text = "Upload a Directory...";
            this.tbDirectory.Click += new System.EventHandler(this.tbDirectory_Click);
            this.tbDirectory.TextChanged += new System.EventHandler(this.tbDirectory_TextChanged);
            // 
            // toolStrip4
            // 
            this.toolStrip4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel2,
            this.toolStripCboRegion,
            this.cboVault_upload,
            this.toolStripSeparator14,
            this.toolStripBtnUpload,
            this.toolStripSeparator18,
            this.toolStripProgressBar1,
            this.toolStriplblUploadPerc});
            this.toolStrip4.Location = new System.Drawing.Point(3, 128);
            this.toolStrip4.Name = "toolStrip4";
            this.toolStrip4.Size = new System.Drawing.Size(598, 25);
            this.toolStrip4.TabIndex = 12;
            this.toolStrip4.Text = "toolStrip4";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(44, 22);
            this.toolStripLabel2.Text = "Region:";
            // 
            // toolStripCboRegion
            // 
            this.toolStripCboRegion.Name = "toolStripCboRegion";
            this.toolStripCboRegion.Size = new System.Drawing.Size(180, 25);
            this.toolStripCboRegion.TextChanged += new System.EventHandler(this.toolStripCboRegion_TextChanged);
            // 
            // cboVault_upload
            // 
            this.cboVault_upload.Name = "cboVault_upload";
            this.cboVault_upload.Size = new System.Drawing.Size(121, 25);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripBtnUpload
            // 
            this.toolStripBtnUpload.Image = global::AWSGlacier.Properties.Resources._075b_UpFolder_16x16_72;
            this.toolStripBtnUpload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnUpload.Name = "toolStripBtnUpload";
            this.toolStripBtnUpload.Size = new System.Drawing.Size(60, 22);
            this.toolStripBtnUpload.Text = "Upload";
            this.toolStripBtnUpload.ToolTipText = "Upload to Glacier";
            this.toolStripBtnUpload.Click += new System.EventHandler(this.toolStripUpload_Click);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            this.toolStripSeparator18.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(125, 22);
            // 
            // toolStriplblUploadPerc
            // 
            this.toolStriplblUploadPerc.Name = "toolStriplblUploadPerc";
            this.toolStriplblUploadPerc.Size = new System.Drawing.Size(23, 22);
            this.toolStriplblUploadPerc.Text = "----";
            // 
            // lblUploadStatus
            // 
            this.lblUploadStatus.AutoSize = true;
            this.lblUploadStatus.ForeColor = System.Drawing.Color.Blue;
            this.lblUploadStatus.Location = new System.Drawing.Point(6, 101);
            this.lblUploadStatus.Name = "lblUploadStatus";
            this.lblUploadStatus.Size = new System.Drawing.Size(40, 16);
            this.lblUploadStatus.TabIndex = 11;
            this.lblUploadStatus.Text = "--------";
            // 
            // tbFileName
            // 
            this.tbFileName.AllowDrop = true;
            this.tbFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbFileName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.tbFileName.Location = new System.Drawing.Point(6, 28);
            this.tbFileName.Name = "tbFileName";
            this.tbFileName.Size = new System.Drawing.Size(445, 22);
            this.tbFileName.TabIndex = 7;
            this.tbFileName.Text = "Upload a File...";
            this.tbFileName.Click += new System.EventHandler(this.tbFileName_Click);
            this.tbFileName.DragDrop += new System.Windows.Forms.DragEventHandler(this.tbFileName_DragDrop);
            this.tbFileName.DragEnter += new System.Windows.Forms.DragEventHandler(this.tbFileName_DragEnter);
            // 
            // btnSelectFileDir
            // 
            this.btnSelectFileDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectFileDir.Location = new System.Drawing.Point(457, 27);
            this.btnSelectFileDir.Name = "btnSelectFileDir";
            this.btnSelectFileDir.Size = new System.Drawing.Size(75, 23);
            this.btnSelectFileDir.TabIndex = 6;
            this.btnSelectFileDir.Text = "Browse...";
            this.btnSelectFileDir.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSelectFileDir.UseVisualStyleBackColor = true;
            this.btnSelectFileDir.Click += new System.EventHandler(this.btnSelectFileDir_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(897, 24);
            this.menuStrip1.TabIndex = 10;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem,
            this.toolStripSeparator2});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Image = global::AWSGlacier.Properties.Resources.picture_empty;
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(92, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(89, 6);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.customizeToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.scheduleToolStripMenuItem,
            this.toolStripSeparator15,
            this.openDownloadFolderToolStripMenuItem,
            this.MPUtoolStripMenuItem1});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.toolsToolStripMenuItem.Text = "&Tools";
            // 
            // customizeToolStripMenuItem
            // 
            this.customizeToolStripMenuItem.Image = global::AWSGlacier.Properties.Resources.picture_empty;
            this.customizeToolStripMenuItem.Name = "customizeToolStripMenuItem";
            this.customizeToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.customizeToolStripMenuItem.Text = "Clean Up";
            this.customizeToolStripMenuItem.Click += new System.EventHandler(this.customizeToolStripMenuItem_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Image = global::AWSGlacier.Properties.Resources.layout_edit;
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.optionsToolStripMenuItem.Text = "Settings";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // scheduleToolStripMenuItem
            // 
            this.scheduleToolStripMenuItem.Image = global::AWSGlacier.Properties.Resources.clock;
            this.scheduleToolStripMenuItem.Name = "scheduleToolStripMenuItem";
            this.scheduleToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.scheduleToolStripMenuItem.Text = "Simple Schedule";
            this.scheduleToolStripMenuItem.Click += new System.EventHandler(this.scheduleToolStripMenuItem_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(194, 6);
            // 
            // openDownloadFolderToolStripMenuItem
            // 
            this.openDownloadFolderToolStripMenuItem.Image = global::AWSGlacier.Properties.Resources.folder_go;
            this.openDownloadFolderToolStripMenuItem.Name = "openDownloadFolderToolStripMenuItem";
            this.openDownloadFolderToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.openDownloadFolderToolStripMenuItem.Text = "Open Download Folder";
            this.openDownloadFolderToolStripMenuItem.Click += new System.EventHandler(this.openDownloadFolderToolStripMenuItem_Click);
            // 
            // MPUtoolStripMenuItem1
            // 
            this.MPUtoolStripMenuItem1.Image = global::AWSGlacier.Properties.Resources.picture_empty;
            this.MPUtoolStripMenuItem1.Name = "MPUtoolStripMenuItem1";
            this.MPUtoolStripMenuItem1.Size = new System.Drawing.Size(197, 22);
            this.MPUtoolStripMenuItem1.Text = "MPU Review (developers)";
            this.MPUtoolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator5,
            this.aboutToolStripMenuItem,
            this.checkForUpdateToolStripMenuItem,
            this.toolStripSeparator17,
            this.helpDocumentToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(155, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Image = global::AWSGlacier.Properties.Resources.picture_empty;
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.aboutToolStripMenuItem.Text = "&About...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // checkForUpdateToolStripMenuItem
            // 
            this.checkForUpdateToolStripMenuItem.Image = global::AWSGlacier.Properties.Resources._112_Tick_Green_32x32_72;
            this.checkForUpdateToolStripMenuItem.Name = "checkForUpdateToolStripMenuItem";
            this.checkForUpdateToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.checkForUpdateToolStripMenuItem.Text = "Check for Update";
            this.checkForUpdateToolStripMenuItem.Click += new System.EventHandler(this.checkForUpdateToolStripMenuItem_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.toolStripSeparator17.Size = new System.Drawing.Size(155, 6);
            // 
            // helpDocumentToolStripMenuItem
            // 
            this.helpDocumentToolStripMenuItem.Image = global::AWSGlacier.Properties.Resources.layout_edit;
            this.helpDocumentToolStripMenuItem.Name = "helpDocumentToolStripMenuItem";
            this.helpDocumentToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.helpDocumentToolStripMenuItem.Text = "Help Document";
            this.helpDocumentToolStripMenuItem.Click += new System.EventHandler(this.helpDocumentToolStripMenuItem_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabMessages);
            this.tabControl1.ImageList = this.imageList1;
            this.tabControl1.Location = new System.Drawing.Point(12, 207);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(875, 288);
            this.tabControl1.TabIndex = 12;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.toolStrip1);
            this.tabPage1.Controls.Add(this.lvVaultDetails);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(867, 259);
            this.tabPage1.TabIndex = 3;
            this.tabPage1.Text = "Vault Details";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripSeparator6,
            this.btnDeleteVault_tab1,
            this.toolStripSeparator1,
            this.btnRequestInventory_tab1,
            this.toolStripSeparator3,
            this.lblMessage_tab1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 234);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(867, 25);
            this.toolStrip1.TabIndex = 14;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = global::AWSGlacier.Properties.Resources.WispRefresh;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(127, 22);
            this.toolStripButton1.Text = "Refresh Vault Details";
            this.toolStripButton1.ToolTipText = "Refresh Vault Details";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // btnDeleteVault_tab1
            // 
            this.btnDeleteVault_tab1.Image = global::AWSGlacier.Properties.Resources._1385_Disable_16x16_72;
            this.btnDeleteVault_tab1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDeleteVault_tab1.Name = "btnDeleteVault_tab1";
            this.btnDeleteVault_tab1.Size = new System.Drawing.Size(85, 22);
            this.btnDeleteVault_tab1.Text = "Delete Vault";
            this.btnDeleteVault_tab1.Click += new System.EventHandler(this.btnDeleteVault_tab1_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnRequestInventory_tab1
            // 
            this.btnRequestInventory_tab1.Image = global::AWSGlacier.Properties.Resources._112_Tick_Green;
            this.btnRequestInventory_tab1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRequestInventory_tab1.Name = "btnRequestInventory_tab1";
            this.btnRequestInventory_tab1.Size = new System.Drawing.Size(145, 22);
            this.btnRequestInventory_tab1.Text = "Request Vault Inventory";
            this.btnRequestInventory_tab1.Click += new System.EventHandler(this.btnRequestInventory_tab1_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // lblMessage_tab1
            // 
            this.lblMessage_tab1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage_tab1.ForeColor = System.Drawing.Color.Maroon;
            this.lblMessage_tab1.Name = "lblMessage_tab1";
            this.lblMessage_tab1.Size = new System.Drawing.Size(0, 22);
            // 
            // lvVaultDetails
            // 
            this.lvVaultDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvVaultDetails.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvVaultDetails.FullRowSelect = true;
            this.lvVaultDetails.GridLines = true;
            this.lvVaultDetails.Location = new System.Drawing.Point(0, 3);
            this.lvVaultDetails.Name = "lvVaultDetails";
            this.lvVaultDetails.Size = new System.Drawing.Size(867, 229);
            this.lvVaultDetails.TabIndex = 12;
            this.lvVaultDetails.UseCompatibleStateImageBehavior = false;
            this.lvVaultDetails.SelectedIndexChanged += new System.EventHandler(this.lvVaultDetails_SelectedIndexChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.toolStrip3);
            this.tabPage2.Controls.Add(this.lvUploadHistory);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(867, 259);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Upload History";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // toolStrip3
            // 
            this.toolStrip3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnRefreshUploads_tab2,
            this.toolStripSeparator7,
            this.btnRequestArchive_tab2,
            this.toolStripSeparator8,
            this.btnDeleteArchive_tab2,
            this.toolStripSeparator12,
            this.btnReUpload_tab2,
            this.lblUploadHistoryMessage});
            this.toolStrip3.Location = new System.Drawing.Point(3, 231);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new System.Drawing.Size(861, 25);
            this.toolStrip3.TabIndex = 15;
            this.toolStrip3.Text = "toolStrip3";
            // 
            // btnRefreshUploads_tab2
            // 
            this.btnRefreshUploads_tab2.Image = global::AWSGlacier.Properties.Resources.WispRefresh;
            this.btnRefreshUploads_tab2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRefreshUploads_tab2.Name = "btnRefreshUploads_tab2";
            this.btnRefreshUploads_tab2.Size = new System.Drawing.Size(138, 22);
            this.btnRefreshUploads_tab2.Text = "Refresh Upload History";
            this.btnRefreshUploads_tab2.ToolTipText = "Refresh Upload History";
            this.btnRefreshUploads_tab2.Click += new System.EventHandler(this.btnRefreshUploads_tab2_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // btnRequestArchive_tab2
            // 
            this.btnRequestArchive_tab2.Image = global::AWSGlacier.Properties.Resources._112_Tick_Green;
            this.btnRequestArchive_tab2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRequestArchive_tab2.Name = "btnRequestArchive_tab2";
            this.btnRequestArchive_tab2.Size = new System.Drawing.Size(150, 22);
            this.btnRequestArchive_tab2.Text = "Request Selected Archive";
            this.btnRequestArchive_tab2.Click += new System.EventHandler(this.btnRequestArchive_tab2_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // btnDeleteArchive_tab2
            // 
            this.btnDeleteArchive_tab2.Image = global::AWSGlacier.Properties.Resources._1385_Disable_16x16_72;
            this.btnDeleteArchive_tab2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDeleteArchive_tab2.Name = "btnDeleteArchive_tab2";
            this.btnDeleteArchive_tab2.Size = new System.Drawing.Size(97, 22);
            this.btnDeleteArchive_tab2.Text = "Delete Archive";
            this.btnDeleteArchive_tab2.Click += new System.EventHandler(this.btnDeleteArchive_tab2_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(6, 25);
            // 
            // btnReUpload_tab2
            // 
            this.btnReUpload_tab2.Enabled = false;
            this.btnReUpload_tab2.Image = global::AWSGlacier.Properties.Resources._075b_UpFolder_16x16_72;
            this.btnReUpload_tab2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnReUpload_tab2.Name = "btnReUpload_tab2";
            this.btnReUpload_tab2.Size = new System.Drawing.Size(130, 22);
            this.btnReUpload_tab2.Text = "Upload Failed Archive";
            this.btnReUpload_tab2.Click += new System.EventHandler(this.btnReUpload_tab2_Click);
            // 
            // lblUploadHistoryMessage
            // 
            this.lblUploadHistoryMessage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUploadHistoryMessage.Name = "lblUploadHistoryMessage";
            this.lblUploadHistoryMessage.Size = new System.Drawing.Size(0, 22);
            // 
            // lvUploadHistory
            // 
            this.lvUploadHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvUploadHistory.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvUploadHistory.FullRowSelect = true;
            this.lvUploadHistory.GridLines = true;
            this.lvUploadHistory.Location = new System.Drawing.Point(0, 2);
            this.lvUploadHistory.Name = "lvUploadHistory";
            this.lvUploadHistory.Size = new System.Drawing.Size(866, 226);
            this.lvUploadHistory.TabIndex = 13;
            this.lvUploadHistory.UseCompatibleStateImageBehavior = false;
            this.lvUploadHistory.SelectedIndexChanged += new System.EventHandler(this.lvUploadHistory_SelectedIndexChanged);
            // 
            // tabPage5
            // 
            this.tabPage5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tabPage5.Controls.Add(this.toolStrip7);
            this.tabPage5.Controls.Add(this.lvRequestQueue);
            this.tabPage5.ImageIndex = 1;
            this.tabPage5.Location = new System.Drawing.Point(4, 25);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tabPage5.Size = new System.Drawing.Size(867, 259);
            this.tabPage5.TabIndex = 5;
            this.tabPage5.Text = "Request Queue";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // toolStrip7
            // 
            this.toolStrip7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip7.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnRefreshQueue_tab4,
            this.toolStripSeparator10,
            this.btnProcessJob_tab4,
            this.toolStripSeparator11,
            this.progressBar_tab4,
            this.lblQueueMessage});
            this.toolStrip7.Location = new System.Drawing.Point(0, 234);
            this.toolStrip7.Name = "toolStrip7";
            this.toolStrip7.Size = new System.Drawing.Size(867, 25);
            this.toolStrip7.TabIndex = 15;
            this.toolStrip7.Text = "toolStrip7";
            // 
            // btnRefreshQueue_tab4
            // 
            this.btnRefreshQueue_tab4.Image = global::AWSGlacier.Properties.Resources.WispRefresh;
            this.btnRefreshQueue_tab4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRefreshQueue_tab4.Name = "btnRefreshQueue_tab4";
            this.btnRefreshQueue_tab4.Size = new System.Drawing.Size(100, 22);
            this.btnRefreshQueue_tab4.Text = "Refresh Queue";
            this.btnRefreshQueue_tab4.ToolTipText = "Refresh Queue";
            this.btnRefreshQueue_tab4.Click += new System.EventHandler(this.btnRefreshQueue_tab4_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 25);
            // 
            // btnProcessJob_tab4
            // 
            this.btnProcessJob_tab4.Image = global::AWSGlacier.Properties.Resources._077_AddFile_16x16_72;
            this.btnProcessJob_tab4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnProcessJob_tab4.Name = "btnProcessJob_tab4";
            this.btnProcessJob_tab4.Size = new System.Drawing.Size(128, 22);
            this.btnProcessJob_tab4.Text = "Process Selected Job";
            this.btnProcessJob_tab4.Click += new System.EventHandler(this.btnProcessJob_tab4_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(6, 25);
            // 
            // progressBar_tab4
            // 
            this.progressBar_tab4.Name = "progressBar_tab4";
            this.progressBar_tab4.Size = new System.Drawing.Size(150, 22);
            // 
            // lblQueueMessage
            // 
            this.lblQueueMessage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQueueMessage.Name = "lblQueueMessage";
            this.lblQueueMessage.Size = new System.Drawing.Size(0, 22);
            // 
            // lvRequestQueue
            // 
            this.lvRequestQueue.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvRequestQueue.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvRequestQueue.FullRowSelect = true;
            this.lvRequestQueue.GridLines = true;
            this.lvRequestQueue.Location = new System.Drawing.Point(0, 3);
            this.lvRequestQueue.Name = "lvRequestQueue";
            this.lvRequestQueue.Size = new System.Drawing.Size(866, 284);
            this.lvRequestQueue.TabIndex = 13;
            this.lvRequestQueue.UseCompatibleStateImageBehavior = false;
            this.lvRequestQueue.SelectedIndexChanged += new System.EventHandler(this.lvRequestQueue_SelectedIndexChanged);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.toolStrip6);
            this.tabPage4.Controls.Add(this.lvVaultDetails_req);
            this.tabPage4.ImageIndex = 6;
            this.tabPage4.Location = new System.Drawing.Point(4, 25);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(867, 259);
            this.tabPage4.TabIndex = 4;
            this.tabPage4.Text = "Inventory Request Response [AWS]";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // toolStrip6
            // 
            this.toolStrip6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip6.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnRefreshInvReq_tab3,
            this.toolStripSeparator9,
            this.btnRecreateUploadHistory_tab3,
            this.toolStripSeparator13,
            this.btnRequestAllArchives_tab3,
            this.toolStripSeparator4,
            this.btnDeleteAllArchives_tab3,
            this.toolStripSeparator19,
            this.lblTab3Message});
            this.toolStrip6.Location = new System.Drawing.Point(0, 234);
            this.toolStrip6.Name = "toolStrip6";
            this.toolStrip6.Size = new System.Drawing.Size(867, 25);
            this.toolStrip6.TabIndex = 15;
            this.toolStrip6.Text = "toolStrip6";
            // 
            // btnRefreshInvReq_tab3
            // 
            this.btnRefreshInvReq_tab3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRefreshInvReq_tab3.Image = global::AWSGlacier.Properties.Resources.WispRefresh;
            this.btnRefreshInvReq_tab3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRefreshInvReq_tab3.Name = "btnRefreshInvReq_tab3";
            this.btnRefreshInvReq_tab3.Size = new System.Drawing.Size(23, 22);
            this.btnRefreshInvReq_tab3.Text = "Refresh Inventory Request Details";
            this.btnRefreshInvReq_tab3.ToolTipText = "Refresh Inventory Request Details";
            this.btnRefreshInvReq_tab3.Click += new System.EventHandler(this.btnRefreshInvReq_tab3_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 25);
            // 
            // btnRecreateUploadHistory_tab3
            // 
            this.btnRecreateUploadHistory_tab3.Image = global::AWSGlacier.Properties.Resources.layout_edit;
            this.btnRecreateUploadHistory_tab3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRecreateUploadHistory_tab3.Name = "btnRecreateUploadHistory_tab3";
            this.btnRecreateUploadHistory_tab3.Size = new System.Drawing.Size(147, 22);
            this.btnRecreateUploadHistory_tab3.Text = "Recreate Upload History ";
            this.btnRecreateUploadHistory_tab3.Click += new System.EventHandler(this.btnRecreateUploadHistory_tab3_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(6, 25);
            // 
            // btnRequestAllArchives_tab3
            // 
            this.btnRequestAllArchives_tab3.Image = global::AWSGlacier.Properties.Resources._077_AddFile_16x16_72;
            this.btnRequestAllArchives_tab3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRequestAllArchives_tab3.Name = "btnRequestAllArchives_tab3";
            this.btnRequestAllArchives_tab3.Size = new System.Drawing.Size(125, 22);
            this.btnRequestAllArchives_tab3.Text = "Request All Archives";
            this.btnRequestAllArchives_tab3.Click += new System.EventHandler(this.btnRequestAllArchives_tab3_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // btnDeleteAllArchives_tab3
            // 
            this.btnDeleteAllArchives_tab3.Image = global::AWSGlacier.Properties.Resources.cancel;
            this.btnDeleteAllArchives_tab3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDeleteAllArchives_tab3.Name = "btnDeleteAllArchives_tab3";
            this.btnDeleteAllArchives_tab3.Size = new System.Drawing.Size(122, 22);
            this.btnDeleteAllArchives_tab3.Text = "Delete ALL Archives";
            this.btnDeleteAllArchives_tab3.Click += new System.EventHandler(this.btnDeleteAllArchives_tab3_Click);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            this.toolStripSeparator19.Size = new System.Drawing.Size(6, 25);
            // 
            // lblTab3Message
            // 
            this.lblTab3Message.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTab3Message.Name = "lblTab3Message";
            this.lblTab3Message.Size = new System.Drawing.Size(310, 22);
            this.lblTab3Message.Text = "Right Click on Selected Row for Single Archive Options";
            // 
            // lvVaultDetails_req
            // 
            this.lvVaultDetails_req.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvVaultDetails_req.ContextMenuStrip = this.contextMenuStrip1;
            this.lvVaultDetails_req.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvVaultDetails_req.FullRowSelect = true;
            this.lvVaultDetails_req.GridLines = true;
            this.lvVaultDetails_req.Location = new System.Drawing.Point(0, 4);
            this.lvVaultDetails_req.Name = "lvVaultDetails_req";
            this.lvVaultDetails_req.Size = new System.Drawing.Size(866, 227);
            this.lvVaultDetails_req.TabIndex = 14;
            this.lvVaultDetails_req.UseCompatibleStateImageBehavior = false;
            this.lvVaultDetails_req.SelectedIndexChanged += new System.EventHandler(this.lvVaultDetails_req_SelectedIndexChanged_1);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.requestSelectedArchiveToolStripMenuItem,
            this.addSelectedToLocalUploadHistoryToolStripMenuItem,
            this.deleteSelectedArchiveToolStripMenuItem,
            this.reguestALLArchivesToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(251, 92);
            // 
            // requestSelectedArchiveToolStripMenuItem
            // 
            this.requestSelectedArchiveToolStripMenuItem.Image = global::AWSGlacier.Properties.Resources._112_Tick_Green;
            this.requestSelectedArchiveToolStripMenuItem.Name = "requestSelectedArchiveToolStripMenuItem";
            this.requestSelectedArchiveToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.requestSelectedArchiveToolStripMenuItem.Text = "Request Selected Archive";
            this.requestSelectedArchiveToolStripMenuItem.Click += new System.EventHandler(this.requestSelectedArchiveToolStripMenuItem_Click);
            // 
            // addSelectedToLocalUploadHistoryToolStripMenuItem
            // 
            this.addSelectedToLocalUploadHistoryToolStripMenuItem.Image = global::AWSGlacier.Properties.Resources._112_Plus_Green_16x16_72;
            this.addSelectedToLocalUploadHistoryToolStripMenuItem.Name = "addSelectedToLocalUploadHistoryToolStripMenuItem";
            this.addSelectedToLocalUploadHistoryToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.addSelectedToLocalUploadHistoryToolStripMenuItem.Text = "Add Selected to Local Upload History";
            this.addSelectedToLocalUploadHistoryToolStripMenuItem.Click += new System.EventHandler(this.addSelectedToLocalUploadHistoryToolStripMenuItem_Click);
            // 
            // deleteSelectedArchiveToolStripMenuItem
            // 
            this.deleteSelectedArchiveToolStripMenuItem.Image = global::AWSGlacier.Properties.Resources._1385_Disable_16x16_72;
            this.deleteSelectedArchiveToolStripMenuItem.Name = "deleteSelectedArchiveToolStripMenuItem";
            this.deleteSelectedArchiveToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.deleteSelectedArchiveToolStripMenuItem.Text = "Delete Selected Archive";
            this.deleteSelectedArchiveToolStripMenuItem.Click += new System.EventHandler(this.deleteSelectedArchiveToolStripMenuItem_Click);
            // 
            // reguestALLArchivesToolStripMenuItem
            // 
            this.reguestALLArchivesToolStripMenuItem.Image = global::AWSGlacier.Properties.Resources._077_AddFile_16x16_72;
            this.reguestALLArchivesToolStripMenuItem.Name = "reguestALLArchivesToolStripMenuItem";
            this.reguestALLArchivesToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.reguestALLArchivesToolStripMenuItem.Text = "Request ALL Archives";
            this.reguestALLArchivesToolStripMenuItem.Click += new System.EventHandler(this.reguestALLArchivesToolStripMenuItem_Click);
            // 
            // tabMessages
            // 
            this.tabMessages.Controls.Add(this.lvMessages);
            this.tabMessages.Location = new System.Drawing.Point(4, 25);
            this.tabMessages.Name = "tabMessages";
            this.tabMessages.Size = new System.Drawing.Size(867, 259);
            this.tabMessages.TabIndex = 6;
            this.tabMessages.Text = "Messages";
            this.tabMessages.UseVisualStyleBackColor = true;
            // 
            // lvMessages
            // 
            this.lvMessages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvMessages.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvMessages.FullRowSelect = true;
            this.lvMessages.GridLines = true;
            this.lvMessages.Location = new System.Drawing.Point(0, 4);
            this.lvMessages.Name = "lvMessages";
            this.lvMessages.Size = new System.Drawing.Size(866, 252);
            this.lvMessages.TabIndex = 15;
            this.lvMessages.UseCompatibleStateImageBehavior = false;
            this.lvMessages.DoubleClick += new System.EventHandler(this.lvMessages_DoubleClick);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "application_double.png");
            this.imageList1.Images.SetKeyName(1, "arrow_switch.png");
            this.imageList1.Images.SetKeyName(2, "arrow_rotate_anticlockwise.png");
            this.imageList1.Images.SetKeyName(3, "weather_cloudy.png");
            this.imageList1.Images.SetKeyName(4, "lock_add.png");
            this.imageList1.Images.SetKeyName(5, "folder_database.png");
            this.imageList1.Images.SetKeyName(6, "aws.png");
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(757, 186);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(123, 24);
            this.button1.TabIndex = 13;
            this.button1.Text = "TEST STUFF";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "BrideVel";
            this.notifyIcon1.Click += new System.EventHandler(this.notifyIcon1_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblSchdeule_StatusStrip});
            this.statusStrip1.Location = new System.Drawing.Point(0, 497);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(897, 22);
            this.statusStrip1.TabIndex = 14;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblSchdeule_StatusStrip
            // 
            this.lblSchdeule_StatusStrip.Name = "lblSchdeule_StatusStrip";
            this.lblSchdeule_StatusStrip.Size = new System.Drawing.Size(109, 17);
            this.lblSchdeule_StatusStrip.Text = "toolStripStatusLabel1";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(897, 519);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.gbUploadArchive);
            this.Controls.Add(this.gbValut);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BrideVel - BETA";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Resize += new System.EventHandler(this.frmMain_Resize);
            this.gbValut.ResumeLayout(false);
            this.gbValut.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.gbUploadArchive.ResumeLayout(false);
            this.gbUploadArchive.PerformLayout();
            this.toolStrip4.ResumeLayout(false);
            this.toolStrip4.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.toolStrip7.ResumeLayout(false);
            this.toolStrip7.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.toolStrip6.ResumeLayout(false);
            this.toolStrip6.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.tabMessages.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gbValut;
        private System.Windows.Forms.Label lblVaultStatus;
        private System.Windows.Forms.Button btnCreateVault;
        private System.Windows.Forms.TextBox tbVaultName;
        private System.Windows.Forms.GroupBox gbUploadArchive;
        private System.Windows.Forms.Button btnDeleteVault;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem customizeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.ListView lvVaultDetails;
        private System.Windows.Forms.ListView lvUploadHistory;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox cboRegion;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripButton btnRefreshUploads_tab2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.Button btnSelectFileDir;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TextBox tbFileName;
        private System.Windows.Forms.Label lblUploadStatus;
        private System.Windows.Forms.ToolStrip toolStrip4;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripComboBox toolStripCboRegion;
        private System.Windows.Forms.ToolStripButton toolStripBtnUpload;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripLabel toolStriplblUploadPerc;
        private System.Windows.Forms.TextBox tbDirectory;
        private System.Windows.Forms.Button btnSelectDir;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.ListView lvVaultDetails_req;
        private System.Windows.Forms.ToolStrip toolStrip6;
        private System.Windows.Forms.ToolStripButton btnRefreshInvReq_tab3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.ListView lvRequestQueue;
        private System.Windows.Forms.ToolStrip toolStrip7;
        private System.Windows.Forms.ToolStripButton btnRefreshQueue_tab4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripButton btnProcessJob_tab4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripLabel lblQueueMessage;
        private System.Windows.Forms.ToolStripButton btnRequestArchive_tab2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripLabel lblUploadHistoryMessage;
        private System.Windows.Forms.ToolStripButton btnDeleteArchive_tab2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripButton btnDeleteVault_tab1;
        private System.Windows.Forms.ToolStripProgressBar progressBar_tab4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnRequestInventory_tab1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripLabel lblMessage_tab1;
        private System.Windows.Forms.ToolStripComboBox cboVault_upload;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.CheckBox cbNewFilesOnly;
        private System.Windows.Forms.ToolStripMenuItem scheduleToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblSchdeule_StatusStrip;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripLabel lblTab3Message;
        private System.Windows.Forms.ToolStripMenuItem openDownloadFolderToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TabPage tabMessages;
        private System.Windows.Forms.ListView lvMessages;
        private System.Windows.Forms.ToolStripButton btnReUpload_tab2;
        private System.Windows.Forms.ToolStripMenuItem MPUtoolStripMenuItem1;
        private System.Windows.Forms.ToolStripButton btnDeleteAllArchives_tab3;
        private System.Windows.Forms.ToolStripMenuItem checkForUpdateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpDocumentToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripButton btnRecreateUploadHistory_tab3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem requestSelectedArchiveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addSelectedToLocalUploadHistoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteSelectedArchiveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reguestALLArchivesToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton btnRequestAllArchives_tab3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;


    }
}
