/*
 * A fixed-size dialog with an icon panel at the left, the message filling the middle, and OK and
 * Cancel at the bottom right. All three pictures start hidden. Messages<T>.ShowMessage sets the
 * text, shows one picture by kind and, for yes/no questions, relabels the buttons.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FenriVo.Messaging
{
    /// <summary>
    /// The plain message box that the program's themed boxes derive from: an icon panel, the
    /// message, and an OK and a Cancel button.
    /// </summary>
    public class FormBaseMessageBox : Form
    {
        private IContainer components;

        protected internal Panel panelInfo;
        /// <summary>
        /// The three pictures share the location (16, 16), so only the one made visible appears.
        /// </summary>
        protected internal PictureBox pictureBoxError;
        protected internal PictureBox pictureBoxInfo;
        protected internal PictureBox pictureBoxOK;
        protected internal Panel panel1;
        /// <summary>
        /// OK is the AcceptButton and Cancel the CancelButton, so Enter and Esc close the dialog
        /// with DialogResult OK or Cancel.
        /// </summary>
        protected internal Button btOK;
        protected internal Button btCancel;
        protected internal Label labelMessage;

        public FormBaseMessageBox()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelInfo = new Panel();
            this.pictureBoxError = new PictureBox();
            this.pictureBoxInfo = new PictureBox();
            this.pictureBoxOK = new PictureBox();
            this.panel1 = new Panel();
            this.btOK = new Button();
            this.btCancel = new Button();
            this.labelMessage = new Label();
            this.panelInfo.SuspendLayout();
            ((ISupportInitialize)(this.pictureBoxError)).BeginInit();
            ((ISupportInitialize)(this.pictureBoxInfo)).BeginInit();
            ((ISupportInitialize)(this.pictureBoxOK)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelInfo
            // 
            this.panelInfo.Controls.Add(this.pictureBoxError);
            this.panelInfo.Controls.Add(this.pictureBoxInfo);
            this.panelInfo.Controls.Add(this.pictureBoxOK);
            this.panelInfo.Dock = DockStyle.Left;
            this.panelInfo.Location = new Point(0, 0);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new Size(64, 103);
            this.panelInfo.TabIndex = 0;
            // 
            // pictureBoxError
            // 
            this.pictureBoxError.Image = SystemIcons.Error.ToBitmap();
            this.pictureBoxError.Location = new Point(16, 16);
            this.pictureBoxError.Name = "pictureBoxError";
            this.pictureBoxError.Size = new Size(32, 32);
            this.pictureBoxError.TabStop = false;
            this.pictureBoxError.Visible = false;
            // 
            // pictureBoxInfo
            // 
            this.pictureBoxInfo.Image = SystemIcons.Information.ToBitmap();
            this.pictureBoxInfo.Location = new Point(16, 16);
            this.pictureBoxInfo.Name = "pictureBoxInfo";
            this.pictureBoxInfo.Size = new Size(32, 32);
            this.pictureBoxInfo.TabStop = false;
            this.pictureBoxInfo.Visible = false;
            // 
            // pictureBoxOK
            // 
            this.pictureBoxOK.Image = SystemIcons.Question.ToBitmap();
            this.pictureBoxOK.Location = new Point(16, 16);
            this.pictureBoxOK.Name = "pictureBoxOK";
            this.pictureBoxOK.Size = new Size(32, 32);
            this.pictureBoxOK.TabStop = false;
            this.pictureBoxOK.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btOK);
            this.panel1.Controls.Add(this.btCancel);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 103);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(433, 35);
            this.panel1.TabIndex = 1;
            // 
            // btOK
            // 
            this.btOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btOK.DialogResult = DialogResult.OK;
            this.btOK.Location = new Point(265, 6);
            this.btOK.Name = "btOK";
            this.btOK.Size = new Size(75, 23);
            this.btOK.TabIndex = 0;
            this.btOK.Text = "OK";
            // 
            // btCancel
            // 
            this.btCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btCancel.DialogResult = DialogResult.Cancel;
            this.btCancel.Location = new Point(346, 6);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new Size(75, 23);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "Cancel";
            // 
            // labelMessage
            // 
            this.labelMessage.Dock = DockStyle.Fill;
            this.labelMessage.Location = new Point(64, 0);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Padding = new Padding(6);
            this.labelMessage.Size = new Size(369, 103);
            this.labelMessage.TabIndex = 2;
            // 
            // FormBaseMessageBox
            // 
            this.AcceptButton = this.btOK;
            this.CancelButton = this.btCancel;
            this.ClientSize = new Size(433, 138);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.panelInfo);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormBaseMessageBox";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.panelInfo.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBoxError)).EndInit();
            ((ISupportInitialize)(this.pictureBoxInfo)).EndInit();
            ((ISupportInitialize)(this.pictureBoxOK)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
