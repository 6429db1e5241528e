/*
 * Reads the whole file at a path into one string.
 */
using System.IO;

public class HandleTextFile
{
    public string ReadDictionaryFile(string path)
    {
        return File.ReadAllText(path);
    }
}
