using System;
using System.IO;
using System.Threading;
using Xunit;

namespace SelviZa.Tests.Shared
{
	/// <summary>
	/// The tests that show windows: one at a time in their test assembly (an xunit collection), and
	/// one test assembly at a time on the display. The solution's test run starts the test
	/// assemblies at once on one X screen, where a window of one would cover the window another
	/// reads back from the screen.
	/// </summary>
	[CollectionDefinition("Screen")]
	public class ScreenCollection : ICollectionFixture<ScreenLock>
	{
	}

	/// <summary>
	/// A lock on a file named after the display, held while the collection runs; the system
	/// releases it when the file is closed or the process ends.
	/// </summary>
	public sealed class ScreenLock : IDisposable
	{
		private readonly FileStream _File;

		public ScreenLock()
		{
			string display = (Environment.GetEnvironmentVariable("DISPLAY") ?? "").Replace(':', '-').Replace('/', '-');
			_File = new FileStream(Path.Combine(Path.GetTempPath(), "SelviZa.Tests.screen" + display + ".lock"),
				FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
			// The other test assemblies' window tests take a few seconds each; a lock still held
			// after ten minutes is a fault, reported by the last attempt's exception.
			DateTime giveUp = DateTime.Now.AddMinutes(10);
			while (true)
			{
				try
				{
					_File.Lock(0, 1);
					return;
				}
				catch (IOException) when (DateTime.Now < giveUp)
				{
					Thread.Sleep(100);
				}
			}
		}

		public void Dispose()
		{
			_File.Dispose();
		}
	}
}
