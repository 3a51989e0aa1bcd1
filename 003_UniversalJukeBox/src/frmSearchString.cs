using System;
using System.Drawing;
using System.Windows.Forms;
namespace Universal_JukeBox
{
    /// <summary>
    /// Asks the text that Find looks for. SearchString is shown when the form loads and holds the
    /// typed text after OK.
    /// </summary>
    public partial class frmSearchString : System.Windows.Forms.Form
    {
        public string SearchString = "";
        public frmSearchString()
        {
            InitializeComponent();
        }
        private void frmSearchString_Load(object sender, EventArgs e)
        {
            this.txtSearch.Text = SearchString;
            this.txtSearch.SelectAll();
        }
        private void cmdOK_Click(object sender, EventArgs e)
        {
            SearchString = this.txtSearch.Text;
        }
    }
}
