/*
 * Checks how the page answers ticking and unticking sessions in clSession: the count shown in
 * txtSession, the messages for clashing sessions, and which families of time pickers are enabled,
 * read from the rendered disabled attributes. Each test starts a fresh page, sets the three type
 * lists with Types and posts back with the ticked boxes. The assembly attribute runs every test
 * one at a time, since all of them share one page host and, through College, one database.
 */
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Opening the page, and ticking sessions in clSession (clSession_SelectedIndexChanged).</summary>
public class SessionTests
{
    /// <summary>
    /// The AM families hold a fifth list for the end time's AM or PM; the PM families have four.
    /// </summary>
    static readonly string[] TheoryAm = { "ddltheoryStartTimeamHrs", "ddltheoryStartTimeamMin", "ddltheoryendtimeamHrs", "ddltheoryendtimeamMin", "ddltheoryendtimeampm" };
    static readonly string[] TheoryPm = { "ddlTheoryStartTimeHrsPm", "ddlTheoryStartTimeMinPm", "ddlTheoryEndTimeHrsPm", "ddlTheoryEndTimeMinPm" };
    static readonly string[] PracticalAm = { "ddlpracstarttimeamHrs", "ddlpracstarttimeamMin", "ddlpracendtimeamHrs", "ddlpracendtimeamMin", "ddlpracendtimeAmPm" };
    static readonly string[] PracticalPm = { "ddlpracstarttimePmHrs", "ddlpracstarttimePmMin", "ddlpracendtimePmHrs", "ddlpracendtimePmMin" };

    /// <summary>
    /// Only sets the three lists; their values travel with the next post-back.
    /// </summary>
    static PageClient Types(string examType, string paperType, string startType)
    {
        return new PageClient().Set("ddlExamType", examType).Set("ddlExmType", paperType).Set("ddlExamStartType", startType);
    }

    /// <summary>
    /// The failure message names the picker whose state is wrong.
    /// </summary>
    static void Family(PageClient page, bool enabled, params string[][] families)
    {
        foreach (string[] family in families)
            foreach (string picker in family)
                Assert.True(page.Enabled(picker) == enabled, picker + (enabled ? " should be enabled" : " should be disabled"));
    }

    [Fact]
    public void OpensTheForm()
    {
        PageClient page = new PageClient();
        // Boxes come in index order, 0 AM-Regular to 3 PM-Arear, which the Tick calls throughout
        // rely on.
        Assert.Equal(new[] { "AM-Regular", "PM-Regular", "AM-Arear", "PM-Arear" }, page.Boxes("clSession"));
        Assert.Equal("0", page.Selected("ddlMonth"));
        Assert.Equal("Generate", page.Value("btnGenerate"));
        Assert.Null(page.Label("lblerror"));
    }

    [Fact]
    public void TickingASessionCountsItAndOpensItsPickers()
    {
        PageClient page = Types("Regular", "Theory", "Theory").Tick("clSession", 0).PostBack("clSession$0");
        // The count is written as (n), three spaces, then Selected.
        Assert.Equal("(1)   Selected", page.Value("txtSession"));
        Family(page, true, TheoryAm);
        Family(page, false, TheoryPm);
    }

    [Fact]
    public void ClashingSessionsAreReported()
    {
        PageClient page = Types("Regular", "Theory", "Theory").Tick("clSession", 0).Tick("clSession", 1).PostBack("clSession$1");
        Assert.Equal("(2)   Selected", page.Value("txtSession"));
        Assert.Equal("Select AM-Regular [OR] PM-Regular", page.Label("lblerror"));
        page.Tick("clSession", 0, false).Tick("clSession", 1, false).Tick("clSession", 2).Tick("clSession", 3).PostBack("clSession$3");
        Assert.Equal("Select AM-Arear [OR] PM-Arear", page.Label("lblerror"));
        page.Tick("clSession", 2, false).PostBack("clSession$2");
        // Two sessions of one exam type clash; unticking one removes the label entirely.
        Assert.Null(page.Label("lblerror"));
        page = Types("All", "All", "Theory").Tick("clSession", 0).Tick("clSession", 2).Tick("clSession", 3).PostBack("clSession$3");
        // With exam and paper type both All, ticking three sessions is reported as well.
        Assert.Equal("Select The Session Correctly", page.Label("lblerror"));
    }

    [Fact]
    public void TheTypeListsDecideWhichPickersOpen()
    {
        // One type each: the first ticked session picks AM or PM of the start type's family.
        PageClient page = Types("Regular", "Theory", "Theory").Tick("clSession", 1).PostBack("clSession$1");
        Family(page, false, TheoryAm);
        Family(page, true, TheoryPm, PracticalAm, PracticalPm);
        // The Practical start type with AM-Arear closes only the practical afternoon pickers.
        page = Types("Arear", "Practical", "Practical").Tick("clSession", 2).PostBack("clSession$2");
        Family(page, true, PracticalAm, TheoryAm, TheoryPm);
        Family(page, false, PracticalPm);
        // All exam types with a paper type: a mixed AM and PM pair opens both halves.
        page = Types("All", "Theory", "Theory").Tick("clSession", 0).Tick("clSession", 3).PostBack("clSession$3");
        Family(page, true, TheoryAm, TheoryPm);
        // Regular with all papers: the session closes the other half of both families.
        page = Types("Regular", "All", "Theory").Tick("clSession", 1).PostBack("clSession$1");
        Family(page, false, TheoryAm, PracticalAm);
        Family(page, true, TheoryPm, PracticalPm);
        page = Types("Arear", "All", "Theory").Tick("clSession", 2).PostBack("clSession$2");
        Family(page, true, TheoryAm, PracticalAm);
        Family(page, false, TheoryPm, PracticalPm);
        // Exam type All with PM-Regular opens all four families.
        page.Set("ddlExamType", "All").Tick("clSession", 2, false).Tick("clSession", 1).PostBack("clSession$1");
        Family(page, true, TheoryAm, TheoryPm, PracticalAm, PracticalPm);
    }

    [Fact]
    public void UntickingAllOpensAndResetsThePickers()
    {
        foreach (string examType in new[] { "Regular", "Arear", "All" })
        {
            // Arear ticks AM-Arear and the others AM-Regular, then each changes pickers of two
            // families.
            PageClient page = Types(examType, "All", "Theory").Tick("clSession", examType == "Arear" ? 2 : 0).PostBack("clSession$0");
            page.Set("ddltheoryStartTimeamHrs", "09").Set("ddltheoryendtimeamMin", "30").Set("ddlpracstarttimeamHrs", "02");
            page.Tick("clSession", 0, false).Tick("clSession", 2, false).PostBack("clSession$0");
            Assert.Equal("(0)   Selected", page.Value("txtSession"));
            Family(page, true, TheoryAm, TheoryPm);
            Assert.Equal("01", page.Selected("ddltheoryStartTimeamHrs"));
            Assert.Equal("00", page.Selected("ddltheoryendtimeamMin"));
            // With no session ticked, every picker changed above is back at its first value, 01 or
            // 00.
            Assert.Equal("01", page.Selected("ddlpracstarttimeamHrs"));
        }
    }
}
