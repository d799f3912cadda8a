/*
 * Shows a warning dialog on the shared base form, translating its texts and wiring hover and press
 * images for its image button at construction. Clicking the button stores the checkbox state
 * through the application settings call and then sets the dialog result to OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CMM;
using AppHelpers;
using Builders;
using Controls;
using h;
using DALTEDOR;
using DALTEDOR.Properties;

namespace DALTEDOR
{
    public class AutoCatchVideoTipForm : CMMBaseForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox m_cb_Show;
        private ImageButton m_ayBtn;
        private Label m_regesterinfo;

        public AutoCatchVideoTipForm()
        {
            InitializeComponent();
            Translator.TranslateControl(this);
            InitEvents();
        }

        private void InitEvents()
        {
            // Swaps the button image by mouse state; leave and up both restore the transparent
            // image the designer also starts with.
            HoverImageHandler htUti = new HoverImageHandler(m_ayBtn);
            htUti.SetMouseDownImage(Resources.getInstallButton_image());
            htUti.SetMouseEnterImage(Resources.getInstallButtonHover_image());
            htUti.SetMouseLeaveImage(Resources.getTransparentImg_4());
            htUti.SetMouseUpImage(Resources.getTransparentImg_4());
        }

        private void m_ayBtn_Click(object sender, EventArgs e)
        {
            // Saved before the result is set, so the choice is stored whichever way the caller
            // reads the result.
            AppActions.SetNewAutoCatchVideo(m_cb_Show.Checked);
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_cb_Show = new System.Windows.Forms.CheckBox();
            this.m_ayBtn = new ImageButton();
            this.m_regesterinfo = new System.Windows.Forms.Label();
            this.panBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ayBtn)).BeginInit();
            this.SuspendLayout();
            // 
            // labTitle
            // 
            this.labTitle.Size = new System.Drawing.Size(84, 16);
            this.labTitle.Text = "Warning";
            // 
            // panBottom
            // 
            this.panBottom.Controls.Add(this.m_ayBtn);
            this.panBottom.Location = new System.Drawing.Point(0, 165);
            this.panBottom.Size = new System.Drawing.Size(341, 46);
            // 
            // m_cb_Show
            // 
            this.m_cb_Show.AccessibleDescription = "";
            this.m_cb_Show.AutoSize = true;
            this.m_cb_Show.Font = new System.Drawing.Font("Arial", 8.75F);
            this.m_cb_Show.Location = new System.Drawing.Point(113, 132);
            this.m_cb_Show.Name = "m_cb_ShowLog";
            this.m_cb_Show.Size = new System.Drawing.Size(158, 18);
            this.m_cb_Show.TabIndex = 12;
            this.m_cb_Show.Text = "Don\'t remind me again";
            this.m_cb_Show.UseVisualStyleBackColor = true;
            // 
            // m_ayBtn
            // 
            this.m_ayBtn.AccessibleDescription = "";
            this.m_ayBtn.BackColor = System.Drawing.Color.Transparent;
            this.m_ayBtn.TextFont = new System.Drawing.Font("Arial", 9.75F);
            this.m_ayBtn.Image = global::DALTEDOR.Properties.Resources.getTransparentImg_4();
            this.m_ayBtn.Location = new System.Drawing.Point(113, 10);
            this.m_ayBtn.Name = "m_ayBtn";
            this.m_ayBtn.Size = new System.Drawing.Size(100, 27);
            this.m_ayBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_ayBtn.TabIndex = 26;
            this.m_ayBtn.TabStop = false;
            this.m_ayBtn.Text = "OK";
            this.m_ayBtn.TheImageID = 0;
            this.m_ayBtn.ShowText = true;
            this.m_ayBtn.Click += new System.EventHandler(this.m_ayBtn_Click);
            // 
            // m_regesterinfo
            // 
            this.m_regesterinfo.AccessibleDescription = "";
            this.m_regesterinfo.BackColor = System.Drawing.Color.Transparent;
            this.m_regesterinfo.Font = new System.Drawing.Font("Arial", 8.75F);
            this.m_regesterinfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(115)))), ((int)(((byte)(166)))));
            this.m_regesterinfo.Location = new System.Drawing.Point(8, 58);
            this.m_regesterinfo.Name = "m_regesterinfo";
            this.m_regesterinfo.Size = new System.Drawing.Size(325, 59);
            this.m_regesterinfo.TabIndex = 24;
            this.m_regesterinfo.Text = "It seems you haven\'t install our SniffLoad, install it now to catch videos automa" +
                "tically.";
            // 
            // AutoCatchVideoTipForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(341, 211);
            this.Controls.Add(this.m_regesterinfo);
            this.Controls.Add(this.m_cb_Show);
            this.Name = "AutoCatchVideoTipForm";
            this.Controls.SetChildIndex(this.m_cb_Show, 0);
            this.Controls.SetChildIndex(this.panBottom, 0);
            this.Controls.SetChildIndex(this.m_regesterinfo, 0);
            this.panBottom.ResumeLayout(false);
            this.panBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ayBtn)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
