using System;
using System.Windows.Forms;

namespace FenriVo.Messaging
{
    /// <summary>
    /// Modal message boxes built from the form type T. A call from a thread other than the one
    /// that owns the program's windows is shown on that thread.
    /// </summary>
    public class Messages<T> where T : FormBaseMessageBox, new()
    {
        enum MessageKind { Error, Info, OK, YesNo }

        public void Error(string Message)
        {
            Error(Message, string.Empty);
        }

        public void Error(string Message, string Detail)
        {
            ShowMessage(MessageKind.Error, Join(Message, Detail));
        }

        /// <summary>
        /// An error whose details are in a log file; the box names the file.
        /// </summary>
        public void Error_Log(string Message, string Detail, string LogFilePath)
        {
            ShowMessage(MessageKind.Error, Join(Join(Message, Detail), LogFilePath));
        }

        public void Info_OK(string Message)
        {
            ShowMessage(MessageKind.Info, Message);
        }

        public void OK_OK(string Message)
        {
            ShowMessage(MessageKind.OK, Message);
        }

        public DialogResult Info_YesNo(string Message)
        {
            return ShowMessage(MessageKind.YesNo, Message);
        }

        static string Join(string Message, string Detail)
        {
            return string.IsNullOrEmpty(Detail) ? Message : Message + Environment.NewLine + Environment.NewLine + Detail;
        }

        DialogResult ShowMessage(MessageKind Kind, string Message)
        {
            Form owner = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
            if (owner != null && owner.InvokeRequired)
            {
                return (DialogResult)owner.Invoke(new Func<DialogResult>(() => ShowMessage(Kind, Message)));
            }
            using (T box = new T())
            {
                box.labelMessage.Text = Message;
                box.pictureBoxError.Visible = Kind == MessageKind.Error;
                box.pictureBoxInfo.Visible = Kind == MessageKind.Info;
                box.pictureBoxOK.Visible = Kind == MessageKind.OK || Kind == MessageKind.YesNo;
                if (Kind == MessageKind.YesNo)
                {
                    box.btOK.Text = "Yes";
                    box.btOK.DialogResult = DialogResult.Yes;
                    box.btCancel.Text = "No";
                    box.btCancel.DialogResult = DialogResult.No;
                }
                else
                {
                    box.btCancel.Visible = false;
                    box.CancelButton = box.btOK;
                }
                return box.ShowDialog();
            }
        }
    }

    /// <summary>
    /// A busy notice built from the form type T, shown without blocking until Close.
    /// </summary>
    public class Busy<T> where T : FormBaseBusy, new()
    {
        T _Form;

        public void Show(string Message)
        {
            if (_Form == null || _Form.IsDisposed)
            {
                _Form = new T();
            }
            _Form.labelMessage.Text = Message;
            _Form.Show();
            _Form.Refresh();
        }

        public void Close()
        {
            if (_Form != null)
            {
                _Form.Close();
                _Form.Dispose();
                _Form = null;
            }
        }
    }

    /// <summary>
    /// Shared instances for the library's own messages.
    /// </summary>
    public static class StaticMessages
    {
        public static Messages<FormBaseMessageBox> Messages = new Messages<FormBaseMessageBox>();

        public static Busy<FormBaseBusy> Busy = new Busy<FormBaseBusy>();
    }
}
