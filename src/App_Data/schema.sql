-- The college database's tables, with the columns that the page's SQL names. Loaded by run.sh.
create table if not exists examtimetablesetting (mode varchar(10), day varchar(20), type varchar(50), FN varchar(500), AN varchar(500));
create table if not exists exampriority (mode varchar(50), education varchar(20), year varchar(20), subject_type varchar(100), priority int);
create table if not exists course (Course_Id int, Course_Name varchar(100), Edu_Level varchar(20), type varchar(50));
create table if not exists Degree (Degree_Code int, Course_Id int);
create table if not exists syllabus_master (syll_code int, semester int);
create table if not exists sub_sem (subType_no int, syll_code int, subject_type varchar(100), ElectivePap boolean, promote_count int);
create table if not exists subject (subject_no int, subType_no int, subject_code varchar(30), subject_name varchar(200));
create table if not exists Exam_Details (exam_code int, degree_code int, batch_year int, current_semester int, Exam_Month int, Exam_year int);
create table if not exists exam_application (appl_no int, exam_code int, roll_no varchar(30));
create table if not exists exam_appl_details (appl_no int, subject_no int);
create table if not exists tbl_equal_paper_Matching (Equal_Subject_Code varchar(30), Com_Subject_Code varchar(30));
create table if not exists exmtt (exam_code int generated always as identity primary key, degree_code int, batchFrom int, batchTo int, Exam_month int, Exam_year int, exam_type varchar(20), Semester int);
create table if not exists exmtt_det (exam_code int, subject_no int, exam_date date, exam_session varchar(10), start_time varchar(20), end_time varchar(20), coll_code varchar(20), exam_type varchar(20));
create table if not exists examholiday (exammonth int, examyear int, startdate date, enddate date, holiday_date date, college_code varchar(20));
