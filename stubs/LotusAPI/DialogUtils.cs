// Stand-in for LotusAPI's DialogUtils: plain Windows Forms prompts and file dialogs.
using System;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace LotusAPI
{
    public static class DialogUtils
    {
        /// <summary>
        /// For tests only, null otherwise: when set, it gets each prompt's text in place of the
        /// prompt and returns the answer: a bool for a question, a path (null to cancel) for a
        /// file dialog; its result is ignored for an error message.
        /// </summary>
        public static Func<string, object> Answer { get; set; }

        public static bool AskForConfirmation(string message)
        {
            if (Answer != null) return (bool)Answer(message);
            // Under Mono, a prompt with no owner activates the main form when it closes, which maps a
            // window hidden to the tray: with no active form, the prompt's owner is a form never shown.
            using (var none = new Form())
            {
                return MessageBox.Show(Form.ActiveForm ?? none, message, "Confirmation", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK;
            }
        }

        public static bool AskForPermission() => AskForConfirmation("This change needs permission. Do you want to go on?");

        /// <summary>
        /// The chosen path, or "" when the dialog is cancelled.
        /// </summary>
        public static string ShowOpenFileDialog(string title, string filter)
        {
            if (Answer != null) return (string)Answer(title) ?? "";
            using (var dlg = new OpenFileDialog { Title = title, Filter = filter })
            {
                return dlg.ShowDialog() == DialogResult.OK ? dlg.FileName : "";
            }
        }

        /// <summary>
        /// The chosen JSON file, or null when the dialog is cancelled.
        /// </summary>
        public static string OpenJsonFile(string title)
        {
            string path = ShowOpenFileDialog(title, "JSON (*.json)|*.json|All Files (*.*)|*.*");
            return path == "" ? null : path;
        }

        /// <summary>
        /// Asks where to save and writes obj there as indented JSON; nothing is written when the
        /// dialog is cancelled.
        /// </summary>
        public static void SaveJsonFile(object obj, string title)
        {
            if (obj == null) throw new ArgumentException("There is nothing to save.");
            string path;
            if (Answer != null)
            {
                path = (string)Answer(title);
            }
            else
            {
                using (var dlg = new SaveFileDialog { Title = title, Filter = "JSON (*.json)|*.json|All Files (*.*)|*.*" })
                {
                    path = dlg.ShowDialog() == DialogResult.OK ? dlg.FileName : null;
                }
            }
            if (path == null) return;
            File.WriteAllText(path, JsonConvert.SerializeObject(obj, Formatting.Indented));
        }

        public static void ShowErrMsg(string message) => ShowErrMsg(null, message);

        public static void ShowErrMsg(IWin32Window owner, string message)
        {
            if (Answer != null)
            {
                Answer(message);
                return;
            }
            MessageBox.Show(owner, message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Shows the exception's message, and its stack trace too when detail is set.
        /// </summary>
        public static void ShowErr(this Exception ex, bool detail = false) => ShowErrMsg(detail ? ex.ToString() : ex.Message);
    }
}
