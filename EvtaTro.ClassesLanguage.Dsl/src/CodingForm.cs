/*
 * Holds a small code editing form. The text box starts with the caller's text, Load keeps a copy,
 * and closing with Cancel writes the copy back, so Code then returns the original text; Ok closes
 * and keeps the edits.
 */
namespace EvtaTro.ClassesLanguage
{
	using System.Windows.Forms;

	public partial class CodingForm : Form
	{
		private string backupCode = string.Empty;

		private CodingForm()
		{
			InitializeComponent();
		}

		public CodingForm(string initialCode) : this()
		{
			this.codeRichTextBox.Text = initialCode;
		}

		public string Code
		{
			get
			{
				return this.codeRichTextBox.Text;
			}
			set
			{
				this.codeRichTextBox.Text = value;
			}
		}

		private void CodingForm_Load(object sender, System.EventArgs e)
		{
			// Runs at Load, after the constructor has filled the text box, so the backup holds the
			// caller's text.
			this.backupCode = this.Code;
		}

		private void CodingForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (this.DialogResult == DialogResult.Cancel)
				this.UndoChanges();
		}

		private void okToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void cancelToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void UndoChanges()
		{
			this.Code = this.backupCode;
		}
	}
}
