/*
 * Reads the file versions of two installed programs from fixed paths under the 32-bit Program
 * Files folder, and maps table IDs to XML file names. Each version getter returns the executable's
 * FileVersion when both its folder and its file exist, and an empty string otherwise.
 * MatchTableIDToFilename reports an unknown ID, or any failure, in a message box and also returns
 * an empty string. So "" is the shared no-result value across the class, and callers must check
 * for it.
 */
using System.Diagnostics;
using Elog.Classes;
using Elog.Integrations.REST_API;

namespace Elog.Integrations.Services;

public class Util
{
    public static string GetCEVersion()
    {
        // The folder and the file are checked separately, but either being missing gives the same
        // "", so a caller cannot tell which one was absent.
        if (Directory.Exists(@"C:\Program Files (x86)\FST\JALTANIX eLog CommEngine"))
        {
            var file = Path.Combine(@"C:\Program Files (x86)\FST\JALTANIX eLog CommEngine", "JALTANIX eLog CommEngine.exe");
            if (File.Exists(file))
            {
                // The version comes from the executable's version resource, read without running
                // the program.
                var versionInfo = FileVersionInfo.GetVersionInfo(file);
                return versionInfo.FileVersion;
            }

            return "";
        }

        return "";
    }

    /// <summary>
    /// Same pattern as GetCEVersion, for Updater.exe in its own fixed folder.
    /// </summary>
    public static string GetUpdaterVersion()
    {
        if (Directory.Exists(@"C:\Program Files (x86)\FST\eLog Updater"))
        {
            var file = Path.Combine(@"C:\Program Files (x86)\FST\eLog Updater", "Updater.exe");
            if (File.Exists(file))
            {
                var versionInfo = FileVersionInfo.GetVersionInfo(file);
                return versionInfo.FileVersion;
            }

            return "";
        }

        return "";
    }

    public static string MatchTableIDToFilename(string table_id)
    {
        try
        {
            // Exact, case-sensitive match on the ID, so "nation" does not match "NATION", and IDs
            // with Ø or Å must use those uppercase letters. Several IDs map to differently named
            // files, e.g. "LANDART" to ArtTilst.xml, "LANDPLADS" to Havn.xml and
            // "INDSEJLINGSGRUND" to ReasonEntry.xml.
            switch (table_id)
            {
                case "NATION":
                    return "Nation.xml";
                case "OPKØBER":
                    return "Opkøber.xml";
                case "LANDTILST":
                    return "LandingsTilstand.xml";
                case "LANDART":
                    return "ArtTilst.xml";
                case "FVD":
                    return "Farvand.xml";
                case "FVDICES":
                    return "FarvandICES.xml";
                case "FVDNATION":
                    return "FarvandNation.xml";
                case "MFVDN2000":
                    return "FarvandMuslingN2000.xml";
                case "ART":
                    return "Art.xml";
                case "REDSKAB":
                    return "Redskab.xml";
                case "PANEL":
                    return "Panel.xml";
                case "REDSKABRECOVERY":
                    return "RedskabRecovery.xml";
                case "FISKERIAKTIVITET":
                    return "FiskeriAktivitet.xml";
                case "DISCARD":
                    return "DiscardTyper.xml";
                case "DANSKMELDING":
                    return "DanskMelding.xml";
                case "NATRFMOMELDING":
                    return "NatRfmoMelding.xml";
                case "STANDARTBESKED":
                    return "StandardBesked.xml";
                case "REDSKABPARAM":
                    return "RedskabParameter.xml";
                case "FARVANDSKIFTE":
                    return "FarvandSkifteLinier.xml";
                case "REDSKABPROBLEM":
                    return "RedskabProblemer.xml";
                case "ANVENDELSE":
                    return "Anvendelse.xml";
                case "HAILOMRÅDER":
                    return "HailAreas.xml";
                case "EEZ":
                    return "Eez.xml";
                case "NEAFCFVDICES":
                    return "NEAFCFarvandICES.xml";
                case "NAFOFVD":
                    return "NAFOFarvand.xml";
                case "INDSATSOMR":
                    return "IndsatsOmråder.xml";
                case "MELDTYPER":
                    return "MeldingsType.xml";
                case "MELDREDKAT":
                    return "MeldingsRedskabsKategorier.xml";
                case "MUSLINGEOMRÅDER":
                    return "MuslingeOmråder.xml";
                case "XMLTAGS":
                    return "XmlTags.xml";
                case "KONSERVERING":
                    return "Konservering.xml";
                case "MUSLINGEPRODOMRÅDER":
                    return "MuslingeProdOmråder.xml";
                case "MÅLARTSGRUPPER":
                    return "MålArtsGrupper.xml";
                case "LANDPLADS":
                    return "Havn.xml";
                case "KVALITET":
                    return "Kvalitet.xml";
                case "INDSEJLINGSGRUND":
                    return "ReasonEntry.xml";
                // An unknown ID, including null, which matches no case label, is shown in a
                // message box and gives "". The modal box blocks the calling thread until the user
                // closes it.
                default:
                    MessageBox.Show("TableID kunne ikke matches til nogen case: " + table_id + " ");
                    return "";
            }
        }
        catch (Exception)
        {
            MessageBox.Show("Noget gik galt med at matche TableID til et filnavn");
            return "";
        }
    }
}
