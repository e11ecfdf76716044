/*
 * Holds the user's answers to a form and the URL they are posted to. GetFiles picks out the media
 * selection answers and flattens their attachments into one sequence, and GetFileSize adds up
 * those attachments' stream lengths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace ZendaLio.Portable.Models
{
    public class FormModel
    {
        public IList<IFormElementModel> Elements { get; set; }
        /// <summary>
        /// Not serialised, so the post URL travels beside the body rather than inside it.
        /// </summary>
        [JsonIgnore]
        public string PostFormUrl { get; init; }
        public FormType FormType { get; set; } = FormType.Recognition;
        public int Version { get; set; }

        public long GetFileSize()
        {
            var getFiles = GetFiles();
            if (getFiles == null)
            {
                return 0; 
            }

            // Sums each attachment's stream length; for example, files of 100 and 250 bytes give
            // 350.
            return getFiles.Sum(files => files.MediaPickerResult.OpenRead().Length);
        }

        public IEnumerable<BaseFileImageModel> GetFiles()
        {
            // Returns null when Elements is null, which GetFileSize turns into a size of 0.
            return Elements?.Where(x => x is BaseMediaSelectionElementModel)?.SelectMany(x => (x as BaseMediaSelectionElementModel).Files);
        }
    }
}
