/*
 * Stand-in for MimeraBacklightHelperApi64.dll, the vendor library through which DeviceControlCenter's
 * BrightnessManager reads and sets the panel's backlight level (0-100). It keeps a level for mains
 * power and one for battery power in memory; SetEx(mode, level) sets the AC (mode 1), DC (2) or both (3)
 * levels, and Get answers the level of the power the machine runs on now (on battery when
 * /sys/class/power_supply, or the folder named by MIMERA_POWER_SUPPLY_DIR, has a Mains supply and none
 * is online). Both levels start at this machine's backlight level (/sys/class/backlight), or at 100
 * where it has none. The callback given to Notify is told of each change to the level in use. Calls work
 * between Initialize and Uninitialize.
 */
#include <dirent.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define POWER_AC 1
#define POWER_DC 2

struct notify_data { unsigned int notify; void *data; unsigned int size; };

static int init_count;
static int levels_read;
static int level_ac, level_dc;
static void (*notify_callback)(struct notify_data *, unsigned int);
static unsigned int notify_context;

static int read_int(const char *dir, const char *name, const char *file, int fallback)
{
    char path[512];
    int value = fallback;
    snprintf(path, sizeof path, "%s/%s/%s", dir, name, file);
    FILE *f = fopen(path, "r");
    if (f) {
        if (fscanf(f, "%d", &value) != 1)
            value = fallback;
        fclose(f);
    }
    return value;
}

static int machine_level(void)
{
    const char *dir = "/sys/class/backlight";
    int level = 100;
    DIR *d = opendir(dir);
    struct dirent *e;
    while (d && (e = readdir(d)) != 0) {
        int max = read_int(dir, e->d_name, "max_brightness", 0);
        if (e->d_name[0] != '.' && max > 0) {
            level = read_int(dir, e->d_name, "brightness", max) * 100 / max;
            break;
        }
    }
    if (d)
        closedir(d);
    return level;
}

static int on_battery(void)
{
    const char *dir = getenv("MIMERA_POWER_SUPPLY_DIR") ? getenv("MIMERA_POWER_SUPPLY_DIR") : "/sys/class/power_supply";
    int mains = 0, online = 0;
    DIR *d = opendir(dir);
    struct dirent *e;
    while (d && (e = readdir(d)) != 0) {
        char path[512], type[32] = "";
        snprintf(path, sizeof path, "%s/%s/type", dir, e->d_name);
        FILE *f = fopen(path, "r");
        if (f == 0)
            continue;
        if (fscanf(f, "%31s", type) == 1 && strcmp(type, "Mains") == 0) {
            mains = 1;
            online |= read_int(dir, e->d_name, "online", 0) == 1;
        }
        fclose(f);
    }
    if (d)
        closedir(d);
    return mains && !online;
}

static int *level_in_use(void)
{
    return on_battery() ? &level_dc : &level_ac;
}

int BacklightHelper_Initialize(void)
{
    if (!levels_read) {
        level_ac = level_dc = machine_level();
        levels_read = 1;
    }
    init_count++;
    return 1;
}

int BacklightHelper_Uninitialize(void)
{
    if (init_count == 0)
        return 0;
    if (--init_count == 0)
        notify_callback = 0;
    return 1;
}

int BacklightHelper_Valid(int *valid)
{
    if (valid == 0)
        return 0;
    *valid = init_count > 0;
    return 1;
}

int BacklightHelper_Get(int *brightness)
{
    if (init_count == 0 || brightness == 0)
        return 0;
    *brightness = *level_in_use();
    return 1;
}

int BacklightHelper_SetEx(int mode, int brightness)
{
    if (init_count == 0 || mode < POWER_AC || mode > (POWER_AC | POWER_DC) || brightness < 0 || brightness > 100)
        return 0;
    int before = *level_in_use();
    if (mode & POWER_AC)
        level_ac = brightness;
    if (mode & POWER_DC)
        level_dc = brightness;
    int now = *level_in_use();
    if (now != before && notify_callback) {
        struct notify_data data = { 1, &now, sizeof now };
        notify_callback(&data, notify_context);
    }
    return 1;
}

int BacklightHelper_Notify(void *hwnd, unsigned int message, void *event,
                           void (*callback)(struct notify_data *, unsigned int), unsigned int context)
{
    if (init_count == 0)
        return 0;
    notify_callback = callback;
    notify_context = context;
    return 1;
}
