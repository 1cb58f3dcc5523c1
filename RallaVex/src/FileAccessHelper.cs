/*
 * Resolves a file name to a path in the app's personal folder and, on first use, fills that file
 * with a byte-for-byte copy of the bundled rallavex.db asset.
 */
using System;
using System.IO;
using Android.App;

namespace RallaVex
{
    public class FileAccessHelper
    {
        public static string GetLocalFilePath(string filename)
        {
            string pathToDatabase = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), filename);
            CopyDatabaseIfNotExists(pathToDatabase);
            return pathToDatabase;
        }

        static void CopyDatabaseIfNotExists(string dbPath)
        {
            // An existing file is left untouched, so the asset is copied at most once and later
            // changes to the local database are kept.
            if (!File.Exists(dbPath))
            {
                using (var br = new BinaryReader(global::Android.App.Application.Context.Assets.Open("rallavex.db")))
                {
                    using (var bw = new BinaryWriter(new FileStream(dbPath, FileMode.Create)))
                    {
                        byte[] buffer = new byte[2048];
                        int length = 0;
                        while ((length = br.Read(buffer, 0, buffer.Length)) > 0) bw.Write(buffer, 0, length);
                    }
                }
            }
        }

    }
}
