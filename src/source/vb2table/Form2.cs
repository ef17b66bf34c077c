/*
 * Builds its text box and two buttons in code rather than with a designer. Load copies newName
 * into the box, so a caller sets newName before ShowDialog. After the dialog closes, the caller
 * reads newName back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace プレコピPSP
{
	// The rename dialog: shows newName in a text box; OK returns DialogResult.OK with the box's text in newName.
	public class Form2 : Form
	{
		public string newName;

		internal TextBox TextBox1;

		internal Button OK_Button;

		internal Button Cancel_Button;

		public Form2()
		{
			// Load runs once, before the first show, so setting newName after the dialog has
			// appeared does not change the box.
			base.Load += this.Form2_Load;
			this.TextBox1 = new TextBox();
			this.OK_Button = new Button();
			this.Cancel_Button = new Button();
			this.TextBox1.Location = new Point(12, 12);
			this.TextBox1.Size = new Size(260, 19);
			this.OK_Button.Location = new Point(116, 44);
			this.OK_Button.Text = "OK";
			this.OK_Button.Click += this.OK_Button_Click;
			this.Cancel_Button.Location = new Point(197, 44);
			this.Cancel_Button.Text = "キャンセル";
			// Cancel closes a modal dialog through this DialogResult alone and leaves newName
			// untouched.
			this.Cancel_Button.DialogResult = DialogResult.Cancel;
			base.AcceptButton = this.OK_Button;
			base.CancelButton = this.Cancel_Button;
			base.ClientSize = new Size(284, 79);
			base.Controls.Add(this.TextBox1);
			base.Controls.Add(this.OK_Button);
			base.Controls.Add(this.Cancel_Button);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "名前変更";
		}

		private void Form2_Load(object sender, EventArgs e)
		{
			this.TextBox1.Text = this.newName;
		}

		private void OK_Button_Click(object sender, EventArgs e)
		{
			this.newName = this.TextBox1.Text;
			// newName is assigned first, so it already holds the edit when setting DialogResult
			// closes the modal dialog.
			base.DialogResult = DialogResult.OK;
		}
	}
}
