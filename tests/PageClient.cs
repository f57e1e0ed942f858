using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// A user's browser on the page as the host serves it: it keeps the form's fields as the last
/// response rendered them (disabled ones left out) and posts them back with the user's changes.
/// </summary>
class PageClient
{
    const string Url = "http://127.0.0.1:8080/CoeMod_COEExamTimeTableGeneration.aspx";
    static readonly Regex Input = new Regex("<input [^>]*>");
    static readonly Regex Select = new Regex("<select name=\"([^\"]+)\"([^>]*)>(.*?)</select>", RegexOptions.Singleline);
    static readonly Regex Option = new Regex("<option( selected=\"selected\")? value=\"([^\"]*)\"");
    readonly HttpClient http = new HttpClient();
    readonly Dictionary<string, string> fields = new Dictionary<string, string>();
    public string Html { get; private set; }

    public PageClient()
    {
        Read(http.GetAsync(Url).Result);
    }

    static string Attribute(string tag, string name)
    {
        Match m = Regex.Match(tag, " " + name + "=\"([^\"]*)\"");
        return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
    }

    void Read(HttpResponseMessage response)
    {
        Html = response.Content.ReadAsStringAsync().Result;
        Assert.True(response.IsSuccessStatusCode, Html);
        fields.Clear();
        foreach (Match m in Input.Matches(Html))
        {
            string type = Attribute(m.Value, "type"), name = Attribute(m.Value, "name");
            if (name == null || type == "submit" || Attribute(m.Value, "disabled") != null)
                continue;
            if (type != "checkbox" || Attribute(m.Value, "checked") != null)
                fields[name] = Attribute(m.Value, "value") ?? (type == "checkbox" ? "on" : "");
        }
        foreach (Match m in Select.Matches(Html))
        {
            if (m.Groups[2].Value.Contains("disabled"))
                continue;
            fields[m.Groups[1].Value] = SelectedOption(m);
        }
    }

    /// <summary>Types into a text box or picks a list's item by its value.</summary>
    public PageClient Set(string name, string value)
    {
        fields[name] = value;
        return this;
    }

    /// <summary>Ticks or unticks the index-th box of a CheckBoxList, without posting.</summary>
    public PageClient Tick(string list, int index, bool on = true)
    {
        if (on)
            fields[list + "$" + index] = Attribute(Input.Matches(Html).Cast<Match>().First(m => m.Value.Contains("id=\"" + list + "_" + index + "\"")).Value, "value") ?? "on";
        else
            fields.Remove(list + "$" + index);
        return this;
    }

    /// <summary>An auto post-back from the named control, as its change makes it.</summary>
    public PageClient PostBack(string target)
    {
        return Post(new Dictionary<string, string>(fields) { ["__EVENTTARGET"] = target, ["__EVENTARGUMENT"] = "" });
    }

    public PageClient Click(string button)
    {
        return Post(new Dictionary<string, string>(fields) { [button] = Value(button) });
    }

    PageClient Post(Dictionary<string, string> form)
    {
        Read(http.PostAsync(Url, new FormUrlEncodedContent(form)).Result);
        return this;
    }

    public string Selected(string select)
    {
        return SelectedOption(SelectTag(select));
    }

    /// <summary>The value of the option marked selected, else of the first, as a browser reads it.</summary>
    static string SelectedOption(Match select)
    {
        Match[] options = Option.Matches(select.Groups[3].Value).Cast<Match>().ToArray();
        return (options.SingleOrDefault(o => o.Groups[1].Success) ?? options[0]).Groups[2].Value;
    }

    public bool Enabled(string select)
    {
        return !SelectTag(select).Groups[2].Value.Contains("disabled");
    }

    Match SelectTag(string select)
    {
        return Select.Matches(Html).Cast<Match>().First(s => s.Groups[1].Value == select);
    }

    /// <summary>The text of a label, or null when it is not rendered.</summary>
    public string Label(string id)
    {
        Match m = Regex.Match(Html, "<span id=\"" + id + "\"[^>]*>(.*?)</span>", RegexOptions.Singleline);
        return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
    }

    public string Value(string input)
    {
        return Attribute(Regex.Match(Html, "<input [^>]*name=\"" + input + "\"[^>]*>").Value, "value");
    }

    /// <summary>The texts of a CheckBoxList's boxes, in list order.</summary>
    public string[] Boxes(string list)
    {
        return Regex.Matches(Html, "<label for=\"" + list + "_\\d+\">([^<]*)</label>").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
    }
}
