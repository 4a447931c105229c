using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenriVo.Messaging;

namespace ModemWatcher.Messaging
{
	public class FormBusy : FormBaseBusy
	{
		private IContainer components;

		public FormBusy()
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
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FormBusy));
			base.panelMain2.SuspendLayout();
			((ISupportInitialize)base.pictureBox1).BeginInit();
			base.panelMain1.SuspendLayout();
			base.SuspendLayout();
			base.labelMessage.ForeColor = Color.WhiteSmoke;
			base.labelMessage.Size = new Size(196, 45);
			base.panelMain2.BackColor = Color.DarkGray;
			base.panelMain2.Size = new Size(269, 47);
			base.pictureBox1.BackColor = Color.DarkGray;
			base.pictureBox1.Size = new Size(71, 45);
			base.panelMain1.BackColor = Color.Black;
			base.panelMain1.Size = new Size(273, 51);
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			base.ClientSize = new Size(273, 47);
			base.Icon = (Icon)componentResourceManager.GetObject(StringResources.i(1649481248));
			base.Name = StringResources.i(1649481235);
			base.panelMain2.ResumeLayout(false);
			((ISupportInitialize)base.pictureBox1).EndInit();
			base.panelMain1.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
