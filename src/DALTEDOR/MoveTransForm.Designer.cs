using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace DALTEDOR
{
    partial class MoveTransForm
    {
        private IContainer components = null;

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
            this.MoveControl = new DALTEDOR.MoveTransControl();
            this.SuspendLayout();

            this.MoveControl.BackColor = System.Drawing.Color.Blue;
            this.MoveControl.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.MoveControl.Location = new System.Drawing.Point(72, 50);
            this.MoveControl.Name = "moveTransControl1";
            this.MoveControl.Size = new System.Drawing.Size(87, 81);
            this.MoveControl.TabIndex = 0;

            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Blue;
            this.ClientSize = new System.Drawing.Size( 240, 180 );
            this.ControlBox = false;
            this.Controls.Add( this.MoveControl );
            this.Font = new Font( "Tahoma", 8F );
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "TransChangeForm";
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.Manual;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += delegate { TransparencyKey = System.Drawing.Color.Blue; };

            this.ResumeLayout(false);
        }

        internal MoveTransControl MoveControl;
    }
}
