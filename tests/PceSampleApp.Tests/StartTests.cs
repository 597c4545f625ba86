using System.Reflection;
using Xunit;

namespace PceSampleApp.Tests
{
	/// <summary>
	/// The program's start with its own configuration (this test assembly runs with PceSampleApp's
	/// app.config): the licence stand-in refuses, and Program.Main says so and returns.
	/// </summary>
	[Collection("Screen")]
	public class StartTests
	{
		[Fact]
		public void MainReportsTheRefusedLicenceInItsOwnMessageAndReturns()
		{
			string caption = null;
			Dialogs.AnswerWhenOpen(form => form.Modal, box =>
			{
				caption = box.Text;
				box.Close();
			});

			MethodInfo main = typeof(PceSampleApp.ReadWritePointCloud).Assembly.GetType("PceSampleApp.Program", true)
				.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
			main.Invoke(null, null);

			Assert.Equal("License check error", caption);
		}
	}
}
