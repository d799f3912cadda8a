/*
 * Lets the user pick a download-date filter and a duration filter with radio buttons, where each
 * option's code is the button's TabIndex within its group box. The constructor checks the buttons
 * matching the codes it is given, the CheckedChanged handlers write the chosen button's TabIndex
 * back into the fields, and callers read Duration and DownloadDate after OK sets DialogResult.
 */
using System;
using System.Windows.Forms;
using Builders;

namespace DALTEDOR
{
    public partial class SearchAdvancedForm : CMMBaseForm
    {
        private int _Duration;
        private int _DownloadDate;

        public SearchAdvancedForm(int iDuration, int iDownloadDate)
        {
            this.InitializeComponent();
            h.Translator.TranslateControl(this);

            this._Duration = iDuration;
            this._DownloadDate = iDownloadDate;

            // Checking a button here raises its CheckedChanged handler, which writes the same code
            // back. If no button matches, for example a date code of 5, the designer default stays
            // checked but the field keeps 5.
            this.SetChecked(gbDuration, iDuration);
            this.SetChecked(gbDownloadDate, iDownloadDate);

            this.LoadResources();
        }

        /// <summary>
        /// Loads the resources.
        /// </summary>
        private void LoadResources()
        {
            HoverImageHandler handler = null;

            handler = new HoverImageHandler(btnOk);
            handler.SetMouseDownImage(DALTEDOR.Properties.Resources.gradientbutton_bgp);
            handler.SetMouseEnterImage(DALTEDOR.Properties.Resources.gradientbutton_bgh);
            handler.SetMouseLeaveImage(DALTEDOR.Properties.Resources.btn_close_blue);
            handler.SetMouseUpImage(DALTEDOR.Properties.Resources.btn_close_blue);

            handler = new HoverImageHandler(btnCancel);
            handler.SetMouseDownImage(DALTEDOR.Properties.Resources.gradientbutton_bgp);
            handler.SetMouseEnterImage(DALTEDOR.Properties.Resources.gradientbutton_bgh);
            handler.SetMouseLeaveImage(DALTEDOR.Properties.Resources.btn_close_blue);
            handler.SetMouseUpImage(DALTEDOR.Properties.Resources.btn_close_blue);
        }

        /// <summary>
        /// Check control by tab index.
        /// </summary>
        private void SetChecked(Control box, int tabIndex)
        {
            foreach (Control control in box.Controls)
            {
                // The type test is needed because the group's labels also have TabIndex 0, so a
                // code of 0 would otherwise stop the loop on a label.
                if (control is RadioButton && tabIndex == control.TabIndex)
                {
                    (control as RadioButton).Checked = true;
                    break;
                }
            }
        }

        private void CancelClick(object sender, EventArgs e)
        {
            // DialogResult stays unset, so a modal caller sees Cancel and should ignore the
            // fields.
            this.Close();
        }

        private void rdoDuration_CheckedChanged(object sender, EventArgs e)
        {
            // Date codes are 0 Anytime, 1 Older than, 2 Newer. Duration codes are 0 Greater, 1
            // Less, 2 Over-and-under, 3 Range. Checked is not tested, so this also runs for the
            // button being cleared.
            this._Duration = (sender as Control).TabIndex;
        }

        public int Duration
        {
            get { return _Duration; }
            set { _Duration = value; }
        }

        public int DownloadDate
        {
            get { return _DownloadDate; }
            set { _DownloadDate = value; }
        }

        private void rdoDownloadDate_CheckedChanged(object sender, EventArgs e)
        {
            _DownloadDate = ((Control)sender).TabIndex;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
