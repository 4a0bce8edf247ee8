/*
 * Matches gear elements from XML against text entries of a gear list and returns the entries
 * judged to fit. For each gear element, the candidates are the entries whose text starts with its
 * GearCode value. Each candidate is split on commas into trimmed parts, and the gear's Count,
 * MeshSize, Length, Height and Panel values are looked for in parts labelled Antal,
 * Maskestørrelse, Længde or Bomlængde, Højde and Panel. FishingGearResolve reads namespaced
 * elements and scores candidates through resolveDetails. FishingGearResolveExclNS reads names
 * without a namespace and tests each candidate more strictly inline.
 */
using System.Xml.Linq;
namespace Elog.Classes;
public class FishingGearHelper
{
    /// <summary>
    /// With duplicates set, only the first candidate for each gear element is scored; otherwise
    /// every candidate is scored, so one gear element can add several entries to the shared result
    /// list.
    /// </summary>
    public static List<string> FishingGearResolve(List<XElement> fishingGearList, List<string> redskabsList, bool duplicates = false)
    {
        XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
        List<string> returnList = new();
        foreach (var fishingGear in fishingGearList)
        {
            // Each gear element must carry a GearCode child in this namespace. The test is a plain
            // prefix match, so a code AB also selects entries that begin ABC.
            List<string> lstOfRedskab = redskabsList.Where(i => i.StartsWith(fishingGear.Elements(ns + "GearCode").FirstOrDefault().Value)).ToList();

            int maxInt = 0;
            if (duplicates)
            {
                if (lstOfRedskab.Count > 0)
                {
                    maxInt = resolveDetails(returnList, fishingGear, lstOfRedskab, 0);
                }
            }
            else
            {
                for (int i = 0; i < lstOfRedskab.Count; i++)
                {
                    maxInt = resolveDetails(returnList, fishingGear, lstOfRedskab, i);
                }
            }
        }
        return returnList;
    }
    /// <summary>
    /// Scores candidate data[i], appends it to returnList when enough parts match, and returns the
    /// score. The score starts at 1, and each gear value that is present and non-empty adds 1 when
    /// some part starts with its label and ends with that value. Example: "ABC, Antal 2,
    /// Maskestørrelse 90" has 3 parts. A gear with Count 2 and MeshSize 90 scores 3, and the entry
    /// is kept; a gear with only Count 2 scores 2, and the entry is dropped.
    /// </summary>
    private static int resolveDetails(List<string> returnList, XElement fishingGear, List<string> data, int i)
    {
        XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
        int hits = 1;
        // Removing empty entries and skipping blanks after trimming keeps stray spaces or doubled
        // commas from raising the part count used in the final test.
        string[] splits = data[i].Split(",", StringSplitOptions.RemoveEmptyEntries);
        List<string> lst = new();
        for (int xx = 0; xx < splits.Length; xx++)
        {
            string spliter = splits[xx].Trim();
            if (!string.IsNullOrEmpty(spliter))
                lst.Add(spliter);
        }

        if (fishingGear.Elements(ns + "Count").Any())
        {
            string count = fishingGear.Elements(ns + "Count").FirstOrDefault().Value;
            if (count != "")
            {
                // Matching is by suffix, so a Count of 2 also matches a part such as Antal 12.
                string cnog = lst.Where(x => x.Trim().StartsWith("Antal") && x.Trim().EndsWith(count)).FirstOrDefault();
                if (!string.IsNullOrEmpty(cnog))
                    hits += 1;
            }
        }
        if (fishingGear.Elements(ns + "MeshSize").Any())
        {
            string meshSize = fishingGear.Elements(ns + "MeshSize").FirstOrDefault().Value;
            if (!string.IsNullOrEmpty(meshSize))
            {
                string ms = lst.Where(x => x.Trim().StartsWith("Maskestørrelse") && x.Trim().EndsWith(meshSize)).FirstOrDefault();
                if (!string.IsNullOrEmpty(ms))
                    hits += 1;
            }
        }
        if (fishingGear.Elements(ns + "Length").Any())
        {
            string len = fishingGear.Elements(ns + "Length").FirstOrDefault().Value;
            if (!string.IsNullOrEmpty(len))
            {
                string la = lst.Where(x => x.Trim().StartsWith("Længde") && x.Trim().EndsWith(len)).FirstOrDefault();
                if (!string.IsNullOrEmpty(la))
                    hits += 1;
            }
            else
            {
                // Reached only when Length is present but empty. Every string ends with the empty
                // string, so any part starting with Bomlængde counts.
                string cp = lst.Where(x => x.Trim().StartsWith("Bomlængde") && x.Trim().EndsWith(len)).FirstOrDefault();
                if (!string.IsNullOrEmpty(cp))
                    hits += 1;
            }
        }
        if (fishingGear.Elements(ns + "Height").Any())
        {
            string hgh = fishingGear.Elements(ns + "Height").FirstOrDefault().Value;
            if (!string.IsNullOrEmpty(hgh))
            {
                string he = lst.Where(x => x.Trim().StartsWith("Højde") && x.Trim().EndsWith(hgh)).FirstOrDefault();
                if (!string.IsNullOrEmpty(he))
                    hits += 1;
            }
        }
        if (fishingGear.Elements(ns + "Panel").Any())
        {
            string pan = fishingGear.Elements(ns + "Panel").FirstOrDefault().Value;
            if (!string.IsNullOrEmpty(pan))
            {
                string pa = lst.Where(x => x.Trim().StartsWith("Panel") && x.Trim().EndsWith(pan)).FirstOrDefault();
                if (!string.IsNullOrEmpty(pa))
                    hits += 1;
            }
        }


        // Same as lst.Count <= hits: apart from one part, every part must be matched by a gear
        // value.
        if (lst.Count - 1 < hits)
        {
            returnList.Add(data[i]);
        }
        return hits;
    }



    /// <summary>
    /// Selects candidates as FishingGearResolve does, but without a namespace, and always tests
    /// every candidate. A candidate is skipped as soon as a present, non-empty gear value has no
    /// matching part. A surviving candidate is kept when its part count minus 1 is at most c1,
    /// which allows one more part than resolveDetails does. For "ABC, Antal 2, Maskestørrelse 90"
    /// and a gear with only Count 2, c1 is 2 and 2 &gt; 2 is false, so the entry is kept.
    /// </summary>
    public static List<string> FishingGearResolveExclNS(List<XElement> fishingGearList, List<string> redskabsList)
    {
        XNamespace ns = "http://xml.elogbog.internal.jaltanix.dk";
        List<string> returnList = new();
        foreach (var fishingGear in fishingGearList)
        {
            List<string> lstOfRedskab = redskabsList.Where(i => i.StartsWith(fishingGear.Elements("GearCode").FirstOrDefault().Value)).ToList();
            int c1 = 0;
            for (int i = 0; i < lstOfRedskab.Count; i++)
            {
                c1 = 1;
                string[] splits = lstOfRedskab[i].Split(",", StringSplitOptions.RemoveEmptyEntries);
                List<string> lst = new();
                for (int xx = 0; xx < splits.Length; xx++)
                {
                    string spliter = splits[xx].Trim();
                    // A part that is only whitespace ends the whole call with an empty list,
                    // discarding entries already collected for earlier gear elements.
                    if (!string.IsNullOrEmpty(spliter))
                        lst.Add(spliter);
                    else
                        return new List<string>();

                }

                if (fishingGear.Elements("Count").Any())
                {
                    string count = fishingGear.Elements("Count").FirstOrDefault().Value;
                    if (count != "")
                    {
                        string cnog = lst.Where(x => x.Trim().StartsWith("Antal") && x.Trim().EndsWith(count)).FirstOrDefault();
                        if (!string.IsNullOrEmpty(cnog))
                            c1 += 1;
                        else
                            continue;
                    }
                }
                if (fishingGear.Elements("MeshSize").Any())
                {
                    string meshSize = fishingGear.Elements("MeshSize").FirstOrDefault().Value;
                    if (!string.IsNullOrEmpty(meshSize))
                    {
                        string ms = lst.Where(x => x.Trim().StartsWith("Maskestørrelse") && x.Trim().EndsWith(meshSize)).FirstOrDefault();
                        if (!string.IsNullOrEmpty(ms))
                            c1 += 1;
                        else
                            continue;
                    }
                }
                if (fishingGear.Elements("Length").Any())
                {
                    string len = fishingGear.Elements("Length").FirstOrDefault().Value;
                    if (!string.IsNullOrEmpty(len))
                    {
                        string la = lst.Where(x => x.Trim().StartsWith("Længde") && x.Trim().EndsWith(len)).FirstOrDefault();
                        if (!string.IsNullOrEmpty(la))
                            c1 += 1;
                        else
                            continue;
                    }
                    else
                    {
                        // With Length present but empty, the candidate survives only if some part
                        // starts with Bomlængde, because the empty suffix matches any such part.
                        string cp = lst.Where(x => x.Trim().StartsWith("Bomlængde") && x.Trim().EndsWith(len)).FirstOrDefault();
                        if (!string.IsNullOrEmpty(cp))
                            c1 += 1;
                        else
                            continue;
                    }
                }
                if (fishingGear.Elements("Height").Any())
                {
                    string hgh = fishingGear.Elements("Height").FirstOrDefault().Value;
                    if (!string.IsNullOrEmpty(hgh))
                    {
                        string he = lst.Where(x => x.Trim().StartsWith("Højde") && x.Trim().EndsWith(hgh)).FirstOrDefault();
                        if (!string.IsNullOrEmpty(he))
                            c1 += 1;
                        else
                            continue;
                    }
                }
                if (fishingGear.Elements("Panel").Any())
                {
                    string pan = fishingGear.Elements("Panel").FirstOrDefault().Value;
                    if (!string.IsNullOrEmpty(pan))
                    {
                        string pa = lst.Where(x => x.Trim().StartsWith("Panel") && x.Trim().EndsWith(pan)).FirstOrDefault();
                        if (!string.IsNullOrEmpty(pa))
                            c1 += 1;
                        else
                            continue;
                    }
                }


                // Candidates with more than c1 + 1 parts are skipped.
                if (lst.Count - 1 > c1)
                {
                    continue;
                }

                returnList.Add(lstOfRedskab[i]);
            }
        }
        return returnList;
    }
}
