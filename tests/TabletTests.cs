using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Reflection;
using System.Threading;
using IxneDor;
using LanvoTec;
using Xunit;

public class TabletTests
{
    // The tablet stood in by a pipe: its reports are written once the events are heard, and
    // closing it ends the reader at the end of them.
    unsafe class Tablet
    {
        /// <summary>
        /// Out: the test writes the server end, and Cintiq_K reads the client end as the tablet.
        /// </summary>
        public readonly AnonymousPipeServerStream Pipe = new AnonymousPipeServerStream(PipeDirection.Out);
        public readonly Cintiq_K Cintiq;
        public readonly List<string> Events = new List<string>();

        public Tablet(ushort pid)
        {
            void* handle = (void*)Pipe.ClientSafePipeHandle.DangerousGetHandle();
            Pipe.ClientSafePipeHandle.SetHandleAsInvalid(); // Cintiq_K owns it now
            Cintiq = new Cintiq_K(handle, pid);
            Cintiq.ExpressKeyEvent += (side, key, state) => Events.Add($"key {side} {key} {state}");
            Cintiq.ExpressPadEvent += (side, location) => Events.Add($"pad {side} {location}");
            Cintiq.PenProxInEvent += pen => Events.Add($"in {pen.PenID}");
            Cintiq.PenProxOutEvent += () => Events.Add("out");
            Cintiq.PenRotateEventWithAngle += (angle, distance) => Events.Add($"angle {angle} {distance}");
            Cintiq.PenRotateEvent += direction => Events.Add($"turn {direction}");
        }

        public Thread Reader
        {
            // The reader thread is held in a private field, so it is reached by reflection.
            get { return (Thread)typeof(Cintiq_K).GetField("thWacomThread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Cintiq); }
        }

        public List<string> Send(params byte[][] reports)
        {
            foreach (byte[] report in reports)
                Pipe.Write(report, 0, report.Length);
            // Closing the server end makes the reader's next read fail, which ends the thread.
            // Without it the Join would wait out its five seconds.
            Pipe.Dispose();
            Assert.True(Reader.Join(5000));
            Cintiq.Deinitialize();
            return Events;
        }
    }

    static byte[] Report(params byte[] start)
    {
        // Reports are ten bytes, and trailing bytes not given stay zero.
        byte[] report = new byte[10];
        start.CopyTo(report, 0);
        return report;
    }

    [Fact]
    public void NamesTheTabletFromItsProductID()
    {
        // Sending nothing only closes the pipe, since the name comes from the product ID alone.
        Func<ushort, Cintiq_K> identify = pid => { Tablet tablet = new Tablet(pid); tablet.Send(); return tablet.Cintiq; };
        Assert.Equal("Cintiq 21UX", identify(0x00CC).CintiqType());
        Assert.Equal("Cintiq 24HD", identify(0x00F8).CintiqType());
        Assert.Equal("Cintiq 22HD", identify(0x00FA).CintiqType());
        Assert.Equal("Cintiq 13HD", identify(0x0304).CintiqType());
        Cintiq_K unknown = identify(0x1234);
        Assert.Equal("", unknown.CintiqType());
        // CintiqPID gives the ID in decimal: 0x1234 is 4660.
        Assert.Equal("4660", unknown.CintiqPID());
        Assert.Equal(0x1234, unknown.GetPID());
    }

    [Fact]
    public void ExpressKeyReportsRaiseTheKeysThatChanged()
    {
        // Only changes raise events, left before right. Bit 0 of the second byte is left Key1, bit
        // 2 is Key3, and bit 0 of the fifth byte is right Key9.
        Assert.Equal(new[] {
            "key Left Key1 Pressed", "key Right Key9 Pressed",
            "key Left Key1 Released", "key Left Key3 Pressed", "key Right Key9 Released" },
            new Tablet(0x00CC).Send(
                Report(0x01, 0x01, 0x00, 0x00, 0x01),
                Report(0x01, 0x01, 0x00, 0x00, 0x01), // nothing changed
                Report(0x07, 0xFF, 0xFF),             // a kind the reader does not know
                Report(0x01, 0x04, 0x00, 0x00, 0x00)));

        // The 13HD has its keys on one side only.
        Assert.Equal(new[] { "key Left Key2 Pressed" },
            new Tablet(0x0304).Send(Report(0x01, 0x02, 0x00, 0x01, 0x00)));
    }

    [Fact]
    public void PadAndPenProximityReportsRaiseTheirEvents()
    {
        // Proximity IDs are three bytes in upper-case hex: 10 08 02 is 100802.
        Assert.Equal(new[] { "pad Right Lower", "in 100802", "out", "in 1A0804" },
            new Tablet(0x00F8).Send(
                Report(0x02, 0x01, 0x02),
                Report(0x03, 0x10, 0x08, 0x02),
                Report(0x04),
                Report(0x03, 0x1A, 0x08, 0x04)));
    }

    /// <summary>
    /// The angle is a little-endian word in tenths of a degree, and the next byte is the distance:
    /// B8 01 is 440, and 06 0E is 3590.
    /// </summary>
    [Fact]
    public void PenReportsGiveTheAngleAndATurnPastEachStop()
    {
        // Stops are 450 tenths of a degree apart: 440 to 460 passes one, 460 to 3590 goes back
        // over 0 the short way, and the first report after proximity only sets the angle.
        Assert.Equal(new[] {
            "angle 440 12", "angle 460 12", "turn Clockwise", "angle 500 11",
            "angle 3590 10", "turn CounterClockwise", "out", "angle 10 9" },
            new Tablet(0x00F8).Send(
                Report(0x05, 0xB8, 0x01, 12),
                Report(0x05, 0xCC, 0x01, 12),
                Report(0x05, 0xF4, 0x01, 11),
                Report(0x05, 0x06, 0x0E, 10),
                Report(0x04),
                Report(0x05, 0x0A, 0x00, 9)));
    }

    [Fact]
    public unsafe void SendNewDisplayCoordsReachesTheTabletAndBecomesCurrent()
    {
        string path = Path.GetTempFileName();
        // GetTempFileName has already created the file, so OPEN_EXISTING opens it.
        void* handle = Module1.CreateFile(path, Module1.GENERIC_READ | Module1.GENERIC_WRITE, 0, null, Module1.OPEN_EXISTING, 0, null);
        Cintiq_K cintiq = new Cintiq_K(handle, 0x00CC);
        ScreenFactorClass factors = new ScreenFactorClass { CintiqXLoc = 1, CintiqYLoc = 0x0302, XFactor = 1200, YFactor = 900, Enable = true };

        cintiq.SendNewDisplayCoords(factors);
        // The handle was opened with no sharing, so it must be closed before the file is read
        // back.
        cintiq.Deinitialize();

        // The factors are kept as the same instance, not copied.
        Assert.Same(factors, cintiq.GetCurrentScreenFactors());
        // Report 6, then each field as a little-endian word: X 1 is 01 00, Y 0x0302 is 02 03, 1200
        // is B0 04 and 900 is 84 03, with Enable as a final 1.
        Assert.Equal(new byte[] { 0x06, 1, 0, 0x02, 0x03, 0xB0, 0x04, 0x84, 0x03, 1 }, File.ReadAllBytes(path));
        File.Delete(path);
    }

    [Fact]
    public void DeinitializeStopsTheReaderAndClosesTheTablet()
    {
        Tablet tablet = new Tablet(0x00CC);
        Assert.True(tablet.Cintiq.Deinitialize());
        Assert.True(tablet.Reader.Join(5000));
        // With the client end closed, writing the server end fails.
        Assert.Throws<IOException>(() => tablet.Pipe.Write(Report(0x04), 0, 10));
    }

    [Fact]
    public unsafe void TouchInterfaceDisposeClosesItsHandle()
    {
        using (AnonymousPipeServerStream pipe = new AnonymousPipeServerStream(PipeDirection.Out))
        {
            TouchInterface_Class touch = new TouchInterface_Class((void*)pipe.ClientSafePipeHandle.DangerousGetHandle());
            pipe.ClientSafePipeHandle.SetHandleAsInvalid();
            touch.Dispose();
            Assert.Throws<IOException>(() => pipe.Write(new byte[1], 0, 1));
        }
    }
}
