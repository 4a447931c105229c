using System.Drawing;
using System.Windows.Forms;

public sealed partial class BrowserPanel
{
    private void InitializeComponent()
    {
        this.webBrowser1 = new WebBrowser();
        this.SuspendLayout();
        // 
        // webBrowser1
        // 
        this.webBrowser1.Dock = DockStyle.Fill;
        this.webBrowser1.Location = new Point(0, 0);
        this.webBrowser1.MinimumSize = new Size(20, 20);
        this.webBrowser1.Name = "webBrowser1";
        this.webBrowser1.Size = new Size(1131, 572);
        this.webBrowser1.TabIndex = 0;
        // 
        // BrowserPanel
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.Controls.Add(this.webBrowser1);
        this.Name = "BrowserPanel";
        this.Size = new Size(1131, 572);
        this.ResumeLayout(false);
    }
}
