using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Drawing.Drawing2D;
using System.Collections.Generic;

namespace AlneNex.Controls {
    public class Throbber : System.Windows.Forms.UserControl {

        #region Private Members
        private byte mNumberOfSegments;
        private float mSegmentHeight;
        private Color mColourFrom, mColourTo;
        private bool mAutoStart;

        private List<Color> mColours = new List<Color>();
        private List<Segment> mSegments = new List<Segment>();
        private double mGap = 2d;
        private float mRadius = 0f;
        #endregion

        #region Drawing Methods

        /// <summary>
        /// Method to draw the Throbber control
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);

            // Set the Graphics objects setting
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            // Draw the outer segments
            foreach (Segment s in mSegments) {
                // ColourIndex must stay below mColours.Count. Any change to the segment count must
                // rebuild mColours as well.
                using (SolidBrush brush = new SolidBrush(mColours[s.ColourIndex])) {
                    e.Graphics.FillPath(brush, s.Path);
                }
            }

            // Draw the text
            if (!string.IsNullOrEmpty(Text)) {
                using (StringFormat drawFormat = new StringFormat(StringFormat.GenericTypographic)) {
                    using (SolidBrush drawBrush = new SolidBrush(this.ForeColor)) {
                        drawFormat.Alignment = StringAlignment.Center;
                        drawFormat.LineAlignment = StringAlignment.Center;
                        e.Graphics.DrawString(Text, this.Font, drawBrush, this.ClientRectangle, drawFormat);
                    }
                }
            }
        }

        /// <summary>
        /// Method to define which colours to use
        /// </summary>
        /// <param name="ColourFrom">Starting colour</param>
        /// <param name="ColourTo">Finishing Colour</param>
        /// <param name="Steps">number of steps</param>
        /// <returns>List of colours</returns>
        public List<Color> DefineColours(Color ColourFrom, Color ColourTo, int Steps) {
            List<Color> l = new List<Color>();
            int iR1 = ColourFrom.R;
            int iG1 = ColourFrom.G;
            int iB1 = ColourFrom.B;
            int iR2 = ColourTo.R;
            int iG2 = ColourTo.G;
            int iB2 = ColourTo.B;
            int r = 0, g = 0, b = 0;
            for (int i = 0; i <= Steps - 1; i++) {
                // Linear blend that never reaches ColourTo. With Red to Black over 8 steps, red
                // runs 255, 223, 191, …, 32, since i stops at Steps - 1. Convert.ToInt32 rounds
                // halves to even. Steps of 0 or less give an empty list.
                r = iR1 + Convert.ToInt32(((double)(i * (iR2 - iR1)) / Steps));
                g = iG1 + Convert.ToInt32(((double)(i * (iG2 - iG1)) / Steps));
                b = iB1 + Convert.ToInt32(((double)(i * (iB2 - iB1)) / Steps));
                l.Add(Color.FromArgb(r, g, b));
            }
            return l;
        }

        /// <summary>
        /// Method to calculate the points of the circle
        /// </summary>
        public void DefineSegments() {
            int XCentre = Convert.ToInt32(this.ClientSize.Width * 0.5);
            int YCentre = Convert.ToInt32(this.ClientSize.Height * 0.5);
            // A radius of 0 or less fits the circle to the smaller half of the client area. For
            // example, 100x60 gives centres 50,30 and r = 30.
            double r = Radius <= 0 ? ((XCentre > YCentre) ? YCentre : XCentre) : Radius;
            double iSegmentSize = 360d / NumberOfSegments;
            // SegmentHeight is a fraction of the radius. For example, r = 50 and 0.25 give 12.5,
            // which rounds to 12 pixels.
            int iThickness = Convert.ToInt32(r * mSegmentHeight);
            int colourIndex = 0;

            // Old paths are disposed before the list is rebuilt. The new segments start at indices
            // 0..n-1, so each rebuild restarts the colour rotation.
            foreach (Segment s in mSegments) s.Path.Dispose();
            mSegments.Clear();
            // The loop ends on the segment count, not on the angle, so exactly NumberOfSegments
            // segments are built. With 0 segments the size is infinite, but no segment is made.
            for (double d = 0; colourIndex < NumberOfSegments; d += iSegmentSize) {
                List<PointF> points = new List<PointF>();
                List<PointF> p1 = new List<PointF>();
                List<PointF> p2 = new List<PointF>();

                // Gap is in degrees and is trimmed from both ends of each segment. Points are
                // sampled every 0.1 degree.
                for (double i = 0 + mGap; i <= iSegmentSize - mGap; i = i + 0.1) {
                    PointF p = CalculatePoint(d + i, Convert.ToSingle(r), XCentre, YCentre);
                    PointF p0 = CalculatePoint(d + (iSegmentSize - i), Convert.ToInt32(r - iThickness), XCentre, YCentre);
                    p1.Add(p);
                    p2.Add(p0);
                }
                points.AddRange(p1.ToArray());
                // The inner arc is added in reverse angle order, so the polygon runs out along the
                // outer arc and back along the inner one without its edges crossing.
                points.AddRange(p2.ToArray());

                GraphicsPath GP = new GraphicsPath();
                GP.AddPolygon( points.ToArray() );
                mSegments.Add(new Segment(GP, colourIndex));
                colourIndex++;
            }
        }

        /// <summary>
        /// Method to calculate an X and Y based on 360 degree, centre point and radius.
        /// </summary>
        /// <param name="Degrees">Current angle in Degrees</param>
        /// <param name="Radius">The radius of the circle</param>
        /// <param name="XCentre">The center point of the X value of the circle</param>
        /// <param name="YCentre">The center point of the Y value of the circle</param>
        /// <returns></returns>
        private PointF CalculatePoint(double Degrees, float Radius, int XCentre, int YCentre) {
            // Converts degrees to radians (pi / 180). Y grows downward on screen, so rising angles
            // run clockwise.
            double angle = 0.017453292519943295 * Degrees;
            double X = Math.Cos(angle) * Radius + XCentre;
            double Y = Math.Sin(angle) * Radius + YCentre;
            return new PointF( Convert.ToSingle(X), Convert.ToSingle(Y) );
        }
        #endregion

        #region Auto Events
        /// <summary>
        /// Method to decide of the control should auto start
        /// </summary>
        private void Throbber_Load(object sender, EventArgs e) {
            // Keeps the animation from running in the designer.
            if (!this.DesignMode) {
                if (this.mAutoStart) {
                    timer1.Enabled = true;
                    timer1.Start();
                }
            }
        }

        /// <summary>
        /// Method to turn the segments colour index
        /// </summary>
        private void Timer1_Tick(object sender, EventArgs e) {
            // Cycle each segment's colour index
            if ((mSegments != null) && (mSegments.Count > 0)) {
                foreach (Segment segment in mSegments) {
                    // Each index steps down by one and wraps from 0 to Count - 1. This keeps it
                    // inside mColours, whose length is always set from mSegments.Count.
                    if (segment.ColourIndex == 0)
                        segment.ColourIndex = mSegments.Count - 1;
                    else
                        segment.ColourIndex--;
                }
                this.Refresh();
            }
        }
        #endregion

        #region Drawing
        private System.Threading.Timer mTimer = null;
        
        /// <summary>
        /// Method to deal with the timer
        /// </summary>
        private void Timer_Tick(object state) {
            // Cycle each segment's colour index
            if ((mSegments != null) && (mSegments.Count > 0)) {
                foreach (Segment segment in mSegments) {
                    if (segment.ColourIndex == 0)
                        segment.ColourIndex = mSegments.Count - 1;
                    else
                        segment.ColourIndex--;
                }
                // This callback runs off the UI thread, so Refresh is marshalled through Invoke.
                this.Invoke((MethodInvoker)delegate {
                    this.Refresh();
                });
            }
        }

        /// <summary>
        /// Private helper class
        /// </summary>
        private class Segment {
            public Segment(GraphicsPath Path, int ColourIndex) {
                this.Path = Path;
                this.ColourIndex = ColourIndex;
            }
            public GraphicsPath Path { get; set; }
            public int ColourIndex;
        }
        #endregion

        #region Overrides
        protected override void OnResize(EventArgs e) {
            base.OnResize( e );

            DefineSegments();
            // The colour list is rebuilt after the segments so that it matches the new segment
            // count.
            this.mColours = DefineColours(mColourFrom, mColourTo, this.mSegments.Count);
        }

        #endregion

        #region Public Properties

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public override string Text {
            get {
                return base.Text;
            }
            set {
                // Refreshing repaints the centred text at once.
                base.Text = value;
                this.Refresh();
            }
        }

        [System.ComponentModel.Category("Apperance"), System.ComponentModel.DisplayName("Segment Height"), System.ComponentModel.Description("Sets the height of each segment")]
        public float SegmentHeight {
            get {
                return mSegmentHeight;
            }
            set {
                // Values outside 0.1..1 are silently ignored.
                if (value < 0.1) return;
                if (value > 1) return;
                mSegmentHeight = value;
                DefineSegments();
                this.Refresh();
            }
        }

        [System.ComponentModel.Category("Apperance"), System.ComponentModel.Description("Sets the space between an individual segment")]
        public double Gap {
            get {
                return mGap;
            }
            set {
                // Values outside 1..10 are ignored. An equal value skips the rebuild.
                if (value < 1) return;
                if (value > 10) return;
                if (mGap != value) {
                    mGap = value;
                    DefineSegments();
                    this.Refresh();
                }
            }
        }

        [System.ComponentModel.Category("Apperance"), System.ComponentModel.DisplayName("Number of Segments"), System.ComponentModel.Description("Set the number of segments you want to see. Maximum = 25")]
        public byte NumberOfSegments {
            get {
                return mNumberOfSegments;
            }
            set {
                // Values above 25 are ignored. Both segments and colours are rebuilt because the
                // count changes.
                if (value > 25) return;
                if (mNumberOfSegments != value) {
                    mNumberOfSegments = value;
                    DefineSegments();
                    this.mColours = DefineColours(mColourFrom, mColourTo, this.mSegments.Count);
                    this.Refresh();
                }
            }
        }

        [System.ComponentModel.Category("Apperance"), System.ComponentModel.Description("Sets the starting colour of the throbber")]
        public Color ColourFrom {
            get {
                return mColourFrom;
            }
            set {
                if (mColourFrom != value) {
                    mColourFrom = value;
                    // Colours are only rebuilt once segments exist. Otherwise they are built later
                    // with the segment count.
                    if ((mSegments != null) && (mSegments.Count > 0)) {
                        mColours = DefineColours(mColourFrom, mColourTo, mSegments.Count);
                        this.Refresh();
                    }
                }
            }
        }

        [System.ComponentModel.Category("Apperance"), System.ComponentModel.Description("Sets the finishing colour of the throbber")]
        public Color ColourTo {
            get {
                return mColourTo;
            }
            set {
                if (mColourTo != value) {
                    mColourTo = value;
                    if ((mSegments != null) && (mSegments.Count > 0)) {
                        mColours = DefineColours(mColourFrom, mColourTo, mSegments.Count);
                        this.Refresh();
                    }
                }
            }
        }

        public bool AutoStart {
            get { return mAutoStart; } 
            set { mAutoStart = value; }
        }

        public float Radius { 
            get { return mRadius; }
            set {
                // Values wider than the control are ignored. A value of 0 or less falls back to
                // fitting the client area.
                if (value > this.Width) return;
                mRadius = value;
                DefineSegments();
                this.Refresh();
            }
        }

        /// <summary>
        /// This hides the base Size, so it only runs through a Throbber reference. OnResize covers
        /// all other resizes.
        /// </summary>
        public new System.Drawing.Size Size {
            get { return base.Size; }
            set {
                base.Size = value;
                DefineSegments();
                this.Refresh();
            }
        }

        #endregion

        #region Public Methods
        public void Start() {
            // Always sets Enabled and calls Start together. Stop mirrors this.
            timer1.Enabled = true;
            timer1.Start();
        }

        public void Stop() {
            timer1.Enabled = false;
            timer1.Stop();
        }
        #endregion

        #region Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Timer timer1;

        /// <summary>
        /// Constructor
        /// </summary>
        public Throbber() {
            // The segments are set before InitializeComponent, whose auto scaling resizes the control.
            this.NumberOfSegments = 8;
            // When NumberOfSegments is set here, mSegmentHeight is still 0, so those first paths
            // have no thickness. The call below rebuilds them.
            InitializeComponent();

            SetStyle( ControlStyles.UserPaint, true );
            SetStyle( ControlStyles.AllPaintingInWmPaint, true );
            SetStyle( ControlStyles.OptimizedDoubleBuffer, true );
            // Repaints the whole control after a resize, because the segment geometry depends on
            // the client size.
            SetStyle( ControlStyles.ResizeRedraw, true );
            UpdateStyles();

            this.mGap = 2;
            this.mSegmentHeight = 0.25f;
            this.mColourFrom = Color.Red;
            this.mColourTo = Color.Black;
            this.mAutoStart = false;
            // Rebuilt now that SegmentHeight and Gap are set.
            DefineSegments();
            this.mColours = DefineColours(Color.Red, Color.Black, this.mSegments.Count);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer( this.components );
            this.SuspendLayout();

            this.timer1.Tick += new System.EventHandler(Timer1_Tick);

            // Throbber
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Name = "Throbber";
            this.Load += new System.EventHandler( Throbber_Load );
            this.ResumeLayout( false );
        }
        #endregion
    }
}
