namespace VirtualCamera
{
    using System;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// Checks the command line.
    /// </summary>
    internal static class CommandLineChecker
    {
        /// <summary>
        /// Name of file containing log4net configuration.
        /// </summary>
        private const string defaultLog4NetConfigFile = "log4net.config";

        #region *** Public methods ***

        /// <summary>
        /// Check the command line.
        /// </summary>
        /// <param name="args">Command line parameters to check</param>
        /// <param name="fatalMessage">Will be set to fatal error message that 
        /// caused the program to terminate, if appropriate</param>
        internal static CommandLineOptions Check(IList<string> args, out string fatalMessage)
        {
            // Each check below overwrites fatalMessage only when it fails, so when several fail
            // the last one wins: an id error hides a missing config file, which hides a parse
            // error.
            fatalMessage = String.Empty;
            CommandLineOptions options = CommandLineChecker.Parse(args, ref fatalMessage);
            CommandLineChecker.FileExists(options.Log4netConfigFile, ref fatalMessage);
            CommandLineChecker.IdWellFormed(options.Id, ref fatalMessage);

            // An empty message means every check passed; callers still receive the parsed options
            // either way and must test fatalMessage to decide whether to stop.
            if (fatalMessage != String.Empty)
            {
                MessageBox.Show
                    (
                    fatalMessage,
                    Properties.Resources.Program_FatalMessageTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                    );
            }

            return options;
        }

        /// <summary>
        /// Parse the command line.
        /// </summary>
        /// <param name="args">Command line parameters to parse</param>
        /// <param name="fatalMessage">Will be set to fatal error message that 
        /// caused the program to terminate, if appropriate</param>
        /// <returns>Set of options found on command line</returns>
        internal static CommandLineOptions Parse(IList<string> args, ref string fatalMessage)
        {
            // Clears any message the caller passed in, so Parse reports only errors found in this
            // argument list.
            fatalMessage = String.Empty;
            CommandLineOptions options = new CommandLineOptions()
            {
                Id = String.Empty,
                Log4netConfigFile = defaultLog4NetConfigFile,
                ProjectFileName = null
            };

            // Later errors overwrite earlier ones, and a repeated option keeps its last value,
            // e.g. "--id a --id b" gives Id "b".
            for (int i = 0; i < args.Count; i++)
            {
                if (IsParameterEqualTo(args[i], "--config"))
                {
                    if (i + 1 < args.Count)
                    {
                        // The pre-increment consumes the value so the loop does not treat it as a
                        // parameter; a value starting with "-" is still taken as the value.
                        options.Log4netConfigFile = args[++i];
                    }
                    else
                    {
                        fatalMessage = Properties.Resources.CommandLineOptions_ConfigFileExpected;
                    }
                }
                else if (IsParameterEqualTo(args[i], "--id"))
                {
                    if (i + 1 < args.Count)
                    {
                        options.Id = args[++i];
                    }
                    else
                    {
                        fatalMessage = Properties.Resources.CommandLineOptions_Id;
                    }
                }
                else if (args[i].StartsWith("-"))
                {
                    fatalMessage = Properties.Resources.CommandLineOptions_IllegalParameter;
                }
                else
                {
                    // Every bare token replaces the project file name, so only the last one is
                    // kept.
                    options.ProjectFileName = args[i];
                }
            }

            return options;
        }

        /// <summary>
        /// Match "-x" and "--xx" as well as "--x" and "--xx".
        /// </summary>
        /// <param name="argument"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        internal static bool IsParameterEqualTo ( string argument, string name )
        {
            // The short form is derived from the long name, so names must use the "--" prefix.
            if ( ! name.StartsWith ( "--" ) )
            {
                throw new ArgumentException ( "Name must start with '--'" );
            }

            if ( argument == name )
            {
                return true;
            }

            // Only two-character arguments can be short forms, e.g. "-c" for "--config".
            if ( argument.Length != 2 )
            {
                return false;
            }

            if ( name.Length < 3 )
            {
                return false;
            }

            // Substring(1, 2) keeps the dash and the first letter, e.g. "--id" gives "-i" and
            // "--config" gives "-c".
            return argument == name.Substring ( 1, 2 );
        }

        /// <summary>
        /// An empty id means no id was given and passes; anything else must match the pattern or
        /// the id error message is set.
        /// </summary>
        internal static void IdWellFormed(string Id, ref string fatalMessage)
        {
            if (Id.Equals(String.Empty)) return;

            //restrict to 20 characters

            System.Text.RegularExpressions.Regex regex = 
                new System.Text.RegularExpressions.Regex(@"^\*?[0-9a-zA-Z_]{1,20}\*?$");

            // Allows 1 to 20 letters, digits or underscores with an optional "*" at either end,
            // e.g. "*cam_01*" matches and "cam-01" does not.
            System.Text.RegularExpressions.Match m = regex.Match(Id);

            if (m.Success) return;

            fatalMessage = Properties.Resources.CommandLineOptions_Id;
        }


        #endregion

        #region *** Non-public methods ***

        /// <summary>
        /// Check existence of file.
        /// </summary>
        /// <param name="path">Path to file</param>
        /// <param name="fatalMessage">Will be set to fatal error message that 
        /// caused the program to terminate, if appropriate</param>
        private static void FileExists(string path, ref string fatalMessage)
        {
            if (File.Exists(path))
            {
                return;
            }
            // Only a failure sets the message; an existing file leaves any earlier message
            // untouched.
            fatalMessage = string.Format(Properties.Resources.CommandLineOptions_FileNotFound, path);
        }

        #endregion
    }
}
