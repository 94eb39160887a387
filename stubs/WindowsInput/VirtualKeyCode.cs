// Stand-in for the InputSimulator package (not served here): the WindowsInput.VirtualKeyCode
// enum with only the keys that ExpressKeySettings uses, each with its Windows virtual-key value.
namespace WindowsInput
{
    public enum VirtualKeyCode
    {
        SHIFT = 0x10,
        CONTROL = 0x11,
        MENU = 0x12,
        DELETE = 0x2E,
        VK_Z = 0x5A,
        NUMPAD1 = 0x61,
        NUMPAD2 = 0x62,
        NUMPAD3 = 0x63,
        NUMPAD4 = 0x64,
        NUMPAD5 = 0x65,
        NUMPAD6 = 0x66,
        F13 = 0x7C,
        F14 = 0x7D,
    }
}
