using System.Text;
using LanvoTec;

namespace IxneDor
{
    public partial class Cintiq_K
    {
        // The tablet's reports are ReportLength bytes each: byte 0 gives the kind (ReportID),
        // numbers are little-endian, and unused bytes are 0.
        // Input reports, read one at a time:
        //   0x01 express keys: bytes 1-2 the left side's keys, bytes 3-4 the right side's; bit n
        //        is set while key n+1 (ExpressKeys) is down. The one-sided 13HD uses bytes 1-2.
        //   0x02 touch pad: byte 1 the side (WhichSide), byte 2 where the finger is (ExpressPad).
        //   0x03 pen in proximity: bytes 1-3 the tool ID, two hex digits a byte (10 08 02 is
        //        "100802").
        //   0x04 pen out of proximity.
        //   0x05 pen: bytes 1-2 its rotation in tenths of a degree (0 to 3599), bytes 3-4 its
        //        distance in millimetres.
        // The output report, sent by SendNewDisplayCoords:
        //   0x06 screen factors: bytes 1-2 CintiqXLoc, 3-4 CintiqYLoc, 5-6 XFactor, 7-8 YFactor,
        //        byte 9 Enable (1 or 0).
        const int ReportLength = 10;

        enum ReportID
        {
            ExpressKeys = 0x01,
            ExpressPad = 0x02,
            PenProxIn = 0x03,
            PenProxOut = 0x04,
            Pen = 0x05,
            ScreenFactors = 0x06,
        }

        // The keys of each side that were down at the last report, a bit a key.
        int[] LastEKStates = new int[2];

        unsafe void InterfaceThread()
        {
            byte* report = stackalloc byte[ReportLength];
            uint read;
            ResetPenStates();
            // The tablet is gone when a read fails or gives no whole report.
            while (Module1.ReadFile(hWcmCintiq, report, ReportLength, &read, null) && read == ReportLength)
            {
                switch ((ReportID)report[0])
                {
                    case ReportID.ExpressKeys:
                        if (CintiqType() == "Cintiq 13HD")
                            HandleDTK1300_EKDATA(report);
                        else
                            HandleDTK2200_EKDATA(report);
                        break;
                    case ReportID.ExpressPad:
                        if (IxneDor_EPadDelegate != null)
                            IxneDor_EPadDelegate((ExpressKeyVals.WhichSide)report[1], (ExpressKeyVals.ExpressPad)report[2]);
                        break;
                    case ReportID.PenProxIn:
                        HandlePenProxIn(report);
                        break;
                    case ReportID.PenProxOut:
                        ResetPenStates();
                        if (IxneDor_PenProxOutDelegate != null)
                            IxneDor_PenProxOutDelegate();
                        break;
                    case ReportID.Pen:
                        HandlePenData(report);
                        break;
                }
            }
        }

        // Raises ExpressKeyEvent for each key of the side that was pressed or released since the
        // last report.
        void RaiseChangedKeys(ExpressKeyVals.WhichSide side, int keys)
        {
            int changed = keys ^ LastEKStates[(int)side];
            LastEKStates[(int)side] = keys;
            for (int key = 0; key <= (int)ExpressKeyVals.ExpressKeys.Key9; key++)
            {
                if ((changed >> key & 1) != 0 && IxneDor_EKeyDelegate != null)
                    IxneDor_EKeyDelegate(side, (ExpressKeyVals.ExpressKeys)key, (ExpressKeyVals.EKButtonState)(keys >> key & 1));
            }
        }

        unsafe void HandlePenProxIn(byte* reportBuffer)
        {
            byte[] penID = new byte[6];
            for (int i = 0; i < 3; i++)
            {
                penID[2 * i] = FourBitsToChar(reportBuffer[1 + i], 1);
                penID[2 * i + 1] = FourBitsToChar(reportBuffer[1 + i], 2);
            }
            if (IxneDor_PenProxInDelegate != null)
                IxneDor_PenProxInDelegate(new PenInfoClass { PenID = Encoding.ASCII.GetString(penID) });
        }

        unsafe void HandlePenData(byte* reportBuffer)
        {
            int angle = reportBuffer[1] | reportBuffer[2] << 8;
            int distance = reportBuffer[3] | reportBuffer[4] << 8;
            if (IxneDor_PenRotationAngleDelegate != null)
                IxneDor_PenRotationAngleDelegate(angle, distance);

            // Stops are RotSensVal apart. Turning onto another stop gives the direction of the
            // shorter way round from the last value; the first value after proximity only sets it.
            int stop = angle / RotSensVal;
            if (LastRotationValue >= 0 && stop != LastStopNum && IxneDor_PenRotationDelegate != null)
                IxneDor_PenRotationDelegate((angle - LastRotationValue + 3600) % 3600 < 1800 ?
                    ExpressKeyVals.RotationDirection.Clockwise : ExpressKeyVals.RotationDirection.CounterClockwise);
            LastStopNum = stop;
            LastRotationValue = angle;
        }

        // Sends the factors to the tablet and keeps them as the current ones.
        public unsafe void SendNewDisplayCoords(ScreenFactorClass newSFC)
        {
            byte* report = stackalloc byte[ReportLength];
            ushort[] values = { newSFC.CintiqXLoc, newSFC.CintiqYLoc, newSFC.XFactor, newSFC.YFactor };
            report[0] = (byte)ReportID.ScreenFactors;
            for (int i = 0; i < values.Length; i++)
            {
                report[1 + 2 * i] = (byte)values[i];
                report[2 + 2 * i] = (byte)(values[i] >> 8);
            }
            report[9] = (byte)(newSFC.Enable ? 1 : 0);
            uint written;
            Module1.WriteFile(hWcmCintiq, report, ReportLength, &written, null);
            theCSFC = newSFC;
        }
    }
}
