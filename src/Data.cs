/*
 * Holds default settings as static Config.Field values, each built from a hex number, an
 * identifier equal to the field's own name, a display label and a default string. Most features
 * come as an on/off flag, a Hotkey flag and one or more key bindings whose labels end in a letter.
 * Key defaults are Keys names joined by '+', and every other default is the text "true" or
 * "false".
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Input;

namespace SvLib
{
    public static class Data
    {
        /// <summary>
        /// Aggregate builds "+F1" by prefixing each key name with '+', and Substring(1) drops the
        /// leading '+', giving "F1"; an empty key list would make Substring(1) throw during type
        /// initialization.
        /// </summary>
        public static Config.Field OpenMenuKey = new Config.Field(0X000A0, "OpenMenuKey", "Open Menu", new List<Keys>() { Keys.F1 }.Aggregate("", (c, k) => $"{c}+{k}").Substring(1));
        /// <summary>
        /// The first arguments are distinct across all fields: toggles use 0x01 to 0x10, stats
        /// flags 0x14 to 0x1A and key bindings 0xA0 to 0xA9.
        /// </summary>
        public static Config.Field OpenMenuKeyHotkey = new Config.Field(0X00001, "OpenMenuKeyHotkey", "Open Menu", "true");
        public static Config.Field DisplayButton = new Config.Field(0X00002, "DisplayButton", "Display Button", "true");
        public static Config.Field SmartStroage = new Config.Field(0X00003, "SmartStroage", "Smart Stroage", "true");
        /// <summary>
        /// Hotkey flags repeat their feature's label, so the label alone does not tell a toggle
        /// from its hotkey flag.
        /// </summary>
        public static Config.Field SmartStroageHotkey = new Config.Field(0X0000D, "SmartStroageHotkey", "Smart Stroage", "true");
        public static Config.Field SmartStroageKeyA = new Config.Field(0X000A1, "SmartStroageKeyA", "Smart Stroage A", new List<Keys>() { Keys.Tab }.Aggregate("", (c, k) => $"{c}+{k}").Substring(1));
        /// <summary>
        /// Multi-key defaults keep list order: {Tab, LeftShift} gives "+Tab+LeftShift" and then
        /// "Tab+LeftShift".
        /// </summary>
        public static Config.Field SmartStroageKeyB = new Config.Field(0X000A2, "SmartStroageKeyB", "Smart Stroage B", new List<Keys>() { Keys.Tab, Keys.LeftShift }.Aggregate("", (c, k) => $"{c}+{k}").Substring(1));
        public static Config.Field SmartStroageKeyC = new Config.Field(0X000A3, "SmartStroageKeyC", "Smart Stroage C", new List<Keys>() { Keys.Tab, Keys.LeftControl }.Aggregate("", (c, k) => $"{c}+{k}").Substring(1));
        public static Config.Field SmartStroageKeyD = new Config.Field(0X000A4, "SmartStroageKeyD", "Smart Stroage D", new List<Keys>() { Keys.Tab, Keys.LeftShift, Keys.LeftControl }.Aggregate("", (c, k) => $"{c}+{k}").Substring(1));
        public static Config.Field SwitchSlot = new Config.Field(0X00004, "SwitchSlot", "Switch Slot", "true");
        public static Config.Field SwitchSlotHotkey = new Config.Field(0X0000E, "SwitchSlotHotkey", "Switch Slot", "true");
        /// <summary>
        /// Each Switch Slot binding pairs LeftAlt with a second key, giving "LeftAlt+OemTilde",
        /// "LeftAlt+D1" and "LeftAlt+D2".
        /// </summary>
        public static Config.Field SwitchSlotKeyA = new Config.Field(0X000A5, "SwitchSlotKeyA", "Switch Slot A", new List<Keys>() { Keys.LeftAlt, Keys.OemTilde }.Aggregate("", (c, k) => $"{c}+{k}").Substring(1));
        public static Config.Field SwitchSlotKeyB = new Config.Field(0X000A6, "SwitchSlotKeyB", "Switch Slot B", new List<Keys>() { Keys.LeftAlt, Keys.D1 }.Aggregate("", (c, k) => $"{c}+{k}").Substring(1));
        public static Config.Field SwitchSlotKeyC = new Config.Field(0X000A7, "SwitchSlotKeyC", "Switch Slot C", new List<Keys>() { Keys.LeftAlt, Keys.D2 }.Aggregate("", (c, k) => $"{c}+{k}").Substring(1));
        public static Config.Field QuikeStack = new Config.Field(0X00005, "QuikeStack", "Quike Stack", "true");
        public static Config.Field QuikeStackHotkey = new Config.Field(0X0000F, "QuikeStackHotkey", "Quike Stack", "true");
        public static Config.Field QuikeStackKeyA = new Config.Field(0X000A8, "QuikeStackKeyA", "Quike Stack A", new List<Keys>() { Keys.Space }.Aggregate("", (c, k) => $"{c}+{k}").Substring(1));
        public static Config.Field LockHotbar = new Config.Field(0X00006, "LockHotbar", "Lock Hotbar", "true");
        public static Config.Field LockHotbarHotkey = new Config.Field(0X00010, "LockHotbarHotkey", "Lock Hotbar", "true");
        public static Config.Field LockHotbarKeyA = new Config.Field(0X000A9, "LockHotbarKeyA", "Lock Hotbar A", new List<Keys>() { Keys.OemTilde }.Aggregate("", (c, k) => $"{c}+{k}").Substring(1));
        /// <summary>
        /// ShowStats is the group flag; of the seven Display fields below, five default to false
        /// and only TotalPrice and Skill default to true.
        /// </summary>
        public static Config.Field ShowStats = new Config.Field(0X00007, "ShowStats", "Show Stats", "true");
        public static Config.Field ShowStatsHp = new Config.Field(0X00014, "ShowStatsHp", "Display HP", "false");
        public static Config.Field ShowStatsSp = new Config.Field(0X00015, "ShowStatsSp", "Display SP", "false");
        public static Config.Field ShowStatsLuck = new Config.Field(0X00016, "ShowStatsLuck", "Display Lucky", "false");
        public static Config.Field ShowStatsSpeed = new Config.Field(0X00017, "ShowStatsSpeed", "Display Move Spd", "false");
        public static Config.Field ShowStatsLevel = new Config.Field(0X00018, "ShowStatsLevel", "Display Level", "false");
        public static Config.Field ShowStatsPrice = new Config.Field(0X00019, "ShowStatsPrice", "Display TotalPrice", "true");
        public static Config.Field ShowStatsSkill = new Config.Field(0X0001A, "ShowStatsSkill", "Display Skill", "true");
    }
}
