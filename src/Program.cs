/*
 * Parses the command line into static settings, which the form reads at load and during a run, and
 * then shows the form modally. Options that take a value read the next argument, and a missing
 * value or -help prints usage and returns without opening a window.
 */
using System;
using System.Windows.Forms;

namespace MD5Check
{
	/// <summary>
	/// Class with program entry point.
	/// </summary>
	
	internal sealed class Program
	{
		#region EvvovikMD5CheckProperties
		/// <summary>
		/// Checkdir is the folder to verify, Checksumfile the list, and OutputFileName the log
		/// path. While they are empty, the form picks defaults.
		/// </summary>
		public static string Checkdir = string.Empty;
		public static string OutputFileName = string.Empty;
		public static string Checksumfile = string.Empty;

		public static bool Checksizeonly = false;
		public static bool QuietMode = false;
		public static bool AdminMode = false;
		public static bool WinScale = false;

		public static string MyAppVersion = "1.0.1";
		/// <summary>
		/// Built once, when the type is initialised, from the product name and version; the form
		/// uses it as window title and first log line.
		/// </summary>
		public static string ApplicationTitle = Application.ProductName + " " + MyAppVersion;
		#endregion

		#region ProgramEntryPoint
		/// <summary>
		/// Program entry point.
		/// </summary>
		[STAThread]
		private static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			bool printhelp = false;
			bool interactivemode = true;
			

			// Options are matched exactly and case-sensitively. An unknown argument is printed and
			// skipped, and the rest are still parsed.
			for (int i = 0; i < args.Length; ++i)
			{
				switch (args[i])
				{
					case "-admin":
						AdminMode = true;
						break;
					case "-instdir":
						// Consumes the next argument as the value: "-instdir D:\Setup" sets
						// Checkdir and moves past "D:\Setup". At the end of args, i equals
						// args.Length and args[i - 1] names the option.
						i++;
						if (i < args.Length)
						{
							Checkdir = args[i];
						}
						else
						{
							Console.WriteLine(args[i - 1] + " parameter is missing");
							printhelp = true;
						}
						break;
					case "-logfile":
						i++;
						if (i < args.Length)
						{
							OutputFileName = args[i];
						}
						else
						{
							Console.WriteLine(args[i - 1] + " parameter is missing");
							printhelp = true;
						}
						break;
					case "-md5file":
						i++;
						if (i < args.Length)
						{
							Checksumfile = args[i];
						}
						else
						{
							Console.WriteLine(args[i - 1] + " parameter is missing");
							printhelp = true;
						}
						break;
					case "-checksizeonly":
						Checksizeonly = true;
						break;
					case "-instscale":
						Program.WinScale = true;
						break;
					case "-qrun":
						{
							// QuietMode makes RunCompleted end the process once verifying
							// finishes.
							QuietMode = true;
							interactivemode = false;
							break;
						}
					case "-help":
						{
							printhelp = true;
							break;
						}
					default:
						{
							Console.WriteLine("Unknown parameter: " + args[i]);
							break;
						}
				}
			}


			
			if (printhelp)
			{
				Console.WriteLine(" Usage: " + Application.ProductName);
				Console.WriteLine("  [-md5file    name of md5 checksum file to check, e.g. \"d:\\MyFolder\\SomeInstalltion.md5\"]");
				Console.WriteLine("  [-checksizeonly] skip checking md5file checksum and only use file size for test");
				Console.WriteLine("  [-admin      open GUI window and allow manual browsing of files]");
				Console.WriteLine("  [-logfile    name of output log file]");
				Console.WriteLine("  [-help       This info];");

				return;
			}
			
			if (interactivemode)
			{
				// The form's Load handler uses these settings to decide whether to start verifying
				// or ask for a checksum file.
				MD5Check MyCheckWindow = new MD5Check();
				MyCheckWindow.ShowDialog();
			}
			else
			{
				MD5Check dummywindow = new MD5Check();
				dummywindow.ShowDialog();
			}	
			
			return;
		}
		#endregion
	}
}
