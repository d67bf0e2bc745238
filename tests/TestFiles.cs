using System;
using System.IO;

// A fresh folder under the system's temporary folder for each test's files.
static class TestFiles
{
    public static string NewFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "garvetec-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }
}
