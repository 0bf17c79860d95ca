/*
 * Shows a save-file dialog on a separate STA thread and blocks the caller until that thread ends.
 * WinForms common dialogs need a single-threaded apartment, which is why the separate thread is
 * used. The chosen file name is passed through OnComplete, and Success tells whether the user
 * confirmed.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace Brimeto.SimpleExceptionReporter.WinForms {
    internal class TSASaveFileDialog {
        public bool Success {
            get;
            set;
        }
        public EventHandler OnComplete;

        public void ShowDialog(string text, string appname) {
            try {
                var thread = new Thread(() => GetFile(OnComplete, text, appname));

                // The apartment state must be set before Start. TrySetApartmentState returns false
                // instead of throwing when the state cannot be set.
                thread.TrySetApartmentState(ApartmentState.STA);
                thread.Start();
                thread.Join();

            } catch (Exception ex) {
                MessageBox.Show("Error: " + ex.Message);
            }
        }

        private void GetFile(EventHandler onComplete, string text, string appname) {

            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Title = text;
                saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                // Suggests <appname>.cmlreport as the file name, in the user's desktop folder.
                saveFileDialog.FileName = String.Format("{0}.cmlreport", appname);
                saveFileDialog.Filter = "Brimeto Reports (*.cmlreport)|*.cmlreport";

                // Without an OnComplete handler, the dialog is never shown and Success keeps its
                // previous value.
                if (onComplete != null)
                {
                    Success = saveFileDialog.ShowDialog() == DialogResult.OK;

                    onComplete(this, new TSAFileDialogEventArgs(saveFileDialog.FileName));
                }
                Thread.CurrentThread.Abort();
            }
        }
    }

    internal class TSAFileDialogEventArgs : EventArgs {
        public string FileName { get; set; }
        public TSAFileDialogEventArgs(string fileName) {
            FileName = fileName;
        }
    }
}
