/*
 * Lets the user pair card-source (visitor) fields with watch list database columns in two groups
 * of three rows; the layout shows AND between rows of a group and OR between the groups.
 * InitializeControl loads the setup's search data into this control's own _searchData, fills every
 * combo box, then selects the saved pairs. IsInputValid reads all six rows back into _searchData
 * and checks them. GetSearchData hands out that object. So InitializeControl must run first, and
 * GetSearchData reflects the UI only after an IsInputValid call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dalladex.WatchListManager.Utilities;

namespace Dalladex.WatchListManager.Database.Views
{
    public partial class JDbWatchListSettings : UserControl
    {
        public JDbWatchListSettings()
        {
            InitializeComponent();
            // InitializeControl assigns into this instance, so it has to exist before that call;
            // GetSearchData later returns this same object.
            _searchData= new DbWatchListSearchData();
        }

        public void InitializeControl(DbWatchListSetup watchListSetup, CardSourceProperties cardProperties)
        {
            _searchData.Assign(watchListSetup.SearchData);
            // Filling has to come before WriteValuesToUI, which selects saved names among the
            // items loaded here.
            FillComboBoxes(GetDatabaseFieldNames(watchListSetup.ConnectionSettings), cardProperties.CardSourceDatabaseFields);         
            WriteValuesToUI();
        }

        public bool IsInputValid()
        {
            // This rewrites both criteria lists from the combo boxes, so the checks below, and any
            // later GetSearchData call, see what is on screen now rather than the values loaded at
            // start.
            ReadValuesFromUI();

            if (!_searchData.AreWatchListFieldsMapped())
            {
                Messages.ShowMessageWatchListFieldsNotValid(WlTypes.Database);
                return false;
            }

            // Both checks show the same message. The first check that fails returns false, so this
            // one runs only when the first has passed.
            if (!_searchData.AreFieldMappingsValid())
            {
                Messages.ShowMessageWatchListFieldsNotValid(WlTypes.Database);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the live instance rather than a new one, so a later IsInputValid call also
        /// changes what a caller already holds.
        /// </summary>
        public DbWatchListSearchData GetSearchData()
        {
            return _searchData;
        }



        /// <summary>
        /// Each of the six rows gets card fields in its visitor box and database column names in
        /// its watch list box; either list may be empty.
        /// </summary>
        private void FillComboBoxes(List<string> watchListFields, List<string> cardFields)
        {
            
            MiscUtilities.FillComboBox(cboVisitorFieldsGroup1_1, cardFields);
            MiscUtilities.FillComboBox(cboWatchListFieldsGroup1_1, watchListFields);

            MiscUtilities.FillComboBox(cboVisitorFieldsGroup1_2, cardFields);
            MiscUtilities.FillComboBox(cboWatchListFieldsGroup1_2, watchListFields);

            MiscUtilities.FillComboBox(cboVisitorFieldsGroup1_3, cardFields);
            MiscUtilities.FillComboBox(cboWatchListFieldsGroup1_3, watchListFields);

            MiscUtilities.FillComboBox(cboVisitorFieldsGroup2_1, cardFields);
            MiscUtilities.FillComboBox(cboWatchListFieldsGroup2_1, watchListFields);

            MiscUtilities.FillComboBox(cboVisitorFieldsGroup2_2, cardFields);
            MiscUtilities.FillComboBox(cboWatchListFieldsGroup2_2, watchListFields);

            MiscUtilities.FillComboBox(cboVisitorFieldsGroup2_3, cardFields);
            MiscUtilities.FillComboBox(cboWatchListFieldsGroup2_3, watchListFields);
        }

        private void WriteValuesToUI()
        {
            // At most three entries per group are shown, Value in the visitor box and Name in the
            // watch list box; later entries are ignored. With two entries in SearchCriteria1, rows
            // 1_1 and 1_2 are set and row 1_3 keeps whatever FillComboBoxes left.
            var count = _searchData.SearchCriteria1.Count;
            var index = 0;
            if (index < count)
            {
                MiscUtilities.SelectComboBoxValue(cboVisitorFieldsGroup1_1, _searchData.SearchCriteria1[index].Value);
                MiscUtilities.SelectComboBoxValue(cboWatchListFieldsGroup1_1, _searchData.SearchCriteria1[index].Name);
                ++index;
            }

            if (index < count)
            {
                MiscUtilities.SelectComboBoxValue(cboVisitorFieldsGroup1_2, _searchData.SearchCriteria1[index].Value);
                MiscUtilities.SelectComboBoxValue(cboWatchListFieldsGroup1_2, _searchData.SearchCriteria1[index].Name);
                ++index;
            }
            if (index < count)
            {
                MiscUtilities.SelectComboBoxValue(cboVisitorFieldsGroup1_3, _searchData.SearchCriteria1[index].Value);
                // No increment is needed after the last row of a group.
                MiscUtilities.SelectComboBoxValue(cboWatchListFieldsGroup1_3, _searchData.SearchCriteria1[index].Name);
            }


            // The same steps repeat for the second group, starting again from index 0.
            count = _searchData.SearchCriteria2.Count;
            index = 0;
            if (index < count)
            {
                MiscUtilities.SelectComboBoxValue(cboVisitorFieldsGroup2_1, _searchData.SearchCriteria2[index].Value);
                MiscUtilities.SelectComboBoxValue(cboWatchListFieldsGroup2_1, _searchData.SearchCriteria2[index].Name);
                ++index;
            }

            if (index < count)
            {
                MiscUtilities.SelectComboBoxValue(cboVisitorFieldsGroup2_2, _searchData.SearchCriteria2[index].Value);
                MiscUtilities.SelectComboBoxValue(cboWatchListFieldsGroup2_2, _searchData.SearchCriteria2[index].Name);
                ++index;
            }
            if (index < count)
            {
                MiscUtilities.SelectComboBoxValue(cboVisitorFieldsGroup2_3, _searchData.SearchCriteria2[index].Value);
                MiscUtilities.SelectComboBoxValue(cboWatchListFieldsGroup2_3, _searchData.SearchCriteria2[index].Name);
            }
        }

        private void ReadValuesFromUI()
        {
            // Three pairs are always built for each group, even for rows with nothing selected, so
            // both saved lists always hold three entries.
            var list = new List<NameValuePair>();
            list.Add(new NameValuePair()
                         {
                             Value = cboVisitorFieldsGroup1_1.Text,
                             Name = cboWatchListFieldsGroup1_1.Text
                         });
            list.Add(new NameValuePair()
            {
                Value = cboVisitorFieldsGroup1_2.Text,
                Name = cboWatchListFieldsGroup1_2.Text
            });
            list.Add(new NameValuePair()
            {
                Value = cboVisitorFieldsGroup1_3.Text,
                Name = cboWatchListFieldsGroup1_3.Text
            });

            _searchData.SearchCriteria1 = list;


            list = new List<NameValuePair>();
            list.Add(new NameValuePair()
            {
                Value = cboVisitorFieldsGroup2_1.Text,
                Name = cboWatchListFieldsGroup2_1.Text
            });
            list.Add(new NameValuePair()
            {
                Value = cboVisitorFieldsGroup2_2.Text,
                Name = cboWatchListFieldsGroup2_2.Text
            });
            list.Add(new NameValuePair()
            {
                Value = cboVisitorFieldsGroup2_3.Text,
                Name = cboWatchListFieldsGroup2_3.Text
            });

            _searchData.SearchCriteria2 = list;
        }

        /// <summary>
        /// Returns an empty list when the settings are null, the connection string or table name is
        /// empty, or any exception occurs. The watch list boxes are then left empty, and
        /// InitializeControl does not fail.
        /// </summary>
        private static List<string> GetDatabaseFieldNames(DbWatchListConnectionSettings connectionSettings)
        {
            if (connectionSettings == null || string.IsNullOrEmpty(connectionSettings.ConnectionString) || string.IsNullOrEmpty(connectionSettings.TableName))
            {
                return new List<string>();
            }

            try
            {
                var dataSet = DbUtiities.GetColumnsDataSet(connectionSettings);

                var list = new List<string>();
                // Only the first table of the returned data set is read. Columns whose .NET type
                // name matches one of the constants below are skipped, and the rest are added by
                // name in column order.
                foreach (System.Data.DataColumn dColumn in dataSet.Tables[0].Columns) 
                {
                    var dType = dColumn.DataType.Name;
                    switch (dType)
                    {
                        case Constants.DataTypeByteArray:
                        case Constants.DataTypeDbNull:
                        case Constants.DataTypeEmpty:
                        case Constants.DataTypeObject:
                        case Constants.DataTypeSByteArray:
                            break;
                        default:
                            list.Add(dColumn.ColumnName);
                            break;
                    }
                }

                return list;
            }
            catch (Exception)
            {
                return new List<string>();
            }
        }


        /// <summary>
        /// Shows a fixed note about date fields; which button the user clicks is ignored.
        /// </summary>
        private void linkNote_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show("Date comparison is only supported for MS Access and MS SQL Server based Watch List databases. The field type of the date comparison fields should be Date/Time."
                 , "Important Note For Date Comparison", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
        }

        #region User Control Designer Generated Code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblVisitorFields = new System.Windows.Forms.Label();
            this.cboVisitorFieldsGroup1_1 = new System.Windows.Forms.ComboBox();
            this.cboVisitorFieldsGroup1_2 = new System.Windows.Forms.ComboBox();
            this.cboVisitorFieldsGroup1_3 = new System.Windows.Forms.ComboBox();
            this.cboVisitorFieldsGroup2_1 = new System.Windows.Forms.ComboBox();
            this.cboVisitorFieldsGroup2_2 = new System.Windows.Forms.ComboBox();
            this.cboVisitorFieldsGroup2_3 = new System.Windows.Forms.ComboBox();
            this.cboWatchListFieldsGroup1_1 = new System.Windows.Forms.ComboBox();
            this.cboWatchListFieldsGroup1_2 = new System.Windows.Forms.ComboBox();
            this.cboWatchListFieldsGroup1_3 = new System.Windows.Forms.ComboBox();
            this.cboWatchListFieldsGroup2_1 = new System.Windows.Forms.ComboBox();
            this.cboWatchListFieldsGroup2_2 = new System.Windows.Forms.ComboBox();
            this.cboWatchListFieldsGroup2_3 = new System.Windows.Forms.ComboBox();
            this.lblWatchListFields = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.linkNote = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // lblVisitorFields
            // 
            this.lblVisitorFields.AutoSize = true;
            this.lblVisitorFields.Font = new System.Drawing.Font("Arial", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVisitorFields.Location = new System.Drawing.Point(0, 0);
            this.lblVisitorFields.Name = "lblVisitorFields";
            this.lblVisitorFields.Size = new System.Drawing.Size(133, 14);
            this.lblVisitorFields.TabIndex = 1;
            this.lblVisitorFields.Text = "Visitor Database Fields";
            // 
            // cboVisitorFieldsGroup1_1
            // 
            this.cboVisitorFieldsGroup1_1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboVisitorFieldsGroup1_1.FormattingEnabled = true;
            this.cboVisitorFieldsGroup1_1.Location = new System.Drawing.Point(0, 22);
            this.cboVisitorFieldsGroup1_1.Name = "cboVisitorFieldsGroup1_1";
            this.cboVisitorFieldsGroup1_1.Size = new System.Drawing.Size(211, 22);
            this.cboVisitorFieldsGroup1_1.TabIndex = 3;
            // 
            // cboVisitorFieldsGroup1_2
            // 
            this.cboVisitorFieldsGroup1_2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboVisitorFieldsGroup1_2.FormattingEnabled = true;
            this.cboVisitorFieldsGroup1_2.Location = new System.Drawing.Point(0, 52);
            this.cboVisitorFieldsGroup1_2.Name = "cboVisitorFieldsGroup1_2";
            this.cboVisitorFieldsGroup1_2.Size = new System.Drawing.Size(211, 22);
            this.cboVisitorFieldsGroup1_2.TabIndex = 6;
            // 
            // cboVisitorFieldsGroup1_3
            // 
            this.cboVisitorFieldsGroup1_3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboVisitorFieldsGroup1_3.FormattingEnabled = true;
            this.cboVisitorFieldsGroup1_3.Location = new System.Drawing.Point(0, 82);
            this.cboVisitorFieldsGroup1_3.Name = "cboVisitorFieldsGroup1_3";
            this.cboVisitorFieldsGroup1_3.Size = new System.Drawing.Size(211, 22);
            this.cboVisitorFieldsGroup1_3.TabIndex = 9;
            // 
            // cboVisitorFieldsGroup2_1
            // 
            this.cboVisitorFieldsGroup2_1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboVisitorFieldsGroup2_1.FormattingEnabled = true;
            this.cboVisitorFieldsGroup2_1.Location = new System.Drawing.Point(0, 145);
            this.cboVisitorFieldsGroup2_1.Name = "cboVisitorFieldsGroup2_1";
            this.cboVisitorFieldsGroup2_1.Size = new System.Drawing.Size(211, 22);
            this.cboVisitorFieldsGroup2_1.TabIndex = 12;
            // 
            // cboVisitorFieldsGroup2_2
            // 
            this.cboVisitorFieldsGroup2_2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboVisitorFieldsGroup2_2.FormattingEnabled = true;
            this.cboVisitorFieldsGroup2_2.Location = new System.Drawing.Point(0, 175);
            this.cboVisitorFieldsGroup2_2.Name = "cboVisitorFieldsGroup2_2";
            this.cboVisitorFieldsGroup2_2.Size = new System.Drawing.Size(211, 22);
            this.cboVisitorFieldsGroup2_2.TabIndex = 15;
            // 
            // cboVisitorFieldsGroup2_3
            // 
            this.cboVisitorFieldsGroup2_3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboVisitorFieldsGroup2_3.FormattingEnabled = true;
            this.cboVisitorFieldsGroup2_3.Location = new System.Drawing.Point(0, 205);
            this.cboVisitorFieldsGroup2_3.Name = "cboVisitorFieldsGroup2_3";
            this.cboVisitorFieldsGroup2_3.Size = new System.Drawing.Size(211, 22);
            this.cboVisitorFieldsGroup2_3.TabIndex = 18;
            // 
            // cboWatchListFieldsGroup1_1
            // 
            this.cboWatchListFieldsGroup1_1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWatchListFieldsGroup1_1.FormattingEnabled = true;
            this.cboWatchListFieldsGroup1_1.Location = new System.Drawing.Point(329, 22);
            this.cboWatchListFieldsGroup1_1.Name = "cboWatchListFieldsGroup1_1";
            this.cboWatchListFieldsGroup1_1.Size = new System.Drawing.Size(211, 22);
            this.cboWatchListFieldsGroup1_1.TabIndex = 5;
            // 
            // cboWatchListFieldsGroup1_2
            // 
            this.cboWatchListFieldsGroup1_2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWatchListFieldsGroup1_2.FormattingEnabled = true;
            this.cboWatchListFieldsGroup1_2.Location = new System.Drawing.Point(329, 52);
            this.cboWatchListFieldsGroup1_2.Name = "cboWatchListFieldsGroup1_2";
            this.cboWatchListFieldsGroup1_2.Size = new System.Drawing.Size(211, 22);
            this.cboWatchListFieldsGroup1_2.TabIndex = 8;
            // 
            // cboWatchListFieldsGroup1_3
            // 
            this.cboWatchListFieldsGroup1_3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWatchListFieldsGroup1_3.FormattingEnabled = true;
            this.cboWatchListFieldsGroup1_3.Location = new System.Drawing.Point(329, 82);
            this.cboWatchListFieldsGroup1_3.Name = "cboWatchListFieldsGroup1_3";
            this.cboWatchListFieldsGroup1_3.Size = new System.Drawing.Size(211, 22);
            this.cboWatchListFieldsGroup1_3.TabIndex = 11;
            // 
            // cboWatchListFieldsGroup2_1
            // 
            this.cboWatchListFieldsGroup2_1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWatchListFieldsGroup2_1.FormattingEnabled = true;
            this.cboWatchListFieldsGroup2_1.Location = new System.Drawing.Point(329, 145);
            this.cboWatchListFieldsGroup2_1.Name = "cboWatchListFieldsGroup2_1";
            this.cboWatchListFieldsGroup2_1.Size = new System.Drawing.Size(211, 22);
            this.cboWatchListFieldsGroup2_1.TabIndex = 14;
            // 
            // cboWatchListFieldsGroup2_2
            // 
            this.cboWatchListFieldsGroup2_2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWatchListFieldsGroup2_2.FormattingEnabled = true;
            this.cboWatchListFieldsGroup2_2.Location = new System.Drawing.Point(329, 175);
            this.cboWatchListFieldsGroup2_2.Name = "cboWatchListFieldsGroup2_2";
            this.cboWatchListFieldsGroup2_2.Size = new System.Drawing.Size(211, 22);
            this.cboWatchListFieldsGroup2_2.TabIndex = 17;
            // 
            // cboWatchListFieldsGroup2_3
            // 
            this.cboWatchListFieldsGroup2_3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWatchListFieldsGroup2_3.FormattingEnabled = true;
            this.cboWatchListFieldsGroup2_3.Location = new System.Drawing.Point(329, 205);
            this.cboWatchListFieldsGroup2_3.Name = "cboWatchListFieldsGroup2_3";
            this.cboWatchListFieldsGroup2_3.Size = new System.Drawing.Size(211, 22);
            this.cboWatchListFieldsGroup2_3.TabIndex = 20;
            // 
            // lblWatchListFields
            // 
            this.lblWatchListFields.AutoSize = true;
            this.lblWatchListFields.Font = new System.Drawing.Font("Arial", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWatchListFields.Location = new System.Drawing.Point(329, 0);
            this.lblWatchListFields.Name = "lblWatchListFields";
            this.lblWatchListFields.Size = new System.Drawing.Size(153, 14);
            this.lblWatchListFields.TabIndex = 2;
            this.lblWatchListFields.Text = "Watch List Database Fields";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(262, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(18, 19);
            this.label1.TabIndex = 4;
            this.label1.Text = "=";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(262, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(18, 19);
            this.label2.TabIndex = 7;
            this.label2.Text = "=";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(262, 83);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(18, 19);
            this.label3.TabIndex = 10;
            this.label3.Text = "=";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(262, 146);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(18, 19);
            this.label4.TabIndex = 13;
            this.label4.Text = "=";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(262, 176);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(18, 19);
            this.label5.TabIndex = 16;
            this.label5.Text = "=";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(262, 206);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(18, 19);
            this.label6.TabIndex = 19;
            this.label6.Text = "=";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(258, 40);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 14);
            this.label7.TabIndex = 22;
            this.label7.Text = "AND";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(258, 70);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(29, 14);
            this.label8.TabIndex = 23;
            this.label8.Text = "AND";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(258, 163);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 14);
            this.label9.TabIndex = 24;
            this.label9.Text = "AND";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(258, 193);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(29, 14);
            this.label10.TabIndex = 25;
            this.label10.Text = "AND";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(256, 119);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(33, 19);
            this.label11.TabIndex = 26;
            this.label11.Text = "OR";
            // 
            // linkNote
            // 
            this.linkNote.AutoSize = true;
            this.linkNote.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkNote.Location = new System.Drawing.Point(356, 230);
            this.linkNote.Name = "linkNote";
            this.linkNote.Size = new System.Drawing.Size(184, 14);
            this.linkNote.TabIndex = 21;
            this.linkNote.TabStop = true;
            this.linkNote.Text = "Important note about date fields";
            this.linkNote.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkNote_LinkClicked);
            // 
            // JDbWatchListSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.linkNote);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblWatchListFields);
            this.Controls.Add(this.cboWatchListFieldsGroup2_3);
            this.Controls.Add(this.cboWatchListFieldsGroup2_2);
            this.Controls.Add(this.cboWatchListFieldsGroup2_1);
            this.Controls.Add(this.cboWatchListFieldsGroup1_3);
            this.Controls.Add(this.cboWatchListFieldsGroup1_2);
            this.Controls.Add(this.cboWatchListFieldsGroup1_1);
            this.Controls.Add(this.cboVisitorFieldsGroup2_3);
            this.Controls.Add(this.cboVisitorFieldsGroup2_2);
            this.Controls.Add(this.cboVisitorFieldsGroup2_1);
            this.Controls.Add(this.cboVisitorFieldsGroup1_3);
            this.Controls.Add(this.cboVisitorFieldsGroup1_2);
            this.Controls.Add(this.cboVisitorFieldsGroup1_1);
            this.Controls.Add(this.lblVisitorFields);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "JDbWatchListSettings";
            this.Size = new System.Drawing.Size(548, 296);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
