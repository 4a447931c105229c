/*
 * Displays the program's about panel. The constructor replaces linkLabel3's text with a line built
 * from the executing assembly's product attribute and version, and clicking that link hands an
 * update check to AppAction.
 */
using System;
using System.Reflection;
using ModemWatcher.CommonClasses;
using System.ComponentModel;
using System.Windows.Forms;

public sealed partial class AboutPanel : BaseUserControl
{
    private IContainer components;

    private Panel panel1;
    private Panel panel2;
    private LinkLabel linkLabel1;
    private PictureBox pictureBox1;
    private LinkLabel linkLabel2;
    private Label label1;
    private PictureBox pictureBox2;
    private PictureBox pictureBox3;
    private Button button1;
    private Panel panel3;
    private PictureBox pictureBox4;
    private Panel panel4;
    private Panel panel5;
    private LinkLabel linkLabel3;
    private ToolTip toolTip1;

    public AboutPanel()
    {
        InitializeComponent();
        // Must run after InitializeComponent, which creates linkLabel3; any text set there is
        // overwritten.
        linkLabel3.Text = GetLinkText();
    }

    /// <summary>
    /// The version line: the program's name and its assembly's version.
    /// </summary>
    public string GetLinkText()
    {
        return ProductOf(Assembly.GetExecutingAssembly()) + " version " + Assembly.GetExecutingAssembly().GetName().Version + " - check for updates";
    }

    static string ProductOf(Assembly assembly)
    {
        // Needs an AssemblyProductAttribute on the assembly; without one the lookup returns null
        // and reading Product throws.
        return ((AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute))).Product;
    }

    private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        AppAction.CheckForUpdates(true);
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
