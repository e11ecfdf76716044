/*
 * Writes byte files to disk and creates any missing folders, but never overwrites an existing
 * file; it can also remove a file's whole containing folder.
 */
using System;
using System.IO;

namespace ZendaLio.Portable.Services
{
    public class FileWriter : IFileWriter
    {
        public void Write(string filePath, byte[] bytes)
        {
            if (Exists(filePath)) return;

            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
            File.WriteAllBytes(filePath, bytes);
        }

        public bool Exists(string filePath)
        {
            return File.Exists(filePath);
        }

        public void DeleteParentDirectory(string filePath)
        {
            try
            {
                // Deletes the folder and everything in it; any exception, such as a missing
                // folder, is ignored.
                Directory.Delete(Path.GetDirectoryName(filePath), true);
            }
            catch (Exception) {}
        }
    }
}
