using System.Windows.Forms;

namespace DALTEDOR.Extension.AntiVirus.UI
{
    /// <summary>
    /// Settings view for the virus check of finished files; AntiVirusUIExtension saves it.
    /// </summary>
    public class AVOptions : UserControl
    {
        private CheckBox chkCheckFileWithAV = new CheckBox();
        private TextBox txtAVFileName = new TextBox();
        private TextBox txtFileTypes = new TextBox();
        private TextBox txtAVParameter = new TextBox();

        public AVOptions()
        {
            Text = "Anti-virus";
            Size = new System.Drawing.Size(308, 170);
            chkCheckFileWithAV.Text = "Check downloaded files with an anti-virus";
            chkCheckFileWithAV.AutoSize = true;
            chkCheckFileWithAV.Location = new System.Drawing.Point(0, 3);
            Controls.Add(chkCheckFileWithAV);
            AddRow(0, "Anti-virus program:", txtAVFileName);
            AddRow(1, "File types (e.g. exe;zip):", txtFileTypes);
            AddRow(2, "Parameters:", txtAVParameter);

            CheckFileWithAV = Settings.Default.CheckFileWithAV;
            AVFileName = Settings.Default.AVFileName;
            FileTypes = Settings.Default.FileTypes;
            AVParameter = Settings.Default.AVParameter;
        }

        private void AddRow(int row, string caption, TextBox box)
        {
            Label label = new Label();
            label.Text = caption;
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(0, 30 + row * 44);
            box.Location = new System.Drawing.Point(0, 46 + row * 44);
            box.Size = new System.Drawing.Size(306, 20);
            Controls.Add(label);
            Controls.Add(box);
        }

        public bool CheckFileWithAV
        {
            get { return chkCheckFileWithAV.Checked; }
            set { chkCheckFileWithAV.Checked = value; }
        }

        public string AVFileName
        {
            get { return txtAVFileName.Text; }
            set { txtAVFileName.Text = value; }
        }

        public string FileTypes
        {
            get { return txtFileTypes.Text; }
            set { txtFileTypes.Text = value; }
        }

        public string AVParameter
        {
            get { return txtAVParameter.Text; }
            set { txtAVParameter.Text = value; }
        }
    }
}
