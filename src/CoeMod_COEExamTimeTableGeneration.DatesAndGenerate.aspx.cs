/*
 * Validates and runs exam timetable generation from a page that collects sessions, month, year,
 * two exam-type lists and AM/PM theory and practical times. btnGenerate_Click checks these inputs
 * in a fixed order and stops at the first gap with a message in lblerror. Otherwise it hides
 * lblerror and calls Generate, which runs btngenerateclicknewformat and turns any message left in
 * errmsg into a visible lblerror. lblerror.Visible is the shared flag: the success alert is
 * registered only when it is still false after generation. txtExamDate_TextChanged separately
 * rebuilds cblHolidays with one entry per day of the exam period.
 */
using System;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using DravanoDataAccess;
public partial class CoeMod_COEExamTimeTableGeneration : System.Web.UI.Page
{
    DataSet ds = new DataSet();
    DataAccess dt = new DataAccess();

    /// <summary>
    /// Runs the generator. A failure that it reports in errmsg leaves lblerror visible (and
    /// empty, as errmsg already shows the message), so that no success alert follows.
    /// </summary>
    protected void Generate()
    {
        // errmsg is cleared before each run so that text left from an earlier request is not read
        // as a failure of this one; the check below looks only at whether errmsg.Text is
        // non-empty.
        errmsg.Text = string.Empty;
        errmsg.Visible = false;
        // Called directly rather than from a control event, so the page is passed as sender with
        // empty event arguments. Exceptions thrown from it are not caught here or in
        // btnGenerate_Click.
        btngenerateclicknewformat(this, EventArgs.Empty);
        if (errmsg.Text != string.Empty)
        {
            lblerror.Text = string.Empty;
            lblerror.Visible = true;
        }
    }

    /// <summary>
    /// Lists each date from the start date to the finish date (dd-MM-yyyy) in cblHolidays, in
    /// date order, for the holidays to be ticked: the generator reads Items[n] as the n-th date.
    /// </summary>
    protected void txtExamDate_TextChanged(object sender, EventArgs e)
    {
        // The list is emptied first, so a start or finish date that fails to parse leaves no
        // holidays to pick rather than the days of a previous range.
        cblHolidays.Items.Clear();
        DateTime start, finish;
        // The format is exact: Trim removes surrounding spaces, which DateTimeStyles.None would
        // reject, but a day or month written without its leading zero still fails to parse.
        if (!DateTime.TryParseExact(txtexamstartdate.Text.Trim(), "dd-MM-yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out start)
            || !DateTime.TryParseExact(txtExamFinishDate.Text.Trim(), "dd-MM-yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out finish))
            return;
        // The range is inclusive at both ends: a finish equal to the start gives one item, a
        // finish three days later gives four, and a finish before the start gives none. AddDays
        // carries the loop across month and year ends.
        for (DateTime day = start; day <= finish; day = day.AddDays(1))
            cblHolidays.Items.Add(day.ToString("dd-MM-yyyy", CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Validates the form top to bottom and returns at the first missing input, so only one message
    /// is shown per click. Every failed check sets lblerror visible; only when all checks pass does
    /// it hide lblerror and generate.
    /// </summary>
    protected void btnGenerate_Click(object sender, EventArgs e)
    {
            int counti = 0;
            // Counts ticked sessions; only whether the count is zero matters here.
            for (int i = 0; i < clSession.Items.Count; i++)
            {
                if (clSession.Items[i].Selected)
                {
                    counti++;
                }
            }
            // The session checks below ask of each session box whether it is ticked.
            if (counti < 1)
            {
                lblerror.Text = "Select the Session";
                lblerror.Visible = true;
                txtSession.Focus();
                return;
            }
            // SelectedValue must convert to a 16-bit integer; a value of 0 is read as no month
            // chosen.
            if (Convert.ToInt16(ddlMonth.SelectedValue) == 0)
            {
                lblerror.Text = "Select The Month";
                lblerror.Visible = true;
                ddlMonth.Focus();
                return;
            }
            // As with the month, a year value of 0 stops with a prompt for the year.
            if (Convert.ToInt16(ddlYear.SelectedValue) == 0)
            {
                lblerror.Text = "Select The Year";
                lblerror.Visible = true;
                ddlYear.Focus();
                return;
            }
            // With ddlExamType on All, times are demanded whatever sessions are ticked: Theory
            // needs both theory times and Practical both practical times. Each test compares Text
            // with the empty string, so a box holding only spaces passes, and the list comparisons
            // are case-sensitive against the displayed item text.
            if (ddlExamType.SelectedItem.Text.ToString() == "All" && ddlExmType.SelectedItem.Text.ToString() == "Theory" && txtTheoryDurationam.Text.ToString() == "")
            {
                lblerror.Text = "Select The Theory Time [AM]";
                lblerror.Visible = true;

                return;
            }
            if (ddlExamType.SelectedItem.Text.ToString() == "All" && ddlExmType.SelectedItem.Text.ToString() == "Theory" && txtTheoryDurationpm.Text.ToString() == "")
            {
                lblerror.Text = "Select The Theory Time [PM]";
                lblerror.Visible = true;

                return;
            }

            if (ddlExamType.SelectedItem.Text.ToString() == "All" && ddlExmType.SelectedItem.Text.ToString() == "Practical" && txtpracdurationam.Text.ToString() == "")
            {
                lblerror.Text = "Select The Practical Time [AM]";
                lblerror.Visible = true;

                return;
            }
            if (ddlExamType.SelectedItem.Text.ToString() == "All" && ddlExmType.SelectedItem.Text.ToString() == "Practical" && txtpracdurationpm.Text.ToString() == "")
            {
                lblerror.Text = "Select The Practical Time [PM]";
                lblerror.Visible = true;

                return;
            }

             // With both lists on All, all four times are needed, checked as theory AM, theory PM,
             // practical AM, practical PM; if all four are empty, only the theory AM prompt
             // appears.
             if (txtTheoryDurationam.Text.ToString() == "" && ddlExamType.SelectedItem.Text.ToString() == "All" && ddlExmType.SelectedItem.Text.ToString() == "All")
            {
                lblerror.Text = "Select The Theory Time [AM]";
                lblerror.Visible = true;

                return;
            }

             if (txtTheoryDurationpm.Text.ToString() == "" && ddlExamType.SelectedItem.Text.ToString() == "All" && ddlExmType.SelectedItem.Text.ToString() == "All")
             {
                 lblerror.Text = "Select The Theory Time [PM]";
                 lblerror.Visible = true;

                 return;
             }

             if (txtpracdurationam.Text.ToString() == "" && ddlExamType.SelectedItem.Text.ToString() == "All" && ddlExmType.SelectedItem.Text.ToString() == "All")
             {
                 lblerror.Text = "Select The Practical Time [AM]";
                 lblerror.Visible = true;

                 return;
             }

             if (txtpracdurationpm.Text.ToString() == "" && ddlExamType.SelectedItem.Text.ToString() == "All" && ddlExmType.SelectedItem.Text.ToString() == "All")
             {
                 lblerror.Text = "Select The Practical Time [PM]";
                 lblerror.Visible = true;

                 return;
             }
            // Regular - Theory - Regular - AM
            if (ddlExamType.SelectedItem.Text.ToString() == "Regular" && ddlExmType.SelectedItem.Text.ToString() == "All" && clSession.Items.FindByText("AM-Regular").Selected && txtTheoryDurationam.Text.ToString() == "")
            {
                lblerror.Text = "Select The Theory Time [AM]";
                lblerror.Visible = true;
                return;
            }

            // Regular - Theory - Arear - AM
            if (ddlExamType.SelectedItem.Text.ToString() == "Regular" && ddlExmType.SelectedItem.Text.ToString() == "All" && clSession.Items.FindByText("AM-Arear").Selected && txtTheoryDurationam.Text.ToString() == "")
            {
                lblerror.Text = "Select The Theory Time [AM]";
                lblerror.Visible = true;
                return;
            }
            // Regular - Practical - Regular- AM
             if (ddlExamType.SelectedItem.Text.ToString() == "Regular" && ddlExmType.SelectedItem.Text.ToString() == "All" && clSession.Items.FindByText("AM-Regular").Selected && txtpracdurationam.Text.ToString() == "")
            {
                lblerror.Text = "Select The Practical Time [AM]";
                lblerror.Visible = true;
                return;
            }

            // Regular - Practical - Regular - PM
             if (ddlExamType.SelectedItem.Text.ToString() == "Regular" && ddlExmType.SelectedItem.Text.ToString() == "All" && clSession.Items.FindByText("PM-Regular").Selected && txtpracdurationpm.Text.ToString() == "")
            {
                lblerror.Text = "Select The Practical Time [PM]";
                lblerror.Visible = true;
                return;
            }

              //Regular - Theory - Regular - AM
              
            if (ddlExamType.SelectedItem.Text.ToString() == "Regular" && ddlExmType.SelectedItem.Text.ToString() == "All" && clSession.Items.FindByText("AM-Regular").Selected && txtTheoryDurationam.Text.ToString() == "")
            {
                lblerror.Text = "Select The Theory Time [AM]";
                lblerror.Visible = true;
                return;
            }
              // Regular - Theory - Regular - PM
            if (ddlExamType.SelectedItem.Text.ToString() == "Regular" && ddlExmType.SelectedItem.Text.ToString() == "All" && clSession.Items.FindByText("PM-Regular").Selected && txtTheoryDurationpm.Text.ToString() == "")
            {
                lblerror.Text = "Select The Theory Time [PM]";
                lblerror.Visible = true;
                return;
            }


              // Arear - Theory - Arear - AM

             if (ddlExamType.SelectedItem.Text.ToString() == "Arear" && ddlExmType.SelectedItem.Text.ToString() == "All" && clSession.Items.FindByText("AM-Arear").Selected && txtTheoryDurationam.Text.ToString() == "")
            {
                lblerror.Text = "Select The Theory Time [AM]";
                lblerror.Visible = true;
                return;
            }

            // Arear - Theory - Arear - PM
             if (ddlExamType.SelectedItem.Text.ToString() == "Arear" && ddlExmType.SelectedItem.Text.ToString() == "All" && clSession.Items.FindByText("PM-Arear").Selected && txtTheoryDurationpm.Text.ToString() == "")
            {
                lblerror.Text = "Select The Theory Time [PM]";
                lblerror.Visible = true;
                return;
            }

             //Arear - Practical - Arear - AM
             if (ddlExamType.SelectedItem.Text.ToString() == "Arear" && ddlExmType.SelectedItem.Text.ToString() == "All" && clSession.Items.FindByText("AM-Arear").Selected && txtpracdurationam.Text.ToString() == "")
            {
                lblerror.Text = "Select The Practical Time [AM]";
                lblerror.Visible = true;
                return;
            }

            //Arear - Practical - Arear - PM
             if (ddlExamType.SelectedItem.Text.ToString() == "Arear" && ddlExmType.SelectedItem.Text.ToString() == "All" && clSession.Items.FindByText("PM-Arear").Selected && txtpracdurationpm.Text.ToString() == "")
            {
                lblerror.Text = "Select The Practical Time [PM]";
                lblerror.Visible = true;
                return;
            }


             //Regular - Theory - Regular - AM
             if (ddlExamType.SelectedItem.Text.ToString() == "Regular" && ddlExmType.SelectedItem.Text.ToString() == "Theory" && clSession.Items.FindByText("AM-Regular").Selected && txtTheoryDurationam.Text.ToString() == "")
             {
                 lblerror.Text = "Select The Theory Time [AM]";
                 lblerror.Visible = true;
                 return;
             }


             //Regular - Theory - Regular - PM
             if (ddlExamType.SelectedItem.Text.ToString() == "Regular" && ddlExmType.SelectedItem.Text.ToString() == "Theory" && clSession.Items.FindByText("PM-Regular").Selected && txtTheoryDurationpm.Text.ToString() == "")
             {
                 lblerror.Text = "Select The Theory Time [PM]";
                 lblerror.Visible = true;
                 return;
             }

             //Regular - Practical - Regular - AM
             if (ddlExamType.SelectedItem.Text.ToString() == "Regular" && ddlExmType.SelectedItem.Text.ToString() == "Practical" && clSession.Items.FindByText("AM-Regular").Selected && txtpracdurationam.Text.ToString() == "")
             {
                 lblerror.Text = "Select The Practical Time [AM]";
                 lblerror.Visible = true;
                 return;
             }

             //Regular - Practical - Regular - PM
             if (ddlExamType.SelectedItem.Text.ToString() == "Regular" && ddlExmType.SelectedItem.Text.ToString() == "Practical" && clSession.Items.FindByText("PM-Regular").Selected && txtpracdurationpm.Text.ToString() == "")
             {
                 lblerror.Text = "Select The Practical Time [PM]";
                 lblerror.Visible = true;
                 return;
             }

             //Arear - Theory - Arear - AM
             if (ddlExamType.SelectedItem.Text.ToString() == "Arear" && ddlExmType.SelectedItem.Text.ToString() == "Theory" && clSession.Items.FindByText("AM-Arear").Selected && txtTheoryDurationam.Text.ToString() == "")
             {
                 lblerror.Text = "Select The Theory Time [AM]";
                 lblerror.Visible = true;
                 return;
             }

             //Arear - Theory - Arear - PM
             if (ddlExamType.SelectedItem.Text.ToString() == "Arear" && ddlExmType.SelectedItem.Text.ToString() == "Theory" && clSession.Items.FindByText("PM-Arear").Selected && txtTheoryDurationpm.Text.ToString() == "")
             {
                 lblerror.Text = "Select The Theory Time [PM]";
                 lblerror.Visible = true;
                 return;
             }

             //Arear - Practical - Arear -AM
             if (ddlExamType.SelectedItem.Text.ToString() == "Arear" && ddlExmType.SelectedItem.Text.ToString() == "Practical" && clSession.Items.FindByText("AM-Arear").Selected && txtpracdurationam.Text.ToString() == "")
             {
                 lblerror.Text = "Select The Practical Time [AM]";
                 lblerror.Visible = true;
                 return;
             }

             // Arear - Practical - Arear - PM
             if (ddlExamType.SelectedItem.Text.ToString() == "Arear" && ddlExmType.SelectedItem.Text.ToString() == "Practical" && clSession.Items.FindByText("PM-Arear").Selected && txtpracdurationpm.Text.ToString() == "")
             {
                 lblerror.Text = "Select The Practical Time [PM]";
                 lblerror.Visible = true;
                 return;
             }
             




            // Cleared here so that Generate alone decides visibility; it sets lblerror visible
            // only when generation leaves a message in errmsg.
            lblerror.Visible = false;
            Generate();
            if (lblerror.Visible == false)
            {
                // Registered only after a run that left no error. The page's UniqueID with
                // typeof(Page) keys the script, and true makes the framework wrap the alert in
                // script tags.
                ScriptManager.RegisterStartupScript(this, typeof(Page), this.UniqueID, "alert('Time Table Generated successfully');", true);
            }

    }
}
