using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

using System.ServiceProcess;

namespace CycloneSecurity
{
	/// <summary>
	/// This app lets the user turn Cyclone's secure channels on or off.
	/// </summary>
	public partial class SetConfigs : Form
	{
		private const string _ServiceName     = "cyclonepceservice.Service";
		private const double _SecondsWait     = 30.0;

		private static readonly string _CycloneConfigFile;
		private static readonly string _ServerConfigFile;
		private static readonly string _ConverterConfigFile;
		private static readonly string _Converter32ConfigFile;

		public SetConfigs()
		{
			InitializeComponent();
		}

		static SetConfigs()
		{
			string path = Path.GetDirectoryName(Application.ExecutablePath);
			_CycloneConfigFile = path + @"\Cyclone.exe.config";
			_ServerConfigFile = path + @"\pcebin\cyclonepceservice.exe.config";
			_ConverterConfigFile = path + @"\CyConverter.exe.config";

			// Converter might be 32-bit on a 64-bit machine, read there for path, fail gracefully if not
			string cyclone32path = (Microsoft.Win32.Registry.GetValue(
				@"HKEY_LOCAL_MACHINE\SOFTWARE\Alrinor Geosystems\Cyclone",
				"CycloneWOW64Folder", 
				"") as string) ?? "";
			// The 32-bit converter file is used only when the registry gives a folder different
			// from this executable's folder; otherwise it is left empty and every later step skips
			// it.
			if (cyclone32path.Length > 0 && cyclone32path != path)
			{
				_Converter32ConfigFile = cyclone32path + @"\CyConverter.exe.config";
			}
			else
			{
				_Converter32ConfigFile = "";
			}
		}

		/// <summary>
		/// Starts the Cyclone PCE service. Note, if it doesn't work, Cyclone
		/// will not function.
		/// </summary>
		/// <returns>TRUE if started successfully, FALSE otherwise.</returns>
		private bool StartServer()
		{
			ServiceController controller = new ServiceController(_ServiceName);
			try
			{
				controller.Start();
				// WaitForStatus throws on timeout after _SecondsWait seconds; the status check
				// afterwards also covers a service that ended in another state.
				controller.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(_SecondsWait));
				if (controller.Status != ServiceControllerStatus.Running)
				{
					throw new Exception("Could not start service.");
				}
			}
			catch (Exception)
			{
				MessageBox.Show("Could not restart the Cyclone PCE service.\r\nSettings have been changed, but Cyclone\r\nwill not run properly until the service is restarted.");
				return false;
			}
			return true;
		}
	
		/// <summary>
		/// Try to stop the Cyclone PCE service, waiting for it to stop.
		/// NOTE: if it is not running, we want to successfully carry on, since this
		/// may be OK. If it did NOT stop and we DO care (caresIfFailed parameter)
		/// then placate the user with a message, and then FAIL the operation
		/// by returning false (so no actual settings are changed, as a safety
		/// measure).
		/// </summary>
		/// <param name="caresIfFailed">If true, will show error and return FALSE if
		/// the server didn't stop properly. If false, does nothing and leaves the
		/// return value unchanged.</param>
		/// <returns>Returns FALSE only if caresIfFailed is true and the server
		/// didn't stop successfully; TRUE otherwise.</returns>
		private bool StopServer(bool caresIfFailed)
		{
			ServiceController controller = new ServiceController(_ServiceName);
			// An already stopped service counts as success, so the settings can still be changed
			// when the service is not running.
			if (controller.Status == ServiceControllerStatus.Stopped)
			{
				// don't 'care' if it's NOT running
				return true;
			}
			try
			{
				controller.Stop();
				controller.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(_SecondsWait));
				if (controller.Status != ServiceControllerStatus.Stopped)
				{
					throw new Exception("Could not stop service.");
				}
			}
			catch (Exception)
			{
				// By here, the service might not have actually shut down, 'caresIfFailed' tells us that's
				// important to know.
				if (caresIfFailed)
				{
					MessageBox.Show("Could not stop the Cyclone PCE service.");
					return false;
				}
				// Otherwise, we don't care if it fails to stop.
			}
			return true;
		}

		/// <summary>
		/// Modifies a Cyclone configuration file, setting the existing "secure" attribute
		/// of the cyclone element to the value given.
		/// </summary>
		/// <param name="fileName">The name of the file to modify.</param>
		/// <param name="insertValue">The value to insert for a secure attribute, either TRUE or FALSE.</param>
		/// <returns>True if the file was modified successfully.</returns>
		private static bool ModifyFile(string fileName, string insertValue)
		{
			bool modded = false;

			string backupFileName;
			try
			{
				backupFileName = fileName + ".backup";
				// The backup overwrites any earlier .backup of the same file, so it always holds
				// the state just before this edit.
				File.Copy(fileName, backupFileName, true);
			}
			catch (Exception)
			{
				MessageBox.Show("Unable to back up file " + fileName);
				return false;
			}

			try
			{
				string tempFileName = fileName + ".temp";
				using (StreamWriter writer = new StreamWriter(new FileStream(tempFileName, FileMode.Create, FileAccess.Write)))
				{
					using (StreamReader reader = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read)))
					{
						while (true)
						{
							string sLine = reader.ReadLine();
							if (sLine == null)
							{
								break;
							}
							// Only lines containing "<cyclone" are edited; every other line is
							// copied through unchanged, so the whole file is rewritten line by
							// line into the temp file.
							if (sLine.Contains("<cyclone"))
							{
								// this is where we need to change this config file
								int tLoc = sLine.IndexOf("secure=");
								// A <cyclone line with no secure= attribute is left as is, and no
								// attribute is added; if no line changes, the method returns false
								// and the caller treats that as a failure.
								if (tLoc != -1)
								{
									// we found an existing secure attribute, so zap it
									int startQuote = sLine.IndexOf('"', tLoc);
									int endQuote = sLine.IndexOf('"', startQuote + 1);
									if (startQuote != -1 && endQuote != -1)
									{
										// Keeps everything up to and including the opening quote
										// and from the closing quote on. For example,
										// secure="false" with insertValue "true" becomes
										// secure="true"; the quote characters themselves are
										// preserved.
										sLine = sLine.Substring(0, startQuote + 1) + insertValue + sLine.Substring(endQuote);
										modded = true;
									}
								}
							}
							writer.WriteLine(sLine);
						}
					}
				}
				// The original is overwritten only when at least one line changed, so an unchanged
				// file keeps its timestamp and contents.
				if (modded)
				{
					File.Copy(tempFileName, fileName, true);
				}
				// The temp file is removed on success either way; if an exception occurs before
				// this line, it is left behind.
				File.Delete(tempFileName);
				return modded;
			}
			catch (Exception)
			{
				return false;
			}
		}

		private void SetProgress(int perc, string txt)
		{
			ProgressBox.Text = txt;
			ProgressBar.Value = perc;
			this.Refresh();
		}

		private string ChangeTo(string val, string validResult)
		{
			SetProgress(25, "Stopping PCE Server");
			ProgressBar.Value = 25;
			// Nothing is edited unless the service has stopped, so the files are not changed while
			// the service is using them.
			if (!StopServer(true))
			{
				return "FAILED to stop the pcE server.";
			}

			SetProgress(50, "Modifying configuration files");

			bool anyFailed = false;
			// The else-if chain stops at the first file that fails, so later files are not
			// touched; restoring every backup below still covers them because each backup copy
			// simply fails quietly when it does not exist.
			if (!ModifyFile(_CycloneConfigFile, val))
			{
				MessageBox.Show("Unable to modify Cyclone config file.");
				anyFailed = true;
			}
			else if (!ModifyFile(_ServerConfigFile, val))
			{
				MessageBox.Show("Unable to modify Server config file.");
				anyFailed = true;
			}
			else if (!ModifyFile(_ConverterConfigFile, val))
			{
				MessageBox.Show("Unable to modify Converter config file.");
				anyFailed = true;
			}
			else if (_Converter32ConfigFile.Length > 0 && !ModifyFile(_Converter32ConfigFile, val))
			{
				MessageBox.Show("Unable to modify 32-bit Converter config file.");
				anyFailed = true;
			}

			// The service is restarted whether the edits succeeded or were rolled back, so it
			// never stays stopped after the server was stopped here.
			SetProgress(75, "Restarting PCE Server...");

			if (!anyFailed)
			{
				// config changes succeed, get rid of backups
				DeleteBackup(_CycloneConfigFile);
				DeleteBackup(_ServerConfigFile);
				DeleteBackup(_ConverterConfigFile);
				if (_Converter32ConfigFile.Length > 0)
				{
					DeleteBackup(_Converter32ConfigFile);
				}
			}
			else
			{
				// config changes failed, revert to original and carry on
				RestoreBackup(_CycloneConfigFile);
				RestoreBackup(_ServerConfigFile);
				RestoreBackup(_ConverterConfigFile);
				if (_Converter32ConfigFile.Length > 0)
				{
					RestoreBackup(_Converter32ConfigFile);
				}
			}

			if (!StartServer())
			{
				if (anyFailed)
				{
					return "FAILED to change config files; FAILED to restart pcE server.";
				}
				return "Made config changes successfully, but FAILED to restart the pcE server.";
			}

			if (anyFailed)
			{
				return "FAILED to change config files.";
			}

			return validResult;
		}

		/// <summary>
		/// Errors are ignored, so a missing backup leaves the file as it is.
		/// </summary>
		private void RestoreBackup(string file)
		{
			string backup = file + ".backup";
			try
			{
				File.Copy(backup, file, true);
			}
			catch (Exception)
			{
			}
		}

		private void DeleteBackup(string file)
		{
			string backup = file + ".backup";
			try
			{
				File.Delete(backup);
			}
			catch (Exception)
			{
			}
		}

		private void ClearSecure_Click(object sender, EventArgs e)
		{
			try
			{
				// ChangeTo always returns a message, so the bar shows 100 even on failure; only an
				// unexpected exception resets it to 0.
				SetProgress(100, ChangeTo("false", "Secure channels are now DISABLED."));
			}
			catch (Exception)
			{
				SetProgress(0, "FAILED to reset security settings.");
			}
		}

		private void SetSecure_Click(object sender, EventArgs e)
		{
			try
			{
				SetProgress(100, ChangeTo("true", "Secure channels are now ENABLED."));
			}
			catch (Exception)
			{
				SetProgress(0, "FAILED to reset security settings.");
			}
		}
	}
}
