namespace ZendaLio.Portable.Structs
{
    /// <summary>
    /// Because this is a mutable struct, setting a property on a copy, such as one returned from a
    /// property, leaves the original unchanged.
    /// </summary>
    public struct EdgeInset
    {
        private double _top;
        private double _left;
        private double _bottom;
        private double _right;

        public EdgeInset(double top, double left, double bottom, double right)
        {
            _top = top;
            _left = left;
            _bottom = bottom;
            _right = right;
        }

        public double Top
        {
            get
            {
                return _top;
            }

            set
            {
                _top = value;
            }
        }

        public double Left
        {
            get
            {
                return _left;
            }

            set
            {
                _left = value;
            }
        }

        public double Bottom
        {
            get
            {
                return _bottom;
            }

            set
            {
                _bottom = value;
            }
        }

        public double Right
        {
            get
            {
                return _right;
            }

            set
            {
                _right = value;
            }
        }

        /// <summary>
        /// Returns whether the object is equivalent to this <see cref="EdgeInset"/>.
        /// </summary>
        /// <param name="otherInset">An object to compare for equivalence.</param>
        /// <returns>True if <paramref name="otherInset"/>is equivalent to this <see cref="EdgeInset"/>.</returns>
        public bool Equals(EdgeInset otherInset)
        {
            // This compares each side with exact double equality: 0.0 equals -0.0, but a side
            // holding NaN never equals anything, not even itself.
            return Top == otherInset.Top && Left == otherInset.Left && Bottom == otherInset.Bottom && Right == otherInset.Right;
        }

        /// <summary>
        /// Returns whether two <see cref="EdgeInset"/> objects are equivalent.
        /// </summary>
        /// <param name="inset1">A <see cref="EdgeInset"/>.</param>
        /// <param name="inset2">Another <see cref="EdgeInset"/>.</param>
        /// <returns>True if <paramref name="inset1"/> is equivalent to
        /// <paramref name="inset2"/>.</returns>
        public static bool operator ==(EdgeInset inset1, EdgeInset inset2)
        {
            return inset1.Top == inset2.Top && inset1.Left == inset2.Left && inset1.Bottom == inset2.Bottom && inset1.Right == inset2.Right;
        }

        /// <summary>
        /// Returns whether two <see cref="EdgeInset"/> objects are not equivalent.
        /// </summary>
        /// <param name="inset1">A <see cref="EdgeInset"/>.</param>
        /// <param name="inset2">Another <see cref="EdgeInset"/>.</param>
        /// <returns>True if <paramref name="inset1"/> is not equivalent to
        /// <paramref name="inset2"/>.</returns>
        public static bool operator !=(EdgeInset inset1, EdgeInset inset2)
        {
            return !(inset1 == inset2);
        }
  

        /// <summary>
        /// Returns whether an object is equivalent to this <see cref="EdgeInset"/>.
        /// </summary>
        /// <param name="obj">An object to compare for equivalence.</param>
        /// <returns>True of <paramref name="obj"/> is a <see cref="EdgeInset"/> that is
        /// equivalent to this <see cref="EdgeInset"/>.</returns>
        public override bool Equals(object obj)
        {
            // Null, or a boxed value of any other type, is never equal.
            if (!(obj is EdgeInset))
                return false;
            return Equals((EdgeInset)obj);
        }

        /// <summary>
        /// Returns a hash code for this object.
        /// </summary>
        /// <returns>A hash code for this object.</returns>
        public override int GetHashCode()
        {
            // Each side is truncated to int before XOR, so equal insets always hash alike. Unequal
            // ones can collide too: (1.2,0,0,0) and (1.9,0,0,0) both give 1, and (1,2,0,0) and
            // (2,1,0,0) both give 3.
            return (int)Top ^ (int)Left ^ (int)Bottom ^ (int)Right;
        }
    }
}
