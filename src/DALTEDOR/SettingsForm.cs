using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DALTEDOR.Core.Extensions;
using DALTEDOR.Core.UI;
using DALTEDOR.Extension.Notifications.UI;

namespace DALTEDOR
{
    /// <summary>
    /// Settings dialog: one tab per settings view of the core and of every extension,
    /// plus the balloon options. OK persists each extension's views and the balloon settings.
    /// </summary>
    public class SettingsForm : Form
    {
        private TabControl tabViews = new TabControl();
        private List<IUIExtension> uiExtensions = new List<IUIExtension>();
        private List<Control[]> views = new List<Control[]>();
        private XPBalloonOptions balloonOptions = new XPBalloonOptions();

        public SettingsForm(IEnumerable<IExtension> extensions)
        {
            Text = "Settings";
            ClientSize = new System.Drawing.Size(440, 400);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;

            AddExtension(new CoreUIExtention());
            foreach (IExtension extension in extensions)
            {
                AddExtension(extension.UIExtension);
            }
            AddTab(balloonOptions);

            Button btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.Location = new System.Drawing.Point(272, 368);
            btnOK.Click += new EventHandler(btnOK_Click);
            Button btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(356, 368);
            tabViews.Location = new System.Drawing.Point(4, 4);
            tabViews.Size = new System.Drawing.Size(432, 356);
            Controls.Add(tabViews);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private void AddExtension(IUIExtension uiExtension)
        {
            Control[] extensionViews = uiExtension.CreateSettingsView();
            uiExtensions.Add(uiExtension);
            views.Add(extensionViews);
            foreach (Control view in extensionViews)
            {
                AddTab(view);
            }
        }

        private void AddTab(Control view)
        {
            TabPage page = new TabPage(view.Text);
            page.Padding = new Padding(6);
            view.Dock = DockStyle.Fill;
            page.Controls.Add(view);
            tabViews.TabPages.Add(page);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < uiExtensions.Count; i++)
            {
                uiExtensions[i].PersistSettings(views[i]);
            }
            DALTEDOR.Extension.Notifications.Settings.Default.ShowBallon = balloonOptions.ShowBallon;
            DALTEDOR.Extension.Notifications.Settings.Default.BallonTimeout = balloonOptions.BallonTimeout;
            DALTEDOR.Extension.Notifications.Settings.Default.Save();
            DialogResult = DialogResult.OK;
        }
    }
}
