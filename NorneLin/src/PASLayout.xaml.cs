/*
 * Shows a snapshot of the primary screen on a 420 by 262 canvas, with a rectangle standing for the
 * Cintiq_K display area, sized from the product ID and placed at the stored offset. The
 * constructor captures the screen and then calls GetFactorValues, which reads the current screen
 * factors from the Cintiq_K object, fills the text boxes, builds the rectangle and wires its
 * events. Editing an offset box moves the rectangle through its TranslateTransform. Button_Click
 * parses the offsets, computes per-mille scale factors and sends the updated ScreenFactorClass
 * back through the same Cintiq_K object.
 */
using System;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Interop;
using IxneDor;

namespace NorneLin
{
    /// <summary>
    /// Interaction logic for PASLayout.xaml
    /// </summary>
    public partial class PASLayout : UserControl
    {
        /// <summary>
        /// Source of the screen factors and product ID, and the receiver of SendNewDisplayCoords.
        /// </summary>
        private Cintiq_K myWC21ux;
        private Cintiq_K myWC24hd;
        /// <summary>
        /// Replaced in GetFactorValues by the object's current factors; Button_Click writes into
        /// this instance before sending it.
        /// </summary>
        private ScreenFactorClass theSFC;
        /// <summary>
        /// Tablet resolution in pixels, set by the product-ID switch and used both for the
        /// rectangle size and for the scale factors.
        /// </summary>
        private double CintiqHeight;
        private double CintiqWidth;
        private double CurrentScreenHeight = SystemParameters.PrimaryScreenHeight;
        private double CurrentScreenWidth = SystemParameters.PrimaryScreenWidth;

        private Rectangle PASRectangle; 

        /// <summary>
        /// Both points are relative to this control, not to the canvas.
        /// </summary>
        private Point MouseDownLocation;
        private Point MouseUpLocation;
        /// <summary>
        /// Taken relative to the rectangle, and only when the button is released.
        /// </summary>
        private Point MouseDownLocationOnRect;

        /// <summary>
        /// Set by a left press on the rectangle and cleared on release.
        /// </summary>
        private bool ClickedMouseOnRectangle;

        private Thickness PASRectThickness;

        public delegate void PASRectangle_MouseDownHandler(object sender, MouseEventArgs e);
        /// <summary>
        /// Canvas size used when scaling the tablet resolution down to the preview.
        /// </summary>
        private const int displayCanvasHeight = 262;
        private const int displayCanvasWidth = 420;
        
        public PASLayout(Cintiq_K velreBexRef, ScreenFactorClass mySF)
        {
            // Must run first, because DisplayImg and the text boxes are created from the XAML.
            InitializeComponent();
            myWC21ux = velreBexRef;
            DisplayImg.BeginInit();
            DisplayImg.Source = CopyPrimaryScreen();
            DisplayImg.EndInit();
            theSFC = mySF;
            // Runs after myWC21ux is set, because it reads factors and the product ID from it.
            GetFactorValues();
            MouseUpLocation.X = 0;
            MouseUpLocation.Y = 0;
        }

        /// <summary>
        /// Snapshot of the primary screen from its top-left corner, used as the canvas background.
        /// The Bitmap and its GDI handle are freed on return, and the BitmapSource holds its own
        /// copy of the pixels.
        /// </summary>
        private static BitmapSource CopyPrimaryScreen()
        {
                // Sizes are cast to int, so fractional screen dimensions are truncated.
                using (var originalBitmap = new System.Drawing.Bitmap(
            (int)SystemParameters.PrimaryScreenWidth,
            (int)SystemParameters.PrimaryScreenHeight,
            System.Drawing.Imaging.PixelFormat.Format32bppArgb))
                {
                    using (var g = System.Drawing.Graphics.FromImage(originalBitmap))
                    {
                        g.CopyFromScreen(0, 0, 0, 0, originalBitmap.Size);
                        // GetHbitmap makes a separate GDI bitmap that the Bitmap's disposal does
                        // not free, hence the DeleteObject call below.
                        IntPtr hBitmap = originalBitmap.GetHbitmap();
                        BitmapSource screen = Imaging.CreateBitmapSourceFromHBitmap(
                            hBitmap,
                            IntPtr.Zero, System.Windows.Int32Rect.Empty,
                            BitmapSizeOptions.FromEmptyOptions());
                        DeleteObject(hBitmap);
                        return screen;
                    }
                }
            }

        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

            

        
                

        /// <summary>
        /// Each call builds a new rectangle, adds it to the canvas and attaches the text box
        /// handlers.
        /// </summary>
        public void GetFactorValues()
        {
            theSFC = myWC21ux.GetCurrentScreenFactors();

            txtOffsetX.Text = theSFC.CintiqXLoc.ToString();
            txtOffsetY.Text = theSFC.CintiqYLoc.ToString();
            txtPixelsX.Text = SystemParameters.PrimaryScreenWidth.ToString();
            txtPixelsY.Text = SystemParameters.PrimaryScreenHeight.ToString();
            
            sfEnable.IsChecked = theSFC.Enable;

            PASRectangle = new Rectangle();
            // Product 0xcc gives 1600 by 1200 and 0xf8 gives 1920 by 1200.
            switch (myWC21ux.GetPID())
            {
                case 0xcc:
                    CintiqHeight = 1200.0;
                    CintiqWidth = 1600.0;

                    break;
                case 0xf8:
                    CintiqHeight = 1200.0;
                    CintiqWidth = 1920.0;

                    break;
            }
            
            // For 0xcc on a 1920 by 1080 screen, the width is 420 / (1920 / 1600) = 350 and the
            // height is 262 / (1080 / 1200) ≈ 291.1.
            PASRectangle.Width = (displayCanvasWidth / (SystemParameters.PrimaryScreenWidth / CintiqWidth));
            PASRectangle.Height = (displayCanvasHeight / (SystemParameters.PrimaryScreenHeight / CintiqHeight));
            PASRectangle.StrokeThickness = 1.0;
            PASRectangle.Opacity = .85;

            PASRectangle.Stroke =
                new SolidColorBrush(Color.FromRgb(255, 0x00, 0x00));
            PASRectangle.Fill =
                new SolidColorBrush(Color.FromArgb(255, 0x97, 0x97, 0x97));

            PASRectangle.RenderTransformOrigin = new Point(0.5, 0.5);
            // The stored offsets are used directly as canvas units for the initial position.
            PASRectangle.RenderTransform = new TranslateTransform(theSFC.CintiqXLoc, theSFC.CintiqYLoc);

            //Setting Callbacks
            PASRectangle.MouseLeftButtonDown += new MouseButtonEventHandler(PASRectangle_MouseLeftButtonDown);
            PASRectangle.MouseMove += new MouseEventHandler(PASRectangle_MouseMove);
            PASRectangle.MouseLeftButtonUp += new MouseButtonEventHandler(PASRectangle_MouseLeftButtonUp);
            
            //Add rectangle to the canvas
            DisplayCanvas.Children.Add(this.PASRectangle);



            //Setup callbacks for TextBoxes
            this.txtOffsetX.TextChanged += new
                TextChangedEventHandler(txtOffsetX_TextChanged);
            // The handler named txtPixelsY_TextChanged reads txtOffsetY and moves the rectangle
            // vertically. Both handlers are attached after the boxes were filled at the top, so
            // that first fill does not run them.
            this.txtOffsetY.TextChanged += new
                 TextChangedEventHandler(txtPixelsY_TextChanged);
        }


        private void PASRectangle_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            MouseDownLocation = e.GetPosition(this);
            ClickedMouseOnRectangle = true;
        }



        private void PASRectangle_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed
                && ClickedMouseOnRectangle)
            {
                
            }
        }

        private void PASRectangle_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            
            // Release position, relative to this control.
            this.MouseUpLocation = e.GetPosition(this);
            this.MouseDownLocationOnRect = e.GetPosition(this.PASRectangle);

            ClickedMouseOnRectangle = false;
        }



        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Empty text or a value above 65535 is refused, and nothing is sent. PreviewTextInput
            // only limits typed characters to digits.
            ushort offsetX, offsetY;
            if (!UInt16.TryParse(txtOffsetX.Text, out offsetX) || !UInt16.TryParse(txtOffsetY.Text, out offsetY))
                return;
            theSFC.CintiqXLoc = offsetX;
            theSFC.CintiqYLoc = offsetY;
            // Per-mille factors: a 1920 by 1080 screen with a 1600 by 1200 tablet gives XFactor
            // 1920000 / 1600 = 1200 and YFactor 1080000 / 1200 = 900.
            theSFC.YFactor = (UInt16)((SystemParameters.PrimaryScreenHeight * 1000)/CintiqHeight);
            theSFC.XFactor = (UInt16)((SystemParameters.PrimaryScreenWidth * 1000)/CintiqWidth);
            theSFC.Enable = (bool)sfEnable.IsChecked;

            // Sends the updated offsets, factors and enable flag back through the Cintiq_K object.
            myWC21ux.SendNewDisplayCoords(theSFC);
        }

        private void txtPixelsY_TextChanged(object sender, TextChangedEventArgs e)
        {
            if(int.TryParse(txtOffsetY.Text, out int offsetY)){
                // The cast holds because only TranslateTransforms are assigned to this rectangle.
                // X is kept and only Y changes. Text that does not parse leaves the rectangle
                // where it is.
                PASRectangle.RenderTransform = new TranslateTransform(((TranslateTransform)PASRectangle.RenderTransform).X, offsetY);
            }
        }

        private void txtOffsetX_TextChanged(object sender, TextChangedEventArgs e)
        {

            if (int.TryParse(txtOffsetX.Text, out int offsetX))
            {
                // Same as the Y handler, but only X changes.
                PASRectangle.RenderTransform = new TranslateTransform(offsetX, ((TranslateTransform)PASRectangle.RenderTransform).Y);
            }
        }

        private void txtOffsetY_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        //Validators

        private void txtOffsetX_PreviewTextInput(object sender,
            TextCompositionEventArgs e)
        {
            // Marking the event handled drops the typed characters, so only digits reach the box.
            e.Handled = !IsTextAllowed(e.Text);
        }

        private void txtOffsetY_PreviewTextInput(object sender, 
            TextCompositionEventArgs e)
        {
            e.Handled = !IsTextAllowed(e.Text);
        }

        private static bool IsTextAllowed(string text)
        {
            Regex regex = new Regex("[^0-9]+"); //regex that matches disallowed text
            // The pattern finds any run of non-digits: "12a" returns false and "120" true, and an
            // empty string also passes.
            return !regex.IsMatch(text);
        }
    }
}
