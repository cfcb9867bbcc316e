/* Stand-in for the licence plug-in's hardware fingerprint, read from this machine: the machine id
 * in place of the disk's serial number, the MAC address of the first network interface other than
 * loopback, and the physical memory size. */
#include <dirent.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

void readSMARTSerialNumber(char *serial_number, int buffer_length)
{
    FILE *f = fopen("/etc/machine-id", "r");
    if (!f) f = fopen("/var/lib/dbus/machine-id", "r");
    serial_number[0] = 0;
    if (f) {
        if (fgets(serial_number, buffer_length, f)) serial_number[strcspn(serial_number, "\r\n")] = 0;
        fclose(f);
    }
}

static int by_name(const struct dirent **a, const struct dirent **b) { return strcmp((*a)->d_name, (*b)->d_name); }

void readPrimaryMACAddress(unsigned char *mac_address, int buffer_length)
{
    struct dirent **names;
    int n = scandir("/sys/class/net", &names, NULL, by_name);
    int found = 0;
    memset(mac_address, 0, buffer_length);
    for (int i = 0; i < n; i++) {
        char path[300];
        unsigned int b[6];
        snprintf(path, sizeof path, "/sys/class/net/%s/address", names[i]->d_name);
        FILE *f = strcmp(names[i]->d_name, "lo") && !found ? fopen(path, "r") : NULL;
        if (f) {
            if (fscanf(f, "%x:%x:%x:%x:%x:%x", &b[0], &b[1], &b[2], &b[3], &b[4], &b[5]) == 6) {
                for (int j = 0; j < 6 && j < buffer_length; j++) mac_address[j] = (unsigned char)b[j];
                found = 1;
            }
            fclose(f);
        }
        free(names[i]);
    }
    if (n >= 0) free(names);
}

void readPhysicalMemory(unsigned long long *physical_memory)
{
    *physical_memory = (unsigned long long)sysconf(_SC_PHYS_PAGES) * (unsigned long long)sysconf(_SC_PAGE_SIZE);
}
