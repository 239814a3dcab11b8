/*
 * Runs the console over a scripted input and reads back what it printed, checking error messages
 * for malformed commands, the first screen dump and where the run stops.
 */
using System.IO;
using Example;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The console's own rules: what it prints, what it refuses, and when it stops.
    /// </summary>
    public class ProgramTests
    {
        [Fact]
        public void ConsoleShowsTheScreenRefusesWhatItCannotDoAndStopsOnQuit()
        {
            StringWriter output = new StringWriter();
            Program.Run(new StringReader("bogus\npress Foo\nframes x\nhit Bumper 1\npress Menu Down\nshow\npress Menu Down\npress Submit\nshow\n"), output);
            string[] lines = output.ToString().Replace("\r", "").Split("\n");
            Assert.Equal("unknown command: bogus", lines[0].Trim());
            Assert.Equal("unknown button: Foo", lines[1].Trim());
            Assert.Equal("frames takes a count: x", lines[2].Trim());
            Assert.Equal("no ball on the table", lines[3].Trim());
            Assert.Equal("scene menu", lines[4].Trim());
            Assert.Contains("  Cursor: > (-2.00, 1.00)", lines);
            Assert.Contains("playing: Main Menu, Cursor", lines);
            // The input holds two show commands, yet only one scene line is printed: the second
            // show comes after Submit on the menu entry two steps down, so the run ended there.
            Assert.Single(lines, line => line.StartsWith("scene"));
        }
    }
}
