using System.Drawing;
using System.Windows.Forms;

namespace AlneNex.Controls._ScrollBar
{
    /// <summary>
    /// The Draw event arguments that accompany a Paint() event.
    /// </summary>
    public class DrawScrollBarEventArgs
    {
        /// <summary>
        /// Holds the graphics object used to draw the scroll bar.
        /// </summary>
        private System.Drawing.Graphics mGraphics;

        /// <summary>
        /// Holds the orientation of the scroll bar.
        /// </summary>
        private ScrollOrientation mOrientation;

        /// <summary>
        /// Holds the colour of the tracks.
        /// </summary>
        private System.Drawing.Color mTrackColour;
        /// <summary>
        /// Holds the bounds of the upper track.
        /// </summary>
        private System.Drawing.Rectangle mTrackUpperBounds;
        /// <summary>
        /// Holds the bounds of the lower track.
        /// </summary>
        private System.Drawing.Rectangle mTrackLowerBounds;

        /// <summary>
        /// Holds the background colour of the arrows.
        /// </summary>
        private System.Drawing.Color mArrowbackGroundColour;
        /// <summary>
        /// Holds the glyph colour of the arrows.
        /// </summary>
        private System.Drawing.Color mArrowGlyphColour;
        /// <summary>
        /// Holds the bounds of the upper arrow.
        /// </summary>
        private System.Drawing.Rectangle mArrowUpperBounds;
        /// <summary>
        /// Holds the bounds of the lower arrow.
        /// </summary>
        private System.Drawing.Rectangle mArrowLowerBounds;

        /// <summary>
        /// Holds the background colour of the thumb.
        /// </summary>
        private System.Drawing.Color mThumbBackgroundColour;
        /// <summary>
        /// Holds the bounds of the thumb.
        /// </summary>
        private System.Drawing.Rectangle mThumbBounds;

        /// <summary>
        /// Constructor for DrawScrollBarEventArgs class.
        /// </summary>
        public DrawScrollBarEventArgs(System.Drawing.Graphics graphics, ScrollOrientation orientation,
                                      System.Drawing.Color trackcolour, System.Drawing.Rectangle trackupperbounds, System.Drawing.Rectangle tracklowerbounds,
                                      System.Drawing.Color arrowbackgroundcolour, System.Drawing.Color arrowglyphcolour,
                                      System.Drawing.Rectangle arrowupperbounds, System.Drawing.Rectangle arrowlowerbounds,
                                      System.Drawing.Color thumbbackgroundcolour, System.Drawing.Rectangle thumbbounds)
        {
            // Holds everything ScrollBarRenderer needs, so a handler can draw the tracks, arrows
            // and thumb individually or in any order.
            this.mGraphics = graphics;
            this.mOrientation = orientation;

            this.mTrackColour = trackcolour;
            this.mTrackUpperBounds = trackupperbounds;
            this.mTrackLowerBounds = tracklowerbounds;

            this.mArrowbackGroundColour = arrowbackgroundcolour;
            this.mArrowGlyphColour = arrowglyphcolour;
            this.mArrowUpperBounds = arrowupperbounds;
            this.mArrowLowerBounds = arrowlowerbounds;

            this.mThumbBackgroundColour = thumbbackgroundcolour;
            this.mThumbBounds = thumbbounds;
        }

        /// <summary>
        /// Draws the tracks of the control, allows us to do so by explicity calling there to be a redraw.  A flexible API based on setter/getter.
        /// </summary>
        public void DrawTracks()
        {
            // The two tracks share one colour. They are drawn with the bounds captured at
            // construction.
            ScrollBarRenderer.DrawTracks(this.mGraphics, this.mOrientation, this.mTrackColour, this.mTrackUpperBounds, this.mTrackLowerBounds);
        }

        /// <summary>
        /// Draws the Arrows of the control, allows us to do so by explicity calling there to be a redraw.  A flexible API based on setter/getter.
        /// </summary>
        public void DrawArrows()
        {
            // Both arrows use the same background and glyph colours.
            ScrollBarRenderer.DrawArrows(this.mGraphics, this.mOrientation, this.mArrowbackGroundColour, this.mArrowGlyphColour, this.mArrowUpperBounds, this.mArrowLowerBounds);
        }

        /// <summary>
        /// Draws the Thumb of the control, allows us to do so by explicity calling there to be a redraw.  A flexible API based on setter/getter.
        /// </summary>
        public void DrawThumb()
        {
            // The thumb is drawn with the single thumb colour inside its captured bounds.
            ScrollBarRenderer.DrawThumb(this.mGraphics, this.mOrientation, this.mThumbBackgroundColour, this.mThumbBounds);
        }

        /// <summary>
        /// Property for accessing the Graphics element.
        /// </summary>
        public Graphics Graphics { get { return this.mGraphics; } }
        /// <summary>
        /// Property for accessing the orientation.
        /// </summary>
        public ScrollOrientation Orientation { get { return this.mOrientation; } }
        /// <summary>
        /// Property for accessing the bounds of the upper track.
        /// </summary>
        public Rectangle TrackUpperBounds { get { return this.mTrackUpperBounds; } }
        /// <summary>
        /// Property for accessing the bounds of the lower track.
        /// </summary>
        public Rectangle TrackLowerBounds { get { return this.mTrackLowerBounds; } }
        /// <summary>
        /// Property for accessing the bounds of the upper arrow.
        /// </summary>
        public Rectangle ArrowUpperBounds { get { return this.mArrowUpperBounds; } }
        /// <summary>
        /// Property for accessing the bounds of the lower arrow.
        /// </summary>
        public Rectangle ArrowLowerBounds { get { return this.mArrowLowerBounds; } }
        /// <summary>
        /// Property for accessing the bounds of the thumb.
        /// </summary>
        public Rectangle ThumbBounds { get { return this.mThumbBounds; } }
    }
}
