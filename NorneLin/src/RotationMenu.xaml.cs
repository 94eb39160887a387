namespace NorneLin {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Media;
    using System.Windows.Shapes;

    /// <summary>
    /// Interaction logic for RotationMenu.xaml
    /// </summary>
    public partial class RotationMenu : Window {
        public delegate void AngleRenderCallback(float angle, float distance);

        public delegate void RotationMenuDisplay();

        #region Private Members
        private float ang1;
        private float ang2 = -1;
        private float ang3 = -1;
        private float ang4 = -1;
        
        public Boolean HILO = false;

        private float high = -1;
        private float low = -1;

        List<string> _stopLabels;
        List<Point> _stopPoints;
        int _numberOfStops;

        private Point midPoint;
        private double ThetaVal;
        private int _radius;

        #endregion
        #region Constructor
        /// <summary>
        /// StopLabels needs at least numberOfStops entries, or drawStops throws when it reaches the
        /// missing label.
        /// </summary>
        public RotationMenu(int numberOfStops, List<string> StopLabels) {
            InitializeComponent();

            _stopLabels = StopLabels;
            _numberOfStops = numberOfStops;
            _stopPoints = new List<Point>(_numberOfStops);

            // This is the angle between stops in radians: 4 stops give π/2, which is 90 degrees.
            ThetaVal = 2 * Math.PI / _numberOfStops;
            midPoint.X = MainCircle.Width / 2;
            midPoint.Y = MainCircle.Height / 2;
            _radius = (int)(MainCircle.Height / 2);

            //Set the rotation so it is at zero point.
            // rotateMain later sets 90 - ang, so this matches an angle of zero.
            MainCircle.RenderTransform = new RotateTransform(90, midPoint.X, midPoint.Y);
            
        }
        #endregion
        #region Draw Stops

        /// <summary>
        /// Appends lines, labels and points on every call without clearing them, so it must run
        /// only once.
        /// </summary>
        private void drawStops() {
            //Draw the stop labels and lines

            for (int i = 0; i < _numberOfStops; i++) {
                Point ptEndCircle = PointOnCircle(midPoint, i * ThetaVal, _radius);
                //Draw line
                Line l = new Line();
                l.Stroke = new SolidColorBrush(Color.FromRgb(0, 0, 0));
                l.StrokeThickness = 1.0;
                l.Visibility = Visibility.Visible;
                l.X1 = midPoint.X;
                l.Y1 = midPoint.Y; 
                l.X2 = ptEndCircle.X;
                l.Y2 = ptEndCircle.Y;
                l.SnapsToDevicePixels = true;

                _stopPoints.Add(ptEndCircle);

                TextBlock t = new TextBlock();
                t.Text = _stopLabels[i];
                
                t.FontFamily=new FontFamily("Verdana");
                t.FontSize=16.0;
                t.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                t.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                t.TextAlignment = TextAlignment.Center;
                // Labels sit half a step past their line at three quarters of the radius. With 4
                // stops, label 0 is at 45 degrees and 150 pixels from the centre.
                Point textPos = PointOnCircle(midPoint, i * ThetaVal + ThetaVal * .5, _radius * .75);
                Point origin = new Point(t.ActualWidth / 2.0, t.ActualHeight / 2.0);
                // Measure and Arrange fill ActualWidth and ActualHeight, which are used below to
                // centre the label on textPos.
                t.Measure(new Size(System.Double.PositiveInfinity, System.Double.PositiveInfinity));
                t.Arrange(new Rect(0, 0, t.DesiredSize.Width, t.DesiredSize.Height));
                MainCircle.Children.Add(t);  //Needed for t.Width and t.Height to be set.
                MainCircle.Children.Add(l);

                t.RenderTransformOrigin = new Point(0.5, 0.5);  //Needed because rotation and alignmentis odd otherwise.

                double left = textPos.X - t.ActualWidth / 2;
                double top = textPos.Y - t.ActualHeight / 2;

                t.Margin = new Thickness(left, top, 0, 0);
                double textRotAngle = 57.29577951308232 * (i * ThetaVal + ThetaVal * .5);  //Convert from Radians to Degrees.

                //Rotate Text back so it is read horizontal rather than rotated.
                t.RenderTransform = new RotateTransform(90 + textRotAngle, origin.X, origin.Y);
            }
        }


        /// <summary>
        /// Calculate a point on a circle.
        /// </summary>
        /// <param name="midPoint">Point at the center of the circle, where the radius will be calculated from</param>
        /// <param name="Radians">angle in Radians</param>
        /// <param name="Radius">distance from the center, in pixels?</param>
        /// <returns></returns>
        private Point PointOnCircle(Point midPoint, double Radians, double Radius) {
            double Xcoord = midPoint.X + Radius * Math.Cos(Radians);
            double Ycoord = midPoint.Y + Radius * Math.Sin(Radians);
            return new Point(Xcoord, Ycoord);
        }
        #endregion
        
        #region Rotation Calculations
        /// <summary>
        /// A value of -1 in ang2 marks an empty history. The first call seeds ang2 to ang4 with the
        /// angle and leaves ang1 unchanged.
        /// </summary>
        public void setRotationAngle(float angle, float distance) {
            if (ang2 == -1) {
                ang2 = angle;
                ang3 = angle;
                ang4 = angle;
            } else {
                ang4 = ang3;
                ang3 = ang2;
                ang2 = ang1;
                ang1 = angle;
            }
            // Queued on the window's dispatcher so callers on other threads can update it. Both
            // values are divided by ten, so 900 arrives as 90.
            Dispatcher.BeginInvoke( new RotationMenu.AngleRenderCallback(rotateMain),  angle/10, distance/10);
        }

        /// <summary>
        /// Show or hide the menu depending on shouldShow.
        /// </summary>
        /// <param name="shouldShow">true if the menu should be shown, false if it should be hidden</param>
        public void ShowRotationMenu(bool shouldShow) {
            if (shouldShow) {
                // Show and Hide are queued on the dispatcher, so this may be called from any
                // thread.
                Dispatcher.BeginInvoke(new RotationMenuDisplay(base.Show));
            } else {
                Dispatcher.BeginInvoke(new RotationMenuDisplay(base.Hide));
            }
        }

        ///Set the rotation of the rotation menu.
        public void rotateMain(float ang, float distance){
            
            // While HILO is set, high and low widen to the smallest and largest ang seen (30, 10,
            // 50 give low 10, high 50). A call with HILO clear resets both to -1.
            if (HILO) {
                if (high == -1) {
                    low = ang;
                    high = ang;
                } else {
                    low = (ang < low) ? ang : low;
                    high = (ang > high) ? ang : high; 
                }
            } else {
                high = -1;
                low = -1;
            }


            label1.Content = distance.ToString();
            label2.Content = high.ToString();
            label3.Content = low.ToString();

            // Positive angles turn clockwise, so a larger ang turns the circle counter-clockwise.
            // An ang of 0 restores the initial 90.
            MainCircle.RenderTransform = new RotateTransform(90 - ang, midPoint.X, midPoint.Y);
        }

        
        #endregion

        private void Window_Loaded(object sender, RoutedEventArgs e) {drawStops();}    


    }
}
