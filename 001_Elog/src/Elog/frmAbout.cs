/*
 * Fills an about dialog when it loads. One label gets the program name, the assembly version, the
 * runtime and the data folder; another gets the vessel read from the model. Closing the dialog
 * returns focus to the form that opened it.
 */
using Elog.Classes;
using Elog.Interfaces;

namespace Elog
{
    /// <summary>Om JALTANIX eLog: programmets version og kørsel, og fartøjet det er sat op til.</summary>
    public partial class frmAbout : Form
    {
        private readonly IModel SQL;
        private readonly Form _frm;

        public frmAbout(IModel model, Form frm)
        {
            InitializeComponent();
            SQL = model;
            _frm = frm;
        }

        private void frmAbout_Load(object sender, EventArgs e)
        {
            lbProgram.Text = "JALTANIX eLog" + Environment.NewLine +
                             "Elektronisk logbog" + Environment.NewLine + Environment.NewLine +
                             "Version: " + FormSupport.GetAssemblyVersion() + Environment.NewLine +
                             "Kørsel: " + VersionHandler.RuntimeVersion + " (" + VersionHandler.RuntimeEnvironment + ")" + Environment.NewLine +
                             "Datamappe: " + FolderInfo.RootFolder;

            Vessel vessel = SQL.GetTheVessel();
            // An empty FtjID is taken as no vessel set up, and the message replaces all the vessel
            // fields.
            if (string.IsNullOrEmpty(vessel.FtjID))
                lbVessel.Text = "Intet fartøj er sat op endnu";
            else
                lbVessel.Text = "Fartøj: " + vessel.Navn + Environment.NewLine +
                                "Fartøjs-ID: " + vessel.FtjID + Environment.NewLine +
                                "Kaldesignal: " + vessel.IRCS + Environment.NewLine +
                                "EU-nummer: " + vessel.EUIdent + Environment.NewLine +
                                "Nation: " + vessel.Nation;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmAbout_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The opener may be null; the null-conditional then skips the focus call.
            _frm?.Focus();
        }
    }
}
