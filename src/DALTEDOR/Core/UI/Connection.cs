using System.Windows.Forms;
using DALTEDOR.Core.UI.Properties;

namespace DALTEDOR.Core.UI
{
    /// <summary>
    /// Settings view for the download engine's connection values; CoreUIExtention saves them.
    /// </summary>
    public class Connection : UserControl
    {
        private NumericUpDown numMaxRetries = new NumericUpDown();
        private NumericUpDown numMinSegmentSize = new NumericUpDown();
        private NumericUpDown numRetryDelay = new NumericUpDown();
        private NumericUpDown numMaxSegments = new NumericUpDown();

        public Connection()
        {
            Text = "Connection";
            Size = new System.Drawing.Size(308, 200);
            AddRow(0, "Max retries:", numMaxRetries, 0, 1000);
            AddRow(1, "Min segment size (bytes):", numMinSegmentSize, 1, int.MaxValue);
            AddRow(2, "Retry delay (seconds):", numRetryDelay, 0, 3600);
            AddRow(3, "Max segments:", numMaxSegments, 1, 100);

            MaxRetries = Settings.Default.MaxRetries;
            MinSegmentSize = Settings.Default.MinSegmentSize;
            RetryDelay = Settings.Default.RetryDelay;
            MaxSegments = Settings.Default.MaxSegments;
        }

        private void AddRow(int row, string caption, NumericUpDown box, int min, int max)
        {
            Label label = new Label();
            label.Text = caption;
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(0, 6 + row * 30);
            box.Minimum = min;
            box.Maximum = max;
            box.Location = new System.Drawing.Point(160, 3 + row * 30);
            box.Size = new System.Drawing.Size(100, 20);
            Controls.Add(label);
            Controls.Add(box);
        }

        public int MaxRetries
        {
            get { return (int)numMaxRetries.Value; }
            set { numMaxRetries.Value = value; }
        }

        public int MinSegmentSize
        {
            get { return (int)numMinSegmentSize.Value; }
            set { numMinSegmentSize.Value = value; }
        }

        public int RetryDelay
        {
            get { return (int)numRetryDelay.Value; }
            set { numRetryDelay.Value = value; }
        }

        public int MaxSegments
        {
            get { return (int)numMaxSegments.Value; }
            set { numMaxSegments.Value = value; }
        }
    }
}
