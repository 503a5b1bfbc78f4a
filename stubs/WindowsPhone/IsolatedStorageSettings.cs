// Stand-in for the phone's IsolatedStorageSettings: a file NAME.setting a setting, in the app's isolated store.
namespace System.IO.IsolatedStorage;

public sealed class IsolatedStorageSettings
{
    static readonly IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication();

    public static IsolatedStorageSettings ApplicationSettings { get; } = new();

    public bool Contains(string key) => store.FileExists(key + ".setting");

    /// <summary>
    /// Values come back as strings, unlike the phone's settings, which keep each stored object.
    /// </summary>
    public object this[string key]
    {
        get
        {
            using (StreamReader reader = new StreamReader(store.OpenFile(key + ".setting", FileMode.Open)))
                return reader.ReadToEnd();
        }
        set
        {
            using (StreamWriter writer = new StreamWriter(store.CreateFile(key + ".setting")))
                writer.Write(value);
        }
    }
}
