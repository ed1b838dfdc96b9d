/*
 * Public static fields hold the curve data and table sources behind the summary and economy views,
 * shared by every form instance and starting null.
 */
using System.Data;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace SelvaDex
{
	public partial class WELNERIAFrmMain : Form
	{
		public static CPLTData data4RefreshTableSummaryData = null;

		public static CPLTData data4RefreshTableEcoData = null;

		public static System.Data.DataTable SummaryDataSourceTable = null;

		public static System.Data.DataTable EcoDataSourceTable = null;

		/// <summary>
		/// Also static, so one flag serves every instance; it starts false.
		/// </summary>
		public static bool SummaryDataModified = false;
	}
}
