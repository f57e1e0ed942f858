using System.Collections.Generic;
using System.Linq;
using Npgsql;

/// <summary>
/// The college database, emptied and filled by a test with a small college of its own: courses of
/// the type "Day", each with one degree, and papers of November 2026 with the students who applied.
/// </summary>
class College
{
    const string Connection = "Host=127.0.0.1;Port=5432;Database=coe;Username=coe;Password=coe";
    readonly Dictionary<string, int> applications = new Dictionary<string, int>();
    readonly HashSet<int> exams = new HashSet<int>();
    int papers;

    public College()
    {
        Exec("truncate examtimetablesetting, exampriority, course, Degree, syllabus_master, sub_sem, subject, Exam_Details, exam_application, exam_appl_details, tbl_equal_paper_Matching, exmtt, exmtt_det, examholiday restart identity");
    }

    public static void Exec(string sql, params object[] values)
    {
        Rows(sql, values);
    }

    public static List<string[]> Rows(string sql, params object[] values)
    {
        List<string[]> rows = new List<string[]>();
        using (NpgsqlConnection con = new NpgsqlConnection(Connection))
        using (NpgsqlCommand cmd = new NpgsqlCommand(sql, con))
        {
            con.Open();
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("p" + i, values[i]);
            using (NpgsqlDataReader reader = cmd.ExecuteReader())
                while (reader.Read())
                    rows.Add(Enumerable.Range(0, reader.FieldCount).Select(c => reader[c].ToString()).ToArray());
        }
        return rows;
    }

    /// <summary>The mode's FN and AN lists (e.g. "1 Year/UG,2 Year/PG") for day n.</summary>
    public College Setting(string mode, int day, string fn, string an)
    {
        Exec("insert into examtimetablesetting values(@p0, @p1, 'Day', @p2, @p3)", mode, "DAY " + day, fn, an);
        return this;
    }

    public College Priority(string level, string year, string subjectType, int priority)
    {
        Exec("insert into exampriority values('Day', @p0, @p1, @p2, @p3)", level, year, subjectType, priority);
        return this;
    }

    /// <summary>A course with one degree, whose code is the course's id.</summary>
    public College Course(int id, string name, string level)
    {
        Exec("insert into course values(@p0, @p1, @p2, 'Day'); insert into Degree values(@p0, @p0)", id, name, level);
        return this;
    }

    /// <summary>A paper of a course's semester, and the students who applied for it this month.</summary>
    public College Paper(int course, int semester, string subjectType, string code, bool elective, params string[] rolls)
    {
        int no = ++papers, exam = course * 100 + semester;
        Exec("insert into syllabus_master values(@p0, @p1); insert into sub_sem values(@p0, @p0, @p2, @p3, 1); insert into subject values(@p0, @p0, @p4, @p4)", no, semester, subjectType, elective, code);
        if (exams.Add(exam))
            Exec("insert into Exam_Details values(@p0, @p1, @p2, @p3, 11, 2026)", exam, course, 2026 - (semester - 1) / 2, semester);
        foreach (string roll in rolls)
        {
            string key = exam + roll;
            if (!applications.ContainsKey(key))
            {
                applications[key] = applications.Count + 1;
                Exec("insert into exam_application values(@p0, @p1, @p2)", applications[key], exam, roll);
            }
            Exec("insert into exam_appl_details values(@p0, @p1)", applications[key], no);
        }
        return this;
    }

    /// <summary>Matches a paper to others under a common code: they are sat together.</summary>
    public College Match(string code, string common)
    {
        Exec("insert into tbl_equal_paper_Matching values(@p0, @p1)", code, common);
        return this;
    }

    /// <summary>Each placed paper: its code, date (dd-MM-yyyy), session, start and end time.</summary>
    public static List<string[]> Placed()
    {
        return Rows("select s.subject_code, to_char(et.exam_date, 'DD-MM-YYYY'), et.exam_session, et.start_time, et.end_time from exmtt_det et join subject s on s.subject_no = et.subject_no order by et.exam_date, 3 desc, 1");
    }
}
