/*
 * User control that loads the balloon on/off setting and its timeout from Settings.Default. The
 * timeout is shown in seconds and reported back in milliseconds.
 */
using System.Windows.Forms;
using DALTEDOR.Extension.Notifications;
using DALTEDOR.Extension;

namespace DALTEDOR.Extension.Notifications.UI
{
    public partial class XPBalloonOptions : UserControl
    {
        public XPBalloonOptions()
        {
            Text = "Label for VDS";
            InitializeComponent();
            
            cbEnable.Checked = Settings.Default.ShowBallon;
            // The stored timeout is in milliseconds and is shown in whole seconds, so integer
            // division turns 2500 into 2.
            nudBallonTimeout.Value = Settings.Default.BallonTimeout / 1000;
        }

        public bool ShowBallon 
        {
            get { return cbEnable.Checked; }
        }

        public int BallonTimeout 
        {
            // Turns seconds back into milliseconds, so 2 gives 2000.
            get { return ((int)nudBallonTimeout.Value) * 1000; }
        }
    }
}
