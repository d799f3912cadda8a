/*
 * Picture box whose image follows the PlayMediaState held in CurrentState. SetState stores a state
 * and shows its resting image. The mouse overrides show a highlighted image on enter and press,
 * and restore the resting image on release and leave. Only Playing uses the play images, while
 * Pause and Stop both use the stop images. A click never changes the state here, so callers must
 * call SetState.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DALTEDOR;

namespace MediaButtons
{
    internal class PlayButton : PictureBox
    {

        #region public:

        public PlayButton()
        {
            // Starts on the stop image, which matches the default Stop value of CurrentState.
            this.Image  = DALTEDOR.Properties.Resources.BtnStop;
            // AutoSize makes the control take the size of its image.
            this.SizeMode = PictureBoxSizeMode.AutoSize;
        }

        /// <summary>
        /// Stores the state before setButtonPicture reads it, and the image changes at once even
        /// while the pointer is over the button.
        /// </summary>
        public void SetState( PlayMediaState val )
        {
            CurrentState = val;
            setButtonPicture();
        }

        public PlayMediaState GetState()
        {
            return CurrentState;
        }

        #endregion public:



        #region protected:

    
        /// <summary>
        /// Hover shows the highlighted image for the current state, and the base call still raises
        /// MouseEnter for subscribers.
        /// </summary>
        protected override void OnMouseEnter( System.EventArgs ea )
        {
            switch ( CurrentState )
            { 
                case PlayMediaState.Playing:
                    this.Image = DALTEDOR.Properties.Resources.BtnPlayH;
                    break;
                case PlayMediaState.Pause:
                    this.Image = DALTEDOR.Properties.Resources.BtnStopH;
                    break;
                case PlayMediaState.Stop:
                    this.Image = DALTEDOR.Properties.Resources.BtnStopH;
                    break;
            }
        
            base.OnMouseEnter( ea );
        }

  
        /// <summary>
        /// A press shows the same highlighted image as hovering.
        /// </summary>
        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs mea)
        {
            switch ( CurrentState )
            {
                case PlayMediaState.Playing:
                    this.Image = DALTEDOR.Properties.Resources.BtnPlayH;
                    break;
                case PlayMediaState.Pause:
                    this.Image = DALTEDOR.Properties.Resources.BtnStopH;
                    break;
                case PlayMediaState.Stop:
                    this.Image = DALTEDOR.Properties.Resources.BtnStopH;
                    break;
            }
            
            base.OnMouseDown( mea );
        }

        /// <summary>
        /// A release returns to the resting image even if the pointer is still over the control.
        /// </summary>
        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs mea)
        {
            switch ( CurrentState )
            {
                case PlayMediaState.Playing:
                    this.Image = DALTEDOR.Properties.Resources.BtnPlay;
                    break;
                case PlayMediaState.Pause:
                    this.Image = DALTEDOR.Properties.Resources.BtnStop;
                    break;
                case PlayMediaState.Stop:
                    this.Image = DALTEDOR.Properties.Resources.BtnStop;
                    break;
            }
            
            base.OnMouseUp( mea );
        }

        /// <summary>
        /// Leaving restores the resting image, so the highlight is gone after every hover.
        /// </summary>
        protected override void OnMouseLeave(System.EventArgs ea)
        {
            switch ( CurrentState )
            {
                case PlayMediaState.Playing:
                    this.Image = DALTEDOR.Properties.Resources.BtnPlay;
                    break;
                case PlayMediaState.Pause:
                    this.Image = DALTEDOR.Properties.Resources.BtnStop;
                    break;
                case PlayMediaState.Stop:
                    this.Image = DALTEDOR.Properties.Resources.BtnStop;
                    break;
            }
            
            base.OnMouseLeave( ea );
        }

        #endregion protected:



        #region private:

        private void setButtonPicture()
        {
            switch ( CurrentState )
            {
                case PlayMediaState.Playing:
                    this.Image = DALTEDOR.Properties.Resources.BtnPlay;
                    break;
                case PlayMediaState.Pause:
                    this.Image = DALTEDOR.Properties.Resources.BtnStop;
                    break;
                case PlayMediaState.Stop:
                    this.Image = DALTEDOR.Properties.Resources.BtnStop;
                    break;
                // A state outside the three named cases leaves the current image unchanged.
                default:
                    break;
            }
        }

        #endregion private:




        #region  member variants
        
        /// <summary>
        /// This is a public field, so assigning it directly skips setButtonPicture and the image
        /// stays as it is until the next SetState call or mouse event.
        /// </summary>
        public PlayMediaState CurrentState = PlayMediaState.Stop;

        #endregion member variants

    }
}
