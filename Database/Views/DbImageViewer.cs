using System.Drawing;
using System.Windows.Forms;

namespace Dalladex.WatchListManager.Database.Views
{
    /// <summary>
    /// Shows one image from the results grid at a larger size.
    /// </summary>
    public class DbImageViewer : Form
    {
        private System.ComponentModel.IContainer components = null;
        private PictureBox picImage;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            picImage = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(picImage)).BeginInit();
            SuspendLayout();
            // 
            // picImage
            // 
            picImage.Dock = DockStyle.Fill;
            picImage.Name = "picImage";
            picImage.SizeMode = PictureBoxSizeMode.Zoom;
            picImage.TabIndex = 0;
            picImage.TabStop = false;
            // 
            // DbImageViewer
            // 
            AutoScaleDimensions = new SizeF(6F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(480, 480);
            Controls.Add(picImage);
            Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            MinimizeBox = false;
            Name = "DbImageViewer";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Image";
            ((System.ComponentModel.ISupportInitialize)(picImage)).EndInit();
            ResumeLayout(false);
        }

        #endregion

        public DbImageViewer()
        {
            InitializeComponent();
        }

        public void SetImage(Image image)
        {
            picImage.Image = image;
        }
    }
}
