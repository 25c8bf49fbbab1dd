// The start program's data-folder setup: where the stand-in engine finds the package (Application.dataPath),
// the app's own data folder (persistentDataPath), external storage and the Resources text assets; and the
// package itself, built from the plain-text data files: each XML file becomes the .rc2 file the loaders read
// (RC2 with DHMacro's key), and each path of art.txt (with {a..b} and {x,y} expanded) an empty placeholder, packed as assets/Unzip/Unzip.zip,
// which the client unpacks on its first start.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class GameData
{
    public const string PACKAGE = "package.apk";

    public static void Prepare(string dataFolder, string runFolder)
    {
        Directory.CreateDirectory(runFolder);
        PlayerLoop.PersistentDataPath = Directory.CreateDirectory(Path.Combine(runFolder, "persistent")).FullName;
        PlayerLoop.ExternalStoragePath = Directory.CreateDirectory(Path.Combine(runFolder, "external")).FullName;
        PlayerLoop.ResourcesPath = Path.GetFullPath(Path.Combine(dataFolder, "Resources"));
        PlayerLoop.DataPath = Path.GetFullPath(Path.Combine(runFolder, PACKAGE));
        File.WriteAllBytes(PlayerLoop.DataPath, Package(dataFolder));
    }

    public static byte[] Package(string dataFolder)
    {
        MemoryStream unzip = new MemoryStream();
        HashSet<string> folders = new HashSet<string>();
        using (ZipArchive zip = new ZipArchive(unzip, ZipArchiveMode.Create, true))
        {
            // The client creates folders only from folder entries, so each folder comes before its files.
            foreach (string dir in Directory.GetDirectories(dataFolder, "*", SearchOption.AllDirectories).OrderBy(d => d))
            {
                string rel = Path.GetRelativePath(dataFolder, dir).Replace('\\', '/');
                if (rel == "Resources" || rel.StartsWith("Resources/"))
                {
                    continue;
                }
                zip.CreateEntry(rel + "/");
                folders.Add(rel + "/");
                foreach (string xml in Directory.GetFiles(dir, "*.xml").OrderBy(f => f))
                {
                    using (Stream entry = zip.CreateEntry(rel + "/" + Path.GetFileNameWithoutExtension(xml) + ".rc2").Open())
                    {
                        byte[] rc2 = Encrypt(File.ReadAllText(xml));
                        entry.Write(rc2, 0, rc2.Length);
                    }
                }
            }
            // Art is a blank placeholder: an empty file where the client opens one.
            foreach (string art in File.ReadAllLines(Path.Combine(dataFolder, "art.txt")).Where(l => l.Length > 0 && !l.StartsWith("//")).SelectMany(Expand).OrderBy(l => l))
            {
                string dir = art.Substring(0, art.LastIndexOf('/') + 1);
                if (folders.Add(dir))
                {
                    zip.CreateEntry(dir);
                }
                zip.CreateEntry(art);
            }
        }
        MemoryStream package = new MemoryStream();
        using (ZipArchive apk = new ZipArchive(package, ZipArchiveMode.Create, true))
        {
            using (Stream entry = apk.CreateEntry("assets/Unzip/Unzip.zip").Open())
            {
                entry.Write(unzip.ToArray(), 0, (int)unzip.Length);
            }
        }
        return package.ToArray();
    }

    // A line of art.txt with its first {a..b} or {x,y,...} expanded as a shell does, and so on for the rest.
    static IEnumerable<string> Expand(string line)
    {
        int open = line.IndexOf('{'), close = line.IndexOf('}', open + 1);
        if (open < 0 || close < 0)
        {
            return new[] { line };
        }
        string inner = line.Substring(open + 1, close - open - 1);
        string[] range = inner.Split("..");
        IEnumerable<string> items = range.Length == 2
            ? Enumerable.Range(int.Parse(range[0]), int.Parse(range[1]) - int.Parse(range[0]) + 1).Select(i => i.ToString())
            : inner.Split(',');
        return items.SelectMany(i => Expand(line.Substring(0, open) + i + line.Substring(close + 1)));
    }

    // The reverse of DHXML.DecryptRC2: RC2 (CBC, PKCS7) with DHMacro.Key and DHMacro.IV over UTF-8 text.
    public static byte[] Encrypt(string text)
    {
#pragma warning disable SYSLIB0021
        RC2CryptoServiceProvider rc2 = new RC2CryptoServiceProvider();
#pragma warning restore SYSLIB0021
        using (ICryptoTransform encryptor = rc2.CreateEncryptor(DHMacro.Key, DHMacro.IV))
        {
            byte[] plain = Encoding.UTF8.GetBytes(text);
            return encryptor.TransformFinalBlock(plain, 0, plain.Length);
        }
    }
}
