namespace Dalladex.WatchListManager.Database.Views
{
    partial class WatchListResultsDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WatchListResultsDialog));
            this.dgvResultsGrid = new System.Windows.Forms.DataGridView();
            this.DenyButton = new System.Windows.Forms.Button();
            this.AllowButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResultsGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvResultsGrid
            // 
            this.dgvResultsGrid.AllowUserToAddRows = false;
            this.dgvResultsGrid.AllowUserToDeleteRows = false;
            this.dgvResultsGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvResultsGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvResultsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvResultsGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvResultsGrid.Location = new System.Drawing.Point(13, 70);
            this.dgvResultsGrid.Name = "dgvResultsGrid";
            this.dgvResultsGrid.RowTemplate.Height = 90;
            this.dgvResultsGrid.Size = new System.Drawing.Size(692, 393);
            this.dgvResultsGrid.TabIndex = 2;
            this.dgvResultsGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvResultsGrid_CellDoubleClick);
            // 
            // DenyButton
            // 
            this.DenyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.DenyButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DenyButton.Location = new System.Drawing.Point(582, 469);
            this.DenyButton.Name = "DenyButton";
            this.DenyButton.Size = new System.Drawing.Size(123, 51);
            this.DenyButton.TabIndex = 4;
            this.DenyButton.Text = "Deny";
            this.DenyButton.UseVisualStyleBackColor = true;
            this.DenyButton.Click += new System.EventHandler(this.DenyButton_Click);
            // 
            // AllowButton
            // 
            this.AllowButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.AllowButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AllowButton.Location = new System.Drawing.Point(448, 469);
            this.AllowButton.Name = "AllowButton";
            this.AllowButton.Size = new System.Drawing.Size(123, 51);
            this.AllowButton.TabIndex = 3;
            this.AllowButton.Text = "Allow";
            this.AllowButton.UseVisualStyleBackColor = true;
            this.AllowButton.Click += new System.EventHandler(this.AllowButton_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(14, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(691, 52);
            this.label1.TabIndex = 1;
            this.label1.Text = "The record triggered the following watch list matches. Click Allow to continue r" +
                "egistration or click Deny to return to the data entry screen. Double click an im" +
                "age to enlarge it.";
            // 
            // WatchListResultsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(717, 528);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.DenyButton);
            this.Controls.Add(this.AllowButton);
            this.Controls.Add(this.dgvResultsGrid);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(725, 562);
            this.Name = "WatchListResultsDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Watch List Results";
            ((System.ComponentModel.ISupportInitialize)(this.dgvResultsGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvResultsGrid;
        private System.Windows.Forms.Button DenyButton;
        private System.Windows.Forms.Button AllowButton;
        private System.Windows.Forms.Label label1;
    }
}
