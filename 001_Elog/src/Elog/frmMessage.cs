/*
 * Fills a grid from GetBesked and shows the current row's full text in txBesked. Marking a message
 * read happens in SelectionChanged: it calls BeskedLæst and, when that call succeeds, sets the
 * hidden Laest cell to true and resets the row font.
 */
using Elog.Classes;
using Elog.Interfaces;

namespace Elog
{
    /// <summary>Beskeder fra land (tabellen Besked): nyeste først, ulæste med fed skrift;
    /// en besked der vises, markeres som læst.</summary>
    public partial class frmMessage : Form
    {
        private readonly IModel SQL;
        private readonly Form _frm;

        public frmMessage(IModel model, Form frm)
        {
            InitializeComponent();
            SQL = model;
            _frm = frm;
        }

        private void frmMessage_Load(object sender, EventArgs e)
        {
            FormSupport.SetupGridDesign(dgvBeskeder, 2);
            LoadBeskeder();
        }

        private void LoadBeskeder()
        {
            dgvBeskeder.Rows.Clear();
            foreach (Besked besked in SQL.GetBesked())
            {
                // The values must follow the grid's column order: date and time in the short "g"
                // format, sender, text, then the Id and read flag that SelectionChanged reads
                // back.
                int row = dgvBeskeder.Rows.Add(besked.DatoTid.ToString("g"), besked.Afsender,
                                               besked.BeskedTekst, besked.Id, besked.Læst);
                if (!besked.Læst)
                    dgvBeskeder.Rows[row].DefaultCellStyle.Font = new Font(dgvBeskeder.Font, FontStyle.Bold);
            }
            if (dgvBeskeder.Rows.Count == 0)
                txBesked.Text = "Der er ingen beskeder";
            else
                dgvBeskeder_SelectionChanged(dgvBeskeder, EventArgs.Empty);
        }

        private void dgvBeskeder_SelectionChanged(object sender, EventArgs e)
        {
            // (the grid also raises this while a row is being added, before its cells have values)
            if (dgvBeskeder.CurrentRow?.Cells["BeskedId"].Value == null) return;
            DataGridViewRow row = dgvBeskeder.CurrentRow;
            txBesked.Text = "Fra: " + row.Cells["Afsender"].Value + "   Modtaget: " + row.Cells["DatoTid"].Value +
                            Environment.NewLine + Environment.NewLine + row.Cells["BeskedTekst"].Value;

            // The database is updated only while the cell still holds false. After a success the
            // cell becomes true, so selecting the same message again makes no further call.
            if (row.Cells["Laest"].Value is false && SQL.BeskedLæst(Convert.ToInt64(row.Cells["BeskedId"].Value)))
            {
                row.Cells["Laest"].Value = true;
                row.DefaultCellStyle.Font = dgvBeskeder.Font;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmMessage_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                Close();
            }
        }

        private void frmMessage_FormClosing(object sender, FormClosingEventArgs e)
        {
            _frm?.Focus();
        }
    }
}
