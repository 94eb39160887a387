using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using LanvoTec;
using NorneLin;
using WindowsInput;
using Xunit;

public class SettingsTests
{
    [Fact]
    public void NamesAPenFromItsID()
    {
        EMRDevice device = new EMRDevice();
        Assert.Equal("LensCursor", device.GetDefaultEMRName("000006"));
        Assert.Equal("Mouse", device.GetDefaultEMRName("000806"));
        Assert.Equal("GripPen", device.GetDefaultEMRName("100802"));
        Assert.Equal("2244GripPen", device.GetDefaultEMRName("000802"));
        Assert.Equal("InkPen", device.GetDefaultEMRName("120802"));
        Assert.Equal("ClassicPen", device.GetDefaultEMRName("140802"));
        Assert.Equal("GripPenPro", device.GetDefaultEMRName("160802"));
        Assert.Equal("2242GripPen", device.GetDefaultEMRName("180802"));
        // An 802 ID with an unlisted prefix still names GripPen.
        Assert.Equal("GripPen", device.GetDefaultEMRName("999802"));
        Assert.Equal("ArtPen", device.GetDefaultEMRName("100804"));
        Assert.Equal("AirbrushPen", device.GetDefaultEMRName("100902"));
        // Seven digits give Unknown, even though the first six name GripPen.
        Assert.Equal("Unknown", device.GetDefaultEMRName("1008020"));
    }

    [Fact]
    public void InitializeGivesBothSidesTheDefaultKeysAndAKeyCanBeChanged()
    {
        ExpressKeySettings settings = new ExpressKeySettings(0xcc);
        Assert.True(settings.Initialize(false));
        Assert.Equal("Select Express Group", settings.TabletEKs[0, 0].ExpressKeyLabel);
        // The first key has an empty combo, while [1, 3] below has none at all, and the two are
        // not the same.
        Assert.Empty(settings.TabletEKs[0, 0].KeyCombo);
        Assert.Equal(new[] { VirtualKeyCode.CONTROL, VirtualKeyCode.VK_Z }, settings.TabletEKs[1, 7].KeyCombo);
        Assert.Null(settings.TabletEKs[1, 3].KeyCombo);

        ExpressKeySettings.ExpressKey shift = settings.TabletEKs[0, 6];
        settings.changeExpressKeySetting(ExpressKeyVals.WhichSide.Left, ExpressKeyVals.ExpressKeys.Key2, shift);
        settings.changeExpressKeySetting(ExpressKeyVals.WhichSide.Right, ExpressKeyVals.ExpressKeys.Key9, shift);
        // Changing a key stores the instance given, not a copy, so one object now fills [0, 6],
        // [0, 1] and [1, 8].
        Assert.Same(shift, settings.TabletEKs[0, 1]);
        Assert.Same(shift, settings.TabletEKs[1, 8]);
        // Keys not changed keep their defaults.
        Assert.Equal("Rotate Left", settings.TabletEKs[1, 1].ExpressKeyLabel);
    }

    [Fact]
    public void InitializeIntuosExpressKeysFillsTheGivenArrayUnlessLoadingFromFile()
    {
        ExpressKeySettings settings = new ExpressKeySettings(0xb8);
        settings.IntuosExpressKeys = new ExpressKeySettings.ExpressKey[8];
        // Asked to load from file, it returns false here and leaves the array unfilled.
        Assert.False(settings.InitializeIntuosExpressKeys(true));
        Assert.Null(settings.IntuosExpressKeys[0]);

        Assert.True(settings.InitializeIntuosExpressKeys(false));
        Assert.Equal(new[] { VirtualKeyCode.CONTROL, VirtualKeyCode.F14 }, settings.IntuosExpressKeys[0].KeyCombo);
        Assert.Equal(ExpressKeySettings.ExpressKeyActionType.RotationMenu, settings.IntuosExpressKeys[3].EKAction);
        Assert.Equal("Undo", settings.IntuosExpressKeys[7].ExpressKeyLabel);
    }

    [Fact]
    public void RotationStopsWrapBothWaysAndGiveTheirKeys()
    {
        ExpressKeySettings.RotationGroup stops = new ExpressKeySettings.RotationGroup();
        Assert.Equal(VirtualKeyCode.NUMPAD1, stops.GetCurrentAction().GetActionValue()[0]);
        // There are six stops, NUMPAD1 to NUMPAD6. Stepping back from stop 0 wraps to 5, and
        // stepping forward from 5 wraps to 0.
        Assert.Equal(5, stops.LocDec());
        Assert.Equal(VirtualKeyCode.NUMPAD6, stops.GetCurrentAction().GetActionValue()[0]);
        Assert.Equal(0, stops.LocInc());
        Assert.Equal(1, stops.LocInc());
        Assert.Equal(VirtualKeyCode.NUMPAD2, stops.GetCurrentAction().GetActionValue()[0]);
    }

    [Fact]
    public void WrittenSettingsComeBackThroughInitializeFromFile()
    {
        ExpressKeySettings saved = new ExpressKeySettings(0xcc);
        saved.Initialize(false);
        saved.changeExpressKeySetting(ExpressKeyVals.WhichSide.Right, ExpressKeyVals.ExpressKeys.Key4,
            new ExpressKeySettings.ExpressKey("Open", ExpressKeySettings.ExpressKeyActionType.Run));
        // Moves the current stop from 0 to 5, which the load below must bring back as NUMPAD6.
        saved.TabletAPRGs.LocDec();
        saved.CintiqLEDs = new byte[] { 3, 7 };
        saved.WriteExpressKeySettings();

        ExpressKeySettings loaded = new ExpressKeySettings(0xcc);
        Assert.True(loaded.Initialize(true));
        // Deleted before the asserts so that a failing one does not leave the file for the next
        // test.
        File.Delete(@"\LocalDir");
        Assert.Equal("Open", loaded.TabletEKs[1, 3].ExpressKeyLabel);
        // Unchanged keys come back too: left Key8 keeps CONTROL+Z.
        Assert.Equal(new[] { VirtualKeyCode.CONTROL, VirtualKeyCode.VK_Z }, loaded.TabletEKs[0, 7].KeyCombo);
        Assert.Equal(VirtualKeyCode.NUMPAD6, loaded.TabletAPRGs.GetCurrentAction().GetActionValue()[0]);
        Assert.Equal(new byte[] { 3, 7 }, loaded.CintiqLEDs);

        // The file that SaveExpressKeyData creates is closed before it is opened again to write.
        typeof(ExpressKeySettings).GetMethod("SaveExpressKeyData", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(saved, new object[] { new ExpressKeySettings.ExpressKey[8] });
        Assert.True(File.Exists(@"\LocalDir"));
        File.Delete(@"\LocalDir");
    }

    [Fact]
    public void GetActionItemsGivesEveryActionTypeInANewList()
    {
        ExpressKeySettings settings = new ExpressKeySettings();
        List<ExpressKeyAction> actions = settings.GetActionItems();
        // Types 1 through 9 come in order, and value 0 has no item.
        Assert.Equal(Enumerable.Range(1, 9).Select(value => (ExpressKeySettings.ExpressKeyActionType)value),
            actions.Select(action => action.ActionType));
        // Clearing this list does not empty the next call's, which still gives 9 below.
        actions.Clear();

        // Built from a query, the items keep its order, so the highest type, RotationMenu, comes
        // first.
        ExpressKeySettings.ExpressKeyActionItems items = new ExpressKeySettings.ExpressKeyActionItems(
            settings.GetActionItems().AsQueryable().OrderByDescending(action => action.ActionType));
        Assert.Equal(9, items.Count);
        Assert.Equal(ExpressKeySettings.ExpressKeyActionType.RotationMenu, items[0].ActionType);
    }
}
