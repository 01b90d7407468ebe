/*
 * Stand-in for SysInfoDLL.dll, the vendor IO library that reaches the embedded controller's RAM
 * (LoadIODLL/UnloadIODLL, OemGetECRAMPage/OemSetECRAMPage on the EC port 0x68). Here the EC RAM is a
 * 64 KiB byte map in this process, addressed page (high byte) : offset (low byte); it starts at 0.
 * Reads and writes work while the IO library is loaded (LoadIODLL calls nest) and on port 0x68 only;
 * they return 1 on success and 0 otherwise.
 */
#include <stdint.h>

#define EC_PORT 0x68

static uint8_t ec_ram[0x10000];
static int load_count = 0;

int LoadIODLL(void)
{
    load_count++;
    return 1;
}

void UnloadIODLL(void)
{
    if (load_count > 0)
        load_count--;
}

int OemGetECRAMPage(uint8_t port, uint8_t page, uint8_t address, uint8_t *data)
{
    if (load_count == 0 || port != EC_PORT || data == 0)
        return 0;
    *data = ec_ram[(page << 8) | address];
    return 1;
}

int OemSetECRAMPage(uint8_t port, uint8_t page, uint8_t address, uint8_t data)
{
    if (load_count == 0 || port != EC_PORT)
        return 0;
    ec_ram[(page << 8) | address] = data;
    return 1;
}
