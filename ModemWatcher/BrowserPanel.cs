using System.Windows.Forms;
using System.ComponentModel;


public sealed partial class BrowserPanel : BaseUserControl
{
    private IContainer components;

    private WebBrowser webBrowser1;


    /// <summary>
    /// Initializes webbrowser control
    /// </summary>
    public BrowserPanel()
    {
        // This panel adds nothing of its own beyond the designer layout; the base constructor has
        // already docked it to fill.
        InitializeComponent();
    }

    /// <summary>
    /// Opens the given page.
    /// </summary>
    public void Navigate(string url)
    {
        webBrowser1.Navigate(url);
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
