/* Stand-in for Windows Installer's msi.dll, for machines that lack Windows Installer.
   It has only what the setups' MsiNativeMethods ([DllImport("msi")], CharSet.Auto) call:
   MsiQueryProductState and MsiGetProductInfo for "VersionString". Mono loads it as libmsi.so
   and passes the strings as UTF-8. Installed products are those in the record that the msiexec
   stand-in beside this file keeps, one "{PRODUCT-CODE}=version" a line: the file named by
   $MSI_RECORD, else $XDG_DATA_HOME (default ~/.local/share)/WindowsInstaller/products. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* Values of the callers' MsiInstallState and MsiError enums. */
enum { STATE_UNKNOWN = -1, STATE_DEFAULT = 5 };
enum { NO_ERROR = 0, MORE_DATA = 234, UNKNOWN_PRODUCT = 1605, UNKNOWN_PROPERTY = 1608 };

/* Copies the recorded version of product into version; returns 0 when the product is not recorded. */
static int find(const char *product, char *version, size_t size)
{
    char path[4096], line[512];
    const char *record = getenv("MSI_RECORD"), *data = getenv("XDG_DATA_HOME"), *home = getenv("HOME");
    if (record && *record)
        snprintf(path, sizeof path, "%s", record);
    else if (data && *data)
        snprintf(path, sizeof path, "%s/WindowsInstaller/products", data);
    else
        snprintf(path, sizeof path, "%s/.local/share/WindowsInstaller/products", home ? home : "");
    FILE *f = fopen(path, "r");
    if (!f)
        return 0;
    size_t n = strlen(product);
    int found = 0;
    while (!found && fgets(line, sizeof line, f)) {
        if (strncasecmp(line, product, n) == 0 && line[n] == '=') {
            line[strcspn(line, "\r\n")] = 0;
            snprintf(version, size, "%s", line + n + 1);
            found = 1;
        }
    }
    fclose(f);
    return found;
}

int MsiQueryProductState(const char *product)
{
    char version[256];
    return product && find(product, version, sizeof version) ? STATE_DEFAULT : STATE_UNKNOWN;
}

/* valueSize is in characters, without the terminating zero, both ways. */
unsigned MsiGetProductInfo(const char *product, const char *property, char *value, int *valueSize)
{
    char version[256];
    if (!product || !find(product, version, sizeof version))
        return UNKNOWN_PRODUCT;
    if (!property || strcmp(property, "VersionString") != 0)
        return UNKNOWN_PROPERTY;
    int len = (int)strlen(version);
    if (!value || *valueSize <= len) {
        *valueSize = len;
        return MORE_DATA;
    }
    strcpy(value, version);
    *valueSize = len;
    return NO_ERROR;
}
