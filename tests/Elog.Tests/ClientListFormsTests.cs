// The client's personal lists and settings, through their own forms (001 frmArt, frmHavne, frmPartnerVessels, frmOptions)
// on a new data file: the form is opened as the main window opens it, its buttons are clicked, and a second
// opening shows what was saved. Needs a display (the test command runs under xvfb-run); the forms' message
// boxes are answered by a timer.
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
    /// xUnit creates a new instance for each test, so each test gets its own temporary folder and
    /// data file, and Dispose removes them afterwards.
    /// </summary>
    public class ClientListFormsTests : IDisposable
    {
        /// <summary>
        /// A GUID in the folder name keeps tests that run at the same time apart.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "elog-forms-" + Guid.NewGuid().ToString("N"));
        readonly Model model;

        public ClientListFormsTests()
        {
            Directory.CreateDirectory(folder);
            // Points the model's connection string at elog.mdb inside this test's folder.
            model = new Model { connectionString = "Provider = Microsoft.Jet.OLEDB.4.0; Data Source=" + folder + "\\elog.mdb;Persist Security Info=False;" };
        }

        /// <summary>
        /// The recursive delete also removes the data file.
        /// </summary>
        public void Dispose() => Directory.Delete(folder, true);

        // A reference table as land sends it (the land server stand-in's samples), loaded as the client loads it.
        void LoadReference(string kind, string file, Action create)
        {
            // Unlike the test folder, FolderInfo.DataFolder is shared between tests. The file is
            // copied under a temporary name and moved into place, so no test reads a half-copied
            // file. If another test placed it first, the move fails and the temporary copy is
            // deleted.
            Directory.CreateDirectory(FolderInfo.DataFolder);
            string target = Path.Combine(FolderInfo.DataFolder, file);
            if (!File.Exists(target))
            {
                string temp = target + Guid.NewGuid().ToString("N");
                File.Copy(Path.Combine(CommEngineFixture.LandServerData, "data", file), temp);
                try { File.Move(temp, target); } catch (IOException) { File.Delete(temp); }   // another test got there first
            }
            // The tables are created before GetReferenceData loads the file into them.
            create();
            model.GetReferenceData(kind);
        }

        // Denmark as the vessel's one nation: the lists by nation show its ports and partner vessels.
        string MyNationDenmark()
        {
            LoadReference("Ref_Nation", "nation.xml", () => { model.CreateNationTable(); model.CreateMyNationTable(); });
            // DNK becomes the only chosen nation. The returned display string is how the forms
            // show it in their nation column.
            model.AddMyNations(model.GetAllNations().Where(n => n.ISO3Code == "DNK").ToList());
            return FormSupport.CodeDescriptionFormatter("DNK", "Danmark");
        }

        /// <summary>
        /// Reads a form's control field by name, including private ones. A wrong name makes the
        /// null-forgiving GetValue call throw.
        /// </summary>
        static T Field<T>(Form form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)!.GetValue(form);

        static T Open<T>(T form) where T : Form
        {
            form.Show();
            // DoEvents lets the form's load handlers fill its grids before the test touches them.
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void SpeciesAndPortsMovedIntoMyListsAndSavedAreThereOnReopening()
        {
            LoadReference("Ref_Art", "Art.xml", () => { model.CreateSpeciesTable(); model.CreateMySpeciesTable(); });
            using (var art = Open(new frmArt(model, null)))
            {
                var available = Field<DataGridView>(art, "dgvAvailable");
                available.ClearSelection();
                // Single throws unless exactly one available row has the code COD.
                available.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["FAOKode"].Value == "COD").Selected = true;
                Field<Button>(art, "btnSelectOne").PerformClick();
                // Answering clicks Save and collects the message-box texts, which must include the
                // save confirmation.
                Assert.Contains(Answering(() => Field<Button>(art, "btnSave").PerformClick()).boxes, t => t.Contains("Artslisten er gemt"));
            }
            // A fresh form reads from the data file, so this checks what was saved rather than
            // what the first form held in memory.
            using (var art = Open(new frmArt(model, null)))
                Assert.Equal(new[] { "COD" }, Field<DataGridView>(art, "dgvSelected").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["FAOKode1"].Value));

            // ports keep their positions
            MyNationDenmark();
            LoadReference("Ref_Havn", "landplads.xml", () => { model.CreateHabourTable(); model.CreateMyHabourTable(); });
            using (var havne = Open(new frmHavne(model, null)))
            {
                Field<DataGridView>(havne, "dgvAvailable").SelectAll();
                Field<Button>(havne, "btnSelectOne").PerformClick();
                Answering(() => Field<Button>(havne, "btnSave").PerformClick());
            }
            var hirtshals = model.GetMyPorts().Single(h => h.LoCode.Trim() == "DKHIR");
            // The saved port keeps the coordinates from the reference file.
            Assert.Equal((57.59m, 9.96m), (hirtshals.Latitude, hirtshals.Longitude));
        }

        [Fact]
        public void PartnerVesselsAreSavedAndShownAgain_AWrongEuIdentIsRefusedWithAnError()
        {
            string denmark = MyNationDenmark();

            using (var pv = Open(new frmPartnerVessels(model, null)))
            {
                var grid = Field<DataGridView>(pv, "dataGridView1");
                // The values fill the grid's columns in order, with the first column left null.
                // The ident "DNK123" must be refused with a visible error and nothing saved.
                grid.Rows.Add(null, denmark, "HG 123", "Havørnen", "OXAB", "DNK123");
                Field<Button>(pv, "btnSave").PerformClick();
                Assert.True(Field<PopupError>(pv, "poperror").Visible);
                Assert.Empty(model.GetAllPartnerVessels());

                // The 12-character "DNK000012345" passes, and the error popup is hidden after
                // saving.
                grid.Rows[0].Cells[5].Value = "DNK000012345";
                Field<Button>(pv, "btnSave").PerformClick();
                Assert.False(Field<PopupError>(pv, "poperror").Visible);
            }
            using (var pv = Open(new frmPartnerVessels(model, null)))
            {
                var row = Field<DataGridView>(pv, "dataGridView1").Rows[0];
                // Skip(1) leaves out the first column, which was null when the row was added.
                Assert.Equal(new object[] { denmark, "HG 123", "Havørnen", "OXAB", "DNK000012345" }, row.Cells.Cast<DataGridViewCell>().Skip(1).Select(c => c.Value));
            }
            // The nation is stored as its ISO3 code, not as the display string shown in the grid.
            Assert.Equal("DNK", model.GetAllPartnerVessels().Single().Nation);
        }

        [Fact]
        public void OptionsAndZoomFactorAreSavedAndReadBackThroughTheSettingsForm()
        {
            using (var options = Open(new frmOptions(model, null)))
            {
                Field<TextBox>(options, "txRemIP").Text = "127.0.0.1";
                Field<TextBox>(options, "txRemPort").Text = "8095";
                Field<ComboBox>(options, "cbZoomFactor").SelectedItem = "120";   // kept in the registry at once
                Field<Button>(options, "btnSave").PerformClick();
            }
            // The zoom factor is kept in the registry, outside the test folder, so the finally
            // block clears it even when an assertion fails.
            try
            {
                using (var options = Open(new frmOptions(model, null)))
                {
                    // The send-logbook-number box reads back as checked after the address and port
                    // were saved, although the test never ticked it.
                    Assert.Equal(("127.0.0.1", "8095", true, "120"),
                        (Field<TextBox>(options, "txRemIP").Text, Field<TextBox>(options, "txRemPort").Text,
                         Field<CheckBox>(options, "cbxSendLogbookNo").Checked, Field<ComboBox>(options, "cbZoomFactor").Text));
                    Field<TextBox>(options, "txRemIP").Text = "";     // no REM address: the logbook number isn't sent to REM
                    Field<Button>(options, "btnSave").PerformClick();
                }
                using (var options = Open(new frmOptions(model, null)))
                    Assert.False(Field<CheckBox>(options, "cbxSendLogbookNo").Checked);
                Assert.Equal(120, new RegBaseSupport().GetZoomFactor());
                using (var options = Open(new frmOptions(model, null)))
                {
                    new ZoomSupport().Zoom(options);   // a label on the tab control's page is scaled once, as the tab control is
                    // After Zoom, the label's font size must equal the tab control's, showing that
                    // the label was scaled once.
                    Assert.Equal(Field<TabControl>(options, "tabControl1").Font.Size, Field<Label>(options, "label3").Font.Size);
                }
            }
            finally
            {
                new RegBaseSupport().ClearZoomFactor();
            }
        }
    }
}
