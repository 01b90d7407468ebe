// Stand-in for HardwareInfo, the Windows device-manager enumeration (SetupAPI device descriptions) that
// T9_ControlCenter scans for monitors. Off Windows it lists this machine's devices from sysfs: display
// connectors that are connected (named as Windows names monitors: "Plug and Play Monitor" when they give
// an EDID, else "Default Monitor"), PCI functions, input devices, sound cards, disks and network
// adapters. Root is the sysfs mount point.
using System.Collections.Generic;
using System.IO;
using System.Linq;

public class HardwareInfo
{
    public static string Root = "/sys";

    public string[] GetAll()
    {
        var all = new List<string>();
        foreach (string c in Dirs("class/drm"))
            if (Read(c, "status") == "connected")
                all.Add(File.Exists(Path.Combine(c, "edid")) && new FileInfo(Path.Combine(c, "edid")).Length > 0
                    ? "Plug and Play Monitor" : "Default Monitor");
        foreach (string d in Dirs("bus/pci/devices"))
            all.Add("PCI device " + Read(d, "vendor").Replace("0x", "") + ":" + Read(d, "device").Replace("0x", "")
                + " class " + Read(d, "class").Replace("0x", ""));
        all.AddRange(Dirs("class/input").Select(d => Read(d, "name")));
        all.AddRange(Dirs("class/sound").Select(d => Read(d, "id")));
        all.AddRange(Dirs("block").Select(d => Read(d, "device/model")));
        all.AddRange(Dirs("class/net").Where(d => Path.GetFileName(d) != "lo").Select(d => "Network adapter " + Path.GetFileName(d)));
        return all.Where(s => s != "").ToArray();
    }

    private static IEnumerable<string> Dirs(string path)
    {
        string dir = Path.Combine(Root, path);
        return Directory.Exists(dir) ? Directory.GetFileSystemEntries(dir).OrderBy(d => d) : Enumerable.Empty<string>();
    }

    private static string Read(string dir, string file)
    {
        try { return File.ReadAllText(Path.Combine(dir, file)).Trim(); }
        catch { return ""; }
    }
}
