/*
 * The RGB keyboard's logic beneath its jobs: the key tables the per-key buffer is built from, the
 * registry helper the keyboard view keeps its tree through, and the default tree that "restore
 * defaults" imports and the view then loads.
 */
using LightingModel;
using Microsoft.Win32;
using RGBKeyboardView;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Xunit;
using static Utility.URegistry;

public class RgbKeyboardTests
{
    static readonly string BinDir = Path.GetDirectoryName(typeof(RgbKeyboardTests).Assembly.Location);
    static string SrcDir
    {
        get
        {
            string dir = BinDir;
            while (!Directory.Exists(Path.Combine(dir, "RGBKeyboardView"))) dir = Path.GetDirectoryName(dir);
            return dir;
        }
    }

    static List<KB> Table(string name)
    {
        Type table = typeof(CustomCode).Assembly.GetType("RGBKeyboardView.KBTable");
        return (List<KB>)table.GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
    }

    /// <summary>
    /// GetKBColorRGBBuffer places each key's colour at its ID in a 126-entry buffer, and the key
    /// view finds each key's picture and colour rectangle by the table's name.
    /// </summary>
    [Theory]
    [InlineData("m_list_kb101")]
    [InlineData("m_list_kb102")]
    [InlineData("m_list_kb_Intel")]
    public void KeyTable_IdsFitTheBufferOnceAndNamesExistInTheLayout(string name)
    {
        List<KB> keys = Table(name);
        string layout = File.ReadAllText(Path.Combine(SrcDir, "RGBKeyboardView", "KBLayout.xaml"));

        Assert.All(keys, k => Assert.InRange(k.rgb.ID, 0u, 125u));
        Assert.Equal(keys.Count, keys.Select(k => k.rgb.ID).Distinct().Count());
        Assert.All(keys, k => Assert.Contains($"<Image x:Name=\"{k.img_name}\"", layout));
        Assert.All(keys, k => Assert.Contains($"<Rectangle x:Name=\"rec{k.img_name.Substring(3)}\"", layout));
    }

    [Fact]
    public void URegistry_RoundTripsTheValueKindsTheViewCastsBack()
    {
        try
        {
            // Trailing and doubled separators name the same key (LoadStatusFromReg, EnableGamingMode).
            RegistryValueWrite(@"RgbTest\Profile0\", "Speed", 3u, RegistryValueKind.DWord);
            RegistryValueWrite(@"RgbTest\Profile0\\", "CurrentMode", LayoutMode.Welcome, RegistryValueKind.DWord);
            RegistryValueWrite(@"RgbTest\Profile0", "CurrentProfile", 2);
            RegistryValueWrite(@"RgbTest\Profile0", "ColorBuffer", new byte[] { 1, 2, 3 }, RegistryValueKind.Binary);
            RegistryValueWrite(@"RgbTest\Profile0", "ProfileName", "Profile 1");

            Assert.Equal(3u, (uint)(int)RegistryValueRead(@"RgbTest\Profile0", "Speed", 0));
            Assert.Equal(LayoutMode.Welcome, (LayoutMode)Convert.ToInt32(RegistryValueRead(@"RgbTest\Profile0", "CurrentMode", 0)));
            Assert.Equal(2, (int)RegistryValueRead(@"RgbTest\Profile0", "CurrentProfile", 0));
            Assert.Equal(new byte[] { 1, 2, 3 }, (byte[])RegistryValueRead(@"RgbTest\Profile0", "ColorBuffer", 0));
            Assert.Equal("Profile 1", RegistryValueRead(@"RgbTest\Profile0", "ProfileName", "profile"));
            // Absent values and keys give the default; the values sit under the GamingCenter root.
            Assert.Equal(-1, RegistryValueRead(@"RgbTest\Profile0", "Direction", -1));
            Assert.Equal("0.00", RegistryValueRead(@"RgbTest\None", "Version", "0.00"));
            Assert.Equal(3, Registry.LocalMachine.OpenSubKey(@"SOFTWARE\OEM\GamingCenter\RgbTest\Profile0").GetValue("Speed"));
            Assert.Equal(new[] { "profile0" }, RegistryKeyRead("RgbTest").Select(n => n.ToLowerInvariant()));
            Assert.Null(RegistryKeyRead(@"RgbTest\None"));
        }
        finally
        {
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\OEM\GamingCenter\RgbTest", false);
        }
    }

    /// <summary>
    /// Imports the shipped default file as regedit /s does, then walks the tree in the shapes the
    /// view loads it: each mode's current effect exists, each effect holds its colours as 3 bytes a
    /// colour with enough colours for what SendEffectToLM sends, the per-key buffers cover every
    /// key table, and the EC single zone names palette swatches.
    /// </summary>
    [Fact]
    public void DefaultRegFile_HoldsTheTreeTheViewLoads()
    {
        string[] files = Directory.GetFiles(BinDir, "RGBKeyboardView*.reg");
        Assert.Equal(9, files.Length);
        ImportRegFile(files.Single(f => Path.GetFileName(f) == "RGBKeyboardView.reg"));

        Assert.Equal(1, (int)RegistryValueRead("RGBKeyboardView", "Power", 0));
        // Colours SendEffectToLM copies per effect; Single takes 1 on ME and 4 on FourZone.
        var needed = new Dictionary<LayoutEffect, int> { { LayoutEffect.Stack, 3 }, { LayoutEffect.Impact, 3 }, { LayoutEffect.GamingMode, 1 },
            { LayoutEffect.Rainbow, 0 }, { LayoutEffect.Music, 0 }, { LayoutEffect.UserMode, 0 } };
        foreach (string zone in new[] { "ME", "FourZone" })
        {
            string[] profiles = RegistryKeyRead($@"RGBKeyboardView\{zone}");
            // Profile numbers are the profile drop-down's item indexes.
            Assert.Equal(new[] { 0, 1, 2 }, profiles.Select(p => (int)RegistryValueRead($@"RGBKeyboardView\{zone}\{p}", "Profile", -1)).OrderBy(n => n));
            foreach (string mode in profiles.SelectMany(p => RegistryKeyRead($@"RGBKeyboardView\{zone}\{p}").Select(m => $@"RGBKeyboardView\{zone}\{p}\{m}")))
            {
                string[] effects = RegistryKeyRead(mode);
                Assert.Contains((int)RegistryValueRead(mode, "CurrentEffect", -1), effects.Select(e => (int)RegistryValueRead($@"{mode}\{e}", "Effect", -1)));
                foreach (string effect in effects.Select(e => $@"{mode}\{e}"))
                {
                    var number = (LayoutEffect)(int)RegistryValueRead(effect, "Effect", -1);
                    int block = (int)RegistryValueRead(effect, "ColorBlock", 0);
                    int want = needed.ContainsKey(number) ? needed[number] : number == LayoutEffect.Single ? (zone == "ME" ? 1 : 4) : 7;
                    Assert.InRange(block, want, 7);
                    Assert.Equal(3 * block, block == 0 ? 0 : ((byte[])RegistryValueRead(effect, "ColorBuffer", null)).Length);
                }
            }
        }
        foreach (string profile in RegistryKeyRead(@"RGBKeyboardView\ME"))
        {
            string kb = $@"RGBKeyboardView\ME\{profile}\Mode0\Effect{(int)LayoutEffect.UserMode}";
            Assert.True(((byte[])RegistryValueRead(kb + @"\KB0", "KBColorBuffer", null)).Length >= 3 * Math.Max(Table("m_list_kb101").Count, Table("m_list_kb_Intel").Count));
            Assert.True(((byte[])RegistryValueRead(kb + @"\KB1", "KBColorBuffer", null)).Length >= 3 * Table("m_list_kb102").Count);
        }
        string ec = @"RGBKeyboardView\SingleZone\EC\";
        Assert.InRange((uint)(int)RegistryValueRead(ec, "Effect", -1), 0u, (uint)RGB_EFFECT.Mix);
        Assert.InRange((uint)(int)RegistryValueRead(ec, "MonoColorIndex", 0), 1u, 32u);
        byte[] mix = (byte[])RegistryValueRead(ec, "MixColorIndex", 0);
        Assert.Equal(6, mix.Length);
        Assert.All(mix, i => Assert.InRange(i, 1, 32));
    }

    /// <summary>Writes a REGEDIT 5 file's keys and string, dword and hex values.</summary>
    static void ImportRegFile(string path)
    {
        string text = Regex.Replace(File.ReadAllText(path), @"\\\r?\n\s*", "");
        RegistryKey key = null;
        foreach (string line in text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
        {
            Match m;
            if ((m = Regex.Match(line, @"^\[HKEY_LOCAL_MACHINE\\(.+)\]$")).Success)
            {
                key?.Close();
                key = Registry.LocalMachine.CreateSubKey(m.Groups[1].Value);
            }
            else if ((m = Regex.Match(line, "^\"(.+?)\"=dword:([0-9a-f]{8})$")).Success)
                key.SetValue(m.Groups[1].Value, unchecked((int)Convert.ToUInt32(m.Groups[2].Value, 16)), RegistryValueKind.DWord);
            else if ((m = Regex.Match(line, "^\"(.+?)\"=hex:(.*)$")).Success)
                key.SetValue(m.Groups[1].Value, m.Groups[2].Value.Split(',').Select(b => Convert.ToByte(b, 16)).ToArray(), RegistryValueKind.Binary);
            else if ((m = Regex.Match(line, "^\"(.+?)\"=\"(.*)\"$")).Success)
                key.SetValue(m.Groups[1].Value, m.Groups[2].Value, RegistryValueKind.String);
            else
                Assert.Equal("Windows Registry Editor Version 5.00", line);
        }
        key?.Close();
    }
}
