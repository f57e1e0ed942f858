/*
 * Drives the page end to end. Each test empties and seeds the database through College, fills the
 * form through PageClient, clicks Generate, and reads the placed papers back from exmtt_det. Form
 * gives every generating test the same November 2026 form. It posts back after each date and after
 * ticking AM-Regular, as a browser would, so the page renders the holiday list and time pickers
 * before the times are chosen. All tests share one database.
 */
using System.Linq;
using Xunit;

/// <summary>Exam dates, holidays and Generate, through the page, read back from the database.</summary>
public class GenerateTests
{
    /// <summary>A user's form for November 2026, all four times set, AM-Regular ticked.</summary>
    static PageClient Form(string from, string to, string mode = "ODD")
    {
        // Minutes left at their defaults come out as :00, so the forenoon theory window reads
        // 10:00AM to 01:00PM and the afternoon one 02:00PM to 05:00PM. The practical times are
        // given only as durations.
        return new PageClient().Set("ddlMonth", "11").Set("ddlYear", "2026").Set("ddlexammode", mode)
            .Set("txtexamstartdate", from).PostBack("txtexamstartdate")
            .Set("txtExamFinishDate", to).PostBack("txtExamFinishDate")
            .Tick("clSession", 0).PostBack("clSession$0")
            .Set("ddltheoryStartTimeamHrs", "10").Set("ddltheoryendtimeamHrs", "01").Set("ddltheoryendtimeampm", "PM")
            .Set("ddlTheoryStartTimeHrsPm", "02").Set("ddlTheoryEndTimeHrsPm", "05")
            .Set("txtTheoryDurationam", "3").Set("txtTheoryDurationpm", "3").Set("txtpracdurationam", "3").Set("txtpracdurationpm", "3");
    }

    [Fact]
    public void GeneratesTheMonthsTimeTable()
    {
        // Day 1 lists first-year UG for the forenoon and first-year PG for the afternoon, and day
        // 2 lists first-year UG only. R1 applied for both BSc papers.
        new College().Course(1, "BSc", "UG").Course(2, "MSc", "PG")
            .Setting("ODD", 1, "1 Year/UG", "1 Year/PG").Setting("ODD", 2, "1 Year/UG", "")
            .Priority("UG", "1 Year", "Core", 1).Priority("PG", "1 Year", "Core", 1)
            .Paper(1, 1, "Core", "B101", false, "R1", "R2").Paper(1, 1, "Core", "B102", false, "R1")
            .Paper(2, 1, "Core", "M101", false, "P1");
        PageClient page = Form("02-11-2026", "04-11-2026");
        // The list holds every date from start to finish inclusive, written dd-MM-yyyy.
        Assert.Equal(new[] { "02-11-2026", "03-11-2026", "04-11-2026" }, page.Boxes("cblHolidays"));
        // Box 0 is 02-11-2026, so that date becomes a holiday.
        page.Tick("cblHolidays", 0).Click("btnGenerate");
        Assert.Contains("alert('Saved Successfully');", page.Html);
        // The stored holiday is read month first, so 11-02-2026 is 2 November.
        Assert.Equal(new[] { "11-02-2026" }, College.Rows("select to_char(holiday_date, 'MM-DD-YYYY') from examholiday where exammonth = 11 and examyear = 2026").Select(r => r[0]));
        // With 2 November a holiday, DAY 1's lists apply to 3 November and DAY 2's to 4 November.
        // B101 and M101 share 3 November in the forenoon and afternoon. B102, which R1 also sits,
        // comes on day 2.
        Assert.Equal(new[] {
            "B101 03-11-2026 F.N 10:00AM 01:00PM",
            "M101 03-11-2026 A.N 02:00PM 05:00PM",
            "B102 04-11-2026 F.N 10:00AM 01:00PM" }, College.Placed().Select(r => string.Join(" ", r)));
    }

    /// <summary>
    /// Drops the times. Rows come by date, then F.N before A.N (session descending), then code.
    /// </summary>
    static string[] Placed()
    {
        return College.Placed().Select(r => string.Join(" ", r.Take(3))).ToArray();
    }

    [Fact]
    public void TheHolidayListHoldsEachDateOnceBothAreEntered()
    {
        PageClient page = new PageClient().Set("txtexamstartdate", "30-11-2026").PostBack("txtexamstartdate");
        Assert.Empty(page.Boxes("cblHolidays"));
        page.Set("txtExamFinishDate", "02-12-2026").PostBack("txtExamFinishDate");
        // Only when both dates are entered does each date across the month end, 30 November to 2
        // December, get a box.
        Assert.Equal(new[] { "30-11-2026", "01-12-2026", "02-12-2026" }, page.Boxes("cblHolidays"));
        page.Set("txtexamstartdate", "02-12-2026").PostBack("txtexamstartdate");
        Assert.Equal(new[] { "02-12-2026" }, page.Boxes("cblHolidays"));
        page.Set("txtExamFinishDate", "").PostBack("txtExamFinishDate");
        Assert.Empty(page.Boxes("cblHolidays"));
    }

    [Fact]
    public void PapersGoByPriorityIntoTheForeAndAfterNoon()
    {
        // Both sessions of day 1 list first-year UG, and Allied has the lower priority number.
        new College().Course(1, "BSc", "UG").Setting("ODD", 1, "1 Year/UG", "1 Year/UG")
            .Priority("UG", "1 Year", "Allied", 1).Priority("UG", "1 Year", "Core", 2)
            .Paper(1, 1, "Core", "C101", false, "R1").Paper(1, 1, "Allied", "A101", false, "R1");
        Form("02-11-2026", "02-11-2026").Click("btnGenerate");
        // Allied, priority 1, takes the forenoon and Core, priority 2, the afternoon of the same
        // day, although R1 sits both.
        Assert.Equal(new[] { "A101 02-11-2026 F.N", "C101 02-11-2026 A.N" }, Placed());
    }

    [Fact]
    public void AStudentSitsOnePaperASessionUnlessThePapersAreElective()
    {
        // R1 applied for a BSc and a BCom paper, so they fall on two days; BA's paper has no clash.
        // BA's electives, first by priority, are all placed in one session though R3 sits both.
        new College().Course(1, "BSc", "UG").Course(2, "BCom", "UG").Course(3, "BA", "UG")
            .Setting("ODD", 1, "1 Year/UG", "").Setting("ODD", 2, "1 Year/UG", "").Setting("ODD", 3, "1 Year/UG", "")
            .Priority("UG", "1 Year", "Elective", 1).Priority("UG", "1 Year", "Core", 2)
            .Paper(1, 1, "Core", "B101", false, "R1").Paper(2, 1, "Core", "C101", false, "R1", "R2")
            .Paper(3, 1, "Core", "H101", false, "R3")
            .Paper(3, 1, "Elective", "E1", true, "R3").Paper(3, 1, "Elective", "E2", true, "R3");
        Form("02-11-2026", "04-11-2026").Click("btnGenerate");
        string[] placed = Placed();
        // Placed sorts by date, session and code, so the first two are the electives. Both fall in
        // day 1's forenoon though R3 sits each.
        Assert.Equal(new[] { "E1 02-11-2026 F.N", "E2 02-11-2026 F.N" }, placed.Take(2));
        Assert.Contains("H101 03-11-2026 F.N", placed);
        // R1 applied for B101 and C101, so exactly one of them is on 3 November and the other on 4
        // November.
        Assert.Single(placed, p => p.StartsWith("B101 03-11") || p.StartsWith("C101 03-11"));
        Assert.Single(placed, p => p.StartsWith("B101 04-11") || p.StartsWith("C101 04-11"));
    }

    [Fact]
    public void MatchedPapersAreSatTogether()
    {
        // C301 is a second-year paper that no setting lists, yet its match B101 takes it along.
        new College().Course(1, "BSc", "UG").Course(2, "BCom", "UG").Setting("ODD", 1, "1 Year/UG", "")
            .Priority("UG", "1 Year", "Core", 1)
            .Paper(1, 1, "Core", "B101", false, "R1").Paper(2, 3, "Core", "C301", false, "R2")
            .Match("B101", "X1").Match("C301", "X1");
        Form("02-11-2026", "02-11-2026").Click("btnGenerate");
        Assert.Equal(new[] { "B101 02-11-2026 F.N", "C301 02-11-2026 F.N" }, Placed());
    }

    [Fact]
    public void TheModeChoosesTheSettingsAndTheSemesters()
    {
        // The ODD setting lists only the forenoon and the EVEN one only the afternoon. B101 is
        // semester 1 and B201 semester 2.
        new College().Course(1, "BSc", "UG").Setting("ODD", 1, "1 Year/UG", "").Setting("EVEN", 1, "", "1 Year/UG")
            .Priority("UG", "1 Year", "Core", 1)
            .Paper(1, 1, "Core", "B101", false, "R1").Paper(1, 2, "Core", "B201", false, "R1");
        Form("02-11-2026", "02-11-2026", "EVEN").Click("btnGenerate");
        // EVEN uses the EVEN setting and places only the semester 2 paper, in the afternoon.
        Assert.Equal(new[] { "B201 02-11-2026 A.N" }, Placed());
    }

    [Fact]
    public void GeneratingAgainReplacesTheMonth()
    {
        new College().Course(1, "BSc", "UG").Setting("ODD", 1, "1 Year/UG", "").Setting("ODD", 2, "1 Year/UG", "")
            .Priority("UG", "1 Year", "Core", 1)
            .Paper(1, 1, "Core", "B101", false, "R1").Paper(1, 1, "Core", "B102", false, "R1");
        // With 2 November a holiday, one exam day remains, so only day 1's B101 is placed.
        PageClient page = Form("02-11-2026", "03-11-2026").Tick("cblHolidays", 0).Click("btnGenerate");
        Assert.Equal(new[] { "B101 03-11-2026 F.N" }, Placed());
        // Unticking the holiday without a post-back and generating again replaces the earlier
        // rows. B101 moves to 2 November, B102 fills day 2, and the stored holiday is gone.
        page.Tick("cblHolidays", 0, false).Click("btnGenerate");
        Assert.Equal(new[] { "B101 02-11-2026 F.N", "B102 03-11-2026 F.N" }, Placed());
        Assert.Empty(College.Rows("select * from examholiday"));
    }

    [Fact]
    public void EachCheckShowsItsMessage()
    {
        // Empties every table, so the mode has no settings for the last check.
        new College();
        // A fresh form: each later step fills one more field to reach the next message.
        PageClient page = new PageClient().Click("btnGenerate");
        Assert.Equal("Select the Session", page.Label("lblerror"));
        page.Tick("clSession", 0).PostBack("clSession$0").Click("btnGenerate");
        Assert.Equal("Select The Month", page.Label("lblerror"));
        page.Set("ddlMonth", "11").Click("btnGenerate");
        Assert.Equal("Select The Year", page.Label("lblerror"));
        page.Set("ddlYear", "2026").Click("btnGenerate");
        Assert.Equal("Select The Theory Time [AM]", page.Label("lblerror"));
        // A full form with only the afternoon practical duration cleared stops on that duration,
        // with only AM-Regular ticked.
        page = Form("02-11-2026", "02-11-2026").Set("txtpracdurationpm", "").Click("btnGenerate");
        Assert.Equal("Select The Practical Time [PM]", page.Label("lblerror"));
        // Arear with all papers: the ticked session's practical time.
        page.Set("ddlExamType", "Arear").Tick("clSession", 0, false).Tick("clSession", 3).PostBack("clSession$3").Click("btnGenerate");
        Assert.Equal("Select The Practical Time [PM]", page.Label("lblerror"));
        // Regular practicals in both sessions: the afternoon's time too.
        page.Set("ddlExamType", "Regular").Set("ddlExmType", "Practical").Tick("clSession", 3, false).Tick("clSession", 0).Tick("clSession", 1)
            .PostBack("clSession$1").Click("btnGenerate");
        Assert.Equal("Select The Practical Time [PM]", page.Label("lblerror"));
        // The generator's own checks: the message in errmsg and no success alert after it.
        page.Set("ddlExamType", "Regular").Set("ddlExmType", "Theory").Set("txtpracdurationpm", "3").Set("txtTheoryDurationam", "")
            .Tick("clSession", 0, false).Tick("clSession", 1).PostBack("clSession$1").Click("btnGenerate");
        Assert.Equal("PLEASE SET THE FORE NOON TIME IN THEORY", page.Label("errmsg"));
        Assert.DoesNotContain("alert(", page.Html);
        page.Set("txtTheoryDurationam", "3").Set("txtTheoryDurationpm", "")
            .Tick("clSession", 1, false).Tick("clSession", 0).PostBack("clSession$0").Click("btnGenerate");
        Assert.Equal("PLEASE SET THE AFTER NOON TIME IN THEORY", page.Label("errmsg"));
        // With the times set, the earlier message goes; with no settings for the mode, nothing is placed.
        page.Set("txtTheoryDurationpm", "3").Click("btnGenerate");
        // Null means the label is not rendered at all, rather than rendered empty.
        Assert.Null(page.Label("errmsg"));
        Assert.Null(page.Label("lblerror"));
        // With no settings in the emptied database, this alert comes in place of the success
        // alert.
        Assert.Contains("alert('Please Set Proper Date and Settings ');", page.Html);
    }
}
