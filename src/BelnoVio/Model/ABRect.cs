/*
 * Models a recognized region of an image as four corner coordinates plus its text, bitmap, number
 * and confidence, and lets regions form a doubly linked chain through Next and Prev. Theta,
 * IsVertical, Width and Height are computed from the corners on every read. BottomRightX of a
 * chain head reads through to the tail, so a head measures the whole run. GetMaxRect folds a chain
 * into one unlinked region, Equals compares corners, and CompareTo orders regions by bottom-left
 * X.
 */
using System;
using System.Drawing;

namespace BelnoVio.Model
{
    internal class ABRect : IEquatable<ABRect>, IComparable<ABRect>
    {
        internal enum RectType
        {
            Text,
            Image,
            Numeric
        }

        private Rectangle _rect;
        /// <summary>
        /// Stored right edge, returned directly only when this region has no Next.
        /// </summary>
        private double _BottomRightX;
        internal string Hash { get; set; }
        internal double ConfidenceDouble { get; set; }
        internal string Confidence
        {
            // Truncates rather than rounds: 0.876 gives (int)87.6 = 87, so "87%". The setter
            // discards its value.
            get { return ((int)(ConfidenceDouble * 100)) + "%"; }
            set { }
        }

        internal bool IsVertical
        {
            get
            {
                // The bounds are exclusive, so exactly 85 or 95 degrees does not count as
                // vertical.
                bool upperVert = (Theta > 85) && (Theta < 95);
                bool lowerVert = (Theta > -95) && (Theta < -85);
                return upperVert || lowerVert;
            }
            private set { }
        }

        internal RectType Type { get; set; }
        internal Rectangle rect
        {
            get
            {
                // Rebuilt from the bottom-left corner, Width and Height on every read, so the
                // field only holds the last computed value.
                _rect = new Rectangle((int)BottomLeftX,
                                    (int)BottomLeftY,
                                    (int)Width,
                                    (int)Height);
                return _rect;
            }
            set
            {
                _rect = value;
            }
        }
        internal double TopLeftX { get; set; }
        internal double TopLeftY { get; set; }
        internal double TopRightX { get; set; }
        internal double TopRightY { get; set; }
        internal double BottomRightX
        {
            get
            {
                // Walks to the tail and returns the tail's stored value. In a chain of three, the
                // head reports the third region's right edge.
                if (Next == null) return _BottomRightX;
                var current = this;
                while (current.Next != null)
                    current = current.Next;
                return current.BottomRightX;
            }
            set { _BottomRightX = value; }
        }
        internal double BottomRightY { get; set; }
        internal double BottomLeftX { get; set; }
        public double BottomLeftY { get; set; }
        public double Value { get; set; }
        public ABRect Next { get; set; }
        public ABRect Prev { get; set; }
        public string Text { get; set; }
        public Bitmap Image { get; set; }
        public int ID { get; set; }

        public Point TopLeft
        {
            get { return new Point((int)TopLeftX, (int)TopLeftY); }
        }
        public Point TopRight
        {
            get { return new Point((int)TopRightX, (int)TopRightY); }
        }
        public Point BottomRight
        {
            get { return new Point((int)BottomRightX, (int)BottomRightY); }
        }
        public Point BottomLeft
        {
            get { return new Point((int)BottomLeftX, (int)BottomLeftY); }
        }
        public double Width
        {
            get
            {
                // Because BottomRightX follows the chain, a head's width runs from its own left
                // edge to the tail's right edge.
                return Math.Abs(BottomLeftX - BottomRightX);
            }
        }

        internal double Theta
        {
            get
            {
                // Equal bottom Y values give 0; otherwise the result is in degrees in (-180, 180].
                // BL (0,0) and BR (100,1) give atan2(-1, -100) ≈ -179.4. BL (10,100) and BR (10,0)
                // give atan2(100, 0) = 90, which IsVertical accepts.
                if (BottomRightY == BottomLeftY) return 0;
                var deltaX = BottomLeftX - BottomRightX;
                return (Math.Atan2(BottomLeftY - BottomRightY, deltaX) * 180 / Math.PI);
            }
        }

        internal double Height
        {
            get
            {
                // For a vertical region the height runs along X, so the X distance between the
                // bottom-left and top-left corners is used.
                if(IsVertical)
                    return Math.Abs(BottomLeftX - TopLeftX);
                return Math.Abs(BottomLeftY - TopLeftY);
            }
        }

        internal int Length
        {
            get
            {
                // Counts this node and every node after it, so an unlinked region has length 1 and
                // nodes before this one are ignored.
                var length = 1;
                var current = this;
                while(current.Next != null)
                {
                    current = current.Next;
                    length++;
                }
                return length;
            }
        }

        internal bool Linked
        {
            get
            {
                // True only for a middle node, which has neighbours on both sides.
                return Prev != null && Next != null;
            }
        }

        internal bool Unlinked
        {
            get
            {
                return Prev == null && Next == null;
            }
        }

        public ABRect() { }

        public ABRect(RectType type, string text)
        {
            Type = type;
            Text = text;
        }

        /// <summary>
        /// Merges a chain starting at this head into a new region with no links. Called on a node
        /// that has a Prev, it returns null.
        /// </summary>
        private ABRect GetMaxRect()
        {
            if (Prev != null) return null;
            var curr = this;
            // Starts from copies of the head's corners and text; BottomRightX here already
            // resolves to the tail's value.
            var retRect = new ABRect()
            {
                TopLeftX = TopLeftX,
                TopLeftY = TopLeftY,
                BottomLeftX = BottomLeftX,
                BottomLeftY = BottomLeftY,
                BottomRightX = BottomRightX,
                BottomRightY = BottomRightY,
                TopRightX = TopRightX,
                TopRightY = TopRightY,
                Text = Text != null ? Text + " " : "",
            };

            while (curr.Next != null)
            {
                curr = curr.Next;
                // Each piece gets a trailing space, so "A" then "B" yields "A B ".
                if (curr.Text != null)
                    retRect.Text += curr.Text + " ";

                else if (curr.Type == RectType.Image)
                    retRect.Text = retRect.Text ?? "";

                // BottomRightX, TopRightX and TopRightY take the largest value over the chain,
                // while BottomRightY takes the smallest.
                retRect.BottomRightX = Math.Max(curr.BottomRightX,
                        retRect.BottomRightX);
                retRect.BottomRightY = Math.Min(curr.BottomRightY,
                        retRect.BottomRightY);
                retRect.TopRightX = Math.Max(curr.TopRightX,
                        retRect.TopRightX);
                retRect.TopRightY = Math.Max(curr.TopRightY,
                        retRect.TopRightY);
            }
            return retRect;
        }

        /// <summary>
        /// Compares all eight corner values with exact double equality. b must not be null, since
        /// its members are read directly.
        /// </summary>
        public bool Equals(ABRect b)
        {
            if (TopRightY == b.TopRightY &&
                TopRightX == b.TopRightX &&
                TopLeftX == b.TopLeftX &&
                TopLeftY == b.TopLeftY &&
                BottomLeftX == b.BottomLeftX &&
                BottomLeftY == b.BottomLeftY &&
                BottomRightX == b.BottomRightX &&
                BottomRightY == b.BottomRightY)
                return true;
            else
                return false;
        }

        public int CompareTo(ABRect other)
        {
            // Orders by bottom-left X only, so sorting places regions left to right and regions
            // sharing that X compare as equal.
            return BottomLeftX.CompareTo(other.BottomLeftX);
        }
    }
}
