using System.Drawing;
using System.Windows.Forms;

public partial class BaseUserControl
{
    private void InitializeComponent()
    {
        this.SuspendLayout();
        // 
        // BaseUserControl
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.Gray;
        this.Name = "BaseUserControl";
        this.Size = new Size(1131, 572);
        this.ResumeLayout(false);
    }
}
