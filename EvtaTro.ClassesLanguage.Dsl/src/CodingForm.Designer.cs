namespace EvtaTro.ClassesLanguage
{
	partial class CodingForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.MenuStrip menuStrip;
		private System.Windows.Forms.ToolStripMenuItem okToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem cancelToolStripMenuItem;
		private System.Windows.Forms.RichTextBox codeRichTextBox;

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

		private void InitializeComponent()
		{
			this.menuStrip = new System.Windows.Forms.MenuStrip();
			this.okToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.cancelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.codeRichTextBox = new System.Windows.Forms.RichTextBox();
			this.menuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip
			// 
			this.menuStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.okToolStripMenuItem,
            this.cancelToolStripMenuItem});
			this.menuStrip.Location = new System.Drawing.Point(0, 182);
			this.menuStrip.Name = "menuStrip";
			this.menuStrip.Size = new System.Drawing.Size(312, 24);
			this.menuStrip.TabIndex = 0;
			this.menuStrip.Text = "menuStrip";
			// 
			// okToolStripMenuItem
			// 
			this.okToolStripMenuItem.Name = "okToolStripMenuItem";
			this.okToolStripMenuItem.Size = new System.Drawing.Size(32, 20);
			this.okToolStripMenuItem.Text = "Ok";
			this.okToolStripMenuItem.Click += new System.EventHandler(this.okToolStripMenuItem_Click);
			// 
			// cancelToolStripMenuItem
			// 
			this.cancelToolStripMenuItem.Name = "cancelToolStripMenuItem";
			this.cancelToolStripMenuItem.Size = new System.Drawing.Size(51, 20);
			this.cancelToolStripMenuItem.Text = "Cancel";
			this.cancelToolStripMenuItem.Click += new System.EventHandler(this.cancelToolStripMenuItem_Click);
			// 
			// codeRichTextBox
			// 
			this.codeRichTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.codeRichTextBox.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.codeRichTextBox.Location = new System.Drawing.Point(0, 0);
			this.codeRichTextBox.Name = "codeRichTextBox";
			this.codeRichTextBox.Size = new System.Drawing.Size(312, 182);
			this.codeRichTextBox.TabIndex = 1;
			this.codeRichTextBox.Text = "";
			// 
			// CodingForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(312, 206);
			this.ControlBox = false;
			this.Controls.Add(this.codeRichTextBox);
			this.Controls.Add(this.menuStrip);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MainMenuStrip = this.menuStrip;
			this.Name = "CodingForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Coding area";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CodingForm_FormClosing);
			this.Load += new System.EventHandler(this.CodingForm_Load);
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
