/*
 * Unit tests of ElogSupport pieces that need no running CommEngine. They cover a
 * compress-then-encrypt round trip of a wrapper, release codes bound to a vessel and logbook, the
 * input validation rules, and finding a position near an area shift line.
 */
using System.Xml.Linq;
using ElogSupport.Services;
using ElogSupport.Services.FarvandsSkilleLinier;
using ElogSupport.Services.ReleaseCode;
using Xunit;

namespace Elog.Tests;

public class ElogSupportTests
{
    /// <summary>
    /// Element names map to numeric codes for Compressor. SequenceNo has no entry, so the equal
    /// round trip also covers names outside the dictionary.
    /// </summary>
    static readonly Dictionary<string, int> dict = new() { ["Record"] = 200, ["DateTime"] = 201, ["Date"] = 202, ["Time"] = 203, ["Departure"] = 204, ["Port"] = 205 };

    const string record = "<Record><SequenceNo>7</SequenceNo><Departure><Port>DKHIR</Port><DateTime><Date>2026-12-10Z</Date><Time>08:15:00Z</Time></DateTime></Departure></Record>";

    static XDocument Wrapper() => XDocument.Parse("<CEWrapper><Type>DEP</Type><CE>Iridium</CE><ID>7</ID><Data>" + record + "</Data><Channel>INT</Channel><Extra1></Extra1></CEWrapper>");

    [Fact]
    public async Task Wrapper_compressed_and_encrypted_comes_back_equal()
    {
        var doc = await Compressor.Compress(dict, Wrapper(), 12);
        // Compress with version 12 prefixes Data with the version padded to four digits, 0012.
        Assert.StartsWith("0012", doc.Descendants("Data").First().Value);
        Assert.DoesNotContain("<Port>", doc.Descendants("Data").First().Value);

        doc = await Security.CustomEncrypt(doc);
        Assert.DoesNotContain("DKHIR", doc.Descendants("Data").First().Value);

        // Reparsing the text checks that the encrypted wrapper survives serialisation as it would
        // in transit.
        doc = XDocument.Parse(doc.ToString());
        doc = await Security.CustomDecrypt(doc);
        var data = doc.Descendants("Data").First();
        Assert.StartsWith("0012", data.Value);
        // Decrypt keeps the four-digit prefix, and DeCompress is handed Data without it.
        data.Value = data.Value.Substring(4);
        doc = await Compressor.DeCompress(dict, doc);

        Assert.True(XNode.DeepEquals(Wrapper().Root, doc.Root), doc.ToString());
    }

    [Fact]
    public async Task Release_code_is_valid_only_for_its_vessel_and_logbook()
    {
        var code = await ReleaseCodeGenerator.GenerateNew("F123", "4711");

        Assert.True(await ReleaseCodeValidator.Validate(code, "F123", "4711"));
        Assert.False(await ReleaseCodeValidator.Validate(code, "F123", "4712"));
        Assert.False(await ReleaseCodeValidator.Validate(code, "F124", "4711"));
        // Each character is changed in turn, any character becoming 1 and a 1 becoming 2. Every
        // single-character change must be rejected.
        for (int i = 0; i < code.Length; i++) {
            var changed = code.Substring(0, i) + (code[i] == '1' ? '2' : '1') + code.Substring(i + 1);
            Assert.False(await ReleaseCodeValidator.Validate(changed, "F123", "4711"), changed);
        }
        Assert.False(await ReleaseCodeValidator.Validate("", "F123", "4711"));
    }

    [Fact]
    public void Input_validation_rules()
    {
        // As asserted: BNo is exactly six digits, window names have no spaces, roles and catalog
        // names are upper case (Æ, Ø, Å and digits allowed), and versions are whole digits.
        Assert.True(InputValidation.ValidateBNo("123456"));
        Assert.False(InputValidation.ValidateBNo("12345"));
        Assert.False(InputValidation.ValidateBNo("12345a"));
        Assert.True(InputValidation.ValidateWindowName("frmStart"));
        Assert.False(InputValidation.ValidateWindowName("frm Start"));
        Assert.True(InputValidation.ValidateWindowAccessRole("ADMIN"));
        Assert.False(InputValidation.ValidateWindowAccessRole("Admin"));
        Assert.True(InputValidation.ValidateRefDataCatalog_Name("FARVANDE2"));
        Assert.True(InputValidation.ValidateRefDataCatalog_Name("ÆØÅ"));
        Assert.False(InputValidation.ValidateRefDataCatalog_Name("farvande"));
        Assert.True(InputValidation.ValidateRefDataCatalog_Version("42"));
        Assert.False(InputValidation.ValidateRefDataCatalog_Version("4.2"));
    }

    [Fact]
    public void Position_near_an_area_shift_line_is_found_with_its_distance()
    {
        var utilities = new PositionUtilities(new List<OracleClientFarvandsSkilleLinie> {
            new(10m, 55m, 10m, 56m, 5m, "Nordsø/Skagerrak")
        });

        var near = utilities.CloseToLine(55.5m, 10.05m);
        Assert.NotNull(near);
        Assert.Equal("Nordsø/Skagerrak", near.Value.Item1.description);
        Assert.InRange(near.Value.Item2, 3.0m, 3.3m);

        // Moving the second coordinate from 10.05 to 11 takes the point out of the line's reach,
        // so null comes back.
        Assert.Null(utilities.CloseToLine(55.5m, 11m));
    }
}
