namespace MD5Check
{
	partial class MD5Check
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.RichTextBox LogTextBox;
		private WinForms.Controls.ProgressWorker progressWorker;
		private System.Windows.Forms.Button FindButton;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem FileStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem HelpStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem OpenMD5FileMenuItem;
		private System.Windows.Forms.ToolStripMenuItem SelectVerifyFolderMenuItem;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MD5Check));
			this.LogTextBox = new System.Windows.Forms.RichTextBox();
			this.FindButton = new System.Windows.Forms.Button();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.FileStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.OpenMD5FileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SelectVerifyFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.progressWorker = new WinForms.Controls.ProgressWorker();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// LogTextBox
			// 
			this.LogTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.LogTextBox.BackColor = System.Drawing.Color.White;
			this.LogTextBox.Font = new System.Drawing.Font("Lucida Console", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LogTextBox.ForeColor = System.Drawing.Color.Black;
			this.LogTextBox.Location = new System.Drawing.Point(20, 36);
			this.LogTextBox.Margin = new System.Windows.Forms.Padding(4);
			this.LogTextBox.Name = "LogTextBox";
			this.LogTextBox.ReadOnly = true;
			this.LogTextBox.Size = new System.Drawing.Size(1147, 475);
			this.LogTextBox.TabIndex = 0;
			this.LogTextBox.Text = "";
			this.LogTextBox.Enter += new System.EventHandler(this.LogTextBox_Enter);
			// 
			// FindButton
			// 
			this.FindButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.FindButton.Location = new System.Drawing.Point(987, 519);
			this.FindButton.Margin = new System.Windows.Forms.Padding(4);
			this.FindButton.Name = "FindButton";
			this.FindButton.Size = new System.Drawing.Size(180, 30);
			this.FindButton.TabIndex = 4;
			this.FindButton.Text = "Verify";
			this.FindButton.UseVisualStyleBackColor = true;
			this.FindButton.Click += new System.EventHandler(this.StartFindClick);
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.FileStripMenuItem,
			this.HelpStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(1184, 24);
			this.menuStrip1.TabIndex = 5;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// FileStripMenuItem
			// 
			this.FileStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.OpenMD5FileMenuItem,
			this.SelectVerifyFolderMenuItem,
			this.exitToolStripMenuItem});
			this.FileStripMenuItem.Name = "FileStripMenuItem";
			this.FileStripMenuItem.Size = new System.Drawing.Size(37, 20);
			this.FileStripMenuItem.Text = "File";
			// 
			// OpenMD5FileMenuItem
			// 
			this.OpenMD5FileMenuItem.Name = "OpenMD5FileMenuItem";
			this.OpenMD5FileMenuItem.Size = new System.Drawing.Size(185, 22);
			this.OpenMD5FileMenuItem.Text = "Open MD5 file";
			this.OpenMD5FileMenuItem.Click += new System.EventHandler(this.OpenMD5FileMenuItem_Click);
			// 
			// SelectVerifyFolderMenuItem
			// 
			this.SelectVerifyFolderMenuItem.Name = "SelectVerifyFolderMenuItem";
			this.SelectVerifyFolderMenuItem.Size = new System.Drawing.Size(185, 22);
			this.SelectVerifyFolderMenuItem.Text = "Select folder to verify";
			this.SelectVerifyFolderMenuItem.Click += new System.EventHandler(this.SelectVerifyFolderMenuItem_Click);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
			this.exitToolStripMenuItem.Text = "Exit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.Exit_Click);
			// 
			// HelpStripMenuItem
			// 
			this.HelpStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.aboutToolStripMenuItem});
			this.HelpStripMenuItem.Name = "HelpStripMenuItem";
			this.HelpStripMenuItem.Size = new System.Drawing.Size(44, 20);
			this.HelpStripMenuItem.Text = "Help";
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
			this.aboutToolStripMenuItem.Text = "About";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.AboutToolStripMenuItem_Click);
			// 
			// progressWorker
			// 
			this.progressWorker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.progressWorker.Location = new System.Drawing.Point(16, 519);
			this.progressWorker.Margin = new System.Windows.Forms.Padding(4);
			this.progressWorker.Name = "progressWorker";
			this.progressWorker.Size = new System.Drawing.Size(963, 30);
			this.progressWorker.TabIndex = 2;
			this.progressWorker.Visible = false;
			// 
			// MD5Check
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(1184, 562);
			this.Controls.Add(this.FindButton);
			this.Controls.Add(this.progressWorker);
			this.Controls.Add(this.LogTextBox);
			this.Controls.Add(this.menuStrip1);
			this.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MinimumSize = new System.Drawing.Size(400, 300);
			this.Name = "MD5Check";
			this.Text = "EvvovikMD5Check";
			this.Activated += new System.EventHandler(this.MD5Check_Activated);
			this.Load += new System.EventHandler(this.FormMain_Load);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
