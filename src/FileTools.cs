/*
 * Thin wrappers over System.IO.File: reading a whole file into bytes and checking that a path
 * exists.
 */
using System.IO;

public static class FileTools
{
    public static byte[] ToBytes(string path)
    {
        return File.ReadAllBytes(path);
    }

    public static bool IsExistFile(string path)
    {
        return File.Exists(path);
    }
}
