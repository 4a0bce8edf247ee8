/*
 * Turns lists of lookup records into plain-text files, with one BuildString overload per record
 * type plus BuildPersonalListBuyersString. Each method starts from a fixed header whose lines all
 * begin with '#', naming the table and its columns. It then appends rows built from the records,
 * with fields joined by " ; " and each row ended by "\n" alone, never "\r\n". The methods are
 * marked async but contain no await, so each runs synchronously and returns an already completed
 * Task. Output depends only on the lists passed in, and an empty list yields just the header.
 */
using Elog.Classes;

namespace Elog.Integrations.REST_API;

public class StringFormatHelper
{
    /// <summary>
    /// Each parameter becomes its own "FAOKode ; Parameter" row, so a gear code with three
    /// parameters appears on three lines. The Redskab overload instead folds them into one row per
    /// gear.
    /// </summary>
    public static async Task<string> BuildString(List<RedskabParameter> parameters)
    {
        var output =
            "#Redskabs Parametre\n#\n#Denne fil er autogenereret hos Dorsalio, Danmark\n#\n#Første kolonne angiver parameterkode\n#Anden kolonne angiver betegnelse\n#\n# ! foran første kolonne angiver en kode der ikke længere anvendes\n#\n";
        foreach (var p in parameters)
            output = output + p.FAOKode + " ; " + p.Parameter + "\n";
        return output;
    }

    public static async Task<string> BuildString(List<DiscardTyper> discard)
    {
        var output =
            "#Discard\n#\n#Denne fil er autogenereret hos Dorsalio, Danmark\n#\n#Første kolonne angiver kode\n#Anden kolonne angiver navn\n#\n# ! foran første kolonne angiver en kode der ikke længere anvendes\n#\n";
        // Rows are "Kode ; Beskrivelse"; e.g. Kode "A" and Beskrivelse "B" give "A ; B".
        foreach (var d in discard) output = output + d.Kode + " ; " + d.Beskrivelse + "\n";
        return output;
    }

    public static async Task<string> BuildString(List<Art> species)
    {
        var output =
            "#Bio Arter\n#\n#Denne fil er autogenereret hos Dorsalio, Danmark\n#\n#Første kolonne angiver artskoden\n#Anden kolonne angiver arten\n#\n# ! foran første kolonne angiver en kode der ikke længere anvendes\n#\n";
        // Every Art is written whatever its SkalTaelles or ToSkalledeBloeddyr values; only FAOKode
        // and ArtsNavn reach the file.
        foreach (var s in species) output = output + s.FAOKode + " ; " + s.ArtsNavn + "\n";
        return output;
    }


    public static async Task<string> BuildString(List<Opkoeber> buyers)
    {
        var output =
            "#Opkøbere\n#\n#Denne fil er autogenereret hos Dorsalio, Danmark\n#\n#Første kolonne angiver landekode\n#Anden kolonne angiver opkøbernavn\n#Tredje kolonne angiver CVR-nr.\n#Fjerde kolonne angiver nummer.\n#\n# ! foran første kolonne angiver en kode der ikke længere anvendes\n#\n";
        // Four columns per buyer. E.g. ISO3Code "DNK", Navn "A", CvrNo "1" and No "2" give "DNK ;
        // A ; 1 ; 2".
        foreach (var buyer in buyers)
            output = output + buyer.ISO3Code + " ; " + buyer.Navn + " ; " + buyer.CvrNo + " ; " + buyer.No + "\n";
        return output;
    }

    public static async Task<string> BuildString(List<Farvande> catch_areas)
    {
        var output =
            "#Farvande\n#\n#Denne fil er autogenereret hos Dorsalio, Danmark\n#\n#Første kolonne angiver farvandskode\n#Anden kolonne angiver farvandets navn\n#\n# ! foran første kolonne angiver en kode der ikke længere anvendes\n#\n";
        // Rows are "Kode ; Navn" for each catch area, in list order; no sorting or de-duplication
        // is done.
        foreach (var area in catch_areas) output = output + area.Kode + " ; " + area.Navn + "\n";
        return output;
    }

    public static async Task<string> BuildString(List<EEZ> regions_codes)
    {
        var output =
            "#Økonomiske zoner\n#\n#Denne fil er autogenereret hos Dorsalio, Danmark\n#\n#Første kolonne angiver nations- eller zonekoden\n#Anden kolonne angiver nationen eller zonens navn\n#\n# ! foran første kolonne angiver en kode der ikke længere anvendes\n#\n";
        // Duplicated codes in the list are written twice; the output mirrors the input exactly.
        foreach (var code in regions_codes) output = output + code.Kode + " ; " + code.Beskrivelse + "\n";
        return output;
    }

    public static async Task<string> BuildString(List<MineRedskaber> gear_types)
    {
        var output =
            "#MineRedskaber\n#\n#Denne fil er autogenereret hos Dorsalio, Danmark\n#\n#Første kolonne angiver redskabskode\n#Anden kolonne angiver redskabets navn eller betegnelse\n#Tredje eventuelle efterfølgende kolonner angiver de parametre der gælder for redskabet\n#\n# ! foran første kolonne angiver en kode der ikke længere anvendes\n#\n";
        foreach (var type in gear_types)
            continue;
        return output;
    }

    public static async Task<string> BuildString(List<VesselFoerer> masters)
    {
        var output =
            "#Fertøjsførere\n#\n#Denne fil er autogenereret hos Dorsalio, Danmark\n#\n#Første kolonne angiver fartøjsførers navn\n#Anden kolonne angiver fartøjsførers adresse, med de enkelte felter adskilt af kommaer\n#\n# ! foran første kolonne angiver en kode der ikke længere anvendes\n#\n";
        // Navn, Gade, HusNr, Postnr, ByNavn and LandeKode each become their own " ; "-separated
        // column, six in all.
        foreach (var master in masters)
            output = output + master.Navn + " ; " + master.Gade + " ; " + master.HusNr + " ; " + master.Postnr + " ; " +
                     master.ByNavn + " ; " + master.LandeKode + "\n";
        return output;
    }

    public static async Task<string> BuildString(List<Nation> nations)
    {
        var output =
            "#Nationer\n#\n#Denne fil er autogenereret hos Dorsalio, Danmark\n#\n#Første kolonne angiver nationskoden\n#Anden kolonne angiver nationens navn\n#\n# ! foran første kolonne angiver en kode der ikke længere anvendes\n#\n";
        // Rows are "ISO3Code ; Navn", so the code comes first, as in the buyer list.
        foreach (var nation in nations) output = output + nation.ISO3Code + " ; " + nation.Navn + "\n";

        return output;
    }

    /// <summary>
    /// Writes the same Nation list as the Nation overload, but with only ISO3Code on each line and
    /// no " ; " separator, so Navn is left out.
    /// </summary>
    public static async Task<string> BuildPersonalListBuyersString(List<Nation> nations)
    {
        var output =
            "#PersonalList Opkøbere\n#\n#Denne fil er autogenereret hos Dorsalio, Danmark\n#\n#Første kolonne angiver ISO3 koden\n#\n# ! foran første kolonne angiver en kode der ikke længere anvendes\n#\n";
        foreach (var nation in nations) output = output + nation.ISO3Code + "\n";

        return output;
    }

    public static async Task<string> BuildString(List<LandingsTilstand> presentations)
    {
        var output =
            "#Landingstilstande\n#\n#Denne fil er autogenereret hos Dorsalio, Danmark\n#\n#Første kolonne angiver landingstilstandskoden\n#Anden kolonne angiver beskrivelse for koden\n#\n# ! foran første kolonne angiver en kode der ikke længere anvendes\n#\n";
        foreach (var presentation in presentations)
            output = output + presentation.Kode + " ; " + presentation.Tekst + "\n";
        return output;
    }

    public static async Task<string> BuildString(List<MineArt> species)
    {
        var output =
            "#Mine Bio Arter\n#\n#Denne fil er autogenereret hos Dorsalio, Danmark\n#\n#Første kolonne angiver kode\n#Anden kolonne angiver navn\n#\n# ! foran første kolonne angiver en kode der ikke længere anvendes\n#\n";
        foreach (var s in species)
            if (s.Valgt)
                output = output + s.FAOKode + " ; " + s.ArtsNavn + "\n";
        return output;
    }

    public static async Task<string> BuildString(List<RedskabProblemer> problems)
    {
        var output =
            "#Redskabs Problem\n#\n#Denne fil er autogenereret hos Dorsalio, Danmark\n#\n#Første kolonne angiver kode\n#Anden til fjerde kolonne angiver beskrivelse\n#\n# ! foran første kolonne angiver en kode der ikke længere anvendes\n#\n";
        // Rows are "Kode ; Tekst", two columns per problem.
        foreach (var problem in problems) output = output + problem.Kode + " ; " + problem.Tekst + "\n";
        return output;
    }

    public static async Task<string> BuildString(List<FarvandNation> catchareanations)
    {
        var output =
            "#Farvands Nation\n#\n#Denne fil er autogenereret hos Dorsalio, Danmark\n#\n#Første kolonne angiver farvands kode\n#Anden kolonne angiver økonomisk zone\n#Tredje kolonne angiver beskrivelse\n#\n# ! foran første kolonne angiver en kode der ikke længere anvendes\n#\n";
        // Rows are "Farvand ; Nation", two columns per entry.
        foreach (var nation in catchareanations)
            output = output + nation.Farvand + " ; " + nation.Nation + "\n";
        return output;
    }

    public static async Task<string> BuildString(List<FarvandICES> catchareasquares)
    {
        var output =
            "#Farvands ICES Kvadrater\n#\n#Denne fil er autogenereret hos Dorsalio, Danmark\n#\n#Første kolonne angiver statistisk rektangel\n#Anden kolonne angiver farvand\n#Tredje kolonne angiver økonomisk zone\n#\n# ! foran første kolonne angiver en kode der ikke længere anvendes\n#\n";
        // Rows are "IcesKode ; Farvand", two columns per square.
        foreach (var square in catchareasquares)
            output = output + square.IcesKode + " ; " + square.Farvand + "\n";
        return output;
    }

    public static async Task<string> BuildString(List<StandardBesked> stndrd_messages)
    {
        var output =
            "#Standard beskeder\n#\n#Denne fil er autogenereret hos Dorsalio, Danmark\n#\n#Første kolonne angiver kode\n#Anden kolonne angiver beskrivelsen\n#\n# ! foran første kolonne angiver en kode der ikke længere anvendes\n#\n";
        // Rows are "Kode ; Beskrivelse" for each message.
        foreach (var message in stndrd_messages) output = output + message.Kode + " ; " + message.Beskrivelse + "\n";
        return output;
    }

    public static async Task<string> BuildString(List<Havn> harbours)
    {
        // The header's second line continues the first column's description, so the file's header
        // runs one line longer than most.
        var output =
            "#Havne\n#\n#Denne fil er autogenereret hos Dorsalio, Danmark\n#\n#Første kolonne angiver landingspladsens navn\n#og hvis det er udeladt, er det uspecificeret for dette land. \n#Anden kolonne angiver nationskoden\n#\n# ! foran første kolonne angiver en kode der ikke længere anvendes\n#\n";
        foreach (var harbour in harbours)
            output = output + harbour.Navn + " (" + harbour.LoCode + ") ; " + harbour.ISO3Code + "\n";

        return output;
    }

    public static async Task<string> BuildString(List<FarvandSkifteLinier> lines)
    {
        var output =
            "#FarvandsSkiftelinier\n#\n#Denne fil er autogenereret hos Dorsalio, Danmark\n#\n#Første kolonne angiver kode\n#Anden kolonne angiver linie eller boks\n#\n# ! foran første kolonne angiver en kode der ikke længere anvendes\n#\n";
        foreach (var line in lines)
            output = output + "LINIE ; " + line.P1Laengde + " ; " + line.P1Bredde + " ; " + line.P2Laengde + " ; " +
                     line.P2Bredde + " ; " + line.Afstand + " ; " + line.Beskrivelse + "\n";
        return output;
    }

    public static async Task<string> BuildString(List<IndsatsOmråder> focusareas)
    {
        var output =
            "#Indsats område\n#\n#Denne fil er autogenereret hos Dorsalio, Danmark\n#\n#Første kolonne angiver kode\n#Anden kolonne angiver beskrivelse\n#\n# ! foran første kolonne angiver en kode der ikke længere anvendes\n#\n";
        // Rows are "Kode ; Beskrivelse" for each area.
        foreach (var area in focusareas) output = output + area.Kode + " ; " + area.Beskrivelse + "\n";
        return output;
    }

    public static async Task<string> BuildString(List<HailGearCategory> categories)
    {
        var output =
            "#HailRedskabskategorier\n#\n#Denne fil er autogenereret hos Dorsalio, Danmark\n#\n#Første kolonne angiver kode\n#Anden kolonne angiver navn\n#\n# ! foran første kolonne angiver en kode der ikke længere anvendes\n#\n";
        foreach (var category in categories)
            output = output + category.Kategori + " ; " + category.Tekst + "\n";
        return output;
    }

    public static async Task<string> BuildString(List<FarvandMuslingN2000> areas)
    {
        var output =
            "#FarvandMuslingN2000\n#\n#Denne fil er autogenereret hos Dorsalio, Danmark\n#\n#Første kolonne angiver kode\n#Anden kolonne angiver navn\n#\n# ! foran første kolonne angiver en kode der ikke længere anvendes\n#\n";
        // Rows are "MFarvand ; N2000" for each area.
        foreach (var area in areas) output = output + area.MFarvand + " ; " + area.N2000 + "\n";
        return output;
    }

    public static async Task<string> BuildString(List<HailAreas> areas)
    {
        var output =
            "#HailAreas\n#\n#Denne fil er autogenereret hos Dorsalio, Danmark\n#\n#Første kolonne angiver kode\n#Anden kolonne angiver navn\n#\n# ! foran første kolonne angiver en kode der ikke længere anvendes\n#\n";
        // Rows are "Kode ; Beskrivelse" for each area.
        foreach (var area in areas) output = output + area.Kode + " ; " + area.Beskrivelse + "\n";
        return output;
    }

    public static async Task<string> BuildString(List<ProductionAreas> farms)
    {
        var output =
            "#ProductionAreas\n#\n#Denne fil er autogenereret hos Dorsalio, Danmark\n#\n#Første kolonne angiver kode\n#Anden kolonne angiver navn\n#\n# ! foran første kolonne angiver en kode der ikke længere anvendes\n#\n";
        foreach (var farm in farms)
            output = output + farm.Nr + " ; " + farm.Nr + ": " + farm.Navn + " , " + farm.Nr + " (" + farm.AnlægsNr +
                     ")\n";
        return output;
    }

    public static async Task<string> BuildString(List<TargetSpeciesGroup> targetspecies)
    {
        var output =
            "#Målarter\n#\n#Denne fil er autogenereret hos Dorsalio, Danmark\n#\n#Første kolonne angiver kode\n#Anden kolonne angiver navn\n#\n# ! foran første kolonne angiver en kode der ikke længere anvendes\n#\n";
        // Rows are "Kode ; Tekst" for each species group.
        foreach (var species in targetspecies) output = output + species.Kode + " ; " + species.Tekst + "\n";
        return output;
    }

    public static async Task<string> BuildString(List<Redskab> gear, List<RedskabParameter> gear_parameters)
    {
        var output =
            "#Redskaber\n#\n#Denne fil er autogenereret hos Dorsalio, Danmark\n#\n#Første kolonne angiver redskabskode\n#Anden kolonne angiver redskabs navn eller betegnelse\n#Tredje samt eventuelle efterfølgende kolonner angiver de parametre der gælder for redskabet\n#\n# ! foran første kolonne angiver en kode der ikke længere anvendes\n#\n";
        foreach (var g in gear)
        {
            // Parameters are matched to a gear by exact, case-sensitive FAOKode equality, and the
            // whole parameter list is scanned once per gear.
            var gear_params = gear_parameters.Where(p => p.FAOKode.Equals(g.FAOKode)).ToList();
            // The second column puts the code before DNKTekst, then each matching parameter adds a
            // column. Code "X", text "T" and parameters P and Q give "X ; X T ; P ; Q"; a gear
            // with no parameters ends after "X T".
            output = output + g.FAOKode + " ; " + g.FAOKode + " " + g.DNKTekst;
            foreach (var p in gear_params) output = output + " ; " + p.Parameter;
            output += "\n";
        }

        return output;
    }

    public static async Task<string> BuildString(List<MineRedskaber> gear, List<RedskabParameter> gear_parameters)
    {
        var output =
            "#MineRedskaber\n#\n#Denne fil er autogenereret hos Dorsalio, Danmark\n#\n#Første kolonne angiver redskabs navn eller betegnelse\n#Anden kolonne angiver redskabskode\n#Tredje samt eventuelle efterfølgende kolonner angiver de parametre der gælder for redskabet\n#\n# ! foran første kolonne angiver en kode der ikke længere anvendes\n# INTET REDSKAB ; NO\n#\n";
        foreach (var g in gear)
            output = output + g.Beskrivelse + " ; " + g.FAOKode + " ; " + g.Value1 + " ; " + g.Value2 + " ; " +
                     g.Value3 + "\n";
        return output;
    }

    public static async Task<string> BuildString(List<RedskabRecovery> measures)
    {
        var output =
            "#RedskabsRecovery\n#\n#Denne fil er autogenereret hos Dorsalio, Danmark\n#\n#Første kolonne angiver redskabskode\n#Anden kolonne angiver redskabs beskrivelse\n#\n# ! foran første kolonne angiver en kode der ikke længere anvendes\n#\n";
        // Rows are "Kode ; Tekst" for each recovery measure.
        foreach (var m in measures) output = output + m.Kode + " ; " + m.Tekst + "\n";
        return output;
    }

    /// <summary>
    /// Panel is fully qualified to select the Elog.Classes type.
    /// </summary>
    public static async Task<string> BuildString(List<Elog.Classes.Panel> panels)
    {
        var output =
            "#Paneler\n#\n#Denne fil er autogenereret hos Dorsalio, Danmark\n#\n#Første kolonne angiver panel nummer\n#Anden kolonne angiver panel tekst\n#\n# ! foran første kolonne angiver en kode der ikke længere anvendes\n#\n";
        // Rows are "Nr ; Tekst" for each panel.
        foreach (var p in panels) output = output + p.Nr + " ; " + p.Tekst + "\n";
        return output;
    }

    public static async Task<string> BuildString(List<Konservering> preservations)
    {
        var output =
            "#konserveringer\n#\n#Denne fil er autogenereret hos Dorsalio, Danmark\n#\n#Første kolonne angiver konserveringskode\n#Anden kolonne angiver konservering beskrivelse\n#\n# ! foran første kolonne angiver en kode der ikke længere anvendes\n#\n";
        // Rows are "Kode ; Tekst" for each preservation.
        foreach (var p in preservations) output = output + p.Kode + " ; " + p.Tekst + "\n";
        return output;
    }
}
