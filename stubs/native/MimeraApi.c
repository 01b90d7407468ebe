/*
 * Stand-in for MimeraApi.dll / MimeraApi64.dll, the vendor library through which DeviceControlCenter's
 * ECManager reaches the embedded controller (EC). It keeps the EC's 256-byte register space in memory
 * for the life of the process: Open hands out a handle, ReadByte/WriteByte work on the register map
 * while a handle is open, Close releases it. BOOL results are ints, as P/Invoke marshals a C# bool.
 */
static unsigned char ec_ram[256];
static int ec_open_count;

void *MimeraApi_ECDevice_Open(void)
{
    ec_open_count++;
    return ec_ram;
}

int MimeraApi_ECDevice_Close(void)
{
    if (ec_open_count > 0)
        ec_open_count--;
    return 0;
}

int MimeraApi_ECDevice_ReadByte(unsigned char offset, unsigned char *value)
{
    if (ec_open_count == 0 || value == 0)
        return 0;
    *value = ec_ram[offset];
    return 1;
}

int MimeraApi_ECDevice_WriteByte(unsigned char offset, unsigned char value)
{
    if (ec_open_count == 0)
        return 0;
    ec_ram[offset] = value;
    return 1;
}
