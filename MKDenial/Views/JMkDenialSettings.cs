/*
 * A WinForms control where the user maps card-source (visitor) database fields to watch list
 * fields, in two groups of four pairs that the labels join with AND inside a group and OR between
 * groups. InitializeControl fills the combo boxes, and SetWatchListSettings loads stored search
 * data into them. IsInputValid reads every selection back into the shared _searchData before
 * checking it, so GetSearchData reflects the screen only after IsInputValid has run. In each group
 * the first two rows have fixed watch list names, taken from label Tags, and only rows three and
 * four let the user choose the watch list field.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dalladex.WatchListManager.MKDenial;
using Dalladex.WatchListManager.Utilities;

namespace Dalladex.WatchListManager.MKDenial.Views
{
	public class JMkDenialSettings : UserControl
	{
		private IContainer components;
		/// <summary>
		/// Search criteria shared by the write, read and validation methods and handed out by
		/// GetSearchData; it is created in the constructor, so it is never null.
		/// </summary>
		private MkDenialSearchData _searchData;
		private Label lblLastName2;
		private Label lblLastName1;
		private Label lblFirstName2;
		private Label lblFirstName1;
		private Label label11;
		private Label label10;
		private Label label9;
		private Label label8;
		private Label label7;
		private Label label6;
		private Label label5;
		private Label label4;
		private Label label3;
		private Label label2;
		private Label label1;
		private Label lblWatchListFields;
		private ComboBox cboVisitorFieldsGroup2_3;
		private ComboBox cboVisitorFieldsGroup2_2;
		private ComboBox cboVisitorFieldsGroup2_1;
		private ComboBox cboVisitorFieldsGroup1_3;
		private ComboBox cboVisitorFieldsGroup1_2;
		private ComboBox cboVisitorFieldsGroup1_1;
		private Label lblVisitorFields;
		private ComboBox cboVisitorFieldsGroup1_4;
		private ComboBox cboVisitorFieldsGroup2_4;
		private Label label12;
		private Label label13;
		private ComboBox cboWatchListGroup1_3;
		private ComboBox cboWatchListGroup1_4;
		private ComboBox cboWatchListGroup2_3;
		private ComboBox cboWatchListGroup2_4;
		private Label label14;
		private Label label15;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			lblLastName2 = new Label();
			lblLastName1 = new Label();
			lblFirstName2 = new Label();
			lblFirstName1 = new Label();
			label11 = new Label();
			label10 = new Label();
			label9 = new Label();
			label8 = new Label();
			label7 = new Label();
			label6 = new Label();
			label5 = new Label();
			label4 = new Label();
			label3 = new Label();
			label2 = new Label();
			label1 = new Label();
			lblWatchListFields = new Label();
			cboVisitorFieldsGroup2_3 = new ComboBox();
			cboVisitorFieldsGroup2_2 = new ComboBox();
			cboVisitorFieldsGroup2_1 = new ComboBox();
			cboVisitorFieldsGroup1_3 = new ComboBox();
			cboVisitorFieldsGroup1_2 = new ComboBox();
			cboVisitorFieldsGroup1_1 = new ComboBox();
			lblVisitorFields = new Label();
			cboVisitorFieldsGroup1_4 = new ComboBox();
			cboVisitorFieldsGroup2_4 = new ComboBox();
			label12 = new Label();
			label13 = new Label();
			cboWatchListGroup1_3 = new ComboBox();
			cboWatchListGroup1_4 = new ComboBox();
			cboWatchListGroup2_3 = new ComboBox();
			cboWatchListGroup2_4 = new ComboBox();
			label14 = new Label();
			label15 = new Label();
			SuspendLayout();
			// 
			// lblLastName2
			// 
			lblLastName2.AutoSize = true;
			lblLastName2.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			lblLastName2.Location = new Point(329, 203);
			lblLastName2.Name = "lblLastName2";
			lblLastName2.Size = new Size(71, 16);
			lblLastName2.TabIndex = 19;
			lblLastName2.Tag = "LastName";
			lblLastName2.Text = "Last Name";
			// 
			// lblLastName1
			// 
			lblLastName1.AutoSize = true;
			lblLastName1.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			lblLastName1.Location = new Point(329, 53);
			lblLastName1.Name = "lblLastName1";
			lblLastName1.Size = new Size(71, 16);
			lblLastName1.TabIndex = 7;
			lblLastName1.Tag = "LastName";
			lblLastName1.Text = "Last Name";
			// 
			// lblFirstName2
			// 
			lblFirstName2.AutoSize = true;
			lblFirstName2.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			lblFirstName2.Location = new Point(329, 173);
			lblFirstName2.Name = "lblFirstName2";
			lblFirstName2.Size = new Size(72, 16);
			lblFirstName2.TabIndex = 16;
			lblFirstName2.Tag = "FirstName";
			lblFirstName2.Text = "First Name";
			// 
			// lblFirstName1
			// 
			lblFirstName1.AutoSize = true;
			lblFirstName1.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			lblFirstName1.Location = new Point(329, 23);
			lblFirstName1.Name = "lblFirstName1";
			lblFirstName1.Size = new Size(72, 16);
			lblFirstName1.TabIndex = 4;
			lblFirstName1.Tag = "FirstName";
			lblFirstName1.Text = "First Name";
			// 
			// label11
			// 
			label11.AutoSize = true;
			label11.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			label11.Location = new Point(255, 146);
			label11.Name = "label11";
			label11.Size = new Size(33, 19);
			label11.TabIndex = 75;
			label11.Text = "OR";
			// 
			// label10
			// 
			label10.AutoSize = true;
			label10.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			label10.Location = new Point(258, 220);
			label10.Name = "label10";
			label10.Size = new Size(29, 14);
			label10.TabIndex = 74;
			label10.Text = "AND";
			// 
			// label9
			// 
			label9.AutoSize = true;
			label9.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			label9.Location = new Point(258, 190);
			label9.Name = "label9";
			label9.Size = new Size(29, 14);
			label9.TabIndex = 73;
			label9.Text = "AND";
			// 
			// label8
			// 
			label8.AutoSize = true;
			label8.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			label8.Location = new Point(258, 70);
			label8.Name = "label8";
			label8.Size = new Size(29, 14);
			label8.TabIndex = 72;
			label8.Text = "AND";
			// 
			// label7
			// 
			label7.AutoSize = true;
			label7.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			label7.Location = new Point(258, 40);
			label7.Name = "label7";
			label7.Size = new Size(29, 14);
			label7.TabIndex = 71;
			label7.Text = "AND";
			// 
			// label6
			// 
			label6.AutoSize = true;
			label6.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			label6.Location = new Point(263, 235);
			label6.Name = "label6";
			label6.Size = new Size(18, 19);
			label6.TabIndex = 21;
			label6.Text = "=";
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			label5.Location = new Point(263, 205);
			label5.Name = "label5";
			label5.Size = new Size(18, 19);
			label5.TabIndex = 18;
			label5.Text = "=";
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			label4.Location = new Point(263, 175);
			label4.Name = "label4";
			label4.Size = new Size(18, 19);
			label4.TabIndex = 15;
			label4.Text = "=";
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			label3.Location = new Point(262, 83);
			label3.Name = "label3";
			label3.Size = new Size(18, 19);
			label3.TabIndex = 9;
			label3.Text = "=";
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			label2.Location = new Point(262, 53);
			label2.Name = "label2";
			label2.Size = new Size(18, 19);
			label2.TabIndex = 6;
			label2.Text = "=";
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			label1.Location = new Point(262, 23);
			label1.Name = "label1";
			label1.Size = new Size(18, 19);
			label1.TabIndex = 3;
			label1.Text = "=";
			// 
			// lblWatchListFields
			// 
			lblWatchListFields.AutoSize = true;
			lblWatchListFields.Font = new Font("Arial", 8.25F, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
			lblWatchListFields.Location = new Point(329, 0);
			lblWatchListFields.Name = "lblWatchListFields";
			lblWatchListFields.Size = new Size(153, 14);
			lblWatchListFields.TabIndex = 1;
			lblWatchListFields.Text = "Watch List Database Fields";
			// 
			// cboVisitorFieldsGroup2_3
			// 
			cboVisitorFieldsGroup2_3.DropDownStyle = ComboBoxStyle.DropDownList;
			cboVisitorFieldsGroup2_3.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			cboVisitorFieldsGroup2_3.FormattingEnabled = true;
			cboVisitorFieldsGroup2_3.Location = new Point(0, 232);
			cboVisitorFieldsGroup2_3.Name = "cboVisitorFieldsGroup2_3";
			cboVisitorFieldsGroup2_3.Size = new Size(211, 22);
			cboVisitorFieldsGroup2_3.TabIndex = 20;
			// 
			// cboVisitorFieldsGroup2_2
			// 
			cboVisitorFieldsGroup2_2.DropDownStyle = ComboBoxStyle.DropDownList;
			cboVisitorFieldsGroup2_2.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			cboVisitorFieldsGroup2_2.FormattingEnabled = true;
			cboVisitorFieldsGroup2_2.Location = new Point(0, 202);
			cboVisitorFieldsGroup2_2.Name = "cboVisitorFieldsGroup2_2";
			cboVisitorFieldsGroup2_2.Size = new Size(211, 22);
			cboVisitorFieldsGroup2_2.TabIndex = 17;
			// 
			// cboVisitorFieldsGroup2_1
			// 
			cboVisitorFieldsGroup2_1.DropDownStyle = ComboBoxStyle.DropDownList;
			cboVisitorFieldsGroup2_1.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			cboVisitorFieldsGroup2_1.FormattingEnabled = true;
			cboVisitorFieldsGroup2_1.Location = new Point(0, 172);
			cboVisitorFieldsGroup2_1.Name = "cboVisitorFieldsGroup2_1";
			cboVisitorFieldsGroup2_1.Size = new Size(211, 22);
			cboVisitorFieldsGroup2_1.TabIndex = 14;
			// 
			// cboVisitorFieldsGroup1_3
			// 
			cboVisitorFieldsGroup1_3.DropDownStyle = ComboBoxStyle.DropDownList;
			cboVisitorFieldsGroup1_3.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			cboVisitorFieldsGroup1_3.FormattingEnabled = true;
			cboVisitorFieldsGroup1_3.Location = new Point(0, 82);
			cboVisitorFieldsGroup1_3.Name = "cboVisitorFieldsGroup1_3";
			cboVisitorFieldsGroup1_3.Size = new Size(211, 22);
			cboVisitorFieldsGroup1_3.TabIndex = 8;
			// 
			// cboVisitorFieldsGroup1_2
			// 
			cboVisitorFieldsGroup1_2.DropDownStyle = ComboBoxStyle.DropDownList;
			cboVisitorFieldsGroup1_2.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			cboVisitorFieldsGroup1_2.FormattingEnabled = true;
			cboVisitorFieldsGroup1_2.Location = new Point(0, 52);
			cboVisitorFieldsGroup1_2.Name = "cboVisitorFieldsGroup1_2";
			cboVisitorFieldsGroup1_2.Size = new Size(211, 22);
			cboVisitorFieldsGroup1_2.TabIndex = 5;
			// 
			// cboVisitorFieldsGroup1_1
			// 
			cboVisitorFieldsGroup1_1.DropDownStyle = ComboBoxStyle.DropDownList;
			cboVisitorFieldsGroup1_1.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			cboVisitorFieldsGroup1_1.FormattingEnabled = true;
			cboVisitorFieldsGroup1_1.Location = new Point(0, 22);
			cboVisitorFieldsGroup1_1.Name = "cboVisitorFieldsGroup1_1";
			cboVisitorFieldsGroup1_1.Size = new Size(211, 22);
			cboVisitorFieldsGroup1_1.TabIndex = 2;
			// 
			// lblVisitorFields
			// 
			lblVisitorFields.AutoSize = true;
			lblVisitorFields.Font = new Font("Arial", 8.25F, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
			lblVisitorFields.Location = new Point(0, 0);
			lblVisitorFields.Name = "lblVisitorFields";
			lblVisitorFields.Size = new Size(133, 14);
			lblVisitorFields.TabIndex = 0;
			lblVisitorFields.Text = "Visitor Database Fields";
			// 
			// cboVisitorFieldsGroup1_4
			// 
			cboVisitorFieldsGroup1_4.DropDownStyle = ComboBoxStyle.DropDownList;
			cboVisitorFieldsGroup1_4.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			cboVisitorFieldsGroup1_4.FormattingEnabled = true;
			cboVisitorFieldsGroup1_4.Location = new Point(0, 112);
			cboVisitorFieldsGroup1_4.Name = "cboVisitorFieldsGroup1_4";
			cboVisitorFieldsGroup1_4.Size = new Size(211, 22);
			cboVisitorFieldsGroup1_4.TabIndex = 11;
			// 
			// cboVisitorFieldsGroup2_4
			// 
			cboVisitorFieldsGroup2_4.DropDownStyle = ComboBoxStyle.DropDownList;
			cboVisitorFieldsGroup2_4.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			cboVisitorFieldsGroup2_4.FormattingEnabled = true;
			cboVisitorFieldsGroup2_4.Location = new Point(0, 262);
			cboVisitorFieldsGroup2_4.Name = "cboVisitorFieldsGroup2_4";
			cboVisitorFieldsGroup2_4.Size = new Size(211, 22);
			cboVisitorFieldsGroup2_4.TabIndex = 23;
			// 
			// label12
			// 
			label12.AutoSize = true;
			label12.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			label12.Location = new Point(262, 113);
			label12.Name = "label12";
			label12.Size = new Size(18, 19);
			label12.TabIndex = 12;
			label12.Text = "=";
			// 
			// label13
			// 
			label13.AutoSize = true;
			label13.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			label13.Location = new Point(263, 264);
			label13.Name = "label13";
			label13.Size = new Size(18, 19);
			label13.TabIndex = 24;
			label13.Text = "=";
			// 
			// cboWatchListGroup1_3
			// 
			cboWatchListGroup1_3.DropDownStyle = ComboBoxStyle.DropDownList;
			cboWatchListGroup1_3.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			cboWatchListGroup1_3.FormattingEnabled = true;
			cboWatchListGroup1_3.Location = new Point(329, 82);
			cboWatchListGroup1_3.Name = "cboWatchListGroup1_3";
			cboWatchListGroup1_3.Size = new Size(211, 22);
			cboWatchListGroup1_3.TabIndex = 10;
			// 
			// cboWatchListGroup1_4
			// 
			cboWatchListGroup1_4.DropDownStyle = ComboBoxStyle.DropDownList;
			cboWatchListGroup1_4.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			cboWatchListGroup1_4.FormattingEnabled = true;
			cboWatchListGroup1_4.Location = new Point(329, 112);
			cboWatchListGroup1_4.Name = "cboWatchListGroup1_4";
			cboWatchListGroup1_4.Size = new Size(211, 22);
			cboWatchListGroup1_4.TabIndex = 13;
			// 
			// cboWatchListGroup2_3
			// 
			cboWatchListGroup2_3.DropDownStyle = ComboBoxStyle.DropDownList;
			cboWatchListGroup2_3.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			cboWatchListGroup2_3.FormattingEnabled = true;
			cboWatchListGroup2_3.Location = new Point(329, 232);
			cboWatchListGroup2_3.Name = "cboWatchListGroup2_3";
			cboWatchListGroup2_3.Size = new Size(211, 22);
			cboWatchListGroup2_3.TabIndex = 22;
			// 
			// cboWatchListGroup2_4
			// 
			cboWatchListGroup2_4.DropDownStyle = ComboBoxStyle.DropDownList;
			cboWatchListGroup2_4.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			cboWatchListGroup2_4.FormattingEnabled = true;
			cboWatchListGroup2_4.Location = new Point(329, 262);
			cboWatchListGroup2_4.Name = "cboWatchListGroup2_4";
			cboWatchListGroup2_4.Size = new Size(211, 22);
			cboWatchListGroup2_4.TabIndex = 25;
			// 
			// label14
			// 
			label14.AutoSize = true;
			label14.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			label14.Location = new Point(258, 100);
			label14.Name = "label14";
			label14.Size = new Size(29, 14);
			label14.TabIndex = 90;
			label14.Text = "AND";
			// 
			// label15
			// 
			label15.AutoSize = true;
			label15.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			label15.Location = new Point(258, 251);
			label15.Name = "label15";
			label15.Size = new Size(29, 14);
			label15.TabIndex = 91;
			label15.Text = "AND";
			// 
			// JMkDenialSettings
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(label15);
			Controls.Add(label14);
			Controls.Add(cboWatchListGroup2_4);
			Controls.Add(cboWatchListGroup2_3);
			Controls.Add(cboWatchListGroup1_4);
			Controls.Add(cboWatchListGroup1_3);
			Controls.Add(label13);
			Controls.Add(label12);
			Controls.Add(cboVisitorFieldsGroup2_4);
			Controls.Add(cboVisitorFieldsGroup1_4);
			Controls.Add(lblLastName2);
			Controls.Add(lblLastName1);
			Controls.Add(lblFirstName2);
			Controls.Add(lblFirstName1);
			Controls.Add(label11);
			Controls.Add(label10);
			Controls.Add(label9);
			Controls.Add(label8);
			Controls.Add(label7);
			Controls.Add(label6);
			Controls.Add(label5);
			Controls.Add(label4);
			Controls.Add(label3);
			Controls.Add(label2);
			Controls.Add(label1);
			Controls.Add(lblWatchListFields);
			Controls.Add(cboVisitorFieldsGroup2_3);
			Controls.Add(cboVisitorFieldsGroup2_2);
			Controls.Add(cboVisitorFieldsGroup2_1);
			Controls.Add(cboVisitorFieldsGroup1_3);
			Controls.Add(cboVisitorFieldsGroup1_2);
			Controls.Add(cboVisitorFieldsGroup1_1);
			Controls.Add(lblVisitorFields);
			Name = "JMKDenialSettings";
			Size = new Size(543, 286);
			ResumeLayout(false);
			PerformLayout();
		}

		/// <summary>
		/// The combo boxes are built empty here and only get items once InitializeControl runs.
		/// </summary>
		public JMkDenialSettings()
		{
			InitializeComponent();
			_searchData = new MkDenialSearchData();
		}

		/// <summary>
		/// The combo boxes use DropDownList style and so can only show items in their lists, which
		/// means they should be filled before SetWatchListSettings selects saved values.
		/// </summary>
		public void InitializeControl(CardSourceProperties cardProperties)
		{
			List<string> cardFields = cardProperties.CardSourceDatabaseFields;
			FillComboBoxes(cardFields);
		}

		public void SetWatchListSettings(MkDenialSetup watchListSetup)
		{
			// The stored criteria go into _searchData first, because WriteValuesToUI reads only
			// from that field.
			_searchData.Assign(watchListSetup.SearchData);
			WriteValuesToUI();
		}

		/// <summary>
		/// The UI is read before the checks so that they test the current selections; either failed
		/// check shows the same message and returns false.
		/// </summary>
		public bool IsInputValid()
		{
			ReadValuesFromUI();
			if (!_searchData.AreWatchListFieldsMapped())
			{
				Messages.ShowMessageWatchListFieldsNotValid(WlTypes.MkDenial);
				return false;
			}
			if (!_searchData.AreFieldMappingsValid())
			{
				Messages.ShowMessageWatchListFieldsNotValid(WlTypes.MkDenial);
				return false;
			}
			return true;
		}

		public MkDenialSearchData GetSearchData()
		{
			return _searchData;
		}

		/// <summary>
		/// Visitor combos get the card source's fields, while only the row three and four watch
		/// list combos get the fixed field list, since rows one and two are tied to first and last
		/// name.
		/// </summary>
		private void FillComboBoxes(List<string> cardFields)
		{
			List<string> list = GetMkDenialFields();

			// Group1
			MiscUtilities.FillComboBox(cboVisitorFieldsGroup1_1, cardFields);
			MiscUtilities.FillComboBox(cboVisitorFieldsGroup1_2, cardFields);
			MiscUtilities.FillComboBox(cboVisitorFieldsGroup1_3, cardFields);
			MiscUtilities.FillComboBox(cboWatchListGroup1_3, list);
			MiscUtilities.FillComboBox(cboVisitorFieldsGroup1_4, cardFields);
			MiscUtilities.FillComboBox(cboWatchListGroup1_4, list);

			// Group2
			MiscUtilities.FillComboBox(cboVisitorFieldsGroup2_1, cardFields);
			MiscUtilities.FillComboBox(cboVisitorFieldsGroup2_2, cardFields);
			MiscUtilities.FillComboBox(cboVisitorFieldsGroup2_3, cardFields);
			MiscUtilities.FillComboBox(cboWatchListGroup2_3, list);
			MiscUtilities.FillComboBox(cboVisitorFieldsGroup2_4, cardFields);
			MiscUtilities.FillComboBox(cboWatchListGroup2_4, list);
		}

		private void WriteValuesToUI()
		{
			// Rows fill in order while entries remain, and entries past the fourth are ignored.
			// For example, a count of 2 sets only the first and last name visitor combos and
			// leaves rows three and four unchanged. Rows one and two use only Value because their
			// Name comes from the label.
			int count = _searchData.SearchCriteria1.Count;
			int index = 0;

			// Group1
			if (index < count)
			{
				MiscUtilities.SelectComboBoxValue(cboVisitorFieldsGroup1_1, _searchData.SearchCriteria1[index].Value);
				index++;
			}
			if (index < count)
			{
				MiscUtilities.SelectComboBoxValue(cboVisitorFieldsGroup1_2, _searchData.SearchCriteria1[index].Value);
				index++;
			}
			if (index < count)
			{
				MiscUtilities.SelectComboBoxValue(cboVisitorFieldsGroup1_3, _searchData.SearchCriteria1[index].Value);
				MiscUtilities.SelectComboBoxValue(cboWatchListGroup1_3, _searchData.SearchCriteria1[index].Name);
				index++;
			}
			if (index < count)
			{
				MiscUtilities.SelectComboBoxValue(cboVisitorFieldsGroup1_4, _searchData.SearchCriteria1[index].Value);
				MiscUtilities.SelectComboBoxValue(cboWatchListGroup1_4, _searchData.SearchCriteria1[index].Name);
			}

			// The index restarts at zero because Group2 is a separate list with its own count.
			count = _searchData.SearchCriteria2.Count;
			index = 0;
			// Group2
			if (index < count)
			{
				MiscUtilities.SelectComboBoxValue(cboVisitorFieldsGroup2_1, _searchData.SearchCriteria2[index].Value);
				index++;
			}
			if (index < count)
			{
				MiscUtilities.SelectComboBoxValue(cboVisitorFieldsGroup2_2, _searchData.SearchCriteria2[index].Value);
				index++;
			}
			if (index < count)
			{
				MiscUtilities.SelectComboBoxValue(cboVisitorFieldsGroup2_3, _searchData.SearchCriteria2[index].Value);
				MiscUtilities.SelectComboBoxValue(cboWatchListGroup2_3, _searchData.SearchCriteria2[index].Name);
				index++;
			}
			if (index < count)
			{
				MiscUtilities.SelectComboBoxValue(cboVisitorFieldsGroup2_4, _searchData.SearchCriteria2[index].Value);
				MiscUtilities.SelectComboBoxValue(cboWatchListGroup2_4, _searchData.SearchCriteria2[index].Name);
			}
		}

		private void ReadValuesFromUI()
		{
			// Each group is always rebuilt as exactly four pairs, even when a combo has no
			// selection and its Text is empty, and the new lists replace the previous criteria.
			// For rows one and two the Name comes from the label Tag ("FirstName" or "LastName"),
			// not from a combo.
			List<NameValuePair> list = new List<NameValuePair>();
			NameValuePair item = new NameValuePair
			{
				Value = cboVisitorFieldsGroup1_1.Text,
				Name = lblFirstName1.Tag.ToString()
			};

			list.Add(item);
			item = new NameValuePair
			{
				Value = cboVisitorFieldsGroup1_2.Text,
				Name = lblLastName1.Tag.ToString()
			};

			list.Add(item);
			item = new NameValuePair
			{
				Value = cboVisitorFieldsGroup1_3.Text,
				Name = cboWatchListGroup1_3.Text
			};

			list.Add(item);
			item = new NameValuePair
			{
				Value = cboVisitorFieldsGroup1_4.Text,
				Name = cboWatchListGroup1_4.Text
			};

			list.Add(item);
			_searchData.SearchCriteria1 = list;

			list = new List<NameValuePair>();
			item = new NameValuePair
			{
				Value = cboVisitorFieldsGroup2_1.Text,
				Name = lblFirstName2.Tag.ToString()
			};

			list.Add(item);
			item = new NameValuePair
			{
				Value = cboVisitorFieldsGroup2_2.Text,
				Name = lblLastName2.Tag.ToString()
			};

			list.Add(item);
			item = new NameValuePair
			{
				Value = cboVisitorFieldsGroup2_3.Text,
				Name = cboWatchListGroup2_3.Text
			};

			list.Add(item);
			item = new NameValuePair
			{
				Value = cboVisitorFieldsGroup2_4.Text,
				Name = cboWatchListGroup2_4.Text
			};

			list.Add(item);
			_searchData.SearchCriteria2 = list;
		}

		/// <summary>
		/// Returns a new list of the four watch list field constants on each call, in street, city,
		/// state, country order.
		/// </summary>
		private static List<string> GetMkDenialFields()
		{
			return new List<string> { Constants.MkDenialFieldStreet, Constants.MkDenialFieldCity, Constants.MkDenialFieldState, Constants.MkDenialFieldCountry };
		}
	}
}
