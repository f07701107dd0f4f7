// A small working replacement for the Google Tag Manager plug-in: the tag container the tag
// server would send is a key=value file named by the setting GTM_CONTAINER, read at each call.
using System;
using System.IO;
using System.Linq;

public class GTM_Singleton<T> where T : new()
{
    static T instance;

    // Made on first use.
    public static T Instance
    {
        get
        {
            if (instance == null)
                instance = new T();
            return instance;
        }
    }
}

public class TagManagerObject
{
    // The value of key in the container, or null when it is not there or nothing has loaded.
    public string GetString(string key)
    {
        string path = Environment.GetEnvironmentVariable("GTM_CONTAINER");
        if (string.IsNullOrEmpty(path) || !File.Exists(path))
            return null;
        return File.ReadAllLines(path).Where(l => l.StartsWith(key + "=")).Select(l => l.Substring(key.Length + 1)).FirstOrDefault();
    }
}
