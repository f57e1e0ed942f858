// The page's control fields, one for each control in CoeMod_COEExamTimeTableGeneration.aspx.

public partial class CoeMod_COEExamTimeTableGeneration
{
    protected global::System.Web.UI.WebControls.Label lblerror;
    protected global::System.Web.UI.WebControls.Label errmsg;
    protected global::System.Web.UI.WebControls.CheckBoxList clSession;
    protected global::System.Web.UI.WebControls.TextBox txtSession;
    protected global::System.Web.UI.WebControls.DropDownList ddlExamType;
    protected global::System.Web.UI.WebControls.DropDownList ddlExmType;
    protected global::System.Web.UI.WebControls.DropDownList ddlExamStartType;
    protected global::System.Web.UI.WebControls.DropDownList ddlexammode;
    protected global::System.Web.UI.WebControls.DropDownList ddlMonth;
    protected global::System.Web.UI.WebControls.DropDownList ddlYear;
    protected global::System.Web.UI.WebControls.TextBox txtexamstartdate;
    protected global::System.Web.UI.WebControls.TextBox txtExamFinishDate;
    protected global::System.Web.UI.WebControls.CheckBoxList cblHolidays;
    protected global::System.Web.UI.WebControls.DropDownList ddltheoryStartTimeamHrs;
    protected global::System.Web.UI.WebControls.DropDownList ddltheoryStartTimeamMin;
    protected global::System.Web.UI.WebControls.DropDownList ddltheoryendtimeamHrs;
    protected global::System.Web.UI.WebControls.DropDownList ddltheoryendtimeamMin;
    protected global::System.Web.UI.WebControls.DropDownList ddltheoryendtimeampm;
    protected global::System.Web.UI.WebControls.TextBox txtTheoryDurationam;
    protected global::System.Web.UI.WebControls.DropDownList ddlTheoryStartTimeHrsPm;
    protected global::System.Web.UI.WebControls.DropDownList ddlTheoryStartTimeMinPm;
    protected global::System.Web.UI.WebControls.DropDownList ddlTheoryEndTimeHrsPm;
    protected global::System.Web.UI.WebControls.DropDownList ddlTheoryEndTimeMinPm;
    protected global::System.Web.UI.WebControls.TextBox txtTheoryDurationpm;
    protected global::System.Web.UI.WebControls.DropDownList ddlpracstarttimeamHrs;
    protected global::System.Web.UI.WebControls.DropDownList ddlpracstarttimeamMin;
    protected global::System.Web.UI.WebControls.DropDownList ddlpracendtimeamHrs;
    protected global::System.Web.UI.WebControls.DropDownList ddlpracendtimeamMin;
    protected global::System.Web.UI.WebControls.DropDownList ddlpracendtimeAmPm;
    protected global::System.Web.UI.WebControls.TextBox txtpracdurationam;
    protected global::System.Web.UI.WebControls.DropDownList ddlpracstarttimePmHrs;
    protected global::System.Web.UI.WebControls.DropDownList ddlpracstarttimePmMin;
    protected global::System.Web.UI.WebControls.DropDownList ddlpracendtimePmHrs;
    protected global::System.Web.UI.WebControls.DropDownList ddlpracendtimePmMin;
    protected global::System.Web.UI.WebControls.TextBox txtpracdurationpm;
    protected global::System.Web.UI.WebControls.Button btnGenerate;
}
