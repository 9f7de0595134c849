/*
 * Runs the built program end to end under mono and checks its log lines, console output and exit
 * codes. Each test instance gets its own temporary folder, made in the constructor and deleted
 * with its contents in Dispose; xUnit builds a fresh instance for every test, so tests share no
 * files. Entry writes a test file and builds its checksum line, and WriteMd5File joins such lines
 * into a .md5 file. Start launches the process, and QuietRun adds -qrun and -logfile, requires
 * exit code 0 and returns the log. The assertions reuse the strings Entry returns, so any change
 * to that line format must match what the program logs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace MD5Check.Tests
{
	/// <summary>
	/// Starts the built MD5Check.exe as its users do, under Mono with MONO_IOMAP=all and the
	/// DISPLAY the tests were given, in a temporary folder each test fills, and reads its output,
	/// log file and exit code.
	/// </summary>
	public class MD5CheckJobTests : IDisposable
	{
		/// <summary>
		/// The "N" format gives 32 hex digits without dashes, so the folder name is unique per test
		/// instance.
		/// </summary>
		readonly string Folder = Path.Combine(Path.GetTempPath(), "MD5CheckTest" + Guid.NewGuid().ToString("N"));

		public MD5CheckJobTests()
		{
			Directory.CreateDirectory(Folder);
		}

		public void Dispose()
		{
			// The recursive flag also removes subfolders such as inst and other.
			Directory.Delete(Folder, true);
		}

		#region Helpers
		static string Md5Of(string content)
		{
			using (MD5 md5 = MD5.Create())
			{
				// Each hash byte becomes two lowercase hex digits, giving a 32-character string
				// that the log assertions compare against.
				return string.Concat(md5.ComputeHash(Encoding.ASCII.GetBytes(content)).Select(b => b.ToString("x2")));
			}
		}

		/// <summary>
		/// Writes the file, when content is given, and returns its .md5 line.
		/// </summary>
		string Entry(string folder, string name, string content, long size, string hashedcontent)
		{
			// Content, recorded size and hashed text are passed separately so a test can write
			// mismatches: ("size.txt", "abcd", 5, "abcd") writes 4 bytes but records 5. Null
			// content leaves the file absent.
			if (content != null) { File.WriteAllText(Path.Combine(folder, name), content); }
			// The size is right-aligned in 10 characters, then two spaces, the hash, two spaces
			// and the name.
			return string.Format("{0,10}  {1}  {2}", size, Md5Of(hashedcontent), name);
		}

		static void WriteMd5File(string path, params string[] lines)
		{
			// The last line also gets a trailing CRLF.
			File.WriteAllText(path, string.Join("\r\n", lines) + "\r\n");
		}

		static (int exitcode, string output) Start(string workdir, params string[] args)
		{
			string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MD5Check.exe");
			// Every argument is wrapped in double quotes so a path with spaces stays one argument.
			ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\"")));
			// Redirecting output and setting EnvironmentVariables both need UseShellExecute off.
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			info.WorkingDirectory = workdir;
			info.EnvironmentVariables["MONO_IOMAP"] = "all";
			using (Process process = Process.Start(info))
			{
				// Output is read while the process runs, so a full pipe cannot stall the child
				// while the test waits for it to exit.
				var output = process.StandardOutput.ReadToEndAsync();
				// The wait is 60000 ms. Assert.Fail throws, so a killed process never reaches the
				// return.
				if (!process.WaitForExit(60000))
				{
					process.Kill();
					Assert.Fail("MD5Check did not end by itself: " + string.Join(" ", args));
				}
				return (process.ExitCode, output.Result);
			}
		}

		/// <summary>
		/// A quiet run in workdir that writes run.log there; returns the log's lines.
		/// </summary>
		string[] QuietRun(string workdir, params string[] args)
		{
			string logfile = Path.Combine(workdir, "run.log");
			// The added switches come after the caller's, so a valueless switch such as
			// -checksizeonly is followed by -qrun.
			var run = Start(workdir, args.Concat(new[] { "-qrun", "-logfile", logfile }).ToArray());
			Assert.Equal(0, run.exitcode);
			return File.ReadAllLines(logfile);
		}
		#endregion

		[Fact]
		public void VerifiesTheWorkingDirectoryAgainstItsMd5File()
		{
			string ok = Entry(Folder, "ok.txt", "hello", 5, "hello");
			string wronghash = Entry(Folder, "hash.txt", "abc", 3, "xyz");
			string wrongsize = Entry(Folder, "size.txt", "abcd", 5, "abcd");
			string missing = Entry(Folder, "missing.txt", null, 1, "m");
			WriteMd5File(Path.Combine(Folder, "setup.md5"), "# checksums", ok, wronghash, wrongsize, missing);

			string[] log = QuietRun(Folder);

			Assert.Equal("MD5Check 1.0.1", log[0]);
			Assert.Contains("Checked file OK   : " + ok, log);
			Assert.Contains("Checked file Error: " + wronghash, log);
			Assert.Contains("Current file hash: " + Md5Of("abc") + " is different from expected hash: " + Md5Of("xyz"), log);
			Assert.Contains("Checked file Error: " + wrongsize, log);
			Assert.Contains("Current file size: 4 is different from expected size: 5", log);
			Assert.Contains("Checked file Error: " + missing, log);
			Assert.Contains(log, l => l.StartsWith("File to check does not exist: ") && l.EndsWith("missing.txt"));
			Assert.Contains("Checksum line skipped: # checksums", log);
			// The hash, size and missing entries make 3 errors; the comment line is skipped and
			// not counted among the 4 files.
			Assert.Contains("CheckMD5 found 3 errors for 4 files", log);

			// A size that is not a number ends the check; that must not read as all files OK.
			WriteMd5File(Path.Combine(Folder, "typo.md5"), string.Format("{0,10}  {1}  {2}", "5x", Md5Of("hello"), "ok.txt"), ok);
			log = QuietRun(Folder, "-md5file", "typo.md5");
			Assert.Contains("Exception message: Input string was not in a correct format.", log);
			// typo.md5 has two entries, yet only 1 file is counted, which shows the check stopped
			// at the bad size.
			Assert.Contains("CheckMD5 found 1 errors for 1 files", log);
		}

		[Fact]
		public void ChecksSizesOnly()
		{
			string ok = Entry(Folder, "ok.txt", "hello", 5, "hello");
			string wronghash = Entry(Folder, "hash.txt", "abc", 3, "xyz");
			string wrongsize = Entry(Folder, "size.txt", "abcd", 5, "abcd");
			WriteMd5File(Path.Combine(Folder, "setup.md5"), ok, wronghash, wrongsize);

			// -checksizeonly takes no value: the switch after it must still count.
			string[] log = QuietRun(Folder, "-checksizeonly");

			Assert.Contains("Checked size OK   : " + ok, log);
			Assert.Contains("Checked size OK   : " + wronghash, log);
			Assert.Contains("Checked file Error: " + wrongsize, log);
			Assert.Contains("CheckMD5 found 1 errors for 3 files", log);
			Assert.DoesNotContain(log, l => l.StartsWith("Current file hash: "));
		}

		[Fact]
		public void ChecksTheInstallFolderAndTheGivenMd5File()
		{
			string instdir = Directory.CreateDirectory(Path.Combine(Folder, "inst")).FullName;
			string other = Directory.CreateDirectory(Path.Combine(Folder, "other")).FullName;
			string ok = Entry(instdir, "ok.txt", "hello", 5, "hello");
			WriteMd5File(Path.Combine(instdir, "setup.md5"), ok);
			WriteMd5File(Path.Combine(other, "chosen.md5"), ok);

			// The working folder holds only chosen.md5, so the pass shows setup.md5 was read from
			// -instdir.
			Assert.Contains("CheckMD5 tested all 1 files OK", QuietRun(other, "-instdir", instdir));

			// A given -md5file is checked instead of the one found in the folder.
			WriteMd5File(Path.Combine(instdir, "setup.md5"), Entry(instdir, "gone.txt", null, 1, "g"));
			// setup.md5 now lists a file that was never written, so the all-OK result shows
			// chosen.md5 was used, with ok.txt found in instdir.
			string[] log = QuietRun(other, "-md5file", Path.Combine(other, "chosen.md5"), "-instdir", instdir);
			Assert.Contains("CheckMD5 tested all 1 files OK", log);
		}

		[Fact]
		public void CommandLineHelpMissingValuesAndUnknownSwitches()
		{
			// Without -qrun a window would stay open, so ending by itself shows none was opened.
			var help = Start(Folder, "-help");
			Assert.Equal(0, help.exitcode);
			Assert.Contains(" Usage: MD5Check", help.output);

			var missingvalue = Start(Folder, "-md5file");
			Assert.Contains("-md5file parameter is missing", missingvalue.output);
			Assert.Contains(" Usage: MD5Check", missingvalue.output);

			WriteMd5File(Path.Combine(Folder, "setup.md5"), Entry(Folder, "ok.txt", "hello", 5, "hello"));
			string logfile = Path.Combine(Folder, "run.log");
			// The unknown switch is reported, yet the run still honours the switches after it.
			var unknown = Start(Folder, "-bogus", "-qrun", "-logfile", logfile);
			Assert.Contains("Unknown parameter: -bogus", unknown.output);
			Assert.Contains("CheckMD5 tested all 1 files OK", File.ReadAllLines(logfile));
		}

		[Fact]
		public void ReportsAMissingChecksumFileAndAMissingInputFolder()
		{
			// The name is reported exactly as it was given, relative to the working folder.
			Assert.Contains("Checksum file does not exist: nothere.md5", QuietRun(Folder, "-md5file", "nothere.md5"));

			WriteMd5File(Path.Combine(Folder, "setup.md5"), Entry(Folder, "ok.txt", "hello", 5, "hello"));
			Assert.Contains("Input folder does not exist: nodir", QuietRun(Folder, "-md5file", "setup.md5", "-instdir", "nodir"));
		}
	}
}
