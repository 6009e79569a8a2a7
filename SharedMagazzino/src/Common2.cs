/*
 * Shows a form centered without waiting for it, unlike Common.ShowWindow's modal dialog.
 */
using System.Windows.Forms;

namespace SharedMagazzino
{
    public class Common2
    {
        public void ShowWindow(Form FrmEntryDialog)
        {
            FrmEntryDialog.StartPosition = FormStartPosition.CenterScreen;
            FrmEntryDialog.Show();
        }
    }
}
