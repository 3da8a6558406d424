using System;
using System.IO;
using System.Runtime.InteropServices;
using CysaRio.ColumnDesign.Source;

namespace ColumnDesign.Tests
{
    /// <summary>
    /// A copy of the sample project in a folder of its own, opened as File > Open opens it, with
    /// that folder as the program directory.
    /// </summary>
    internal class TestProject
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        public readonly ConcreteColumnApp App = new ConcreteColumnApp(null);

        /// <summary>
        /// Each pair replaces a line of the sample, such as "Sol Option = C" by "Sol Option = D".
        /// </summary>
        public TestProject(params string[] replacements)
        {
            Directory.CreateDirectory(Folder);
            string text = File.ReadAllText("column.ccd");
            for (int i = 0; i < replacements.Length; i += 2)
                text = text.Replace(replacements[i], replacements[i + 1]);
            File.WriteAllText(ProjectFile, text);

            // Mono cannot hand a document to the desktop's opener: Process.Start fails and the
            // program would stop on its "Could not invoke Word" message box. A report file that is
            // already executable is started directly, so the report opens without a dialog.
            File.WriteAllText(ReportFile, "");
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                chmod(ReportFile, Convert.ToInt32("755", 8));

            App.ProgramDirectory = Folder;
            if (!App.SerializeRead(ProjectFile))
                throw new InvalidDataException(ProjectFile);
            App.SetFilename(ProjectFile);
            App.SetFilepath(ProjectFile);
        }

        public string ProjectFile
        {
            get { return Path.Combine(Folder, "column.ccd"); }
        }

        public string ReportFile
        {
            get { return Path.Combine(Folder, "column.rtf"); }
        }

        [DllImport("libc")]
        private static extern int chmod(string path, int mode);
    }
}
