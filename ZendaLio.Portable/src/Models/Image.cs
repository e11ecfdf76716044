/*
 * An image file with optional pixel height and width. It derives the aspect ratio and the larger
 * side from them, and defines value equality over its size, name, type, URL and dimensions.
 */
using System;

namespace ZendaLio.Portable.Models
{
    public class Image : File
    {
        public int? Height { get; set; }
        public int? Width { get; set; }
        /// <summary>
        /// Width divided by height, for example 1920 by 1080 gives about 1.78; null when either
        /// side is missing.
        /// </summary>
        public double? AspectRatio
        {
            get
            {
                if (Height.HasValue == false || Width.HasValue == false)
                {
                    return null;
                }

                double aspectRatio = (double)Width / (double)Height;

                // A zero height gives infinity, or NaN when the width is also zero; both are
                // reported as null instead of a ratio.
                if (double.IsNaN(aspectRatio) || double.IsInfinity(aspectRatio))
                {
                    return null;
                }

                return aspectRatio;
            }
        }

        /// <summary>
        /// Returns the longer side and which side it is, or null when either dimension is missing.
        /// </summary>
        public Dimension MaxDimension()
        {
            if (Height.HasValue == false || Width.HasValue == false)
            {
                return null;
            }

            // The comparison is strict, so a square image reports Width; for example, 800 by 800
            // gives Width 800.
            DimensionType dimensionType = Height.Value > Width.Value ? DimensionType.Height : DimensionType.Width;
            int value = dimensionType == DimensionType.Width ? Width.Value : Height.Value;

            return new Dimension { DimensionType = dimensionType, Value = value };
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            // A null argument or one of another type is rejected here, before the typed Equals
            // reads its members.
            var viewModel = obj as Image;
            if (viewModel == null)
                return false;
            else
                return Equals(viewModel);
        }

        /// <summary>
        /// Compares dimensions, URL, file name, media type and size; every one must match.
        /// </summary>
        public bool Equals(Image viewModel)
        {
            return viewModel.Height == Height
                   && viewModel.Width == Width
                   && viewModel.Url == Url
                   && viewModel.FileName == FileName
                   && viewModel.MediaType == MediaType
                   && viewModel.Size == Size;
        }

        public static bool operator ==(Image a, Image b)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(a, b))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            return a.Equals(b);
        }

        public static bool operator !=(Image a, Image b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Folds size, file name, height, media type and width with FNV-style multiply and XOR
        /// steps. The URL is left out, but equal images still hash alike because every hashed field
        /// is also compared in Equals; any field added here must also be compared there.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = (int)2166136261;

                hash = (hash * 16777619) ^ (Size != null ? Size.GetHashCode() : 0);
                hash = (hash * 16777619) ^ (FileName != null ? FileName.GetHashCode() : 0);
                hash = (hash * 16777619) ^  (Height != null ? Height.GetHashCode() : 0);
                hash = (hash * 16777619) ^  (MediaType != null ? MediaType.GetHashCode() : 0);
                hash = (hash * 16777619) ^  (Width != null ? Width.GetHashCode() : 0);
                return hash;
            }
        }
    }
}
