/*
 * Stand-in for MimeraDeviceControlApi64.dll, the vendor library through which DeviceControlCenter's
 * DeviceControlUtil finds a device by its class node and hardware id and switches it on or off (the
 * device manager's enable / disable). A device is found when this machine has one with that hardware
 * id: PCI\VEN_vvvv&DEV_dddd in /sys/bus/pci/devices, USB\VID_vvvv&PID_pppp in /sys/bus/usb/devices.
 * Each device found is kept in memory, on when a driver is bound to it; SetStatusEx sets its status
 * (no restart needed), GetStatusEx reads it, and the callback given to Notify is told of each change.
 * Calls work between Initialize and Uninitialize. Strings are UTF-16 (CharSet.Unicode), BOOLs ints.
 */
#include <dirent.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>

#define MAX_DEVICES 32

struct device { char node[64]; char id[128]; int status; };

static struct device devices[MAX_DEVICES];
static int device_count;
static int init_count;
static void (*notify_callback)(unsigned int);
static unsigned int notify_context;

static void narrow(const unsigned short *w, char *s, size_t size)
{
    size_t i = 0;
    for (; w && w[i] && i + 1 < size; i++)
        s[i] = (char)w[i];
    s[i] = 0;
}

static unsigned hex_after(const char *id, const char *tag)
{
    for (const char *p = id; *p; p++)
        if (strncasecmp(p, tag, strlen(tag)) == 0)
            return (unsigned)strtoul(p + strlen(tag), 0, 16);
    return 0x10000;
}

static unsigned read_hex(const char *dir, const char *name, const char *file)
{
    char path[512];
    unsigned value = 0x10000;
    snprintf(path, sizeof path, "%s/%s/%s", dir, name, file);
    FILE *f = fopen(path, "r");
    if (f) {
        if (fscanf(f, "%x", &value) != 1)
            value = 0x10000;
        fclose(f);
    }
    return value;
}

/* 1 with a driver bound, 0 without, -1 when no such device is on this machine. */
static int find_on_machine(const char *id)
{
    const char *dir, *vendor_file, *product_file;
    unsigned vendor, product;
    if (strncasecmp(id, "PCI\\", 4) == 0) {
        dir = "/sys/bus/pci/devices", vendor_file = "vendor", product_file = "device";
        vendor = hex_after(id, "VEN_"), product = hex_after(id, "DEV_");
    } else if (strncasecmp(id, "USB\\", 4) == 0) {
        dir = "/sys/bus/usb/devices", vendor_file = "idVendor", product_file = "idProduct";
        vendor = hex_after(id, "VID_"), product = hex_after(id, "PID_");
    } else {
        return -1;
    }
    int found = -1;
    DIR *d = opendir(dir);
    struct dirent *e;
    while (d && found < 1 && (e = readdir(d)) != 0) {
        if (e->d_name[0] == '.' || read_hex(dir, e->d_name, vendor_file) != vendor
                || read_hex(dir, e->d_name, product_file) != product)
            continue;
        char driver[512];
        snprintf(driver, sizeof driver, "%s/%s/driver", dir, e->d_name);
        found = access(driver, F_OK) == 0;
    }
    if (d)
        closedir(d);
    return found;
}

static struct device *lookup(const unsigned short *node16, const unsigned short *id16)
{
    char node[64], id[128];
    narrow(node16, node, sizeof node);
    narrow(id16, id, sizeof id);
    for (int i = 0; i < device_count; i++)
        if (strcasecmp(devices[i].node, node) == 0 && strcasecmp(devices[i].id, id) == 0)
            return &devices[i];
    int status = find_on_machine(id);
    if (status < 0 || device_count == MAX_DEVICES)
        return 0;
    struct device *dev = &devices[device_count++];
    strcpy(dev->node, node);
    strcpy(dev->id, id);
    dev->status = status;
    return dev;
}

int DeviceControl_Initialize(void)
{
    init_count++;
    return 1;
}

int DeviceControl_Uninitialize(void)
{
    if (init_count == 0)
        return 0;
    if (--init_count == 0)
        notify_callback = 0;
    return 1;
}

int DeviceControl_Notify(void *hwnd, unsigned int message, void *event, void (*callback)(unsigned int),
                         unsigned int timeout, unsigned int context)
{
    if (init_count == 0)
        return 0;
    notify_callback = callback;
    notify_context = context;
    return 1;
}

int DeviceControl_ValidEx(const unsigned short *node, const unsigned short *info, int *valid)
{
    if (init_count == 0 || valid == 0)
        return 0;
    *valid = lookup(node, info) != 0;
    return 1;
}

int DeviceControl_GetStatusEx(const unsigned short *node, const unsigned short *info, int *status)
{
    struct device *dev = init_count ? lookup(node, info) : 0;
    if (dev == 0 || status == 0)
        return 0;
    *status = dev->status;
    return 1;
}

int DeviceControl_SetStatusEx(const unsigned short *node, const unsigned short *info, int status, int *reboot)
{
    struct device *dev = init_count ? lookup(node, info) : 0;
    if (dev == 0 || reboot == 0)
        return 0;
    *reboot = 0;
    if (dev->status != (status != 0)) {
        dev->status = status != 0;
        if (notify_callback)
            notify_callback(notify_context);
    }
    return 1;
}
