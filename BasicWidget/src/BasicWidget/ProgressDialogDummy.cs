/*
 * Supplies an IProgressDialog that shows nothing and ignores every call, for code that needs a
 * progress dialog object but should display no progress.
 */
using System.Windows.Forms;

namespace BasicWidget
{
    /// <summary>
    /// 何もしないダミー実装
    /// </summary>
    public class ProgressDialogDummy : IProgressDialog
    {
        ///<see cref="IProgressDialog.isCancelButtonClicked"/>
        public bool isCancelButtonClicked
        {
            get
            {
                // Always false, so this dialog never reports a cancellation.
                return false;
            }
        }

        ///<see cref="IProgressDialog.closeDialog"/>
        public void closeDialog()
        {
        }

        ///<see cref="IProgressDialog.setMessage"/>
        public void setMessage(string message)
        {
        }

        ///<see cref="IProgressDialog.progress"/>
        public void progress(int percent)
        {
        }

        ///<see cref="IProgressDialog.progress(int,string)"/>
        public void progress(int percent, string message)
        {
        }
    }
}
