/*
 * Stand-in for Windows' IP Helper (iphlpapi.dll), built into libiphlpapi.so beside the program.
 * It changes no interface: AddIPAddress keeps the address in a table and hands back its context,
 * DeleteIPAddress removes it, and SendARP answers only for an address in the table.
 */
#include <stdint.h>

#define MAX_ADDRESSES 16
#define NO_ERROR 0
#define ERROR_NOT_ENOUGH_MEMORY 8
#define ERROR_BAD_NET_NAME 67
#define ERROR_INVALID_PARAMETER 87
#define ERROR_OBJECT_ALREADY_EXISTS 5010

static uint32_t addresses[MAX_ADDRESSES];
static int used[MAX_ADDRESSES];

static int find(uint32_t address)
{
    for (int i = 0; i < MAX_ADDRESSES; i++)
        if (used[i] && addresses[i] == address)
            return i;
    return -1;
}

uint32_t AddIPAddress(uint32_t address, uint32_t mask, int32_t ifIndex, uintptr_t *context, uintptr_t *instance)
{
    (void)mask;
    if (ifIndex < 0)
        return ERROR_INVALID_PARAMETER;
    if (find(address) >= 0)
        return ERROR_OBJECT_ALREADY_EXISTS;
    for (int i = 0; i < MAX_ADDRESSES; i++) {
        if (!used[i]) {
            used[i] = 1;
            addresses[i] = address;
            *context = *instance = (uintptr_t)i + 1;
            return NO_ERROR;
        }
    }
    return ERROR_NOT_ENOUGH_MEMORY;
}

uint32_t DeleteIPAddress(uintptr_t context)
{
    if (context < 1 || context > MAX_ADDRESSES || !used[context - 1])
        return ERROR_INVALID_PARAMETER;
    used[context - 1] = 0;
    return NO_ERROR;
}

uint32_t SendARP(int32_t destIp, int32_t srcIp, uint8_t *macAddr, uint32_t *physicalAddrLen)
{
    int i = find((uint32_t)destIp);
    (void)srcIp;
    if (i < 0 || *physicalAddrLen < 6)
        return ERROR_BAD_NET_NAME;
    for (int b = 0; b < 6; b++)
        macAddr[b] = (uint8_t)(b == 0 ? 0x02 : i);
    *physicalAddrLen = 6;
    return NO_ERROR;
}
