/* Stand-in for the native sensor library (a device: not rebuilt) that NativeLibraryBinding loads as
   HwInfoSdk.dll and calls by ordinal. It reports what this Linux machine offers: the CPU, its cores and
   memory from /proc, the board from /sys/class/dmi, temperatures from /sys/class/thermal. It also holds
   LoadLibrary and GetProcAddress for Mono, which maps the binding's kernel32.dll imports of them here
   (App.config, built as LANDARA.exe.config), so the binding reaches these functions the way it reaches the library on
   Windows. Built by LANDARA.csproj with gcc where the OS is not Windows. */
#include <stdio.h>
#include <string.h>
#include <stdlib.h>
#include <glob.h>
#include <unistd.h>

typedef struct { int type, sub; } Reading;
typedef struct { int group, subGroup, index; char name[128], name2[128]; } Component;
typedef struct { int group, index, index2; char name[128]; } ReadingInfo;
typedef struct { int present; double value; char unit[32]; Component component; ReadingInfo reading; Reading query; } Record;

enum { TEMPERATURE = 1, FREQUENCY = 6, USAGE = 7 };
enum { LOC_CPU = 11, LOC_MEMORY = 17, READ_CORETHREAD = 13, READ_CPU = 14, READ_UNKNOWN = 0 };

static Record records[300];
static int count;
static unsigned long long lastBusy[257], lastTotal[257];
static char xml[65536];

static int readLine(const char *path, char *buf, int size)
{
    FILE *f = fopen(path, "r");
    if (!f) return 0;
    int ok = fgets(buf, size, f) != NULL;
    fclose(f);
    buf[strcspn(buf, "\n")] = 0;
    return ok;
}

static int cpuInfoField(const char *key, int nth, char *out, int size)
{
    char line[4096];
    FILE *f = fopen("/proc/cpuinfo", "r");
    if (!f) return 0;
    int found = 0;
    while (fgets(line, sizeof line, f))
        if (!strncmp(line, key, strlen(key)) && found++ == nth) {
            char *v = strchr(line, ':');
            snprintf(out, size, "%s", v ? v + 2 : "");
            out[strcspn(out, "\n")] = 0;
            fclose(f);
            return 1;
        }
    fclose(f);
    return 0;
}

static Record *add(int type, int loc, int readLoc, int idx, const char *device, const char *name, const char *unit, double value)
{
    Record *r = &records[count++];
    memset(r, 0, sizeof *r);
    r->present = 1;
    r->value = value;
    snprintf(r->unit, sizeof r->unit, "%s", unit);
    r->component.group = loc;
    snprintf(r->component.name, sizeof r->component.name, "%s", device);
    r->reading.group = readLoc;
    r->reading.index = idx;
    snprintf(r->reading.name, sizeof r->reading.name, "%s", name);
    r->query.type = type;
    return r;
}

static void refresh(void)
{
    char line[512], model[128] = "CPU", name[64], value[64];
    unsigned long long v[10];
    int cpu = 0;
    count = 0;
    cpuInfoField("model name", 0, model, sizeof model);
    FILE *f = fopen("/proc/stat", "r");
    while (f && fgets(line, sizeof line, f) && !strncmp(line, "cpu", 3) && cpu < 257) {
        memset(v, 0, sizeof v);
        sscanf(strchr(line, ' '), "%llu %llu %llu %llu %llu %llu %llu %llu", &v[0], &v[1], &v[2], &v[3], &v[4], &v[5], &v[6], &v[7]);
        unsigned long long total = v[0] + v[1] + v[2] + v[3] + v[4] + v[5] + v[6] + v[7], busy = total - v[3] - v[4];
        double usage = total > lastTotal[cpu] ? 100.0 * (busy - lastBusy[cpu]) / (total - lastTotal[cpu]) : 0;
        lastBusy[cpu] = busy;
        lastTotal[cpu] = total;
        if (cpu == 0) add(USAGE, LOC_CPU, READ_CPU, 0, model, "Total CPU Usage", "%", usage);
        else {
            snprintf(name, sizeof name, "Core #%d Usage", cpu - 1);
            add(USAGE, LOC_CPU, READ_CORETHREAD, cpu - 1, model, name, "%", usage);
        }
        cpu++;
    }
    if (f) fclose(f);
    for (int i = 0; i < cpu - 1 && cpuInfoField("cpu MHz", i, value, sizeof value); i++) {
        snprintf(name, sizeof name, "Core #%d Clock", i);
        add(FREQUENCY, LOC_CPU, READ_CORETHREAD, i, model, name, "MHz", atof(value));
    }
    unsigned long long memTotal = 0, memAvailable = 0;
    f = fopen("/proc/meminfo", "r");
    while (f && fgets(line, sizeof line, f)) {
        sscanf(line, "MemTotal: %llu", &memTotal);
        sscanf(line, "MemAvailable: %llu", &memAvailable);
    }
    if (f) fclose(f);
    if (memTotal) add(USAGE, LOC_MEMORY, READ_UNKNOWN, 0, "Memory", "Physical Memory Load", "%", 100.0 * (memTotal - memAvailable) / memTotal);
    glob_t zones;
    if (!glob("/sys/class/thermal/thermal_zone*/temp", 0, NULL, &zones)) {
        for (size_t i = 0; i < zones.gl_pathc && count < 300; i++)
            if (readLine(zones.gl_pathv[i], value, sizeof value)) {
                snprintf(name, sizeof name, "Thermal Zone %d", (int)i);
                add(TEMPERATURE, LOC_CPU, READ_UNKNOWN, (int)i, model, name, "\xB0""C", atof(value) / 1000);
            }
        globfree(&zones);
    }
}

static int Open(unsigned int flags) { refresh(); return 0; }
static int Close(void) { return 0; }
static int Status(void) { return 1; }
static void SetMode(int mode) { }

static void GetName(int index, char *name, int capacity)
{
    gethostname(name, capacity);
}

static void Query(Reading reading, int type, int index, Record *outcome)
{
    memset(outcome, 0, sizeof *outcome);
    for (int i = 0; i < count; i++)
        if (records[i].query.type == reading.type && index-- == 0) {
            *outcome = records[i];
            outcome->query = reading;
            return;
        }
}

static void entry(const char *type, const char *entry, const char *description)
{
    char *p = xml + strlen(xml);
    snprintf(p, sizeof xml - (p - xml), "<PROPERTY><ENTRY>%s</ENTRY><DESCRIPTION>%s</DESCRIPTION><TYPE>%s</TYPE></PROPERTY>", entry, description, type);
}

static void text(const char *s)
{
    strncat(xml, s, sizeof xml - strlen(xml) - 1);
}

static void GetInfo(char *info, int *capacity)
{
    char host[64] = "", buf[128] = "", model[128] = "CPU", flags[4096] = "";
    long cores = sysconf(_SC_NPROCESSORS_ONLN);
    xml[0] = 0;
    gethostname(host, sizeof host);
    cpuInfoField("model name", 0, model, sizeof model);
    text("<HwInfo><Root>");
    text(host);
    text("<SECTIONS><computerinformation>");
    text(model);
    text("<SECTION><SHORTNAME>CPU Core / Thread</SHORTNAME>");
    snprintf(buf, sizeof buf, "%ld", cores);
    if (!cpuInfoField("cpu cores", 0, flags, sizeof flags)) snprintf(flags, sizeof flags, "%s", buf);
    entry("CoreCount", "Core Count", flags);
    entry("ThreadCount", "Thread Count", buf);
    entry("LogicCount", "Logic Count", buf);
    text("</SECTION><SECTIONS><Cpu>");
    text(model);
    text("<SECTION><SHORTNAME>General</SHORTNAME>");
    entry("Name", "Name", model);
    if (cpuInfoField("vendor_id", 0, buf, sizeof buf)) entry("Manufacturer", "Manufacturer", buf);
    text("</SECTION><SECTION><SHORTNAME>Flags</SHORTNAME>");
    cpuInfoField("flags", 0, flags, sizeof flags);
    for (char *flag = strtok(flags, " "); flag; flag = strtok(NULL, " ")) entry("Flag", flag, "Flag");
    text("</SECTION></Cpu></SECTIONS></computerinformation><Mainboard>");
    if (!readLine("/sys/class/dmi/id/board_name", model, sizeof model)) model[0] = 0;
    text(model);
    text("<SECTION><SHORTNAME>General</SHORTNAME>");
    if (*model) entry("Name", "Name", model);
    if (readLine("/sys/class/dmi/id/board_vendor", buf, sizeof buf)) entry("Manufacturer", "Manufacturer", buf);
    if (readLine("/sys/class/dmi/id/board_version", buf, sizeof buf)) entry("Version", "Version", buf);
    text("</SECTION><SECTION><SHORTNAME>Bios</SHORTNAME>");
    if (readLine("/sys/class/dmi/id/bios_version", buf, sizeof buf)) entry("Version", "Version", buf);
    if (readLine("/sys/class/dmi/id/bios_date", buf, sizeof buf)) entry("Date", "Date", buf);
    text("</SECTION></Mainboard><Memory>");
    FILE *f = fopen("/proc/meminfo", "r");
    if (f && fgets(buf, sizeof buf, f)) {
        buf[strcspn(buf, "\n")] = 0;
        text(buf);
    }
    if (f) fclose(f);
    text("</Memory><Analysis /></SECTIONS></Root></HwInfo>");
    int needed = (int)strlen(xml) + 1;
    if (*capacity >= needed) memcpy(info, xml, needed);
    *capacity = needed;
}

static int Release(void) { refresh(); return 0; }

static void *functions[] = { 0, Open, Close, Status, SetMode, GetName, Query, GetInfo, Release };

void *LoadLibrary(const char *name) { return functions; }

void *GetProcAddress(void **module, long ordinal)
{
    return ordinal > 0 && ordinal < 9 ? module[ordinal] : 0;
}
