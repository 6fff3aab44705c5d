/*
 * Rewrites a C# source file so that it holds the current build time and a stamp string, and
 * creates the file from a built-in template when it does not exist yet. Main reads the command
 * line, taking the last argument without a slash as the target file and an /N: argument as the
 * namespace. It then scans each line, replacing namespace declarations and regenerating the
 * BuildAt and TimeStampedBy lines that end in the //--** marker, and writes the result back over
 * the file.
 */
using System;

namespace GenerateTimeStampFile
{
    static class Program
    {
		[STAThread]
		static void Main()
		{
			var cmd = System.Environment.GetCommandLineArgs();

			if (cmd.Length > 1)
			{
				string filename = null;
				// This default namespace applies when no /N: option is given.
				string ns = "TimeStamp";

				var template = new[]
				{
					"using System;",
					"// The namespace can be overidden by the /N option:",
					"// GenerateTimeStampFile file.cs /N:MyNameSpace",
					"// Such settings will override your value here.",
					"namespace TimeStamp",
					"    {",
					"    /// <summary>",
					"    /// Static Timestamp related data.",
					"    /// </summary>",
					"    /// <remarks>",
					"    /// THIS FILE IS CHANGED BY EXTERNAL PROGRAMS.",
					"    /// Do not modify the namespace, as it may be overwritten. You can",
					"    ///    set the namespace with the /N option.",
					"    /// Do not modify the definition of BuildAt as your changes will be discarded.",
					"    /// Do not modify the definition of TimeStampedBy as your changes will be discarded.",
					"    /// </remarks>",
					"    public static class Timestamp",
					"        {",
					"        /// <summary>",
					"        /// The time stamp",
					"        /// </summary>",
					"        /// <remarks>",
					"        /// Do not modify the definition of BuildAt as your changes will be discarded.",
					"        /// </remarks>",
					"        public static DateTime BuildAt { get { return new DateTime(???); } } //--**",
					"        /// <summary>",
					"        /// The program that time stamped it.",
					"        /// </summary>",
					"        /// <remarks>",
					"        /// Do not modify the definition of TimeStampedBy as your changes will be discarded.",
					"        /// </remarks>",
					"        public static string TimeStampedBy { get { return @\"???\"; } } //--**",
					"        }",
					"    }"
				};

				// If no named file exists, lines stays the template, so a new file is built from
				// it.
				var lines = template;

				for (int i = 1; i < cmd.Length; ++i)
				{
					if (!cmd[i].StartsWith("/"))
					{
						// When several file arguments are given, the last one wins, and its
						// lines replace the template if it exists.
						filename = cmd[i];
						lines = template;

						if (System.IO.File.Exists(filename))
						{
							lines = System.IO.File.ReadAllLines(filename);
						}
					}
					else if (cmd[i].StartsWith("/N:"))
					{
						// Everything after the three-character prefix becomes the namespace, so
						// "/N:Foo.Bar" gives "Foo.Bar". Other slash options are ignored.
						ns = cmd[i].Substring(3);
					}
				}

				// Without a file argument, nothing is written.
				if (!String.IsNullOrWhiteSpace(filename))
				{
					for (int i = 0; i < lines.Length; ++i)
					{
						var line = lines[i].Trim();

						// Lines are trimmed before matching, so indented namespace lines are also
						// replaced.
						if (line.StartsWith("namespace"))
						{
							lines[i] = "namespace " + ns;
						}
						else if (line.EndsWith("//--**"))
						{
							if (line.Contains("DateTime BuildAt"))
							{
								// Ticks count 100-nanosecond intervals, so the generated
								// constructor call rebuilds this exact local moment.
								lines[i] = "        public static DateTime BuildAt { get { return new DateTime(" + DateTime.Now.Ticks.ToString() + "); } } //--**";
							}
							else if (line.Contains("string TimeStampedBy"))
							{
								lines[i] = "        public static string TimeStampedBy { get { return @\"GenerateTimeStampFile V1.0\"; } } //--**";
							}
						}
					}

					System.IO.File.WriteAllLines(filename, lines);
				}
			}

			System.Environment.ExitCode = 0;
		}
    }
}
