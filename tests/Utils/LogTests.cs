using System;
using System.Collections;
using System.IO;
using System.Linq;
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
            string message = "entrée " + Guid.NewGuid();
            LogFiredEventArgs fired = null;
            LogFiredEventHandler handler = (s, a) => { if (a.Message == message) fired = a; };
            Log.Instance.LogFired += handler;
            try
            {
                Log.Instance.Write(message, "Titre", LogType.Warning);
            }
            finally
            {
                Log.Instance.LogFired -= handler;
            }

            Assert.NotNull(fired);
            Assert.Equal(LogType.Warning, fired.LogType);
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
        public void LogRow_RefusesBadLinesAndComparersOrderRows()
        {
            LogRow row = new LogRow();
            Assert.False(LogRow.TryParse(ref row, "pas|une|ligne"));
            Assert.False(LogRow.TryParse(ref row, "01/02/2020 10:00:00|Inconnu|Titre|Message|"));
            Assert.Throws<global::Utils.Logs.Exceptions.BadLogParseException>(() => LogRow.Parse("n'importe quoi"));

            LogRow early = new LogRow { ID = 2, Date = new DateTime(2020, 1, 1) };
            LogRow late = new LogRow { ID = 1, Date = new DateTime(2021, 1, 1) };
            object[] rows = { late, early };
            Array.Sort(rows, new LogRowDateComparer());
            Assert.Same(early, rows[0]);
            Array.Sort(rows, new LogRowIDComparer());
            Assert.Same(late, rows[0]);
        }
    }
}
