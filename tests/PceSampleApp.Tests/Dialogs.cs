using System;
using System.Linq;
using System.Windows.Forms;

namespace PceSampleApp.Tests
{
	/// <summary>
	/// Answers the next modal window that opens, as a user would, while the code under test waits
	/// in its modal loop.
	/// </summary>
	internal static class Dialogs
	{
		/// <summary>Calls answer with the first open form that matches, once.</summary>
		public static void AnswerWhenOpen(Func<Form, bool> matches, Action<Form> answer)
		{
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += (sender, e) =>
			{
				Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(matches);
				if (form == null)
				{
					return;
				}
				timer.Stop();
				timer.Dispose();
				answer(form);
			};
			timer.Start();
		}

		/// <summary>Types a file name into an open or save file dialog and presses its button.</summary>
		public static void AnswerFileDialog(string fileName)
		{
			AnswerWhenOpen(form => form.GetType().Name == "DialogForm", form =>
			{
				ComboBox name = All(form).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown);
				name.Text = fileName;
				All(form).OfType<Button>().First(b => b.Text.Replace("&", "") == "Save" || b.Text.Replace("&", "") == "Open").PerformClick();
			});
		}

		private static System.Collections.Generic.IEnumerable<Control> All(Control parent)
		{
			foreach (Control child in parent.Controls)
			{
				yield return child;
				foreach (Control grandChild in All(child))
				{
					yield return grandChild;
				}
			}
		}
	}
}
