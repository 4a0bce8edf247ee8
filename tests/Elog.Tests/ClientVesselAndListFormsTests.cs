// The client's personal lists of nations, economic zones, states and gears, and the vessel's own master and
// information, through their own forms (001 frmNation, frmEEZ, frmLandingsTilstand, frmRefData_Gear, frmVesselMaster,
// frmVesselInfo) on a new data file: the form is opened as the main window opens it, its buttons are clicked and
// a second opening shows what was saved. Needs a display (xvfb-run); message boxes are answered by a timer.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Elog;
using Elog.Classes;
using Xunit;
using static Elog.Tests.Dialogs;

namespace Elog.Tests
{
    /// <summary>
    /// These tests share Application.OpenForms and the client data folder with the other form
    /// tests, so they run in the same collection.
    /// </summary>
    [Collection("ClientForms")]
    public class ClientVesselAndListFormsTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "elog-vesselforms-" + Guid.NewGuid().ToString("N"));
        readonly Model model;

        public ClientVesselAndListFormsTests()
        {
            Directory.CreateDirectory(folder);
            // The forms all receive this Model, so a second opening of a form reads what the first
            // one saved to this file.
            model = new Model { connectionString = "Provider = Microsoft.Jet.OLEDB.4.0; Data Source=" + folder + "\\elog.mdb;Persist Security Info=False;" };
        }

        public void Dispose()
        {
            // Forms are closed rather than disposed. The list is snapshotted first, because
            // closing removes a form from OpenForms.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close();
            Directory.Delete(folder, true);
        }

        // A reference table as land sends it (the land server stand-in's samples), loaded as the client loads it.
        void LoadReference(string kind, string file, Action create)
        {
            Directory.CreateDirectory(FolderInfo.DataFolder);
            File.Copy(Path.Combine(CommEngineFixture.LandServerData, "data", file), Path.Combine(FolderInfo.DataFolder, file), true);
            create();
            model.GetReferenceData(kind);
        }

        /// <summary>
        /// Designer controls are private instance fields, so they are read by reflection on the
        /// form's runtime type. A wrong name makes GetField return null, and GetValue then throws.
        /// </summary>
        static T Field<T>(Form form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(form);

        static T Open<T>(T form) where T : Form
        {
            form.Show();
            Application.DoEvents();
            return form;
        }

        static void Click(Form form, string button) => Field<Button>(form, button).PerformClick();

        /// <summary>
        /// Clears the selection, then selects exactly the rows whose cell matches a value. The
        /// new-row placeholder has a null value and stays unselected.
        /// </summary>
        static void Choose(DataGridView grid, string column, params string[] values)
        {
            grid.ClearSelection();
            foreach (DataGridViewRow r in grid.Rows)
                r.Selected = values.Contains(r.Cells[column].Value?.ToString());
        }

        /// <summary>
        /// The new-row placeholder is skipped, so only real entries are returned.
        /// </summary>
        static IEnumerable<string> Column(DataGridView grid, string column) =>
            grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[column].Value?.ToString());

        [Fact]
        public void NationsChosenAndSortedAreSavedInTheirOrder_MineNationerShowsOnlyThose()
        {
            LoadReference("Ref_Nation", "nation.xml", () => { model.CreateNationTable(); model.CreateMyNationTable(); });
            using (var frm = Open(new frmNation(model, null)))
            {
                // All three sample nations are offered, sorted here because their grid order isn't
                // asserted.
                Assert.Equal(new[] { "DNK", "NOR", "SWE" }, Column(Field<DataGridView>(frm, "dgvAvailable"), "ISO3Code").OrderBy(c => c));
                Choose(Field<DataGridView>(frm, "dgvAvailable"), "ISO3Code", "DNK", "SWE");
                Click(frm, "btnSelectOne");
                var selected = Field<DataGridView>(frm, "dgvSelected");
                Choose(selected, "ISO3Code1", "SWE");
                // The current cell is placed on the selected SWE row before sorting up, so SWE
                // moves from second place to first.
                selected.CurrentCell = selected.Rows.Cast<DataGridViewRow>().Single(r => r.Selected).Cells[1];
                Click(frm, "btnSortUp");
                // Answering runs the click and returns the texts of the message boxes it raised.
                // Save confirms with a message box.
                Assert.Contains(Answering(() => Click(frm, "btnSave")).boxes, t => t.Contains("Nationslisten er gemt"));
            }
            // The saved list keeps the order arranged in the form, SWE before DNK.
            Assert.Equal(new[] { "SWE", "DNK" }, model.GetMyNations().Select(n => n.ISO3Code));
            using (var frm = Open(new frmNation(model, null)))
            {
                Assert.Equal(new[] { "SWE", "DNK" }, Column(Field<DataGridView>(frm, "dgvSelected"), "ISO3Code1"));
                // btnSelectedNations narrows the available grid to the chosen nations. That grid
                // shows them as DNK, SWE, while the selected grid keeps SWE, DNK.
                Click(frm, "btnSelectedNations");
                Assert.Equal(new[] { "DNK", "SWE" }, Column(Field<DataGridView>(frm, "dgvAvailable"), "ISO3Code"));
            }
        }

        [Fact]
        public void EconomicZonesAndStatesChosenAndSavedAreThereOnReopening()
        {
            model.CreateEEZTable(); model.CreateMyEEZTable();
            // NOR carries ReqDybde 1, which must reach my zones unchanged.
            model.SynchronizeEEZ(new List<EEZ> { new EEZ { Kode = "DNK", Beskrivelse = "Danmark", ReqDybde = 0 }, new EEZ { Kode = "NOR", Beskrivelse = "Norge", ReqDybde = 1 } });
            model.CreatePresentationTable(); model.CreateMyPresentationTable();
            model.SynchronizePresentation(new List<LandingsTilstand> { new LandingsTilstand { Kode = "WHL", Tekst = "Hel", Beskrivelse = "Hel fisk", Sortering = 1 },
                                                                       new LandingsTilstand { Kode = "GUT", Tekst = "Renset", Beskrivelse = "Renset fisk", Sortering = 2 } });

            void ChooseAndSave(Form frm, string column, string code, string message)
            {
                Choose(Field<DataGridView>(frm, "dgvAvailable"), column, code);
                Click(frm, "btnSelectOne");
                Assert.Contains(Answering(() => Click(frm, "btnSave")).boxes, t => t.Contains(message));
            }
            using (var frm = Open(new frmEEZ(model, null))) ChooseAndSave(frm, "Kode", "NOR", "økonomiske zoner er gemt");
            using (var frm = Open(new frmLandingsTilstand(model, null))) ChooseAndSave(frm, "Kode", "GUT", "Tilstandslisten er gemt");

            using (var frm = Open(new frmEEZ(model, null)))
                Assert.Equal(new[] { "NOR" }, Column(Field<DataGridView>(frm, "dgvSelected"), "Kode1"));
            using (var frm = Open(new frmLandingsTilstand(model, null)))
                Assert.Equal(new[] { "GUT" }, Column(Field<DataGridView>(frm, "dgvSelected"), "Kode1"));
            // My lists keep the reference data's extra fields: ReqDybde 1 for NOR, and the
            // description for GUT.
            Assert.Equal(("NOR", 1, "Renset fisk"), (model.GetMyEEZ().Single().Kode, model.GetMyEEZ().Single().ReqDybde, model.GetMyPresentation().Single().Beskrivelse));
        }

        [Fact]
        public void AGearWithItsParameterValuesIsSavedAndShownAgain_AValueOutsideTheRangeIsRefused_ARemovedGearIsDeleted()
        {
            LoadReference("Ref_Redskab", "redskab.xml", () => model.CreateGearsTable());
            model.CreateGearParameterTable();
            // The OTB mesh size is allowed between 10 and 200, with unit MM.
            model.SynchronizeGearsParm(new List<RedskabParameter> { new RedskabParameter { FAOKode = "OTB", Parameter = "Maskestørrelse", Enhed = "MM", MinValue = 10, MaxValue = 200 } });

            using (var frm = Open(new frmRefData_Gear(model, null)))
            {
                Choose(Field<DataGridView>(frm, "dgvAvailable"), "FAOKode", "OTB");
                Click(frm, "btnSelectOne");
                var row = Field<DataGridView>(frm, "dgvSelected").Rows[0];
                // The description comes from redskab.xml, and the parameter is labelled with its
                // unit in lower case.
                Assert.Equal(("Bundtrawl, enkelt", "Maskestørrelse (mm)"), (row.Cells["Beskrivelse1"].Value, row.Cells["Parameter1"].Value));
                row.Cells["Value1"].Value = "300";
                // 300 exceeds the maximum of 200. No confirmation box appears, the error popup
                // shows, and nothing is saved.
                Assert.Empty(Answering(() => Click(frm, "btnSave")).boxes);
                Assert.True(Field<PopupError>(frm, "poperror").Visible);
                Assert.Empty(model.GetMyGears());

                // 120 lies within 10–200. The edited description is saved along with the value.
                row.Cells["Value1"].Value = "120";
                row.Cells["Beskrivelse1"].Value = "Trawl 120";
                Assert.Contains(Answering(() => Click(frm, "btnSave")).boxes, t => t.Contains("Redskabslisten er gemt"));
            }
            using (var frm = Open(new frmRefData_Gear(model, null)))
            {
                var row = Field<DataGridView>(frm, "dgvSelected").Rows[0];
                // Reopening shows the edited description and value, not the reference text.
                Assert.Equal(new object[] { "OTB", "Trawl 120", "Maskestørrelse (mm)", "120" }, new[] { "FAOKode1", "Beskrivelse1", "Parameter1", "Value1" }.Select(c => row.Cells[c].Value));
                row.Selected = true;
                // Deselecting the only gear and saving leaves my gear list empty.
                Click(frm, "btnDeselectOne");
                Answering(() => Click(frm, "btnSave"));
            }
            Assert.Empty(model.GetMyGears());
        }

        [Fact]
        public void VesselMastersAddedChangedAndDeletedAreSaved_ANameIsRequired()
        {
            using (var frm = Open(new frmVesselMaster(model, null)))
            {
                var grid = Field<DataGridView>(frm, "dgvMasters");
                // The nation is entered in lower case, and after reopening it reads "DNK".
                grid.Rows.Add(null, "Jens Hansen", "Havnevej", "1", "9850", "Hirtshals", "dnk");
                grid.Rows.Add(null, "", "Kajen", "2", "9990", "Skagen", "DNK");
                // One row without a name refuses the whole save: only the error popup appears, and
                // no master is stored.
                Assert.Empty(Answering(() => Click(frm, "btnSave")).boxes);
                Assert.True(Field<PopupError>(frm, "poperror").Visible);
                Assert.Empty(model.GetVesselMasterList());

                grid.Rows[1].Cells["Navn"].Value = "Ole Olsen";
                Assert.Contains(Answering(() => Click(frm, "btnSave")).boxes, t => t.Contains("Fartøjsførerne er gemt"));
            }
            using (var frm = Open(new frmVesselMaster(model, null)))
            {
                var grid = Field<DataGridView>(frm, "dgvMasters");
                Assert.Equal(new[] { "Jens Hansen", "Ole Olsen" }, Column(grid, "Navn"));
                Assert.Equal("DNK", grid.Rows[0].Cells["LandeKode"].Value);
                // The first master's street is edited and the second row is deleted before the
                // same save, so both changes must land.
                grid.Rows[0].Cells["Gade"].Value = "Nordsøvej";
                grid.ClearSelection();
                grid.Rows[1].Selected = true;
                Click(frm, "btnDelete");
                Answering(() => Click(frm, "btnSave"));
            }
            var master = model.GetVesselMasterList().Single();
            // One master remains, and he has the edited street.
            Assert.Equal(("Jens Hansen", "Nordsøvej"), (master.Navn, master.Gade));
        }

        [Fact]
        public void VesselInformationIsSavedAsTheVesselsOneRowWithItsMaster_AWrongCfrIsRefused()
        {
            LoadReference("Ref_Nation", "nation.xml", () => model.CreateNationTable());
            // Adds one master, so cbMaster has an entry at index 0 for the form.
            model.AddMembersToVesselMaster(new List<VesselFoerer> { new VesselFoerer { Navn = "Jens Hansen", Gade = "", HusNr = "", Postnr = "", ByNavn = "", LandeKode = "DNK" } });

            void Enter(Form frm, string cfr)
            {
                // The id is typed in lower case and read back as "HG 123".
                Field<TextBox>(frm, "txFtjID").Text = "hg 123";
                Field<ComboBox>(frm, "cbNation").Text = FormSupport.CodeDescriptionFormatter("DNK", "Danmark");
                Field<TextBox>(frm, "txNavn").Text = "Havørnen";
                Field<TextBox>(frm, "txIRCS").Text = "OXAB";
                Field<TextBox>(frm, "txEUIdent").Text = cfr;
                Field<ComboBox>(frm, "cbMaster").SelectedIndex = 0;
            }
            using (var frm = Open(new frmVesselInfo(model, null)))
            {
                // "DNK123" is refused as a CFR: the error popup shows and no vessel row exists
                // yet, which GetTheVessel reports as Id 0.
                Enter(frm, "DNK123");
                Assert.Empty(Answering(() => Click(frm, "btnSave")).boxes);
                Assert.True(Field<PopupError>(frm, "poperror").Visible);
                Assert.Equal(0, model.GetTheVessel().Id);

                // A CFR of the nation code plus nine digits is accepted.
                Enter(frm, "DNK000012345");
                Assert.Contains(Answering(() => Click(frm, "btnSave")).boxes, t => t.Contains("Fartøjsoplysningerne er gemt"));
            }
            using (var frm = Open(new frmVesselInfo(model, null)))
            {
                Assert.Equal(("HG 123", "DNK - Danmark", "Jens Hansen"), (Field<TextBox>(frm, "txFtjID").Text, Field<ComboBox>(frm, "cbNation").Text, Field<ComboBox>(frm, "cbMaster").Text));
                Field<TextBox>(frm, "txNavn").Text = "Havørnen II";
                // A second save changes the existing vessel row rather than adding one, keeping
                // the CFR and linking the master through FK_VesselForer.
                Answering(() => Click(frm, "btnSave"));
            }
            var vessel = model.GetTheVessel();
            Assert.Equal(("DNK", "Havørnen II", "DNK000012345", model.GetVesselMasterList().Single().Id), (vessel.Nation, vessel.Navn, vessel.EUIdent, vessel.FK_VesselForer));
            Assert.Equal("HG 123", model.GetVesselID());
        }
    }
}
