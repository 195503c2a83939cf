using System.Drawing;
using System.Windows.Forms;

namespace Genel;

public partial class Updater
{
    private void InitializeComponent()
    {
        progressBar = new ProgressBar();
        statusLabel = new Label();
        updateButton = new Button();
        closeButton = new Button();
        detailsBox = new TextBox();
        SuspendLayout();
        statusLabel.Location = new Point(12, 9);
        statusLabel.Size = new Size(360, 20);
        progressBar.Location = new Point(12, 32);
        progressBar.Size = new Size(360, 20);
        detailsBox.Location = new Point(12, 58);
        detailsBox.Multiline = true;
        detailsBox.ReadOnly = true;
        detailsBox.ScrollBars = ScrollBars.Vertical;
        detailsBox.Size = new Size(360, 100);
        updateButton.Enabled = false;
        updateButton.Location = new Point(216, 166);
        updateButton.Size = new Size(75, 23);
        updateButton.Text = "Update";
        updateButton.Click += updateButton_Click;
        closeButton.Location = new Point(297, 166);
        closeButton.Size = new Size(75, 23);
        closeButton.Text = "Close";
        closeButton.Click += closeButton_Click;
        ClientSize = new Size(384, 201);
        Controls.AddRange(new Control[] { statusLabel, progressBar, detailsBox, updateButton, closeButton });
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        StartPosition = FormStartPosition.CenterScreen;
        Text = "Update";
        Shown += Updater_Shown;
        ResumeLayout(false);
    }
}
