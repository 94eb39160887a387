/*
 * These serializable data holders cover a per-button key setting with modifier flags, a button ID
 * and name pair, and PenType, which records a pen's identifiers and the inputs it reports.
 */
namespace NorneLin
{
    using System;


    [Serializable()]
    public class GlobalPenSetting
    {
        public int Id;
        public long EMRID;
        public int ButtonID;
        public String SettingType;
        /// <summary>
        /// This is a single character, and Alt, Ctrl and Shift say which modifiers go with it.
        /// </summary>
        public char KeyCode;
        public bool Alt;
        public bool Ctrl;
        public bool Shift;
    }

    [Serializable()]
    public class StylusButtonID
    {
        public Int32 ButtonID;
        public String Name;
    }


    [Serializable()]
    public class PenType
    {
        /// <summary>
        /// Arguments are stored in order, so callers must pass the nine booleans in this sequence
        /// or the flags will land on the wrong inputs.
        /// </summary>
        public PenType(int id, string pen_id, String penName, Boolean pentip, Boolean fr, Boolean rr, Boolean eraser, Boolean xT, Boolean yT, Boolean zD, Boolean rot, Boolean wheel)
        {
            this.Id = id;
            this.PenID = pen_id;
            this.PenName = penName;
            this.PenTip = pentip;
            this.FrontRocker = fr;
            this.RearRocker = rr;
            this.Eraser = eraser;
            this.XTilt = xT;
            this.YTilt = yT;
            this.ZDistance = zD;
            this.Rotation = rot;
            this.Wheel = wheel;
        }

        public Int32 Id;
        /// <summary>
        /// This is a six-character code such as "100802", whose suffix and prefix GetDefaultEMRName
        /// reads.
        /// </summary>
        public String PenID;
        public String PenName;
        public Boolean PenTip;
        public Boolean FrontRocker;
        public Boolean RearRocker;
        public Boolean Eraser;
        public Boolean XTilt;
        public Boolean YTilt;
        public Boolean ZDistance;
        public Boolean Rotation;
        public Boolean Wheel;
    }

}
