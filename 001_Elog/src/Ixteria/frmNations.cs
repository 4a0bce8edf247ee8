using Elog.Classes;
using Elog.Interfaces;
using Elog.Properties;
using System;
using System.Windows.Forms;

using static Elog.FormSupport;

namespace Elog
{
    public partial class frmNation : Form
    {

        #region 1: Constants, fields
        private const string alleConstStr = "ALLE";
        private const int AvailbleGrid = 1;
        private const int SelectedGrid = 2;
        private IModel SQL;
        private string connectionString;

        private Form _frm;

        private List<Nation> nations;               //all nations
        private List<Nation> mineNations;           //mine nations

        private int OriginalWidth = 0;

        #endregion

        #region 2: Constructors, destructor

        //------------
        // Constructor
        //------------

        /// <summary>
        /// Constructor when the form is opened in run Mode
        /// </summary>
        public frmNation()
        {
            InitializeComponent();
            ResizeEnd += frmLandingsPlads_Resize;
            SQL = new Model();
            connectionString = SQL.connectionString ??= "";
            KeyPreview = true;

        }

        /// <param name="model">Interface to the database</param>
        /// <param name="frm">Form frmCargoStatus</param>.        
        public frmNation(IModel model, Form frm)
        {
            InitializeComponent();
            _frm = frm;
            ResizeEnd += frmLandingsPlads_Resize;
            SQL = model;
            connectionString = SQL.connectionString ??= "";
            KeyPreview = true;
        }
        #endregion

        #region 3: EventHandlers


        //-------
        // Load
        //-------
        private void frmLandingsPlads_Load(object sender, EventArgs e)
        {
            OriginalWidth = Width;
            SetupGridDesign(dgvAvailable, AvailbleGrid);
            SetupGridDesign(dgvSelected, SelectedGrid);

            this.Show();
            dgvAvailable.SuspendLayout();
            dgvSelected.SuspendLayout();

            dgvAvailable.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;

            nations = SQL.GetAllNations();
            mineNations = SQL.GetMyNations();
            lstNationsvalg.Items.Clear();
            lstNationsvalg.Items.Add("Alle nationer");
            lstNationsvalg.Items.Add("Mine nationer");

            lstNationsvalg.SelectedIndex = 0;

        }

        //--------------
        // Form resized
        //--------------
        private void frmLandingsPlads_Resize(object? sender, EventArgs e) => CheckMinimumFormSize(this, OriginalWidth);

        //-----------
        // Btn Close
        //-----------
        private void btnClose_Click(object sender, EventArgs e) => Close();




        //------------------------------------
        // Vælg mellem flere nations-grupper
        //------------------------------------      
        private void lstNationsvalg_SelectedIndexChanged(object sender, EventArgs e)
        {
            var str = lstNationsvalg.Items[lstNationsvalg.SelectedIndex].ToString()!;
            FilterAvailable(str);
        }

        private void FilterAvailable(string nationsItem)
        {
            dgvAvailable.SuspendLayout();
            dgvSelected.SuspendLayout();
            dgvAvailable.Rows.Clear();

            if (nationsItem.ToLower() == "alle nationer")
            {
            }
        }


        #endregion

        #region 7: Dispose
        #endregion



    }
}
