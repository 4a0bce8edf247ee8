/*
 * Turns lists of reference-data rows into XML documents, one static method per table, and returns
 * each document without saving or sending it. Every method follows the same path: it creates an
 * empty container element, appends one child per list item in list order with one sub-element per
 * copied value, then wraps the container in a root element that declares the xsi and xsd prefixes.
 * The root carries a fixed TableID literal and the caller's version number ahead of the rows. No
 * state is shared between calls, so the methods can be called in any order or concurrently. Any
 * exception raised while building is caught and thrown again to the caller.
 */
using OracleClientLib.DB.Oracle.DBModel;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace MSSqlDBLib.Services.RefDataUtil
{
    /// <summary>
    /// Holds only static builders and no fields, so nothing needs setting up before a call and one
    /// call never affects another.
    /// </summary>
    public class XmlBuilder
    {
        /// <summary>
        /// Builds the ANVENDELSER table with Kode and Beskrivelse for each item. Example: version 4
        /// and two items give a root AnvendelsesData containing TableID, then Version with text 4,
        /// then Anvendelser with two Anvendelse children in list order. An empty list still yields
        /// both header elements followed by an empty Anvendelser element. A null list throws as
        /// soon as the loop starts, and that exception reaches the caller.
        /// </summary>
        public static XDocument Build_Anvendelse(List<Anvendelse> anvendelser, int version)
        {
            try
            {

                // Both namespaces are only declared on the root as xmlns:xsi and xmlns:xsd; no
                // element is placed in them, so every element name in the output stays
                // unqualified.
                XNamespace aw = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace ax = "http://www.w3.org/2001/XMLSchema";
                // Null content creates an element with no children, which serializes as a
                // self-closing tag if the loop below adds nothing.
                XElement anlag = new XElement("Anvendelser",null);

                // Items are appended in the order the list holds them and nothing is deduplicated,
                // so a repeated row appears twice in the output.
                foreach(Anvendelse anvendelse in anvendelser)
                {
                    
                    // A null property value still produces its child element, only empty, so every
                    // Anvendelse has both children in the same order; a null item in the list
                    // throws here instead.
                    anlag.Add(new XElement("Anvendelse",
                        new XElement("Kode", anvendelse.Kode),
                        new XElement("Beskrivelse", anvendelse.Beskrivelse)
                     ));

                }

                // The declaration names UTF-16 but appears only when the document is saved;
                // XDocument.ToString leaves it out. The root's children always come in this order:
                // TableID, Version, then the container built above.
                XDocument xml = new XDocument(new XDeclaration("1.0", "utf-16", null),
                       new XElement("AnvendelsesData",
                          new XAttribute(XNamespace.Xmlns + "xsi", aw),
                         new XAttribute(XNamespace.Xmlns + "xsd", ax),
                         new XElement("TableID", "ANVENDELSER"),
                         new XElement("Version", version.ToString())
                            , anlag
                  ));

                // The returned document is newly built on each call, so callers may change it
                // without affecting later calls.
                return xml;
            }
            catch (Exception e)
            {
                // Every exception from the steps above, such as a NullReferenceException from a
                // null list or item, is thrown on to the caller; nothing is logged and no partial
                // document is returned.
                throw e;

            }

        }



        /// <summary>
        /// Builds the ARTER table under root ArtData, writing FAOKode, ArtsNavn, DNKKode,
        /// SkalTælles and ToSkalledeBløddyr for each Art in that order. Values are handed to LINQ
        /// to XML as content, which turns non-string values into text. No value is checked or
        /// converted here, so whatever the Art objects hold is written as it is.
        /// </summary>
        public static XDocument Build_Art(List<Art> arter, int version)
        {
            try
            {

                XNamespace aw = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace ax = "http://www.w3.org/2001/XMLSchema";
                // The container is named Arter and each row Art; with version 7 and no rows the
                // result is just ArtData holding TableID ARTER, Version 7 and an empty Arter.
                XElement anlag = new XElement("Arter", null);

                foreach (Art art in arter)
                {

                    // The element names written here make up the output format, so renaming or
                    // reordering one changes the XML every caller receives for this table.
                    anlag.Add(new XElement("Art",
                        new XElement("FAOKode", art.FAOKode),
                        new XElement("ArtsNavn", art.ArtsNavn),
                        new XElement("DNKKode", art.DNKKode),
                        new XElement("SkalTælles", art.SkalTælles),
                        new XElement("ToSkalledeBløddyr", art.ToSkalledeBløddyr)
                     ));

                }

                XDocument xml = new XDocument(new XDeclaration("1.0", "utf-16", null),
                       new XElement("ArtData",
                          new XAttribute(XNamespace.Xmlns + "xsi", aw),
                         new XAttribute(XNamespace.Xmlns + "xsd", ax),
                         new XElement("TableID", "ARTER"),
                         new XElement("Version", version.ToString())
                            , anlag
                  ));

                return xml;
            }
            catch (Exception e)
            {
                throw e;

            }

        }



        /// <summary>
        /// Builds the LANDART table under root LandingsArtData, with one LandArt per item holding
        /// FAOKode and a state code. The child element is spelled Tilstandkode while the property
        /// it reads is TilstandKode; XML names are case-sensitive, and the element spelling is what
        /// ends up in the output.
        /// </summary>
        public static XDocument Build_ArtTilst(List<LandArt> arter, int version)
        {
            try
            {

                XNamespace aw = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace ax = "http://www.w3.org/2001/XMLSchema";
                // LandArter stays empty when the list is empty, but the root still carries its
                // TableID and Version.
                XElement anlag = new XElement("LandArter", null);

                foreach (LandArt art in arter)
                {

                    anlag.Add(new XElement("LandArt",
                        new XElement("FAOKode", art.FAOKode),
                        new XElement("Tilstandkode", art.TilstandKode)
                        
                    ));

                }

                XDocument xml = new XDocument(new XDeclaration("1.0", "utf-16", null),
                       new XElement("LandingsArtData",
                          new XAttribute(XNamespace.Xmlns + "xsi", aw),
                         new XAttribute(XNamespace.Xmlns + "xsd", ax),
                         new XElement("TableID", "LANDART"),
                         new XElement("Version", version.ToString())
                            , anlag
                  ));

                return xml;
            }
            catch (Exception e)
            {
                throw e;

            }

        }

        /// <summary>
        /// Builds the DANSKMELDING table. Only MeldingsType, FiskeriType and Krav come from each
        /// item; the other nine children repeat the same string arguments in every DanskMelding.
        /// For example, with three items and info1 set to A, all three rows carry an Info element
        /// with text A. A null string argument gives an empty element in every row rather than
        /// leaving it out.
        /// </summary>
        public static XDocument Build_DanskMelding(List<DanskMelding> meldinger, int version, string timestamp, string sortering, string info1, string info2, string tidskrav, string tidskravbox,
            string sorteringMT,
            string KodeMelding,
            string KodeFiskeri)
        {
            try
            {

                XNamespace aw = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace ax = "http://www.w3.org/2001/XMLSchema";
                // The meldinger argument fixes only how many DanskMelding rows are made and their
                // three per-row values; everything else is the same in each row.
                XElement anlag = new XElement("Meldinger", null);

                foreach (DanskMelding anvendelse in meldinger)
                {

                    // Two sibling elements are both named Info, first holding info1 and then
                    // info2; a reader that looks Info up by name alone gets the first, so only
                    // position tells them apart.
                    anlag.Add(new XElement("DanskMelding",
                        new XElement("MeldingsType", anvendelse.MeldingsType),
                        new XElement("FiskeriType", anvendelse.FiskeriType),
                        new XElement("Box", timestamp),
                        new XElement("Sortering", sortering),
                        new XElement("Krav", anvendelse.Krav),
                        new XElement("Info", info1),
                        new XElement("Info", info2),
                         new XElement("TidsKrav", tidskrav),
                        new XElement("tidsKravBox", tidskravbox),
                        new XElement("SorteringMT", sorteringMT),
                        new XElement("KodeMelding", KodeMelding),
                        new XElement("KodeFiskeri", KodeFiskeri)

                     ));

                }

                // The root is DanskMeldingsData with the usual TableID and Version ahead of the
                // Meldinger container, the same order as every other table here.
                XDocument xml = new XDocument(new XDeclaration("1.0", "utf-16", null),
                       new XElement("DanskMeldingsData",
                          new XAttribute(XNamespace.Xmlns + "xsi", aw),
                         new XAttribute(XNamespace.Xmlns + "xsd", ax),
                         new XElement("TableID", "DANSKMELDING"),
                         new XElement("Version", version.ToString())
                            , anlag
                  ));

                return xml;
            }
            catch (Exception e)
            {
                throw e;

            }

        }

        

        /// <summary>
        /// Builds the DISCARD table under root DiscardData, with one Discard element per item in
        /// the DiscardTyper container, each holding Kode and Beskrivelse. Two items with the same
        /// Kode are both written, and the order they appear in follows the list.
        /// </summary>
        public static XDocument Build_DiscardTyper(List<Discard> discard_typer, int version)
        {
            try
            {

                XNamespace aw = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace ax = "http://www.w3.org/2001/XMLSchema";
                XElement anlag = new XElement("DiscardTyper", null);

                foreach (Discard discard in discard_typer)
                {

                    // Null Kode or Beskrivelse values yield empty elements, so every Discard keeps
                    // its two children in a fixed order.
                    anlag.Add(new XElement("Discard",
                        new XElement("Kode", discard.Kode),
                        new XElement("Beskrivelse", discard.Beskrivelse)
                     ));

                }

                XDocument xml = new XDocument(new XDeclaration("1.0", "utf-16", null),
                       new XElement("DiscardData",
                          new XAttribute(XNamespace.Xmlns + "xsi", aw),
                         new XAttribute(XNamespace.Xmlns + "xsd", ax),
                         new XElement("TableID", "DISCARD"),
                         new XElement("Version", version.ToString())
                            , anlag
                  ));

                return xml;
            }
            catch (Exception e)
            {
                throw e;

            }

        }



        /// <summary>
        /// Builds the EEZ table under root EEZData, with each EEZ row holding Kode, Beskrivelse and
        /// ReqDybde. ReqDybde is passed as content without formatting here, so its text form is
        /// whatever LINQ to XML produces for its type.
        /// </summary>
        public static XDocument Build_EEZ(List<EEZ> eez, int version)
        {
            try
            {

                XNamespace aw = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace ax = "http://www.w3.org/2001/XMLSchema";
                // EEZs is created empty and filled one EEZ per list item; a null list throws at
                // the loop and the exception goes to the caller.
                XElement anlag = new XElement("EEZs", null);

                foreach (EEZ art in eez)
                {

                    anlag.Add(new XElement("EEZ",
                        new XElement("Kode", art.Kode),
                        new XElement("Beskrivelse", art.Beskrivelse),
                        new XElement("ReqDybde", art.ReqDybde)
                     ));

                }

                XDocument xml = new XDocument(new XDeclaration("1.0", "utf-16", null),
                       new XElement("EEZData",
                          new XAttribute(XNamespace.Xmlns + "xsi", aw),
                         new XAttribute(XNamespace.Xmlns + "xsd", ax),
                         new XElement("TableID", "EEZ"),
                         new XElement("Version", version.ToString())
                            , anlag
                  ));

                return xml;
            }
            catch (Exception e)
            {
                throw e;

            }

        }

        /// <summary>
        /// Builds the FVD table under root FarvandsData, with each Farvand row holding Kode, Navn,
        /// Type and Sortering. Rows keep list order; the Sortering value is only copied into the
        /// XML, and nothing here sorts by it.
        /// </summary>
        public static XDocument Build_Farvande(List<Farvand> farvande, int version)
        {
            try
            {

                XNamespace aw = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace ax = "http://www.w3.org/2001/XMLSchema";
                XElement anlag = new XElement("Farvande", null);

                foreach (Farvand art in farvande)
                {

                    // Four children per row, always in the order Kode, Navn, Type, Sortering, even
                    // when a value is null.
                    anlag.Add(new XElement("Farvand",
                        new XElement("Kode", art.Kode),
                        new XElement("Navn", art.Navn),
                        new XElement("Type", art.Type),
                        new XElement("Sortering", art.Sortering)
                     ));

                }

                XDocument xml = new XDocument(new XDeclaration("1.0", "utf-16", null),
                       new XElement("FarvandsData",
                          new XAttribute(XNamespace.Xmlns + "xsi", aw),
                         new XAttribute(XNamespace.Xmlns + "xsd", ax),
                         new XElement("TableID", "FVD"),
                         new XElement("Version", version.ToString())
                            , anlag
                  ));

                return xml;
            }
            catch (Exception e)
            {
                throw e;

            }

        }

        /// <summary>
        /// Builds the FVDICES table under root FarvandsICESData, with each row named FarvandICES
        /// and holding ICESKode and Farvand. The container FarvandeICES has the same name as the
        /// one in Build_NEAFCFarvandICES, so the TableID element is what distinguishes the two
        /// documents.
        /// </summary>
        public static XDocument Build_FarvandICES(List<FarvandICES> farvande, int version)
        {
            try
            {

                XNamespace aw = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace ax = "http://www.w3.org/2001/XMLSchema";
                XElement anlag = new XElement("FarvandeICES", null);

                foreach (FarvandICES art in farvande)
                {

                    anlag.Add(new XElement("FarvandICES",
                        new XElement("ICESKode", art.Nation),
                        new XElement("Farvand", art.Farvand)
                        
                     ));

                }

                // With version 2 and one item the root holds TableID FVDICES, Version 2, then
                // FarvandeICES with a single FarvandICES child.
                XDocument xml = new XDocument(new XDeclaration("1.0", "utf-16", null),
                       new XElement("FarvandsICESData",
                          new XAttribute(XNamespace.Xmlns + "xsi", aw),
                         new XAttribute(XNamespace.Xmlns + "xsd", ax),
                         new XElement("TableID", "FVDICES"),
                         new XElement("Version", version.ToString())
                            , anlag
                  ));

                return xml;
            }
            catch (Exception e)
            {
                throw e;

            }

        }

        /// <summary>
        /// Builds the MFVDN2000 table under root MFarvandN2000Data, each MFarvandN2000 row pairing
        /// an MFarvand value with an N2000 value. The container is MFarvandsN2000, so the
        /// container, the rows and the root differ only in small parts of their names.
        /// </summary>
        public static XDocument Build_FarvandMuslingN2000(List<MFarvandN2000> farvande, int version)
        {
            try
            {

                XNamespace aw = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace ax = "http://www.w3.org/2001/XMLSchema";
                XElement anlag = new XElement("MFarvandsN2000", null);

                foreach (MFarvandN2000 art in farvande)
                {

                    // A pair that occurs twice in the list is written twice; pairs are not merged.
                    anlag.Add(new XElement("MFarvandN2000",
                        new XElement("MFarvand", art.MFarvand),
                        new XElement("N2000", art.N2000)
                        
                     ));

                }

                XDocument xml = new XDocument(new XDeclaration("1.0", "utf-16", null),
                       new XElement("MFarvandN2000Data",
                          new XAttribute(XNamespace.Xmlns + "xsi", aw),
                         new XAttribute(XNamespace.Xmlns + "xsd", ax),
                         new XElement("TableID", "MFVDN2000"),
                         new XElement("Version", version.ToString())
                            , anlag
                  ));

                return xml;
            }
            catch (Exception e)
            {
                throw e;

            }

        }

        /// <summary>
        /// Builds the FVDNATION table under root FarvandsNationData, with each FarvandNation row
        /// holding Nation and Farvand. The same nation can appear in many rows, one per Farvand,
        /// because the list is copied row for row.
        /// </summary>
        public static XDocument Build_FarvandNation(List<FarvandNation> farvande, int version)
        {
            try
            {

                XNamespace aw = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace ax = "http://www.w3.org/2001/XMLSchema";
                // The container FarvandsNationer stays empty for an empty list while the root
                // still carries TableID and Version.
                XElement anlag = new XElement("FarvandsNationer", null);

                foreach (FarvandNation art in farvande)
                {

                    anlag.Add(new XElement("FarvandNation",
                        new XElement("Nation", art.Nation),
                        new XElement("Farvand", art.Farvand)
                        
                     ));

                }

                XDocument xml = new XDocument(new XDeclaration("1.0", "utf-16", null),
                       new XElement("FarvandsNationData",
                          new XAttribute(XNamespace.Xmlns + "xsi", aw),
                         new XAttribute(XNamespace.Xmlns + "xsd", ax),
                         new XElement("TableID", "FVDNATION"),
                         new XElement("Version", version.ToString())
                            , anlag
                  ));

                return xml;
            }
            catch (Exception e)
            {
                throw e;

            }

        }

        /// <summary>
        /// Builds the FARVANDSKIFTE table under root SkifteLinieData. Each SkifteLinie row
        /// describes two points, P1 and P2, each with a Længde and a Bredde value, followed by
        /// Afstand and Beskrivelse. The numbers are placed as content without rounding or unit
        /// conversion here, so their text follows LINQ to XML's conversion of their type.
        /// </summary>
        public static XDocument Build_FarvandSkifteLinier(List<SkifteLinie> skiftelinier, int version)
        {
            try
            {

                XNamespace aw = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace ax = "http://www.w3.org/2001/XMLSchema";
                XElement anlag = new XElement("SkifteLinier", null);

                foreach (SkifteLinie skifteli in skiftelinier)
                {

                    // Child order is P1Længde, P1Bredde, P2Længde, P2Bredde, Afstand, Beskrivelse;
                    // a reader that expects positions depends on this order.
                    anlag.Add(new XElement("SkifteLinie",
                        new XElement("P1Længde", skifteli.P1Længde),
                        new XElement("P1Bredde", skifteli.P1Bredde),
                        new XElement("P2Længde", skifteli.P2Længde),
                        new XElement("P2Bredde", skifteli.P2Bredde),
                        new XElement("Afstand", skifteli.Afstand),
                        new XElement("Beskrivelse", skifteli.Beskrivelse)
                        
                     ));

                }

                XDocument xml = new XDocument(new XDeclaration("1.0", "utf-16", null),
                       new XElement("SkifteLinieData",
                          new XAttribute(XNamespace.Xmlns + "xsi", aw),
                         new XAttribute(XNamespace.Xmlns + "xsd", ax),
                         new XElement("TableID", "FARVANDSKIFTE"),
                         new XElement("Version", version.ToString())
                            , anlag
                  ));

                return xml;
            }
            catch (Exception e)
            {
                throw e;

            }

        }

        /// <summary>
        /// Builds the FISKERIAKTIVITET table under root AktivitetsData, with each Aktivitet row
        /// holding Kode, Tekst, Fiskeri and Lerk in that order. Empty or null values produce empty
        /// elements, so each row always has four children.
        /// </summary>
        public static XDocument Build_FiskeriAktivitet(List<Aktivitet> aktiviteter, int version)
        {
            try
            {

                XNamespace aw = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace ax = "http://www.w3.org/2001/XMLSchema";
                // Aktiviteter is the container placed after TableID and Version in the root.
                XElement anlag = new XElement("Aktiviteter", null);

                foreach (Aktivitet akti in aktiviteter)
                {

                    anlag.Add(new XElement("Aktivitet",
                        new XElement("Kode", akti.Kode),
                        new XElement("Tekst", akti.Tekst),
                        new XElement("Fiskeri", akti.Fiskeri),
                        new XElement("Lerk", akti.Lerk)
                      
                     ));

                }

                XDocument xml = new XDocument(new XDeclaration("1.0", "utf-16", null),
                       new XElement("AktivitetsData",
                          new XAttribute(XNamespace.Xmlns + "xsi", aw),
                         new XAttribute(XNamespace.Xmlns + "xsd", ax),
                         new XElement("TableID", "FISKERIAKTIVITET"),
                         new XElement("Version", version.ToString())
                            , anlag
                  ));

                return xml;
            }
            catch (Exception e)
            {
                throw e;

            }

        }

        /// <summary>
        /// Builds the HAILOMRÅDER table under root HailOmrData, with each Area row holding Kode and
        /// a lowercase beskrivelse element. XML names are case-sensitive, so this element does not
        /// match the Beskrivelse elements written by the other builders.
        /// </summary>
        public static XDocument Build_HailAreas(List<Area> areas, int version)
        {
            try
            {

                XNamespace aw = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace ax = "http://www.w3.org/2001/XMLSchema";
                // The container is named Areas, the same name Build_IndsatsAreas uses, so only
                // TableID and the root name separate the two documents.
                XElement anlag = new XElement("Areas", null);

                foreach (Area art in areas)
                {

                    anlag.Add(new XElement("Area",
                        new XElement("Kode", art.Kode),
                        new XElement("beskrivelse", art.Beskrivelse)
                        
                     ));

                }

                // TableID and the root name contain the letter Å, which the declared UTF-16
                // encoding can hold when the document is saved.
                XDocument xml = new XDocument(new XDeclaration("1.0", "utf-16", null),
                       new XElement("HailOmrData",
                          new XAttribute(XNamespace.Xmlns + "xsi", aw),
                         new XAttribute(XNamespace.Xmlns + "xsd", ax),
                         new XElement("TableID", "HAILOMRÅDER"),
                         new XElement("Version", version.ToString())
                            , anlag
                  ));

                return xml;
            }
            catch (Exception e)
            {
                throw e;

            }

        }

        /// <summary>
        /// Builds the PNOFRIST table under root NationPNOData, with one Nation row per item holding
        /// NationKode, PNOKode and Frist. Its body is the same as Build_NationPNO, so both return
        /// the same XML for the same list and version.
        /// </summary>
        public static XDocument Build_HailNationPNO(List<Nation> nations, int version)
        {
            try
            {

                XNamespace aw = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace ax = "http://www.w3.org/2001/XMLSchema";
                XElement anlag = new XElement("Nationer", null);

                foreach (Nation nation in nations)
                {

                    // Each row reads only the ISO code properties of Nation; the Navn property is
                    // not used here.
                    anlag.Add(new XElement("Nation",
                        new XElement("NationKode", nation.ISO3Code),
                        new XElement("PNOKode", nation.ISO3Code),
                        new XElement("Frist", nation.ISO2Code)
                        
                     ));

                }

                XDocument xml = new XDocument(new XDeclaration("1.0", "utf-16", null),
                       new XElement("NationPNOData",
                          new XAttribute(XNamespace.Xmlns + "xsi", aw),
                         new XAttribute(XNamespace.Xmlns + "xsd", ax),
                         new XElement("TableID", "PNOFRIST"),
                         new XElement("Version", version.ToString())
                            , anlag
                  ));

                return xml;
            }
            catch (Exception e)
            {
                throw e;

            }

        }

        /// <summary>
        /// Builds the LANDPLADS table under root LandingspladsData, with each Landingsplads row
        /// holding No, LoCode, Navn, ISO3Code, Latitude and Longitude. Its body is the same as
        /// Build_Landingsplads, so both give the same document for the same input.
        /// </summary>
        public static XDocument Build_Havn(List<Landingsplads> landingspladser, int version)
        {
            try
            {

                XNamespace aw = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace ax = "http://www.w3.org/2001/XMLSchema";
                XElement anlag = new XElement("Landingspladser", null);

                foreach (Landingsplads landingsplads in landingspladser)
                {

                    // The element is written as ISO3Code while the property read is IS03Code; only
                    // the element name appears in the output.
                    anlag.Add(new XElement("Landingsplads",
                        new XElement("No", landingsplads.No),
                        new XElement("LoCode", landingsplads.LoCode),
                        new XElement("Navn", landingsplads.Navn),
                        new XElement("ISO3Code", landingsplads.IS03Code),
                        new XElement("Latitude", landingsplads.Latitude),
                        new XElement("Longitude", landingsplads.Longitude)
                        
                     ));

                }

                XDocument xml = new XDocument(new XDeclaration("1.0", "utf-16", null),
                       new XElement("LandingspladsData",
                          new XAttribute(XNamespace.Xmlns + "xsi", aw),
                         new XAttribute(XNamespace.Xmlns + "xsd", ax),
                         new XElement("TableID", "LANDPLADS"),
                         new XElement("Version", version.ToString())
                            , anlag
                  ));

                return xml;
            }
            catch (Exception e)
            {
                throw e;

            }

        }

        /// <summary>
        /// Builds the INDSATSOMR table under root IndsatsData, with each IndArea row holding Kode
        /// and Beskrivelse. The container is named Areas, as in Build_HailAreas, but its rows are
        /// IndArea rather than Area.
        /// </summary>
        public static XDocument Build_IndsatsAreas(List<IndArea> areas, int version)
        {
            try
            {

                XNamespace aw = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace ax = "http://www.w3.org/2001/XMLSchema";
                XElement anlag = new XElement("Areas", null);

                foreach (IndArea art in areas)
                {

                    // Null values give empty Kode or Beskrivelse elements; a null item throws here
                    // and the exception reaches the caller.
                    anlag.Add(new XElement("IndArea",
                        new XElement("Kode", art.Kode),
                        new XElement("Beskrivelse", art.Beskrivelse)
                        
                     ));

                }

                XDocument xml = new XDocument(new XDeclaration("1.0", "utf-16", null),
                       new XElement("IndsatsData",
                          new XAttribute(XNamespace.Xmlns + "xsi", aw),
                         new XAttribute(XNamespace.Xmlns + "xsd", ax),
                         new XElement("TableID", "INDSATSOMR"),
                         new XElement("Version", version.ToString())
                            , anlag
                  ));

                return xml;
            }
            catch (Exception e)
            {
                throw e;

            }

        }

        /// <summary>
        /// Builds the KONSERVERING table under root KonserveringData, copying Kode and Tekst from
        /// each item into one row element inside a container. With version 1 and an empty list the
        /// result has TableID KONSERVERING, Version 1 and an empty container.
        /// </summary>
        public static XDocument Build_Konservering(List<Konservering> konserveringer, int version)
        {
            try
            {

                XNamespace aw = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace ax = "http://www.w3.org/2001/XMLSchema";
                XElement anlag = new XElement("Areas", null);

                foreach (Konservering art in konserveringer)
                {

                    anlag.Add(new XElement("IndArea",
                        new XElement("Kode", art.Kode),
                        new XElement("Tekst", art.Tekst)
                        
                     ));

                }

                XDocument xml = new XDocument(new XDeclaration("1.0", "utf-16", null),
                       new XElement("KonserveringData",
                          new XAttribute(XNamespace.Xmlns + "xsi", aw),
                         new XAttribute(XNamespace.Xmlns + "xsd", ax),
                         new XElement("TableID", "KONSERVERING"),
                         new XElement("Version", version.ToString())
                            , anlag
                  ));

                return xml;
            }
            catch (Exception e)
            {
                throw e;

            }

        }

        /// <summary>
        /// Builds the LANDPLADS table under root LandingspladsData with six children per row: No,
        /// LoCode, Navn, ISO3Code, Latitude and Longitude. The coordinates are written without
        /// formatting here, so their text form depends on their type.
        /// </summary>
        public static XDocument Build_Landingsplads(List<Landingsplads> landingspladser, int version)
        {
            try
            {

                XNamespace aw = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace ax = "http://www.w3.org/2001/XMLSchema";
                XElement anlag = new XElement("Landingspladser", null);

                foreach (Landingsplads landingsplads in landingspladser)
                {

                    anlag.Add(new XElement("Landingsplads",
                        new XElement("No", landingsplads.No),
                        new XElement("LoCode", landingsplads.LoCode),
                        new XElement("Navn", landingsplads.Navn),
                        new XElement("ISO3Code", landingsplads.IS03Code),
                        new XElement("Latitude", landingsplads.Latitude),
                        new XElement("Longitude", landingsplads.Longitude)

                     ));

                }

                // The header is identical to the one in Build_Havn, TableID LANDPLADS included, so
                // a reader cannot tell which method built a given document.
                XDocument xml = new XDocument(new XDeclaration("1.0", "utf-16", null),
                       new XElement("LandingspladsData",
                          new XAttribute(XNamespace.Xmlns + "xsi", aw),
                         new XAttribute(XNamespace.Xmlns + "xsd", ax),
                         new XElement("TableID", "LANDPLADS"),
                         new XElement("Version", version.ToString())
                            , anlag
                  ));

                return xml;
            }
            catch (Exception e)
            {
                throw e;

            }

        }

        /// <summary>
        /// Builds the LANDTILST table under root LandingsTilstandData, with each Tilstand row
        /// holding Kode, Tekst, Beskrivelse and Sortering. Rows follow list order, and the
        /// Sortering value is only copied into the XML.
        /// </summary>
        public static XDocument Build_LandingsTilstand(List<Tilstand> tilstande, int version)
        {
            try
            {

                XNamespace aw = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace ax = "http://www.w3.org/2001/XMLSchema";
                XElement anlag = new XElement("Tilstande", null);

                foreach (Tilstand tilstand in tilstande)
                {

                    // Four children per row in a fixed order; a null value still yields its
                    // element, empty.
                    anlag.Add(new XElement("Tilstand",
                        new XElement("Kode", tilstand.Kode),
                        new XElement("Tekst", tilstand.Tekst),
                        new XElement("Beskrivelse", tilstand.Beskrivelse),
                        new XElement("Sortering", tilstand.Sortering)

                     ));

                }

                XDocument xml = new XDocument(new XDeclaration("1.0", "utf-16", null),
                       new XElement("LandingsTilstandData",
                          new XAttribute(XNamespace.Xmlns + "xsi", aw),
                         new XAttribute(XNamespace.Xmlns + "xsd", ax),
                         new XElement("TableID", "LANDTILST"),
                         new XElement("Version", version.ToString())
                            , anlag
                  ));

                return xml;
            }
            catch (Exception e)
            {
                throw e;

            }

        }

        /// <summary>
        /// Builds the MÅLARTSGRUPPER table under root MålartsGruppeData, with each row named
        /// MGrupper and holding Kode and Tekst inside a Grupper container. The element names
        /// contain non-ASCII letters, which are valid XML names and are written as they stand.
        /// </summary>
        public static XDocument Build_MålartsGrupper(List<MGrupper> mgrupper, int version)
        {
            try
            {

                XNamespace aw = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace ax = "http://www.w3.org/2001/XMLSchema";
                XElement anlag = new XElement("Grupper", null);

                foreach (MGrupper mgruppe in mgrupper)
                {

                    // Each row element takes the name MGrupper, the same as the class of the
                    // items, not a singular form.
                    anlag.Add(new XElement("MGrupper",
                        new XElement("Kode", mgruppe.Kode),
                        new XElement("Tekst", mgruppe.Tekst)

                     ));

                }

                XDocument xml = new XDocument(new XDeclaration("1.0", "utf-16", null),
                       new XElement("MålartsGruppeData",
                          new XAttribute(XNamespace.Xmlns + "xsi", aw),
                         new XAttribute(XNamespace.Xmlns + "xsd", ax),
                         new XElement("TableID", "MÅLARTSGRUPPER"),
                         new XElement("Version", version.ToString())
                            , anlag
                  ));

                return xml;
            }
            catch (Exception e)
            {
                throw e;

            }

        }

        /// <summary>
        /// Builds the MELDREDKAT table under root MeldingsRedskabData, with each RedskabKat row
        /// holding Kategori and Tekst in the container RedskabKater. An empty list leaves
        /// RedskabKater empty; the header elements are still written.
        /// </summary>
        public static XDocument Build_MeldingsRedskabsKategorier(List<RedskabKat> kategorier, int version)
        {
            try
            {

                XNamespace aw = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace ax = "http://www.w3.org/2001/XMLSchema";
                XElement anlag = new XElement("RedskabKater", null);

                foreach (RedskabKat redskab in kategorier)
                {

                    anlag.Add(new XElement("RedskabKat",
                        new XElement("Kategori", redskab.Kategori),
                        new XElement("Tekst", redskab.Tekst)

                     ));

                }

                XDocument xml = new XDocument(new XDeclaration("1.0", "utf-16", null),
                       new XElement("MeldingsRedskabData",
                          new XAttribute(XNamespace.Xmlns + "xsi", aw),
                         new XAttribute(XNamespace.Xmlns + "xsd", ax),
                         new XElement("TableID", "MELDREDKAT"),
                         new XElement("Version", version.ToString())
                            , anlag
                  ));

                return xml;
            }
            catch (Exception e)
            {
                throw e;

            }

        }

        /// <summary>
        /// Builds the MELDTYPER table under root MeldingsTypeData, with each Melding row holding
        /// Kode, Tekst and ModtagerNation. The container is named Meldinger, as in
        /// Build_DanskMelding and Build_NatRfmoMelding, so TableID is what marks this document as
        /// the message-type table.
        /// </summary>
        public static XDocument Build_MeldingsType(List<Melding> meldinger, int version)
        {
            try
            {

                XNamespace aw = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace ax = "http://www.w3.org/2001/XMLSchema";
                XElement anlag = new XElement("Meldinger", null);

                foreach (Melding mgruppe in meldinger)
                {

                    // Three children per row in the order Kode, Tekst, ModtagerNation.
                    anlag.Add(new XElement("Melding",
                        new XElement("Kode", mgruppe.Kode),
                        new XElement("Tekst", mgruppe.Tekst),
                        new XElement("ModtagerNation", mgruppe.ModtagerNation)

                     ));

                }

                XDocument xml = new XDocument(new XDeclaration("1.0", "utf-16", null),
                       new XElement("MeldingsTypeData",
                          new XAttribute(XNamespace.Xmlns + "xsi", aw),
                         new XAttribute(XNamespace.Xmlns + "xsd", ax),
                         new XElement("TableID", "MELDTYPER"),
                         new XElement("Version", version.ToString())
                            , anlag
                  ));

                return xml;
            }
            catch (Exception e)
            {
                throw e;

            }

        }

        /// <summary>
        /// Builds the MUSLINGEOMRÅDER table under root MuslingeOmråderData, with each MOmråde row
        /// holding Kode and Tekst inside the Områder container. Rows are written in list order, and
        /// duplicates are kept.
        /// </summary>
        public static XDocument Build_MuslingeOmråder(List<MOmråder> areas, int version)
        {
            try
            {

                XNamespace aw = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace ax = "http://www.w3.org/2001/XMLSchema";
                XElement anlag = new XElement("Områder", null);

                foreach (MOmråder mgruppe in areas)
                {

                    anlag.Add(new XElement("MOmråde",
                        new XElement("Kode", mgruppe.Kode),
                        new XElement("Tekst", mgruppe.Tekst)

                     ));

                }

                XDocument xml = new XDocument(new XDeclaration("1.0", "utf-16", null),
                       new XElement("MuslingeOmråderData",
                          new XAttribute(XNamespace.Xmlns + "xsi", aw),
                         new XAttribute(XNamespace.Xmlns + "xsd", ax),
                         new XElement("TableID", "MUSLINGEOMRÅDER"),
                         new XElement("Version", version.ToString())
                            , anlag
                  ));

                return xml;
            }
            catch (Exception e)
            {
                throw e;

            }

        }

        /// <summary>
        /// Builds the MUSLINGEPRODOMRÅDER table under root MuslingProddData, with each MuslingProd
        /// row holding Nr, Navn and AnlægsNr. The container is named Anlæg. Two items sharing the
        /// same AnlægsNr are both written as separate rows.
        /// </summary>
        public static XDocument Build_MuslingeProdOmråder(List<MuslingProd> areas, int version)
        {
            try
            {

                XNamespace aw = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace ax = "http://www.w3.org/2001/XMLSchema";
                XElement anlag = new XElement("Anlæg", null);

                foreach (MuslingProd mgruppe in areas)
                {

                    // Nr, Navn and AnlægsNr are copied without checks, so a null Navn yields an
                    // empty Navn element.
                    anlag.Add(new XElement("MuslingProd",
                        new XElement("Nr", mgruppe.Nr),
                        new XElement("Navn", mgruppe.Navn),
                        new XElement("AnlægsNr", mgruppe.AnlægsNr)

                     ));

                }

                XDocument xml = new XDocument(new XDeclaration("1.0", "utf-16", null),
                       new XElement("MuslingProddData",
                          new XAttribute(XNamespace.Xmlns + "xsi", aw),
                         new XAttribute(XNamespace.Xmlns + "xsd", ax),
                         new XElement("TableID", "MUSLINGEPRODOMRÅDER"),
                         new XElement("Version", version.ToString())
                            , anlag
                  ));

                return xml;
            }
            catch (Exception e)
            {
                throw e;

            }

        }

        /// <summary>
        /// Builds the NAFOFVD table under root NAFOFVDData, with each NAFOFarvande row holding
        /// Farvand, EEZ and Beskrivelse. The container is named Farvande, as in Build_Farvande, but
        /// the row element names differ, as do TableID and the root.
        /// </summary>
        public static XDocument Build_NAFOFarvand(List<NAFOFarvande> farvande, int version)
        {
            try
            {

                XNamespace aw = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace ax = "http://www.w3.org/2001/XMLSchema";
                XElement anlag = new XElement("Farvande", null);

                foreach (NAFOFarvande art in farvande)
                {

                    // Three children per row in the order Farvand, EEZ, Beskrivelse.
                    anlag.Add(new XElement("NAFOFarvande",
                        new XElement("Farvand", art.Farvand),
                        new XElement("EEZ", art.EEZ),
                        new XElement("Beskrivelse", art.Beskrivelse)
                        
                     ));

                }

                XDocument xml = new XDocument(new XDeclaration("1.0", "utf-16", null),
                       new XElement("NAFOFVDData",
                          new XAttribute(XNamespace.Xmlns + "xsi", aw),
                         new XAttribute(XNamespace.Xmlns + "xsd", ax),
                         new XElement("TableID", "NAFOFVD"),
                         new XElement("Version", version.ToString())
                            , anlag
                  ));

                return xml;
            }
            catch (Exception e)
            {
                throw e;

            }

        }

        /// <summary>
        /// Builds the NATION table under root NationData, with each row element named Nation2 and
        /// holding Navn, ISO3Code and ISO2Code inside the Nationer container. The row name differs
        /// from the Nation rows written by Build_NationPNO, though both use the same container
        /// name.
        /// </summary>
        public static XDocument Build_Nation(List<Nation> nations, int version)
        {
            try
            {

                XNamespace aw = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace ax = "http://www.w3.org/2001/XMLSchema";
                XElement anlag = new XElement("Nationer", null);

                foreach (Nation nation in nations)
                {

                    // Navn comes first here, then the two codes; a reader that goes by position
                    // relies on this order.
                    anlag.Add(new XElement("Nation2",
                        
                        new XElement("Navn", nation.Navn),
                        new XElement("ISO3Code", nation.ISO3Code),
                        new XElement("ISO2Code", nation.ISO2Code)
                        
                     ));

                }

                XDocument xml = new XDocument(new XDeclaration("1.0", "utf-16", null),
                       new XElement("NationData",
                          new XAttribute(XNamespace.Xmlns + "xsi", aw),
                         new XAttribute(XNamespace.Xmlns + "xsd", ax),
                         new XElement("TableID", "NATION"),
                         new XElement("Version", version.ToString())
                            , anlag
                  ));

                return xml;
            }
            catch (Exception e)
            {
                throw e;

            }

        }
        /// <summary>
        /// Builds the PNOFRIST table under root NationPNOData, with one Nation row per item holding
        /// NationKode, PNOKode and Frist. The same TableID is used by Build_HailNationPNO, and the
        /// two bodies match line for line.
        /// </summary>
        public static XDocument Build_NationPNO(List<Nation> nations, int version)
        {
            try
            {

                XNamespace aw = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace ax = "http://www.w3.org/2001/XMLSchema";
                XElement anlag = new XElement("Nationer", null);

                foreach (Nation nation in nations)
                {

                    anlag.Add(new XElement("Nation",
                        new XElement("NationKode", nation.ISO3Code),
                        new XElement("PNOKode", nation.ISO3Code),
                        new XElement("Frist", nation.ISO2Code)

                     ));

                }

                // Example: version 9 and an empty list give NationPNOData with TableID PNOFRIST,
                // Version 9 and an empty Nationer.
                XDocument xml = new XDocument(new XDeclaration("1.0", "utf-16", null),
                       new XElement("NationPNOData",
                          new XAttribute(XNamespace.Xmlns + "xsi", aw),
                         new XAttribute(XNamespace.Xmlns + "xsd", ax),
                         new XElement("TableID", "PNOFRIST"),
                         new XElement("Version", version.ToString())
                            , anlag
                  ));

                return xml;
            }
            catch (Exception e)
            {
                throw e;

            }

        }
        /// <summary>
        /// Builds the NATRFMOMELDING table under root NatRfmoMeldingsData, with each NatRfmoMelding
        /// row holding NatRfmo, MeldingsType and Krav. Unlike Build_DanskMelding, every value here
        /// comes from the item itself, so rows can differ in all three children.
        /// </summary>
        public static XDocument Build_NatRfmoMelding(List<NatRfmoMelding> meldinger, int version)
        {
            try
            {

                XNamespace aw = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace ax = "http://www.w3.org/2001/XMLSchema";
                XElement anlag = new XElement("Meldinger", null);

                foreach (NatRfmoMelding melding in meldinger)
                {

                    // Null values give empty elements, so each row always has its three children.
                    anlag.Add(new XElement("NatRfmoMelding",
                        new XElement("NatRfmo", melding.NatRfmo),
                        new XElement("MeldingsType", melding.MeldingsType),
                        new XElement("Krav", melding.Krav)

                     ));

                }

                XDocument xml = new XDocument(new XDeclaration("1.0", "utf-16", null),
                       new XElement("NatRfmoMeldingsData",
                          new XAttribute(XNamespace.Xmlns + "xsi", aw),
                         new XAttribute(XNamespace.Xmlns + "xsd", ax),
                         new XElement("TableID", "NATRFMOMELDING"),
                         new XElement("Version", version.ToString())
                            , anlag
                  ));

                return xml;
            }
            catch (Exception e)
            {
                throw e;

            }

        }

        /// <summary>
        /// Builds the NEAFCFVDICES table under root NEAFCFvdIcesData, with each NEAFCFvdIces row
        /// holding IcesKode, Farvand and EEZ. The code element is spelled IcesKode here and
        /// ICESKode in Build_FarvandICES, and XML treats these as different names.
        /// </summary>
        public static XDocument Build_NEAFCFarvandICES(List<NEAFCFvdIces> farvande, int version)
        {
            try
            {

                XNamespace aw = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace ax = "http://www.w3.org/2001/XMLSchema";
                XElement anlag = new XElement("FarvandeICES", null);

                foreach (NEAFCFvdIces art in farvande)
                {

                    // Three children per row in the order IcesKode, Farvand, EEZ; the container
                    // FarvandeICES shares its name with the one in Build_FarvandICES.
                    anlag.Add(new XElement("NEAFCFvdIces",
                        new XElement("IcesKode", art.IcesKode),
                        new XElement("Farvand", art.Farvand),
                        new XElement("EEZ", art.EEZ)

                     ));

                }

                XDocument xml = new XDocument(new XDeclaration("1.0", "utf-16", null),
                       new XElement("NEAFCFvdIcesData",
                          new XAttribute(XNamespace.Xmlns + "xsi", aw),
                         new XAttribute(XNamespace.Xmlns + "xsd", ax),
                         new XElement("TableID", "NEAFCFVDICES"),
                         new XElement("Version", version.ToString())
                            , anlag
                  ));

                return xml;
            }
            catch (Exception e)
            {
                throw e;

            }

        }

        /// <summary>
        /// Builds the OPKØBER table under root OpkøberData, with each Opkøber row holding Navn,
        /// ISO3Code, CvrNo and No. The values are copied as they are, so an empty CvrNo is written
        /// as an empty element.
        /// </summary>
        public static XDocument Build_Opkøber(List<Opkøber> buyers, int version)
        {
            try
            {

                XNamespace aw = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace ax = "http://www.w3.org/2001/XMLSchema";
                XElement anlag = new XElement("Opkøbere", null);

                foreach (Opkøber opkoeber in buyers)
                {

                    // Four children per row in a fixed order, whatever values each buyer holds.
                    anlag.Add(new XElement("Opkøber",
                        new XElement("Navn", opkoeber.Navn),
                        new XElement("ISO3Code", opkoeber.ISO3Code),
                        new XElement("CvrNo", opkoeber.CvrNo),
                        new XElement("No", opkoeber.No)

                     ));

                }

                XDocument xml = new XDocument(new XDeclaration("1.0", "utf-16", null),
                       new XElement("OpkøberData",
                          new XAttribute(XNamespace.Xmlns + "xsi", aw),
                         new XAttribute(XNamespace.Xmlns + "xsd", ax),
                         new XElement("TableID", "OPKØBER"),
                         new XElement("Version", version.ToString())
                            , anlag
                  ));

                return xml;
            }
            catch (Exception e)
            {
                throw e;

            }

        }

        /// <summary>
        /// Builds the PANEL table under root PanelData, with each Panel row holding Nr, Tekst,
        /// TekstLang and LovligFarvand inside Paneler. Rows follow list order; two panels with the
        /// same Nr are both written.
        /// </summary>
        public static XDocument Build_Panel(List<Panel> panels, int version)
        {
            try
            {

                XNamespace aw = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace ax = "http://www.w3.org/2001/XMLSchema";
                XElement anlag = new XElement("Paneler", null);

                foreach (Panel panel in panels)
                {

                    // A short and a long text are both written, as Tekst and TekstLang, followed
                    // by LovligFarvand.
                    anlag.Add(new XElement("Panel",
                        new XElement("Nr", panel.Nr),
                        new XElement("Tekst", panel.Tekst),
                        new XElement("TekstLang", panel.TekstLang),
                        new XElement("LovligFarvand", panel.LovligFarvand)

                     ));

                }

                XDocument xml = new XDocument(new XDeclaration("1.0", "utf-16", null),
                       new XElement("PanelData",
                          new XAttribute(XNamespace.Xmlns + "xsi", aw),
                         new XAttribute(XNamespace.Xmlns + "xsd", ax),
                         new XElement("TableID", "PANEL"),
                         new XElement("Version", version.ToString())
                            , anlag
                  ));

                return xml;
            }
            catch (Exception e)
            {
                throw e;

            }

        }

        /// <summary>
        /// Builds the GEARRECOVERY table under root RecoveryData, with each RecoveryType row
        /// holding Kode and a Beskrivelse element filled from the item's Tekst. The root
        /// RecoveryData is also used by Build_RedskabRecovery, which takes the same item type, so
        /// TableID is what tells the two documents apart.
        /// </summary>
        public static XDocument Build_RecoveryTyper(List<Recovery> recoveries, int version)
        {
            try
            {

                XNamespace aw = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace ax = "http://www.w3.org/2001/XMLSchema";
                XElement anlag = new XElement("RecoveryTyper", null);

                foreach (Recovery recovery in recoveries)
                {

                    // The element is named Beskrivelse although it takes the value of the Tekst
                    // property.
                    anlag.Add(new XElement("RecoveryType",
                        new XElement("Kode", recovery.Kode),
                        new XElement("Beskrivelse", recovery.Tekst)
                        
                     ));

                }

                XDocument xml = new XDocument(new XDeclaration("1.0", "utf-16", null),
                       new XElement("RecoveryData",
                          new XAttribute(XNamespace.Xmlns + "xsi", aw),
                         new XAttribute(XNamespace.Xmlns + "xsd", ax),
                         new XElement("TableID", "GEARRECOVERY"),
                         new XElement("Version", version.ToString())
                            , anlag
                  ));

                return xml;
            }
            catch (Exception e)
            {
                throw e;

            }

        }

        /// <summary>
        /// Builds the REDSKAB table under root RedskabsData, with each Redskab row holding FAOKode,
        /// DNKTekst, FAOTekst and RedskabsAktivitet. Two text columns are kept side by side, so a
        /// row can carry both texts for the same code.
        /// </summary>
        public static XDocument Build_Redskab(List<Redskab> gears, int version)
        {
            try
            {

                XNamespace aw = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace ax = "http://www.w3.org/2001/XMLSchema";
                XElement anlag = new XElement("Redskaber", null);

                foreach (Redskab redskab in gears)
                {

                    // Four children per row in the order FAOKode, DNKTekst, FAOTekst,
                    // RedskabsAktivitet.
                    anlag.Add(new XElement("Redskab",
                        new XElement("FAOKode", redskab.FAOKode),
                        new XElement("DNKTekst", redskab.DNKTekst),
                        new XElement("FAOTekst", redskab.FAOTekst),
                        new XElement("RedskabsAktivitet", redskab.RedskabsAktivitet)

                     ));

                }

                XDocument xml = new XDocument(new XDeclaration("1.0", "utf-16", null),
                       new XElement("RedskabsData",
                          new XAttribute(XNamespace.Xmlns + "xsi", aw),
                         new XAttribute(XNamespace.Xmlns + "xsd", ax),
                         new XElement("TableID", "REDSKAB"),
                         new XElement("Version", version.ToString())
                            , anlag
                  ));

                return xml;
            }
            catch (Exception e)
            {
                throw e;

            }

        }

        /// <summary>
        /// Builds the REDSKABPARAM table under root RedskabsParamData, with each Parameter row
        /// holding FAOKode, a nested Parameter element from Param, Enhed, MinValue and MaxValue.
        /// The bounds are copied without checks, so nothing here ensures MinValue is not above
        /// MaxValue.
        /// </summary>
        public static XDocument Build_RedskabParameter(List<Parameter> parameters, int version)
        {
            try
            {

                XNamespace aw = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace ax = "http://www.w3.org/2001/XMLSchema";
                XElement anlag = new XElement("Parametre", null);

                foreach (Parameter redskabsparam in parameters)
                {

                    // The row and its second child are both named Parameter, so a reader searching
                    // for all Parameter descendants finds two elements per row instead of one.
                    anlag.Add(new XElement("Parameter",
                        new XElement("FAOKode", redskabsparam.FAOKode),
                        new XElement("Parameter", redskabsparam.Param),
                        new XElement("Enhed", redskabsparam.Enhed),
                        new XElement("MinValue", redskabsparam.MinValue),
                        new XElement("MaxValue", redskabsparam.MaxValue)

                     ));

                }

                XDocument xml = new XDocument(new XDeclaration("1.0", "utf-16", null),
                       new XElement("RedskabsParamData",
                          new XAttribute(XNamespace.Xmlns + "xsi", aw),
                         new XAttribute(XNamespace.Xmlns + "xsd", ax),
                         new XElement("TableID", "REDSKABPARAM"),
                         new XElement("Version", version.ToString())
                            , anlag
                  ));

                return xml;
            }
            catch (Exception e)
            {
                throw e;

            }

        }

        /// <summary>
        /// Builds the REDSKABPROBLEMER table under root RedskabsProblemData, with each Problem row
        /// holding Kode and Tekst inside the Problemer container. An empty list still gives a full
        /// header and an empty container.
        /// </summary>
        public static XDocument Build_RedskabProblemer(List<Problem> problems, int version)
        {
            try
            {

                XNamespace aw = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace ax = "http://www.w3.org/2001/XMLSchema";
                XElement anlag = new XElement("Problemer", null);

                foreach (Problem problem in problems)
                {

                    anlag.Add(new XElement("Problem",
                        new XElement("Kode", problem.Kode),
                        new XElement("Tekst", problem.Tekst)
                        
                     ));

                }

                XDocument xml = new XDocument(new XDeclaration("1.0", "utf-16", null),
                       new XElement("RedskabsProblemData",
                          new XAttribute(XNamespace.Xmlns + "xsi", aw),
                         new XAttribute(XNamespace.Xmlns + "xsd", ax),
                         new XElement("TableID", "REDSKABPROBLEMER"),
                         new XElement("Version", version.ToString())
                            , anlag
                  ));

                return xml;
            }
            catch (Exception e)
            {
                throw e;

            }

        }

        /// <summary>
        /// Builds the REDSKABRECOVERY table under root RecoveryData, with each Recovery row holding
        /// Kode and Tekst inside Recoveries. It takes the same item type as Build_RecoveryTyper,
        /// but its row name, container name, second element name and TableID differ.
        /// </summary>
        public static XDocument Build_RedskabRecovery(List<Recovery> recoveries, int version)
        {
            try
            {

                XNamespace aw = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace ax = "http://www.w3.org/2001/XMLSchema";
                XElement anlag = new XElement("Recoveries", null);

                foreach (Recovery recovery in recoveries)
                {

                    // Tekst is written under its own name here, while Build_RecoveryTyper writes
                    // the same property as Beskrivelse.
                    anlag.Add(new XElement("Recovery",
                        new XElement("Kode", recovery.Kode),
                        new XElement("Tekst", recovery.Tekst)

                     ));

                }

                XDocument xml = new XDocument(new XDeclaration("1.0", "utf-16", null),
                       new XElement("RecoveryData",
                          new XAttribute(XNamespace.Xmlns + "xsi", aw),
                         new XAttribute(XNamespace.Xmlns + "xsd", ax),
                         new XElement("TableID", "REDSKABRECOVERY"),
                         new XElement("Version", version.ToString())
                            , anlag
                  ));

                return xml;
            }
            catch (Exception e)
            {
                throw e;

            }

        }

        /// <summary>
        /// Builds the STANDARTBESKED table under root StandartBeskedData, with each Besked row
        /// holding Kode and Beskrivelse inside Beskeder. The root and TableID are spelled Standart,
        /// which is the spelling that appears in the output.
        /// </summary>
        public static XDocument Build_StandardBesked(List<Besked> beskeder, int version)
        {
            try
            {

                XNamespace aw = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace ax = "http://www.w3.org/2001/XMLSchema";
                XElement anlag = new XElement("Beskeder", null);

                foreach (Besked besked in beskeder)
                {

                    anlag.Add(new XElement("Besked",
                        new XElement("Kode", besked.Kode),
                        new XElement("Beskrivelse", besked.Beskrivelse)
                        
                     ));

                }

                // With version 5 and two messages the root holds TableID STANDARTBESKED, Version 5
                // and Beskeder with two Besked children.
                XDocument xml = new XDocument(new XDeclaration("1.0", "utf-16", null),
                       new XElement("StandartBeskedData",
                          new XAttribute(XNamespace.Xmlns + "xsi", aw),
                         new XAttribute(XNamespace.Xmlns + "xsd", ax),
                         new XElement("TableID", "STANDARTBESKED"),
                         new XElement("Version", version.ToString())
                            , anlag
                  ));

                return xml;
            }
            catch (Exception e)
            {
                throw e;

            }

        }
        /// <summary>
        /// Builds the XMLTAGS table under root XMLTagsData, with each XMLTag row holding Kode and
        /// Tekst inside the Tags container. Element names starting with the letters xml are
        /// reserved by the XML specification, though LINQ to XML accepts XMLTag and XMLTagsData.
        /// </summary>
        public static XDocument Build_XMLTags(List<XMLTag> tags, int version)
        {
            try
            {

                XNamespace aw = "http://www.w3.org/2001/XMLSchema-instance";
                XNamespace ax = "http://www.w3.org/2001/XMLSchema";
                XElement anlag = new XElement("Tags", null);

                foreach (XMLTag tag in tags)
                {

                    // Kode and Tekst are written even when null, as empty elements, so every row
                    // has two children.
                    anlag.Add(new XElement("XMLTag",
                        new XElement("Kode", tag.Kode),
                        new XElement("Tekst", tag.Tekst)
                        
                     ));

                }

                XDocument xml = new XDocument(new XDeclaration("1.0", "utf-16", null),
                       new XElement("XMLTagsData",
                          new XAttribute(XNamespace.Xmlns + "xsi", aw),
                         new XAttribute(XNamespace.Xmlns + "xsd", ax),
                         new XElement("TableID", "XMLTAGS"),
                         new XElement("Version", version.ToString())
                            , anlag
                  ));

                return xml;
            }
            catch (Exception e)
            {
                // As in the other builders, a failure such as a null list or null item is passed
                // straight to the caller instead of producing a partial document.
                throw e;

            }

        }



    }
}
