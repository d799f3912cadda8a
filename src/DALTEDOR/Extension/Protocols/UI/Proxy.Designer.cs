using ProcessMemory;

namespace DALTEDOR.Extension.Protocols.UI
{
    partial class Proxy
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox UseProxyCheckBox;
        private System.Windows.Forms.TextBox ProxyAddressTextBox;
        private System.Windows.Forms.Label ProxyAddressLabel;
        private System.Windows.Forms.Label ProxyPortLabel;
        private System.Windows.Forms.NumericUpDown ProxyPortUpDown;
        private System.Windows.Forms.Label ProxyUserNameLabel;
        private System.Windows.Forms.TextBox ProxyUserNameTextBox;
        private System.Windows.Forms.Label ProxyPasswordLabel;
        private System.Windows.Forms.TextBox ProxyPasswordTextBox;
        private System.Windows.Forms.Label ProxyDomainLabel;
        private System.Windows.Forms.TextBox ProxyDomainTextBox;
        private System.Windows.Forms.CheckBox ProxyByPassOnLocalCheckBox;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.UseProxyCheckBox = new System.Windows.Forms.CheckBox();
            this.ProxyAddressTextBox = new System.Windows.Forms.TextBox();
            this.ProxyAddressLabel = new System.Windows.Forms.Label();
            this.ProxyPortLabel = new System.Windows.Forms.Label();
            this.ProxyPortUpDown = new System.Windows.Forms.NumericUpDown();
            this.ProxyUserNameLabel = new System.Windows.Forms.Label();
            this.ProxyUserNameTextBox = new System.Windows.Forms.TextBox();
            this.ProxyPasswordLabel = new System.Windows.Forms.Label();
            this.ProxyPasswordTextBox = new System.Windows.Forms.TextBox();
            this.ProxyDomainLabel = new System.Windows.Forms.Label();
            this.ProxyDomainTextBox = new System.Windows.Forms.TextBox();
            this.ProxyByPassOnLocalCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.ProxyPortUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // UseProxyCheckBox
            // 
            this.UseProxyCheckBox.AutoSize = true;
            this.UseProxyCheckBox.Location = new System.Drawing.Point(0, 3);
            this.UseProxyCheckBox.Name = ProcessPatcher.DecryptString(20992);
            this.UseProxyCheckBox.Size = new System.Drawing.Size(73, 17);
            this.UseProxyCheckBox.TabIndex = 0;
            this.UseProxyCheckBox.Text = ProcessPatcher.DecryptString(21018);
            this.UseProxyCheckBox.UseVisualStyleBackColor = true;
            this.UseProxyCheckBox.CheckedChanged += new System.EventHandler(this.Proxy_CheckedChanged);
            // 
            // ProxyAddressTextBox
            // 
            this.ProxyAddressTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ProxyAddressTextBox.Location = new System.Drawing.Point(1, 43);
            this.ProxyAddressTextBox.Name = ProcessPatcher.DecryptString(21040);
            this.ProxyAddressTextBox.Size = new System.Drawing.Size(306, 20);
            this.ProxyAddressTextBox.TabIndex = 2;
            // 
            // ProxyAddressLabel
            // 
            this.ProxyAddressLabel.AutoSize = true;
            this.ProxyAddressLabel.Location = new System.Drawing.Point(0, 27);
            this.ProxyAddressLabel.Name = ProcessPatcher.DecryptString(21074);
            this.ProxyAddressLabel.Size = new System.Drawing.Size(77, 13);
            this.ProxyAddressLabel.TabIndex = 1;
            this.ProxyAddressLabel.Text = ProcessPatcher.DecryptString(21090);
            // 
            // ProxyPortLabel
            // 
            this.ProxyPortLabel.AutoSize = true;
            this.ProxyPortLabel.Location = new System.Drawing.Point(0, 73);
            this.ProxyPortLabel.Name = ProcessPatcher.DecryptString(21122);
            this.ProxyPortLabel.Size = new System.Drawing.Size(58, 13);
            this.ProxyPortLabel.TabIndex = 3;
            this.ProxyPortLabel.Text = ProcessPatcher.DecryptString(21138);
            // 
            // ProxyPortUpDown
            // 
            this.ProxyPortUpDown.Location = new System.Drawing.Point(3, 90);
            this.ProxyPortUpDown.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.ProxyPortUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ProxyPortUpDown.Name = ProcessPatcher.DecryptString(21164);
            this.ProxyPortUpDown.Size = new System.Drawing.Size(88, 20);
            this.ProxyPortUpDown.TabIndex = 4;
            this.ProxyPortUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ProxyUserNameLabel
            // 
            this.ProxyUserNameLabel.AutoSize = true;
            this.ProxyUserNameLabel.Location = new System.Drawing.Point(1, 169);
            this.ProxyUserNameLabel.Name = ProcessPatcher.DecryptString(21192);
            this.ProxyUserNameLabel.Size = new System.Drawing.Size(63, 13);
            this.ProxyUserNameLabel.TabIndex = 6;
            this.ProxyUserNameLabel.Text = ProcessPatcher.DecryptString(21208);
            // 
            // ProxyUserNameTextBox
            // 
            this.ProxyUserNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ProxyUserNameTextBox.Location = new System.Drawing.Point(2, 185);
            this.ProxyUserNameTextBox.Name = ProcessPatcher.DecryptString(21232);
            this.ProxyUserNameTextBox.Size = new System.Drawing.Size(306, 20);
            this.ProxyUserNameTextBox.TabIndex = 7;
            // 
            // ProxyPasswordLabel
            // 
            this.ProxyPasswordLabel.AutoSize = true;
            this.ProxyPasswordLabel.Location = new System.Drawing.Point(0, 211);
            this.ProxyPasswordLabel.Name = ProcessPatcher.DecryptString(21258);
            this.ProxyPasswordLabel.Size = new System.Drawing.Size(56, 13);
            this.ProxyPasswordLabel.TabIndex = 8;
            this.ProxyPasswordLabel.Text = ProcessPatcher.DecryptString(21274);
            // 
            // ProxyPasswordTextBox
            // 
            this.ProxyPasswordTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ProxyPasswordTextBox.Location = new System.Drawing.Point(2, 227);
            this.ProxyPasswordTextBox.Name = ProcessPatcher.DecryptString(21296);
            this.ProxyPasswordTextBox.Size = new System.Drawing.Size(306, 20);
            this.ProxyPasswordTextBox.TabIndex = 9;
            // 
            // ProxyDomainLabel
            // 
            this.ProxyDomainLabel.AutoSize = true;
            this.ProxyDomainLabel.Location = new System.Drawing.Point(0, 258);
            this.ProxyDomainLabel.Name = ProcessPatcher.DecryptString(21322);
            this.ProxyDomainLabel.Size = new System.Drawing.Size(46, 13);
            this.ProxyDomainLabel.TabIndex = 10;
            this.ProxyDomainLabel.Text = ProcessPatcher.DecryptString(21338);
            // 
            // ProxyDomainTextBox
            // 
            this.ProxyDomainTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ProxyDomainTextBox.Location = new System.Drawing.Point(1, 274);
            this.ProxyDomainTextBox.Name = ProcessPatcher.DecryptString(21356);
            this.ProxyDomainTextBox.Size = new System.Drawing.Size(306, 20);
            this.ProxyDomainTextBox.TabIndex = 11;
            // 
            // ProxyByPassOnLocalCheckBox
            // 
            this.ProxyByPassOnLocalCheckBox.AutoSize = true;
            this.ProxyByPassOnLocalCheckBox.Location = new System.Drawing.Point(1, 131);
            this.ProxyByPassOnLocalCheckBox.Name = ProcessPatcher.DecryptString(21378);
            this.ProxyByPassOnLocalCheckBox.Size = new System.Drawing.Size(100, 17);
            this.ProxyByPassOnLocalCheckBox.TabIndex = 5;
            this.ProxyByPassOnLocalCheckBox.Text = ProcessPatcher.DecryptString(21400);
            this.ProxyByPassOnLocalCheckBox.UseVisualStyleBackColor = true;
            // 
            // Proxy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ProxyDomainTextBox);
            this.Controls.Add(this.ProxyPasswordTextBox);
            this.Controls.Add(this.ProxyUserNameTextBox);
            this.Controls.Add(this.ProxyAddressTextBox);
            this.Controls.Add(this.ProxyByPassOnLocalCheckBox);
            this.Controls.Add(this.ProxyDomainLabel);
            this.Controls.Add(this.ProxyPasswordLabel);
            this.Controls.Add(this.ProxyUserNameLabel);
            this.Controls.Add(this.ProxyPortUpDown);
            this.Controls.Add(this.ProxyPortLabel);
            this.Controls.Add(this.ProxyAddressLabel);
            this.Controls.Add(this.UseProxyCheckBox);
            this.Name = ProcessPatcher.DecryptString(21434);
            this.Size = new System.Drawing.Size(308, 308);
            ((System.ComponentModel.ISupportInitialize)(this.ProxyPortUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
