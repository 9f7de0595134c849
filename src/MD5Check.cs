/*
 * Verifies a folder's files against a checksum list and shows the outcome in a read-only log box.
 * On load the form picks a default folder and checksum file, then either starts a run or asks for
 * a file. The run happens in the progress control's DoWork handler. CheckMD5ChecksumFile reads the
 * list line by line and compares each listed file's MD5 and size. It reports every result through
 * DoProgress, which writes to the log on the UI thread through Invoke and turns the count of
 * handled lines into a percentage. Every log line is also kept in LogText, which DoWork writes to
 * a log file at the end; settings are shared through Program's static fields, which the menu
 * handlers change.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using System.Security.Cryptography;
using System.IO;
using System.Management;

using WinForms.Controls;


namespace MD5Check
{
	public partial class MD5Check : Form
	{
		#region MyProperties
		/// <summary>
		/// Every line shown in the log box, in order. Only WriteToLog and WriteErrorToLog add to
		/// it, and DoWork writes the whole list to the log file after the check.
		/// </summary>
		List<string> LogText = new List<string>();
		/// <summary>
		/// Last percentage passed to the progress control. DoProgress keeps it at or below 96
		/// during the check, so DoWork's closing reports of 96 to 100 mark the end.
		/// </summary>
		int currentprogress = 0;
		int currentmaxprogress = 99;
		/// <summary>
		/// Number of lines in the checksum file, including blank and skipped ones. It is the
		/// denominator of the percentage in DoProgress; while it is zero the percentage stays 0.
		/// </summary>
		int progressitems = 0;
		int progressstep = 1;
		/// <summary>
		/// Sum of the steps passed to DoProgress since DoWork reset it. A checked file or a skipped
		/// non-empty line usually adds 1.
		/// </summary>
		int currentprogressitem = 0;
		string[] md5lines;
		
		/// <summary>
		/// Set to true here, so each run writes a log file.
		/// </summary>
		bool m_bCreateLogfile = true;
		
		string MyAssemblyDirectory = TrailingBackslash(System.Windows.Forms.Application.StartupPath);
		/// <summary>
		/// Used as the verify folder when none was given. It carries a trailing backslash so file
		/// names can be appended directly.
		/// </summary>
		string MyCurrentDirectory = TrailingBackslash(System.IO.Directory.GetCurrentDirectory());

		StringBuilder sb = new StringBuilder(string.Empty);
		
		#endregion
		

		
		#region StaticMethods

		#region Native Methods
		private const int WM_VSCROLL = 277;

		private const int SB_PAGEBOTTOM = 7;
		/// <summary>
		/// Used only by ScrollToBottom, which sends the scroll message to the log box's window
		/// handle.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern int SendMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);
		#endregion


		#endregion
		

		#region Delegates and events


		#endregion
		
		#region Constructors

		/// <summary>
		/// The handlers are attached after InitializeComponent because that call creates
		/// progressWorker. The title from Program replaces the designer's text.
		/// </summary>
		public MD5Check()
		{
			InitializeComponent();
			
			this.Text = Program.ApplicationTitle;
			progressWorker.DoWork += this.progressWorker_DoWork;
			progressWorker.ProgressChanged += this.progressWorker_ProgressChanged;
			progressWorker.RunCompleted += this.progressWorker_RunCompleted;
		}
		#endregion
		
		#region EventProcedures

		/// <summary>
		/// Writes the intro text, then fills in a missing folder (the current directory) and a
		/// missing checksum file (the first *.md5 in that folder). Outside admin mode it then
		/// starts verifying at once, or opens the file dialog when no checksum file was found. In
		/// admin mode the user drives everything from the menu.
		/// </summary>
		void FormMain_Load(object sender, EventArgs e)
		{
			LogTextBox.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)| AnchorStyles.Right;
			
			WriteToLog(Program.ApplicationTitle);
			WriteToLog("This utility will verify the MD5 checksums created for Evvovik applications");
			WriteToLog("");
			WriteToLog("The .md5 file to be verified should exist in the same folder as the files to be checked.");
			WriteToLog("");

			if (string.IsNullOrEmpty(Program.Checkdir)) { Program.Checkdir = MyCurrentDirectory; }
			// GetFirstMatchingFile returns the full path, so the .md5 found in Checkdir is the one
			// checked, whatever the current directory.
			if (string.IsNullOrEmpty(Program.Checksumfile)) { Program.Checksumfile = GetFirstMatchingFile(Program.Checkdir, string.Empty, string.Empty, "*.md5"); }
		
			if ((!Program.AdminMode) && (!string.IsNullOrEmpty(Program.Checksumfile)))
			{
				StartFindClick(null,null);
			}
			
			if ((!Program.AdminMode) && string.IsNullOrEmpty(Program.Checksumfile))
			{
				OpenMD5FileMenuItem_Click(null,null);
			}
		}
		
		/// <summary>
		/// Resets the progress counters so a second run starts from 0, runs the check, and writes
		/// the log file before the final 99 and 100 reports. DoProgress waits on Invoke, so every
		/// line is already in LogText when the file is written.
		/// </summary>
		void progressWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			currentprogress = 0;
			currentprogressitem = 0;
			progressWorker.ReportProgress(0, "Starting to verify files from checksum file: " + Program.Checksumfile + " against folder: " + Program.Checkdir);
			progressWorker.ReportProgress(0, "");
			
			int processedfiles = CheckMD5ChecksumFile(Program.Checksumfile, Program.Checkdir, Program.Checksizeonly);
			progressWorker.ReportProgress(96, "");
			progressWorker.ReportProgress(97, "");
			// A result of -1 (missing checksum file or folder) or 0 entries skips "All done."
			if (processedfiles > 0) { progressWorker.ReportProgress(98, "All done."); }
			if (m_bCreateLogfile)
			{
				DateTime now = DateTime.Now;
				string TempPath = TrailingBackslash(Path.GetTempPath());
				string TempFileName = String.Empty;
				if (!String.IsNullOrEmpty(Program.OutputFileName))
				{
					TempFileName = Program.OutputFileName;
				}
				else
				{
					// Temp folder, "EvvovikMD5Check", a 14-digit yyyyMMddHHmmss stamp, then user
					// and machine names, so runs by different users or in different seconds get
					// separate files.
					TempFileName = TempPath + "EvvovikMD5Check" + now.ToString("yyyyMMddHHmmss") + "_" + Environment.UserName + "_" + Environment.MachineName + ".log";
				}

				// StreamWriter(path) replaces an existing file of that name, so a fixed -logfile
				// name keeps only the last run.
				using (StreamWriter TempOutputFile = new StreamWriter(TempFileName))
				{
					foreach (string myentry in LogText)
					{
						TempOutputFile.Write(myentry + Environment.NewLine);
					}
				} // File automatically closed
			}
			progressWorker.ReportProgress(99, "");
			progressWorker.ReportProgress(100, "");

			// Goes through Invoke because it touches the text box.
			this.Invoke(new System.Action(() =>
			{
				LogTextBox.SelectionStart = LogTextBox.Text.Length;
				ScrollToBottom(LogTextBox);
			}));
		}
		
		#endregion
		
		#region Helper Methods

		/// <summary>
		/// Returns the number of lines treated as file entries, or -1 when the checksum file or
		/// folder is missing. An entry holds a size in characters 0 to 9, the MD5 in characters 12
		/// to 43, and a file name from character 46 that is relative to inputpath. For example, a
		/// line starting with "0000004096", with 32 hex digits at 12 and "setup.exe" at 46, checks
		/// that inputdir + "setup.exe" has that hash and 4096 bytes.
		/// </summary>
		private int CheckMD5ChecksumFile(string checksumfilename, string inputpath, bool checksizeonly)
		{
			string inputdir = TrailingBackslash(inputpath);
			int errorcount = 0;
			int filecount = 0;
			bool checksumerror = false;
			
			if (!MyFileExists(checksumfilename)) { DoProgress(0, "Checksum file does not exist: " + checksumfilename); return -1; }
			if (!MyDirExists(inputpath))         { DoProgress(0, "Input folder does not exist: " + inputpath);     return -1; }

			// Any exception in the loop ends the whole loop, for instance one from a size that is
			// not a number. It is counted as an error, so the summary does not report all files OK.
			try
			{
				md5lines = System.IO.File.ReadAllLines(checksumfilename);
				progressitems = md5lines.Length;
				foreach (string md5line in md5lines)
				{
					// Blank lines, lines under 46 characters (too short for the fields below) and
					// lines ending in ".md5" in any case are not checked; only the non-empty ones
					// are logged.
					if ((md5line.Length < 46) || (md5line.ToUpper().EndsWith(".MD5")))
					{
						if (md5line.Length > 0) { DoProgress(1, "Checksum line skipped: " + md5line); }
					}
					else
					{
						filecount++;
						string md5checksum = md5line.Substring(12, 32);
						string checkfilename = md5line.Substring(46);
						string sizestring = md5line.Substring(0, 10);
						// A missing file counts as one error and is neither hashed nor sized.
						if (!MyFileExists(inputdir + checkfilename))
						{
							DoProgress(1, "");
							DoProgress(-1, "Checked file Error: " + md5line);
							DoProgress(-1, "File to check does not exist: " + inputdir + checkfilename);
							DoProgress(0, "");
							errorcount++;
						}
						else
						{
							if (!checksizeonly)
							{
								checksumerror = false;
								// The comparison ignores case, since GetFileMd5Hash yields
								// lowercase hex. A failed read returns an empty string, which
								// never matches, so it counts as an error.
								string currentmd5checksum = GetFileMd5Hash(inputdir + checkfilename);
								if (md5checksum.ToUpper() != currentmd5checksum.ToUpper())
								{
									checksumerror = true;
									DoProgress(1, "");
									DoProgress(-1, "Checked file Error: " + md5line);
									DoProgress(-1, "Current file hash: " + currentmd5checksum + " is different from expected hash: " + md5checksum);
									DoProgress(0, "");
									errorcount++;
								}
								else
								{
									DoProgress(1, "Checked file OK   : " + md5line);
								}
							}
							// The size is compared in both modes; with checksizeonly it is the
							// only test. Convert.ToInt64 throws on text that is not a number,
							// which ends the loop through the catch.
							long filesize = 0;
							if (!string.IsNullOrEmpty(sizestring)) { filesize = Convert.ToInt64(sizestring); }

							FileInfo checkfile = new FileInfo(inputdir + checkfilename);
							long actualfilesize = checkfile.Length;

							if (filesize != actualfilesize)
							{
								// If the checksum already failed, the file was already counted and
								// given its error heading, so only the size line is added. One
								// file therefore adds at most one error.
								if (!checksumerror)
								{
									DoProgress(1, "");
									DoProgress(-1, "Checked file Error: " + md5line);
									errorcount++;
								}
								DoProgress(-1, "Current file size: " + actualfilesize + " is different from expected size: " + filesize);
								DoProgress(0, "");
							}
							else
							{
								if (checksizeonly)
								{
									DoProgress(1, "Checked size OK   : " + md5line);
								}
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				DoProgress(0, "");
				DoProgress(0, "CheckMD5ChecksumFile Exception trying ReadAllLines from " + checksumfilename);
				DoProgress(0, "Exception message: " + e.Message);
				errorcount++;
			}
			// Zero errors includes the case where the list had no entry lines.
			if (errorcount == 0)
			{
				DoProgress(0, "");
				DoProgress(0, "CheckMD5 tested all " + filecount + " files OK");
			}
			else
			{
				DoProgress(0, "");
				DoProgress(-1, "CheckMD5 found " + errorcount + " errors for " + filecount + " files");
				DoProgress(0, "");
				DoProgress(-1, "The setup files are corrupted.");
				DoProgress(-1, "In case of a download, please redownload the corrupt files.");
				DoProgress(-1, "If you were executing the setup program from a DVD, please copy the complete content of the DVD to a folder on your hard drive and try to start the setup program from there.");
				DoProgress(0, "");
			}
			DoProgress(0, "");
			return filecount;
		}
		
		/// <summary>
		/// Returns the MD5 as 32 lowercase hex characters, two per byte from "x2"; for example,
		/// byte 0x0A becomes "0a". On any exception it logs the message and returns an empty
		/// string. FileShare.Read still lets others read the file during hashing.
		/// </summary>
		private string GetFileMd5Hash(string filename)
		{
			string thischecksum = string.Empty;

			FileInfo diskfile = new FileInfo(filename);

			try
			{

				FileStream streamfile = diskfile.Open(FileMode.Open, FileAccess.Read, FileShare.Read);
				streamfile.Position = 0;
				
				using (streamfile)
				using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
				{
					byte[] md5hash = md5.ComputeHash(streamfile);
					StringBuilder sbmd5hash = new StringBuilder();
					for (int i = 0; i < md5hash.Length; i ++)
					{
						sbmd5hash.Append(md5hash[i].ToString("x2"));
					}
					thischecksum = sbmd5hash.ToString();
				}
				streamfile.Close();
			}
			catch (Exception e)
			{
				DoProgress(0, "");
				DoProgress(0, "Exception trying GetFileMd5Hash for " + filename);
				DoProgress(0, "Exception message: " + e.Message);
			}
			
			return thischecksum;
		}

		/// <summary>
		/// Runs on the UI thread through Invoke. Once currentprogress has reached 96, the value
		/// passed in is ignored and 96 is reported again with the message.
		/// </summary>
		void OnProgressUpdate(int value, string message)
		{
			this.Invoke(new System.Action(() =>
			{
				if (currentprogress < 96)
				{
					currentprogress = value;
				}
				progressWorker.ReportProgress(currentprogress, message);

				return;
			}));
		}

		/// <summary>
		/// A step of -1 logs the entry in red and leaves the count unchanged. Steps of 0 or 1 log
		/// it normally and add to currentprogressitem. The log is written through Invoke because it
		/// touches the text box. For example, 30 steps of 1 with 60 lines gives 30 / 60 * 100 = 50;
		/// the result is capped at 96.
		/// </summary>
		public void DoProgress(int mystep, string logentry)
		{
			this.Invoke(new System.Action(() =>
			{
				if (mystep != -1)
				{
					WriteToLog(logentry);
					currentprogressitem += mystep;
				}
				else
				{
					WriteErrorToLog(logentry);
				}
			}));
			double pct = 0;
			if (progressitems > 0) { pct = Convert.ToDouble(currentprogressitem) / Convert.ToDouble(progressitems); pct *= 100; }
			currentprogress = Convert.ToInt32(pct);
			if (currentprogress > 96) { currentprogress = 96; }
			OnProgressUpdate(currentprogress, logentry);
		}


		void progressWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
		}
		
		/// <summary>
		/// Restores the Verify button that StartFindClick disabled and resets the progress control.
		/// In quiet mode the process ends with exit code 0 once the run completes, whatever the
		/// errors.
		/// </summary>
		void progressWorker_RunCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			FindButton.Text = "Verify";
			FindButton.Enabled = true;
			progressWorker.Reset();
			if (Program.QuietMode)
			{
				Environment.Exit(0);
				Application.Exit();
			}
		}

		/// <summary>
		/// Returns the full path, or an empty string when the folder is missing or
		/// nothing matches. Both substrings must occur, compared case-insensitively. GetFiles does
		/// not guarantee an order, so "first" is whichever the file system lists first.
		/// </summary>
		public string GetFirstMatchingFile(string searchfolder, string wildcard1, string wildcard2, string extension)
		{
			DirectoryInfo folder = new DirectoryInfo(searchfolder);
			string returnfilename = string.Empty;
			bool matchtest = true;
			if (folder.Exists)
			{
				FileInfo[] filenames;
				
				if (!string.IsNullOrEmpty(extension)) { filenames = folder.GetFiles(extension); }
				else                                  { filenames = folder.GetFiles("*.*"); }
			    foreach (FileInfo filename in filenames)
			    {
			    	// matchtest is set afresh for each file, so one failed name does not carry
			    	// over to the next. For example, wildcard1 "setup" and wildcard2 "x64" match
			    	// "Setup_X64.md5".
			    	if (!string.IsNullOrEmpty(wildcard1)) { matchtest = filename.Name.ToUpper().Contains(wildcard1.ToUpper()); }
			    	else                                  { matchtest = true; }
			    	if (!string.IsNullOrEmpty(wildcard2)) { matchtest = matchtest && filename.Name.ToUpper().Contains(wildcard2.ToUpper());  }
			    	if (matchtest)
			        {
			    		returnfilename = filename.FullName;
			    		break;
			        }
			    }
			}
			return returnfilename;
		}
		#endregion
			
		#region UI Helpers
		/// <summary>
		/// While a run is busy, a click disables the button and asks the worker to cancel;
		/// otherwise it shows the progress control and starts a run. Either way the button stays
		/// disabled until RunCompleted.
		/// </summary>
		void StartFindClick(object sender, EventArgs e)
		{
			if (progressWorker.IsBusy)
			{
				FindButton.Enabled = false;
				progressWorker.CancelAsync();
			}
			else
			{
				progressWorker.Visible = true;
				FindButton.Enabled = false;
				FindButton.Text = "Verifying ...";
				progressWorker.RunAsync();
			}
		}
		void ShowFindButton()
		{
			FindButton.Enabled = true;
			FindButton.Visible = true;
		}
		void HideFindButton()
		{
			FindButton.Enabled = false;
			FindButton.Visible = false;
		}
		/// <summary>
		/// Adds a backslash only when one is missing: "C:\Data" becomes "C:\Data\", and "C:\Data\"
		/// is unchanged. Null or empty input comes back as given.
		/// </summary>
		public static string TrailingBackslash(string inputstring)
		{
			string returnstring;
			if (!string.IsNullOrEmpty(inputstring))
			{
				if (inputstring[inputstring.Length - 1] != '\\')
				{ returnstring = inputstring + "\\"; }
				else
				{ returnstring = inputstring; }
			}
			else
			{ returnstring = inputstring; }
			return returnstring;
		}
		/// <summary>
		/// Null or empty gives false without building a DirectoryInfo, whose constructor rejects an
		/// empty path.
		/// </summary>
		public static bool MyDirExists(string foldername)
		{
			bool mydirexists = false;
			if (!string.IsNullOrEmpty(foldername))
			{
				System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(foldername);
				mydirexists = di.Exists;
			}
			return mydirexists;
		}
		/// <summary>
		/// Null or empty gives false without building a FileInfo, whose constructor rejects an
		/// empty path.
		/// </summary>
		public static bool MyFileExists(string filename)
		{
			bool myfileexists = false;
			if (!string.IsNullOrEmpty(filename))
			{
				System.IO.FileInfo fi = new System.IO.FileInfo(filename);
				myfileexists = fi.Exists;
			}
			return myfileexists;
		}
		
		/// <summary>
		/// Must run on the UI thread because it touches the box; DoProgress uses Invoke for this.
		/// It leaves the caret at the end, which WriteErrorToLog relies on.
		/// </summary>
		int WriteToLog(string logentry)
		{
			LogText.Add(logentry);
			
			LogTextBox.AppendText(logentry + Environment.NewLine);
			LogTextBox.SelectionStart = LogTextBox.TextLength;
			LogTextBox.ScrollToCaret();
			return 0;
		}

		int WriteErrorToLog(string logentry)
		{
			int oldselectionstart = LogTextBox.SelectionStart;
			LogText.Add(logentry);
			
			LogTextBox.AppendText(logentry + Environment.NewLine);
			LogTextBox.SelectionStart = oldselectionstart;
			// The caret sat at the end of the text before the append, so selecting from there
			// colours only the new line red. Both log writers leave the caret at the end. The line
			// break stays black, so the lines appended after this one are not red.
			LogTextBox.Select(oldselectionstart, logentry.Length);
			LogTextBox.SelectionColor = Color.Red;
			LogTextBox.SelectionStart = LogTextBox.TextLength;
			LogTextBox.ScrollToCaret();
			return 0;
		}

		/// <summary>
		/// Scrolls the box to its end even when the caret move alone has not brought the last line
		/// into view.
		/// </summary>
		private void ScrollToBottom(RichTextBox MyRichTextBox)
		{
			SendMessage(MyRichTextBox.Handle, WM_VSCROLL, (IntPtr)SB_PAGEBOTTOM, IntPtr.Zero);
		}

		/// <summary>
		/// Ends the process at once with exit code 0.
		/// </summary>
		void Exit_Click(object sender, EventArgs e)
		{

			Environment.Exit(0);
			Application.Exit();
		}
		void LogTextBox_Enter(object sender, EventArgs e)
		{
			
		}
		/// <summary>
		/// The about box gets the form's location; using disposes it after the modal dialog closes.
		/// </summary>
		void AboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			using (AboutBox aboutBox = new AboutBox())
			{
				aboutBox.FormLocation = this.Location;
				aboutBox.ShowDialog();
			}
		}
		/// <summary>
		/// When OK returns an existing file, the verify folder becomes that file's folder, so
		/// listed files are looked for beside the .md5. Both settings change together inside the
		/// lock on syncobj. Cancelling leaves them unchanged and logs nothing.
		/// </summary>
		void OpenMD5FileMenuItem_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.AddExtension = true;
				dialog.Filter = "MD5 file (*.md5)|*.md5|All files (*.*)|*.*";
				dialog.Title = Application.ProductName + " Open MD5 file";
				if (!string.IsNullOrEmpty(Program.Checkdir) && MyDirExists(Program.Checkdir)) { dialog.InitialDirectory = Program.Checkdir; }
				dialog.FileName = "*.md5";
				if (DialogResult.OK == dialog.ShowDialog())
				{
					string tempfilename = dialog.FileName;
					if (!string.IsNullOrEmpty(tempfilename) && MyFileExists(tempfilename))
					{
						lock (syncobj)
						{
							System.IO.FileInfo mdfile = new System.IO.FileInfo(tempfilename);
							Program.Checkdir = mdfile.Directory.FullName;
							Program.Checksumfile = tempfilename;
						}
						WriteToLog("");
						WriteToLog("Checksumfile is set to: " + Program.Checksumfile);
						WriteToLog("Verifyfolder is set to: " + Program.Checkdir);
						WriteToLog("");
					}
				}
			}		
		
		}
		object syncobj = new object();
		
		/// <summary>
		/// Returns the folder chosen in the dialog, or inputfolder unchanged when the dialog does
		/// not return OK.
		/// </summary>
		string FolderBrowse(string inputfolder)
		{
			
			string returnfoldername = inputfolder;
			Evvovik_Converter.FolderBrowser2 fb = new Evvovik_Converter.FolderBrowser2();
			fb.DirectoryPath = inputfolder;
			DialogResult folderresult = fb.ShowDialog(null, Evvovik_Converter.FolderBrowser2.FOS.FOS_PICKFOLDERS, false);
			if (folderresult == DialogResult.OK) { returnfoldername = fb.DirectoryPath; }
			
			return returnfoldername;

		}
		/// <summary>
		/// Changes only the verify folder, so the checksum file may sit elsewhere. An empty or
		/// missing choice keeps the old folder, and the settings are logged even then.
		/// </summary>
		void SelectVerifyFolderMenuItem_Click(object sender, EventArgs e)
		{
			
			string tempfoldername = FolderBrowse(Program.Checkdir);
			if (!string.IsNullOrEmpty(tempfoldername) && MyDirExists(tempfoldername))
			{
				Program.Checkdir = tempfoldername;
			}
			WriteToLog("");
			WriteToLog("Checksumfile is set to: " + Program.Checksumfile);
			WriteToLog("Verifyfolder is set to: " + Program.Checkdir);
			WriteToLog("");
		
		}
		#endregion

		void MD5Check_Activated(object sender, EventArgs e)
		{
			this.Activate();
			this.BringToFront();
		}


	}
}
