/*
 * A borderless, topmost notice centred on screen, with an information icon docked left and a
 * message label filling the rest. Busy<T> sets labelMessage and shows it without blocking, then
 * closes and disposes it. The controls are protected internal so that class and derived forms can
 * reach them.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FenriVo.Messaging
{
    /// <summary>
    /// A small borderless notice shown while the program is busy: a picture and the message.
    /// </summary>
    public class FormBaseBusy : Form
    {
        private IContainer components;

        /// <summary>
        /// panelMain1's 2-pixel padding leaves a frame around panelMain2, which holds the picture
        /// and the label.
        /// </summary>
        protected internal Panel panelMain1;
        protected internal Panel panelMain2;
        protected internal PictureBox pictureBox1;
        protected internal Label labelMessage;

        public FormBaseBusy()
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
            this.panelMain1 = new Panel();
            this.panelMain2 = new Panel();
            this.pictureBox1 = new PictureBox();
            this.labelMessage = new Label();
            this.panelMain1.SuspendLayout();
            this.panelMain2.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMain1
            // 
            this.panelMain1.Controls.Add(this.panelMain2);
            this.panelMain1.Dock = DockStyle.Fill;
            this.panelMain1.Location = new Point(0, 0);
            this.panelMain1.Name = "panelMain1";
            this.panelMain1.Padding = new Padding(2);
            this.panelMain1.Size = new Size(273, 51);
            this.panelMain1.TabIndex = 0;
            // 
            // panelMain2
            // 
            this.panelMain2.Controls.Add(this.labelMessage);
            this.panelMain2.Controls.Add(this.pictureBox1);
            this.panelMain2.Dock = DockStyle.Fill;
            this.panelMain2.Location = new Point(2, 2);
            this.panelMain2.Name = "panelMain2";
            this.panelMain2.Size = new Size(269, 47);
            this.panelMain2.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = DockStyle.Left;
            this.pictureBox1.Image = SystemIcons.Information.ToBitmap();
            this.pictureBox1.Location = new Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(71, 45);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabStop = false;
            // 
            // labelMessage
            // 
            this.labelMessage.Dock = DockStyle.Fill;
            this.labelMessage.Location = new Point(71, 0);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new Size(196, 45);
            this.labelMessage.TabIndex = 0;
            this.labelMessage.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // FormBaseBusy
            // 
            this.ClientSize = new Size(273, 51);
            this.ControlBox = false;
            this.Controls.Add(this.panelMain1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FormBaseBusy";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.panelMain1.ResumeLayout(false);
            this.panelMain2.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
