using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace DALTEDOR.Extension.Notifications.UI
{
    public partial class XPBalloonOptions
    {
        private IContainer components = null;
        protected override void Dispose(bool disposing)  
        {
            if (disposing && (components != null))  
            {   components.Dispose();   }
            
            base.Dispose(disposing);
        }

        private void InitializeComponent() 
        {
            this.cbEnable = new System.Windows.Forms.CheckBox();
            this.lblBallonTimeout = new System.Windows.Forms.Label();
            this.nudBallonTimeout = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.nudBallonTimeout)).BeginInit();
            this.SuspendLayout();

            // cbEnable
            this.cbEnable.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cbEnable.AutoEllipsis = true;
            this.cbEnable.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.cbEnable.Location = new System.Drawing.Point(0, 3);
            this.cbEnable.Name = "cbEnable";
            this.cbEnable.Size = new System.Drawing.Size(294, 19);
            this.cbEnable.TabIndex = 0;
            this.cbEnable.Text = "Show ballon message when sum file succesfully created";
            this.cbEnable.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.cbEnable.UseVisualStyleBackColor = true;
            // lblBallonTimeout
            this.lblBallonTimeout .AutoSize = true;
            this.lblBallonTimeout.Location = new System.Drawing.Point(-3, 30);
            this.lblBallonTimeout.Name = "lblBallonTimeout";
            this.lblBallonTimeout.Size = new System.Drawing.Size(50, 13);
            this.lblBallonTimeout.TabIndex = 1;
            this.lblBallonTimeout.Text = "Timeout:";
            // nudBallonTimeout
            this.nudBallonTimeout.Location = new System.Drawing.Point(0, 46);
            this.nudBallonTimeout.Name = "nudBallonTimeout";
            this.nudBallonTimeout.Size = new System.Drawing.Size(120, 20);
            this.nudBallonTimeout.TabIndex = 2;

            // XPBalloonOptions
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.nudBallonTimeout);
            this.Controls.Add(this.lblBallonTimeout);
            this.Controls.Add(this.cbEnable);
            this.Name = "BalloonOptions";
            this.Size = new System.Drawing.Size(294, 150);
            ((System.ComponentModel.ISupportInitialize)(this.nudBallonTimeout)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        
        private CheckBox cbEnable;
        private Label lblBallonTimeout;
        private NumericUpDown nudBallonTimeout;
    }
}
