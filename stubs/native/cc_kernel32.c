/* Stand-in for the kernel32.dll functions that ControlCenter.exe imports (GetSystemPowerStatus,
 * SetThreadExecutionState), which exist on Windows only. Mapped to libkernel32.so by a dllmap in
 * ControlCenter.exe.config (and found by Mono's default probing under that name too).
 *
 * GetSystemPowerStatus answers from this machine's power supplies in /sys/class/power_supply (or the
 * folder named by CC_POWER_SUPPLY_DIR, laid out the same way): a "Mains" supply gives the AC line
 * status from its "online" file, a "Battery" its charge from "capacity" and "status". A machine with
 * neither runs on mains. SetThreadExecutionState keeps the calling thread's execution state and
 * returns the previous one, as Windows does. */
#include <dirent.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct {
    unsigned char ACLineStatus;
    unsigned char BatteryFlag;
    unsigned char BatteryLifePercent;
    unsigned char SystemStatusFlag;
    unsigned int BatteryLifeTime;
    unsigned int BatteryFullLifeTime;
} SYSTEM_POWER_STATUS;

#define ES_CONTINUOUS 0x80000000u

static __thread unsigned int execution_state = ES_CONTINUOUS;

unsigned int SetThreadExecutionState(unsigned int flags)
{
    unsigned int previous = execution_state;
    if (flags & ES_CONTINUOUS)
        execution_state = flags;
    return previous;
}

static int read_line(const char *dir, const char *name, const char *file, char *buf, size_t size)
{
    char path[1024];
    FILE *f;
    snprintf(path, sizeof path, "%s/%s/%s", dir, name, file);
    f = fopen(path, "r");
    if (!f)
        return 0;
    if (!fgets(buf, (int)size, f))
        buf[0] = 0;
    fclose(f);
    buf[strcspn(buf, "\r\n")] = 0;
    return 1;
}

int GetSystemPowerStatus(SYSTEM_POWER_STATUS *status)
{
    const char *dir = getenv("CC_POWER_SUPPLY_DIR");
    char buf[64];
    DIR *d;
    struct dirent *e;
    int mains = -1, battery = -1, charging = 0;

    if (!dir || !*dir)
        dir = "/sys/class/power_supply";
    d = opendir(dir);
    while (d && (e = readdir(d)) != 0) {
        if (e->d_name[0] == '.' || !read_line(dir, e->d_name, "type", buf, sizeof buf))
            continue;
        if (strcmp(buf, "Mains") == 0 && read_line(dir, e->d_name, "online", buf, sizeof buf))
            mains = mains == 1 ? 1 : atoi(buf) != 0;
        else if (strcmp(buf, "Battery") == 0 && battery < 0 && read_line(dir, e->d_name, "capacity", buf, sizeof buf)) {
            battery = atoi(buf);
            if (read_line(dir, e->d_name, "status", buf, sizeof buf))
                charging = strcmp(buf, "Charging") == 0;
        }
    }
    if (d)
        closedir(d);

    memset(status, 0, sizeof *status);
    status->ACLineStatus = mains >= 0 ? (unsigned char)mains : battery < 0 ? 1 : 255;
    status->BatteryLifePercent = battery < 0 ? 255 : (unsigned char)battery;
    status->BatteryFlag = battery < 0 ? 128 : (battery > 66 ? 1 : battery < 5 ? 4 : battery < 33 ? 2 : 0) | (charging ? 8 : 0);
    status->BatteryLifeTime = 0xFFFFFFFFu;
    status->BatteryFullLifeTime = 0xFFFFFFFFu;
    return 1;
}
