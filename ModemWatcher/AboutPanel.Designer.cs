using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

public sealed partial class AboutPanel
{
    private void InitializeComponent()
    {
        this.components = new Container();
        this.panel1 = new Panel();
        this.panel2 = new Panel();
        this.panel3 = new Panel();
        this.panel4 = new Panel();
        this.panel5 = new Panel();
        this.pictureBox1 = new PictureBox();
        this.pictureBox2 = new PictureBox();
        this.pictureBox3 = new PictureBox();
        this.pictureBox4 = new PictureBox();
        this.linkLabel1 = new LinkLabel();
        this.linkLabel2 = new LinkLabel();
        this.linkLabel3 = new LinkLabel();
        this.label1 = new Label();
        this.button1 = new Button();
        this.toolTip1 = new ToolTip(this.components);
        this.panel1.SuspendLayout();
        this.panel2.SuspendLayout();
        this.panel3.SuspendLayout();
        this.panel4.SuspendLayout();
        this.panel5.SuspendLayout();
        ((ISupportInitialize)(this.pictureBox1)).BeginInit();
        ((ISupportInitialize)(this.pictureBox2)).BeginInit();
        ((ISupportInitialize)(this.pictureBox3)).BeginInit();
        ((ISupportInitialize)(this.pictureBox4)).BeginInit();
        this.SuspendLayout();
        // 
        // panel1
        // 
        this.panel1.Controls.Add(this.linkLabel1);
        this.panel1.Controls.Add(this.pictureBox1);
        this.panel1.Dock = DockStyle.Top;
        this.panel1.Location = new Point(0, 0);
        this.panel1.Name = "panel1";
        this.panel1.Size = new Size(1131, 60);
        this.panel1.TabIndex = 0;
        // 
        // pictureBox1
        // 
        this.pictureBox1.Image = ImageResources.GetBitmap01();
        this.pictureBox1.Location = new Point(10, 6);
        this.pictureBox1.Name = "pictureBox1";
        this.pictureBox1.Size = new Size(48, 48);
        this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
        this.pictureBox1.TabStop = false;
        // 
        // linkLabel1
        // 
        this.linkLabel1.AutoSize = true;
        this.linkLabel1.Font = new Font(FontFamily.GenericSansSerif, 18F, FontStyle.Bold);
        this.linkLabel1.LinkColor = Color.Gainsboro;
        this.linkLabel1.Location = new Point(70, 14);
        this.linkLabel1.Name = "linkLabel1";
        this.linkLabel1.TabIndex = 0;
        this.linkLabel1.Text = ProductOf(Assembly.GetExecutingAssembly());
        // 
        // panel2
        // 
        this.panel2.Controls.Add(this.label1);
        this.panel2.Controls.Add(this.pictureBox2);
        this.panel2.Dock = DockStyle.Top;
        this.panel2.Location = new Point(0, 60);
        this.panel2.Name = "panel2";
        this.panel2.Size = new Size(1131, 60);
        this.panel2.TabIndex = 1;
        // 
        // pictureBox2
        // 
        this.pictureBox2.Image = ImageResources.GetBitmap02();
        this.pictureBox2.Location = new Point(10, 6);
        this.pictureBox2.Name = "pictureBox2";
        this.pictureBox2.Size = new Size(48, 48);
        this.pictureBox2.TabStop = false;
        // 
        // label1
        // 
        this.label1.ForeColor = Color.Gainsboro;
        this.label1.Location = new Point(70, 6);
        this.label1.Name = "label1";
        this.label1.Size = new Size(800, 48);
        this.label1.TabIndex = 0;
        this.label1.Text = ((AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyDescriptionAttribute))).Description;
        // 
        // panel3
        // 
        this.panel3.Controls.Add(this.linkLabel3);
        this.panel3.Controls.Add(this.pictureBox3);
        this.panel3.Dock = DockStyle.Top;
        this.panel3.Location = new Point(0, 120);
        this.panel3.Name = "panel3";
        this.panel3.Size = new Size(1131, 40);
        this.panel3.TabIndex = 2;
        // 
        // pictureBox3
        // 
        this.pictureBox3.Image = ImageResources.GetBitmap03();
        this.pictureBox3.Location = new Point(10, 4);
        this.pictureBox3.Name = "pictureBox3";
        this.pictureBox3.Size = new Size(32, 32);
        this.pictureBox3.TabStop = false;
        // 
        // linkLabel3
        // 
        this.linkLabel3.AutoSize = true;
        this.linkLabel3.LinkColor = Color.Gainsboro;
        this.linkLabel3.Location = new Point(70, 12);
        this.linkLabel3.Name = "linkLabel3";
        this.linkLabel3.TabIndex = 0;
        this.linkLabel3.TabStop = true;
        this.toolTip1.SetToolTip(this.linkLabel3, "Check for updates");
        this.linkLabel3.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
        // 
        // panel4
        // 
        this.panel4.Controls.Add(this.linkLabel2);
        this.panel4.Controls.Add(this.pictureBox4);
        this.panel4.Dock = DockStyle.Top;
        this.panel4.Location = new Point(0, 160);
        this.panel4.Name = "panel4";
        this.panel4.Size = new Size(1131, 40);
        this.panel4.TabIndex = 3;
        // 
        // pictureBox4
        // 
        this.pictureBox4.Image = ImageResources.GetBitmap04();
        this.pictureBox4.Location = new Point(10, 4);
        this.pictureBox4.Name = "pictureBox4";
        this.pictureBox4.Size = new Size(32, 32);
        this.pictureBox4.TabStop = false;
        // 
        // linkLabel2
        // 
        this.linkLabel2.AutoSize = true;
        this.linkLabel2.LinkColor = Color.Gainsboro;
        this.linkLabel2.Location = new Point(70, 12);
        this.linkLabel2.Name = "linkLabel2";
        this.linkLabel2.TabIndex = 0;
        this.linkLabel2.Text = ((AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyCopyrightAttribute)))?.Copyright;
        // 
        // panel5
        // 
        this.panel5.Controls.Add(this.button1);
        this.panel5.Dock = DockStyle.Bottom;
        this.panel5.Location = new Point(0, 532);
        this.panel5.Name = "panel5";
        this.panel5.Size = new Size(1131, 40);
        this.panel5.TabIndex = 4;
        // 
        // button1
        // 
        this.button1.Location = new Point(10, 8);
        this.button1.Name = "button1";
        this.button1.Size = new Size(75, 23);
        this.button1.TabIndex = 0;
        this.button1.Visible = false;
        // 
        // AboutPanel
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.Controls.Add(this.panel5);
        this.Controls.Add(this.panel4);
        this.Controls.Add(this.panel3);
        this.Controls.Add(this.panel2);
        this.Controls.Add(this.panel1);
        this.Name = "AboutPanel";
        this.Size = new Size(1131, 572);
        this.panel1.ResumeLayout(false);
        this.panel1.PerformLayout();
        this.panel2.ResumeLayout(false);
        this.panel3.ResumeLayout(false);
        this.panel3.PerformLayout();
        this.panel4.ResumeLayout(false);
        this.panel4.PerformLayout();
        this.panel5.ResumeLayout(false);
        ((ISupportInitialize)(this.pictureBox1)).EndInit();
        ((ISupportInitialize)(this.pictureBox2)).EndInit();
        ((ISupportInitialize)(this.pictureBox3)).EndInit();
        ((ISupportInitialize)(this.pictureBox4)).EndInit();
        this.ResumeLayout(false);
    }
}
