/*
 * Modal dialog that collects a web address, a save folder and an optional file name, then hands
 * them back through its read-only properties. The constructor fills the folder from the app's
 * default save path and may prefill the address from the clipboard. The file-name box shows a
 * placeholder text, captured as fileNameDefault, whose colour and content are swapped by the
 * Enter, Leave and TextChanged handlers. Pressing OK or Return validates the address and stores
 * resultURL and resultPath before the caller reads them.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


namespace DALTEDOR
{
    public class AddSearchFlvURLForm : CMMBaseForm
	{
        public bool GetSupportWeb
        {
            get { return supportWeb; }
        }

        public string GetWrongInfo
        {
            get { return labWrongInfo.Text; }
        }

        public string GetURL
        {
            get { return resultURL; }
        }

        public string GetSaveAsPath
        {
            get { return resultPath; }
        }

        /// <summary>
        /// Returns "" while the box still shows the placeholder, so callers can tell "no name
        /// chosen" from a typed name.
        /// </summary>
        public string GetFileName
        {
            get
            {
                if (txtSaveFileName.Text.Trim().Equals(fileNameDefault, StringComparison.CurrentCultureIgnoreCase))
                {
                    return ""; 
                }
                else
                {
                    return txtSaveFileName.Text.Trim();
                }
                
            }
        }


		public AddSearchFlvURLForm()
		{
            InitializeComponent();
            h.Translator.TranslateControl(this);
            loadImage();
            txtSaveFilder.Text = AppHelpers.AppActions.GetDefaultSavePath();

            string s = Core.UI.ClipboardHelper.GetURLOnClipboard();
            if (s != null)
            {
                if (s.Contains("http://www."))
                {
                    txtURL.Text = s;
                }
                
            }

            // Captured after InitializeComponent and translation, so the placeholder is compared
            // in its translated form.
            fileNameDefault = txtSaveFileName.Text;
            txtSaveFileName.TextChanged += new EventHandler(txtSaveFileName_TextChanged);
			
		}

        private void loadImage()
        {
            Builders.HoverImageHandler handler = null;

            handler = new Builders.HoverImageHandler(picCancel);
            handler.SetMouseDownImage(Properties.Resources.NEW_2);
            handler.SetMouseEnterImage(Properties.Resources.NEW_1);
            handler.SetMouseLeaveImage(Properties.Resources.NEW_0);
            handler.SetMouseUpImage(Properties.Resources.NEW_0);

            handler = new Builders.HoverImageHandler(picOK);
            handler.SetMouseDownImage(Properties.Resources.NEW_2);
            handler.SetMouseEnterImage(Properties.Resources.NEW_1);
            handler.SetMouseLeaveImage(Properties.Resources.NEW_0);
            handler.SetMouseUpImage(Properties.Resources.NEW_0);
        }

        private void picOK_Click(object sender, EventArgs e)
        {
            txtURL.Text = txtURL.Text.Trim();
            if (txtURL.Text.Length < 8 || !txtURL.Text.Substring(0, 7).Equals("http://", StringComparison.CurrentCultureIgnoreCase))
            {
                labWrongInfo.Visible = true;
                return;
            }
            // A false result from ValidateUrl does not stop the dialog; it only leaves supportWeb
            // unchanged.
            if (RegHtmlFlv.GetFlv.ValidateUrl(txtURL.Text)) supportWeb = true;
            if (txtURL.Text.Substring(txtURL.Text.Length - 1, 1).Equals("/"))
            {
                txtURL.Text = txtURL.Text.Remove(txtURL.Text.Length - 1, 1);
            }

            resultURL = txtURL.Text;
            resultPath = txtSaveFilder.Text;
            // Setting DialogResult on a modal form closes it and returns OK to ShowDialog.
            this.DialogResult = DialogResult.OK;
        }

        private void picCancel_Click(object sender, EventArgs e)
        {
            // Closing a modal form this way makes ShowDialog return Cancel.
            this.Close();
        }

        private void picSelectPath_Click(object sender, EventArgs e)
        {

            FolderBrowserDialog fb = new FolderBrowserDialog();
            if (fb.ShowDialog() == DialogResult.OK)
            {
                txtSaveFilder.Text = fb.SelectedPath;
            }
            fb.Dispose();
        }

        private void txtSaveFileName_TextChanged(object sender, EventArgs e)
        {
            if (txtSaveFileName.Text.Trim().Equals(fileNameDefault, StringComparison.CurrentCultureIgnoreCase))
            {
                // Same colour the designer gives the placeholder, marking the box as unset.
                txtSaveFileName.ForeColor = Color.FromArgb(40, 155, 222);
            }
            else
            {
                txtSaveFileName.ForeColor = Color.Black;
                if (AppHelpers.AppActions.ContainsInvalidFileNameChars(txtSaveFileName.Text))
                {
                    // Assigning Text raises TextChanged again; the cleaned text has no invalid
                    // characters, so the second pass stops here. The caret is then moved to the
                    // end.
                    txtSaveFileName.Text = AppHelpers.AppActions.RemoveInvalidFileNameChars(txtSaveFileName.Text);
                    if (txtSaveFileName.Text.Length > 0)
                        txtSaveFileName.SelectionStart = txtSaveFileName.Text.Length;
                }
            }
        }


        /// <summary>
        /// Return runs the OK logic and is still passed on to the base handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Return) //Enter 

            {
                picOK_Click(null, null);
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void txtURL_TextChanged(object sender, EventArgs e)
        {
            labWrongInfo.Visible = false;
        }

        private void txtSaveFileName_Focused(object sender, EventArgs e)
        {
            if (txtSaveFileName.Text.Trim().Equals(fileNameDefault, StringComparison.CurrentCultureIgnoreCase))
            {
                // Clearing the box raises TextChanged, which turns the text black because an empty
                // string differs from the placeholder.
                txtSaveFileName.Text = null;
            }
        }

        private void txtSaveFileName_Leave(object sender, EventArgs e)
        {
            // A blank or whitespace-only name on leaving restores the placeholder and its colour.
            if (txtSaveFileName.Text.Trim().Length < 1)
            {
                txtSaveFileName.Text = fileNameDefault;
                txtSaveFileName.ForeColor = Color.FromArgb(40, 155, 222);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.txtURL = new System.Windows.Forms.TextBox();
            this.picOK = new Controls.ImageButton();
            this.picCancel = new Controls.ImageButton();
            this.pictureBoxClose = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSaveFilder = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSaveFileName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.picOpenFolder = new System.Windows.Forms.PictureBox();
            this.labWrongInfo = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOpenFolder)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labTitle
            // 
            this.labTitle.AccessibleDescription = "title";
            this.labTitle.Size = new System.Drawing.Size(135, 16);
            this.labTitle.Text = "Paste Flash URL";
            // 
            // panBottom
            // 
            this.panBottom.Controls.Add(this.picOK);
            this.panBottom.Controls.Add(this.picCancel);
            this.panBottom.Location = new System.Drawing.Point(0, 207);
            this.panBottom.Size = new System.Drawing.Size(431, 46);
            // 
            // txtURL
            // 
            this.txtURL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtURL.Location = new System.Drawing.Point(101, 54);
            this.txtURL.Name = "txtURL";
            this.txtURL.Size = new System.Drawing.Size(307, 22);
            this.txtURL.TabIndex = 0;
            this.txtURL.TextChanged += new System.EventHandler(this.txtURL_TextChanged);
            // 
            // picOK
            // 
            this.picOK.AccessibleDescription = "ok";
            this.picOK.BackColor = System.Drawing.Color.Transparent;
            this.picOK.Font = new System.Drawing.Font("Arial", 9.75F);
            this.picOK.Image = global::DALTEDOR.Properties.Resources.NEW_0;
            this.picOK.ImageCold = 0;
            this.picOK.Location = new System.Drawing.Point(308, 10);
            this.picOK.Name = "picOK";
            this.picOK.Size = new System.Drawing.Size(100, 27);
            this.picOK.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picOK.TabIndex = 7;
            this.picOK.TabStop = false;
            this.picOK.Text = "Search";
            this.picOK.UseColdFont = true;
            this.picOK.Click += new System.EventHandler(this.picOK_Click);
            // 
            // picCancel
            // 
            this.picCancel.AccessibleDescription = "cancel";
            this.picCancel.BackColor = System.Drawing.Color.Transparent;
            this.picCancel.Font = new System.Drawing.Font("Arial", 9.75F);
            this.picCancel.Image = global::DALTEDOR.Properties.Resources.NEW_0;
            this.picCancel.ImageCold = 0;
            this.picCancel.Location = new System.Drawing.Point(170, 10);
            this.picCancel.Name = "picCancel";
            this.picCancel.Size = new System.Drawing.Size(100, 27);
            this.picCancel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picCancel.TabIndex = 7;
            this.picCancel.TabStop = false;
            this.picCancel.Text = "Cancel";
            this.picCancel.UseColdFont = true;
            this.picCancel.Click += new System.EventHandler(this.picCancel_Click);
            // 
            // pictureBoxClose
            // 
            this.pictureBoxClose.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxClose.Image = global::DALTEDOR.Properties.Resources.Flash111Close_off;
            this.pictureBoxClose.Location = new System.Drawing.Point(384, 5);
            this.pictureBoxClose.Name = "pictureBoxClose";
            this.pictureBoxClose.Size = new System.Drawing.Size(17, 13);
            this.pictureBoxClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxClose.TabIndex = 2;
            this.pictureBoxClose.TabStop = false;
            // 
            // label1
            // 
            this.label1.AccessibleDescription = "save path:";
            this.label1.Location = new System.Drawing.Point(0, 56);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 19);
            this.label1.TabIndex = 11;
            this.label1.Text = "Save path:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtSaveFilder
            // 
            this.txtSaveFilder.BackColor = System.Drawing.SystemColors.Window;
            this.txtSaveFilder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSaveFilder.Location = new System.Drawing.Point(126, 19);
            this.txtSaveFilder.Name = "txtSaveFilder";
            this.txtSaveFilder.ReadOnly = true;
            this.txtSaveFilder.Size = new System.Drawing.Size(244, 22);
            this.txtSaveFilder.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AccessibleDescription = "saveadtas:";
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(15, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(105, 14);
            this.label2.TabIndex = 11;
            this.label2.Text = "Save folder:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtSaveFileName
            // 
            this.txtSaveFileName.AccessibleDescription = "txtsavefilename";
            this.txtSaveFileName.BackColor = System.Drawing.Color.White;
            this.txtSaveFileName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSaveFileName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(155)))), ((int)(((byte)(222)))));
            this.txtSaveFileName.Location = new System.Drawing.Point(126, 55);
            this.txtSaveFileName.Name = "txtSaveFileName";
            this.txtSaveFileName.Size = new System.Drawing.Size(244, 22);
            this.txtSaveFileName.TabIndex = 2;
            this.txtSaveFileName.Text = "[Auto download filename]";
            this.txtSaveFileName.Leave += new System.EventHandler(this.txtSaveFileName_Leave);
            this.txtSaveFileName.Enter += new System.EventHandler(this.txtSaveFileName_Focused);
            // 
            // label3
            // 
            this.label3.AccessibleDescription = "save name:";
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(15, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(105, 19);
            this.label3.TabIndex = 11;
            this.label3.Text = "Save name:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // picOpenFolder
            // 
            this.picOpenFolder.BackColor = System.Drawing.Color.Transparent;
            this.picOpenFolder.Image = global::DALTEDOR.Properties.Resources.VDS44Open_off;
            this.picOpenFolder.Location = new System.Drawing.Point(351, 22);
            this.picOpenFolder.Name = "picOpenFolder";
            this.picOpenFolder.Size = new System.Drawing.Size(16, 16);
            this.picOpenFolder.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picOpenFolder.TabIndex = 27;
            this.picOpenFolder.TabStop = false;
            this.picOpenFolder.Click += new System.EventHandler(this.picSelectPath_Click);
            // 
            // labWrongInfo
            // 
            this.labWrongInfo.AccessibleDescription = "print_server_add";
            this.labWrongInfo.AutoSize = true;
            this.labWrongInfo.ForeColor = System.Drawing.Color.Red;
            this.labWrongInfo.Location = new System.Drawing.Point(98, 78);
            this.labWrongInfo.Name = "labWrongInfo";
            this.labWrongInfo.Size = new System.Drawing.Size(161, 14);
            this.labWrongInfo.TabIndex = 28;
            this.labWrongInfo.Text = "Please enter a valid URL!";
            this.labWrongInfo.Visible = false;
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::DALTEDOR.Properties.Resources.Settings_MainBg;
            this.panel1.Controls.Add(this.picOpenFolder);
            this.panel1.Controls.Add(this.txtSaveFilder);
            this.panel1.Controls.Add(this.txtSaveFileName);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Location = new System.Drawing.Point(19, 96);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(393, 98);
            this.panel1.TabIndex = 29;
            // 
            // AddSearchFlvURLForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(248)))), ((int)(((byte)(253)))));
            this.ClientSize = new System.Drawing.Size(431, 253);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labWrongInfo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtURL);
            this.Name = "AddSearchFlvURLForm";
            this.Controls.SetChildIndex(this.txtURL, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.labWrongInfo, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.panBottom, 0);
            this.panBottom.ResumeLayout(false);
            this.panBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOpenFolder)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion


        /// <summary>
        /// Placeholder text of the file-name box; every placeholder check compares against it,
        /// ignoring case.
        /// </summary>
        private string fileNameDefault = "";
        private bool supportWeb = false;
        private string resultURL = "";
        private string resultPath = "";
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TextBox txtURL;
        private Controls.ImageButton picOK;
        private Controls.ImageButton picCancel;
        private System.Windows.Forms.PictureBox pictureBoxClose;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSaveFilder;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtSaveFileName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox picOpenFolder;
        private System.Windows.Forms.Label labWrongInfo;
        private System.Windows.Forms.Panel panel1;
    }
}
