/*
 * Borderless form holding one MoveTransControl. It raises MoveTransControlChangedEvent with that
 * control each time the control is resized or moved, so subscribers can follow its bounds.
 * InitializeComponent must run before ResetPosAndSize and the handler hookups, because both need
 * MoveControl to exist.
 */
using System;
using System.Windows.Forms;

namespace DALTEDOR
{
    public partial class MoveTransForm : Form
    {
        public delegate void MoveTransControlChangedDelegate( Control control );
        public event MoveTransControlChangedDelegate MoveTransControlChangedEvent;

        public MoveTransForm()
        {
            InitializeComponent();

            ResetPosAndSize();

            MoveControl.Resize += delegate 
            { 
                // Checked on each raise, so a move with no subscriber does nothing.
                if(MoveTransControlChangedEvent != null)
                    MoveTransControlChangedEvent( MoveControl ); 
            };


            MoveControl.LocationChanged += delegate
            {
                if (MoveTransControlChangedEvent != null)
                    MoveTransControlChangedEvent(MoveControl);
            };

        }

        private void MoveTransControl_Resized(object sender, EventArgs e)
        {
            // Stretches MoveControl to the form's full width and height.
            MoveControl.Width = this.Width;
            MoveControl.Height = this.Height;
        }

        public void ResetPosAndSize()
        {
            MoveControl.ResetPosAndSize();
        }
    }
}
