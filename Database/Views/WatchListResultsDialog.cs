/*
 * Displays the watch list matches for a record in a read-only grid and records whether the user
 * chose Allow or Deny. InitializeDataGrid must be called before the dialog is shown. GetResultCode
 * is read after the dialog closes and returns Cancel when neither button was clicked.
 * Double-clicking an image cell decodes its bytes and opens the picture through
 * ShowDialogs.ShowDatabaseImage.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using Dalladex.WatchListManager.Utilities;

namespace Dalladex.WatchListManager.Database.Views
{
    public partial class WatchListResultsDialog : Form
    {

        SearchResultCodes _resultCode = SearchResultCodes.Cancel;

        public WatchListResultsDialog()
        {
            InitializeComponent();
        }

        // Initializes the data grid.
        public bool InitializeDataGrid(DataSet matchingRecords)
        {
            if (matchingRecords == null) return false;

            // Bind the the search results dataset to the dgvResultsGrid datagrid.
            dgvResultsGrid.DataSource = matchingRecords.Tables[0].DefaultView;

            // Only the first table is shown. Columns the grid generated as image columns are
            // zoomed into a 100-pixel width, so pictures fit the 90-pixel rows set in the
            // designer.
            for (int i = 0; i < dgvResultsGrid.Columns.Count; i++)
            {
                if (dgvResultsGrid.Columns[i] is DataGridViewImageColumn)
                {
                    DataGridViewImageColumn imageColumn = (DataGridViewImageColumn)dgvResultsGrid.Columns[i];
                    imageColumn.ImageLayout = DataGridViewImageCellLayout.Zoom;
                    imageColumn.Width = 100;
                }
            }

            return true;
        }

        public SearchResultCodes GetResultCode()
        {
            return _resultCode;
        }

        void AllowButton_Click(object sender, EventArgs e)
        {
            _resultCode = SearchResultCodes.Allow;
            // Hiding a modal form ends its ShowDialog call, and the caller then reads _resultCode
            // and disposes the form.
            this.Hide();
        }

        void DenyButton_Click(object sender, EventArgs e)
        {
            _resultCode = SearchResultCodes.Deny;
            this.Hide();
        }

        private void dgvResultsGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs args)
        {
            int columnIndex = args.ColumnIndex;
            int rowIndex = args.RowIndex;

            // Only image cells open the viewer; double-clicks on headers or other cells do nothing.
            if (rowIndex < 0 || columnIndex < 0 || !(dgvResultsGrid.Rows[rowIndex].Cells[columnIndex] is DataGridViewImageCell)) return;

            try
            {
                // A value that is not a byte array, or data that does not decode as an image,
                // lands in the catch and the double-click is ignored.
                byte[] payload = (byte[])dgvResultsGrid.Rows[rowIndex].Cells[columnIndex].Value;
                using (MemoryStream stream = new MemoryStream(payload, 0, payload.Length))
                {
                    stream.Write(payload, 0, payload.Length);
                    stream.Position = 0;
                    Image image = Image.FromStream(stream, true);
                    ShowDialogs.ShowDatabaseImage(image);
                }
            }
            catch (Exception) { return; }
        }
    
    }
}
