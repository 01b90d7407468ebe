/*
 * Stand-in for MimeraBatteryAPI.dll, the vendor library through which DeviceControlCenter's
 * BatteryManager reads each battery slot (BATTERYINFO: valid, health %, capacity remaining %, charging).
 * The batteries are this machine's: the entries of type Battery in /sys/class/power_supply (or the
 * folder named by MIMERA_POWER_SUPPLY_DIR, laid out the same way), in name order, slot 0 the first. Health
 * is the full charge (energy_full or charge_full) against the design one; a slot with no battery reads
 * as not valid. Reads work between Initialize and Uninitialize (the calls nest).
 */
#include <dirent.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct { int valid; int health; int capacity_remaining; int power_state; } BATTERYINFO;

static int init_count;

static int read_line(const char *dir, const char *name, const char *file, char *buf, int size)
{
    char path[768];
    snprintf(path, sizeof path, "%s/%s/%s", dir, name, file);
    FILE *f = fopen(path, "r");
    int ok = f && fgets(buf, size, f) != 0;
    if (f)
        fclose(f);
    if (ok)
        buf[strcspn(buf, "\n")] = 0;
    return ok;
}

static long read_long(const char *dir, const char *name, const char *file)
{
    char buf[32];
    return read_line(dir, name, file, buf, sizeof buf) ? atol(buf) : -1;
}

static const char *supply_dir(void)
{
    return getenv("MIMERA_POWER_SUPPLY_DIR") ? getenv("MIMERA_POWER_SUPPLY_DIR") : "/sys/class/power_supply";
}

static int is_battery(const struct dirent *e)
{
    char type[32];
    return e->d_name[0] != '.' && read_line(supply_dir(), e->d_name, "type", type, sizeof type)
        && strcmp(type, "Battery") == 0;
}

int MimeraBatteryApi_Initialize(void)
{
    init_count++;
    return 1;
}

int MimeraBatteryApi_Uninitialize(void)
{
    if (init_count == 0)
        return 0;
    init_count--;
    return 1;
}

int MimeraBatteryApi_GetBatteryInfo(BATTERYINFO *info, int index)
{
    if (init_count == 0 || info == 0 || index < 0)
        return 0;
    const char *dir = supply_dir();
    struct dirent **list;
    int n = scandir(dir, &list, is_battery, alphasort);
    memset(info, 0, sizeof *info);
    if (index < n) {
        const char *name = list[index]->d_name;
        char status[32] = "";
        long capacity = read_long(dir, name, "capacity");
        long full = read_long(dir, name, "energy_full"), design = read_long(dir, name, "energy_full_design");
        if (full < 0 || design <= 0)
            full = read_long(dir, name, "charge_full"), design = read_long(dir, name, "charge_full_design");
        info->valid = read_long(dir, name, "present") != 0;
        info->health = full >= 0 && design > 0 ? (int)(full * 100 / design) : 0;
        info->capacity_remaining = capacity < 0 ? 0 : (int)capacity;
        read_line(dir, name, "status", status, sizeof status);
        info->power_state = strcmp(status, "Charging") == 0;
    }
    for (int i = 0; i < n; i++)
        free(list[i]);
    if (n >= 0)
        free(list);
    return 1;
}
