using System.ComponentModel;
using System.Windows.Forms;

public partial class BaseUserControl : UserControl
{
    private IContainer components;

    public BaseUserControl()
    {
        InitializeComponent();
        // Every panel that derives from this fills its parent, so the host only has to add it to a
        // container to lay it out.
        this.Dock = DockStyle.Fill;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
