/*
 * Sends the logbook's first unsent record when the form loads. In the Drift runtime mode it opens
 * the logbook XML and checks whether the first Record lacks a SentDateTime. If so, and the piping
 * service is running, it stamps a UTC sent time on the record, sets its Status to InOutBox, saves
 * the file, then sends the record that holds the Departure element inside a new ElectronicLogbook
 * root. Meanwhile the progress bar bounces up and down as an activity indicator, with its Tag
 * holding the direction, and the form closes when the send finishes.
 */
using System.Xml.Linq;
using Elog.Classes;
using Elog.Interfaces;
using eLog_Dummy_Client.PipingCommunication;
using Elog;

namespace Elog
{
    /// <summary>   Form send. </summary>

    public partial class frmSend : System.Windows.Forms.Form
    {
        IModel? SQL;
        string? connectionString;
        System.Windows.Forms.Form? _frm = null;

        /// <summary>
        /// Holds the stamp last built by ExecuteSend, reused for both the record and the root.
        /// </summary>
        XElement SentDateTimeElement;

        /// <summary>   Initializes a new instance of the <see cref="frmSend"/> class. </summary>
        ///
        /// <param name="model">    The model. </param>
        /// <param name="frm">      The form. </param>

        public frmSend(Interfaces.IModel model, System.Windows.Forms.Form frm)
        {
            InitializeComponent();
            _frm = frm;
            SQL = model;
            // A null model connection string is set to "" on the model too, so neither ends up
            // null.
            connectionString = SQL.connectionString ?? (SQL.connectionString = "");
            KeyPreview = true;
        }

        /// <summary>
        /// Leaves SQL, connectionString and _frm null.
        /// </summary>
        public frmSend()
        {
            InitializeComponent();
        }

        private void frmSend_Load(object sender, EventArgs e)
        {
            // Shown before sending so the progress bar is visible; Load returns at ExecuteSend's
            // first await.
            this.Show();
            ExecuteSend();
            Application.DoEvents();
        }

        /// <summary>
        /// Being async void, callers cannot await it; Close runs only after SendFragment completes.
        /// </summary>
        public async void ExecuteSend()
        {
            switch (VersionHandler.RuntimeVersion)
            {
                case VersionHandler.RuntimeVersions.Drift:
                    pbReset();
                    pbCount();
                    // Only the first Record is checked, so this count is 0 or 1.
                    int antalrecords = 0;
                    var ns = (XNamespace)"http://xml.elogbog.internal.jaltanix.dk";
                    var _xml = LogbookXmlHelper.Connect(null);
                    XElement record = null;
                    if (_xml.Descendants(ns + "Record").Any())
                    {
                        record = _xml.Descendants(ns + "Record").FirstOrDefault();
                        FormSupport.Dp(record.Name.ToString());
                        // A record that already has SentDateTime counts as sent and is skipped.
                        if (!LogbookXmlHelper.TagExists("SentDateTime", record))
                        {
                            antalrecords++;
                            FormSupport.Dp("     Er ikke afsendt");
                        }
                    }

                    if (antalrecords > 0)
                    {
                        pbCount();
                        var _record = record;

                        // If the service is down nothing is stamped or saved, and the form still
                        // closes.
                        if (Piping.IsCEServiceRunning())
                        {
                            SentDateTimeElement = createSentDateTime(DateTime.Now);
                            _record.Add(SentDateTimeElement);
                            // The element already has a parent by now, so LINQ to XML adds a copy
                            // to the root.
                            _xml.Add(SentDateTimeElement);

                            // First throws if the record has no Status descendant.
                            _record.Descendants(ns + "Status").First().Value = "InOutBox";

                            // Saved before sending, so the file shows InOutBox whatever the send's
                            // outcome.
                            LogbookXmlHelper.SaveLogBookXml(_xml);

                            XElement ElementToSend = FindDepartureRecord(_xml);
                            await Piping.SendFragment(ElementToSend, 10000, false);
                        }
                    }
                    break;

                case VersionHandler.RuntimeVersions.Test:
                    break;
            }
            Close();
        }

        private XElement FindDepartureRecord(XElement _xml)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            // The parent of the first Departure is taken; First throws when none exists.
            XElement? record = _xml.Descendants(ns + "Departure").First().Parent;
            return new XElement(ns + "ElectronicLogbook",
                                record);
        }

        private void clearFileContent()
        {
            // Overwrites the file with a single "*" line.
            System.IO.StreamWriter fs = new System.IO.StreamWriter(Path.Combine("C:\\elog\\test\\runtime_out", "decompressed_receipt.xml"));
            try
            {
                fs.WriteLine("*");

                fs.Close();
            }
            catch (Exception ex) { }
        }

        private string fetchResultFromFile()
        {
            string result = "";

            // A missing file throws here, before the try; only read errors become the returned
            // message.
            StreamReader sr = new StreamReader(Path.Combine("C:\\elog\\test\\runtime_out", "decompressed_receipt.xml"));
            try
            {
                result = sr.ReadToEnd();

                sr.Close();
            }
            catch (Exception ex) { result = ex.Message; }
            return result;
        }

        private XElement createSentDateTime(DateTime date)
        {
            XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
            // Example: 14:05 local at UTC+2 gives Date "yyyy-MM-ddZ", Hour "12", Minute "5",
            // without zero padding.
            DateTime DateUTC = date.ToUniversalTime();
            string UTCDate = DateUTC.ToString("yyyy-MM-dd");
            string UTCHour = DateUTC.Hour.ToString();
            string UTCMinute = DateUTC.Minute.ToString();

            var elSentDateTime = new XElement(ns + "SentDateTime",
                                       new XElement(ns + "Date", UTCDate + "Z"),
                                       new XElement(ns + "Hour", UTCHour),
                                       new XElement(ns + "Minute", UTCMinute));
            return elSentDateTime;
        }

        private void pbReset()
        {
            pbNumberOfDeclarations.Value = 0;
            // With Tag "", the next pbCount takes the downward branch, finds Value at Minimum and
            // flips Tag to "OP".
            pbNumberOfDeclarations.Tag = "";
        }

        private void pbCount()
        {
            if (pbNumberOfDeclarations.Tag.ToString() == "OP")
            {
                // Climbs to Maximum 10, then "NED" makes later calls count back down to 0.
                if (pbNumberOfDeclarations.Value < pbNumberOfDeclarations.Maximum) pbNumberOfDeclarations.Value++;
                if (pbNumberOfDeclarations.Value == pbNumberOfDeclarations.Maximum) pbNumberOfDeclarations.Tag = "NED";
            }
            else
            {
                if (pbNumberOfDeclarations.Value > pbNumberOfDeclarations.Minimum) pbNumberOfDeclarations.Value--;
                if (pbNumberOfDeclarations.Value == pbNumberOfDeclarations.Minimum) pbNumberOfDeclarations.Tag = "OP";
            }
            // Lets the UI repaint while the send runs on the UI thread.
            Application.DoEvents();
            pbNumberOfDeclarations.Refresh();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Reruns the whole send, which again ends by closing the form.
            ExecuteSend();
            Application.DoEvents();
        }
    }
}
