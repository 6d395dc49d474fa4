using System.Windows.Forms;
using Dalladex.WatchListManager.Utilities;

namespace Dalladex.WatchListManager.Database.Views
{
    public partial class JDbWatchListSettings 
    {
        private DbWatchListSearchData _searchData;
        private System.ComponentModel.IContainer components;
        private Label lblVisitorFields;
        private ComboBox cboVisitorFieldsGroup1_1;
        private ComboBox cboVisitorFieldsGroup1_2;
        private ComboBox cboVisitorFieldsGroup1_3;
        private ComboBox cboVisitorFieldsGroup2_1;
        private ComboBox cboVisitorFieldsGroup2_2;
        private ComboBox cboVisitorFieldsGroup2_3;
        private ComboBox cboWatchListFieldsGroup1_1;
        private ComboBox cboWatchListFieldsGroup1_2;
        private ComboBox cboWatchListFieldsGroup1_3;
        private ComboBox cboWatchListFieldsGroup2_1;
        private ComboBox cboWatchListFieldsGroup2_2;
        private ComboBox cboWatchListFieldsGroup2_3;
        private Label lblWatchListFields;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label label11;
        private LinkLabel linkNote;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
