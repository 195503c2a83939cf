using System.Drawing;
using System.Windows.Forms;

namespace Genel;

public partial class Updater
{
    private void InitializeComponent()
    {
        progressBar1 = new ProgressBar();
        label1 = new Label();
        button1 = new Button();
        button2 = new Button();
        textBox1 = new TextBox();
        SuspendLayout();
        label1.Location = new Point(12, 9);
        label1.Size = new Size(360, 20);
        progressBar1.Location = new Point(12, 32);
        progressBar1.Size = new Size(360, 20);
        textBox1.Location = new Point(12, 58);
        textBox1.Multiline = true;
        textBox1.ReadOnly = true;
        textBox1.ScrollBars = ScrollBars.Vertical;
        textBox1.Size = new Size(360, 100);
        button1.Enabled = false;
        button1.Location = new Point(216, 166);
        button1.Size = new Size(75, 23);
        button1.Text = "Update";
        button1.Click += button1_Click;
        button2.Location = new Point(297, 166);
        button2.Size = new Size(75, 23);
        button2.Text = "Close";
        button2.Click += button2_Click;
        ClientSize = new Size(384, 201);
        Controls.AddRange(new Control[] { label1, progressBar1, textBox1, button1, button2 });
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        StartPosition = FormStartPosition.CenterScreen;
        Text = "Update";
        Shown += Updater_Shown;
        ResumeLayout(false);
    }
}
