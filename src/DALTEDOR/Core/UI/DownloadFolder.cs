using System;
using System.Windows.Forms;
using DALTEDOR.Core.UI.Properties;

namespace DALTEDOR.Core.UI
{
    /// <summary>
    /// Settings view for the default download folder; CoreUIExtention saves it.
    /// </summary>
    public class DownloadFolder : UserControl
    {
        private TextBox txtFolder = new TextBox();
        private Button btnBrowse = new Button();

        public DownloadFolder()
        {
            Text = "Download folder";
            Size = new System.Drawing.Size(308, 60);
            Label label = new Label();
            label.Text = "Save downloads to:";
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(0, 3);
            txtFolder.Location = new System.Drawing.Point(0, 22);
            txtFolder.Size = new System.Drawing.Size(220, 20);
            btnBrowse.Text = "Browse...";
            btnBrowse.Location = new System.Drawing.Point(226, 20);
            btnBrowse.Size = new System.Drawing.Size(80, 23);
            btnBrowse.Click += new EventHandler(btnBrowse_Click);
            Controls.Add(label);
            Controls.Add(txtFolder);
            Controls.Add(btnBrowse);

            Folder = Settings.Default.DownloadFolder;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = Folder;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    Folder = dialog.SelectedPath;
                }
            }
        }

        public string Folder
        {
            get { return txtFolder.Text; }
            set { txtFolder.Text = value; }
        }
    }
}
