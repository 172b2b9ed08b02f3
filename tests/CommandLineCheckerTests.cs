/*
 * Checks how CommandLineChecker turns a split command line into CommandLineOptions, and which ids
 * IdWellFormed accepts. The Parse helper splits the line on spaces and seeds the error with a
 * non-empty value, so a test can tell that Parse wrote it. The tests cover the long and short
 * option forms, the defaults for an empty line, and the resource message for each bad input.
 */
using System.Collections.Generic;
using Xunit;

namespace VirtualCamera.Tests
{
    public class CommandLineCheckerTests
    {
        private static CommandLineOptions Parse(string theLine, out string theError)
        {
            // A non-empty seed, so an empty error after a good line shows that Parse set it.
            string error = "unchanged";
            // RemoveEmptyEntries turns the empty line into an empty list, so that case parses no
            // arguments rather than one empty argument.
            CommandLineOptions options = CommandLineChecker.Parse(new List<string>(theLine.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries)), ref error);
            theError = error;
            return options;
        }

        [Fact]
        public void Parse_ReadsProjectConfigAndId_InLongAndShortForm()
        {
            string error;
            // Two bare file names are given; the asserts show that the later one, b.xml, becomes
            // ProjectFileName.
            CommandLineOptions options = Parse("a.xml --config my.config -i 7 b.xml", out error);

            Assert.Equal("", error);
            Assert.Equal("b.xml", options.ProjectFileName);
            Assert.Equal("my.config", options.Log4netConfigFile);
            Assert.Equal("7", options.Id);

            options = Parse("", out error);
            Assert.Equal("log4net.config", options.Log4netConfigFile);
            Assert.Equal("", options.Id);
            Assert.Null(options.ProjectFileName);
        }

        [Fact]
        public void Parse_ReportsUnknownOptionsAndMissingValues()
        {
            string error;
            Parse("--bogus", out error);
            Assert.Equal(Properties.Resources.CommandLineOptions_IllegalParameter, error);

            Parse("--config", out error);
            Assert.Equal(Properties.Resources.CommandLineOptions_ConfigFileExpected, error);

            Parse("x.xml --id", out error);
            Assert.Equal(Properties.Resources.CommandLineOptions_Id, error);
        }

        [Theory]
        [InlineData("", true)]
        [InlineData("*cam_01*", true)]
        [InlineData("cam-01", false)]
        [InlineData("abcdefghijklmnopqrstu", false)]
        public void IdWellFormed_AcceptsOnlyTheIdPattern(string theId, bool theValid)
        {
            string error = "";
            CommandLineChecker.IdWellFormed(theId, ref error);
            Assert.Equal(theValid ? "" : Properties.Resources.CommandLineOptions_Id, error);
        }
    }
}
