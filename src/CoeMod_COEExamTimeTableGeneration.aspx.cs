/*
 * Builds a university exam timetable for the selected exam month and year by assigning subjects to
 * forenoon and afternoon sessions on each non-holiday day between the entered start and finish
 * dates. The handler first clears the month's existing timetable detail rows and holiday rows. It
 * then loads the day-wise session settings, subject-type priorities, registered subjects,
 * equivalent-paper groups and student registrations into DataSets. A day loop filters those
 * DataSets through their shared DefaultViews to choose papers. It writes one exmtt header per
 * degree, batch and semester and one exmtt_det row per scheduled subject. Hashtables carried
 * across the loops stop a subject from being scheduled twice for a degree, and stop a course from
 * getting more than one paper in the same session.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Drawing.Imaging;

public partial class CoeMod_COEExamTimeTableGeneration : System.Web.UI.Page
{
    /// <summary>
    /// Generates and saves the whole timetable in one pass. The work stops early, before anything
    /// is deleted, only when a theory session time box is blank. Any exception thrown later is
    /// caught and its text is shown in errmsg, so statements already sent to the database before
    /// the failure stay in effect.
    /// </summary>
    protected void btngenerateclicknewformat(object sender, EventArgs e)
    {
        try
        {
            bool allot_subject = false;
            // Set to 1 whenever an exmtt header row is found for a subject being scheduled; the
            // final alert depends only on whether this happened at least once.
            int count = 0;
            // Counts only non-holiday days, so it gives the working-day number used to look up the
            // "DAY n" session settings.
            int i = 0;
            string mn = string.Empty;
            string[] fnan = new string[151];
            // Both theory time boxes are checked before any delete runs, so a blank field leaves
            // the stored timetable untouched.
            if (txtTheoryDurationam.Text.ToString().Trim() == "")
            {
                errmsg.Visible = true;
                errmsg.Text = "PLEASE SET THE FORE NOON TIME IN THEORY";
                return;
            }
            if (txtTheoryDurationpm.Text.ToString().Trim() == "")
            {
                errmsg.Visible = true;
                errmsg.Text = "PLEASE SET THE AFTER NOON TIME IN THEORY";
                return;
            }
            // Default forenoon times. They are rebuilt for each session inside the loop, so these
            // first values are always overwritten before they are saved.
            string stime1 = ddltheoryStartTimeamHrs.SelectedItem.ToString() + ":" + ddltheoryStartTimeamMin.SelectedItem.ToString() + "AM";
            string etime1 = ddltheoryendtimeamHrs.SelectedItem.ToString() + ":" + ddltheoryendtimeamMin.SelectedItem.ToString() + ddltheoryendtimeampm.SelectedItem.ToString();
            string date1 = txtexamstartdate.Text.ToString();
            string[] sdate1;
            string[] sdate3;
            string[] sdate2;

            // The date text is split on '-' and its first two parts are swapped, so a value a-b-c
            // becomes b/a/c. Convert.ToDateTime then parses that under the current culture, so
            // input is expected with the day first.
            sdate1 = date1.Split('-');
            DateTime sdate11 = Convert.ToDateTime(sdate1[1] + "/" + sdate1[0] + "/" + sdate1[2]);

            date1 = txtExamFinishDate.Text.ToString();
            sdate2 = date1.Split('-');
            DateTime fdate11 = Convert.ToDateTime(sdate2[1] + "/" + sdate2[0] + "/" + sdate2[2]);
            // Keys are "subject_no-degree_code" and live for the whole run, so each subject is
            // placed at most once per degree across all days and sessions.
            Hashtable hatgen = new Hashtable();
            // Removes every timetable detail row whose exam code belongs to this month and year,
            // so the run regenerates the schedule from scratch. The exmtt header rows are kept and
            // reused by the later "if not exists" inserts.
            string linkdelete = "delete from exmtt_det where exam_code in(select exam_code from exmtt where Exam_month='" + ddlMonth.SelectedValue + "' and Exam_year='" + ddlYear.SelectedItem.Text + "')";
            dt.update_method_wo_parameter(linkdelete, "text");

            // Holidays for the month and year are cleared here and re-inserted below from the
            // checked days.
            string delholi = "delete from examholiday where Exammonth='" + ddlMonth.SelectedValue.ToString() + "' and Examyear='" + ddlYear.SelectedValue.ToString() + "'";
            dt.update_method_wo_parameter(delholi, "text");

            // One settings row per mode type and day label. Its FN and AN columns list the
            // year/level entries that sit in each session, and the mode comes from the EVEN/ODD
            // style drop-down.
            string timesql = "select * from examtimetablesetting where mode='" + ddlexammode.SelectedItem.ToString() + "' order by day";
            ds.Dispose();
            ds.Reset();
            ds = dt.select_method_wo_parameter(timesql, "text");

            // The sort order puts subject types into priority order within each year, mode and
            // education group. The priority loop below therefore tries higher priorities first.
            string prioritysql = "select * from exampriority order by mode,education desc,year,priority";
            DataSet dspriority = dt.select_method_wo_parameter(prioritysql, "Text");

            // Distinct course, level, semester and subject-type combinations that have
            // registrations this month. This query alone also requires the priority mode to match
            // the course type. It is used to find which courses take a given subject type.
            string query = "select distinct c.type,c.Edu_Level,c.Course_Name,ss.subject_type,ss.ElectivePap,sy.semester,ep.priority from Exam_Details ed,exam_application ea,exam_appl_details ead,course c,Degree d,sub_sem ss,subject s,exampriority ep,syllabus_master sy ";
            query = query + " where  ed.exam_code=ea.exam_code and ea.appl_no=ead.appl_no and ed.degree_code=d.Degree_Code and d.Course_Id=c.Course_Id and s.subType_no=ss.subType_no and s.subject_no=ead.subject_no and ss.promote_count=1 and sy.syll_code=ss.syll_code and ss.subject_type=ep.subject_type and ep.education=c.Edu_Level and ep.mode = c.type";
            query = query + " and ed.Exam_Month='" + ddlMonth.SelectedValue.ToString() + "' and ed.Exam_year='" + ddlYear.SelectedValue.ToString() + "'";
            DataSet dsdegreedetails = dt.select_method_wo_parameter(query, "text");

            // Registered subjects per batch, degree and semester. The subject code is part of the
            // sort, and this set is filtered per course inside the loop.
            string query1 = "select distinct c.type,c.Edu_Level,c.Course_Name,ed.batch_year,ed.degree_code,ed.current_semester,sy.semester,ss.subject_type,s.subject_code,s.subject_name,s.subject_no from Exam_Details ed,exam_application ea,exam_appl_details ead,course c,Degree d,sub_sem ss,subject s,exampriority ep,syllabus_master sy ";
            query1 = query1 + " where  ed.exam_code=ea.exam_code and ea.appl_no=ead.appl_no and ed.degree_code=d.Degree_Code and d.Course_Id=c.Course_Id and s.subType_no=ss.subType_no and s.subject_no=ead.subject_no and ss.promote_count=1 and sy.syll_code=ss.syll_code and ss.subject_type=ep.subject_type and ep.education=c.Edu_Level";
            query1 = query1 + " and ed.Exam_Month='" + ddlMonth.SelectedValue.ToString() + "' and ed.Exam_year='" + ddlYear.SelectedValue.ToString() + "' order by c.type,c.Edu_Level desc,c.Course_Name,sy.semester,ss.subject_type,s.subject_code,ed.batch_year desc,ed.degree_code";
            DataSet dssubject = dt.select_method_wo_parameter(query1, "text");

            // Pairs each paper code with its common code, for every group that contains a paper
            // present in the subject table. This lets equivalent papers be scheduled in the same
            // session.
            string eqsubjectcode = "select Equal_Subject_Code ,Com_Subject_Code from tbl_equal_paper_Matching where Com_Subject_Code in(select Com_Subject_Code from tbl_equal_paper_Matching  where Equal_Subject_Code in(select subject_code from subject))";
            DataSet dseqsub = dt.select_method_wo_parameter(eqsubjectcode, "Text");

            // One row per student registration of a subject code. It is filtered to find every
            // student sitting any paper of an equivalent group.
            string linkstudcount = "select s.subject_code,ea.roll_no from Exam_Details ed,exam_application ea,exam_appl_details ead,subject s where  ed.exam_code=ea.exam_code and ea.appl_no=ead.appl_no and s.subject_no=ead.subject_no and ed.Exam_Month='" + ddlMonth.SelectedValue.ToString() + "' and ed.Exam_year='" + ddlYear.SelectedValue.ToString() + "' ";
            DataSet dsstudcount = dt.select_method_wo_parameter(linkstudcount, "text");

            // Same rows as query1 but ordered without the subject code. It is a separate DataSet,
            // so its DefaultView filter can change without disturbing the view being iterated over
            // dssubject.
            string query2 = "select distinct c.type,c.Edu_Level,c.Course_Name,ed.batch_year,ed.degree_code,ed.current_semester,sy.semester,ss.subject_type,s.subject_code,s.subject_name,s.subject_no from Exam_Details ed,exam_application ea,exam_appl_details ead,course c,Degree d,sub_sem ss,subject s,exampriority ep,syllabus_master sy ";
            query2 = query2 + " where  ed.exam_code=ea.exam_code and ea.appl_no=ead.appl_no and ed.degree_code=d.Degree_Code and d.Course_Id=c.Course_Id and s.subType_no=ss.subType_no and s.subject_no=ead.subject_no and ss.promote_count=1 and sy.syll_code=ss.syll_code and ss.subject_type=ep.subject_type and ep.education=c.Edu_Level";
            query2 = query2 + " and ed.Exam_Month='" + ddlMonth.SelectedValue.ToString() + "' and ed.Exam_year='" + ddlYear.SelectedValue.ToString() + "' order by c.type,c.Edu_Level desc,c.Course_Name,sy.semester,ss.subject_type,ed.batch_year desc,ed.degree_code";
            DataSet dssubjectcopy = dt.select_method_wo_parameter(query2, "text");

            // Index into cblHolidays.Items. It is advanced once per calendar day, so the list must
            // hold one item per day from the start date, in order. Otherwise the indexer throws
            // and the catch block shows the error.
            int cellcoutnt = 0;
            // Walks every calendar day from start to finish inclusive. If the finish date is
            // earlier than the start date, the loop body never runs and count stays 0.
            for (DateTime sdate = sdate11; sdate <= fdate11; sdate = sdate.AddDays(1))
            {



                // A checked day is recorded as a holiday and gets no exams; it does not advance i,
                // so day numbering skips it.
                if (cblHolidays.Items[cellcoutnt].Selected == true)
                {
                    //adding Exam start,end date to examholiday table
                    string strselhol = cblHolidays.Items[cellcoutnt].Text;
                    sdate3 = strselhol.Split('-');

                    // The holiday text is reordered from a-b-c to b-a-c, matching the day-first to
                    // month-first swap used for the start and finish dates.
                    string currentdateis = sdate3[1].ToString() + '-' + sdate3[0].ToString() + '-' + sdate3[2].ToString();
                    //if exams dates includes holiday and subject is allotted then it's get deleted and again save s

                    string insertqu = "if exists(select * from examholiday where exammonth='" + ddlMonth.SelectedValue + "' and examyear='" + ddlYear.SelectedItem.Text + "' and holiday_date='" + currentdateis + "' and startdate='" + sdate11.ToString("MM-dd-yyyy") + "' and enddate='" + fdate11.ToString("MM-dd-yyyy") + "' and college_code='" + Session["collegecode"] + "')delete from examholiday where exammonth='" + ddlMonth.SelectedValue + "' and examyear='" + ddlYear.SelectedItem.Text + "' and holiday_date='" + currentdateis + "' and startdate='" + sdate11.ToString("MM-dd-yyyy") + "' and enddate='" + fdate11.ToString("MM-dd-yyyy") + "' and college_code='" + Session["collegecode"] + "' insert into examholiday(exammonth,examyear,startdate,enddate,holiday_date,college_code) values('" + ddlMonth.SelectedValue + "','" + ddlYear.SelectedItem.Text + "','" + sdate11.ToString("MM-dd-yyyy") + "','" + fdate11.ToString("MM-dd-yyyy") + "','" + currentdateis + "','" + Session["collegecode"] + "')";
                    // Replaces any identical holiday row for this college with a fresh insert, so
                    // repeated runs leave a single row per holiday date.
                    dt.update_method_wo_parameter(insertqu, "text");
                    cellcoutnt++;
                }
                else
                {
                    cellcoutnt++;
                    // For example, if the second calendar day is a holiday, the first day uses
                    // "DAY 1", the holiday is skipped, and the third calendar day uses "DAY 2".
                    i++;
                    string day = "DAY " + i;
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Filtering the table's DefaultView limits getViewtime to this day's
                        // settings rows. A day label with no settings rows schedules nothing.
                        ds.Tables[0].DefaultView.RowFilter = "day='" + day + "'";
                        DataView getViewtime = ds.Tables[0].DefaultView;
                        if (getViewtime.Count > 0)
                        {
                            // Pass 0 is the forenoon session ("F.N") and pass 1 is the afternoon
                            // session ("A.N"). mn and the times are reset per settings row so each
                            // saved detail row carries its session's times.
                            for (int ision = 0; ision < 2; ision++)
                            {

                                // Created fresh for each session. Keys are
                                // "mode-level-year-course", and a key is added once that course
                                // has a paper in this session, so the same course cannot get a
                                // second paper in the same session.
                                Hashtable has = new Hashtable();
                                for (int k = 0; k < getViewtime.Count; k++)
                                {
                                    string mode = getViewtime[k]["type"].ToString();
                                    if (ision == 0)
                                    {
                                        mn = "F.N";
                                        // The forenoon start always ends in "AM", while the end
                                        // suffix comes from its own AM/PM drop-down.
                                        fnan = getViewtime[k]["FN"].ToString().Split(new Char[] { ',' });
                                        stime1 = ddltheoryStartTimeamHrs.SelectedItem.ToString() + ":" + ddltheoryStartTimeamMin.SelectedItem.ToString() + "AM";
                                        etime1 = ddltheoryendtimeamHrs.SelectedItem.ToString() + ":" + ddltheoryendtimeamMin.SelectedItem.ToString() + ddltheoryendtimeampm.SelectedItem.ToString();
                                    }
                                    else if (ision == 1)
                                    {
                                        mn = "A.N";
                                        // Both afternoon times are forced to "PM" regardless of
                                        // the hour chosen.
                                        fnan = getViewtime[k]["AN"].ToString().Split(new Char[] { ',' });
                                        stime1 = ddlTheoryStartTimeHrsPm.SelectedItem.ToString() + ":" + ddlTheoryStartTimeMinPm.SelectedItem.ToString() + "PM";
                                        etime1 = ddlTheoryEndTimeHrsPm.SelectedItem.ToString() + ":" + ddlTheoryEndTimeMinPm.SelectedItem.ToString() + "PM";
                                    }
                                    // Walks the comma-separated entries of the session column;
                                    // empty entries, such as one produced by a trailing comma, are
                                    // skipped.
                                    for (int l = 0; l <= fnan.GetUpperBound(0); l++)
                                    {
                                        string fnanval = fnan[l].ToString();
                                        if (fnanval.Trim() != "")
                                        {
                                            string[] yearsem = fnanval.Split(new Char[] { '/' });
                                            // Entries without a '/' are ignored. For "3 Year/B",
                                            // year is "3 Year" and the part after the slash, held
                                            // in sem, is matched against the education level
                                            // columns.
                                            if (yearsem.GetUpperBound(0) > 0)
                                            {
                                                string year = yearsem[0].ToString();
                                                string sem = yearsem[1].ToString();
                                                int newsem = 0;
                                                // Maps the year label to its odd semester number: "3
                                                // Year" gives 5. A label outside "1 Year" to "5
                                                // Year" leaves 0.
                                                if (year == "1 Year")
                                                    newsem = 1;
                                                else if (year == "2 Year")
                                                    newsem = 3;
                                                else if (year == "3 Year")
                                                    newsem = 5;
                                                else if (year == "4 Year")
                                                    newsem = 7;
                                                else if (year == "5 Year")
                                                    newsem = 9;
                                                // In EVEN mode the semester moves up by one, so "3
                                                // Year" targets semester 6.
                                                if (ddlexammode.SelectedItem.ToString() == "EVEN")
                                                    newsem++;

                                                // dvdyear and priview are the same DefaultView
                                                // object, so the filter set through dvdyear is the
                                                // one priview iterates.
                                                DataView dvdyear = dspriority.Tables[0].DefaultView;
                                                dvdyear.RowFilter = "year='" + year + "' and Mode='" + mode + "' and education='" + sem + "'";
                                                DataView priview = dspriority.Tables[0].DefaultView;
                                                // Tries subject types in priority order for this
                                                // year, level and mode. Setting prv past the end
                                                // below stops the search once a course gets a paper,
                                                // so lower-priority types are tried only when
                                                // nothing was scheduled.
                                                for (int prv = 0; prv < priview.Count; prv++)
                                                {
                                                    string subtype = priview[prv]["subject_type"].ToString();
                                                    string coursename = string.Empty;
                                                    string elepaper = string.Empty;
                                                    DataView dvdsubordegree = dsdegreedetails.Tables[0].DefaultView;
                                                    // Lists the courses at this level and semester that
                                                    // have registered subjects of the current type. The
                                                    // filter is set before the dvsv loop and not changed
                                                    // inside it, which keeps the iteration stable.
                                                    dvdsubordegree.RowFilter = "type='" + mode + "' and Edu_Level='" + sem + "' and subject_type='" + subtype + "' and semester='" + newsem + "'";
                                                    DataView dvdsubsview = dsdegreedetails.Tables[0].DefaultView;
                                                    if (dvdsubsview.Count > 0)
                                                    {
                                                        for (int dvsv = 0; dvsv < dvdsubsview.Count; dvsv++)
                                                        {
                                                            coursename = dvdsubsview[dvsv]["Course_Name"].ToString();
                                                            elepaper = dvdsubsview[dvsv]["ElectivePap"].ToString();
                                                            bool isele = false;
                                                            // The elective flag is accepted as text "true" or
                                                            // "1" in any case; electives skip the clash check
                                                            // below.
                                                            if (elepaper.Trim().ToLower() == "true" || elepaper.Trim().ToLower() == "1")
                                                                isele = true;
                                                            // Courses already given a paper in this session are
                                                            // skipped, even if a later subject type or entry
                                                            // would match them.
                                                            if (!has.Contains(mode + "-" + sem + "-" + year + "-" + coursename))
                                                            {
                                                                // Tracks batch-degree pairs already handled for this
                                                                // course. It stops the equivalent-paper check from
                                                                // being repeated for rows of the same batch and
                                                                // degree.
                                                                Hashtable setTime = new Hashtable();
                                                                DataView dvfilter = dssubject.Tables[0].DefaultView;
                                                                // Narrows the shared dssubject view to this course's
                                                                // subjects of the current type and semester. It must
                                                                // not be refiltered inside the dv loop, which reads
                                                                // from it.
                                                                dvfilter.RowFilter = "type='" + mode + "' and Edu_Level='" + sem + "' and subject_type='" + subtype + "' and Course_Name='" + coursename + "'  and semester='" + newsem + "'";
                                                                DataView dvview = dvfilter;
                                                                if (dvview.Count > 0)
                                                                {
                                                                    for (int dv = 0; dv < dvview.Count; dv++)
                                                                    {

                                                                        string batch = dvview[dv]["Batch_year"].ToString();
                                                                        string degree = dvview[dv]["degree_code"].ToString();
                                                                        string semesters = dvview[dv]["current_semester"].ToString();
                                                                        string subjectno1 = dvview[dv]["subject_no"].ToString();
                                                                        string subjectcode = dvview[dv]["subject_code"].ToString();
                                                                        // Key into hatgen. It is rebuilt below for each
                                                                        // degree of the equivalent-paper group.
                                                                        string htvalues = subjectno1 + "-" + degree;
                                                                        // Non-elective papers are scheduled with every
                                                                        // equivalent paper and only when none of their
                                                                        // students already sits an exam in this session.
                                                                        // Electives are placed directly for their own batch
                                                                        // and degree.
                                                                        if (isele == false)
                                                                        {
                                                                            if (!setTime.Contains(batch + '-' + degree))
                                                                            {
                                                                                string filtequalpapers = string.Empty;
                                                                                string comsubcode = string.Empty;
                                                                                // Finds the common code of the current paper, if it
                                                                                // belongs to an equivalent-paper group.
                                                                                dseqsub.Tables[0].DefaultView.RowFilter = " Equal_Subject_Code='" + subjectcode + "'";
                                                                                DataView dvequalsub = dseqsub.Tables[0].DefaultView;
                                                                                if (dvequalsub.Count > 0)
                                                                                {
                                                                                    comsubcode = dvequalsub[0]["Com_Subject_Code"].ToString();
                                                                                }
                                                                                // When a common code exists, every paper code in
                                                                                // that group is collected as a quoted list. For
                                                                                // example, codes A and B sharing a common code give
                                                                                // 'A','B'.
                                                                                if (comsubcode.Trim() != "")
                                                                                {
                                                                                    dseqsub.Tables[0].DefaultView.RowFilter = " Com_Subject_Code='" + comsubcode + "'";
                                                                                    DataView dveqsub = dseqsub.Tables[0].DefaultView;
                                                                                    for (int d = 0; d < dveqsub.Count; d++)
                                                                                    {
                                                                                        if (filtequalpapers == "")
                                                                                            filtequalpapers = "'" + dveqsub[d]["Equal_Subject_Code"].ToString() + "'";
                                                                                        else
                                                                                            filtequalpapers += ",'" + dveqsub[d]["Equal_Subject_Code"].ToString() + "'";
                                                                                    }
                                                                                }
                                                                                // A paper outside any group falls back to its own
                                                                                // code, so the filter always holds at least one
                                                                                // code.
                                                                                if (filtequalpapers.Trim() == "")
                                                                                    filtequalpapers = "'" + subjectcode + "'";
                                                                                // The same "subject_code in(...)" expression filters
                                                                                // both the student registrations and dssubjectcopy,
                                                                                // keeping the clash check and the scheduled papers
                                                                                // on the same set of codes.
                                                                                filtequalpapers = " subject_code in(" + filtequalpapers + ")";
                                                                                dsstudcount.Tables[0].DefaultView.RowFilter = filtequalpapers;
                                                                                DataView dvstudroll = dsstudcount.Tables[0].DefaultView;
                                                                                string rollnumvalues = string.Empty;
                                                                                // Collects the roll numbers of every student
                                                                                // registered for any paper in the group, as a quoted
                                                                                // comma-separated list.
                                                                                for (int r = 0; r < dvstudroll.Count; r++)
                                                                                {
                                                                                    if (rollnumvalues == "")
                                                                                        rollnumvalues = "'" + dvstudroll[r]["roll_no"].ToString() + "'";
                                                                                    else
                                                                                        rollnumvalues += ",'" + dvstudroll[r]["roll_no"].ToString() + "'";
                                                                                }
                                                                                // Counts registrations of those students whose
                                                                                // subjects are already in exmtt_det for this date
                                                                                // and session, matching header rows on month, year,
                                                                                // degree, batch and semester. The date is written as
                                                                                // MM/dd/yyyy here.
                                                                                string linkpapercount = "select isnull(count(ea.roll_no),'0') from Exam_Details ed,exam_application ea,exam_appl_details ead,exmtt e,exmtt_det et where ed.exam_code=ea.exam_code and ea.appl_no=ead.appl_no and e.exam_code=et.exam_code and ead.subject_no=et.subject_no and ed.Exam_Month=e.Exam_month and ed.Exam_year=e.Exam_year and ed.degree_code=e.degree_code and ed.batch_year=e.batchFrom and ed.current_semester=e.Semester and ed.Exam_Month='" + ddlMonth.SelectedValue.ToString() + "' and ed.Exam_year='" + ddlYear.SelectedValue.ToString() + "' and et.exam_date='" + sdate.ToString("MM/dd/yyyy") + "' and et.exam_session='" + mn + "' and ea.roll_no in ( " + rollnumvalues + ")";
                                                                                int deptcount = Convert.ToInt32(dt.GetFunction(linkpapercount));
                                                                                // Only a clash-free session is used. With any
                                                                                // existing exam for these students, the group is
                                                                                // left for a later day or session.
                                                                                if (deptcount == 0)
                                                                                {
                                                                                    // Schedules every batch, degree and semester that
                                                                                    // registered any paper of the group, not only the
                                                                                    // row that triggered the check.
                                                                                    dssubjectcopy.Tables[0].DefaultView.RowFilter = filtequalpapers;
                                                                                    DataView dvcommon = dssubjectcopy.Tables[0].DefaultView;
                                                                                    for (int dvc = 0; dvc < dvcommon.Count; dvc++)
                                                                                    {
                                                                                        string batch1 = dvcommon[dvc]["batch_year"].ToString();
                                                                                        string degree1 = dvcommon[dvc]["degree_code"].ToString();
                                                                                        string semesters1 = dvcommon[dvc]["current_semester"].ToString();
                                                                                        string subjectno11 = dvcommon[dvc]["subject_no"].ToString();
                                                                                        htvalues = subjectno11 + "-" + degree1;
                                                                                        // A subject already placed for this degree on an
                                                                                        // earlier day or session is not placed again.
                                                                                        if (hatgen.ContainsKey(htvalues) == false)
                                                                                        {
                                                                                            // Creates the exmtt header for this degree, batch,
                                                                                            // semester, month and year if it is missing, with
                                                                                            // batchTo equal to batchFrom, then selects that
                                                                                            // header.
                                                                                            string examttgen = "if not exists(select * from exmtt where degree_code='" + degree1.ToString() + "' and batchFrom='" + batch1.ToString() + "' and Semester='" + semesters1.ToString() + "' and Exam_Month='" + ddlMonth.SelectedValue + "' and Exam_year='" + ddlYear.SelectedItem.Text + "' and exam_type='univ') insert into exmtt(degree_code,batchFrom,batchTo,Exam_month,Exam_year,exam_type,Semester) values('" + degree1.ToString() + "','" + batch1.ToString() + "','" + batch1.ToString() + "','" + ddlMonth.SelectedValue + "','" + ddlYear.SelectedItem.Text + "','univ','" + semesters1.ToString() + "') select * from exmtt where degree_code='" + degree1.ToString() + "' and batchFrom='" + batch1.ToString() + "' and Semester='" + semesters1.ToString() + "'  and Exam_Month='" + ddlMonth.SelectedValue + "' and Exam_year='" + ddlYear.SelectedItem.Text + "' and exam_type='univ'";
                                                                                            dt.update_method_wo_parameter(examttgen, "text");
                                                                                            // The same batch runs a second time to read the
                                                                                            // header back. By then the row exists, so only the
                                                                                            // select part returns data, including exam_code.
                                                                                            DataSet dsexamtt = dt.select_method_wo_parameter(examttgen, "text");
                                                                                            if (dsexamtt.Tables[0].Rows.Count > 0)
                                                                                            {
                                                                                                count = 1;
                                                                                                // Updates the detail row if one exists for this
                                                                                                // subject, date, session, exam code and college;
                                                                                                // otherwise it inserts a new one. Here sdate is
                                                                                                // concatenated with its default ToString, so the
                                                                                                // stored date text follows the server culture rather
                                                                                                // than the fixed format used in the clash query.
                                                                                                string minsave = "if exists(select * from exmtt_det where subject_no='" + subjectno11.ToString() + "' and exam_date='" + sdate + "'and exam_session='" + mn + "' and exam_code='" + dsexamtt.Tables[0].Rows[0]["exam_code"].ToString() + "' and coll_code='" + Session["collegecode"] + "' and exam_type='Univ')update exmtt_det set subject_no='" + subjectno11.ToString() + "' , start_time='" + stime1 + "' , end_time='" + etime1 + "' , exam_date='" + sdate + "', exam_session='" + mn + "' , exam_code='" + dsexamtt.Tables[0].Rows[0]["exam_code"].ToString() + "' , coll_code='" + Session["collegecode"] + "' , exam_type='Univ' where subject_no='" + subjectno11.ToString() + "' and exam_date='" + sdate + "'and exam_session='" + mn + "' and exam_code='" + dsexamtt.Tables[0].Rows[0]["exam_code"].ToString() + "' and coll_code='" + Session["collegecode"] + "' and exam_type='Univ' else insert into exmtt_det(subject_no, start_time, end_time, exam_date, exam_session, exam_code, coll_code, exam_type) values('" + subjectno11.ToString() + "' ,'" + stime1 + "' ,'" + etime1 + "' ,'" + sdate + "','" + mn + "' ,'" + dsexamtt.Tables[0].Rows[0]["exam_code"].ToString() + "' ,'" + Session["collegecode"] + "' ,'Univ')";
                                                                                                dt.update_method_wo_parameter(minsave, "text");
                                                                                                if (has.Contains(mode + "-" + sem + "-" + year + "-" + coursename) == false)
                                                                                                {
                                                                                                    has.Add(mode + "-" + sem + "-" + year + "-" + coursename, 1);
                                                                                                    // Marks the course as served for this session and
                                                                                                    // pushes prv past the end, ending the priority
                                                                                                    // search for this entry after the current loops
                                                                                                    // finish.
                                                                                                    prv = priview.Count + 2;
                                                                                                }
                                                                                                // Records the batch-degree pair so later rows of
                                                                                                // this course with the same batch and degree skip
                                                                                                // the equivalent-paper step.
                                                                                                if (!setTime.Contains(batch1 + '-' + degree1))
                                                                                                    setTime.Add(batch1 + '-' + degree1, batch1 + '-' + degree1);
                                                                                            }
                                                                                            // Added even when no header row came back, so a
                                                                                            // failed header lookup still prevents a retry for
                                                                                            // this subject and degree.
                                                                                            hatgen.Add(htvalues, htvalues);
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            // Electives get no clash check and no
                                                                            // equivalent-paper expansion; only this row's
                                                                            // subject, batch and degree are placed.
                                                                            if (hatgen.ContainsKey(htvalues) == false)
                                                                            {
                                                                                // Same header create-then-read batch as the
                                                                                // non-elective branch, keyed on this row's degree,
                                                                                // batch and current semester.
                                                                                string examttgen = "if not exists(select * from exmtt where degree_code='" + degree.ToString() + "' and batchFrom='" + batch.ToString() + "' and Semester='" + semesters.ToString() + "' and Exam_Month='" + ddlMonth.SelectedValue + "' and Exam_year='" + ddlYear.SelectedItem.Text + "' and exam_type='univ') insert into exmtt(degree_code,batchFrom,batchTo,Exam_month,Exam_year,exam_type,Semester) values('" + degree.ToString() + "','" + batch.ToString() + "','" + batch.ToString() + "','" + ddlMonth.SelectedValue + "','" + ddlYear.SelectedItem.Text + "','univ','" + semesters.ToString() + "') select * from exmtt where degree_code='" + degree.ToString() + "' and batchFrom='" + batch.ToString() + "' and Semester='" + semesters.ToString() + "'  and Exam_Month='" + ddlMonth.SelectedValue + "' and Exam_year='" + ddlYear.SelectedItem.Text + "' and exam_type='univ'";
                                                                                dt.update_method_wo_parameter(examttgen, "text");
                                                                                DataSet dsexamtt = dt.select_method_wo_parameter(examttgen, "text");
                                                                                if (dsexamtt.Tables[0].Rows.Count > 0)
                                                                                {
                                                                                    count = 1;
                                                                                    string minsave = "if exists(select * from exmtt_det where subject_no='" + subjectno1.ToString() + "' and exam_date='" + sdate + "'and exam_session='" + mn + "' and exam_code='" + dsexamtt.Tables[0].Rows[0]["exam_code"].ToString() + "' and coll_code='" + Session["collegecode"] + "' and exam_type='Univ')update exmtt_det set subject_no='" + subjectno1.ToString() + "' , start_time='" + stime1 + "' , end_time='" + etime1 + "' , exam_date='" + sdate + "', exam_session='" + mn + "' , exam_code='" + dsexamtt.Tables[0].Rows[0]["exam_code"].ToString() + "' , coll_code='" + Session["collegecode"] + "' , exam_type='Univ' where subject_no='" + subjectno1.ToString() + "' and exam_date='" + sdate + "'and exam_session='" + mn + "' and exam_code='" + dsexamtt.Tables[0].Rows[0]["exam_code"].ToString() + "' and coll_code='" + Session["collegecode"] + "' and exam_type='Univ' else insert into exmtt_det(subject_no, start_time, end_time, exam_date, exam_session, exam_code, coll_code, exam_type) values('" + subjectno1.ToString() + "' ,'" + stime1 + "' ,'" + etime1 + "' ,'" + sdate + "','" + mn + "' ,'" + dsexamtt.Tables[0].Rows[0]["exam_code"].ToString() + "' ,'" + Session["collegecode"] + "' ,'Univ')";
                                                                                    dt.update_method_wo_parameter(minsave, "text");
                                                                                }
                                                                                // The elective's subject and degree are marked as
                                                                                // placed whether or not the header was found.
                                                                                hatgen.Add(htvalues, htvalues);
                                                                                if (has.Contains(mode + "-" + sem + "-" + year + "-" + coursename) == false)
                                                                                {
                                                                                    has.Add(mode + "-" + sem + "-" + year + "-" + coursename, 1);
                                                                                    // This key includes the semester, unlike the
                                                                                    // "batch-degree" keys checked in the non-elective
                                                                                    // branch, so it does not block those checks.
                                                                                    setTime.Add(batch + '-' + degree + '-' + semesters, batch + '-' + degree + '-' + semesters);
                                                                                    prv = priview.Count + 2;
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }//dvsv ends here
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

            }


            // "Saved Successfully" appears when at least one header was found during scheduling,
            // even if later steps did nothing. Otherwise a prompt to check dates and settings is
            // shown.
            if (count == 1)
            {
                ScriptManager.RegisterStartupScript(this, typeof(Page), this.UniqueID, "alert('Saved Successfully');", true);
            }
            else if (count == 0)
            {
                if (allot_subject == true)
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), this.UniqueID, "alert('Please Allot The Subject And Then Proceed ');", true);
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), this.UniqueID, "alert('Please Set Proper Date and Settings ');", true);
                }
            }
        }
        catch (Exception ex)
        {
            // The full exception text, including the stack trace, is written to the error label.
            errmsg.Visible = true;
            errmsg.Text = ex.ToString();
        }
    }
}
