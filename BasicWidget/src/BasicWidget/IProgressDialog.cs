/*
 * Declares a progress dialog's cancel state, message text and percent updates.
 */
namespace BasicWidget
{
    public interface IProgressDialog
    {
        bool isCancelButtonClicked { get; }
        void setMessage(string message);
        void progress(int percent);
        void progress(int percent, string message);
    }
}
