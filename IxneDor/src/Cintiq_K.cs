using System;
using System.Threading;
using System.Linq;


namespace IxneDor
{
    public partial class Cintiq_K: Cintiq
    {
        #region HID Defs
        /// <summary>
        /// Values describing the tablet's HID collection; ProductID also serves as the case label
        /// for the 21UX in CintiqType.
        /// </summary>
        enum HIDAttributes
        {
            Usage = 0x0039,
            Usage_Page = 0x000D,
            Collection = 0x0003,
            VendorID = 0x056A,
            ProductID = 0x00CC, // Cintiq 21UX = 0, 204,
        }

        #endregion


        #region Events

        public delegate void ExpressKeyHandler(LanvoTec.ExpressKeyVals.WhichSide wsSide, LanvoTec.ExpressKeyVals.ExpressKeys whichKey, LanvoTec.ExpressKeyVals.EKButtonState bs);
        /// <summary>
        /// Custom accessors route subscriptions to the private delegate field, so raising code must
        /// null-check that field before invoking it.
        /// </summary>
        public event ExpressKeyHandler ExpressKeyEvent
        {
            add { IxneDor_EKeyDelegate += value; }
            remove { IxneDor_EKeyDelegate -= value; }
        }
        ExpressKeyHandler IxneDor_EKeyDelegate;

        public delegate void ExpressPadHandler(LanvoTec.ExpressKeyVals.WhichSide wsSide, LanvoTec.ExpressKeyVals.ExpressPad epLoc);
        public event ExpressPadHandler ExpressPadEvent
        {
            add { IxneDor_EPadDelegate += value; }
            remove { IxneDor_EPadDelegate -= value; }
        }
        ExpressPadHandler IxneDor_EPadDelegate;

        public delegate void PenRotationHandler(LanvoTec.ExpressKeyVals.RotationDirection rotDirection);
        public event PenRotationHandler PenRotateEvent
        {
            add { IxneDor_PenRotationDelegate += value; }
            remove { IxneDor_PenRotationDelegate -= value; }
        }
        PenRotationHandler IxneDor_PenRotationDelegate;

        public delegate void PenProxInHandler(LanvoTec.PenInfoClass myPIC);
        public event PenProxInHandler PenProxInEvent
        {
            add { IxneDor_PenProxInDelegate += value; }
            remove { IxneDor_PenProxInDelegate -= value; }
        }
        PenProxInHandler IxneDor_PenProxInDelegate;

        public delegate void PenProxOutHandler();
        public event PenProxOutHandler PenProxOutEvent
        {
            add { IxneDor_PenProxOutDelegate += value; }
            remove { IxneDor_PenProxOutDelegate -= value; }
        }
        PenProxOutHandler IxneDor_PenProxOutDelegate;

        public delegate void PenCurrentRotationAngleHandler(float RotationAngle, float distanceMM);
        /// <summary>
        /// Reports the knob angle together with a distance in millimetres, alongside the
        /// direction-only PenRotateEvent.
        /// </summary>
        public event PenCurrentRotationAngleHandler PenRotateEventWithAngle
        {
            add { IxneDor_PenRotationAngleDelegate += value; }
            remove { IxneDor_PenRotationAngleDelegate -= value; }
        }
        PenCurrentRotationAngleHandler IxneDor_PenRotationAngleDelegate;

        #endregion

        #region Important, Non-Error-Checked Class Functions

        /// <summary>
        /// Replaces the stored device handle without closing the previous one or restarting the
        /// reader thread.
        /// </summary>
        public unsafe void sethWcmCintiqHandle(void* inhWcmCintiq)
        {
            hWcmCintiq = inhWcmCintiq;
        }

        // Return Product ID Type as ushort value
        public ushort GetPID()
        {
            return PID;
        }

        // Return as a string a Description of the tablet type
        public string CintiqType()
        {
            switch (PID)
            {

                case (int)HIDAttributes.ProductID:
                    return "Cintiq 21UX";
                    
                case 0x00F8:
                    return "Cintiq 24HD";
                  
                case 0x00FA:
                    return "Cintiq 22HD";
                    
                case 0x0304:
                    return ("Cintiq 13HD");
                   
                // Unrecognised product IDs give an empty string, so callers must treat empty as
                // unknown.
                default:
                    return "";
                    
            }
        }

        // Return as a string the tablet's Product ID Number
        public string CintiqPID()
        {
            // Gives the decimal form of the ID, so the 21UX reports "204", not "CC".
            return Convert.ToString(PID);
        }

        // Delete Wacom Thread
        public unsafe bool Deinitialize()
        {
            // The parameterless constructor never creates the thread, so there is none to stop.
            thWacomThread?.Abort();
            Module1.CloseHandle(hWcmCintiq);
            return (true);
        }

        // Return the tablet's current screen factors
        public ScreenFactorClass GetCurrentScreenFactors()
        {
            return (theCSFC);
        }

        #endregion



        #region Private Helpers

        /// <summary>
        /// Turns one nibble of Data into its uppercase hex ASCII character: pos 1 picks the high
        /// nibble, pos 2 the low nibble, and any other pos uses the whole byte unmasked. For
        /// example, 0xAB with pos 1 gives 'A' (10 + 0x37 = 0x41) and with pos 2 gives 'B'.
        /// </summary>
        private byte FourBitsToChar(byte Data, int pos)
        {
            //extract correct 4-bits from Data
            switch (pos)
            {
                //only shift right if the first 4 bits are desired
                case 1:
                    Data = (byte)(Data >> 4);
                    Data = (byte)(Data & 0x0F);
                    break;
                case 2:
                    Data = (byte)(Data & 0x0F);
                    break;
            }

            // Digits 0 to 9 map to '0' to '9' by adding 0x30, and 10 to 15 map to 'A' to 'F' by
            // adding 0x37.
            if (Data < 10)
            {
                return ((byte)(Data + 0x30));
            }
            else
            {
                return ((byte)(Data + 0x37));
            }
        }
     

        // keep a variable containing the tablet's last stop detected to know when a non-stop button was pressed
        int LastStopNum;

        // keep a variable containing the last active rotation value to know when to wait for the non-zero value to be detected for
        // the knob's stop value, to detect the direction the knob was turned; but, ignore a subsequent detected 0 value (to prevent
        // a 0-1 value sequence being detected and two msgs being sent to the calling application
        int LastRotationValue;



        
        // Sensitivity Value for Tablet Knob Rotation
        public static int RotSensVal = 450;
       

        void ResetPenStates()
        {
            LastStopNum = -1;
            LastRotationValue = -1;
        }


        unsafe void HandleDTK2200_EKDATA(byte* reportBuffer)
        {
            RaiseChangedKeys(LanvoTec.ExpressKeyVals.WhichSide.Left, reportBuffer[1] | reportBuffer[2] << 8);
            RaiseChangedKeys(LanvoTec.ExpressKeyVals.WhichSide.Right, reportBuffer[3] | reportBuffer[4] << 8);
        }

        unsafe void HandleDTK1300_EKDATA(byte* reportBuffer)
        {
            RaiseChangedKeys(LanvoTec.ExpressKeyVals.WhichSide.Left, reportBuffer[1] | reportBuffer[2] << 8);
        }

        #endregion
      

        #region Constructor/Destructor

        /// <summary>
        /// Starts the interface thread at once, so the handle and PID must be set before Start
        /// runs. Starts from the same identity screen factors as the parameterless constructor.
        /// </summary>
        public unsafe Cintiq_K(void* inhWcmCintiq, ushort inPID) : this()
        {
            hWcmCintiq = inhWcmCintiq;
            exitEvent = new ManualResetEvent(false);
            PID = inPID;

            thWacomThread = new Thread(InterfaceThread);
            // Raised priority helps tablet input get read promptly.
            thWacomThread.Priority = ThreadPriority.AboveNormal;
            thWacomThread.Start();
        }

        /// <summary>
        /// Creates an unconnected instance with a null handle and identity screen factors, scale 1
        /// and offset 0, disabled, so GetCurrentScreenFactors never returns null here.
        /// </summary>
        public unsafe Cintiq_K()
        {
            hWcmCintiq = null;
            theCSFC = new ScreenFactorClass();
            theCSFC.CintiqXLoc = 0;
            theCSFC.CintiqYLoc = 0;
            theCSFC.XFactor = 1;
            theCSFC.YFactor = 1;
            theCSFC.Enable = false;
        }


        private unsafe void* hWcmCintiq;
        private ManualResetEvent exitEvent;

        // Connect to other Cintiq DTK-2200 WacomTablet Device Attributes to this, our primary Device
        private unsafe void* hWcm24HD;
        private unsafe void* hWcm22HD;
        private unsafe void* hWcm21UX;
        private unsafe void* hWcm13HD;
        private unsafe void* connectedDevices;

        private Thread thWacomThread;

        private ScreenFactorClass theCSFC;

        private ushort PID;
        private byte NumDevices;

        #endregion

    }

    

}
