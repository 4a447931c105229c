using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenriVo.Messaging;

namespace ModemWatcher.Messaging
{
	public class FormMessageBox : FormBaseMessageBox
	{
		private IContainer components;

		public FormMessageBox()
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			base.panelInfo.SuspendLayout();
			((ISupportInitialize)base.pictureBoxError).BeginInit();
			((ISupportInitialize)base.pictureBoxInfo).BeginInit();
			((ISupportInitialize)base.pictureBoxOK).BeginInit();
			base.panel1.SuspendLayout();
			base.SuspendLayout();
			base.panelInfo.BackColor = Color.DarkGray;
			base.btOK.FlatStyle = FlatStyle.Flat;
			base.btCancel.FlatStyle = FlatStyle.Flat;
			base.panel1.BackColor = Color.DarkGray;
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			base.ClientSize = new Size(433, 138);
			base.Name = StringResources.i(1649481277);
			base.panelInfo.ResumeLayout(false);
			((ISupportInitialize)base.pictureBoxError).EndInit();
			((ISupportInitialize)base.pictureBoxInfo).EndInit();
			((ISupportInitialize)base.pictureBoxOK).EndInit();
			base.panel1.ResumeLayout(false);
			base.panel1.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
