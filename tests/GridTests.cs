/*
 * Tests the site end to end. StartFixture runs the start script once for the whole test class,
 * sets PORT to 8631, polls the page until it answers and stops the process afterwards. GridTests
 * compare the rendered header and data cells with the expected grid, first on a plain GET and then
 * after posting back the hidden fields that the first response carried.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace TicketID_176186.Tests
{
    /// <summary>
    /// Runs ./start on a port of its own until the page answers, and stops it with TERM afterwards.
    /// </summary>
    public class StartFixture : IDisposable
    {
        public const string Url = "http://127.0.0.1:8631/Default.aspx";
        private readonly Process a_oStart;

        public StartFixture()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test output folder to the first ancestor that holds a file named
            // start.
            while (!File.Exists(Path.Combine(root, "start")))
            {
                root = Path.GetDirectoryName(root);
            }
            ProcessStartInfo info = new ProcessStartInfo(Path.Combine(root, "start")) { UseShellExecute = false };
            info.EnvironmentVariables["PORT"] = "8631";
            this.a_oStart = Process.Start(info);
            for (int i = 0; ; i++)
            {
                try
                {
                    new WebClient().DownloadString(Url);
                    return;
                }
                catch (WebException)
                {
                    // This allows 121 attempts about a second apart. On the last failure the
                    // server is stopped before the WebException is rethrown, because a constructor
                    // that throws never has Dispose called.
                    if (i == 120)
                    {
                        this.Dispose();
                        throw;
                    }
                    Thread.Sleep(1000);
                }
            }
        }

        public void Dispose()
        {
            // Sends TERM through the kill command, then waits for the start process itself to
            // exit.
            Process.Start("kill", "-TERM " + this.a_oStart.Id).WaitForExit();
            this.a_oStart.WaitForExit();
        }
    }

    public class GridTests : IClassFixture<StartFixture>
    {
        private static void AssertGrid(string html)
        {
            Assert.Equal(new[] { "ID", "Name", "Value", "State", "Message", "MetaData", "Variables", "OrgValue" },
                Regex.Matches(html, "<th scope=\"col\">(.*?)</th>").Cast<Match>().Select(m => m.Groups[1].Value));
            // Row i is expected to show ID i, then fields built from its digits. For 1111, row 0
            // reads 0, N1111, V1111, S1111, M1111, W1111, V1111, O1111.
            Assert.Equal(new[] { "1111", "2222", "3333" }.SelectMany((d, i) => new[] { i.ToString(), "N" + d, "V" + d, "S" + d, "M" + d, "W" + d, "V" + d, "O" + d }),
                Regex.Matches(html, "<td>(.*?)</td>").Cast<Match>().Select(m => m.Groups[1].Value));
        }

        [Fact]
        public void OpeningThePageShowsTheGrid()
        {
            AssertGrid(new WebClient().DownloadString(StartFixture.Url));
        }

        [Fact]
        public void PostingBackShowsTheGridRebuilt()
        {
            NameValueCollection form = new NameValueCollection();
            // The pattern depends on hidden inputs being rendered with their attributes in the
            // order type, name, id, value.
            foreach (Match m in Regex.Matches(new WebClient().DownloadString(StartFixture.Url), "type=\"hidden\" name=\"(.*?)\" id=\".*?\" value=\"(.*?)\""))
            {
                form[m.Groups[1].Value] = m.Groups[2].Value;
            }
            // The posted form must carry __VIEWSTATE for the request to count as a postback.
            Assert.NotNull(form["__VIEWSTATE"]);
            AssertGrid(Encoding.UTF8.GetString(new WebClient().UploadValues(StartFixture.Url, form)));
        }
    }
}
