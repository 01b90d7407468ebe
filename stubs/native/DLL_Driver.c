/*
 * Stand-in for DLL_Driver.dll, the WinIo-style port / physical-memory / PCI-configuration driver through
 * which T9_ControlCenter reaches the tablet's hardware. It is a small simulated machine kept in memory for
 * the life of the process:
 *  - 3926 EC channel: a byte written to port 0x68 is latched and sets IBF (bit 1 of status port 0x6c);
 *    the write to 0x6c makes the EC run it and clears IBF. Commands: 0x40/0x41 hot keys on/off,
 *    0x70/0x71 wireless on/off, 0x72/0x73 Bluetooth-3G on/off, 0x4d/0x4e touchpad on/off,
 *    0x74-0x76 display output 0-2.
 *  - EC RAM read through 0x381 (0xf4 selects EC RAM), 0x382 (index), 0x383 (data): index 0x86 bit 0
 *    wireless, bit 1 Bluetooth-3G; index 0x76 bit 1 touchpad.
 *  - 3910 indexed channel: 0xff to 0x221 opens it, 0x222 picks a register, 0x223 reads or writes it.
 *    Register 0x10 takes a code: 0x58 loads the device byte (EC RAM 0x86) into register 0x12, 0x59 stores
 *    register 0x12 back, 0x35 loads the touchpad state (0x00 on, 0xfe off), 0x36 makes the next write to
 *    register 0x12 switch the touchpad (0xa0 on, 0xa1 off), 0x26 runs the function named by registers
 *    0x12/0x13 (0xaa: hot keys off/on; 0xbb: display output), as does a write to 0x13 after 0x26.
 *  - CMOS bank at 0x72 (index) / 0x73 (data).
 *  - PCI configuration space (dword access) of bus 0 device 2 function 0 (backlight at 0xf4) and
 *    device 0x1d function 7 (EHCI, memory BAR at 0x10).
 *  - Physical memory: the BIOS ID (3 characters at 0xfff04010 when it starts with '6', else at
 *    0xfff84010), the BIOS revision (2 digits at 0xffffffe6) and the EHCI registers (the 3G modem on
 *    port 5, PORTSC at BAR+0x78, or port 7, BAR+0x80, on EQA/EL5 boards). Other addresses read 0xff.
 * The machine is set from T9_BIOS_ID (default ED9), T9_BIOS_REV (default 35) and T9_MODEM (default 1).
 * Port, memory and PCI calls fail (false / 0xff) while the driver is not initialised.
 * Sim_* functions are for tests only: they read and set the machine's state.
 */
#include <stdlib.h>
#include <string.h>

#define EHCI_BAR 0xf7e08000u

static int ready, open_;
static char bios_id[4], bios_rev[3];
static unsigned char ec_ram[256], cmos[256], ehci[256];
static unsigned char pci_gfx[256], pci_ehci[256];
static unsigned char cmos_index, latch68, status6c, sel381, index382, idx221_open, sel222, reg3910[256], touch_next;
static int hotkeys, display_out;

static void put32(unsigned char *cfg, int reg, unsigned int v)
{
    for (int i = 0; i < 4; i++)
        cfg[(reg + i) & 0xff] = (unsigned char)(v >> (8 * i));
}

int Sim_Reset(const char *id, const char *rev, int modem)
{
    memset(ec_ram, 0, sizeof ec_ram); memset(cmos, 0, sizeof cmos); memset(ehci, 0, sizeof ehci);
    memset(pci_gfx, 0, sizeof pci_gfx); memset(pci_ehci, 0, sizeof pci_ehci); memset(reg3910, 0, sizeof reg3910);
    strncpy(bios_id, id ? id : "ED9", 3); bios_id[3] = 0;
    strncpy(bios_rev, rev ? rev : "35", 2); bios_rev[2] = 0;
    ec_ram[0x86] = 0x03;                       /* wireless and Bluetooth-3G on */
    ec_ram[0x76] = 0x02;                       /* touchpad on */
    pci_gfx[0xf4] = 0xc3;                      /* backlight register */
    put32(pci_ehci, 0x10, EHCI_BAR);
    if (modem)
        ehci[(!strcmp(bios_id, "EQA") || !strcmp(bios_id, "EL5")) ? 0x80 : 0x78] = 0x01; /* connected */
    cmos_index = latch68 = status6c = sel381 = index382 = idx221_open = sel222 = touch_next = 0;
    hotkeys = display_out = 0;
    ready = 1;
    return 1;
}

static void init(void)
{
    if (!ready) {
        const char *m = getenv("T9_MODEM");
        Sim_Reset(getenv("T9_BIOS_ID"), getenv("T9_BIOS_REV"), m ? atoi(m) : 1);
    }
}

int Driver_InitializeWinIo(void) { init(); open_ = 1; return 1; }
void Driver_ShutdownWinIo(void) { open_ = 0; }

static void ec_command(unsigned char c)
{
    switch (c) {
    case 0x40: hotkeys = 1; break;
    case 0x41: hotkeys = 0; break;
    case 0x70: ec_ram[0x86] |= 0x01; break;
    case 0x71: ec_ram[0x86] &= ~0x01; break;
    case 0x72: ec_ram[0x86] |= 0x02; break;
    case 0x73: ec_ram[0x86] &= ~0x02; break;
    case 0x4d: ec_ram[0x76] |= 0x02; break;
    case 0x4e: ec_ram[0x76] &= ~0x02; break;
    case 0x74: case 0x75: case 0x76: display_out = c - 0x74; break;
    }
}

static void run_3910_function(void)
{
    if (reg3910[0x12] == 0xaa)
        hotkeys = reg3910[0x13] != 0;
    else if (reg3910[0x12] == 0xbb && reg3910[0x13] < 3)
        display_out = reg3910[0x13];
}

static void write_3910(unsigned char reg, unsigned char v)
{
    reg3910[reg] = v;
    if (reg == 0x10) {
        switch (v) {
        case 0x58: reg3910[0x12] = ec_ram[0x86]; break;
        case 0x59: ec_ram[0x86] = reg3910[0x12]; break;
        case 0x35: reg3910[0x12] = (ec_ram[0x76] & 0x02) ? 0x00 : 0xfe; break;
        case 0x36: touch_next = 1; return;
        case 0x26: run_3910_function(); break;
        }
        touch_next = 0;
    } else if (reg == 0x12 && touch_next) {
        touch_next = 0;
        if (v == 0xa0) ec_ram[0x76] |= 0x02;
        else if (v == 0xa1) ec_ram[0x76] &= ~0x02;
    } else if (reg == 0x13 && reg3910[0x10] == 0x26) {
        run_3910_function();
    }
}

int Driver_SetPortByteVal(unsigned int port, unsigned char data)
{
    if (!open_)
        return 0;
    switch (port) {
    case 0x68: latch68 = data; status6c |= 0x02; break;
    case 0x6c: if (status6c & 0x02) { status6c &= ~0x02; ec_command(latch68); } break;
    case 0x381: sel381 = data; break;
    case 0x382: index382 = data; break;
    case 0x221: idx221_open = data == 0xff; break;
    case 0x222: if (idx221_open) sel222 = data; break;
    case 0x223: if (idx221_open) write_3910(sel222, data); break;
    case 0x72: cmos_index = data; break;
    case 0x73: cmos[cmos_index] = data; break;
    }
    return 1;
}

unsigned char Driver_GetPortByteVal(unsigned int port)
{
    if (!open_)
        return 0xff;
    switch (port) {
    case 0x6c: return status6c;
    case 0x383: return sel381 == 0xf4 ? ec_ram[index382] : 0xff;
    case 0x223: return idx221_open ? reg3910[sel222] : 0xff;
    case 0x73: return cmos[cmos_index];
    }
    return 0xff;
}

static unsigned char *pci_config(int bus, int fn, int dev)
{
    if (bus == 0 && dev == 2 && fn == 0) return pci_gfx;
    if (bus == 0 && dev == 0x1d && fn == 7) return pci_ehci;
    return 0;
}

int Driver_SetPCIDevData(int bus, int fn, unsigned char reg, int dev, unsigned long long value)
{
    unsigned char *cfg = pci_config(bus, fn, dev);
    if (!open_ || !cfg)
        return 0;
    put32(cfg, reg, (unsigned int)value);
    return 1;
}

unsigned long long Driver_GetPCIDevData(int bus, int fn, unsigned char reg, int dev)
{
    unsigned char *cfg = pci_config(bus, fn, dev);
    unsigned int v = 0;
    if (!open_ || !cfg)
        return 0xffffffffu;
    for (int i = 3; i >= 0; i--)
        v = (v << 8) | cfg[(reg + i) & 0xff];
    return v;
}

unsigned char Driver_GetMemoryByteVal(unsigned long long addr)
{
    unsigned long long id_at = bios_id[0] == '6' ? 0xfff04010ull : 0xfff84010ull;
    if (!open_)
        return 0xff;
    if (addr >= id_at && addr < id_at + 3) return (unsigned char)bios_id[addr - id_at];
    if (addr >= 0xffffffe6ull && addr < 0xffffffe8ull) return (unsigned char)bios_rev[addr - 0xffffffe6ull];
    if (addr >= EHCI_BAR && addr < EHCI_BAR + sizeof ehci) return ehci[addr - EHCI_BAR];
    return 0xff;
}

/* Test access to the simulated machine. */
int Sim_EcRam(int index) { init(); return ec_ram[index & 0xff]; }
void Sim_SetEcRam(int index, int value) { init(); ec_ram[index & 0xff] = (unsigned char)value; }
int Sim_Cmos(int index) { init(); return cmos[index & 0xff]; }
int Sim_Backlight(void) { init(); return pci_gfx[0xf4]; }
void Sim_SetBacklight(int value) { init(); pci_gfx[0xf4] = (unsigned char)value; }
int Sim_HotKeys(void) { init(); return hotkeys; }
int Sim_Display(void) { init(); return display_out; }
int Sim_IsOpen(void) { return open_; }
