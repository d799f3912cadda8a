namespace DALTEDOR
{
    partial class SearchAdvancedForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private global::Controls.ImageButton btnOk;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton rdoBefore;
        private System.Windows.Forms.RadioButton rdoAfter;
        private System.Windows.Forms.RadioButton rdoAnytime;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton rdoOver;
        private System.Windows.Forms.RadioButton rdoRange;
        private System.Windows.Forms.RadioButton rdoUnder;
        private System.Windows.Forms.RadioButton rdoAnyLength;
        private global::Controls.ImageButton btnCancel;
        private System.Windows.Forms.GroupBox gbDuration;
        private System.Windows.Forms.GroupBox gbDownloadDate;

        #region Windows form designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.rdoBefore = new System.Windows.Forms.RadioButton();
            this.rdoAfter = new System.Windows.Forms.RadioButton();
            this.rdoAnytime = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.rdoRange = new System.Windows.Forms.RadioButton();
            this.rdoUnder = new System.Windows.Forms.RadioButton();
            this.rdoAnyLength = new System.Windows.Forms.RadioButton();
            this.rdoOver = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.btnCancel = new global::Controls.ImageButton();
            this.btnOk = new global::Controls.ImageButton();
            this.gbDuration = new System.Windows.Forms.GroupBox();
            this.gbDownloadDate = new System.Windows.Forms.GroupBox();
            this.panBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            this.gbDuration.SuspendLayout();
            this.gbDownloadDate.SuspendLayout();
            this.SuspendLayout();
            // 
            // labTitle
            // 
            this.labTitle.AccessibleDescription = "";
            this.labTitle.Size = new System.Drawing.Size(122, 16);
            this.labTitle.Text = "Advanced search";
            // 
            // panBottom
            // 
            this.panBottom.Controls.Add(this.btnOk);
            this.panBottom.Controls.Add(this.btnCancel);
            this.panBottom.Location = new System.Drawing.Point(0, 207);
            this.panBottom.Size = new System.Drawing.Size(365, 46);
            // 
            // rdoBefore
            // 
            this.rdoBefore.AccessibleDescription = "";
            this.rdoBefore.AutoSize = true;
            this.rdoBefore.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F);
            this.rdoBefore.Location = new System.Drawing.Point(20, 71);
            this.rdoBefore.Name = "rdoBefore";
            this.rdoBefore.Size = new System.Drawing.Size(87, 18);
            this.rdoBefore.TabIndex = 1;
            this.rdoBefore.Text = "Older than";
            this.rdoBefore.UseVisualStyleBackColor = true;
            this.rdoBefore.CheckedChanged += new System.EventHandler(this.rdoDownloadDate_CheckedChanged);
            // 
            // rdoAfter
            // 
            this.rdoAfter.AccessibleDescription = "";
            this.rdoAfter.AutoSize = true;
            this.rdoAfter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F);
            this.rdoAfter.Location = new System.Drawing.Point(20, 95);
            this.rdoAfter.Name = "rdoAfter";
            this.rdoAfter.Size = new System.Drawing.Size(131, 18);
            this.rdoAfter.TabIndex = 2;
            this.rdoAfter.Text = "Newer than or equal";
            this.rdoAfter.UseVisualStyleBackColor = true;
            this.rdoAfter.CheckedChanged += new System.EventHandler(this.rdoDownloadDate_CheckedChanged);
            // 
            // rdoAnytime
            // 
            this.rdoAnytime.AccessibleDescription = "";
            this.rdoAnytime.AutoSize = true;
            this.rdoAnytime.Checked = true;
            this.rdoAnytime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F);
            this.rdoAnytime.Location = new System.Drawing.Point(20, 47);
            this.rdoAnytime.Name = "rdoAnytime";
            this.rdoAnytime.Size = new System.Drawing.Size(71, 18);
            this.rdoAnytime.TabIndex = 0;
            this.rdoAnytime.TabStop = true;
            this.rdoAnytime.Text = "Anytime";
            this.rdoAnytime.UseVisualStyleBackColor = true;
            this.rdoAnytime.CheckedChanged += new System.EventHandler(this.rdoDownloadDate_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AccessibleDescription = "";
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F);
            this.label3.Location = new System.Drawing.Point(17, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(247, 14);
            this.label3.TabIndex = 0;
            this.label3.Text = "Find downloads that were created or changed";
            // 
            // rdoRange
            // 
            this.rdoRange.AccessibleDescription = "";
            this.rdoRange.AutoSize = true;
            this.rdoRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F);
            this.rdoRange.Location = new System.Drawing.Point(160, 91);
            this.rdoRange.Name = "rdoRange";
            this.rdoRange.Size = new System.Drawing.Size(104, 18);
            this.rdoRange.TabIndex = 3;
            this.rdoRange.Text = "Over --- Under";
            this.rdoRange.UseVisualStyleBackColor = true;
            this.rdoRange.Visible = false;
            this.rdoRange.CheckedChanged += new System.EventHandler(this.rdoDuration_CheckedChanged);
            // 
            // rdoUnder
            // 
            this.rdoUnder.AccessibleDescription = "";
            this.rdoUnder.AutoSize = true;
            this.rdoUnder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F);
            this.rdoUnder.Location = new System.Drawing.Point(20, 67);
            this.rdoUnder.Name = "rdoUnder";
            this.rdoUnder.Size = new System.Drawing.Size(100, 18);
            this.rdoUnder.TabIndex = 1;
            this.rdoUnder.Text = "Less than ---";
            this.rdoUnder.UseVisualStyleBackColor = true;
            this.rdoUnder.CheckedChanged += new System.EventHandler(this.rdoDuration_CheckedChanged);
            // 
            // rdoAnyLength
            // 
            this.rdoAnyLength.AccessibleDescription = "";
            this.rdoAnyLength.AutoSize = true;
            this.rdoAnyLength.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F);
            this.rdoAnyLength.Location = new System.Drawing.Point(20, 91);
            this.rdoAnyLength.Name = "rdoAnyLength";
            this.rdoAnyLength.Size = new System.Drawing.Size(121, 18);
            this.rdoAnyLength.TabIndex = 2;
            this.rdoAnyLength.Text = "Over --- And Under";
            this.rdoAnyLength.UseVisualStyleBackColor = true;
            this.rdoAnyLength.CheckedChanged += new System.EventHandler(this.rdoDuration_CheckedChanged);
            // 
            // rdoOver
            // 
            this.rdoOver.AccessibleDescription = "";
            this.rdoOver.AutoSize = true;
            this.rdoOver.Checked = true;
            this.rdoOver.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F);
            this.rdoOver.Location = new System.Drawing.Point(20, 43);
            this.rdoOver.Name = "rdoOver";
            this.rdoOver.Size = new System.Drawing.Size(91, 18);
            this.rdoOver.TabIndex = 0;
            this.rdoOver.TabStop = true;
            this.rdoOver.Text = "Greater than";
            this.rdoOver.UseVisualStyleBackColor = true;
            this.rdoOver.CheckedChanged += new System.EventHandler(this.rdoDuration_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AccessibleDescription = "";
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F);
            this.label2.Location = new System.Drawing.Point(17, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(195, 14);
            this.label2.TabIndex = 0;
            this.label2.Text = "Find downloads that are the length of";
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = "";
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.ButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.btnCancel.Image = global::DALTEDOR.Properties.Resources.btn_close_blue;
            this.btnCancel.InitPressEffect = 0;
            this.btnCancel.Location = new System.Drawing.Point(241, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 27);
            this.btnCancel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnCancel.TabIndex = 7;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "gradientButton1";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.CancelClick);
            // 
            // btnOk
            // 
            this.btnOk.AccessibleDescription = "";
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.ButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.btnOk.Image = global::DALTEDOR.Properties.Resources.btn_close_blue;
            this.btnOk.InitPressEffect = 0;
            this.btnOk.Location = new System.Drawing.Point(105, 10);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 27);
            this.btnOk.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnOk.TabIndex = 7;
            this.btnOk.TabStop = false;
            this.btnOk.Text = "gradientButton1";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // gbDuration
            // 
            this.gbDuration.AccessibleDescription = "";
            this.gbDuration.Controls.Add(this.rdoRange);
            this.gbDuration.Controls.Add(this.label2);
            this.gbDuration.Controls.Add(this.rdoOver);
            this.gbDuration.Controls.Add(this.rdoUnder);
            this.gbDuration.Controls.Add(this.rdoAnyLength);
            this.gbDuration.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F);
            this.gbDuration.Location = new System.Drawing.Point(22, 60);
            this.gbDuration.Name = "gbDuration";
            this.gbDuration.Size = new System.Drawing.Size(319, 126);
            this.gbDuration.TabIndex = 12;
            this.gbDuration.TabStop = false;
            this.gbDuration.Text = "Length of the download in hours";
            this.gbDuration.Visible = false;
            // 
            // gbDownloadDate
            // 
            this.gbDownloadDate.AccessibleDescription = "";
            this.gbDownloadDate.Controls.Add(this.rdoBefore);
            this.gbDownloadDate.Controls.Add(this.label3);
            this.gbDownloadDate.Controls.Add(this.rdoAfter);
            this.gbDownloadDate.Controls.Add(this.rdoAnytime);
            this.gbDownloadDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F);
            this.gbDownloadDate.Location = new System.Drawing.Point(22, 60);
            this.gbDownloadDate.Name = "gbDownloadDate";
            this.gbDownloadDate.Size = new System.Drawing.Size(319, 126);
            this.gbDownloadDate.TabIndex = 12;
            this.gbDownloadDate.TabStop = false;
            this.gbDownloadDate.Text = "Date media were downloaded";
            // 
            // SearchAdvancedForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(248)))), ((int)(((byte)(253)))));
            this.ClientSize = new System.Drawing.Size(365, 253);
            this.Controls.Add(this.gbDownloadDate);
            this.Controls.Add(this.gbDuration);
            this.Name = "SearchAdvancedForm";
            this.Controls.SetChildIndex(this.panBottom, 0);
            this.Controls.SetChildIndex(this.gbDuration, 0);
            this.Controls.SetChildIndex(this.gbDownloadDate, 0);
            this.panBottom.ResumeLayout(false);
            this.panBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            this.gbDuration.ResumeLayout(false);
            this.gbDuration.PerformLayout();
            this.gbDownloadDate.ResumeLayout(false);
            this.gbDownloadDate.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
