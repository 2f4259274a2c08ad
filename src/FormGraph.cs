/*
 * A window filled entirely by one Chart with a single chart area, which callers reach and populate
 * through the public chart field.
 */
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Xducer_Cal_Sled
{
    public class FormGraph : Form
    {
        public Chart chart;

        public FormGraph(ref cCommon this_common)
        {
            InitializeComponent();
        }

        #region Windows Designer Generated Code

        private void InitializeComponent()
        {
            this.chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.SuspendLayout();
            // 
            // chart
            // 
            this.chart.ChartAreas.Add(new System.Windows.Forms.DataVisualization.Charting.ChartArea());
            this.chart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chart.Name = "chart";
            // 
            // FormGraph
            // 
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.chart);
            this.Name = "FormGraph";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
