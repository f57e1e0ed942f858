/*
 * Handles a change in the session picks on the exam timetable page by counting and joining the
 * ticked session entries, showing the count, and flagging some combinations of picks as invalid.
 * It then enables or disables the theory and practical start and end time pickers for the morning
 * and afternoon halves. The decision uses the first one or two picks in list order and three
 * dropdowns read by their visible text: ddlExamType, ddlExmType and ddlExamStartType. The blocks
 * run one after another, so a later block can overwrite Enabled values set by an earlier one.
 * Showing the error label never stops the method, so the pickers are still updated after a message
 * appears.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using DravanoDataAccess;

public partial class CoeMod_COEExamTimeTableGeneration : System.Web.UI.Page, IRequiresSessionState
{
    /// <summary>
    /// Every test compares the visible Text of a list entry with a literal such as "AM-Regular",
    /// "Theory" or "All", so renaming an entry in the markup changes which branch runs without any
    /// error. ddlExamType, ddlExmType and ddlExamStartType must each have a selected item, because
    /// SelectedItem.Text is read without a null check. The method has three parts. It builds a
    /// summary of the picks, runs a validation chain that only sets or hides lblerror, and then
    /// runs two independent enabling blocks. A fourth block handles resets when nothing is ticked.
    /// </summary>
    protected void clSession_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        // cbcount ends up as the number of ticked entries. It picks between the clash checks, the
        // enabling block and the reset paths below.
        int cbcount = 0;
        // val gathers the ticked texts in list order. Its empty start is also how the loop
        // recognises the first pick.
        string val = string.Empty;
        txtSession.Text = string.Empty;
        // All entries are visited by index, so the order of the picks in val follows the list
        // order, not the order in which the user ticked them.
        for (int i = 0; i < clSession.Items.Count; i++)
        {
            if (clSession.Items[i].Selected == true)
            {
                cbcount++;
                // The first pick goes in without a separator, so val never begins with '='.
                if (val == "")
                {
                    val = clSession.Items[i].Text.ToString();
                }
                else
                {
                    // For example, ticking "AM-Regular" and a later "PM-Regular" gives
                    // "AM-Regular=PM-Regular". A text that itself contains '=' would split into
                    // extra parts below.
                    val = val + '=' + clSession.Items[i].Text.ToString();
                }
            }
        }
        // Two picks give "(2)   Selected", and no picks give "(0)   Selected". The three spaces
        // are part of the displayed text.
        txtSession.Text = "(" + Convert.ToString(cbcount) + ")" + "   " + "Selected";
        // With no picks val is empty, and Split returns a single empty string. In that case
        // sess[0] exists but sess[1] does not, which is why every read of sess[count + 1] sits
        // under cbcount > 1.
        string[] sess = val.Split('=');
        // count is never changed, so sess[count] and sess[count + 1] always mean the first two
        // picks in list order. Picks beyond the second are never compared by name.
        int count = 0;
        // With two or more picks, only the first two take part in the clash tests. For example,
        // with AM-Regular, AM-Arear and PM-Regular ticked in that order, sess[0] and sess[1] are
        // AM-Regular and AM-Arear, so no pair message appears. If both type dropdowns are "All",
        // the count rule further down reports instead.
        if (cbcount > 1)
        {
            // Rejects the morning and afternoon Regular sessions picked together. Both orders are
            // tested because list order decides which one lands in sess[0].
            if (sess[count].ToString() == "AM-Regular" && sess[count + 1].ToString() == "PM-Regular")
            {
                lblerror.Text = "Select AM-Regular [OR] PM-Regular";
                lblerror.Visible = true;
            }
            else if (sess[count + 1].ToString() == "AM-Regular" && sess[count].ToString() == "PM-Regular")
            {
                // Mirror of the test above, with "PM-Regular" listed before "AM-Regular".
                lblerror.Text = "Select AM-Regular [OR] PM-Regular";
                lblerror.Visible = true;
            }
            else if (sess[count].ToString() == "AM-Arear" && sess[count + 1].ToString() == "PM-Arear")
            {
                lblerror.Text = "Select AM-Arear [OR] PM-Arear";
                lblerror.Visible = true;
            }
            else if (sess[count + 1].ToString() == "AM-Arear" && sess[count].ToString() == "PM-Arear")
            {
                // Mirror of the Arear test, with "PM-Arear" listed first.
                lblerror.Text = "Select AM-Arear [OR] PM-Arear";
                lblerror.Visible = true;
            }
            else if (cbcount == 1 && clSession.Items[2].Selected != true && ddlExamType.SelectedItem.Text.ToString() == "All" && ddlExmType.SelectedItem.Text.ToString() == "All")
            {
                lblerror.Text = "Select The Session Correctly";
                lblerror.Visible = true;
                txtSession.Focus();
            }
            else if (cbcount == 2 && clSession.Items[2].Selected == true && ddlExamType.SelectedItem.Text.ToString() == "All" && ddlExmType.SelectedItem.Text.ToString() == "All")
            {
                // With both type dropdowns at "All", two picks are rejected when one of them is
                // the entry at position 2. Items[2] is read by position, so the list must have at
                // least three entries.
                lblerror.Text = "Select The Session Correctly";
                lblerror.Visible = true;
                txtSession.Focus();
            }
            else if (cbcount > 2 && ddlExamType.SelectedItem.Text.ToString() == "All" && ddlExmType.SelectedItem.Text.ToString() == "All")
            {
                // With both type dropdowns at "All", more than two picks always give this message,
                // unless a pair clash above has already claimed the else-if chain.
                lblerror.Text = "Select The Session Correctly";
                lblerror.Visible = true;
                txtSession.Focus();
            }
            else
            {
                // No rule matched among the multi-pick cases, so any message left from an earlier
                // postback is hidden.
                lblerror.Visible = false;
            }
        }
        else if (cbcount == 1 && clSession.Items[2].Selected != true && ddlExamType.SelectedItem.Text.ToString() == "All" && ddlExmType.SelectedItem.Text.ToString() == "All")
        {
            // A single pick with both type dropdowns at "All" is accepted only when it is the
            // entry at position 2. For example, one tick on the first entry shows this message and
            // moves focus to txtSession.
            lblerror.Text = "Select The Session Correctly";
            lblerror.Visible = true;
            txtSession.Focus();
        }
        else
        {
            // Reached with zero picks, or with one pick that the rule above lets through, and
            // hides the message.
            lblerror.Visible = false;
        }
        // The enabling block runs only when something is ticked. clSession.SelectedItem returns
        // the lowest-index selected entry, so its Text is the same value as sess[0]. When exam
        // type is specific and ddlExmType is "All", none of the three branches below match, and
        // the Regular/Arear block further down handles that case.
        if (cbcount > 0)
        {
            // Both type dropdowns are specific. The first pick chooses the half, and only the
            // group named by ddlExamStartType changes. The other group's pickers keep whatever
            // Enabled state they already had.
            if (ddlExamType.SelectedItem.Text.ToString() != "All" && ddlExmType.SelectedItem.Text.ToString() != "All")
            {
                // A morning first pick turns on the morning theory pickers, including
                // ddltheoryendtimeampm, and turns off the afternoon ones. Regular and Arear picks
                // of the same half give identical results.
                if (ddlExamStartType.SelectedItem.Text.ToString() == "Theory" && clSession.SelectedItem.Text.ToString() == "AM-Regular")
                {
                    ddltheoryendtimeamHrs.Enabled = true;
                    ddltheoryStartTimeamHrs.Enabled = true;
                    ddltheoryendtimeamMin.Enabled = true;
                    ddltheoryStartTimeamMin.Enabled = true;
                    ddltheoryendtimeampm.Enabled = true;
                    ddlTheoryEndTimeHrsPm.Enabled = false;
                    ddlTheoryEndTimeMinPm.Enabled = false;
                    ddlTheoryStartTimeHrsPm.Enabled = false;
                    ddlTheoryStartTimeMinPm.Enabled = false;
                }
                else if (ddlExamStartType.SelectedItem.Text.ToString() == "Theory" && clSession.SelectedItem.Text.ToString() == "AM-Arear")
                {
                    ddltheoryendtimeamHrs.Enabled = true;
                    ddltheoryStartTimeamHrs.Enabled = true;
                    ddltheoryendtimeamMin.Enabled = true;
                    ddltheoryStartTimeamMin.Enabled = true;
                    ddltheoryendtimeampm.Enabled = true;
                    ddlTheoryEndTimeHrsPm.Enabled = false;
                    ddlTheoryEndTimeMinPm.Enabled = false;
                    ddlTheoryStartTimeHrsPm.Enabled = false;
                    ddlTheoryStartTimeMinPm.Enabled = false;
                }
                else if (ddlExamStartType.SelectedItem.Text.ToString() == "Theory" && clSession.SelectedItem.Text.ToString() == "PM-Regular")
                {
                    // An afternoon first pick reverses the morning case: the morning theory
                    // pickers, together with ddltheoryendtimeampm, are switched off and the
                    // afternoon set is switched on.
                    ddltheoryendtimeamHrs.Enabled = false;
                    ddltheoryStartTimeamHrs.Enabled = false;
                    ddltheoryendtimeamMin.Enabled = false;
                    ddltheoryStartTimeamMin.Enabled = false;
                    ddltheoryendtimeampm.Enabled = false;
                    ddlTheoryEndTimeHrsPm.Enabled = true;
                    ddlTheoryEndTimeMinPm.Enabled = true;
                    ddlTheoryStartTimeHrsPm.Enabled = true;
                    ddlTheoryStartTimeMinPm.Enabled = true;
                }
                else if (ddlExamStartType.SelectedItem.Text.ToString() == "Theory" && clSession.SelectedItem.Text.ToString() == "PM-Arear")
                {
                    ddltheoryendtimeamHrs.Enabled = false;
                    ddltheoryStartTimeamHrs.Enabled = false;
                    ddltheoryendtimeamMin.Enabled = false;
                    ddltheoryStartTimeamMin.Enabled = false;
                    ddltheoryendtimeampm.Enabled = false;
                    ddlTheoryEndTimeHrsPm.Enabled = true;
                    ddlTheoryEndTimeMinPm.Enabled = true;
                    ddlTheoryStartTimeHrsPm.Enabled = true;
                    ddlTheoryStartTimeMinPm.Enabled = true;
                }
                else if (ddlExamStartType.SelectedItem.Text.ToString() == "Practical" && clSession.SelectedItem.Text.ToString() == "AM-Regular")
                {
                    // The practical group mirrors the theory group. ddlpracendtimeAmPm moves
                    // together with the morning pickers.
                    ddlpracendtimeAmPm.Enabled = true;
                    ddlpracendtimeamHrs.Enabled = true;
                    ddlpracendtimeamMin.Enabled = true;
                    ddlpracstarttimeamHrs.Enabled = true;
                    ddlpracstarttimeamMin.Enabled = true;
                    ddlpracstarttimePmHrs.Enabled = false;
                    ddlpracstarttimePmMin.Enabled = false;
                    ddlpracendtimePmHrs.Enabled = false;
                    ddlpracendtimePmMin.Enabled = false;
                }
                else if (ddlExamStartType.SelectedItem.Text.ToString() == "Practical" && clSession.SelectedItem.Text.ToString() == "AM-Arear")
                {
                    ddlpracendtimeAmPm.Enabled = true;
                    ddlpracendtimeamHrs.Enabled = true;
                    ddlpracendtimeamMin.Enabled = true;
                    ddlpracstarttimeamHrs.Enabled = true;
                    ddlpracstarttimeamMin.Enabled = true;
                    ddlpracstarttimePmHrs.Enabled = false;
                    ddlpracstarttimePmMin.Enabled = false;
                    ddlpracendtimePmHrs.Enabled = false;
                    ddlpracendtimePmMin.Enabled = false;
                }
                else if (ddlExamStartType.SelectedItem.Text.ToString() == "Practical" && clSession.SelectedItem.Text.ToString() == "PM-Regular")
                {
                    // An afternoon first pick turns off the morning practical pickers and
                    // ddlpracendtimeAmPm, and turns on the afternoon ones.
                    ddlpracendtimeAmPm.Enabled = false;
                    ddlpracendtimeamHrs.Enabled = false;
                    ddlpracendtimeamMin.Enabled = false;
                    ddlpracstarttimeamHrs.Enabled = false;
                    ddlpracstarttimeamMin.Enabled = false;
                    ddlpracstarttimePmHrs.Enabled = true;
                    ddlpracstarttimePmMin.Enabled = true;
                    ddlpracendtimePmHrs.Enabled = true;
                    ddlpracendtimePmMin.Enabled = true;
                }
                else if (ddlExamStartType.SelectedItem.Text.ToString() == "Practical" && clSession.SelectedItem.Text.ToString() == "PM-Arear")
                {
                    ddlpracendtimeAmPm.Enabled = false;
                    ddlpracendtimeamHrs.Enabled = false;
                    ddlpracendtimeamMin.Enabled = false;
                    ddlpracstarttimeamHrs.Enabled = false;
                    ddlpracstarttimeamMin.Enabled = false;
                    ddlpracstarttimePmHrs.Enabled = true;
                    ddlpracstarttimePmMin.Enabled = true;
                    ddlpracendtimePmHrs.Enabled = true;
                    ddlpracendtimePmMin.Enabled = true;
                }
            }
            else if (ddlExamType.SelectedItem.Text.ToString() == "All" && ddlExmType.SelectedItem.Text.ToString() != "All")
            {
                // ddlExamType is "All" and ddlExmType is specific. The same single-pick step runs
                // first, keyed on ddlExamStartType, and the pair step below may then overwrite it
                // using ddlExmType instead.
                if (ddlExamStartType.SelectedItem.Text.ToString() == "Theory" && clSession.SelectedItem.Text.ToString() == "AM-Regular")
                {
                    ddltheoryendtimeamHrs.Enabled = true;
                    ddltheoryStartTimeamHrs.Enabled = true;
                    ddltheoryendtimeamMin.Enabled = true;
                    ddltheoryStartTimeamMin.Enabled = true;
                    ddltheoryendtimeampm.Enabled = true;
                    ddlTheoryEndTimeHrsPm.Enabled = false;
                    ddlTheoryEndTimeMinPm.Enabled = false;
                    ddlTheoryStartTimeHrsPm.Enabled = false;
                    ddlTheoryStartTimeMinPm.Enabled = false;
                }
                else if (ddlExamStartType.SelectedItem.Text.ToString() == "Theory" && clSession.SelectedItem.Text.ToString() == "AM-Arear")
                {
                    ddltheoryendtimeamHrs.Enabled = true;
                    ddltheoryStartTimeamHrs.Enabled = true;
                    ddltheoryendtimeamMin.Enabled = true;
                    ddltheoryStartTimeamMin.Enabled = true;
                    ddltheoryendtimeampm.Enabled = true;
                    ddlTheoryEndTimeHrsPm.Enabled = false;
                    ddlTheoryEndTimeMinPm.Enabled = false;
                    ddlTheoryStartTimeHrsPm.Enabled = false;
                    ddlTheoryStartTimeMinPm.Enabled = false;
                }
                else if (ddlExamStartType.SelectedItem.Text.ToString() == "Theory" && clSession.SelectedItem.Text.ToString() == "PM-Regular")
                {
                    ddltheoryendtimeamHrs.Enabled = false;
                    ddltheoryStartTimeamHrs.Enabled = false;
                    ddltheoryendtimeamMin.Enabled = false;
                    ddltheoryStartTimeamMin.Enabled = false;
                    ddltheoryendtimeampm.Enabled = false;
                    ddlTheoryEndTimeHrsPm.Enabled = true;
                    ddlTheoryEndTimeMinPm.Enabled = true;
                    ddlTheoryStartTimeHrsPm.Enabled = true;
                    ddlTheoryStartTimeMinPm.Enabled = true;
                }
                else if (ddlExamStartType.SelectedItem.Text.ToString() == "Theory" && clSession.SelectedItem.Text.ToString() == "PM-Arear")
                {
                    ddltheoryendtimeamHrs.Enabled = false;
                    ddltheoryStartTimeamHrs.Enabled = false;
                    ddltheoryendtimeamMin.Enabled = false;
                    ddltheoryStartTimeamMin.Enabled = false;
                    ddltheoryendtimeampm.Enabled = false;
                    ddlTheoryEndTimeHrsPm.Enabled = true;
                    ddlTheoryEndTimeMinPm.Enabled = true;
                    ddlTheoryStartTimeHrsPm.Enabled = true;
                    ddlTheoryStartTimeMinPm.Enabled = true;
                }
                else if (ddlExamStartType.SelectedItem.Text.ToString() == "Practical" && clSession.SelectedItem.Text.ToString() == "AM-Regular")
                {
                    ddlpracendtimeAmPm.Enabled = true;
                    ddlpracendtimeamHrs.Enabled = true;
                    ddlpracendtimeamMin.Enabled = true;
                    ddlpracstarttimeamHrs.Enabled = true;
                    ddlpracstarttimeamMin.Enabled = true;
                    ddlpracstarttimePmHrs.Enabled = false;
                    ddlpracstarttimePmMin.Enabled = false;
                    ddlpracendtimePmHrs.Enabled = false;
                    ddlpracendtimePmMin.Enabled = false;
                }
                else if (ddlExamStartType.SelectedItem.Text.ToString() == "Practical" && clSession.SelectedItem.Text.ToString() == "AM-Arear")
                {
                    ddlpracendtimeAmPm.Enabled = true;
                    ddlpracendtimeamHrs.Enabled = true;
                    ddlpracendtimeamMin.Enabled = true;
                    ddlpracstarttimeamHrs.Enabled = true;
                    ddlpracstarttimeamMin.Enabled = true;
                    ddlpracstarttimePmHrs.Enabled = false;
                    ddlpracstarttimePmMin.Enabled = false;
                    ddlpracendtimePmHrs.Enabled = false;
                    ddlpracendtimePmMin.Enabled = false;
                }
                else if (ddlExamStartType.SelectedItem.Text.ToString() == "Practical" && clSession.SelectedItem.Text.ToString() == "PM-Regular")
                {
                    ddlpracendtimeAmPm.Enabled = false;
                    ddlpracendtimeamHrs.Enabled = false;
                    ddlpracendtimeamMin.Enabled = false;
                    ddlpracstarttimeamHrs.Enabled = false;
                    ddlpracstarttimeamMin.Enabled = false;
                    ddlpracstarttimePmHrs.Enabled = true;
                    ddlpracstarttimePmMin.Enabled = true;
                    ddlpracendtimePmHrs.Enabled = true;
                    ddlpracendtimePmMin.Enabled = true;
                }
                else if (ddlExamStartType.SelectedItem.Text.ToString() == "Practical" && clSession.SelectedItem.Text.ToString() == "PM-Arear")
                {
                    ddlpracendtimeAmPm.Enabled = false;
                    ddlpracendtimeamHrs.Enabled = false;
                    ddlpracendtimeamMin.Enabled = false;
                    ddlpracstarttimeamHrs.Enabled = false;
                    ddlpracstarttimeamMin.Enabled = false;
                    ddlpracstarttimePmHrs.Enabled = true;
                    ddlpracstarttimePmMin.Enabled = true;
                    ddlpracendtimePmHrs.Enabled = true;
                    ddlpracendtimePmMin.Enabled = true;
                }
                // Runs after the single-pick step, so when a pair matches, its Enabled values are
                // the ones that stay. Only the group named by ddlExmType is touched.
                if (cbcount > 1)
                {
                    // These are same-half pairs and enable just that half. They match only when
                    // the Regular entry comes before the Arear entry in the list. In the reverse
                    // order the single-pick result stays.
                    if (sess[count].ToString() == "AM-Regular" && sess[count + 1].ToString() == "AM-Arear" && ddlExmType.SelectedItem.Text.ToString() == "Theory")
                    {
                        ddltheoryendtimeamHrs.Enabled = true;
                        ddltheoryStartTimeamHrs.Enabled = true;
                        ddltheoryendtimeamMin.Enabled = true;
                        ddltheoryStartTimeamMin.Enabled = true;
                        ddltheoryendtimeampm.Enabled = true;
                        ddlTheoryEndTimeHrsPm.Enabled = false;
                        ddlTheoryEndTimeMinPm.Enabled = false;
                        ddlTheoryStartTimeHrsPm.Enabled = false;
                        ddlTheoryStartTimeMinPm.Enabled = false;
                    }
                    else if (sess[count].ToString() == "PM-Regular" && sess[count + 1].ToString() == "PM-Arear" && ddlExmType.SelectedItem.Text.ToString() == "Theory")
                    {
                        ddltheoryendtimeamHrs.Enabled = false;
                        ddltheoryStartTimeamHrs.Enabled = false;
                        ddltheoryendtimeamMin.Enabled = false;
                        ddltheoryStartTimeamMin.Enabled = false;
                        ddltheoryendtimeampm.Enabled = false;
                        ddlTheoryEndTimeHrsPm.Enabled = true;
                        ddlTheoryEndTimeMinPm.Enabled = true;
                        ddlTheoryStartTimeHrsPm.Enabled = true;
                        ddlTheoryStartTimeMinPm.Enabled = true;
                    }
                    else if (sess[count].ToString() == "AM-Regular" && sess[count + 1].ToString() == "AM-Arear" && ddlExmType.SelectedItem.Text.ToString() == "Practical")
                    {
                        ddlpracendtimeAmPm.Enabled = true;
                        ddlpracendtimeamHrs.Enabled = true;
                        ddlpracendtimeamMin.Enabled = true;
                        ddlpracstarttimeamHrs.Enabled = true;
                        ddlpracstarttimeamMin.Enabled = true;
                        ddlpracstarttimePmHrs.Enabled = false;
                        ddlpracstarttimePmMin.Enabled = false;
                        ddlpracendtimePmHrs.Enabled = false;
                        ddlpracendtimePmMin.Enabled = false;
                    }
                    else if (sess[count].ToString() == "PM-Regular" && sess[count + 1].ToString() == "PM-Arear" && ddlExmType.SelectedItem.Text.ToString() == "Practical")
                    {
                        ddlpracendtimeAmPm.Enabled = false;
                        ddlpracendtimeamHrs.Enabled = false;
                        ddlpracendtimeamMin.Enabled = false;
                        ddlpracstarttimeamHrs.Enabled = false;
                        ddlpracstarttimeamMin.Enabled = false;
                        ddlpracstarttimePmHrs.Enabled = true;
                        ddlpracstarttimePmMin.Enabled = true;
                        ddlpracendtimePmHrs.Enabled = true;
                        ddlpracendtimePmMin.Enabled = true;
                    }
                    // This is a separate if chain that handles mixed halves and enables both
                    // halves of the named group. For example, with AM-Regular and PM-Arear,
                    // ddlExmType "Theory" and ddlExamStartType "Theory", the single-pick step
                    // enables only morning theory, and this step also turns the afternoon theory
                    // pickers back on. Its conditions cannot hold together with those of the
                    // same-half chain, so only one of the two chains acts.
                    if (sess[count].ToString() == "AM-Regular" && sess[count + 1].ToString() == "PM-Arear" && ddlExmType.SelectedItem.Text.ToString() == "Theory")
                    {
                        ddltheoryendtimeamHrs.Enabled = true;
                        ddltheoryStartTimeamHrs.Enabled = true;
                        ddltheoryendtimeamMin.Enabled = true;
                        ddltheoryStartTimeamMin.Enabled = true;
                        ddltheoryendtimeampm.Enabled = true;
                        ddlTheoryEndTimeHrsPm.Enabled = true;
                        ddlTheoryEndTimeMinPm.Enabled = true;
                        ddlTheoryStartTimeHrsPm.Enabled = true;
                        ddlTheoryStartTimeMinPm.Enabled = true;
                    }
                    else if (sess[count].ToString() == "PM-Regular" && sess[count + 1].ToString() == "AM-Arear" && ddlExmType.SelectedItem.Text.ToString() == "Theory")
                    {
                        // Same result for the reverse mix, an afternoon Regular pick listed before
                        // a morning Arear pick.
                        ddltheoryendtimeamHrs.Enabled = true;
                        ddltheoryStartTimeamHrs.Enabled = true;
                        ddltheoryendtimeamMin.Enabled = true;
                        ddltheoryStartTimeamMin.Enabled = true;
                        ddltheoryendtimeampm.Enabled = true;
                        ddlTheoryEndTimeHrsPm.Enabled = true;
                        ddlTheoryEndTimeMinPm.Enabled = true;
                        ddlTheoryStartTimeHrsPm.Enabled = true;
                        ddlTheoryStartTimeMinPm.Enabled = true;
                    }
                    else if (sess[count].ToString() == "AM-Regular" && sess[count + 1].ToString() == "PM-Arear" && ddlExmType.SelectedItem.Text.ToString() == "Practical")
                    {
                        // Mixed halves for the practical group enable all nine practical pickers.
                        ddlpracendtimeAmPm.Enabled = true;
                        ddlpracendtimeamHrs.Enabled = true;
                        ddlpracendtimeamMin.Enabled = true;
                        ddlpracstarttimeamHrs.Enabled = true;
                        ddlpracstarttimeamMin.Enabled = true;
                        ddlpracstarttimePmHrs.Enabled = true;
                        ddlpracstarttimePmMin.Enabled = true;
                        ddlpracendtimePmHrs.Enabled = true;
                        ddlpracendtimePmMin.Enabled = true;
                    }
                    else if (sess[count].ToString() == "PM-Regular" && sess[count + 1].ToString() == "AM-Arear" && ddlExmType.SelectedItem.Text.ToString() == "Practical")
                    {
                        ddlpracendtimeAmPm.Enabled = true;
                        ddlpracendtimeamHrs.Enabled = true;
                        ddlpracendtimeamMin.Enabled = true;
                        ddlpracstarttimeamHrs.Enabled = true;
                        ddlpracstarttimeamMin.Enabled = true;
                        ddlpracstarttimePmHrs.Enabled = true;
                        ddlpracstarttimePmMin.Enabled = true;
                        ddlpracendtimePmHrs.Enabled = true;
                        ddlpracendtimePmMin.Enabled = true;
                    }
                }
            }
            else if (ddlExamType.SelectedItem.Text.ToString() == "All" && ddlExmType.SelectedItem.Text.ToString() == "All")
            {
                // With both type dropdowns at "All", every picker in both groups is enabled,
                // whatever was picked and whatever ddlExamStartType says.
                ddlpracendtimeAmPm.Enabled = true;
                ddlpracendtimeamHrs.Enabled = true;
                ddlpracendtimeamMin.Enabled = true;
                ddlpracstarttimeamHrs.Enabled = true;
                ddlpracstarttimeamMin.Enabled = true;
                ddlpracstarttimePmHrs.Enabled = true;
                ddlpracstarttimePmMin.Enabled = true;
                ddlpracendtimePmHrs.Enabled = true;
                ddlpracendtimePmMin.Enabled = true;
                ddltheoryendtimeamHrs.Enabled = true;
                ddltheoryStartTimeamHrs.Enabled = true;
                ddltheoryendtimeamMin.Enabled = true;
                ddltheoryStartTimeamMin.Enabled = true;
                ddltheoryendtimeampm.Enabled = true;
                ddlTheoryEndTimeHrsPm.Enabled = true;
                ddlTheoryEndTimeMinPm.Enabled = true;
                ddlTheoryStartTimeHrsPm.Enabled = true;
                ddlTheoryStartTimeMinPm.Enabled = true;
            }
        }
        // Runs whether or not anything is ticked, after the block above. For Regular with
        // ddlExmType "All", the first pick chooses the half for theory and practical together.
        if (ddlExamType.SelectedItem.Text.ToString() == "Regular" && ddlExmType.SelectedItem.Text.ToString() == "All")
        {
            // With picks, only the first pick is examined. A later pick from the other half does
            // not widen the enabled set here.
            if (cbcount > 0)
            {
                // Only Regular session names are tested. A first pick such as "AM-Arear" leaves
                // every picker as it was.
                if (clSession.SelectedItem.Text.ToString() == "AM-Regular")
                {
                    ddltheoryendtimeamHrs.Enabled = true;
                    ddltheoryStartTimeamHrs.Enabled = true;
                    ddltheoryendtimeamMin.Enabled = true;
                    ddltheoryStartTimeamMin.Enabled = true;
                    ddltheoryendtimeampm.Enabled = true;
                    ddlTheoryEndTimeHrsPm.Enabled = false;
                    ddlTheoryEndTimeMinPm.Enabled = false;
                    ddlTheoryStartTimeHrsPm.Enabled = false;
                    ddlTheoryStartTimeMinPm.Enabled = false;
                    ddlpracendtimeAmPm.Enabled = true;
                    ddlpracendtimeamHrs.Enabled = true;
                    ddlpracendtimeamMin.Enabled = true;
                    ddlpracstarttimeamHrs.Enabled = true;
                    ddlpracstarttimeamMin.Enabled = true;
                    ddlpracstarttimePmHrs.Enabled = false;
                    ddlpracstarttimePmMin.Enabled = false;
                    ddlpracendtimePmHrs.Enabled = false;
                    ddlpracendtimePmMin.Enabled = false;
                }
                else if (clSession.SelectedItem.Text.ToString() == "PM-Regular")
                {
                    // The afternoon Regular first pick switches both groups to their afternoon
                    // pickers.
                    ddltheoryendtimeamHrs.Enabled = false;
                    ddltheoryStartTimeamHrs.Enabled = false;
                    ddltheoryendtimeamMin.Enabled = false;
                    ddltheoryStartTimeamMin.Enabled = false;
                    ddltheoryendtimeampm.Enabled = false;
                    ddlTheoryEndTimeHrsPm.Enabled = true;
                    ddlTheoryEndTimeMinPm.Enabled = true;
                    ddlTheoryStartTimeHrsPm.Enabled = true;
                    ddlTheoryStartTimeMinPm.Enabled = true;
                    ddlpracendtimeAmPm.Enabled = false;
                    ddlpracendtimeamHrs.Enabled = false;
                    ddlpracendtimeamMin.Enabled = false;
                    ddlpracstarttimeamHrs.Enabled = false;
                    ddlpracstarttimeamMin.Enabled = false;
                    ddlpracstarttimePmHrs.Enabled = true;
                    ddlpracstarttimePmMin.Enabled = true;
                    ddlpracendtimePmHrs.Enabled = true;
                    ddlpracendtimePmMin.Enabled = true;
                }
            }
            else if (cbcount == 0)
            {
                // Nothing is ticked, so all eighteen pickers of both groups are enabled before the
                // selections are reset.
                ddltheoryendtimeamHrs.Enabled = true;
                ddltheoryStartTimeamHrs.Enabled = true;
                ddltheoryendtimeamMin.Enabled = true;
                ddltheoryStartTimeamMin.Enabled = true;
                ddltheoryendtimeampm.Enabled = true;
                ddlTheoryEndTimeHrsPm.Enabled = true;
                ddlTheoryEndTimeMinPm.Enabled = true;
                ddlTheoryStartTimeHrsPm.Enabled = true;
                ddlTheoryStartTimeMinPm.Enabled = true;
                ddlpracendtimeAmPm.Enabled = true;
                ddlpracendtimeamHrs.Enabled = true;
                ddlpracendtimeamMin.Enabled = true;
                ddlpracstarttimeamHrs.Enabled = true;
                ddlpracstarttimeamMin.Enabled = true;
                ddlpracstarttimePmHrs.Enabled = true;
                ddlpracstarttimePmMin.Enabled = true;
                ddlpracendtimePmHrs.Enabled = true;
                ddlpracendtimePmMin.Enabled = true;
                // SelectedIndex = 0 makes the first entry the only selected one. The AM/PM pickers
                // ddltheoryendtimeampm and ddlpracendtimeAmPm are not reset here.
                ddltheoryendtimeamHrs.SelectedIndex = 0;
                // Each of the sixteen hour and minute pickers gets the same reset. This relies on
                // every one of them having at least one entry.
                ddltheoryendtimeamMin.SelectedIndex = 0;
                ddlTheoryEndTimeHrsPm.SelectedIndex = 0;
                ddlTheoryEndTimeMinPm.SelectedIndex = 0;
                ddltheoryStartTimeamHrs.SelectedIndex = 0;
                ddlTheoryStartTimeHrsPm.SelectedIndex = 0;
                ddlTheoryStartTimeMinPm.SelectedIndex = 0;
                ddltheoryStartTimeamMin.SelectedIndex = 0;
                ddlpracendtimeamHrs.SelectedIndex = 0;
                ddlpracendtimeamMin.SelectedIndex = 0;
                ddlpracendtimePmHrs.SelectedIndex = 0;
                ddlpracendtimePmMin.SelectedIndex = 0;
                ddlpracstarttimeamHrs.SelectedIndex = 0;
                ddlpracstarttimeamMin.SelectedIndex = 0;
                ddlpracstarttimePmHrs.SelectedIndex = 0;
                ddlpracstarttimePmMin.SelectedIndex = 0;
            }
        }
        else if (ddlExamType.SelectedItem.Text.ToString() == "Arear" && ddlExmType.SelectedItem.Text.ToString() == "All")
        {
            // Mirror of the Regular block for Arear with ddlExmType "All". Only Arear session
            // names are tested, so a first pick such as "AM-Regular" changes nothing.
            if (cbcount > 0)
            {
                // The morning Arear first pick enables the morning pickers of both groups and
                // disables the afternoon ones.
                if (clSession.SelectedItem.Text.ToString() == "AM-Arear")
                {
                    ddltheoryendtimeamHrs.Enabled = true;
                    ddltheoryStartTimeamHrs.Enabled = true;
                    ddltheoryendtimeamMin.Enabled = true;
                    ddltheoryStartTimeamMin.Enabled = true;
                    ddltheoryendtimeampm.Enabled = true;
                    ddlTheoryEndTimeHrsPm.Enabled = false;
                    ddlTheoryEndTimeMinPm.Enabled = false;
                    ddlTheoryStartTimeHrsPm.Enabled = false;
                    ddlTheoryStartTimeMinPm.Enabled = false;
                    ddlpracendtimeAmPm.Enabled = true;
                    ddlpracendtimeamHrs.Enabled = true;
                    ddlpracendtimeamMin.Enabled = true;
                    ddlpracstarttimeamHrs.Enabled = true;
                    ddlpracstarttimeamMin.Enabled = true;
                    ddlpracstarttimePmHrs.Enabled = false;
                    ddlpracstarttimePmMin.Enabled = false;
                    ddlpracendtimePmHrs.Enabled = false;
                    ddlpracendtimePmMin.Enabled = false;
                }
                else if (clSession.SelectedItem.Text.ToString() == "PM-Arear")
                {
                    // The afternoon Arear first pick switches both groups to their afternoon
                    // pickers.
                    ddltheoryendtimeamHrs.Enabled = false;
                    ddltheoryStartTimeamHrs.Enabled = false;
                    ddltheoryendtimeamMin.Enabled = false;
                    ddltheoryStartTimeamMin.Enabled = false;
                    ddltheoryendtimeampm.Enabled = false;
                    ddlTheoryEndTimeHrsPm.Enabled = true;
                    ddlTheoryEndTimeMinPm.Enabled = true;
                    ddlTheoryStartTimeHrsPm.Enabled = true;
                    ddlTheoryStartTimeMinPm.Enabled = true;
                    ddlpracendtimeAmPm.Enabled = false;
                    ddlpracendtimeamHrs.Enabled = false;
                    ddlpracendtimeamMin.Enabled = false;
                    ddlpracstarttimeamHrs.Enabled = false;
                    ddlpracstarttimeamMin.Enabled = false;
                    ddlpracstarttimePmHrs.Enabled = true;
                    ddlpracstarttimePmMin.Enabled = true;
                    ddlpracendtimePmHrs.Enabled = true;
                    ddlpracendtimePmMin.Enabled = true;
                }
            }
            else if (cbcount == 0)
            {
                // Nothing ticked under Arear behaves exactly as it does under Regular: every
                // picker is enabled, and then its hour and minute choice goes back to the first
                // entry.
                ddltheoryendtimeamHrs.Enabled = true;
                ddltheoryStartTimeamHrs.Enabled = true;
                ddltheoryendtimeamMin.Enabled = true;
                ddltheoryStartTimeamMin.Enabled = true;
                ddltheoryendtimeampm.Enabled = true;
                ddlTheoryEndTimeHrsPm.Enabled = true;
                ddlTheoryEndTimeMinPm.Enabled = true;
                ddlTheoryStartTimeHrsPm.Enabled = true;
                ddlTheoryStartTimeMinPm.Enabled = true;
                ddlpracendtimeAmPm.Enabled = true;
                ddlpracendtimeamHrs.Enabled = true;
                ddlpracendtimeamMin.Enabled = true;
                ddlpracstarttimeamHrs.Enabled = true;
                ddlpracstarttimeamMin.Enabled = true;
                ddlpracstarttimePmHrs.Enabled = true;
                ddlpracstarttimePmMin.Enabled = true;
                ddlpracendtimePmHrs.Enabled = true;
                ddlpracendtimePmMin.Enabled = true;
                // Returns all sixteen hour and minute pickers to their first entry. The two AM/PM
                // pickers keep their current choice.
                ddltheoryendtimeamHrs.SelectedIndex = 0;
                ddltheoryendtimeamMin.SelectedIndex = 0;
                ddlTheoryEndTimeHrsPm.SelectedIndex = 0;
                ddlTheoryEndTimeMinPm.SelectedIndex = 0;
                ddltheoryStartTimeamHrs.SelectedIndex = 0;
                ddlTheoryStartTimeHrsPm.SelectedIndex = 0;
                ddlTheoryStartTimeMinPm.SelectedIndex = 0;
                ddltheoryStartTimeamMin.SelectedIndex = 0;
                ddlpracendtimeamHrs.SelectedIndex = 0;
                ddlpracendtimeamMin.SelectedIndex = 0;
                ddlpracendtimePmHrs.SelectedIndex = 0;
                ddlpracendtimePmMin.SelectedIndex = 0;
                ddlpracstarttimeamHrs.SelectedIndex = 0;
                ddlpracstarttimeamMin.SelectedIndex = 0;
                ddlpracstarttimePmHrs.SelectedIndex = 0;
                ddlpracstarttimePmMin.SelectedIndex = 0;
            }
        }
        else
        {
            // Covers every other dropdown combination, and acts only when nothing is ticked. With
            // picks present this branch does nothing, and the states set by the cbcount > 0 block
            // stand.
            if (ddlExamStartType.SelectedItem.Text.ToString() == "Practical" && cbcount == 0)
            {
                // Only the practical pickers are enabled here, and the theory pickers keep their
                // current Enabled state.
                ddlpracendtimeAmPm.Enabled = true;
                ddlpracendtimeamHrs.Enabled = true;
                ddlpracendtimeamMin.Enabled = true;
                ddlpracstarttimeamHrs.Enabled = true;
                ddlpracstarttimeamMin.Enabled = true;
                ddlpracstarttimePmHrs.Enabled = true;
                ddlpracstarttimePmMin.Enabled = true;
                ddlpracendtimePmHrs.Enabled = true;
                ddlpracendtimePmMin.Enabled = true;
                // The reset still covers all sixteen hour and minute pickers, theory ones
                // included, even though the theory group's Enabled state is not changed.
                ddltheoryendtimeamHrs.SelectedIndex = 0;
                ddltheoryendtimeamMin.SelectedIndex = 0;
                ddlTheoryEndTimeHrsPm.SelectedIndex = 0;
                ddlTheoryEndTimeMinPm.SelectedIndex = 0;
                ddltheoryStartTimeamHrs.SelectedIndex = 0;
                ddlTheoryStartTimeHrsPm.SelectedIndex = 0;
                ddlTheoryStartTimeMinPm.SelectedIndex = 0;
                ddltheoryStartTimeamMin.SelectedIndex = 0;
                ddlpracendtimeamHrs.SelectedIndex = 0;
                ddlpracendtimeamMin.SelectedIndex = 0;
                ddlpracendtimePmHrs.SelectedIndex = 0;
                ddlpracendtimePmMin.SelectedIndex = 0;
                ddlpracstarttimeamHrs.SelectedIndex = 0;
                ddlpracstarttimeamMin.SelectedIndex = 0;
                ddlpracstarttimePmHrs.SelectedIndex = 0;
                ddlpracstarttimePmMin.SelectedIndex = 0;
            }
            else if (ddlExamStartType.SelectedItem.Text.ToString() == "Theory" && cbcount == 0)
            {
                // Mirror for ddlExamStartType "Theory": the nine theory pickers are enabled, and
                // the practical ones keep their Enabled state. If ddlExamStartType has any other
                // text, nothing happens when no picks are made.
                ddltheoryendtimeamHrs.Enabled = true;
                ddltheoryStartTimeamHrs.Enabled = true;
                ddltheoryendtimeamMin.Enabled = true;
                ddltheoryStartTimeamMin.Enabled = true;
                ddltheoryendtimeampm.Enabled = true;
                ddlTheoryEndTimeHrsPm.Enabled = true;
                ddlTheoryEndTimeMinPm.Enabled = true;
                ddlTheoryStartTimeHrsPm.Enabled = true;
                ddlTheoryStartTimeMinPm.Enabled = true;
                // Every hour and minute picker is reset here too, practical ones included, so
                // switching between Theory and Practical with no picks clears both groups'
                // choices.
                ddltheoryendtimeamHrs.SelectedIndex = 0;
                ddltheoryendtimeamMin.SelectedIndex = 0;
                ddlTheoryEndTimeHrsPm.SelectedIndex = 0;
                ddlTheoryEndTimeMinPm.SelectedIndex = 0;
                ddltheoryStartTimeamHrs.SelectedIndex = 0;
                ddlTheoryStartTimeHrsPm.SelectedIndex = 0;
                ddlTheoryStartTimeMinPm.SelectedIndex = 0;
                ddltheoryStartTimeamMin.SelectedIndex = 0;
                ddlpracendtimeamHrs.SelectedIndex = 0;
                ddlpracendtimeamMin.SelectedIndex = 0;
                ddlpracendtimePmHrs.SelectedIndex = 0;
                ddlpracendtimePmMin.SelectedIndex = 0;
                ddlpracstarttimeamHrs.SelectedIndex = 0;
                ddlpracstarttimeamMin.SelectedIndex = 0;
                ddlpracstarttimePmHrs.SelectedIndex = 0;
                ddlpracstarttimePmMin.SelectedIndex = 0;
            }
        }
    }
}
