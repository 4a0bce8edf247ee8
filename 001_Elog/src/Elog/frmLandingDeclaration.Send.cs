using Elog.Classes;
using eLog_Dummy_Client.PipingCommunication;
using System.Xml.Linq;

namespace Elog
{
    public partial class frmLandingDeclaration
    {
        // Sender kladdens ikke sendte records (landingserklæringen) som frmStart.SendDeclaration sender logbogen:
        // SentDateTime på logbogen og på hver record, status "InOutbox", kladden gemmes, og en kopi af logbogen med
        // kun disse records går gennem Piping til CommEngine. Kvitteringen bærer logbogens PageNo og findes af
        // frmStart.HandleLerkIfReceiptMatchesOne i logbookandlandingdraft*.xml.
        async partial void SendDraft(XElement draft, string draftFile)
        {
            if (!Piping.IsCEServiceRunning()) return;

            DateTime sent = DateTime.Now;
            if (draft.Elements(ns + "SentDateTime").Any())
                LogbookXmlHelper.UpdateSentDateTime(draft, sent);
            else
                draft.Add(LogbookXmlHelper.createSentDateTime(sent));

            XElement copy = XElement.Parse(draft.ToString());
            copy.Descendants(ns + "Record").Remove();
            copy.Descendants(ns + "ReceivedDateTime").Remove();
            foreach (XElement record in draft.Descendants(ns + "Record").Where(r => r.Element(ns + "Status").Value == "Inserted"))
            {
                record.Element(ns + "Status").Value = "InOutbox";
                record.Elements(ns + "SentDateTime").Remove();
                record.Add(LogbookXmlHelper.createSentDateTime(sent));
                copy.Add(record);
            }
            LogbookXmlHelper.SaveLogBookXmlAs(draftFile, draft);
            await Piping.SendFragment(copy, 10000, false);
        }
    }
}
