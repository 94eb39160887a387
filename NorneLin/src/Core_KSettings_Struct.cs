/*
 * Device records, per-pen settings and a fixed table of pen types are kept as serializable
 * classes. EMRDevice ties an id, serial number and nickname to a PenType capability record and to
 * its stylus button settings. It can also derive a default name from a six-character pen ID.
 * AvailablePens holds twelve PenType entries and gives callers a fresh list built from them on
 * each read.
 */
using System;
using System.Collections.Generic;


namespace NorneLin
{

    [Serializable()]
    public class EMRDevice
    {
        public Int64 Id;
        public PenType PenTypeInformation;
        public ExpressKeySettings.ExpressKey[] StylusButtonSettings;
        public String SerialNum;
        public String NickName;


        /// <summary>
        /// The last three characters pick the device kind, and for "802" the first three pick the
        /// model. For example, "160802" gives "802" and then "160", which returns "GripPenPro". An
        /// unlisted prefix with "802" also gives "GripPen". A three-character ID leaves an empty
        /// suffix and so returns "Unknown". An ID shorter than three characters throws, and so does
        /// a null one.
        /// </summary>
        public String GetDefaultEMRName(String PenID)
        {
            switch (PenID.Substring(3))
            {
                case "006":
                    return "LensCursor";
                case "806":
                    return "Mouse";
                case "802":
                    switch (PenID.Substring(0, 3))
                    {
                        case "100":
                            return "GripPen";
                        case "000":
                            return "2244GripPen";
                        case "120":
                            return "InkPen";
                        case "140":
                            return "ClassicPen";
                        case "160":
                            return "GripPenPro";
                        case "180":
                            return "2242GripPen";
                        default:
                            return "GripPen";
                    }
                case "804":
                    return "ArtPen";
                case "902":
                    return "AirbrushPen";
                default:
                    return "Unknown";
            }
        }
    }


    //Raw Static strings of all available pen types.

    static class AvailablePens {
        /// <summary>
        /// Each entry's Id equals its position in the array. The booleans follow the constructor
        /// order: tip, front rocker, rear rocker, eraser, X tilt, Y tilt, Z distance, rotation,
        /// wheel. Only the Art Pens report rotation and only the Airbrush Pens have a wheel.
        /// </summary>
        static PenType[] AllAvailableKPens = {
            new PenType(0, "100802", "Grip Pen", true, true, true, true, true, true, true, false, false),
            new PenType(1, "140802", "Classic Pen", true, true, true, true, true, true, true, false, false),
            new PenType(2, "100804", "Art Pen", true, true, true, true, true, true, true, true, false),
            new PenType(3, "000802", "Grip Pen I4", true, true, true, true, true, true, true, false, false),
            new PenType(4, "000804", "Art Pen I4", true, true, true, true, true, true, true, true, false),
            new PenType(5, "120802", "Inking Pen", true, true, true, true, true, true, true, false, false),
            new PenType(6, "160802", "Pro Pen (13HD)", true, true, true, true, true, true, true, false, false),
            new PenType(7, "180802", "DTH2242 Pen", true, true, true, true, true, true, true, false, false),
            new PenType(8, "100902", "Airbrush Pen", true, true, true, true, true, true, true, false, true),
            new PenType(9, "000902", "Airbrush Pen I4", true, true, true, true, true, true, true, false, true),
            new PenType(10, "000006", "Lens Cursor", false, false, false, false, true, true, true, false, false),
            new PenType(11, "000806", "Mouse", false, false, false, false, true, true, true, false, false)
                    };


        public static List<PenType> AvailableKPens {
            // Only the list is new. Its items are the same PenType objects as in the array, so
            // changing an item's fields changes the table for every caller.
            get { return new List<PenType>(AllAvailableKPens); }
        }
    
    
    
    }

    [Serializable()]
    public class PenSettings
    {
        public ExpressKeySettings.ExpressKey[] StylusButtons;
        /// <summary>
        /// This holds an EMRDevice, not a PenType; the pen's capabilities are reached through its
        /// PenTypeInformation.
        /// </summary>
        public EMRDevice CurrentPenType;
    }

}
