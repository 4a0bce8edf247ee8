/*
 * Loads one kind of reference table from an XML file in the data folder and turns each item
 * element into an object of the matching class. The whole list then goes to that kind's
 * Synchronize method on this partial Model class. The Kind string chooses the file name, either
 * from a fixed map or by removing "Ref_", and it also chooses the switch case that knows the
 * element names and fields. Every element lookup uses the one XML namespace declared at the top of
 * the method, so elements outside that namespace are never read. A false result from a Synchronize
 * method is only logged, and exceptions from reading or parsing are not caught here. If asked, the
 * method deletes the source file at the end.
 */
using Elog.Classes;
using Elog.Interfaces;
using Panel = Elog.Classes.Panel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Threading;
using System.Xml.Linq;
using System.Xml.XPath;

namespace Elog
{
    public partial class Model : IModel
    {
        /// <summary>
        /// Reads the reference file for Kind and passes its rows to storage. Kind must not be null,
        /// because Replace is called on it straight away and would throw NullReferenceException.
        /// When toBeDeleted is true, deletion of the file is attempted at the end whether or not
        /// the file existed, was parsed, or was synced successfully. A Kind that matches no case
        /// below parses nothing but can still trigger that delete.
        /// </summary>
        public void GetReferenceData(string Kind, bool toBeDeleted = false)
        {
            //Create map for reftables
            XNamespace ns = "http://xml.referencedata.internal.jaltanix.dk";

            // Builds the default file name for a Kind that is not in the map below. Every
            // occurrence of "Ref_" is removed, not only a leading one, so "Ref_XmlTags" becomes
            // "XmlTags" and "Ref_HailNationPNO" becomes "HailNationPNO".
            string refTableKind = Kind.Replace("Ref_", "");

            // Lists kinds whose file name differs from the stripped Kind in spelling or case. Some
            // entries, such as "Ref_Art" → "Art", equal the default anyway. Keys must stay unique,
            // because Dictionary.Add throws ArgumentException on a duplicate key.
            Dictionary<string, string> map = new Dictionary<string, string>();
            map.Add("Ref_Art", "Art");
            map.Add("Ref_ArtTilst", "LandArt");
            map.Add("Ref_DanskMelding", "DanskMelding");
            map.Add("Ref_DiscardTyper", "Discard");
            map.Add("Ref_EEZ", "EEZ");
            map.Add("Ref_Farvande", "fvd");
            map.Add("Ref_FarvandICES", "fvdices");
            map.Add("Ref_FarvandMuslingN2000", "mfvdn2000");
            map.Add("Ref_FarvandNation", "fvdnation");
            map.Add("Ref_FarvandSkifteLinier", "farvandskifte");
            map.Add("Ref_FiskeriAktivitet", "fiskeriaktivitet");
            map.Add("Ref_HailAreas", "hailområder");
            map.Add("Ref_Havn", "landplads");
            map.Add("Ref_IndsatsOmråder", "indsatsomr");
            map.Add("Ref_Konservering", "konservering");
            map.Add("Ref_Kvalitet", "kvalitet");
            map.Add("Ref_LandingsTilstand", "landtilst");
            map.Add("Ref_MeldingsRedskabsKategorier", "meldredkat");
            map.Add("Ref_MuslingeProdOmråder", "muslingeprodområder");
            map.Add("Ref_MålartsGrupper", "målartsgrupper");
            map.Add("Ref_NAFOFVD", "nafofvd");
            map.Add("Ref_Nation", "nation");
            map.Add("Ref_NatRfmoMelding", "natrfmomelding");
            map.Add("Ref_NEAFCFVDICES", "neafcfvdices");
            map.Add("Ref_Opkøber", "opkøber");
            map.Add("Ref_Panel", "panel");
            map.Add("Ref_ReasonEntry", "indsejlingsgrund");
            map.Add("Ref_Redskab", "redskab");
            map.Add("Ref_RedskabParameter", "redskabparam");
            map.Add("Ref_RedskabProblemer", "redskabproblem");
            map.Add("Ref_RedskabRecovery", "redskabrecovery");
            map.Add("Ref_StandardBesked", "standartbesked");

            // GetValueOrDefault returns the mapped name, or the stripped name for an unmapped
            // Kind. For example, "Ref_Havn" becomes "landplads", so the file read is landplads.xml
            // in the data folder.
            refTableKind = map.GetValueOrDefault(Kind, refTableKind);

            //Get file with data
            string path = Path.Combine(FolderInfo.DataFolder, refTableKind + ".xml");

            // A missing file is skipped silently: nothing is parsed or synced and nothing is
            // logged, but the delete step below still runs.
            if (File.Exists(path))
            {
                // Passing true lets the reader detect the encoding from a byte order mark and
                // otherwise fall back to UTF-8. This matters for names containing æ, ø and å. The
                // using block disposes the reader before the delete step, so the file handle is
                // closed by then.
                using (StreamReader sr = new StreamReader(path, true))
                {
                    // Every case follows the same steps. It loads the root, takes item elements
                    // two levels down (root → wrapper → item) in namespace ns, copies child values
                    // into a new object, and passes the list to one Synchronize method. If a child
                    // read with .Value is absent, Element returns null and .Value throws, which
                    // ends the method before the sync and before the delete. There is no default
                    // case.
                    switch (Kind)
                    {
                        // Reasons come from Reason elements under a Reasons wrapper. Each one
                        // keeps only a code and a text.
                        case "Ref_ReasonEntry":

                            //Get reference data object
                            List<ReasonEntry> reasons = new List<ReasonEntry>();

                            // XElement.Load reads the whole file into memory. Elements only looks
                            // at direct children, so Reasons must sit directly under the root and
                            // each Reason directly under Reasons; deeper nesting yields an empty
                            // list.
                            XElement refdatatable = XElement.Load(sr);
                            var elements = refdatatable.Elements(ns + "Reasons").Elements(ns + "Reason");

                            //Loop file and add items to list
                            foreach (XElement e in elements)
                            {
                                ReasonEntry o = new ReasonEntry();
                                o.Kode = e.Element(ns + "Kode").Value;
                                o.Beskrivelse = e.Element(ns + "Bekrivelse").Value;
                                reasons.Add(o);
                            }

                            //Synchronize database
                            if (!SynchronizeReasonEntry(reasons))
                            {
                                // A false result from the sync is only logged. Execution continues
                                // to the break and can still reach the delete step.
                                Logger.Log("Fejl i GetReferenceData(Ref_ReasonEntry)");
                            }
                            break;

                        // NEAFC areas link a Farvand to its EEZ and ICES code. Every case uses its
                        // own numbered variable names because all switch sections share one scope,
                        // and reusing a name declared in another section would not compile.
                        case "Ref_NEAFCFVDICES":
                            List<NEAFCFVDICES> neafcfvd = new List<NEAFCFVDICES>();

                            XElement refdatatable2 = XElement.Load(sr);
                            var elements2 = refdatatable2.Elements(ns + "FarvandeICES").Elements(ns + "NEAFCFvdIces");

                            foreach (XElement e in elements2)
                            {
                                NEAFCFVDICES o = new NEAFCFVDICES();
                                o.Farvand = e.Element(ns + "Farvand").Value;
                                o.EEZ = e.Element(ns + "EEZ").Value;
                                o.IcesKode = e.Element(ns + "IcesKode").Value;
                                neafcfvd.Add(o);
                            }

                            if (!SynchronizeNEAFCFVDICES(neafcfvd)) Logger.Log("Fejl i GetReferenceData(Ref_NEAFCFarvandICES)");
                            break;
                        // NAFO areas are read from NAFOFarvande items under a Farvande wrapper,
                        // each with an area code, EEZ and description.
                        case "Ref_NAFOFVD":
                            List<NAFOFVD> nafofvd = new List<NAFOFVD>();

                            XElement refdatatable3 = XElement.Load(sr);
                            var elements3 = refdatatable3.Elements(ns + "Farvande").Elements(ns + "NAFOFarvande");

                            foreach (XElement e in elements3)
                            {
                                NAFOFVD o = new NAFOFVD();
                                o.Farvand = e.Element(ns + "Farvand").Value;
                                o.EEZ = e.Element(ns + "EEZ").Value;
                                o.Beskrivelse = e.Element(ns + "Beskrivelse").Value;
                                nafofvd.Add(o);
                            }

                            if (!SynchronizeNAFOFVD(nafofvd)) Logger.Log("Fejl i GetReferenceData(Ref_NAFOFVD)");
                            break;
                        // Quality codes come from MDR and Tekst children. MDR is stored in the
                        // MDRKODE property.
                        case "Ref_Kvalitet":
                            List<Kvalitet> kvalitetList = new List<Kvalitet>();

                            XElement refdatatable4 = XElement.Load(sr);
                            var elements4 = refdatatable4.Elements(ns + "Kvaliteter").Elements(ns + "Kvalitet");

                            foreach (XElement e in elements4)
                            {
                                Kvalitet o = new Kvalitet();
                                o.MDRKODE = e.Element(ns + "MDR").Value;
                                o.TEKST = e.Element(ns + "Tekst").Value;
                                kvalitetList.Add(o);
                            }

                            if (!SynchronizeKvalitet(kvalitetList)) Logger.Log("Fejl i GetReferenceData(Ref_HailNationPNO)");
                            break;
                        // This kind has no map entry, so its file is HailNationPNO.xml. Frist is
                        // parsed with Convert.ToInt32 under the current culture, so an empty or
                        // non-numeric Frist throws FormatException. Farvande Sortering below
                        // handles an empty value differently.
                        case "Ref_HailNationPNO":
                            List<HailNationPNO> hailnationPNO = new List<HailNationPNO>();

                            XElement refdatatable5 = XElement.Load(sr);
                            var elements5 = refdatatable5.Elements(ns + "Nationer").Elements(ns + "Nation");

                            foreach (XElement e in elements5)
                            {
                                HailNationPNO o = new HailNationPNO();
                                o.NationKode = e.Element(ns + "NationKode").Value;
                                o.PNOKode = e.Element(ns + "PNOKode").Value;
                                o.Frist = Convert.ToInt32(e.Element(ns + "Frist").Value);
                                hailnationPNO.Add(o);
                            }

                            if (!SynchronizeHailNationsPNO(hailnationPNO)) Logger.Log("Fejl i GetReferenceData(Ref_Kvalitet)");
                            break;
                        // Target species groups come from MGrupper items under a Grupper wrapper
                        // and hold a code and a text.
                        case "Ref_MålartsGrupper":
                            List<TargetSpeciesGroup> tsgs = new List<TargetSpeciesGroup>();

                            XElement refdatatable6 = XElement.Load(sr);
                            var elements6 = refdatatable6.Elements(ns + "Grupper").Elements(ns + "MGrupper");

                            foreach (XElement e in elements6)
                            {
                                TargetSpeciesGroup o = new TargetSpeciesGroup();
                                o.Kode = e.Element(ns + "Kode").Value;
                                o.Tekst = e.Element(ns + "Tekst").Value;
                                tsgs.Add(o);
                            }

                            if (!SynchronizeTargetSpeciesGroup(tsgs)) Logger.Log("Fejl i GetReferenceData(Ref_MålartsGruppe)");
                            break;
                        // Species rows carry FAO and Danish codes, a name, and two Y/N-style
                        // flags.
                        case "Ref_Art":
                            List<Art> artList = new List<Art>();

                            XElement refdatatable7 = XElement.Load(sr);
                            var elements7 = refdatatable7.Elements(ns + "Arter").Elements(ns + "Art");

                            foreach (XElement e in elements7)
                            {
                                Art o = new Art();
                                o.FAOKode = e.Element(ns + "FAOKode").Value;
                                o.DNKKode = e.Element(ns + "DNKKode").Value;
                                o.ArtsNavn = e.Element(ns + "ArtsNavn").Value;
                                // Any value other than exactly "N" gives true, so "", "n" and "J"
                                // all set the flag.
                                o.SkalTaelles = (e.Element(ns + "SkalTælles").Value != "N");
                                // Follows the same rule as the flag above: only the exact text "N"
                                // gives false.
                                o.ToSkalledeBloeddyr = (e.Element(ns + "ToSkalledeBløddyr").Value != "N");
                                artList.Add(o);
                            }

                            if (!SynchronizeSpecies(artList)) Logger.Log("Fejl i GetReferenceData(Ref_Art)");
                            break;
                        // Nation items are named Nation2 inside a Nationer wrapper, and each holds
                        // ISO3 and ISO2 codes and a name.
                        case "Ref_Nation":
                            List<Nation> nationList = new List<Nation>();

                            XElement refdatatable8 = XElement.Load(sr);
                            var elements8 = refdatatable8.Elements(ns + "Nationer").Elements(ns + "Nation2");

                            foreach (XElement e in elements8)
                            {
                                Nation o = new Nation();
                                o.ISO3Code = e.Element(ns + "ISO3Code").Value;
                                o.ISO2Code = e.Element(ns + "ISO2Code").Value;
                                o.Navn = e.Element(ns + "Navn").Value;
                                nationList.Add(o);
                            }

                            if (!SynchronizeNations(nationList)) Logger.Log("Fejl i GetReferenceData(Ref_Nation)");
                            break;
                        // This case reuses refdatatable and elements, which are declared in the
                        // Ref_ReasonEntry section. Switch sections share one scope, so they are
                        // visible here and are assigned before use. Removing or renaming those
                        // declarations above would break this case.
                        case "Ref_Farvande":

                            //Get reference data object
                            refdatatable = XElement.Load(sr);

                            // Area rows carry a code, name, type and sort order. The type can be
                            // replaced below, depending on the code.
                            List<Farvande> farvandList = new List<Farvande>();
                            elements = refdatatable.Elements(ns + "Farvande").Elements(ns + "Farvand");

                            //Loop file and add items to list
                            foreach (XElement e in elements)
                            {
                                Farvande o = new Farvande();
                                o.Kode = e.Element(ns + "Kode").Value;
                                o.Navn = e.Element(ns + "Navn").Value;
                                o.Type = e.Element(ns + "Type").Value;
                                // An empty Sortering element becomes "9999" before conversion, so
                                // <Sortering/> gives 9999. A missing Sortering element still
                                // throws, and a non-numeric value throws FormatException.
                                string sorteringXml = e.Element(ns + "Sortering").Value == "" ? "9999" : e.Element(ns + "Sortering").Value;
                                o.Sortering = Convert.ToInt32(sorteringXml);

                                //Hack test hardcode reftable value by the code
                                if (o.Kode.StartsWith("M") && o.Kode.Length == 4)
                                {
                                    // Overrides the file's Type for codes shaped like "M" plus
                                    // three numeric characters. "M123" gets Type "MUSLING", while
                                    // "M12A" or "M1234" keep the file value. Char.IsNumber accepts
                                    // any Unicode numeric character, not only 0–9.
                                    if (o.Kode.Substring(1, 3).All(Char.IsNumber)) // All chars in string are numbers
                                    {
                                        o.Type = "MUSLING";
                                    }
                                }

                                farvandList.Add(o);
                            }

                            //Synchronize database with reference list
                            if (!SynchronizeAreas(farvandList)) Logger.Log("Fejl i GetReferenceData(Ref_Farvande)");
                            break;

                        // ICES mappings read the child named "ICESKode" in this exact case. XML
                        // names are case-sensitive, and the NEAFC case above reads "IcesKode".
                        case "Ref_FarvandICES":
                            List<FarvandICES> ices = new List<FarvandICES>();

                            XElement refdatatable9 = XElement.Load(sr);
                            var elements9 = refdatatable9.Elements(ns + "FarvandeICES").Elements(ns + "FarvandICES");

                            foreach (XElement e in elements9)
                            {
                                FarvandICES o = new FarvandICES();
                                o.IcesKode = e.Element(ns + "ICESKode").Value;
                                o.Farvand = e.Element(ns + "Farvand").Value;
                                ices.Add(o);
                            }

                            if (!SynchronizeAreasICES(ices)) Logger.Log("Fejl i SynchronizeAreasICES");
                            break;
                        // N2000 rows pair a mussel area code with an N2000 code, read from
                        // MFarvandN2000 items.
                        case "Ref_FarvandMuslingN2000":
                            List<FarvandMuslingN2000> n2000list = new List<FarvandMuslingN2000>();

                            XElement refdatatable91 = XElement.Load(sr);
                            var elements91 = refdatatable91.Elements(ns + "MFarvandsN2000").Elements(ns + "MFarvandN2000");

                            foreach (XElement e in elements91)
                            {
                                FarvandMuslingN2000 o = new FarvandMuslingN2000();
                                o.MFarvand = e.Element(ns + "MFarvand").Value;
                                o.N2000 = e.Element(ns + "N2000").Value;
                                n2000list.Add(o);
                            }

                            if (!SynchronizeAreasClamsN2000(n2000list)) Logger.Log("Fejl i GetReferenceData(Ref_FarvandMuslingN2000)");
                            break;
                        // Each row links a nation code to an area code. The wrapper is
                        // FarvandsNationer.
                        case "Ref_FarvandNation":
                            List<FarvandNation> farvandNationer = new List<FarvandNation>();

                            XElement refdatatable10 = XElement.Load(sr);
                            var elements10 = refdatatable10.Elements(ns + "FarvandsNationer").Elements(ns + "FarvandNation");

                            foreach (XElement e in elements10)
                            {
                                FarvandNation o = new FarvandNation();
                                o.Nation = e.Element(ns + "Nation").Value;
                                o.Farvand = e.Element(ns + "Farvand").Value;
                                farvandNationer.Add(o);
                            }

                            if (!SynchronizeAreasNations(farvandNationer)) Logger.Log("Fejl i GetReferenceData(Ref_FarvandNation)");
                            break;
                        case "Ref_FarvandSkifteLinier":

                            // The thread's current cultures are saved so they can be put back once
                            // the decimals below are parsed.
                            var currentcult = Thread.CurrentThread.CurrentCulture;
                            var currentUIcult = Thread.CurrentThread.CurrentUICulture;

                            // With en-US, Convert.ToDecimal treats '.' as the decimal point, so
                            // "55.25" gives 55.25m. Only CurrentCulture affects this parsing; the
                            // UI culture is switched alongside it.
                            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");

                            // Each shift line has two points (longitude and latitude), a distance
                            // and a description. All four coordinates and the distance must be
                            // decimal text in en-US form.
                            List<FarvandSkifteLinier> distanceToCoastLineList = new List<FarvandSkifteLinier>();

                            XElement refdatatable11 = XElement.Load(sr);
                            var elements11 = refdatatable11.Elements(ns + "SkifteLinier").Elements(ns + "SkifteLinie");

                            foreach (XElement e in elements11)
                            {
                                FarvandSkifteLinier o = new FarvandSkifteLinier();
                                o.P1Laengde = Convert.ToDecimal(e.Element(ns + "P1Længde").Value);
                                o.P1Bredde = Convert.ToDecimal(e.Element(ns + "P1Bredde").Value);
                                o.P2Laengde = Convert.ToDecimal(e.Element(ns + "P2Længde").Value);
                                o.P2Bredde = Convert.ToDecimal(e.Element(ns + "P2Bredde").Value);
                                o.Afstand = Convert.ToDecimal(e.Element(ns + "Afstand").Value);
                                o.Beskrivelse = e.Element(ns + "Beskrivelse").Value;
                                distanceToCoastLineList.Add(o);
                            }

                            // Puts the saved cultures back before the sync, so later code on this
                            // thread parses with its usual settings.
                            Thread.CurrentThread.CurrentCulture = currentcult;
                            Thread.CurrentThread.CurrentUICulture = currentUIcult;

                            if (!SynchronizeAreasShiftLines(distanceToCoastLineList)) Logger.Log("Fejl i GetReferenceData(Ref_FarvandSkifteLinier)");
                            break;
                        // EEZ rows add ReqDybde as an integer. An empty value throws, as with the
                        // other Convert.ToInt32 calls.
                        case "Ref_EEZ":
                            List<EEZ> eez = new List<EEZ>();

                            XElement refdatatable12 = XElement.Load(sr);
                            var elements12 = refdatatable12.Elements(ns + "EEZs").Elements(ns + "EEZ");

                            foreach (XElement e in elements12)
                            {
                                EEZ o = new EEZ();
                                o.Kode = e.Element(ns + "Kode").Value;
                                o.Beskrivelse = e.Element(ns + "Beskrivelse").Value;
                                o.ReqDybde = Convert.ToInt32(e.Element(ns + "ReqDybde").Value);
                                eez.Add(o);
                            }

                            if (!SynchronizeEEZ(eez)) Logger.Log("Fejl i GetReferenceData(Ref_FarvandNation)");
                            break;
                        // Landing states need a numeric Sortering. Unlike the Farvande case, there
                        // is no fallback for an empty value.
                        case "Ref_LandingsTilstand":
                            List<LandingsTilstand> presentationlist = new List<LandingsTilstand>();

                            XElement refdatatable13 = XElement.Load(sr);
                            var elements13 = refdatatable13.Elements(ns + "Tilstande").Elements(ns + "Tilstand");

                            foreach (XElement e in elements13)
                            {
                                LandingsTilstand o = new LandingsTilstand();
                                o.Kode = e.Element(ns + "Kode").Value;
                                o.Tekst = e.Element(ns + "Tekst").Value;
                                o.Beskrivelse = e.Element(ns + "Beskrivelse").Value;
                                o.Sortering = Convert.ToInt32(e.Element(ns + "Sortering").Value);
                                presentationlist.Add(o);
                            }

                            if (!SynchronizePresentation(presentationlist)) Logger.Log("Fejl i GetReferenceData(Ref_LandingsTilstand)");
                            break;
                        // Gear rows need FAOKode, DNKTekst and FAOTekst. The last two fields are
                        // optional.
                        case "Ref_Redskab":
                            List<Redskab> gearlist = new List<Redskab>();

                            XElement refdatatable14 = XElement.Load(sr);
                            var elements14 = refdatatable14.Elements(ns + "Redskaber").Elements(ns + "Redskab");

                            foreach (XElement e in elements14)
                            {
                                Redskab o = new Redskab();
                                o.FAOKode = e.Element(ns + "FAOKode").Value;
                                o.DNKTekst = e.Element(ns + "DNKTekst").Value;
                                o.FAOTekst = e.Element(ns + "FAOTekst").Value;
                                // When RedskabsAktivitet or RedskabsStatus is absent, the property
                                // gets "" instead of throwing; an empty element gives "" too.
                                o.RedskabsAktivitet = e.Element(ns + "RedskabsAktivitet") == null ? "" : e.Element(ns + "RedskabsAktivitet").Value;
                                o.RedskabsStatus = e.Element(ns + "RedskabsStatus") == null ? "" : e.Element(ns + "RedskabsStatus").Value;
                                gearlist.Add(o);
                            }

                            if (!SynchronizeGears(gearlist)) Logger.Log("Fejl i GetReferenceData(Ref_Redskab)");
                            break;
                        // Gear parameters tie a parameter and unit to an FAO gear code, with
                        // integer MinValue and MaxValue. The two limits are not compared with each
                        // other here.
                        case "Ref_RedskabParameter":
                            List<RedskabParameter> gearparm = new List<RedskabParameter>();

                            XElement refdatatable15 = XElement.Load(sr);
                            var elements15 = refdatatable15.Elements(ns + "Parametre").Elements(ns + "Parameter");

                            foreach (XElement e in elements15)
                            {
                                RedskabParameter o = new RedskabParameter();
                                o.FAOKode = e.Element(ns + "FAOKode").Value;
                                o.Parameter = e.Element(ns + "Parameter").Value;
                                o.Enhed = (e.Element(ns + "Enhed").Value ??= "");
                                o.MinValue = Convert.ToInt32(e.Element(ns + "MinValue").Value);
                                o.MaxValue = Convert.ToInt32(e.Element(ns + "MaxValue").Value);
                                gearparm.Add(o);
                            }

                            if (!SynchronizeGearsParm(gearparm)) Logger.Log("Fejl i GetReferenceData(Ref_RedskabParameter)");
                            break;
                        // Gear problem codes are read from Problem items under a Problemer
                        // wrapper.
                        case "Ref_RedskabProblemer":
                            List<RedskabProblemer> gearproblems = new List<RedskabProblemer>();

                            XElement refdatatable16 = XElement.Load(sr);
                            var elements16 = refdatatable16.Elements(ns + "Problemer").Elements(ns + "Problem");

                            foreach (XElement e in elements16)
                            {
                                RedskabProblemer o = new RedskabProblemer();
                                o.Kode = e.Element(ns + "Kode").Value;
                                o.Tekst = e.Element(ns + "Tekst").Value;

                                gearproblems.Add(o);
                            }

                            if (!SynchronizeRedskabProblem(gearproblems)) Logger.Log("Fejl i GetReferenceData(Ref_RedskabParameter)");
                            break;
                        // Panel numbers are integers and each panel has a short and a long text.
                        case "Ref_Panel":
                            List<Panel> panelList = new List<Panel>();

                            XElement refdatatable17 = XElement.Load(sr);
                            var elements17 = refdatatable17.Elements(ns + "Paneler").Elements(ns + "Panel");

                            foreach (XElement e in elements17)
                            {
                                Panel o = new Panel();
                                o.Nr = Convert.ToInt32(e.Element(ns + "Nr").Value);
                                o.Tekst = e.Element(ns + "Tekst").Value;
                                o.TekstLang = e.Element(ns + "TekstLang").Value;
                                // LovligFarvand is not read from the file; it is always set to ""
                                // here.
                                o.LovligFarvand = "";
                                panelList.Add(o);
                            }

                            if (!SynchronizePanel(panelList)) Logger.Log("Fejl i GetReferenceData(Ref_Panel)");
                            break;
                        // The file for this kind is LandArt.xml through the map. The state code is
                        // read from the child spelled "Tilstandkode".
                        case "Ref_ArtTilst":
                            List<ArtTilst> species_state = new List<ArtTilst>();

                            XElement refdatatable18 = XElement.Load(sr);
                            var elements18 = refdatatable18.Elements(ns + "LandArter").Elements(ns + "LandArt");

                            foreach (XElement e in elements18)
                            {
                                ArtTilst o = new ArtTilst();
                                o.FAOKode = e.Element(ns + "FAOKode").Value;
                                o.TilstandsKode = e.Element(ns + "Tilstandkode").Value;
                                species_state.Add(o);
                            }

                            if (!SynchronizeSpeciesState(species_state)) Logger.Log("Fejl i GetReferenceData(Ref_ArtTilst)");
                            break;
                        // This kind has no map entry, so its file is XmlTags.xml. Kode is parsed
                        // as an integer.
                        case "Ref_XmlTags":
                            List<XmlTags> Xmltags = new List<XmlTags>();

                            XElement refdatatable19 = XElement.Load(sr);
                            var elements19 = refdatatable19.Elements(ns + "Tags").Elements(ns + "XmlTag");

                            foreach (XElement e in elements19)
                            {
                                XmlTags o = new XmlTags();
                                o.Kode = Convert.ToInt32(e.Element(ns + "Kode").Value);
                                o.Tekst = e.Element(ns + "Tekst").Value;
                                Xmltags.Add(o);
                            }

                            if (!SynchronizeXmlTagsList(Xmltags)) Logger.Log("Fejl i GetReferenceData(Ref_XmlTags)");
                            break;
                        // Effort areas come from indsatsomr.xml through the map, as IndArea items
                        // under an Areas wrapper.
                        case "Ref_IndsatsOmråder":
                            List<IndsatsOmråder> Indsatsomräder = new List<IndsatsOmråder>();

                            XElement refdatatable20 = XElement.Load(sr);
                            var elements20 = refdatatable20.Elements(ns + "Areas").Elements(ns + "IndArea");

                            foreach (XElement e in elements20)
                            {
                                IndsatsOmråder o = new IndsatsOmråder();
                                o.Kode = e.Element(ns + "Kode").Value;
                                o.Beskrivelse = e.Element(ns + "Beskrivelse").Value;
                                Indsatsomräder.Add(o);
                            }

                            if (!SynchronizeEffortAreas(Indsatsomräder)) Logger.Log("Fejl i GetReferenceData(Ref_IndsatsOmråder )");
                            break;
                        case "Ref_Havn":


                            // The cultures are saved so they can be restored after the coordinates
                            // below are parsed.
                            var currentcult2 = Thread.CurrentThread.CurrentCulture;
                            var currentUIcult2 = Thread.CurrentThread.CurrentUICulture;

                            // da-DK uses a comma as the decimal separator, so a Latitude of
                            // "55,676" is parsed as 55.676m.
                            Thread.CurrentThread.CurrentCulture = new CultureInfo("da-DK");
                            Thread.CurrentThread.CurrentUICulture = new CultureInfo("da-DK");

                            List<Havn> landingsplads = new List<Havn>();

                            XElement refdatatable21 = XElement.Load(sr);
                            var elements21 = refdatatable21.Elements(ns + "Landingspladser").Elements(ns + "Landingsplads");

                            foreach (XElement e in elements21)
                            {
                                Havn o = new Havn();
                                // The port number is parsed as an integer here. The buyer case
                                // below keeps its No as a string.
                                o.No = Convert.ToInt32(e.Element(ns + "No").Value);
                                o.LoCode = e.Element(ns + "LoCode").Value;
                                o.Navn = e.Element(ns + "Navn").Value;
                                o.ISO3Code = e.Element(ns + "ISO3Code").Value;
                                // An empty Latitude or Longitude gives null instead of a parse
                                // error. For example, "" → null and "10,2" → 10.2m under da-DK.
                                o.Latitude = e.Element(ns + "Latitude").Value != "" ? Convert.ToDecimal(e.Element(ns + "Latitude").Value) : (decimal?)null;
                                o.Longitude = e.Element(ns + "Longitude").Value != "" ? Convert.ToDecimal(e.Element(ns + "Longitude").Value) : (decimal?)null;
                                landingsplads.Add(o);
                            }

                            // The saved cultures are restored before the ports are synced.
                            Thread.CurrentThread.CurrentCulture = currentcult2;
                            Thread.CurrentThread.CurrentUICulture = currentUIcult2;

                            if (!SynchronizeHabour(landingsplads)) Logger.Log("Fejl i GetReferenceData(Ref_Havn)");
                            break;
                        // Buyer rows need ISO3Code, Navn and No. CvrNo is optional.
                        case "Ref_Opkøber":
                            List<Opkoeber> kobere = new List<Opkoeber>();

                            XElement refdatatable22 = XElement.Load(sr);
                            var elements22 = refdatatable22.Elements(ns + "Opkøbere").Elements(ns + "Opkøber");

                            foreach (XElement e in elements22)
                            {
                                Opkoeber o = new Opkoeber();
                                o.ISO3Code = e.Element(ns + "ISO3Code").Value;
                                o.Navn = e.Element(ns + "Navn").Value;
                                // An absent CvrNo element gives "", and a present one keeps its
                                // text unchanged.
                                o.CvrNo = e.Element(ns + "CvrNo")!=null ? e.Element(ns + "CvrNo").Value : "";
                                o.No = e.Element(ns + "No").Value;
                                kobere.Add(o);
                            }

                            if (!SynchronizeBuyer(kobere))
                            {
                                Logger.Log("Fejl i GetReferenceData(Ref_Opkøber)");
                            }
                            break;
                        // Preservation codes are read from Konservering items, each with a code
                        // and a text.
                        case "Ref_Konservering":
                            List<Konservering> preservation = new List<Konservering>();

                            XElement refdatatable23 = XElement.Load(sr);
                            var elements23 = refdatatable23.Elements(ns + "Konserveringer").Elements(ns + "Konservering");

                            foreach (XElement e in elements23)
                            {
                                Konservering o = new Konservering();
                                o.Kode = e.Element(ns + "Kode").Value;
                                o.Tekst = e.Element(ns + "Tekst").Value;
                                preservation.Add(o);
                            }

                            if (!SynchronizePreservation(preservation))
                            {
                                Logger.Log("Fejl i GetReferenceData(Ref_Konservering)");
                            }
                            break;
                        // Gear recovery codes are read from Recovery items under a Recoveries
                        // wrapper.
                        case "Ref_RedskabRecovery":
                            List<RedskabRecovery> gearrecovery = new List<RedskabRecovery>();

                            XElement refdatatable24 = XElement.Load(sr);
                            var elements24 = refdatatable24.Elements(ns + "Recoveries").Elements(ns + "Recovery");

                            foreach (XElement e in elements24)
                            {
                                RedskabRecovery o = new RedskabRecovery();
                                o.Kode = e.Element(ns + "Kode").Value;
                                o.Tekst = e.Element(ns + "Tekst").Value;
                                gearrecovery.Add(o);
                            }

                            if (!SynchronizeGearsRecovery(gearrecovery))
                            {
                                Logger.Log("Fejl i GetReferenceData(Ref_RedskabRecovery)");
                            }
                            break;
                        // All twelve children of each DanskMelding are required. Sortering must be
                        // an integer, and the TidsKravBox element fills the TidsKravsBox property.
                        case "Ref_DanskMelding":
                            List<DanskMelding> dkMeldinger = new List<DanskMelding>();

                            XElement refdatatable25 = XElement.Load(sr);
                            var elements25 = refdatatable25.Elements(ns + "Meldinger").Elements(ns + "DanskMelding");

                            foreach (XElement e in elements25)
                            {
                                DanskMelding o = new DanskMelding();
                                o.MeldingsType = e.Element(ns + "MeldingsType").Value;
                                o.FiskeriType = e.Element(ns + "FiskeriType").Value;
                                o.Box = e.Element(ns + "Box").Value;
                                o.Sortering = Convert.ToInt32(e.Element(ns + "Sortering").Value);
                                o.Krav = e.Element(ns + "Krav").Value;
                                o.Info = e.Element(ns + "Info").Value;
                                o.TidsKrav = e.Element(ns + "TidsKrav").Value;
                                o.TidsKravsBox = e.Element(ns + "TidsKravBox").Value;
                                o.KodeMelding = e.Element(ns + "KodeMelding").Value;
                                o.KodeFiskeri = e.Element(ns + "KodeFiskeri").Value;
                                o.XmlTagName = e.Element(ns + "XmlTagName").Value;
                                o.BoxOverskrift = e.Element(ns + "BoxOverskrift").Value;
                                dkMeldinger.Add(o);
                            }

                            if (!SynchronizeDanishMessage(dkMeldinger))
                            {
                                Logger.Log("Fejl i GetReferenceData(Ref_RedskabRecovery)");
                            }
                            break;
                        // National/RFMO message rows hold two integer fields, Sortering and
                        // SorteringMT. All other fields are copied as text, and every child listed
                        // is required.
                        case "Ref_NatRfmoMelding":
                            List<NatRfmoMelding> elementList = new List<NatRfmoMelding>();

                            XElement refdatatable26 = XElement.Load(sr);
                            var elements26 = refdatatable26.Elements(ns + "Meldinger").Elements(ns + "NatRfmoMelding");

                            foreach (XElement e in elements26)
                            {
                                NatRfmoMelding o = new NatRfmoMelding();
                                o.NatRfmo = e.Element(ns + "NatRfmo").Value;
                                o.MeldingsType = e.Element(ns + "MeldingsType").Value;
                                o.Box = e.Element(ns + "Box").Value;
                                o.Sortering = Convert.ToInt32(e.Element(ns + "Sortering").Value);
                                o.Krav = e.Element(ns + "Krav").Value;
                                o.Info = e.Element(ns + "Info").Value;
                                o.TidsKrav = e.Element(ns + "TidsKrav").Value;
                                o.TidsKravsBox = e.Element(ns + "TidsKravBox").Value;
                                o.SorteringMT = Convert.ToInt32(e.Element(ns + "SorteringMT").Value);
                                o.KodeMelding = e.Element(ns + "KodeMelding").Value;
                                o.ForwardNation = e.Element(ns + "ForwardNation").Value;
                                o.XmlTagName = e.Element(ns + "XmlTagName").Value;
                                o.BoxOverskrift = e.Element(ns + "BoxOverskrift").Value;
                                elementList.Add(o);
                            }

                            if (!SynchronizeNatRfmoMessage(elementList))
                            {
                                Logger.Log("Fejl i GetReferenceData(Ref_NatRfmoMelding)");
                            }
                            break;
                        // The file for this kind is Discard.xml through the map. Items are Discard
                        // elements under a DiscardTyper wrapper.
                        case "Ref_DiscardTyper":
                            //Get reference data object
                            List<DiscardTyper> discard = new List<DiscardTyper>();

                            XElement refdatatable27 = XElement.Load(sr);
                            var elements27 = refdatatable27.Elements(ns + "DiscardTyper").Elements(ns + "Discard");

                            //Loop file and add items to list
                            foreach (XElement e in elements27)
                            {
                                DiscardTyper o = new DiscardTyper();
                                o.Kode = e.Element(ns + "Kode").Value;
                                o.Beskrivelse = e.Element(ns + "Beskrivelse").Value;
                                discard.Add(o);
                            }

                            //Synchronize database
                            if (!SynchronizeDiscardTypes(discard))
                            {
                                Logger.Log("Fejl i GetReferenceData(Ref_DiscardTyper)");
                            }
                            break;

                        // Each fishing activity has four required text fields: Kode, Tekst,
                        // Fiskeri and Lerk.
                        case "Ref_FiskeriAktivitet":
                            //Get reference data object
                            List<FiskeriAktivitet> FAaktiviteter = new List<FiskeriAktivitet>();

                            XElement refdatatable28 = XElement.Load(sr);
                            var elements28 = refdatatable28.Elements(ns + "Aktiviteter").Elements(ns + "Aktivitet");

                            //Loop file and add items to list
                            foreach (XElement e in elements28)
                            {
                                FiskeriAktivitet o = new FiskeriAktivitet();
                                o.Kode = e.Element(ns + "Kode").Value;
                                o.Tekst = e.Element(ns + "Tekst").Value;
                                o.Fiskeri = e.Element(ns + "Fiskeri").Value;
                                o.Lerk = e.Element(ns + "Lerk").Value;
                                FAaktiviteter.Add(o);
                            }

                            //Synchronize database
                            if (!SynchronizeFishingActivity(FAaktiviteter))
                            {
                                Logger.Log("Fejl i GetReferenceData(Ref_FiskeriAktivitet)");
                            }
                            break;

                        // Hail areas come from hailområder.xml. The description is read from the
                        // lowercase child "beskrivelse", because element names are matched
                        // case-sensitively.
                        case "Ref_HailAreas":
                            //Get reference data object
                            List<HailAreas> hailareaList = new List<HailAreas>();

                            XElement refdatatable29 = XElement.Load(sr);
                            var elements29 = refdatatable29.Elements(ns + "Areas").Elements(ns + "Area");

                            //Loop file and add items to list
                            foreach (XElement e in elements29)
                            {
                                HailAreas o = new HailAreas();
                                o.Kode = e.Element(ns + "Kode").Value;
                                o.Beskrivelse = e.Element(ns + "beskrivelse").Value;
                                hailareaList.Add(o);
                            }

                            //Synchronize database
                            if (!SynchronizeHailAreas(hailareaList))
                            {
                                Logger.Log("Fejl i GetReferenceData(Ref_HailAreas)");
                            }
                            break;

                        // Gear categories for messages come from meldredkat.xml, and Kategori is
                        // parsed as an integer.
                        case "Ref_MeldingsRedskabsKategorier":
                            //Get reference data object
                            List<HailGearCategory> hailGearCategY = new List<HailGearCategory>();

                            XElement refdatatable30 = XElement.Load(sr);
                            var elements30 = refdatatable30.Elements(ns + "RedskabKater").Elements(ns + "RedskabKat");

                            //Loop file and add items to list
                            foreach (XElement e in elements30)
                            {
                                HailGearCategory o = new HailGearCategory();
                                o.Kategori = Convert.ToInt32(e.Element(ns + "Kategori").Value);
                                o.Tekst = e.Element(ns + "Tekst").Value;
                                hailGearCategY.Add(o);
                            }

                            //Synchronize database
                            if (!SynchronizeMessageGearCategories(hailGearCategY))
                            {
                                Logger.Log("Fejl i GetReferenceData(Ref_MeldingsRedskabsKategorier)");
                            }
                            break;

                        // The map points this kind at standartbesked.xml. Each Besked gives a code
                        // and a description.
                        case "Ref_StandardBesked":
                            //Get reference data object
                            List<StandardBesked> standardbesked = new List<StandardBesked>();

                            XElement refdatatable31 = XElement.Load(sr);
                            var elements31 = refdatatable31.Elements(ns + "Beskeder").Elements(ns + "Besked");

                            //Loop file and add items to list
                            foreach (XElement e in elements31)
                            {
                                StandardBesked o = new StandardBesked();
                                o.Kode = e.Element(ns + "Kode").Value;
                                o.Beskrivelse = e.Element(ns + "Beskrivelse").Value;
                                standardbesked.Add(o);
                            }

                            //Synchronize database
                            if (!SynchronizeStandardMessage(standardbesked))
                            {
                                Logger.Log("Fejl i GetReferenceData(Ref_StandardBesked)");
                            }
                            break;

                        // This kind has no map entry, so its file is MuslingeOmråder.xml. Items
                        // are MOmråder elements under Områder.
                        case "Ref_MuslingeOmråder":
                            //Get reference data object
                            List<MuslingeOmråder> muslingeOmråder = new List<MuslingeOmråder>();

                            XElement refdatatable32 = XElement.Load(sr);
                            var elements32 = refdatatable32.Elements(ns + "Områder").Elements(ns + "MOmråder");

                            //Loop file and add items to list
                            foreach (XElement e in elements32)
                            {
                                MuslingeOmråder o = new MuslingeOmråder();
                                o.Kode = e.Element(ns + "Kode").Value;
                                o.Tekst = e.Element(ns + "Tekst").Value;
                                muslingeOmråder.Add(o);
                            }

                            //Synchronize database
                            if (!SynchronizeMuslingeOmråder(muslingeOmråder))
                            {
                                Logger.Log("Fejl i GetReferenceData(Ref_MuslingeOmråder)");
                            }
                            break;

                        // Mussel production sites come from muslingeprodområder.xml. Nr and
                        // AnlægsNr are kept as strings.
                        case "Ref_MuslingeProdOmråder":
                            //Get reference data object
                            List<ProductionAreas> muslingeProdOmråder = new List<ProductionAreas>();

                            XElement refdatatable33 = XElement.Load(sr);
                            var elements33 = refdatatable33.Elements(ns + "Anlæg").Elements(ns + "MuslingProd");

                            //Loop file and add items to list
                            foreach (XElement e in elements33)
                            {
                                ProductionAreas o = new ProductionAreas();
                                o.Nr = e.Element(ns + "Nr").Value;
                                o.Navn = e.Element(ns + "Navn").Value;
                                o.AnlægsNr = e.Element(ns + "AnlægsNr").Value;
                                muslingeProdOmråder.Add(o);
                            }

                            //Synchronize database
                            if (!SynchronizeMuslingeProdOmråder(muslingeProdOmråder))
                            {
                                Logger.Log("Fejl i GetReferenceData(Ref_MuslingeProdOmråder)");
                            }
                            break;
                    }
                }
            }

            // This step runs after the using block has closed the reader, so the file is not held
            // open here. It runs whether or not any case matched or the sync succeeded.
            if (toBeDeleted)
            {
                // The path is always built with ".xml" appended, so this check holds for every
                // Kind.
                if (path.EndsWith(".xml"))
                {
                    try
                    {
                        // File.Delete does not throw when the file is missing. Other errors, such
                        // as access being denied, are swallowed by the empty catch, and the file
                        // then stays in place.
                        File.Delete(path);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

        }
    }
}
