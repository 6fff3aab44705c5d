/*
 * Runs the built GenerateTimeStampFile program under mono in a fresh temporary folder and checks
 * the file it writes there. The cases are a new file made from its template with the requested
 * namespace, an existing file where only some lines change, and no output when no file name is
 * given. The DateTime ticks written into the file are read back and compared with clock readings
 * taken around the run.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests
{
	public class GenerateTimeStampFileTests : IDisposable
	{
		/// <summary>
		/// Each test gets its own instance and so its own random folder, which Dispose removes
		/// along with everything in it.
		/// </summary>
		readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

		public GenerateTimeStampFileTests()
		{
			Directory.CreateDirectory(folder);
		}

		public void Dispose()
		{
			Directory.Delete(folder, true);
		}

		//	Runs the built program with mono in the temp folder and returns its exit code.
		int Generate(params string[] args)
		{
			var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GenerateTimeStampFile.exe");
			// The working directory is the temp folder, so a bare file name like Stamp.cs is
			// written there; the arguments are joined without quotes.
			var start = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args)) { WorkingDirectory = folder, UseShellExecute = false };
			using (var process = Process.Start(start))
			{
				process.WaitForExit();
				return process.ExitCode;
			}
		}

		static long Ticks(string line)
		{
			// Nine is the length of "DateTime(", so the number runs from there to the next ')';
			// "new DateTime(1);" gives 1.
			int start = line.IndexOf("DateTime(") + 9;
			return long.Parse(line.Substring(start, line.IndexOf(')', start) - start));
		}

		[Fact]
		public void NewFileIsWrittenFromTheTemplate()
		{
			long before = DateTime.Now.Ticks;
			Assert.Equal(0, Generate("Stamp.cs", "/N:My.Space"));
			long after = DateTime.Now.Ticks;

			var lines = File.ReadAllLines(Path.Combine(folder, "Stamp.cs"));
			Assert.Equal(34, lines.Length);
			Assert.Equal("using System;", lines[0]);
			Assert.Equal("namespace My.Space", lines[4]);
			// The ticks must fall between the clock readings taken before and after the run.
			Assert.InRange(Ticks(lines[24]), before, after);
			Assert.Equal("        public static string TimeStampedBy { get { return @\"GenerateTimeStampFile V1.0\"; } } //--**", lines[31]);
		}

		[Fact]
		public void ExistingFileKeepsItsOtherLines()
		{
			var file = Path.Combine(folder, "Stamp.cs");
			File.WriteAllLines(file, new[]
			{
				"// mine",
				"  namespace Old",
				"{ class C { DateTime BuildAt => new DateTime(1); //--**",
				"  string TimeStampedBy = \"x\"; //--**",
				"  int Other = 2; //--**",
				"} }",
			});
			Assert.Equal(0, Generate("Stamp.cs"));

			var lines = File.ReadAllLines(file);
			Assert.Equal(6, lines.Length);
			Assert.Equal("// mine", lines[0]);
			// Without /N the namespace line becomes TimeStamp and loses its indent, while the line
			// count and the unmarked lines stay as they were.
			Assert.Equal("namespace TimeStamp", lines[1]);
			Assert.True(Ticks(lines[2]) > 1);
			Assert.EndsWith("@\"GenerateTimeStampFile V1.0\"; } } //--**", lines[3]);
			Assert.Equal("  int Other = 2; //--**", lines[4]);
			Assert.Equal("} }", lines[5]);
		}

		[Fact]
		public void NothingIsWrittenWithoutAFile()
		{
			Assert.Equal(0, Generate("/N:My.Space"));
			// The exit code is zero, yet the folder stays empty.
			Assert.Empty(Directory.GetFileSystemEntries(folder));
		}
	}
}
