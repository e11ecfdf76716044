/*
 * Declares Video as a File subtype with no members of its own.
 */
using Newtonsoft.Json;

namespace ZendaLio.Portable.Models
{
    public class Video : File
    {
    }
}
