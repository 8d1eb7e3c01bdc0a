namespace Jego3DbConvert
{
	partial class FrmMain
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
			this.optConvKind2 = new System.Windows.Forms.RadioButton();
			this.optConvKind1 = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.pnlDetLeft = new System.Windows.Forms.Panel();
			this.chkMultiInsert = new System.Windows.Forms.CheckBox();
			this.btnHelpLocalhost = new System.Windows.Forms.Button();
			this.chkLocalhost = new System.Windows.Forms.CheckBox();
			this.lblFromIP = new System.Windows.Forms.Label();
			this.txtFromID = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnOpenMDbLeft2 = new System.Windows.Forms.Button();
			this.btnOpenFolderLeft2 = new System.Windows.Forms.Button();
			this.btnStart = new System.Windows.Forms.Button();
			this.panel4 = new System.Windows.Forms.Panel();
			this.btnEstimatedTime = new System.Windows.Forms.Button();
			this.panel6 = new System.Windows.Forms.Panel();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.panel8 = new System.Windows.Forms.Panel();
			this.lblTablesCount = new System.Windows.Forms.Label();
			this.panel7 = new System.Windows.Forms.Panel();
			this.label4 = new System.Windows.Forms.Label();
			this.txtFind = new System.Windows.Forms.TextBox();
			this.btnCheckAll4 = new System.Windows.Forms.Button();
			this.btnCheckAll3 = new System.Windows.Forms.Button();
			this.btnCheckAll1 = new System.Windows.Forms.Button();
			this.btnCheckAll2 = new System.Windows.Forms.Button();
			this.chkAll = new System.Windows.Forms.CheckBox();
			this.lstTables = new System.Windows.Forms.CheckedListBox();
			this.txtLog = new System.Windows.Forms.TextBox();
			this.progressBar2 = new System.Windows.Forms.ProgressBar();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.label10 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.txtHelp = new System.Windows.Forms.TextBox();
			this.pnlDetLeft.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel6.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.panel8.SuspendLayout();
			this.panel7.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.SuspendLayout();
			// 
			// optConvKind2
			// 
			this.optConvKind2.AutoSize = true;
			this.optConvKind2.Location = new System.Drawing.Point(141, 15);
			this.optConvKind2.Name = "optConvKind2";
			this.optConvKind2.Size = new System.Drawing.Size(84, 16);
			this.optConvKind2.TabIndex = 1;
			this.optConvKind2.TabStop = true;
			this.optConvKind2.Text = "CS → 로컬";
			this.optConvKind2.UseVisualStyleBackColor = true;
			this.optConvKind2.CheckedChanged += new System.EventHandler(this.optConvKind1_CheckedChanged);
			// 
			// optConvKind1
			// 
			this.optConvKind1.AutoSize = true;
			this.optConvKind1.Checked = true;
			this.optConvKind1.Font = new System.Drawing.Font("Gulim", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
			this.optConvKind1.ForeColor = System.Drawing.Color.Blue;
			this.optConvKind1.Location = new System.Drawing.Point(12, 15);
			this.optConvKind1.Name = "optConvKind1";
			this.optConvKind1.Size = new System.Drawing.Size(91, 16);
			this.optConvKind1.TabIndex = 0;
			this.optConvKind1.TabStop = true;
			this.optConvKind1.Text = "로컬 → CS";
			this.optConvKind1.UseVisualStyleBackColor = true;
			this.optConvKind1.CheckedChanged += new System.EventHandler(this.optConvKind1_CheckedChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(9, 10);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(41, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "CS ID:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(10, 38);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(40, 12);
			this.label3.TabIndex = 3;
			this.label3.Text = "DB IP:";
			// 
			// pnlDetLeft
			// 
			this.pnlDetLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlDetLeft.Controls.Add(this.chkMultiInsert);
			this.pnlDetLeft.Controls.Add(this.btnHelpLocalhost);
			this.pnlDetLeft.Controls.Add(this.chkLocalhost);
			this.pnlDetLeft.Controls.Add(this.lblFromIP);
			this.pnlDetLeft.Controls.Add(this.txtFromID);
			this.pnlDetLeft.Controls.Add(this.label3);
			this.pnlDetLeft.Controls.Add(this.label2);
			this.pnlDetLeft.Location = new System.Drawing.Point(12, 37);
			this.pnlDetLeft.Name = "pnlDetLeft";
			this.pnlDetLeft.Size = new System.Drawing.Size(217, 98);
			this.pnlDetLeft.TabIndex = 5;
			// 
			// chkMultiInsert
			// 
			this.chkMultiInsert.AutoSize = true;
			this.chkMultiInsert.Checked = true;
			this.chkMultiInsert.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkMultiInsert.Location = new System.Drawing.Point(48, 79);
			this.chkMultiInsert.Name = "chkMultiInsert";
			this.chkMultiInsert.Size = new System.Drawing.Size(114, 16);
			this.chkMultiInsert.TabIndex = 8;
			this.chkMultiInsert.Text = "Multi insert 사용";
			this.chkMultiInsert.UseVisualStyleBackColor = true;
			// 
			// btnHelpLocalhost
			// 
			this.btnHelpLocalhost.Location = new System.Drawing.Point(180, 56);
			this.btnHelpLocalhost.Name = "btnHelpLocalhost";
			this.btnHelpLocalhost.Size = new System.Drawing.Size(29, 20);
			this.btnHelpLocalhost.TabIndex = 7;
			this.btnHelpLocalhost.Text = "?";
			this.btnHelpLocalhost.UseVisualStyleBackColor = true;
			this.btnHelpLocalhost.Click += new System.EventHandler(this.btnHelpLocalhost_Click);
			// 
			// chkLocalhost
			// 
			this.chkLocalhost.AutoSize = true;
			this.chkLocalhost.Location = new System.Drawing.Point(48, 58);
			this.chkLocalhost.Name = "chkLocalhost";
			this.chkLocalhost.Size = new System.Drawing.Size(133, 16);
			this.chkLocalhost.TabIndex = 6;
			this.chkLocalhost.Text = "localhost(개발자용)";
			this.chkLocalhost.UseVisualStyleBackColor = true;
			this.chkLocalhost.CheckedChanged += new System.EventHandler(this.chkLocalhost_CheckedChanged);
			// 
			// lblFromIP
			// 
			this.lblFromIP.AutoSize = true;
			this.lblFromIP.Location = new System.Drawing.Point(55, 38);
			this.lblFromIP.Name = "lblFromIP";
			this.lblFromIP.Size = new System.Drawing.Size(89, 12);
			this.lblFromIP.TabIndex = 5;
			this.lblFromIP.Text = "000.000.000.000";
			// 
			// txtFromID
			// 
			this.txtFromID.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
			this.txtFromID.Location = new System.Drawing.Point(56, 7);
			this.txtFromID.Name = "txtFromID";
			this.txtFromID.Size = new System.Drawing.Size(156, 21);
			this.txtFromID.TabIndex = 4;
			this.txtFromID.TextChanged += new System.EventHandler(this.txtFromID_TextChanged);
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.btnOpenMDbLeft2);
			this.panel1.Controls.Add(this.btnOpenFolderLeft2);
			this.panel1.Controls.Add(this.pnlDetLeft);
			this.panel1.Controls.Add(this.optConvKind2);
			this.panel1.Controls.Add(this.optConvKind1);
			this.panel1.Location = new System.Drawing.Point(3, 3);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(243, 166);
			this.panel1.TabIndex = 7;
			// 
			// btnOpenMDbLeft2
			// 
			this.btnOpenMDbLeft2.Location = new System.Drawing.Point(118, 138);
			this.btnOpenMDbLeft2.Name = "btnOpenMDbLeft2";
			this.btnOpenMDbLeft2.Size = new System.Drawing.Size(111, 23);
			this.btnOpenMDbLeft2.TabIndex = 9;
			this.btnOpenMDbLeft2.Text = "엑세스";
			this.btnOpenMDbLeft2.UseVisualStyleBackColor = true;
			this.btnOpenMDbLeft2.Click += new System.EventHandler(this.btnOpenDbFile_Click);
			// 
			// btnOpenFolderLeft2
			// 
			this.btnOpenFolderLeft2.Location = new System.Drawing.Point(12, 138);
			this.btnOpenFolderLeft2.Name = "btnOpenFolderLeft2";
			this.btnOpenFolderLeft2.Size = new System.Drawing.Size(100, 23);
			this.btnOpenFolderLeft2.TabIndex = 8;
			this.btnOpenFolderLeft2.Text = "로컬 DB폴더";
			this.btnOpenFolderLeft2.UseVisualStyleBackColor = true;
			this.btnOpenFolderLeft2.Click += new System.EventHandler(this.btnOpenFolder_Click);
			// 
			// btnStart
			// 
			this.btnStart.BackColor = System.Drawing.Color.Red;
			this.btnStart.Font = new System.Drawing.Font("Gulim", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
			this.btnStart.Location = new System.Drawing.Point(597, 87);
			this.btnStart.Name = "btnStart";
			this.btnStart.Size = new System.Drawing.Size(139, 72);
			this.btnStart.TabIndex = 10;
			this.btnStart.Text = "시작";
			this.btnStart.UseVisualStyleBackColor = false;
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			// 
			// panel4
			// 
			this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel4.Controls.Add(this.btnEstimatedTime);
			this.panel4.Controls.Add(this.btnStart);
			this.panel4.Controls.Add(this.panel1);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel4.Location = new System.Drawing.Point(0, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(758, 176);
			this.panel4.TabIndex = 11;
			// 
			// btnEstimatedTime
			// 
			this.btnEstimatedTime.Location = new System.Drawing.Point(597, 14);
			this.btnEstimatedTime.Name = "btnEstimatedTime";
			this.btnEstimatedTime.Size = new System.Drawing.Size(139, 67);
			this.btnEstimatedTime.TabIndex = 11;
			this.btnEstimatedTime.Text = "예상시간";
			this.btnEstimatedTime.UseVisualStyleBackColor = false;
			this.btnEstimatedTime.Click += new System.EventHandler(this.btnEstimatedTime_Click);
			// 
			// panel6
			// 
			this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel6.Controls.Add(this.tabControl1);
			this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel6.Location = new System.Drawing.Point(0, 176);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(758, 534);
			this.panel6.TabIndex = 12;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Location = new System.Drawing.Point(3, 5);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(750, 524);
			this.tabControl1.TabIndex = 9;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.panel8);
			this.tabPage1.Controls.Add(this.panel7);
			this.tabPage1.Controls.Add(this.lstTables);
			this.tabPage1.Controls.Add(this.txtLog);
			this.tabPage1.Controls.Add(this.progressBar2);
			this.tabPage1.Controls.Add(this.progressBar1);
			this.tabPage1.Controls.Add(this.label10);
			this.tabPage1.Controls.Add(this.label9);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(742, 498);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "진행상황";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// panel8
			// 
			this.panel8.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel8.Controls.Add(this.lblTablesCount);
			this.panel8.Location = new System.Drawing.Point(536, 425);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(199, 17);
			this.panel8.TabIndex = 15;
			// 
			// lblTablesCount
			// 
			this.lblTablesCount.AutoSize = true;
			this.lblTablesCount.ForeColor = System.Drawing.Color.Blue;
			this.lblTablesCount.Location = new System.Drawing.Point(5, 2);
			this.lblTablesCount.Name = "lblTablesCount";
			this.lblTablesCount.Size = new System.Drawing.Size(71, 12);
			this.lblTablesCount.TabIndex = 18;
			this.lblTablesCount.Text = "(0/0 tables)";
			// 
			// panel7
			// 
			this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel7.Controls.Add(this.label4);
			this.panel7.Controls.Add(this.txtFind);
			this.panel7.Controls.Add(this.btnCheckAll4);
			this.panel7.Controls.Add(this.btnCheckAll3);
			this.panel7.Controls.Add(this.btnCheckAll1);
			this.panel7.Controls.Add(this.btnCheckAll2);
			this.panel7.Controls.Add(this.chkAll);
			this.panel7.Location = new System.Drawing.Point(536, 7);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(199, 58);
			this.panel7.TabIndex = 14;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(3, 10);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(33, 12);
			this.label4.TabIndex = 16;
			this.label4.Text = "&Find:";
			// 
			// txtFind
			// 
			this.txtFind.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.txtFind.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
			this.txtFind.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::Jego3DbConvert.Properties.Settings.Default, "RecentFindText", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.txtFind.Location = new System.Drawing.Point(38, 5);
			this.txtFind.Name = "txtFind";
			this.txtFind.Size = new System.Drawing.Size(156, 21);
			this.txtFind.TabIndex = 17;
			this.txtFind.Text = global::Jego3DbConvert.Properties.Settings.Default.RecentFindText;
			this.txtFind.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFind_KeyDown);
			// 
			// btnCheckAll4
			// 
			this.btnCheckAll4.Location = new System.Drawing.Point(162, 32);
			this.btnCheckAll4.Name = "btnCheckAll4";
			this.btnCheckAll4.Size = new System.Drawing.Size(32, 21);
			this.btnCheckAll4.TabIndex = 15;
			this.btnCheckAll4.Text = "↓o";
			this.btnCheckAll4.UseVisualStyleBackColor = true;
			this.btnCheckAll4.Click += new System.EventHandler(this.btnCheckAll_Click);
			// 
			// btnCheckAll3
			// 
			this.btnCheckAll3.Location = new System.Drawing.Point(124, 32);
			this.btnCheckAll3.Name = "btnCheckAll3";
			this.btnCheckAll3.Size = new System.Drawing.Size(32, 21);
			this.btnCheckAll3.TabIndex = 14;
			this.btnCheckAll3.Text = "↑o";
			this.btnCheckAll3.UseVisualStyleBackColor = true;
			this.btnCheckAll3.Click += new System.EventHandler(this.btnCheckAll_Click);
			// 
			// btnCheckAll1
			// 
			this.btnCheckAll1.Location = new System.Drawing.Point(50, 32);
			this.btnCheckAll1.Name = "btnCheckAll1";
			this.btnCheckAll1.Size = new System.Drawing.Size(32, 21);
			this.btnCheckAll1.TabIndex = 12;
			this.btnCheckAll1.Text = "↑x";
			this.btnCheckAll1.UseVisualStyleBackColor = true;
			this.btnCheckAll1.Click += new System.EventHandler(this.btnCheckAll_Click);
			// 
			// btnCheckAll2
			// 
			this.btnCheckAll2.Location = new System.Drawing.Point(88, 32);
			this.btnCheckAll2.Name = "btnCheckAll2";
			this.btnCheckAll2.Size = new System.Drawing.Size(32, 21);
			this.btnCheckAll2.TabIndex = 13;
			this.btnCheckAll2.Text = "↓x";
			this.btnCheckAll2.UseVisualStyleBackColor = true;
			this.btnCheckAll2.Click += new System.EventHandler(this.btnCheckAll_Click);
			// 
			// chkAll
			// 
			this.chkAll.AutoSize = true;
			this.chkAll.Location = new System.Drawing.Point(3, 37);
			this.chkAll.Name = "chkAll";
			this.chkAll.Size = new System.Drawing.Size(48, 16);
			this.chkAll.TabIndex = 11;
			this.chkAll.Text = "전체";
			this.chkAll.UseVisualStyleBackColor = true;
			this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
			// 
			// lstTables
			// 
			this.lstTables.FormattingEnabled = true;
			this.lstTables.Location = new System.Drawing.Point(536, 67);
			this.lstTables.Name = "lstTables";
			this.lstTables.Size = new System.Drawing.Size(199, 356);
			this.lstTables.TabIndex = 10;
			this.lstTables.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstTables_ItemCheck);
			// 
			// txtLog
			// 
			this.txtLog.Font = new System.Drawing.Font("GulimChe", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
			this.txtLog.Location = new System.Drawing.Point(6, 6);
			this.txtLog.Multiline = true;
			this.txtLog.Name = "txtLog";
			this.txtLog.ReadOnly = true;
			this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtLog.Size = new System.Drawing.Size(524, 436);
			this.txtLog.TabIndex = 4;
			// 
			// progressBar2
			// 
			this.progressBar2.Location = new System.Drawing.Point(45, 471);
			this.progressBar2.Name = "progressBar2";
			this.progressBar2.Size = new System.Drawing.Size(691, 17);
			this.progressBar2.TabIndex = 8;
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(45, 448);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(691, 17);
			this.progressBar1.TabIndex = 6;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(6, 473);
			this.label10.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(33, 12);
			this.label10.TabIndex = 7;
			this.label10.Text = "전체:";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(6, 450);
			this.label9.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(33, 12);
			this.label9.TabIndex = 5;
			this.label9.Text = "현재:";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.txtHelp);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(742, 498);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "전환안내";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// txtHelp
			// 
			this.txtHelp.Location = new System.Drawing.Point(6, 6);
			this.txtHelp.Multiline = true;
			this.txtHelp.Name = "txtHelp";
			this.txtHelp.ReadOnly = true;
			this.txtHelp.Size = new System.Drawing.Size(730, 486);
			this.txtHelp.TabIndex = 5;
			// 
			// FrmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(758, 710);
			this.Controls.Add(this.panel6);
			this.Controls.Add(this.panel4);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "FrmMain";
			this.Text = "천3 로컬-CS 자료전환";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMain_FormClosed);
			this.Load += new System.EventHandler(this.FrmMain_Load);
			this.Shown += new System.EventHandler(this.FrmMain_Shown);
			this.pnlDetLeft.ResumeLayout(false);
			this.pnlDetLeft.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel4.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.panel8.ResumeLayout(false);
			this.panel8.PerformLayout();
			this.panel7.ResumeLayout(false);
			this.panel7.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.RadioButton optConvKind2;
		private System.Windows.Forms.RadioButton optConvKind1;
		private System.Windows.Forms.Panel pnlDetLeft;
		private System.Windows.Forms.Label lblFromIP;
		private System.Windows.Forms.TextBox txtFromID;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnStart;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.TextBox txtLog;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ProgressBar progressBar2;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TextBox txtHelp;
		private System.Windows.Forms.CheckedListBox lstTables;
		private System.Windows.Forms.CheckBox chkAll;
        private System.Windows.Forms.Button btnCheckAll2;
        private System.Windows.Forms.Button btnCheckAll1;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Button btnCheckAll4;
        private System.Windows.Forms.Button btnCheckAll3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtFind;
        private System.Windows.Forms.Label lblTablesCount;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Button btnEstimatedTime;
        private System.Windows.Forms.Button btnOpenFolderLeft2;
        private System.Windows.Forms.Button btnOpenMDbLeft2;
        private System.Windows.Forms.CheckBox chkLocalhost;
        private System.Windows.Forms.Button btnHelpLocalhost;
        private System.Windows.Forms.CheckBox chkMultiInsert;
	}
}
