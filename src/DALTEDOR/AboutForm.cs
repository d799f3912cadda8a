/*
 * Shows a borderless about box whose labels are filled at load from translated text and
 * application info, and which closes when any of its controls is clicked. The constructor sets the
 * homepage link text from the translator's locale tag. Load translates the controls first and then
 * overwrites each label only when its translation key gives a non-empty string. When no
 * registration code exists, the registration label becomes a clickable prompt that opens the
 * registration dialog; otherwise it shows the code.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CMM;
using DALTEDOR.Properties;
using AppHelpers;
using h;
using System.Web;
using DALTEDOR;
using System.IO;

namespace DALTEDOR
{
    public class AboutForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label m_lb_FrmLang;
        private System.Windows.Forms.LinkLabel m_linkHomepage;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label m_linkFeedback;
        private System.Windows.Forms.Label m_regesterinfo;
        public AboutForm()
        {
            InitializeComponent();

            m_linkHomepage.Text = Translator.GetLocaleTag();
        }
        /// <summary>
        /// Attaches the close handler to the control and to each direct child, then recurses into
        /// each grandchild, so descendants at every depth are covered.
        /// </summary>
        private void SetAllControlClick(Control control)
        {
            control.Click += AnyControl_Click;
            foreach (Control child in control.Controls)
            {
                child.Click += AnyControl_Click;
                if (child.Controls.Count > 0)
                {
                    foreach (Control grandchild in child.Controls)
                    {
                        SetAllControlClick(grandchild);
                    }
                }
            }
        }
        /// <summary>
        /// Shared by the whole control tree, so a click anywhere on the box dismisses it.
        /// </summary>
        private void AnyControl_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void m_linkHomepage_Click(object sender, EventArgs e)
        {
            // The link text doubles as the URL to open, so whatever the constructor put there is
            // what gets opened.
            AppActions.OpenUrl(m_linkHomepage.Text);
        }

        private void AboutForm_Load(object sender, EventArgs e)
        {
            // Translation runs first so the composed texts below replace the translated captions;
            // when a key's translation is empty, the label keeps its current text.
            Translator.TranslateControl(this);

            string info = null;
            info = Translator.GetText("MI");
            if (info.Length > 0)
            {
                // For an "MI" translation of "X" the label reads "X", a blank line, the module
                // name, a blank line, then the "VSSU" translation.
                m_lb_FrmLang.Text =info+"\r\n\r\n"+ AppActions.GetModuleName()
                            + "\r\n\r\n" + Translator.GetText("VSSU");
            }
            info = Translator.GetText("version");
            if (info.Length > 0)
            {
                label2.Text = info + " " + AppActions.GetAppVer()
                            + " " + AppActions.GetAppBuild() + " ";
            }

            info = Translator.GetText("vf");
            if (info.Length > 0)
            {
                // A null registration code counts as unregistered.
                if (AppActions.GetRegCode() == null)
                {
                    info = Translator.GetText("RegThisPro");
                    // Falls back to fixed English when the translation is empty.
                    m_regesterinfo.Text = info.Length > 0 ? info : "Register this product";
                    m_regesterinfo.Font = new System.Drawing.Font("Arial", 8.75f, System.Drawing.FontStyle.Underline);
                    m_regesterinfo.Cursor = System.Windows.Forms.Cursors.Hand;
                    // Added before SetAllControlClick runs below, so this label also receives the
                    // close handler.
                    m_regesterinfo.Click += new System.EventHandler(RegesterNow);
                }
                else
                {
                    m_regesterinfo.Text = info + ":" + AppActions.GetRegCode();
                }
            }
            info = Translator.GetText("feed");
            if (info.Length > 0)
            {
                m_linkFeedback.Text = info + ":" + GetVersion();
            }
            // Runs last, covering only the controls that exist at this point.
            SetAllControlClick(this);
        }

        /// <summary>
        /// Maps the edition to an English key and returns its translation; an edition outside these
        /// four cases leaves the key null when it is passed to GetText.
        /// </summary>
        private string GetVersion()
        {
            string version = null;
            switch (AppActions.GetRegVerType())
            {
                case RegVerType.Free:
                    version = "Free Version";
                    break;
                case RegVerType.Lite:
                    version = "Lite Version";
                    break;
                case RegVerType.Std:
                    version = "Standard Version";
                    break;
                case RegVerType.Pro:
                    version = "Pro Version";
                    break;
            }
            return Translator.GetText(version);
        }
        private void RegesterNow(object sender, EventArgs e)
        {
            // Hide takes the box off screen at once, because the modal registration dialog opened
            // next blocks this handler until it closes.
            this.Hide();
            Close();
            new RegesterForm().ShowDialog();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The form's only child is a panel at (2,2) sized 545x330 inside a 549x334 client area, so
        /// the form's back colour shows as a 2-pixel frame.
        /// </summary>
        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.m_lb_FrmLang = new System.Windows.Forms.Label();
            this.m_linkHomepage = new System.Windows.Forms.LinkLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_linkFeedback = new System.Windows.Forms.Label();
            this.m_regesterinfo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AccessibleDescription = "";
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(26, 161);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(232, 14);
            this.label2.TabIndex = 1;
            this.label2.Text = "Catch ,Record and Play all flash videos";
            // 
            // m_lb_FrmLang
            // 
            this.m_lb_FrmLang.AutoSize = true;
            this.m_lb_FrmLang.BackColor = System.Drawing.Color.Transparent;
            this.m_lb_FrmLang.Location = new System.Drawing.Point(26, 133);
            this.m_lb_FrmLang.Name = "m_lb_FrmLang";
            this.m_lb_FrmLang.Size = new System.Drawing.Size(288, 14);
            this.m_lb_FrmLang.TabIndex = 1;
            this.m_lb_FrmLang.Text = "THis prodect has no relation with Macromedia\'s . ";
            // 
            // m_linkHomepage
            // 
            this.m_linkHomepage.AccessibleDescription = "";
            this.m_linkHomepage.AutoSize = true;
            this.m_linkHomepage.BackColor = System.Drawing.Color.Transparent;
            this.m_linkHomepage.Location = new System.Drawing.Point(296, 298);
            this.m_linkHomepage.Name = "m_linkHomepage";
            this.m_linkHomepage.Size = new System.Drawing.Size(239, 14);
            this.m_linkHomepage.TabIndex = 2;
            this.m_linkHomepage.TabStop = true;
            this.m_linkHomepage.Text = "http://www.videosuite.example";
            this.m_linkHomepage.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.m_linkHomepage.Click += new System.EventHandler(this.m_linkHomepage_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::DALTEDOR.Properties.Resources.getAboutbg_v3();
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(545, 115);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.m_linkHomepage);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.m_linkFeedback);
            this.panel1.Controls.Add(this.m_lb_FrmLang);
            this.panel1.Controls.Add(this.m_regesterinfo);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Font = new System.Drawing.Font("Arial", 8.75F);
            this.panel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(115)))), ((int)(((byte)(166)))));
            this.panel1.Location = new System.Drawing.Point(2, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(545, 330);
            this.panel1.TabIndex = 4;
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = "";
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(28, 190);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(491, 70);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Other Suitable Software:->";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(16, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(278, 14);
            this.label1.TabIndex = 1;
            this.label1.Text = "BrariNex Wizard--Powerful File & Directory Management";
            // 
            // m_linkFeedback
            // 
            this.m_linkFeedback.AutoSize = true;
            this.m_linkFeedback.BackColor = System.Drawing.Color.Transparent;
            this.m_linkFeedback.Location = new System.Drawing.Point(26, 298);
            this.m_linkFeedback.Name = "m_linkFeedback";
            this.m_linkFeedback.Size = new System.Drawing.Size(142, 14);
            this.m_linkFeedback.TabIndex = 1;
            this.m_linkFeedback.Text = "feedback: Lite Version";
            // 
            // m_regesterinfo
            // 
            this.m_regesterinfo.AutoSize = true;
            this.m_regesterinfo.BackColor = System.Drawing.Color.Transparent;
            this.m_regesterinfo.Location = new System.Drawing.Point(26, 273);
            this.m_regesterinfo.Name = "m_regesterinfo";
            this.m_regesterinfo.Size = new System.Drawing.Size(155, 14);
            this.m_regesterinfo.TabIndex = 1;
            this.m_regesterinfo.Text = "Serial: XXXXXXXXXX";
            // 
            // AboutForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(96)))), ((int)(((byte)(132)))));
            this.ClientSize = new System.Drawing.Size(549, 334);
            this.Controls.Add(this.panel1);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "AboutForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.AboutForm_Load);
            this.Click += new System.EventHandler(this.AnyControl_Click);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
