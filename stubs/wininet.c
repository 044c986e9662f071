/* Stand-in for winInet.dll: InternetGetConnectedState, read from this machine's routing table
 * (a default route through an interface other than loopback counts as a LAN connection).
 * Mono finds it as libwinInet.so for [DllImport("winInet.dll")]. */
#include <stdio.h>
#include <string.h>

int InternetGetConnectedState(int *flags, int reserved)
{
    char iface[64], line[256];
    unsigned long destination;
    int connected = 0;
    FILE *routes = fopen("/proc/net/route", "r");
    if (routes) {
        while (fgets(line, sizeof line, routes))
            if (sscanf(line, "%63s %lx", iface, &destination) == 2 && destination == 0 && strcmp(iface, "lo"))
                connected = 1;
        fclose(routes);
    }
    *flags = connected ? 0x2 : 0;
    return connected;
}
