/*
 * Holds one locker file's data for binding: name, URL, media type, creation date and whether it
 * has been accessed. Each settable display property except Id goes through SetProperty. Equality
 * comes in two strengths. The == and != operators compare only Id and FileUrl, while Equals and
 * GetHashCode use Id, FileName, FileUrl and ContentType.
 */
using System;
using System.Windows.Input;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Models.Locker;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels.Locker
{
    public class LockerFileDataViewModel : BaseViewModel, IEquatable<LockerFileDataViewModel>
    {
        /// <summary>
        /// Used only to format CreateDate into FriendlyCreateDate.
        /// </summary>
        private readonly ILocalisationStore _localisationStore;

        private DateTimeOffset _createDate;
        private string _mediaType;
        private string _fileName;
        private string _fileUrl;
        private bool _read;

        public LockerFileDataViewModel(ILocalisationStore localisationStore)
        {
            _localisationStore = localisationStore;
        }

        public int Id { get; set; }
        public string FileName
        {
            get => _fileName;
            set => SetProperty(ref _fileName, value);
        }

        public string FileUrl
        {
            get => _fileUrl;
            set => SetProperty(ref _fileUrl, value);
        }

        public string ContentType
        {
            get => _mediaType;
            set => SetProperty(ref _mediaType, value);
        }

        public DateTimeOffset CreateDate
        {
            get => _createDate;
            set => SetProperty(ref _createDate, value);
        }

        /// <summary>
        /// Formatted from CreateDate on every read rather than stored.
        /// </summary>
        public string FriendlyCreateDate => _localisationStore.GetFriendlyDate(CreateDate);

        public bool Accessed
        {
            get => _read;
            set => SetProperty(ref _read, value);
        }

        public ICommand OpenFileOptionsCommand { get; set; }

        /// <summary>
        /// The reference check covers both-null and same-instance cases first. A single null side
        /// then gives false, so comparing with null never touches a member.
        /// </summary>
        public static bool operator ==(LockerFileDataViewModel a, LockerFileDataViewModel b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            if (a is null || b is null)
            {
                return false;
            }

            // Only Id and FileUrl count here. Two items with the same Id and URL but different
            // FileName are equal under == yet not under Equals.
            return a.Id == b.Id && a.FileUrl == b.FileUrl;
        }

        public static bool operator !=(LockerFileDataViewModel a, LockerFileDataViewModel b) => !(a == b);

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            // Null and objects of other types give false before the typed Equals runs.
            return obj is LockerFileDataViewModel file && Equals(file);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // FNV-1 style mixing: start from the 32-bit offset basis, then for each field
                // multiply by the FNV prime and XOR in its hash. The unchecked block lets the
                // product wrap and allows casting this constant, which exceeds int.MaxValue.
                var hash = (int)2166136261;
                hash = (hash * 16777619) ^ (Id != null ? Id.GetHashCode() : 0);
                hash = (hash * 16777619) ^ (FileName != null ? FileName.GetHashCode() : 0);
                hash = (hash * 16777619) ^ (FileUrl != null ? FileUrl.GetHashCode() : 0);
                hash = (hash * 16777619) ^ (ContentType != null ? ContentType.GetHashCode() : 0);
                return hash;
            }
        }

        /// <summary>
        /// Uses the same four fields as GetHashCode, so items equal here hash alike. Fields that
        /// are null on both sides compare equal through string ==.
        /// </summary>
        public bool Equals(LockerFileDataViewModel file) =>
            Id == file.Id &&
            FileName == file.FileName &&
            FileUrl == file.FileUrl &&
            ContentType == file.ContentType;
    }
}
