/*
 * Downloads one tab of a Google Sheets document as CSV and parses it into rows of cell strings.
 * GetGoogleSheet builds the export address and can rebase it onto a host named in GOSHEETS_BASE.
 * It then fetches the data synchronously and passes the whole body to ParseCsv.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;

public static class GoSheets
{
    //читает лист Google-таблицы (CSV-экспорт) как [строка][столбец]
    public static string[][] GetGoogleSheet(string url, string sheetId)
    {
        int edit = url.IndexOf("/edit");
        // Everything from "/edit" onward is dropped, so ".../d/X/edit#gid=0" with sheetId "5"
        // becomes ".../d/X/export?format=csv&gid=5".
        string address = (edit >= 0 ? url.Substring(0, edit) : url.TrimEnd('/')) + "/export?format=csv&gid=" + sheetId;
        string baseAddress = Environment.GetEnvironmentVariable("GOSHEETS_BASE");
        if (!string.IsNullOrEmpty(baseAddress))
        {
            // Only the path and query are kept, so the same sheet path is requested from the
            // override host.
            address = baseAddress.TrimEnd('/') + new Uri(address).PathAndQuery;
        }

        using var client = new HttpClient();
        using var response = client.Send(new HttpRequestMessage(HttpMethod.Get, address));
        // A non-success status throws before any parsing.
        response.EnsureSuccessStatusCode();
        using var reader = new StreamReader(response.Content.ReadAsStream());
        return ParseCsv(reader.ReadToEnd());
    }

    public static string[][] ParseCsv(string csv)
    {
        var rows = new List<string[]>();
        var row = new List<string>();
        var cell = new StringBuilder();
        bool quoted = false;
        for (int i = 0; i < csv.Length; i++)
        {
            char c = csv[i];
            if (quoted)
            {
                // Inside quotes, commas and line breaks are kept as text, and a doubled quote
                // becomes one quote.
                if (c != '"') cell.Append(c);
                else if (i + 1 < csv.Length && csv[i + 1] == '"') { cell.Append('"'); i++; }
                else quoted = false;
            }
            else if (c == '"') quoted = true;
            else if (c == ',') { row.Add(cell.ToString()); cell.Clear(); }
            else if (c == '\r' || c == '\n')
            {
                // CRLF counts as one row break rather than two.
                if (c == '\r' && i + 1 < csv.Length && csv[i + 1] == '\n') i++;
                row.Add(cell.ToString()); cell.Clear();
                rows.Add(row.ToArray()); row.Clear();
            }
            else cell.Append(c);
        }
        // Saves a last row that has no trailing newline, so a trailing newline adds no empty row
        // and empty input gives zero rows.
        if (cell.Length > 0 || row.Count > 0)
        {
            row.Add(cell.ToString());
            rows.Add(row.ToArray());
        }
        return rows.ToArray();
    }
}
