using System.Drawing;
using System.Windows.Forms;

namespace MD5Check
{
	/// <summary>
	/// Help > About: the program's title with its version, opened where the main window stands.
	/// </summary>
	public partial class AboutBox : Form
	{
		public AboutBox()
		{
			InitializeComponent();
			this.Text = "About " + Program.ApplicationTitle;
			TitleLabel.Text = Program.ApplicationTitle;
		}

		public Point FormLocation
		{
			set { this.Location = value; }
		}
	}
}
