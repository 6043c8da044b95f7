// Stand-in for Java's runtime types that Mono.Android exposes (Java.Lang, Java.IO), on .NET.
using System;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        public void Dispose() { }
    }

    public class Thread : Object
    {
        public static void Sleep(long millis) { System.Threading.Thread.Sleep((int)millis); }
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        internal readonly string FullPath;
        internal File(string path) { FullPath = path; }
        public File(File dir, string name) { FullPath = System.IO.Path.Combine(dir.FullPath, name); }
        public string Path { get { return FullPath; } }
        public bool Exists() { return System.IO.File.Exists(FullPath) || System.IO.Directory.Exists(FullPath); }
        public bool Mkdirs()
        {
            if (Exists()) return false;
            System.IO.Directory.CreateDirectory(FullPath);
            return true;
        }
        public bool Delete()
        {
            if (System.IO.File.Exists(FullPath)) { System.IO.File.Delete(FullPath); return true; }
            // A non-empty directory throws IOException here, unlike Java, whose delete returns
            // false for it.
            if (System.IO.Directory.Exists(FullPath)) { System.IO.Directory.Delete(FullPath); return true; }
            return false;
        }
    }
}
