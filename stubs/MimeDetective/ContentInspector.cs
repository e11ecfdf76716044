// Stand-in for MimeDetective (not the real package): finds a file's type from its leading
// bytes, for the image, video and document types that the app's pickers meet.
using System;
using System.Collections.Generic;
using System.Linq;

namespace MimeDetective
{
    /// <summary>
    /// A file type and the bytes that start it: each (offset, bytes) part must match.
    /// </summary>
    public class Definition
    {
        public Definition(FileType file, params (int Offset, byte[] Bytes)[] signature)
        {
            File = file;
            Signature = signature;
        }

        public FileType File { get; }

        public IReadOnlyList<(int Offset, byte[] Bytes)> Signature { get; }
    }

    public class FileType
    {
        public FileType(string mimeType, params string[] extensions)
        {
            MimeType = mimeType;
            Extensions = extensions;
        }

        public string MimeType { get; }

        public IReadOnlyList<string> Extensions { get; }
    }

    /// <summary>
    /// A definition that the content matches; Points is the number of signature bytes matched.
    /// </summary>
    public class DefinitionMatch
    {
        public DefinitionMatch(Definition definition, int points)
        {
            Definition = definition;
            Points = points;
        }

        public Definition Definition { get; }

        public int Points { get; }
    }

    public class MimeTypeMatch
    {
        public MimeTypeMatch(string mimeType, Definition definition, int points)
        {
            MimeType = mimeType;
            Definition = definition;
            Points = points;
        }

        public string MimeType { get; }

        public Definition Definition { get; }

        public int Points { get; }
    }

    public class FileExtensionMatch
    {
        public FileExtensionMatch(string extension, Definition definition, int points)
        {
            Extension = extension;
            Definition = definition;
            Points = points;
        }

        public string Extension { get; }

        public Definition Definition { get; }

        public int Points { get; }
    }

    public class ContentInspectorBuilder
    {
        public IReadOnlyList<Definition> Definitions { get; set; }

        public ContentInspector Build() => new ContentInspector(Definitions ?? Array.Empty<Definition>());
    }

    public class ContentInspector
    {
        readonly IReadOnlyList<Definition> _definitions;

        internal ContentInspector(IReadOnlyList<Definition> definitions)
        {
            _definitions = definitions;
        }

        /// <summary>
        /// The definitions whose every signature part is found in content, best first.
        /// </summary>
        public IReadOnlyList<DefinitionMatch> Inspect(byte[] content)
            => _definitions
                .Where(d => d.Signature.All(part => Matches(content, part.Offset, part.Bytes)))
                .Select(d => new DefinitionMatch(d, d.Signature.Sum(part => part.Bytes.Length)))
                .OrderByDescending(m => m.Points)
                .ToList();

        static bool Matches(byte[] content, int offset, byte[] bytes)
            => content != null && content.Length >= offset + bytes.Length && content.AsSpan(offset, bytes.Length).SequenceEqual(bytes);
    }

    public static class DefinitionMatchExtensions
    {
        /// <summary>
        /// The best match for each MIME type, best first.
        /// </summary>
        public static IReadOnlyList<MimeTypeMatch> ByMimeType(this IEnumerable<DefinitionMatch> matches)
            => matches
                .GroupBy(m => m.Definition.File.MimeType)
                .Select(g => g.OrderByDescending(m => m.Points).First())
                .Select(m => new MimeTypeMatch(m.Definition.File.MimeType, m.Definition, m.Points))
                .OrderByDescending(m => m.Points)
                .ToList();

        /// <summary>
        /// The best match for each extension of the matched types, best first.
        /// </summary>
        public static IReadOnlyList<FileExtensionMatch> ByFileExtension(this IEnumerable<DefinitionMatch> matches)
            => matches
                .SelectMany(m => m.Definition.File.Extensions.Select(e => new FileExtensionMatch(e, m.Definition, m.Points)))
                .GroupBy(m => m.Extension)
                .Select(g => g.OrderByDescending(m => m.Points).First())
                .OrderByDescending(m => m.Points)
                .ToList();
    }
}
