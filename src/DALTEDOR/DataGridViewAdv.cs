/*
 * A DataGridView subclass set up for virtual mode, with rows the user cannot add or delete,
 * reorderable columns and clipboard copy without header text. It paints data cells with only their
 * background and content. After each row is drawn, it paints the row's 1-based number into the row
 * header area, whose width grows with the number of digits in RowCount.
 */
namespace DALTEDOR
{
	using System.Collections;
	using System.Drawing;
	using System.Windows.Forms;

	using System.Data;

	public class DataGridViewAdv : DataGridView
	{
		public DataGridViewAdv()
			: base()
		{
			Name = "DataGridViewAdv";

			this.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
			this.ColumnHeadersHeight = 39;
			this.EnableHeadersVisualStyles = false;
			this.ColumnHeadersDefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.AutoGenerateColumns = false;
			this.AllowUserToOrderColumns = true;
			this.AllowUserToAddRows = false;
			this.AllowUserToDeleteRows = false;
			this.VirtualMode = true;
			this.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
			this.RowTemplate.Height = 20;
			this.DoubleBuffered = true;

			// Field initializers run before this body, so enabledRowPaint is always true here, and
			// setting EnabledRowPaint later neither attaches nor detaches this handler.
			if (enabledRowPaint)
			{
				this.RowPostPaint += new DataGridViewRowPostPaintEventHandler(DataGridViewAdv_RowPostPaint);
			}
		}

		protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
		{
			// Row -1 is the column header row and keeps default painting. For data rows, Handled
			// skips the default, so border, focus and error-icon parts are not drawn, and true
			// paints the selection background for selected cells.
			if (e.RowIndex > -1)
			{
				e.Handled = true; //draw myself
				e.PaintBackground(e.CellBounds, true);
				e.PaintContent(e.CellBounds);
			}
			base.OnCellPainting(e);
		}

		private void DataGridViewAdv_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
		{
			using (SolidBrush brush = new SolidBrush(this.RowHeadersDefaultCellStyle.ForeColor))
			{
				// Width of the row header follows the number of digits of the row count
				this.RowHeadersWidth = this.RowCount.ToString().Length * 5 + 10;




				// With 1234 rows the header is 4 * 5 + 10 = 30 pixels wide. It is filled with the
				// first cell's back colour, or its selection colour when the row is selected, so
				// at least one column must exist.
				SolidBrush aBr = null;

				if (!this.Rows[e.RowIndex].Selected)
				{
					aBr = new SolidBrush(this.Rows[e.RowIndex].Cells[0].InheritedStyle.BackColor);
				}
				else
				{
					aBr = new SolidBrush(this.Rows[e.RowIndex].Cells[0].InheritedStyle.SelectionBackColor);
				}



				e.Graphics.FillRectangle(aBr, e.RowBounds.Location.X,
											e.RowBounds.Location.Y, this.RowHeadersWidth, e.RowBounds.Height);
				aBr.Dispose();
				// The number sits 3 and 4 pixels in from the row's top-left corner, in the row's
				// font or in the grid font when the row has none.
				e.Graphics.DrawString((e.RowIndex + 1).ToString(), e.InheritedRowStyle.Font ?? this.Font,
							 brush, e.RowBounds.Location.X + 3,
							  e.RowBounds.Location.Y + 4);
			}

		}

		public bool EnabledRowPaint
		{
			get { return enabledRowPaint; }
			set { enabledRowPaint = value; }
		}

		public delegate void ProcessCmdKeyEvent(Message msg, Keys keyData);
		public event ProcessCmdKeyEvent CellKeyDown;
		public bool m_KeyDownEnable = true;
		public bool m_AcceptKeyValue = true;
		public delegate void FilterDataSourceDataViewDelegate();
		public event FilterDataSourceDataViewDelegate FilteredDataSourceDataViewEvent;
		public Hashtable m_htColumnType;
		public DataView m_dtViewColLength;
		private bool enabledRowPaint = true;
		Button button = new Button();
		private System.Windows.Forms.Timer timer;
	}
}
