/*
 * File subtype for audio files, adding no members of its own.
 */
namespace ZendaLio.Portable.Models;

public class AudioFile : File
{
    public AudioFile()
    {
    }
}
