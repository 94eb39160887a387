/*
 * Holds the express key, pad group and rotation settings for a tablet, builds their default
 * layouts, and saves or restores them with BinaryFormatter. The constructor sets the number of
 * sides from a product ID. Initialize then allocates the per-side arrays and either fills in
 * defaults or reloads the saved file. WriteExpressKeySettings and ReadExpressKeySettings share one
 * file and one fixed order of five objects, so the two must change together. Nested types describe
 * one key's action, a pad group's up and down keystrokes, and a looping list of rotation stops
 * that are stepped forward and back.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using WindowsInput;

namespace NorneLin
{
    /// <summary>
    /// Serializable, but only the arrays and groups listed in WriteExpressKeySettings reach the
    /// file, never this object itself.
    /// </summary>
    [Serializable]
    public class ExpressKeySettings
    {
        /// <summary>
        /// Product IDs matched by the constructor's switch; the byte ones widen to UInt16 when
        /// compared with the PID.
        /// </summary>
        private const byte DTK2100 = 0xcc;
        private const byte DTK2400 = 0xf8;
        private const UInt16 DTK2200 = 0x0d22;
        private const UInt16 DTK1300 = 0x0d13;
        private const byte PTK840 = 0xba;
        private const byte PTK440 = 0xb8;
        private const byte PTH450 = 0x26;
        private const byte PTZ430 = 0x12;

        /// <summary>
        /// Second dimension of TabletEPGs, the number of pad groups per side.
        /// </summary>
        private const byte numExpressGroups = 4;

        //Definitions
        //These are for Professional lines (with only one side of express keys)
        public ExpressKey[] IntuosExpressKeys;
        public ExpressPadGroup[] IntuosTG;

        //These are for Consumer lines, with two sides of express keys
        public ExpressKey[,] TabletEKs;
        /// <summary>
        /// Indexed [side, group]; Initialize allocates it with every element null, and nothing in
        /// this class fills it except ReadExpressKeySettings.
        /// </summary>
        public ExpressPadGroup[,] TabletEPGs;
        /// <summary>
        /// Saved together with its current rotation position, so a reload restores the selected
        /// stop as well.
        /// </summary>
        public RotationGroup TabletAPRGs;
        /// <summary>
        /// One ExpressKeyAction per named ExpressKeyActionType value, in enum order, built when the
        /// object is created.
        /// </summary>
        private List<ExpressKeyAction> AvailableActions = Enum.GetValues(typeof(ExpressKeyActionType)).Cast<ExpressKeyActionType>().Select(type => new ExpressKeyAction(type)).ToList();
        private List<TouchPadRingAction> AvailableTouchOptions;
        private List<ExpressKeyButtonID> AvailableEKButtons;

        public byte[] CintiqLEDs;

        /// <summary>
        /// FileMode.Create truncates an existing file. The element order here is the index order
        /// ReadExpressKeySettings casts back, and IntuosTG is not saved.
        /// </summary>
        public void WriteExpressKeySettings()
        {
            using (FileStream outStream = new FileStream(@"\LocalDir", FileMode.Create))
                new BinaryFormatter().Serialize(outStream, new object[] { TabletEKs, TabletEPGs, TabletAPRGs, IntuosExpressKeys, CintiqLEDs });
        }

        /// <summary>
        /// FileMode.Open throws if the file does not exist. Each cast fails if the saved array
        /// order or types differ from what WriteExpressKeySettings wrote.
        /// </summary>
        public void ReadExpressKeySettings()
        {
            object[] saved;
            using (FileStream inStream = new FileStream(@"\LocalDir", FileMode.Open))
                saved = (object[])new BinaryFormatter().Deserialize(inStream);
            TabletEKs = (ExpressKey[,])saved[0];
            TabletEPGs = (ExpressPadGroup[,])saved[1];
            TabletAPRGs = (RotationGroup)saved[2];
            IntuosExpressKeys = (ExpressKey[])saved[3];
            CintiqLEDs = (byte[])saved[4];
        }

        /// <summary>
        /// Defaults to 2, which stays in place when the constructor gets a PID that is not listed
        /// or when the parameterless constructor is used.
        /// </summary>
        private int numOfSides = 2;

        public ExpressKeySettings()
        {           
        }

        public ExpressKeySettings(UInt16 PID)
        {
            // Several labels share one body, so any listed ID from the first group gives two sides
            // and any from the second gives one.
            switch (PID)
            {
                case (DTK2200):
                case (DTK2400): 
                case (DTK2100):
                    numOfSides = 2;
                    break;

                case (PTK440):
                case (PTK840):
                case (PTH450):
                case (DTK1300):
                    numOfSides = 1;
                    break;
            }
        }

        //First index, left or right express keys
        //2nd, which key (the actual number)
        public void changeExpressKeySetting(LanvoTec.ExpressKeyVals.WhichSide whichSide, LanvoTec.ExpressKeyVals.ExpressKeys whichKey, ExpressKeySettings.ExpressKey newSettingObject)
        {
            // TabletEKs must already be allocated by Initialize or loaded from file, and both
            // indexes must fall inside its bounds.
            TabletEKs[(int)whichSide, LanvoTec.ExpressKeyVals.ButtonValue(whichKey)] = newSettingObject;
        }

        /// <summary>
        /// Returns a new list, so callers may add or remove items without changing
        /// AvailableActions, though the items are the same objects.
        /// </summary>
        public List<ExpressKeyAction> GetActionItems()
        {
            List<ExpressKeyAction> list = new List<ExpressKeyAction>();
            foreach (ExpressKeyAction action in AvailableActions)
                list.Add(action);
            return list;
        }

        /// <summary>
        /// Starts the Windows touch keyboard from Common Program Files if it exists, otherwise the
        /// on-screen keyboard from the system folder.
        /// </summary>
        public void launchTIP()
        {
            string path;
            path = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles) + @"\Microsoft Shared\ink\TabTip.exe";

            if (!File.Exists(path))
            {
                path = Environment.GetFolderPath(Environment.SpecialFolder.System) + @"\osk.exe";
            }
            System.Diagnostics.Process.Start(path);
        }

        /// <summary>
        /// With the default sizes the layout is 2 sides by 9 keys. The default branch writes to
        /// side index 1 and key index 8, so it needs NumSides of at least 2 and NumExpressKeys of
        /// at least 9.
        /// </summary>
        public bool Initialize(bool LoadFromFile, int NumExpressKeys = 9, int NumSides = 2)
        {
            int el = 0, er = 1;
            //allocate the space - we're allocating 4 for each now
            TabletEKs = new ExpressKey[NumSides, NumExpressKeys];
            // Sized from the numOfSides field chosen by the constructor, not from the NumSides
            // argument.
            TabletEPGs = new ExpressPadGroup[numOfSides, numExpressGroups];
            TabletAPRGs = new RotationGroup();

            // When loading from file, the defaults are never written: the saved settings are read.
            if (LoadFromFile)
            {
                //Read From File
                ReadExpressKeySettings();
                // The arrays allocated above are replaced by the ones read from the file.
                return true;
            }

            // Both sides get the same defaults. A key holding an array also gets the count of
            // entries to copy, and 0 gives an empty KeyCombo.
            VirtualKeyCode[] vKC = { 0x00 };
            TabletEKs[el,0] = new ExpressKey("Select Express Group", ExpressKeyActionType.ExpressGroup, vKC, 0);
            TabletEKs[er,0] = new ExpressKey("Select Express Group", ExpressKeyActionType.ExpressGroup, vKC, 0);

            // A new array is made for each key even though ExpressKey copies what it is given.
            vKC = new VirtualKeyCode[2];
            vKC[0] = VirtualKeyCode.CONTROL;
            vKC[1] = VirtualKeyCode.F13;
            TabletEKs[el,1] = new ExpressKey("Rotate Left", ExpressKeyActionType.Keystroke, vKC, 2);
            TabletEKs[er,1] = new ExpressKey("Rotate Left", ExpressKeyActionType.Keystroke, vKC, 2);

            vKC = new VirtualKeyCode[1];
            vKC[0] = VirtualKeyCode.DELETE;
            TabletEKs[el,2] = new ExpressKey("Del", ExpressKeyActionType.Keystroke, vKC, 1);
            TabletEKs[er,2] = new ExpressKey("Del", ExpressKeyActionType.Keystroke, vKC, 1);

            TabletEKs[el,3] = new ExpressKey("Pen Rotation Enable", ExpressKeyActionType.RotationMenu);
            TabletEKs[er,3] = new ExpressKey("Pen Rotation Enable", ExpressKeyActionType.RotationMenu);

            vKC = new VirtualKeyCode[1];
            vKC[0] = VirtualKeyCode.MENU;
            TabletEKs[el,4] = new ExpressKey("Alt", ExpressKeyActionType.Keystroke, vKC, 1);
            TabletEKs[er,4] = new ExpressKey("Alt", ExpressKeyActionType.Keystroke, vKC, 1);

            vKC = new VirtualKeyCode[1];
            vKC[0] = VirtualKeyCode.CONTROL;
            TabletEKs[el,5] = new ExpressKey("Ctrl", ExpressKeyActionType.Keystroke, vKC, 1);
            TabletEKs[er,5] = new ExpressKey("Ctrl", ExpressKeyActionType.Keystroke, vKC, 1);

            vKC = new VirtualKeyCode[1];
            vKC[0] = VirtualKeyCode.SHIFT;
            TabletEKs[el,6] = new ExpressKey("Shift", ExpressKeyActionType.Keystroke, vKC, 1);
            TabletEKs[er,6] = new ExpressKey("Shift", ExpressKeyActionType.Keystroke, vKC, 1);

            vKC = new VirtualKeyCode[2];
            vKC[0] = VirtualKeyCode.CONTROL;
            vKC[1] = VirtualKeyCode.VK_Z;
            TabletEKs[el,7] = new ExpressKey("Undo", ExpressKeyActionType.Keystroke, vKC, 2);
            TabletEKs[er,7] = new ExpressKey("Undo", ExpressKeyActionType.Keystroke, vKC, 2);

            vKC = new VirtualKeyCode[1];
            vKC[0] = 0;
            TabletEKs[el,8] = new ExpressKey("Select Express Group", ExpressKeyActionType.ExpressGroup, vKC, 0);
            TabletEKs[er,8] = new ExpressKey("Select Express Group", ExpressKeyActionType.ExpressGroup, vKC, 0);

            return true;
        }

        /// <summary>
        /// IntuosExpressKeys is never allocated here, so the caller must assign an array of at
        /// least 8 elements first. Passing true returns false and changes nothing.
        /// </summary>
        public bool InitializeIntuosExpressKeys(bool loadFromFile, int NumOfExpressKeys = 8)
        {
            if (loadFromFile)
            {
                return false;
            }
            VirtualKeyCode[] vKC = new VirtualKeyCode[2];
            vKC[0] = VirtualKeyCode.CONTROL;
            vKC[1] = VirtualKeyCode.F14;
            IntuosExpressKeys[0] = new ExpressKey("Rotate Right", ExpressKeyActionType.Keystroke, vKC, 2);

            vKC = new VirtualKeyCode[2];
            vKC[0] = VirtualKeyCode.CONTROL;
            vKC[1] = VirtualKeyCode.F13;
            IntuosExpressKeys[1] = new ExpressKey("Rotate Left", ExpressKeyActionType.Keystroke, vKC, 2);

            vKC = new VirtualKeyCode[1];
            vKC[0] = VirtualKeyCode.DELETE;
            IntuosExpressKeys[2] = new ExpressKey("Del", ExpressKeyActionType.Keystroke, vKC, 1);

            IntuosExpressKeys[3] = new ExpressKey("Pen Rotation Menu", ExpressKeyActionType.RotationMenu);

            vKC = new VirtualKeyCode[1];
            vKC[0] = VirtualKeyCode.MENU;
            IntuosExpressKeys[4] = new ExpressKey("Alt", ExpressKeyActionType.Keystroke, vKC, 1);

            vKC = new VirtualKeyCode[1];
            vKC[0] = VirtualKeyCode.CONTROL;
            IntuosExpressKeys[5] = new ExpressKey("Ctrl", ExpressKeyActionType.Keystroke, vKC, 1);

            vKC = new VirtualKeyCode[1];
            vKC[0] = VirtualKeyCode.SHIFT;
            IntuosExpressKeys[6] = new ExpressKey("Shift", ExpressKeyActionType.Keystroke, vKC, 1);

            vKC = new VirtualKeyCode[2];
            vKC[0] = VirtualKeyCode.CONTROL;
            vKC[1] = VirtualKeyCode.VK_Z;
            IntuosExpressKeys[7] = new ExpressKey("Undo", ExpressKeyActionType.Keystroke, vKC, 2);
            return true;
        }

        private bool LoadExpressKeyData()
        {
            return true;
        }

        private void SaveExpressKeyData(ExpressKey[] EKArray)
        {
            //write to file
            int i;

            File.Create("\\LocalDir").Close();
            FileStream outStream = new FileStream(@"\LocalDir", FileMode.OpenOrCreate);

            for (i = 0; i < EKArray.Length; i++)
            {
            }
            outStream.Close();
        }

        //ObservableCollection for ExpressKey Actions (to allow runtime changes)
        public class ExpressKeyActionItems : ObservableCollection<ExpressKeyAction>
        {
            /// <summary>
            /// Adds the items in the order the query yields them.
            /// </summary>
            public ExpressKeyActionItems(IOrderedQueryable<ExpressKeyAction> AvailActions)
            {
                foreach (ExpressKeyAction a in AvailActions)
                {
                    this.Add(a);
                }
            }
        }

        //Toggle Button Action Objects        
        public class ToggleButtonAction
        {
            public ToggleButtonAction()
            {
                
            }
        }

        /// <summary>
        /// Numbering starts at 1, so the default value 0 of this enum matches no named member.
        /// </summary>
        [Serializable]
        public enum ExpressKeyActionType{
            /// <summary>
            /// The following members count up from here, so MouseClick is 2 and RotationMenu is 9.
            /// </summary>
            Keystroke = 0x01,
            MouseClick,
            Run,
            Toggle,
            Momentary,
            MIDI,
            SpecialFunction,
            ExpressGroup,
            RotationMenu
        }

        [Serializable]
        public enum ExpressPadGroupActionType { Scroll, Keystroke, MIDI, ValueLoop};

        //This is the Stop Value for each rotation number
        [Serializable]
        public class RotationStopValue
        {
            String RotationStopLabel;
            ExpressKeyActionType StopAction;
            VirtualKeyCode[] KeyCombo;

            /// <summary>
            /// Copies vKC element by element, so a later change to the caller's array does not
            /// reach this stop. The RotationGroup constructor depends on this when it reuses one
            /// array.
            /// </summary>
            public RotationStopValue(String Label, ExpressKeyActionType RotateAction, VirtualKeyCode[] vKC)
            {
                this.RotationStopLabel = Label;
                this.StopAction = RotateAction;
                KeyCombo = new VirtualKeyCode[vKC.Length];
                for (int i = 0; i < vKC.Length; i++)
                    KeyCombo[i] = vKC[i];
            }

            /// <summary>
            /// Returns the stored array itself, so changing its elements changes this stop.
            /// </summary>
            public VirtualKeyCode[] GetActionValue()
            {
                return KeyCombo;
            }
        }


        /// <summary>
        /// Which data fields are set depends on the constructor used; all others stay null.
        /// </summary>
        [Serializable]
        public class ExpressKey
        {
            public String ExpressKeyLabel;
            public ExpressKeyActionType EKAction;
            public String Path;
            public VirtualKeyCode[] KeyCombo;
            public byte[] MouseClick;
            public byte[] MIDICmdData;
            public byte[] MomentaryData;
            public byte[] ToggleData;

            public ExpressKey(string Label, ExpressKeyActionType ekat, VirtualKeyCode[] vKC, int KeyCodeSize)
            {
                ExpressKeyLabel = Label;
                EKAction = ekat;
                KeyCombo = new VirtualKeyCode[KeyCodeSize];
                // Copies the first KeyCodeSize entries, for example size 2 with {CONTROL, VK_Z}
                // keeps both. It throws if KeyCodeSize is larger than vKC.Length.
                Array.Copy(vKC, KeyCombo, KeyCodeSize);
            }

            /// <summary>
            /// The data always goes into MomentaryData, whatever action type is passed.
            /// </summary>
            public ExpressKey(string Label, ExpressKeyActionType ekat, byte[] Data, int arraySize)
            {
                ExpressKeyLabel = Label;
                EKAction = ekat;
                MomentaryData = new byte[arraySize];
                Array.Copy(Data, MomentaryData, arraySize);
            }

            /// <summary>
            /// Used for actions that need no key or data, leaving every array null.
            /// </summary>
            public ExpressKey(string Label, ExpressKeyActionType ekat)
            {
                ExpressKeyLabel = Label;
                EKAction = ekat;
            }
        }

        [Serializable]
        public class ExpressPadGroup
        {
            public String EPGroupLabel;
            public ExpressPadGroupActionType EPGAction;
            public VirtualKeyCode[] KeystrokeUp;
            public VirtualKeyCode[] KeystrokeDn;
            public byte[] MIDICmdDataUp;
            public byte[] MIDICmdDataDn;

            /// <summary>
            /// Gives a scroll group with both keystroke arrays left null.
            /// </summary>
            public ExpressPadGroup()
            {
                EPGroupLabel = "Vertical Scroll";
                EPGAction = ExpressPadGroupActionType.Scroll;
            }

            public ExpressPadGroup(String epgLabel, ExpressPadGroupActionType epgAction, VirtualKeyCode[] vksUp, VirtualKeyCode[] vksDn)
            {
                EPGroupLabel = epgLabel;
                EPGAction = epgAction;
                // Both arrays are copied, so the caller may reuse its own arrays afterwards. A
                // null argument throws.
                KeystrokeDn = new VirtualKeyCode[vksDn.Length];
                vksDn.CopyTo(KeystrokeDn, 0);
                KeystrokeUp = new VirtualKeyCode[vksUp.Length];
                vksUp.CopyTo(KeystrokeUp, 0);
            }
        }

        [Serializable]
        public class RotationGroup
        {
            /// <summary>
            /// Index into RotationValuesLoop, kept in the range 0 to NumberOfValues minus 1 by
            /// LocInc and LocDec.
            /// </summary>
            int currentLoc;
            RotationStopValue[] RotationValuesLoop;
            int NumberOfValues;

            public RotationGroup()
            {
                NumberOfValues = 6;
                currentLoc = 0;
                RotationValuesLoop = new RotationStopValue[NumberOfValues];
                String s = "32nd Note";
                // One array is reused and overwritten for each stop. This works because
                // RotationStopValue copies it, so stop 0 keeps NUMPAD1 while stop 1 gets NUMPAD2.
                VirtualKeyCode[] vKC = { VirtualKeyCode.NUMPAD1 };
                RotationValuesLoop[0] = new RotationStopValue(s, ExpressKeyActionType.Keystroke, vKC);

                s = "16th Note";
                vKC[0] = VirtualKeyCode.NUMPAD2;
                RotationValuesLoop[1] = new RotationStopValue(s, ExpressKeyActionType.Keystroke, vKC);

                s = "Eighth Note";
                vKC[0] = VirtualKeyCode.NUMPAD3;
                RotationValuesLoop[2] = new RotationStopValue(s, ExpressKeyActionType.Keystroke, vKC);

                s = "Quarter Note";
                vKC[0] = VirtualKeyCode.NUMPAD4;
                RotationValuesLoop[3] = new RotationStopValue(s, ExpressKeyActionType.Keystroke, vKC);

                s = "Half Note";
                vKC[0] = VirtualKeyCode.NUMPAD5;
                RotationValuesLoop[4] = new RotationStopValue(s, ExpressKeyActionType.Keystroke, vKC);

                s = "Whole Note";
                vKC[0] = VirtualKeyCode.NUMPAD6;
                RotationValuesLoop[5] = new RotationStopValue(s, ExpressKeyActionType.Keystroke, vKC);
            }

            /// <summary>
            /// Steps forward and wraps around: with 6 values, position 5 becomes 6, which resets to
            /// 0.
            /// </summary>
            public int LocInc()
            {
                currentLoc++;
                if (currentLoc == NumberOfValues) currentLoc = 0;
                return currentLoc;
            }

            /// <summary>
            /// Steps back and wraps around: position 0 becomes -1, which resets to 5.
            /// </summary>
            public int LocDec()
            {
                currentLoc--;
                if (currentLoc < 0)
                    currentLoc = NumberOfValues - 1;
                return currentLoc;
            }

            /// <summary>
            /// Returns the stop at the position last set by LocInc or LocDec, or stop 0 on a new
            /// group.
            /// </summary>
            public RotationStopValue GetCurrentAction()
            {
                return RotationValuesLoop[currentLoc];
            }
        }
    }
}
