/*
 * Shows a borderless registration dialog. It either displays the stored registration or takes a
 * name and number, checks them, and records the outcome through AppActions. On Register,
 * btnRegister_Click normalizes the input, rejects empty or invalid values, and calls
 * CheckRegistration, which tries three salts in turn and leaves saltIndex at the one that matched.
 * That index picks the version code placed in the exported license string and the tier passed to
 * SetRegVerType. The fields registered and verType carry the result out to callers through
 * DialogResult and GetVerType.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using AppHelpers;
using Builders;
using Controls;
using Logging;
using Registration;
using WindowDrag;
using h;
using t;

namespace DALTEDOR
{
    public class RegesterForm : Form
    {
        #region Windows Form Designer generated code
        /// <summary>
        /// Disposes designer components only on explicit disposal, then lets the base form release
        /// the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Builds a header docked at the top and a footer docked at the bottom holding the three
        /// image buttons. Between them sit the method group and the entry fields with their hidden
        /// error labels. pnlRegistered sits over the entry fields at the same position and starts
        /// hidden. Layout is suspended on every container first so all property changes apply in
        /// one pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpRegMethod = new System.Windows.Forms.GroupBox();
            this.lnkActivationCode = new System.Windows.Forms.LinkLabel();
            this.lnkGetRegistration = new System.Windows.Forms.LinkLabel();
            this.lblOption = new System.Windows.Forms.Label();
            this.lblSelectOption = new System.Windows.Forms.Label();
            this.lblEnterInfo = new System.Windows.Forms.Label();
            this.lblRegName = new System.Windows.Forms.Label();
            this.txtRegName = new System.Windows.Forms.TextBox();
            this.lblRegNumber = new System.Windows.Forms.Label();
            this.txtRegNumber = new System.Windows.Forms.TextBox();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnCancel = new ImageButton();
            this.btnRegister = new ImageButton();
            this.btnExit = new ImageButton();
            this.pnlRegistered = new System.Windows.Forms.Panel();
            this.lblAlreadyRegistered = new System.Windows.Forms.Label();
            this.lblRegisteredVersionCaption = new System.Windows.Forms.Label();
            this.lblRegisteredVersion = new System.Windows.Forms.Label();
            this.lblRegisteredNumberCaption = new System.Windows.Forms.Label();
            this.lblRegisteredName = new System.Windows.Forms.Label();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.picClose = new System.Windows.Forms.PictureBox();
            this.lblInvalidNumber = new System.Windows.Forms.Label();
            this.lblInvalidName = new System.Windows.Forms.Label();
            this.grpRegMethod.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRegister)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExit)).BeginInit();
            this.pnlRegistered.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).BeginInit();
            this.SuspendLayout();
            // 
            // grpRegMethod
            // 
            this.grpRegMethod.AccessibleDescription = "True";
            this.grpRegMethod.Controls.Add(this.lnkActivationCode);
            this.grpRegMethod.Controls.Add(this.lnkGetRegistration);
            this.grpRegMethod.Controls.Add(this.lblOption);
            this.grpRegMethod.Controls.Add(this.lblSelectOption);
            this.grpRegMethod.Location = new System.Drawing.Point(28, 60);
            this.grpRegMethod.Name = "grpRegMethod";
            this.grpRegMethod.Size = new System.Drawing.Size(422, 106);
            this.grpRegMethod.TabIndex = 3;
            this.grpRegMethod.TabStop = false;
            this.grpRegMethod.Text = "Registration Method";
            // 
            // lnkActivationCode
            // 
            this.lnkActivationCode.AccessibleDescription = "True";
            this.lnkActivationCode.AutoSize = true;
            this.lnkActivationCode.Location = new System.Drawing.Point(254, 76);
            this.lnkActivationCode.Name = "lnkActivationCode";
            this.lnkActivationCode.Size = new System.Drawing.Size(151, 16);
            this.lnkActivationCode.TabIndex = 1;
            this.lnkActivationCode.TabStop = true;
            this.lnkActivationCode.Text = "Use Activation Code";
            this.lnkActivationCode.Click += new System.EventHandler(this.lnkActivationCode_Click);
            this.lnkActivationCode.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lnkActivationCode_MouseDown);
            // 
            // lnkGetRegistration
            // 
            this.lnkGetRegistration.AccessibleDescription = "True";
            this.lnkGetRegistration.AutoSize = true;
            this.lnkGetRegistration.Location = new System.Drawing.Point(70, 76);
            this.lnkGetRegistration.Name = "lnkGetRegistration";
            this.lnkGetRegistration.Size = new System.Drawing.Size(105, 16);
            this.lnkGetRegistration.TabIndex = 1;
            this.lnkGetRegistration.TabStop = true;
            this.lnkGetRegistration.Text = "Get Registion";
            this.lnkGetRegistration.Click += new System.EventHandler(this.lnkGetRegistration_Click);
            // 
            // lblOption
            // 
            this.lblOption.AccessibleDescription = "True";
            this.lblOption.AutoSize = true;
            this.lblOption.Location = new System.Drawing.Point(6, 76);
            this.lblOption.Name = "lblOption";
            this.lblOption.Size = new System.Drawing.Size(58, 16);
            this.lblOption.TabIndex = 0;
            this.lblOption.Text = "Option:";
            // 
            // lblSelectOption
            // 
            this.lblSelectOption.AccessibleDescription = "True";
            this.lblSelectOption.Location = new System.Drawing.Point(6, 32);
            this.lblSelectOption.Name = "lblSelectOption";
            this.lblSelectOption.Size = new System.Drawing.Size(410, 44);
            this.lblSelectOption.TabIndex = 0;
            this.lblSelectOption.Text = "Select an option below for goto the registration automatically.";
            // 
            // lblEnterInfo
            // 
            this.lblEnterInfo.AccessibleDescription = "True";
            this.lblEnterInfo.AutoSize = true;
            this.lblEnterInfo.Font = new System.Drawing.Font("Tahoma", 8.75F, System.Drawing.FontStyle.Bold);
            this.lblEnterInfo.Location = new System.Drawing.Point(34, 181);
            this.lblEnterInfo.Name = "lblEnterInfo";
            this.lblEnterInfo.Size = new System.Drawing.Size(236, 14);
            this.lblEnterInfo.TabIndex = 0;
            this.lblEnterInfo.Text = "Enter your registration information below:";
            // 
            // lblRegName
            // 
            this.lblRegName.AccessibleDescription = "True";
            this.lblRegName.AutoSize = true;
            this.lblRegName.Location = new System.Drawing.Point(34, 210);
            this.lblRegName.Name = "lblRegName";
            this.lblRegName.Size = new System.Drawing.Size(114, 16);
            this.lblRegName.TabIndex = 0;
            this.lblRegName.Text = "Registration name:";
            // 
            // txtRegName
            // 
            this.txtRegName.Location = new System.Drawing.Point(37, 229);
            this.txtRegName.Name = "txtRegName";
            this.txtRegName.Size = new System.Drawing.Size(407, 23);
            this.txtRegName.TabIndex = 0;
            this.txtRegName.TextChanged += new System.EventHandler(this.txtRegName_TextChanged);
            // 
            // lblRegNumber
            // 
            this.lblRegNumber.AccessibleDescription = "True";
            this.lblRegNumber.AutoSize = true;
            this.lblRegNumber.Location = new System.Drawing.Point(34, 263);
            this.lblRegNumber.Name = "lblRegNumber";
            this.lblRegNumber.Size = new System.Drawing.Size(129, 16);
            this.lblRegNumber.TabIndex = 0;
            this.lblRegNumber.Text = "Registration number:";
            // 
            // txtRegNumber
            // 
            this.txtRegNumber.Location = new System.Drawing.Point(37, 282);
            this.txtRegNumber.Name = "txtRegNumber";
            this.txtRegNumber.Size = new System.Drawing.Size(407, 23);
            this.txtRegNumber.TabIndex = 1;
            this.txtRegNumber.TextChanged += new System.EventHandler(this.txtRegNumber_TextChanged);
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.FromArgb(245,248,253);
            this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMain.Controls.Add(this.panel3);
            this.pnlMain.Controls.Add(this.pnlRegistered);
            this.pnlMain.Controls.Add(this.pnlHeader);
            this.pnlMain.Controls.Add(this.grpRegMethod);
            this.pnlMain.Controls.Add(this.txtRegNumber);
            this.pnlMain.Controls.Add(this.lblEnterInfo);
            this.pnlMain.Controls.Add(this.txtRegName);
            this.pnlMain.Controls.Add(this.lblInvalidNumber);
            this.pnlMain.Controls.Add(this.lblInvalidName);
            this.pnlMain.Controls.Add(this.lblRegName);
            this.pnlMain.Controls.Add(this.lblRegNumber);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(481, 389);
            this.pnlMain.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.BackgroundImage = global::DALTEDOR.Properties.Resources.FooterBackground;
            this.panel3.Controls.Add(this.btnCancel);
            this.panel3.Controls.Add(this.btnRegister);
            this.panel3.Controls.Add(this.btnExit);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 341);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(479, 46);
            this.panel3.TabIndex = 12;
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = "True";
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.TextFont = new System.Drawing.Font("Tahoma", 9.75F);
            this.btnCancel.Image = global::DALTEDOR.Properties.Resources.ButtonNormal;
            this.btnCancel.TextOffset = 0;
            this.btnCancel.Location = new System.Drawing.Point(192, 11);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 27);
            this.btnCancel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnCancel.TabIndex = 7;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.ShowText = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnRegister
            // 
            this.btnRegister.AccessibleDescription = "True";
            this.btnRegister.BackColor = System.Drawing.Color.Transparent;
            this.btnRegister.TextFont = new System.Drawing.Font("Tahoma", 9.75F);
            this.btnRegister.Image = global::DALTEDOR.Properties.Resources.ButtonNormal;
            this.btnRegister.TextOffset = 0;
            this.btnRegister.Location = new System.Drawing.Point(47, 11);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new System.Drawing.Size(100, 27);
            this.btnRegister.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnRegister.TabIndex = 7;
            this.btnRegister.TabStop = false;
            this.btnRegister.Text = "&Register";
            this.btnRegister.ShowText = true;
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // btnExit
            // 
            this.btnExit.AccessibleDescription = "True";
            this.btnExit.BackColor = System.Drawing.Color.Transparent;
            this.btnExit.TextFont = new System.Drawing.Font("Tahoma", 9.75F);
            this.btnExit.Image = global::DALTEDOR.Properties.Resources.ButtonNormal;
            this.btnExit.TextOffset = 0;
            this.btnExit.Location = new System.Drawing.Point(338, 11);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(100, 27);
            this.btnExit.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnExit.TabIndex = 7;
            this.btnExit.TabStop = false;
            this.btnExit.Text = "E&xit";
            this.btnExit.ShowText = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // pnlRegistered
            // 
            this.pnlRegistered.Controls.Add(this.lblAlreadyRegistered);
            this.pnlRegistered.Controls.Add(this.lblRegisteredVersionCaption);
            this.pnlRegistered.Controls.Add(this.lblRegisteredVersion);
            this.pnlRegistered.Controls.Add(this.lblRegisteredNumberCaption);
            this.pnlRegistered.Controls.Add(this.lblRegisteredName);
            this.pnlRegistered.Location = new System.Drawing.Point(28, 181);
            this.pnlRegistered.Name = "pnlRegistered";
            this.pnlRegistered.Size = new System.Drawing.Size(422, 137);
            this.pnlRegistered.TabIndex = 8;
            this.pnlRegistered.Visible = false;
            // 
            // lblAlreadyRegistered
            // 
            this.lblAlreadyRegistered.AccessibleDescription = "True";
            this.lblAlreadyRegistered.Font = new System.Drawing.Font("Tahoma", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAlreadyRegistered.ForeColor = System.Drawing.Color.FromArgb(201,78,49);
            this.lblAlreadyRegistered.Location = new System.Drawing.Point(3, 15);
            this.lblAlreadyRegistered.Name = "lblAlreadyRegistered";
            this.lblAlreadyRegistered.Size = new System.Drawing.Size(416, 20);
            this.lblAlreadyRegistered.TabIndex = 0;
            this.lblAlreadyRegistered.Text = "You have already registered successfully.";
            this.lblAlreadyRegistered.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRegisteredVersionCaption
            // 
            this.lblRegisteredVersionCaption.AccessibleDescription = "True";
            this.lblRegisteredVersionCaption.Location = new System.Drawing.Point(46, 77);
            this.lblRegisteredVersionCaption.Name = "lblRegisteredVersionCaption";
            this.lblRegisteredVersionCaption.Size = new System.Drawing.Size(170, 26);
            this.lblRegisteredVersionCaption.TabIndex = 0;
            this.lblRegisteredVersionCaption.Text = "Registered version:";
            this.lblRegisteredVersionCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRegisteredVersion
            // 
            this.lblRegisteredVersion.Location = new System.Drawing.Point(213,78);
            this.lblRegisteredVersion.Name = "lblRegisteredVersion";
            this.lblRegisteredVersion.Size = new System.Drawing.Size(170, 26);
            this.lblRegisteredVersion.TabIndex = 0;
            this.lblRegisteredVersion.Text = "Release Version";
            this.lblRegisteredVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRegisteredNumberCaption
            // 
            this.lblRegisteredNumberCaption.AccessibleDescription = "True";
            this.lblRegisteredNumberCaption.Location = new System.Drawing.Point(21,45);
            this.lblRegisteredNumberCaption.Name = "lblRegisteredNumberCaption";
            this.lblRegisteredNumberCaption.Size = new System.Drawing.Size(195, 26);
            this.lblRegisteredNumberCaption.TabIndex = 0;
            this.lblRegisteredNumberCaption.Text = "Registration number:";
            this.lblRegisteredNumberCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRegisteredName
            // 
            this.lblRegisteredName.Location = new System.Drawing.Point(213,45);
            this.lblRegisteredName.Name = "lblRegisteredName";
            this.lblRegisteredName.Size = new System.Drawing.Size(196, 26);
            this.lblRegisteredName.TabIndex = 0;
            this.lblRegisteredName.Text = "Rpeg";
            this.lblRegisteredName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackgroundImage = global::DALTEDOR.Properties.Resources.HeaderBackground;
            this.pnlHeader.Controls.Add(this.lblTitle);
            this.pnlHeader.Controls.Add(this.picClose);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(479, 54);
            this.pnlHeader.TabIndex = 9;
            // 
            // lblTitle
            // 
            this.lblTitle.AccessibleDescription = "True";
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(7, 5);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(68, 16);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Register";
            // 
            // picClose
            // 
            this.picClose.BackColor = System.Drawing.Color.Transparent;
            this.picClose.Image = global::DALTEDOR.Properties.Resources.CloseIcon;
            this.picClose.Location = new System.Drawing.Point(455, 8);
            this.picClose.Name = "picClose";
            this.picClose.Size = new System.Drawing.Size(17, 13);
            this.picClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picClose.TabIndex = 2;
            this.picClose.TabStop = false;
            this.picClose.Click += new System.EventHandler(this.picClose_Click);
            // 
            // lblInvalidNumber
            // 
            this.lblInvalidNumber.AccessibleDescription = "True";
            this.lblInvalidNumber.AutoSize = true;
            this.lblInvalidNumber.ForeColor = System.Drawing.Color.Red;
            this.lblInvalidNumber.Location = new System.Drawing.Point(169, 263);
            this.lblInvalidNumber.Name = "lblInvalidNumber";
            this.lblInvalidNumber.Size = new System.Drawing.Size(154, 16);
            this.lblInvalidNumber.TabIndex = 0;
            this.lblInvalidNumber.Text = "Invalid Registration Number";
            this.lblInvalidNumber.Visible = false;
            // 
            // lblInvalidName
            // 
            this.lblInvalidName.AccessibleDescription = "True";
            this.lblInvalidName.AutoSize = true;
            this.lblInvalidName.ForeColor = System.Drawing.Color.Red;
            this.lblInvalidName.Location = new System.Drawing.Point(154, 210);
            this.lblInvalidName.Name = "lblInvalidName";
            this.lblInvalidName.Size = new System.Drawing.Size(134, 16);
            this.lblInvalidName.TabIndex = 0;
            this.lblInvalidName.Text = "Invalid registration name";
            this.lblInvalidName.Visible = false;
            // 
            // RegesterForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(481, 389);
            this.Controls.Add(this.pnlMain);
            this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(34,115,166);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "RegesterForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Registration to VDownload Removable";
            this.grpRegMethod.ResumeLayout(false);
            this.grpRegMethod.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRegister)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExit)).EndInit();
            this.pnlRegistered.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Set only after a license export succeeds in this dialog. btnExit_Click reads it to
        /// report OK.
        /// </summary>
        private bool registered;
        /// <summary>
        /// -1 means no salt tried yet. CheckRegistration pre-increments it, so after a match it is
        /// 0, 1 or 2 and indexes both keySalts and versionCodes.
        /// </summary>
        private int saltIndex = -1;
        /// <summary>
        /// Stays empty until a successful registration copies in the matched version code. It is
        /// exposed through GetVerType.
        /// </summary>
        private string verType = "";

        private System.Windows.Forms.GroupBox grpRegMethod;
        private System.Windows.Forms.LinkLabel lnkActivationCode;
        private System.Windows.Forms.LinkLabel lnkGetRegistration;
        private System.Windows.Forms.Label lblOption;
        private System.Windows.Forms.Label lblSelectOption;
        private System.Windows.Forms.PictureBox picClose;
        private System.Windows.Forms.Label lblEnterInfo;
        private System.Windows.Forms.Label lblRegName;
        private System.Windows.Forms.TextBox txtRegName;
        private System.Windows.Forms.Label lblRegNumber;
        private System.Windows.Forms.TextBox txtRegNumber;
        private System.Windows.Forms.Panel pnlMain;
        private ImageButton btnRegister;
        private ImageButton btnExit;
        private KeyHasher keyHasher;
        private ImageButton btnCancel;
        private System.Windows.Forms.Label lblInvalidName;
        private System.Windows.Forms.Label lblInvalidNumber;
        private System.Windows.Forms.Panel pnlRegistered;
        private System.Windows.Forms.Label lblAlreadyRegistered;
        private System.Windows.Forms.Label lblRegisteredName;
        private System.Windows.Forms.Label lblRegisteredVersion;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblRegisteredNumberCaption;
        private System.Windows.Forms.Label lblRegisteredVersionCaption;
        public System.Windows.Forms.Panel panel3;
        /// <summary>
        /// keySalts and versionCodes are parallel arrays of three. The salt that matches at an
        /// index selects the version code and tier at that same index.
        /// </summary>
        private string[] keySalts;
        private string[] versionCodes;

        #region WindowsForm
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RegesterForm()
        {
            // Must run first so the buttons and panels used below exist.
            this.InitializeComponent();
            this.InitButtonImages();
            
            // The form has FormBorderStyle.None and so no title bar. The header and background
            // areas are handed to WindowDragger instead.
            WindowDragger.EnableDrag(pnlHeader);
            WindowDragger.EnableDrag(pnlMain);
            WindowDragger.EnableDrag(grpRegMethod);
            WindowDragger.EnableDrag(lblSelectOption);

            keyHasher = new KeyHasher();
            versionCodes = new string[3] { "SSllCrurfP", "HwQlNiPZAh", "HEAtNhPyFP" };
            keySalts = new string[3] { "SALT_PLACEHOLDER_1", "SALT_PLACEHOLDER_2", "SALT_PLACEHOLDER_3" };

            // When already registered, the registered panel covers the entry fields and Register
            // and Cancel are hidden, leaving only Exit.
            if (AppActions.IsRegistered())
            {
                lblRegisteredName.Text = AppActions.GetRegName();
                pnlRegistered.Visible = true;
                btnRegister.Visible = false;
                btnCancel.Visible = false;
            }
            // Runs in both cases so the version label matches the stored tier. Whole-form
            // translation comes after all text and visibility are set.
            UpdateVersionLabel();
            Translator.TranslateControl(this);
        }


        /// <summary>
        /// Puts a per-tier string into the label's AccessibleDescription, then passes only that
        /// label to Translator.TranslateControl. A tier outside the four cases leaves the earlier
        /// value unchanged.
        /// </summary>
        private void UpdateVersionLabel()
        {
            switch (AppActions.GetRegVerType())
            {
                case RegVerType.Free:
                    lblRegisteredVersion.AccessibleDescription = "s";
                    break;
                case RegVerType.Lite:
                    lblRegisteredVersion.AccessibleDescription = "FqHdvrlcVQIBBR";
                    break;
                case RegVerType.Std:
                    lblRegisteredVersion.AccessibleDescription = "fgjUvepnkzK";
                    break;
                case RegVerType.Pro:
                    lblRegisteredVersion.AccessibleDescription = "iFkEnlglTo";
                    break;
            }

            Translator.TranslateControl(lblRegisteredVersion);
        }


        /// <summary>
        /// Gives each footer button the same four images. A button goes back to the normal image
        /// both when the mouse leaves and when the button is released.
        /// </summary>
        private void InitButtonImages()
        {
            var s1 = new HoverImageHandler(btnRegister);
            s1.SetMouseDownImage(Properties.Resources.ButtonDown);
            s1.SetMouseEnterImage(Properties.Resources.ButtonHover);
            s1.SetMouseLeaveImage(Properties.Resources.ButtonNormal);
            s1.SetMouseUpImage(Properties.Resources.ButtonNormal);

            var s2 = new HoverImageHandler(btnCancel);
            s2.SetMouseDownImage(Properties.Resources.ButtonDown);
            s2.SetMouseEnterImage(Properties.Resources.ButtonHover);
            s2.SetMouseLeaveImage(Properties.Resources.ButtonNormal);
            s2.SetMouseUpImage(Properties.Resources.ButtonNormal);

            var s3 = new HoverImageHandler(btnExit);
            s3.SetMouseDownImage(Properties.Resources.ButtonDown);
            s3.SetMouseEnterImage(Properties.Resources.ButtonHover);
            s3.SetMouseLeaveImage(Properties.Resources.ButtonNormal);
            s3.SetMouseUpImage(Properties.Resources.ButtonNormal);
        }

        #endregion
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        #region YOURSELF
        private void btnRegister_Click(object c, EventArgs d)
        {
            // Reset on every click so checking starts at the first salt. After a failed attempt
            // saltIndex is 3, and CheckRegistration would otherwise fail at once.
            saltIndex = -1;

            // Removes every lowercase "vdm3", then trims and lowercases. For example, " vdm3Alice
            // " becomes " Alice ", then "Alice", then "alice". The number is trimmed, lowercased
            // and written back into its box.
            var playerId = txtRegName.Text.Replace("vdm3", "").Trim().ToLower();
            txtRegNumber.Text = txtRegNumber.Text.Trim().ToLower();
            var strActivation = txtRegNumber.Text;
            lblInvalidName.Visible = false;
            lblInvalidNumber.Visible = false;
            // Checks run in order: empty name, invalid name, empty number. Each failure shows its
            // label, focuses the field and returns, so at most one error label is visible.
            if (playerId.Length == 0)
            {
                lblInvalidName.Visible = true;
                txtRegName.Focus();
                return;
            }

            if (!AppActions.IsValidRegName(playerId))
            {
                lblInvalidName.Visible = true;
                txtRegName.Focus();
                txtRegName.Focus();
                return;
            }

            if (strActivation.Length == 0)
            {
                lblInvalidNumber.Visible = true;
                txtRegNumber.Focus();
                return;
            }

            //check registration;
            if (CheckRegistration(playerId, strActivation))
            {
                // On a match, saltIndex holds the position of the matching salt.
                lblRegisteredName.Text = playerId;

                var s1 = AppActions.GetProductCode();
                var s2 = AppActions.GetProductVersion();
                var s3 = versionCodes[saltIndex];
                var s4 = strActivation;
                // Minute-precision timestamp with no separator between the day and the hour.
                var s4r = DateTime.Now.ToString("yyyy-MM-ddHH:mm");

                // Layout: product code ":" version "-" version code "@" name "-" number "!"
                // timestamp. With saltIndex 1, the third segment is versionCodes[1].
                string strCode = s1 + ":" + s2 + "-" + s3 + "@" + playerId + "-" + s4 + "!" + s4r;
                var licenseManager = new LicenseManager();
                var exported = licenseManager.ExportLicense(strCode);
                licenseManager = null;
                strCode = null;

                // Stored state changes only when the export succeeds. Otherwise an error message
                // appears and nothing is marked registered.
                if (exported)
                {
                    // Index 0 maps to Lite, 1 to Std, and any other value (here 2) to Pro.
                    if (saltIndex == 0)
                        AppActions.SetRegVerType(RegVerType.Lite);
                    else if (saltIndex == 1)
                        AppActions.SetRegVerType(RegVerType.Std);
                    else
                        AppActions.SetRegVerType(RegVerType.Pro);

                    AppActions.SetRegistered(true);
                    txtRegName.Text = null;
                    txtRegNumber.Text = null;
                    verType = versionCodes[saltIndex];

                    AppActions.SetRegName(playerId);

                    // Called after SetRegVerType so the label shows the new tier.
                    UpdateVersionLabel();
                    registered = true;

                    pnlRegistered.Visible = true;
                    btnRegister.Visible = false;
                    btnCancel.Visible = false;
                }
                else
                {
                    ErrorLogger.ShowMessage("message_invalid_reg", "title_invalid_reg");
                }
            }
            else
            {
                // Reached when none of the three salts produced a matching hash.
                lblInvalidNumber.Visible = true;
                txtRegNumber.Focus();
            }
        }
		/// <summary>
		/// Each call advances saltIndex, hashes regName plus that salt, and compares the result
		/// with regNumber ignoring case. On a mismatch it recurses to the next salt, and past index
		/// 2 it returns false. For example, if only keySalts[2] matches, the calls run with 0, 1
		/// and 2 and return true with saltIndex 2. The caller must set saltIndex to -1 beforehand.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]


        private bool CheckRegistration(string regName, string regNumber)
        {
            saltIndex++;
            if (saltIndex > 2)
                return false;

            var matched = false;
            var strSource = regName + keySalts[saltIndex];
            var strHash = keyHasher.ComputeHash(strSource);
            if (!strHash.Equals(regNumber, StringComparison.OrdinalIgnoreCase))
                matched = CheckRegistration(regName, regNumber);
            else
                matched = true;

            return matched;
        }
		/// <summary>
		/// Hands cancellation to AppActions.CancelRegistration; the dialog itself does not close
		/// here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]


        private void btnCancel_Click(object c, EventArgs d)
        {
            AppActions.CancelRegistration();
        }


        /// <summary>
        /// DialogResult becomes OK only when registration succeeded during this dialog's lifetime.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
            if (registered)
                DialogResult = DialogResult.OK;
        }


        /// <summary>
        /// Shows the entry controls again even when registered. A new number can then be entered
        /// without clearing the stored registration.
        /// </summary>
        private void lnkActivationCode_Click(object sender, EventArgs e)
        {
            pnlRegistered.Visible = false;
            btnRegister.Visible = true;
            btnCancel.Visible = true;
        }


        /// <summary>
        /// Free and Lite tiers open one link target; Std and Pro open the other.
        /// </summary>
        private void lnkGetRegistration_Click(object sender, EventArgs e)
        {
            if (AppActions.GetRegVerType() == RegVerType.Free || AppActions.GetRegVerType() == RegVerType.Lite)
            {
                AppActions.OpenLink("s");
            }
            else
            {
                AppActions.OpenLink("keSxPDxoMnJjPlfltCh");
            }
        }

        #endregion

        #region ANONYMOUS
        /// <summary>
        /// Any edit hides this field's error label until the next Register click.
        /// </summary>
        private void txtRegName_TextChanged(object sender, EventArgs e)
        {
            lblInvalidName.Visible = false;
        }


        private void txtRegNumber_TextChanged(object sender, EventArgs e)
        {
            lblInvalidNumber.Visible = false;
        }


        /// <summary>
        /// Closes without setting DialogResult.
        /// </summary>
        private void picClose_Click(object sender, EventArgs e)
        {
            Close();
        }
		/// <summary>
		/// Acts only on a middle-button press. It resets the tier to Free, clears the registered
		/// flag, deletes a file under the data path and shows the entry controls. Left clicks go to
		/// lnkActivationCode_Click.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]



        private void lnkActivationCode_MouseDown(object c, MouseEventArgs d)
        {
            if (d.Button == MouseButtons.Middle)
            {
                AppActions.SetRegVerType(RegVerType.Free);
                AppActions.SetRegistered(false);

                var strfilepath = AppActions.GetDataPath() + "sl-lYkueSUt";
                AppActions.DeleteFile(strfilepath);

                pnlRegistered.Visible = false;
                btnRegister.Visible = true;
                btnCancel.Visible = true;
                btnRegister.Focus();
            }
        }
        #endregion
		/// <summary>
		/// Public reset for callers. It makes the same tier, flag and UI changes as the
		/// middle-click handler but leaves the file in place.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]


        public void PrepareReRegester()
        {
            AppActions.SetRegVerType(RegVerType.Free);
            AppActions.SetRegistered(false);

            pnlRegistered.Visible = false;
            btnRegister.Visible = true;
            btnCancel.Visible = true;
            btnRegister.Focus();
        }

        /// <summary>
        /// Returns the matched version code after a successful registration in this instance, and
        /// an empty string otherwise.
        /// </summary>
        public string GetVerType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return verType; }
        }
    }
}
