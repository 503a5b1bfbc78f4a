/*
 * Wraps the application's isolated storage. Text files are read and written under a directory and
 * file name joined with a backslash, and string values are kept in the application settings
 * dictionary. Each file method opens and disposes its own store handle, so the calls share no
 * state except the stored data itself.
 */
using System;
using System.Linq;
using System.IO.IsolatedStorage;
using System.IO;

namespace 生活窍门和医学常识
{
    public static class IsolatedStorageHelper
    {
        public static string ReadFromFile(string path)
        {
            // Lines are appended without separators, so a file holding "ab" and "cd" on two lines
            // comes back as "abcd".
            string allreadfile = "";
            using (IsolatedStorageFile myIsolatedStorage = IsolatedStorageFile.GetUserStoreForApplication())
            {
                // FileMode.Open makes this throw when the file does not exist, so a missing file
                // does not produce an empty result.
                using (IsolatedStorageFileStream readFile = new IsolatedStorageFileStream(path, FileMode.Open, myIsolatedStorage))
                {
                    using (StreamReader isoStream = new StreamReader(readFile))
                    {
                        while (isoStream.Peek() > 0)
                        {
                            allreadfile += isoStream.ReadLine();
                        }
                    }
                }

                return allreadfile;
            }
        }

        public static void SaveToFile(string pathname, string filename, string scheduContent)
        {
            using (IsolatedStorageFile myIsolatedStorage = IsolatedStorageFile.GetUserStoreForApplication())
            {
                if (!myIsolatedStorage.DirectoryExists(pathname))
                {
                    myIsolatedStorage.CreateDirectory(pathname);
                }
                // FileMode.Create replaces any existing file with that name, so each save
                // overwrites the file rather than appending to it.
                using (IsolatedStorageFileStream writeFile = new IsolatedStorageFileStream(pathname + "\\" + filename, System.IO.FileMode.Create, myIsolatedStorage))
                {
                    using (StreamWriter isoStream = new StreamWriter(writeFile))
                    {
                        isoStream.Write(scheduContent);
                    }
                }
            }
        }

        public static bool DeleteFile(string pathname, string filename)
        {
            using (IsolatedStorageFile myIsolatedStorage = IsolatedStorageFile.GetUserStoreForApplication())
            {
                if (!myIsolatedStorage.DirectoryExists(pathname))
                {
                    return false;
                }
                // Returns true only when the file existed and was deleted; a missing directory or
                // a missing file both give false.
                if (myIsolatedStorage.FileExists(pathname + "\\" + filename))
                {
                    myIsolatedStorage.DeleteFile(pathname + "\\" + filename);
                    return true;
                }
                return false;
            }
        }

        public static void SetSetting(string settingName, string settingValue) 
        {
            IsolatedStorageSettings settings = IsolatedStorageSettings.ApplicationSettings;
            // The indexer adds the key if it is new, or replaces its value if it already exists.
            settings[settingName] = settingValue;
        }

        public static string GetIsoSetting(string settingName)
        {
            string settingString = "";
            IsolatedStorageSettings settings = IsolatedStorageSettings.ApplicationSettings;
            // A missing key yields an empty string, so callers cannot tell an unset setting from
            // one stored as empty.
            if (settings.Contains(settingName))
            {
                settingString = settings[settingName].ToString();
            }
            return settingString;
        }
    }
}
