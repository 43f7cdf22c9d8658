/*
 * Shows a modal message box whose text sits in a read-only, borderless text box, and returns that
 * text when OK is pressed or an empty string otherwise.
 */
using System.Windows.Forms;

namespace ESMConfigurator
{
	public static class Prompt
	{
		public static string ShowDialog(string text, string caption)
		{
			Form prompt = new Form();
			prompt.Width = 300;
			prompt.Height = 170;
			prompt.Text = caption;
			prompt.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			prompt.StartPosition = FormStartPosition.CenterScreen;

			TextBox textBox = new TextBox { Left = 30, Top = 9, Width = 220, ReadOnly = true, Multiline = true, BorderStyle = BorderStyle.None };
			textBox.Text = text;

			// OK both closes through its handler and is the AcceptButton, so Enter confirms;
			// Cancel closes the dialog by returning DialogResult.No.
			Button confirmation = new Button { Text = Localization.Loc.BTN_Ok, Left = 30, Width = 80, Top = textBox.Top + 40, DialogResult = DialogResult.OK };
			confirmation.Click += (sender, e) =>
			{
				prompt.Close();
			};

			Button cancellation = new Button { Text = Localization.Loc.Cancel, Left = 170, Width = 80, Top = textBox.Top + 40, DialogResult = DialogResult.No };

			prompt.Controls.Add(textBox);
			prompt.Controls.Add(confirmation);
			prompt.Controls.Add(cancellation);

			prompt.AcceptButton = confirmation;

			string result = prompt.ShowDialog() == DialogResult.OK ? textBox.Text : "";
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here
			// after the result is read.
			prompt.Dispose();
			return result;
		}
	}
}
