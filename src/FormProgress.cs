/*
 * Borderless progress window centred over the main form; SetMaximum must set the package count
 * before each IncValue advances the bar one step.
 */
using System.Windows.Forms;

namespace Brilanor.XapCleaner
{
    public partial class FormProgress : Form
    {
        public FormProgress(FormMain formMain)
        {
            InitializeComponent();

            Left = formMain.Left + (formMain.Width - Width) / 2;
            Top = formMain.Top + (formMain.Height - Height) / 2;
        }

        public void SetMaximum(int maximum)
        {
            pbProgress.Maximum = maximum;
            pbProgress.Value = 0;
            lblProgressHint.Refresh();
        }

        public void IncValue()
        {
            pbProgress.Value += 1;
        }
    }
}
