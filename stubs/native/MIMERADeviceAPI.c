/*
 * Stand-in for MIMERADeviceAPI.dll, the vendor library from which DeviceControlCenter's NvRamManager
 * reads the ROM UUID block of the board's NV-RAM (256 bytes; byte 105 tells the panel type). It keeps
 * that block in memory, loaded at the first read: its first 16 bytes are this machine's UUID
 * (/sys/class/dmi/id/product_uuid where readable, else /etc/machine-id), the rest zero. A read fails
 * when neither can be read or the buffer is shorter than the UUID. BOOLs are ints.
 */
#include <ctype.h>
#include <stdio.h>
#include <string.h>

#define NVRAM_SIZE 256
#define UUID_SIZE 16

static unsigned char nvram[NVRAM_SIZE];
static int loaded;

static int load_uuid(const char *path)
{
    FILE *f = fopen(path, "r");
    int n = 0, c, high = -1;
    while (f && n < UUID_SIZE && (c = fgetc(f)) != EOF) {
        if (!isxdigit(c))
            continue;
        int digit = isdigit(c) ? c - '0' : tolower(c) - 'a' + 10;
        if (high < 0) {
            high = digit;
        } else {
            nvram[n++] = (unsigned char)(high << 4 | digit);
            high = -1;
        }
    }
    if (f)
        fclose(f);
    return n == UUID_SIZE;
}

int MIMERAReadNvRamUUID(unsigned char *buffer, int length)
{
    if (!loaded)
        loaded = load_uuid("/sys/class/dmi/id/product_uuid") || load_uuid("/etc/machine-id");
    if (!loaded || buffer == 0 || length < UUID_SIZE)
        return 0;
    memcpy(buffer, nvram, length < NVRAM_SIZE ? length : NVRAM_SIZE);
    return 1;
}
