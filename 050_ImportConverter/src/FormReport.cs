using System.Windows.Forms;

namespace ImportConverter
{
    /// <summary>
    /// Shows a text report, such as the information of a project tree item.
    /// </summary>
    public partial class FormReport : Form
    {
        public FormReport()
        {
            InitializeComponent();
            Text = Properties.Resources.MenuInformation;
        }

        /// <summary>
        /// Sets the text of the report; lines end with "\r\n".
        /// </summary>
        public void SetText(string text)
        {
            textBoxReport.Text = text;
            textBoxReport.Select(0, 0);
        }
    }
}
