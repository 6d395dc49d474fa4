using System.Windows.Forms;
using Dalladex.WatchListManager.MKDenial;
using Dalladex.WatchListManager.MKDenial.Views;
using Dalladex.WatchListManager.Utilities;

namespace Dalladex.WatchListManager.FirstAdvantage.Views
{
    /// <summary>
    /// Maps visitor fields to First Advantage fields in two OR groups. First Advantage takes the
    /// same name and address fields as MK Denial, so the MK Denial panel does the mapping.
    /// </summary>
    public class JFirstAdvantageSettings : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private JMkDenialSettings jFieldMappings;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region User Control Designer Generated Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.jFieldMappings = new Dalladex.WatchListManager.MKDenial.Views.JMkDenialSettings();
            this.SuspendLayout();
            // 
            // jFieldMappings
            // 
            this.jFieldMappings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.jFieldMappings.Name = "jFieldMappings";
            this.jFieldMappings.TabIndex = 0;
            // 
            // JFirstAdvantageSettings
            // 
            this.Controls.Add(this.jFieldMappings);
            this.Name = "JFirstAdvantageSettings";
            this.Size = new System.Drawing.Size(543, 286);
            this.ResumeLayout(false);
        }

        #endregion

        public JFirstAdvantageSettings()
        {
            InitializeComponent();
        }

        public void InitializeControl(CardSourceProperties cardProperties)
        {
            jFieldMappings.InitializeControl(cardProperties);
        }

        public void SetWatchListSettings(FirstAdvantageSetup watchListSetup)
        {
            MkDenialSetup mappings = new MkDenialSetup();
            mappings.SearchData.Assign(watchListSetup.SearchData);
            jFieldMappings.SetWatchListSettings(mappings);
        }

        public bool IsInputValid()
        {
            return jFieldMappings.IsInputValid();
        }

        public FirstAdvantageSearchData GetSearchData()
        {
            FirstAdvantageSearchData searchData = new FirstAdvantageSearchData();
            searchData.Assign(jFieldMappings.GetSearchData());
            return searchData;
        }
    }
}
