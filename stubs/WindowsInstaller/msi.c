/* Stand-in for Windows Installer's msi.dll, for machines that lack Windows Installer.
   It has only what the setups' MsiNativeMethods ([DllImport("msi")], CharSet.Auto) call:
   MsiQueryProductState and MsiGetProductInfo for "VersionString"; and what the plug-in manager
   calls through the WindowsInstaller stand-in (MsiInterop.cs): MsiOpenPackageEx and
   MsiGetProductProperty, reading a package's properties. Mono loads it as libmsi.so
   and passes the strings as UTF-8. The stand-in packages are text files of NAME=VALUE lines (the
   msiexec stand-in reads their ProductCode= and ProductVersion=). Installed products are those in the record that the msiexec
   stand-in beside this file keeps, one "{PRODUCT-CODE}=version" a line: the file named by
   $MSI_RECORD, else $XDG_DATA_HOME (default ~/.local/share)/WindowsInstaller/products. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* Values of the callers' MsiInstallState and MsiError enums. */
enum { STATE_UNKNOWN = -1, STATE_DEFAULT = 5 };
enum { NO_ERROR = 0, INVALID_HANDLE = 6, INVALID_PARAMETER = 87, MORE_DATA = 234, UNKNOWN_PRODUCT = 1605,
       UNKNOWN_PROPERTY = 1608, PACKAGE_OPEN_FAILED = 1619 };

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

/* The handle of an opened package is its path (a copy, kept while the program runs). */
unsigned MsiOpenPackageEx(const char *package, unsigned options, char **handle)
{
    (void)options;
    if (!package || !handle)
        return INVALID_PARAMETER;
    FILE *f = fopen(package, "r");
    if (!f)
        return PACKAGE_OPEN_FAILED;
    fclose(f);
    *handle = strdup(package);
    return *handle ? NO_ERROR : PACKAGE_OPEN_FAILED;
}

/* Writes the package's property, as UTF-16 ended by a zero, into value, a buffer of *valueSize
   characters with the zero; *valueSize becomes the value's length without it. A property the
   package lacks reads as empty. */
unsigned MsiGetProductProperty(const char *handle, const char *property, unsigned short *value, unsigned *valueSize)
{
    char line[1024];
    unsigned short text[1024];
    unsigned len = 0;
    if (!handle)
        return INVALID_HANDLE;
    if (!property || !valueSize || (!value && *valueSize))
        return INVALID_PARAMETER;
    FILE *f = fopen(handle, "r");
    if (!f)
        return INVALID_HANDLE;
    size_t n = strlen(property);
    while (fgets(line, sizeof line, f)) {
        if (strncmp(line, property, n) == 0 && line[n] == '=') {
            line[strcspn(line, "\r\n")] = 0;
            /* UTF-8 to UTF-16, for the characters of the Basic Multilingual Plane. */
            for (const unsigned char *p = (const unsigned char *)line + n + 1; *p && len < 1023; len++) {
                if (*p < 0x80)
                    text[len] = *p++;
                else if ((*p & 0xE0) == 0xC0 && p[1])
                    text[len] = ((p[0] & 0x1F) << 6) | (p[1] & 0x3F), p += 2;
                else if ((*p & 0xF0) == 0xE0 && p[1] && p[2])
                    text[len] = ((p[0] & 0x0F) << 12) | ((p[1] & 0x3F) << 6) | (p[2] & 0x3F), p += 3;
                else
                    text[len] = '?', p++;
            }
            break;
        }
    }
    fclose(f);
    if (*valueSize <= len) {
        *valueSize = len;
        return MORE_DATA;
    }
    memcpy(value, text, len * sizeof text[0]);
    value[len] = 0;
    *valueSize = len;
    return NO_ERROR;
}
