/*
 * Stand-in for the Windows SendARP call (Iphlpapi.dll), built into libiphlpapi.so for Mono.
 * It sends one UDP datagram to the address so that the kernel resolves it, then reads the MAC
 * from /proc/net/arp for up to a second. On success the six bytes land in *mac in order, *len is
 * 6 and it returns 0; otherwise it returns ERROR_BAD_NET_NAME and leaves *mac as it was.
 */
#include <arpa/inet.h>
#include <netinet/in.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>

#define ERROR_BAD_NET_NAME 67
#define ATF_COM 0x2

int SendARP(uint32_t dest, uint32_t src, void *mac, uint32_t *len)
{
    struct sockaddr_in to = { .sin_family = AF_INET, .sin_port = htons(9), .sin_addr.s_addr = dest };
    char want[INET_ADDRSTRLEN], ip[64], hw[64], line[256];
    unsigned char bytes[6];
    unsigned flags;
    int fd = socket(AF_INET, SOCK_DGRAM, 0);

    (void)src;
    if (fd >= 0) {
        sendto(fd, "", 0, 0, (struct sockaddr *)&to, sizeof to);
        close(fd);
    }
    inet_ntop(AF_INET, &dest, want, sizeof want);
    for (int tries = 0; tries < 10; tries++) {
        FILE *arp = fopen("/proc/net/arp", "r");
        while (arp && fgets(line, sizeof line, arp)) {
            if (sscanf(line, "%63s %*s %x %63s", ip, &flags, hw) == 3 && strcmp(ip, want) == 0 && (flags & ATF_COM)
                && sscanf(hw, "%hhx:%hhx:%hhx:%hhx:%hhx:%hhx", &bytes[0], &bytes[1], &bytes[2], &bytes[3], &bytes[4], &bytes[5]) == 6) {
                fclose(arp);
                memcpy(mac, bytes, 6);
                *len = 6;
                return 0;
            }
        }
        if (arp)
            fclose(arp);
        usleep(100000);
    }
    return ERROR_BAD_NET_NAME;
}
