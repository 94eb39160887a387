using System;
using IxneDor;
using LanvoTec;
using NorneLin;

// Opens the tablet at the path given, as a caller on Windows opens the device, prints what it
// hears, sends one set of screen factors, and stops when Enter is pressed.
static class Program
{
    static unsafe int Main(string[] args)
    {
        if (args.Length != 2)
        {
            Console.WriteLine("usage: mono Example.exe TABLET PRODUCT_ID (such as 0x00F8)");
            return 1;
        }
        // Share mode 0: no other handle can open the tablet while this one is open.
        void* handle = Module1.CreateFile(args[0], Module1.GENERIC_READ | Module1.GENERIC_WRITE, 0, null, Module1.OPEN_EXISTING, 0, null);
        if (handle == (void*)-1)
        {
            Console.WriteLine("cannot open " + args[0]);
            return 1;
        }
        // Base 16 accepts an optional 0x prefix, so both "00F8" and "0x00F8" give 248. A bad digit
        // throws FormatException, and anything above FFFF throws OverflowException.
        ushort pid = Convert.ToUInt16(args[1], 16);
        ExpressKeySettings settings = new ExpressKeySettings(pid);
        settings.Initialize(false);
        EMRDevice pens = new EMRDevice();

        Cintiq_K tablet = new Cintiq_K(handle, pid);
        // The label is looked up only on a press, with the side's enum value as the first index.
        tablet.ExpressKeyEvent += (side, key, state) => Console.WriteLine("key {0} {1} {2}{3}", side, key, state,
            state == ExpressKeyVals.EKButtonState.Pressed ? ": " + settings.TabletEKs[(int)side, ExpressKeyVals.ButtonValue(key)].ExpressKeyLabel : "");
        tablet.ExpressPadEvent += (side, location) => Console.WriteLine("pad {0} {1}", side, location);
        tablet.PenProxInEvent += pen => Console.WriteLine("pen in {0}: {1}", pen.PenID, pens.GetDefaultEMRName(pen.PenID));
        tablet.PenProxOutEvent += () => Console.WriteLine("pen out");
        tablet.PenRotateEventWithAngle += (angle, distance) => Console.WriteLine("pen angle {0} distance {1}", angle, distance);
        tablet.PenRotateEvent += direction => Console.WriteLine("pen turned {0}", direction);
        Console.WriteLine("tablet: {0}", tablet.CintiqType());

        tablet.SendNewDisplayCoords(new ScreenFactorClass { CintiqXLoc = 0, CintiqYLoc = 0, XFactor = 1000, YFactor = 900, Enable = true });
        Console.WriteLine("sent screen factors; press Enter to stop");
        Console.ReadLine();
        // Deinitialize also closes the handle, so it is not closed here.
        tablet.Deinitialize();
        return 0;
    }
}
