/*
 * Tests for the shared Log singleton and its LogRow lines: a Write must fire LogFired and append a
 * line that parses back; an oversized file must roll over to a new numbered file, skipping a gap
 * and leaving full files alone; LogRow parsing must refuse malformed lines, and the two comparers
 * must order rows. Every test class here is in the xunit "Log" collection, so xunit runs them one
 * after another and they never write to Log.Instance's file at the same time.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Utils.Logs;
using Xunit;

namespace Tests.Utils
{
    [Collection("Log")]
    public class LogTests
    {
        [Fact]
        public void Write_AppendsEntryAndRaisesLogFired()
        {
            // The Guid makes the message unique, so the handler and the file search can only match
            // this test's entry.
            string message = "entrée " + Guid.NewGuid();
            LogFiredEventArgs fired = null;
            // The singleton may raise the event for other writes, so only the event carrying this
            // message is kept.
            LogFiredEventHandler handler = (s, a) => { if (a.Message == message) fired = a; };
            Log.Instance.LogFired += handler;
            try
            {
                Log.Instance.Write(message, "Titre", LogType.Warning);
            }
            finally
            {
                // Unsubscribing in finally keeps the singleton from holding this handler after the
                // test, even if Write throws.
                Log.Instance.LogFired -= handler;
            }

            Assert.NotNull(fired);
            Assert.Equal(LogType.Warning, fired.LogType);
            // The log file is shared and keeps earlier runs' entries, so the last line holding the
            // unique message is taken.
            string line = File.ReadAllLines(Log.Instance.FileToLog).Last(l => l.Contains(message));
            LogRow row = LogRow.Parse(line);
            Assert.Equal(LogType.Warning, row.Type);
            Assert.Equal("Titre", row.Title);
            Assert.Equal(message, row.Message);
        }

        [Fact]
        public void FullLogFile_RollsOverToNextFile()
        {
            string full = Log.Instance.FileToLog;
            // Padding the current file with 250001 characters makes it full, so the next Write has
            // to start a new file, whose first line is the WLogTag header.
            File.AppendAllText(full, new string('x', 250001));

            string message = "après bascule " + Guid.NewGuid();
            Log.Instance.Write(message, "Titre", LogType.Information);

            string next = Log.Instance.FileToLog;
            Assert.NotEqual(full, next);
            string[] lines = File.ReadAllLines(next);
            Assert.Equal(Log.WLogTag, lines[0]);
            Assert.Contains(lines, l => l.Contains(message));
        }

        [Fact]
        public void FullLogFile_RollsOverPastADeletedFileWithoutEmptyingAnother()
        {
            string current = Log.Instance.FileToLog;
            // This matches "Log.wlg" or "Log_N.wlg"; group 2 holds N and is absent for the plain
            // name, which counts as 0. For example, "…/Log_4.wlg" gives last = 4, a full Log_6.wlg
            // and an expected Log_7.wlg.
            Match name = Regex.Match(current, @"Log(_(\d+))?\.wlg$");
            int last = name.Groups[2].Success ? int.Parse(name.Groups[2].Value) : 0;
            // Everything before the match is the folder path, trailing separator included.
            string folder = current.Substring(0, name.Index);
            // Log_<last + 1>.wlg deleted, and a full Log_<last + 2>.wlg after it.
            string full = folder + "Log_" + (last + 2) + ".wlg";
            string kept = "gardée " + Guid.NewGuid();
            // A header line, a marker line and padding make a file that is already full and whose
            // marker must survive the rollover.
            File.WriteAllText(full, Log.WLogTag + Environment.NewLine + kept + Environment.NewLine + new string('x', 250001));
            try
            {
                Log.Instance.Write("après bascule", "Titre", LogType.Information);

                Assert.Contains(kept, File.ReadAllText(full));
                // The rollover has to pass the missing Log_<last + 1>, leave the full Log_<last +
                // 2> as it is, and move on to Log_<last + 3>.
                Assert.EndsWith("Log_" + (last + 3) + ".wlg", Log.Instance.FileToLog);
            }
            finally
            {
                // The log folder is the test host's, shared by every run: no gap is left in it.
                File.WriteAllText(folder + "Log_" + (last + 1) + ".wlg", Log.WLogTag + Environment.NewLine);
            }
        }

        [Fact]
        public void LogRow_RefusesBadLinesAndComparersOrderRows()
        {
            LogRow row = new LogRow();
            // TryParse returns false for too few fields, an unknown log type or an unreadable
            // date, while Parse throws BadLogParseException.
            Assert.False(LogRow.TryParse(ref row, "pas|une|ligne"));
            Assert.False(LogRow.TryParse(ref row, "01/02/2020 10:00:00|Inconnu|Titre|Message|"));
            Assert.False(LogRow.TryParse(ref row, "pas une date|Information|Titre|Message|"));
            Assert.Throws<global::Utils.Logs.Exceptions.BadLogParseException>(() => LogRow.Parse("n'importe quoi"));

            // The IDs run against the dates, so ordering by date and ordering by ID put different
            // rows first.
            LogRow early = new LogRow { ID = 2, Date = new DateTime(2020, 1, 1) };
            LogRow late = new LogRow { ID = 1, Date = new DateTime(2021, 1, 1) };
            object[] rows = { late, early };
            Array.Sort(rows, new LogRowDateComparer());
            Assert.Same(early, rows[0]);
            Array.Sort(rows, new LogRowIDComparer());
            Assert.Same(late, rows[0]);
        }

        [Fact]
        public void LogRow_KeepsTheDateOfItsLine()
        {
            DateTime date = new DateTime(2020, 2, 1, 10, 30, 0);
            // A LogRow converts implicitly to its text line.
            string line = new LogRow { Date = date, Type = LogType.Error, Title = "Titre", Message = "Message" };

            // Both the line constructor and TryFill have to read the date back to the second.
            Assert.Equal(date, new LogRow(line).Date);
            LogRow filled = new LogRow();
            Assert.True(filled.TryFill(line));
            Assert.Equal(date, filled.Date);
        }
    }
}
