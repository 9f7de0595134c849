using System.Windows.Forms;

namespace Evvovik_Converter
{
	/// <summary>
	/// Folder picker, built on WinForms' own FolderBrowserDialog.
	/// </summary>
	public class FolderBrowser2
	{
		public enum FOS
		{
			FOS_PICKFOLDERS = 0x20
		}

		/// <summary>
		/// The folder the dialog starts at and, after OK, the folder picked.
		/// </summary>
		public string DirectoryPath { get; set; }

		/// <summary>
		/// The dialog only picks folders, so FOS_PICKFOLDERS needs no mapping; the bool shows or
		/// hides the dialog's new-folder button.
		/// </summary>
		public DialogResult ShowDialog(IWin32Window owner, FOS options, bool shownewfolderbutton)
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				dialog.SelectedPath = DirectoryPath;
				dialog.ShowNewFolderButton = shownewfolderbutton;
				DialogResult result = dialog.ShowDialog(owner);
				if (result == DialogResult.OK) { DirectoryPath = dialog.SelectedPath; }
				return result;
			}
		}
	}
}
