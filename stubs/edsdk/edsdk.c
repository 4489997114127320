/*
 * Stand-in for Canon's EDSDK library (EDSDK.dll), which needs a camera that is not here.
 *
 * It simulates one or two EOS bodies on USB, each with a card (volume "CF", folders
 * DCIM/100CANON) and the properties the program reads and writes. A shot makes an image file
 * on the card whose pixels are computed from the exposure (Tv, Av, ISO, exposure compensation)
 * against a scene brightness in EV at ISO 100: the number in the file that the environment
 * variable EDSDK_SIM_SCENE_FILE names, read at every shot, else EDSDK_SIM_SCENE_EV, else 12.
 * EDSDK_SIM_CAMERAS (1 or 2, default 2) sets how many bodies are attached. Read at every shot:
 * with EDSDK_SIM_CARD_FULL set the card takes no more images (a capture error), and with
 * EDSDK_SIM_SHUTDOWN set the body switches itself off after the shot. The shutter cable: while
 * the library is initialized it looks for the file that EDSDK_SIM_CABLE_FILE names; a unit on the
 * cable (stubs/serial/motion_sim.py, on an external bulb) writes the milliseconds the cable is
 * closed into it, and the first body in a session takes a bulb exposure of that length.
 *
 * The image files are 24-bit BMP files (any name), followed by a block of the image's own
 * properties, so that image references read Tv, Av, ISO and the rest from the file. Events
 * (property changes, new files, camera state) are delivered on a thread of this library, a short
 * time after the call that caused them, as the real SDK does.
 *
 * Built once per SDK folder the backends load (EDSDKDll2.7 ... EDSDKDll3.8.0); with EDS64 the
 * sizes of EdsDownload, EdsGetLength, the memory streams and the directory item are 64 bit, as
 * in EDSDK 3.x.
 */
#include <math.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

#ifdef EDS64
typedef uint64_t EdsSize_t;
#else
typedef uint32_t EdsSize_t;
#endif

#define EDS_ERR_OK 0x00
#define EDS_ERR_INTERNAL_ERROR 0x02
#define EDS_ERR_NOT_SUPPORTED 0x07
#define EDS_ERR_FILE_IO_ERROR 0x20
#define EDS_ERR_FILE_NOT_FOUND 0x22
#define EDS_ERR_PROPERTIES_UNAVAILABLE 0x50
#define EDS_ERR_INVALID_PARAMETER 0x60
#define EDS_ERR_INVALID_HANDLE 0x61
#define EDS_ERR_INVALID_POINTER 0x62
#define EDS_ERR_INVALID_INDEX 0x63
#define EDS_ERR_DEVICE_BUSY 0x81
#define EDS_ERR_DEVICE_MEMORY_FULL 0x84
#define EDS_ERR_COMM_PORT_IS_IN_USE 0xC0
#define EDS_ERR_SESSION_NOT_OPEN 0x2003
#define EDS_ERR_OBJECT_NOTREADY 0xA102

typedef uint32_t (*CameraAddedHandler)(void *context);
typedef uint32_t (*PropertyEventHandler)(uint32_t event, uint32_t propertyId, uint32_t param, void *context);
typedef uint32_t (*ObjectEventHandler)(uint32_t event, void *ref, void *context);
typedef uint32_t (*StateEventHandler)(uint32_t event, uint32_t param, void *context);
typedef uint32_t (*ProgressCallback)(uint32_t percent, void *context, int *cancel);

typedef struct { int32_t x, y; } EdsPoint;
typedef struct { int32_t width, height; } EdsSize;
typedef struct { int32_t x, y, width, height; } EdsRect;
typedef struct { int32_t numerator; uint32_t denominator; } EdsRational;
typedef struct { int32_t year, month, day, hour, minute, second, milliseconds; } EdsTime;
typedef struct { char portName[256]; char description[256]; uint32_t subType, reserved; } EdsDeviceInfo;
typedef struct { uint32_t storageType, access; uint64_t maxCapacity, freeSpace; char label[256]; } EdsVolumeInfo;
#ifdef EDS64
typedef struct { uint64_t size; int32_t isFolder; uint32_t groupId, option; char fileName[256]; uint32_t format, dateTime; } EdsDirectoryItemInfo;
#else
typedef struct { uint32_t size; int32_t isFolder; uint32_t groupId, option; char fileName[256]; } EdsDirectoryItemInfo;
#endif
typedef struct { uint32_t width, height, components, depth; EdsRect effectiveRect; uint32_t reserved1, reserved2; } EdsImageInfo;
typedef struct { int32_t freeClusters, bytesPerSector, reset; } EdsCapacity;
typedef struct { int32_t form; uint32_t access; int32_t count; int32_t values[128]; } EdsPropertyDesc;
typedef struct { uint32_t valid, selected, justFocus; EdsRect rect; uint32_t reserved; } EdsFocusPoint;
typedef struct { EdsRect imageRect; uint32_t pointNumber; EdsFocusPoint points[128]; uint32_t executeMode; } EdsFocusInfo;
typedef struct { uint32_t y, r, g, b; } EdsYRGB;

/* data types of EdsGetPropertySize */
enum { T_UINT32 = 9, T_STRING = 2, T_RATIONAL = 20, T_POINT = 21, T_RECT = 22, T_TIME = 23, T_BLOCK = 14, T_FOCUS = 101 };

/* ---------------------------------------------------------------- exposure codes */

typedef struct { uint32_t code; double value; } CodeValue;

static const CodeValue tvCodes[] = {
    {0x10,30},{0x13,25},{0x14,20},{0x15,20},{0x18,15},{0x1B,13},{0x1C,10},{0x1D,10},{0x20,8},{0x23,6},
    {0x24,6},{0x25,5},{0x28,4},{0x2B,3.2},{0x2C,3},{0x2D,2.5},{0x30,2},{0x33,1.6},{0x34,1.5},{0x35,1.3},
    {0x38,1},{0x3B,0.8},{0x3C,0.7},{0x3D,0.6},{0x40,0.5},{0x43,0.4},{0x44,0.3},{0x45,0.3},{0x48,1/4.},
    {0x4B,1/5.},{0x4C,1/6.},{0x4D,1/6.},{0x50,1/8.},{0x53,1/10.},{0x54,1/10.},{0x55,1/13.},{0x58,1/15.},
    {0x5B,1/20.},{0x5C,1/20.},{0x5D,1/25.},{0x60,1/30.},{0x63,1/40.},{0x64,1/45.},{0x65,1/50.},
    {0x68,1/60.},{0x6B,1/80.},{0x6C,1/90.},{0x6D,1/100.},{0x70,1/125.},{0x73,1/160.},{0x74,1/180.},
    {0x75,1/200.},{0x78,1/250.},{0x7B,1/320.},{0x7C,1/350.},{0x7D,1/400.},{0x80,1/500.},{0x83,1/640.},
    {0x84,1/750.},{0x85,1/800.},{0x88,1/1000.},{0x8B,1/1250.},{0x8C,1/1500.},{0x8D,1/1600.},
    {0x90,1/2000.},{0x93,1/2500.},{0x94,1/3000.},{0x95,1/3200.},{0x98,1/4000.},{0x9B,1/5000.},
    {0x9C,1/6000.},{0x9D,1/6400.},{0xA0,1/8000.}};
static const CodeValue avCodes[] = {
    {0x18,2},{0x1B,2.2},{0x1C,2.5},{0x1D,2.5},{0x20,2.8},{0x23,3.2},{0x24,3.5},{0x25,3.5},{0x28,4},
    {0x2B,4.5},{0x2C,4.5},{0x2D,5},{0x30,5.6},{0x33,6.3},{0x34,6.7},{0x35,7.1},{0x38,8},{0x3B,9},
    {0x3C,9.5},{0x3D,10},{0x40,11},{0x43,13},{0x44,13},{0x45,14},{0x48,16},{0x4B,18},{0x4C,19},
    {0x4D,20},{0x50,22}};
static const CodeValue isoCodes[] = {
    {0x00,100},{0x48,100},{0x4B,125},{0x4D,160},{0x50,200},{0x53,250},{0x55,320},{0x58,400},{0x5B,500},
    {0x5D,640},{0x60,800},{0x63,1000},{0x65,1250},{0x68,1600},{0x6B,2000},{0x6D,2500},{0x70,3200},
    {0x73,4000},{0x75,5000},{0x78,6400},{0x7B,8000},{0x7D,10000},{0x80,12800},{0x88,25600}};
static const uint32_t compCodes[] = {0x18,0x15,0x13,0x10,0x0D,0x0B,0x08,0x05,0x03,0x00,0xFD,0xFB,0xF8,0xF5,0xF3,0xF0,0xED,0xEB,0xE8};
static const uint32_t qualityCodes[] = {0x0064FF0F,0x00640013,0x0013FF0F,0x0012FF0F,0x0113FF0F,0x0213FF0F};
static const uint32_t aeCodes[] = {0,1,2,3,4};
static const uint32_t wbCodes[] = {0,1,2,3,4,5,6,8,9};
static const uint32_t meteringCodes[] = {1,3,4,5};
static const uint32_t driveCodes[] = {0x00,0x01,0x04,0x05,0x10,0x11};
static const uint32_t styleCodes[] = {0x81,0x82,0x83,0x84,0x85,0x86};
static const uint32_t colorSpaceCodes[] = {1,2};
static const uint32_t afCodes[] = {0,1,2,3};
static const uint32_t evfAfCodes[] = {0,1,2};

#define COUNT(a) (sizeof(a) / sizeof((a)[0]))

static double lookup(const CodeValue *table, size_t n, uint32_t code, double fallback)
{
    size_t i;
    for (i = 0; i < n; i++) if (table[i].code == code) return table[i].value;
    return fallback;
}


static int inList(const uint32_t *list, size_t n, uint32_t code)
{
    size_t i;
    for (i = 0; i < n; i++) if (list[i] == code) return 1;
    return 0;
}

static double compensationStops(uint32_t code)
{
    int32_t v = (code & 0x80) ? (int32_t)code - 0x100 : (int32_t)code;
    int whole = v / 8, rest = abs(v % 8);
    double frac = rest == 3 ? 1 / 3. : rest == 4 ? 0.5 : rest == 5 ? 2 / 3. : 0;
    return whole + (v < 0 ? -frac : frac);
}

/* ---------------------------------------------------------------- objects */

enum { O_LIST = 1, O_CAMERA, O_VOLUME, O_FOLDER, O_FILE, O_STREAM, O_IMAGE, O_EVFIMAGE };

#define MAX_PROPS 96

typedef struct {
    uint32_t id, param, type, size;
    unsigned char data[4096];
} Property;

struct Object;

typedef struct Camera {
    char name[64], serial[32], port[32];
    uint32_t bodyId;
    int sessionOpen;
    Property props[MAX_PROPS];
    int propCount;
    PropertyEventHandler propertyHandler; void *propertyContext;
    ObjectEventHandler objectHandler; void *objectContext;
    StateEventHandler stateHandler; void *stateContext;
    struct Object *volume, *dcim, *folder;
    uint64_t capacity, freeSpace;
    int imageNumber;
    int buttonState;            /* 0 off, 1 half, 3 full */
    int bulbRunning;
    struct timespec bulbStart;
    struct timespec pressStart;
} Camera;

#define OBJECT_MAGIC 0x4F424A53u          /* marks a live reference */

typedef struct Object {
    uint32_t magic;
    int type;
    Camera *camera;
    struct Object **children;
    int childCount, childCapacity;
    char name[256];
    int isFolder;
    uint32_t groupId;
    unsigned char *data;        /* file contents, stream buffer or image pixels */
    uint64_t size, capacity, position, readOffset;
    int ownsData;
    FILE *file;
    ProgressCallback progress; void *progressContext;
    int width, height;          /* image */
    Property *imageProps; int imagePropCount;
    struct Object *stream;      /* evf image: its stream */
} Object;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t wake = PTHREAD_COND_INITIALIZER;
static int initialized;
static Camera cameras[2];
static int cameraCount;
static Object *cameraObjects[2];
static Object *cameraList;
static CameraAddedHandler addedHandler;

static Object *newObject(int type, Camera *camera)
{
    Object *o = (Object *)calloc(1, sizeof(Object));
    o->magic = OBJECT_MAGIC;
    o->type = type;
    o->camera = camera;
    return o;
}

static void addChild(Object *parent, Object *child)
{
    if (parent->childCount == parent->childCapacity) {
        parent->childCapacity = parent->childCapacity ? parent->childCapacity * 2 : 8;
        parent->children = (Object **)realloc(parent->children, parent->childCapacity * sizeof(Object *));
    }
    parent->children[parent->childCount++] = child;
}

static void removeChild(Object *parent, Object *child)
{
    int i;
    for (i = 0; i < parent->childCount; i++)
        if (parent->children[i] == child) {
            memmove(parent->children + i, parent->children + i + 1, (parent->childCount - i - 1) * sizeof(Object *));
            parent->childCount--;
            return;
        }
}

/* ---------------------------------------------------------------- properties */

static Property *findProperty(Property *props, int count, uint32_t id, uint32_t param)
{
    int i;
    for (i = 0; i < count; i++) if (props[i].id == id && props[i].param == param) return &props[i];
    return NULL;
}

static Property *setProperty(Camera *c, uint32_t id, uint32_t param, uint32_t type, const void *data, uint32_t size)
{
    Property *p = findProperty(c->props, c->propCount, id, param);
    if (p == NULL && c->propCount < MAX_PROPS) {
        p = &c->props[c->propCount++];
        p->id = id;
        p->param = param;
    }
    if (p == NULL) return NULL;
    if (size > sizeof(p->data)) size = sizeof(p->data);
    p->type = type;
    p->size = size;
    memcpy(p->data, data, size);
    return p;
}

static void setUInt(Camera *c, uint32_t id, uint32_t value) { setProperty(c, id, 0, T_UINT32, &value, 4); }
static void setString(Camera *c, uint32_t id, const char *s) { setProperty(c, id, 0, T_STRING, s, (uint32_t)strlen(s) + 1); }

static uint32_t getUInt(Camera *c, uint32_t id, uint32_t fallback)
{
    Property *p = findProperty(c->props, c->propCount, id, 0);
    uint32_t v;
    if (p == NULL || p->size < 4) return fallback;
    memcpy(&v, p->data, 4);
    return v;
}

/* ---------------------------------------------------------------- events */

typedef struct Event {
    int kind;                   /* 1 property, 2 object, 3 state */
    Camera *camera;
    uint32_t event, a, b;
    void *ref;
    struct timespec due;
    struct Event *next;
} Event;

static Event *events;
static pthread_t eventThread;
static int eventThreadRunning;

static void addMs(struct timespec *t, int ms)
{
    t->tv_sec += ms / 1000;
    t->tv_nsec += (long)(ms % 1000) * 1000000;
    if (t->tv_nsec >= 1000000000) { t->tv_sec++; t->tv_nsec -= 1000000000; }
}

static double secondsSince(const struct timespec *t)
{
    struct timespec now;
    clock_gettime(CLOCK_REALTIME, &now);
    return (now.tv_sec - t->tv_sec) + (now.tv_nsec - t->tv_nsec) / 1e9;
}

/* called with the lock held */
static void post(int kind, Camera *c, uint32_t event, uint32_t a, uint32_t b, void *ref, int delayMs)
{
    Event *e = (Event *)calloc(1, sizeof(Event)), **tail = &events;
    e->kind = kind; e->camera = c; e->event = event; e->a = a; e->b = b; e->ref = ref;
    clock_gettime(CLOCK_REALTIME, &e->due);
    addMs(&e->due, delayMs);
    while (*tail) tail = &(*tail)->next;
    *tail = e;
    pthread_cond_broadcast(&wake);
}

static void *deliverEvents(void *arg)
{
    pthread_mutex_lock(&lock);
    while (eventThreadRunning) {
        Event *e = events;
        if (e == NULL) { pthread_cond_wait(&wake, &lock); continue; }
        if (secondsSince(&e->due) < 0) { pthread_cond_timedwait(&wake, &lock, &e->due); continue; }
        events = e->next;
        {
            Camera *c = e->camera;
            PropertyEventHandler ph = c->propertyHandler; void *pc = c->propertyContext;
            ObjectEventHandler oh = c->objectHandler; void *oc = c->objectContext;
            StateEventHandler sh = c->stateHandler; void *sc = c->stateContext;
            int open = c->sessionOpen;
            pthread_mutex_unlock(&lock);
            if (open) {
                if (e->kind == 1 && ph) ph(e->event, e->a, e->b, pc);
                else if (e->kind == 2 && oh) oh(e->event, e->ref, oc);
                else if (e->kind == 3 && sh) sh(e->event, e->a, sc);
            }
            pthread_mutex_lock(&lock);
        }
        free(e);
    }
    pthread_mutex_unlock(&lock);
    return NULL;
}

/* ---------------------------------------------------------------- scene and images */

#define IMAGE_WIDTH 600
#define IMAGE_HEIGHT 400
#define EVF_WIDTH 300
#define EVF_HEIGHT 200

static double sceneEv(void)
{
    const char *path = getenv("EDSDK_SIM_SCENE_FILE");
    const char *ev = getenv("EDSDK_SIM_SCENE_EV");
    if (path && *path) {
        FILE *f = fopen(path, "r");
        double v;
        if (f) {
            int ok = fscanf(f, "%lf", &v) == 1;
            fclose(f);
            if (ok) return v;
        }
    }
    if (ev && *ev) return atof(ev);
    return 12.0;
}

/* The exposure in stops above the one that renders the scene at middle grey. */
static double exposureStops(Camera *c, double seconds)
{
    uint32_t ae = getUInt(c, 0x400, 3);
    double comp = compensationStops(getUInt(c, 0x407, 0));
    double av, iso, settingsEv;
    if (ae != 3 && ae != 4) return comp;       /* the camera meters the scene itself */
    av = lookup(avCodes, COUNT(avCodes), getUInt(c, 0x405, 0x30), 5.6);
    iso = lookup(isoCodes, COUNT(isoCodes), getUInt(c, 0x402, 0x48), 100);
    settingsEv = log2(av * av / seconds) - log2(iso / 100.0);
    return sceneEv() - settingsEv;
}

/* Renders the scene into 24-bit rows (bottom-up BGR, as in a BMP file). */
static void render(unsigned char *pixels, int width, int height, double stops)
{
    int x, y, stride = (width * 3 + 3) & ~3;
    double gain = pow(2.0, stops);
    for (y = 0; y < height; y++) {
        double v = (double)y / height;              /* 0 at the top */
        for (x = 0; x < width; x++) {
            double u = (double)x / width, r, g, b;
            if (v < 0.55) {                         /* sky, brighter towards the horizon */
                double s = 0.12 + 0.2 * v;
                r = s * 0.8; g = s * 0.95; b = s * 1.3;
            } else {                                /* ground with a darker stripe pattern */
                double s = 0.1 + 0.08 * ((int)(u * 12 + v * 8) % 2);
                r = s * 1.1; g = s; b = s * 0.7;
            }
            if ((u - 0.75) * (u - 0.75) + (v - 0.2) * (v - 0.2) < 0.004) { r = g = b = 0.9; } /* a bright disc */
            {
                unsigned char *p = pixels + (size_t)(height - 1 - y) * stride + x * 3;
                double rgb[3] = { b, g, r };
                int k;
                for (k = 0; k < 3; k++) {
                    double l = rgb[k] * gain;
                    p[k] = (unsigned char)(255.0 * pow(l > 1 ? 1 : l, 1 / 2.2) + 0.5);
                }
            }
        }
    }
}

static void put16(unsigned char *p, uint32_t v) { p[0] = v & 0xFF; p[1] = (v >> 8) & 0xFF; }
static void put32(unsigned char *p, uint32_t v) { put16(p, v & 0xFFFF); put16(p + 2, v >> 16); }
static uint32_t get32(const unsigned char *p) { return p[0] | (p[1] << 8) | (p[2] << 16) | ((uint32_t)p[3] << 24); }

/* A BMP file of the scene; with properties, they follow the pixels behind the mark "EDSPROPS". */
static unsigned char *makeBmp(int width, int height, double stops, Property *props, int propCount, uint64_t *size)
{
    int stride = (width * 3 + 3) & ~3, i;
    uint32_t pixelBytes = stride * height, fileBytes = 54 + pixelBytes;
    uint64_t extra = props ? 12 + (uint64_t)propCount * 16 : 0;
    unsigned char *b, *q;
    for (i = 0; props && i < propCount; i++) extra += props[i].size;
    b = (unsigned char *)calloc(1, fileBytes + extra);
    b[0] = 'B'; b[1] = 'M';
    put32(b + 2, fileBytes); put32(b + 10, 54); put32(b + 14, 40);
    put32(b + 18, width); put32(b + 22, height); put16(b + 26, 1); put16(b + 28, 24);
    put32(b + 34, pixelBytes); put32(b + 38, 2835); put32(b + 42, 2835);
    render(b + 54, width, height, stops);
    if (props) {
        q = b + fileBytes;
        memcpy(q, "EDSPROPS", 8); put32(q + 8, propCount); q += 12;
        for (i = 0; i < propCount; i++) {
            put32(q, props[i].id); put32(q + 4, props[i].param); put32(q + 8, props[i].type); put32(q + 12, props[i].size);
            memcpy(q + 16, props[i].data, props[i].size);
            q += 16 + props[i].size;
        }
    }
    *size = fileBytes + extra;
    return b;
}

/* Reads a BMP made by makeBmp into an image object: top-down RGB pixels and the properties. */
static int parseBmp(Object *image, const unsigned char *b, uint64_t size)
{
    int width, height, stride, x, y;
    uint32_t fileBytes;
    if (size < 54 || b[0] != 'B' || b[1] != 'M') return 0;
    fileBytes = get32(b + 2);
    width = (int)get32(b + 18);
    height = (int)get32(b + 22);
    stride = (width * 3 + 3) & ~3;
    if (width <= 0 || height <= 0 || (uint64_t)54 + (uint64_t)stride * height > size) return 0;
    image->width = width;
    image->height = height;
    image->data = (unsigned char *)malloc((size_t)width * height * 3);
    for (y = 0; y < height; y++)
        for (x = 0; x < width; x++) {
            const unsigned char *p = b + 54 + (size_t)(height - 1 - y) * stride + x * 3;
            unsigned char *q = image->data + ((size_t)y * width + x) * 3;
            q[0] = p[2]; q[1] = p[1]; q[2] = p[0];
        }
    if (size >= (uint64_t)fileBytes + 12 && memcmp(b + fileBytes, "EDSPROPS", 8) == 0) {
        const unsigned char *q = b + fileBytes + 12;
        uint32_t i, n = get32(b + fileBytes + 8);
        image->imageProps = (Property *)calloc(n ? n : 1, sizeof(Property));
        for (i = 0; i < n && q + 16 <= b + size; i++) {
            Property *p = &image->imageProps[i];
            p->id = get32(q); p->param = get32(q + 4); p->type = get32(q + 8); p->size = get32(q + 12);
            if (p->size > sizeof(p->data) || q + 16 + p->size > b + size) break;
            memcpy(p->data, q + 16, p->size);
            q += 16 + p->size;
            image->imagePropCount++;
        }
    }
    return 1;
}

static void setImageProp(Property *props, int *count, uint32_t id, uint32_t type, const void *data, uint32_t size)
{
    Property *p = &props[(*count)++];
    p->id = id; p->param = 0; p->type = type; p->size = size;
    memcpy(p->data, data, size);
}

static EdsTime timeNow(void)
{
    time_t t = time(NULL);
    struct tm tm;
    EdsTime e;
    localtime_r(&t, &tm);
    e.year = tm.tm_year + 1900; e.month = tm.tm_mon + 1; e.day = tm.tm_mday;
    e.hour = tm.tm_hour; e.minute = tm.tm_min; e.second = tm.tm_sec; e.milliseconds = 0;
    return e;
}

/* called with the lock held: a shot of the given length becomes a file on the card */
static void capture(Camera *c, double seconds, int bulb)
{
    Property props[24];
    int n = 0, saveTo = (int)getUInt(c, 0x0B, 1), raw;
    uint32_t quality = getUInt(c, 0x100, 0x0013FF0F), v;
    EdsRational r;
    EdsTime now = timeNow();
    Object *file;
    char name[64];

    r.numerator = seconds >= 1 ? (int32_t)(seconds * 10 + 0.5) : 1;
    r.denominator = seconds >= 1 ? 10 : (uint32_t)(1 / seconds + 0.5);
    setImageProp(props, &n, 0x406, T_RATIONAL, &r, 8);
    r.numerator = (int32_t)(lookup(avCodes, COUNT(avCodes), getUInt(c, 0x405, 0x30), 5.6) * 10 + 0.5);
    r.denominator = 10;
    setImageProp(props, &n, 0x405, T_RATIONAL, &r, 8);
    r.numerator = (int32_t)(compensationStops(getUInt(c, 0x407, 0)) * 3); r.denominator = 3;
    setImageProp(props, &n, 0x407, T_RATIONAL, &r, 8);
    r.numerator = 0; r.denominator = 1;
    setImageProp(props, &n, 0x408, T_RATIONAL, &r, 8);
    r.numerator = 50; r.denominator = 1;
    setImageProp(props, &n, 0x409, T_RATIONAL, &r, 8);
    v = getUInt(c, 0x400, 3); setImageProp(props, &n, 0x400, T_UINT32, &v, 4);
    v = getUInt(c, 0x403, 3); setImageProp(props, &n, 0x403, T_UINT32, &v, 4);
    setImageProp(props, &n, 0x100, T_UINT32, &quality, 4);
    /* an image reports its ISO speed as the number itself */
    v = (uint32_t)(lookup(isoCodes, COUNT(isoCodes), getUInt(c, 0x402, 0x48), 100) + 0.5); setImageProp(props, &n, 0x402, T_UINT32, &v, 4);
    v = getUInt(c, 0x106, 0); setImageProp(props, &n, 0x106, T_UINT32, &v, 4);
    v = getUInt(c, 0x107, 5200); setImageProp(props, &n, 0x107, T_UINT32, &v, 4);
    v = getUInt(c, 0x114, 0x81); setImageProp(props, &n, 0x114, T_UINT32, &v, 4);
    v = bulb ? 1 : 0; setImageProp(props, &n, 0x412, T_UINT32, &v, 4);
    v = getUInt(c, 0x10D, 1); setImageProp(props, &n, 0x10D, T_UINT32, &v, 4);
    v = 1; setImageProp(props, &n, 0x102, T_UINT32, &v, 4);
    setImageProp(props, &n, 0x006, T_TIME, &now, sizeof now);
    setImageProp(props, &n, 0x40D, T_STRING, "", 1);

    if (getenv("EDSDK_SIM_CARD_FULL")) {         /* nothing can be stored: a capture error */
        setUInt(c, 0x40A, 0);
        post(1, c, 0x101, 0x40A, 0, NULL, 20);
        post(3, c, 0x305, EDS_ERR_DEVICE_MEMORY_FULL, 0, NULL, 50);
        return;
    }
    raw = (quality & 0x00F00000) == 0x00600000;   /* format 6 is RAW */
    c->imageNumber++;
    snprintf(name, sizeof name, "IMG_%04d.%s", c->imageNumber % 10000, raw ? "CR2" : "JPG");
    file = newObject(O_FILE, c);
    snprintf(file->name, sizeof file->name, "%s", name);
    file->groupId = c->imageNumber;
    file->data = makeBmp(IMAGE_WIDTH, IMAGE_HEIGHT, exposureStops(c, seconds), props, n, &file->size);
    file->ownsData = 1;
    addChild(c->folder, file);
    c->freeSpace = c->freeSpace > file->size ? c->freeSpace - file->size : 0;
    setUInt(c, 0x40A, (uint32_t)(c->freeSpace / (file->size ? file->size : 1)));
    post(1, c, 0x101, 0x40A, 0, NULL, 20);
    /* Saved to the host, the file waits for its transfer; else it is a new item on the card. */
    post(2, c, saveTo == 1 ? 0x204 : 0x208, 0, 0, file, 100);
    /* the body switches itself off after this shot; it stays attached and can be opened again */
    if (getenv("EDSDK_SIM_SHUTDOWN")) post(3, c, 0x301, 0, 0, NULL, 1000);
}

/* ---------------------------------------------------------------- cameras */

static void setupCamera(Camera *c, Object *camObject, const char *name, const char *serial, int index)
{
    static const uint32_t zero = 0, three = 3;
    EdsFocusInfo focus;
    EdsTime now = timeNow();
    EdsPoint point = { 0, 0 };
    EdsSize size = { IMAGE_WIDTH, IMAGE_HEIGHT };
    EdsRect rect = { 0, 0, IMAGE_WIDTH / 5, IMAGE_HEIGHT / 5 };
    EdsRational focal = { 50, 1 };
    int i;

    memset(c, 0, sizeof *c);
    snprintf(c->name, sizeof c->name, "%s", name);
    snprintf(c->serial, sizeof c->serial, "%s", serial);
    snprintf(c->port, sizeof c->port, "USB%d", index + 1);
    c->bodyId = (uint32_t)strtoul(serial, NULL, 10);
    c->capacity = 8ULL << 30;
    c->freeSpace = c->capacity - (64ULL << 20);
    setString(c, 0x002, name);
    setString(c, 0x015, serial);
    setUInt(c, 0x003, c->bodyId);
    setString(c, 0x004, "");
    setString(c, 0x007, "1.1.0");
    setUInt(c, 0x008, 100);
    setUInt(c, 0x010, 3);
    setUInt(c, 0x00B, 2);                       /* set to save to the computer */
    setString(c, 0x00C, "CF");
    setString(c, 0x00D, "100CANON");
    setString(c, 0x020, "DCIM");
    setUInt(c, 0x100, 0x0013FF0F);
    setUInt(c, 0x102, 1);
    setUInt(c, 0x106, 0);
    setUInt(c, 0x107, 5200);
    setUInt(c, 0x10D, 1);
    setUInt(c, 0x114, 0x81);
    setUInt(c, 0x400, 3);
    setUInt(c, 0x401, 0);
    setUInt(c, 0x402, 0x48);
    setUInt(c, 0x403, 3);
    setUInt(c, 0x404, 0);
    setUInt(c, 0x405, 0x30);
    setUInt(c, 0x406, 0x70);
    setUInt(c, 0x407, 0);
    setUInt(c, 0x408, 0);
    setProperty(c, 0x409, 0, T_RATIONAL, &focal, sizeof focal);
    setUInt(c, 0x40A, 999);
    setUInt(c, 0x40B, 0xFFFFFFFF);
    setString(c, 0x40D, "EF50mm f/1.8 II");
    setUInt(c, 0x416, 1);
    setString(c, 0x418, "");
    setString(c, 0x419, "");
    setProperty(c, 0x006, 0, T_TIME, &now, sizeof now);
    setUInt(c, 0x500, 0);
    setUInt(c, 0x501, 1);
    setUInt(c, 0x507, 1);
    setProperty(c, 0x508, 0, T_POINT, &point, sizeof point);
    setProperty(c, 0x50B, 0, T_POINT, &point, sizeof point);
    setUInt(c, 0x50C, 1);
    setUInt(c, 0x50E, 0);
    setUInt(c, 0x510, 0);
    setProperty(c, 0x540, 0, T_BLOCK, &size, sizeof size);
    setProperty(c, 0x541, 0, T_RECT, &rect, sizeof rect);
    /* custom functions, each at its neutral setting */
    for (i = 0x101; i <= 0x10F; i++) setProperty(c, 0x09, i, T_UINT32, &zero, 4);
    for (i = 0x201; i <= 0x20F; i++) setProperty(c, 0x09, i, T_UINT32, i == 0x202 || i == 0x204 ? &three : &zero, 4);
    memset(&focus, 0, sizeof focus);
    focus.imageRect.width = IMAGE_WIDTH; focus.imageRect.height = IMAGE_HEIGHT;
    focus.pointNumber = 9;
    for (i = 0; i < 9; i++) {
        focus.points[i].valid = 1;
        focus.points[i].selected = i == 4;
        focus.points[i].rect.x = 100 + (i % 3) * 200 - 20;
        focus.points[i].rect.y = 70 + (i / 3) * 130 - 20;
        focus.points[i].rect.width = focus.points[i].rect.height = 40;
    }
    setProperty(c, 0x104, 0, T_FOCUS, &focus, sizeof focus);

    c->volume = newObject(O_VOLUME, c);
    snprintf(c->volume->name, sizeof c->volume->name, "CF");
    c->dcim = newObject(O_FOLDER, c);
    c->dcim->isFolder = 1;
    snprintf(c->dcim->name, sizeof c->dcim->name, "DCIM");
    c->folder = newObject(O_FOLDER, c);
    c->folder->isFolder = 1;
    snprintf(c->folder->name, sizeof c->folder->name, "100CANON");
    addChild(c->volume, c->dcim);
    addChild(c->dcim, c->folder);
    addChild(camObject, c->volume);
    camObject->camera = c;
}

/* The half-stop codes, those that the program's EdsTv and EdsAv name ..._1_2. A body whose
   exposure steps (custom function 0x101) are 1/3 stop lists all codes but these; one set to 1/2
   stop lists the whole stops and these. */
static const uint32_t tvHalfCodes[] = {0x15,0x1D,0x23,0x45,0x4D,0x53,0x5B};
static const uint32_t avHalfCodes[] = {0x0D,0x15,0x1D,0x25,0x2B,0x43};

static const EdsPropertyDesc *describe(Camera *c, uint32_t id, EdsPropertyDesc *d)
{
    size_t i;
    Property *steps = findProperty(c->props, c->propCount, 0x09, 0x101);
    int halfSteps = steps != NULL && steps->data[0] == 1;
    memset(d, 0, sizeof *d);
    d->access = 1;
#define LIST(a) for (i = 0; i < COUNT(a) && i < 128; i++) d->values[d->count++] = (int32_t)(a)[i]
#define TABLE(a) for (i = 0; i < COUNT(a) && i < 128; i++) d->values[d->count++] = (int32_t)(a)[i].code
#define STEPPED(a, half) for (i = 0; i < COUNT(a) && i < 128; i++) \
        if (inList(half, COUNT(half), (a)[i].code) ? halfSteps : !halfSteps || (a)[i].code % 8 == 0) \
            d->values[d->count++] = (int32_t)(a)[i].code
    switch (id) {
    case 0x406: d->values[d->count++] = 0x0C; STEPPED(tvCodes, tvHalfCodes); break;
    case 0x405: STEPPED(avCodes, avHalfCodes); break;
    case 0x402: TABLE(isoCodes); break;
    case 0x407: LIST(compCodes); break;
    case 0x100: LIST(qualityCodes); break;
    case 0x400: LIST(aeCodes); break;
    case 0x106: LIST(wbCodes); break;
    case 0x403: LIST(meteringCodes); break;
    case 0x401: LIST(driveCodes); break;
    case 0x114: LIST(styleCodes); break;
    case 0x10D: LIST(colorSpaceCodes); break;
    case 0x404: LIST(afCodes); break;
    case 0x50E: LIST(evfAfCodes); break;
    default: break;
    }
    return d;
}

static Camera *cameraOf(void *ref)
{
    Object *o = (Object *)ref;
    if (o == NULL) return NULL;
    return o->camera;
}

static int isCamera(void *ref)
{
    int i;
    for (i = 0; i < cameraCount; i++) if (cameraObjects[i] == ref) return 1;
    return 0;
}

/* The shutter cable: a file with the milliseconds it is closed, taken once. */
static int cableThreadRunning;

static void *watchCable(void *arg)
{
    for (;;) {
        const char *path = getenv("EDSDK_SIM_CABLE_FILE");
        Camera *c = NULL;
        FILE *f;
        int ms = 0, i;
        usleep(50000);
        pthread_mutex_lock(&lock);
        if (!eventThreadRunning) { cableThreadRunning = 0; pthread_mutex_unlock(&lock); break; }
        for (i = 0; i < cameraCount && c == NULL; i++) if (cameras[i].sessionOpen) c = &cameras[i];
        if (c != NULL && path && *path && (f = fopen(path, "r")) != NULL) {
            if (fscanf(f, "%d", &ms) != 1) ms = 0;
            fclose(f);
            if (ms > 0) unlink(path);
        }
        pthread_mutex_unlock(&lock);
        if (ms > 0) {
            struct timespec closed = { ms / 1000, (ms % 1000) * 1000000L };
            nanosleep(&closed, NULL);
            pthread_mutex_lock(&lock);
            if (c->sessionOpen) capture(c, ms / 1000.0, 1);
            pthread_mutex_unlock(&lock);
        }
    }
    return NULL;
}

/* ---------------------------------------------------------------- the API */

uint32_t EdsInitializeSDK(void)
{
    const char *count;
    pthread_mutex_lock(&lock);
    if (!initialized) {
        count = getenv("EDSDK_SIM_CAMERAS");
        cameraCount = count && atoi(count) == 1 ? 1 : 2;
        cameraList = newObject(O_LIST, NULL);
        cameraObjects[0] = newObject(O_CAMERA, NULL);
        setupCamera(&cameras[0], cameraObjects[0], "Canon EOS 5D Mark II", "2830501234", 0);
        addChild(cameraList, cameraObjects[0]);
        if (cameraCount > 1) {
            cameraObjects[1] = newObject(O_CAMERA, NULL);
            setupCamera(&cameras[1], cameraObjects[1], "Canon EOS 7D", "3180207788", 1);
            addChild(cameraList, cameraObjects[1]);
        }
        initialized = 1;
    }
    if (!eventThreadRunning) {
        eventThreadRunning = 1;
        pthread_create(&eventThread, NULL, deliverEvents, NULL);
        pthread_detach(eventThread);
    }
    if (!cableThreadRunning) {
        pthread_t t;
        cableThreadRunning = 1;
        if (pthread_create(&t, NULL, watchCable, NULL) == 0) pthread_detach(t);
    }
    pthread_mutex_unlock(&lock);
    return EDS_ERR_OK;
}

uint32_t EdsTerminateSDK(void)
{
    /* The simulated bodies stay attached; their sessions are closed and events stop. */
    int i;
    pthread_mutex_lock(&lock);
    for (i = 0; i < cameraCount; i++) cameras[i].sessionOpen = 0;
    eventThreadRunning = 0;
    pthread_cond_broadcast(&wake);
    pthread_mutex_unlock(&lock);
    return EDS_ERR_OK;
}

uint32_t EdsSetCameraAddedHandler(CameraAddedHandler handler, void *context)
{
    addedHandler = handler;
    return EDS_ERR_OK;
}

uint32_t EdsSetPropertyEventHandler(void *ref, uint32_t event, PropertyEventHandler handler, void *context)
{
    Camera *c = cameraOf(ref);
    if (c == NULL || !isCamera(ref)) return EDS_ERR_INVALID_HANDLE;
    pthread_mutex_lock(&lock);
    c->propertyHandler = handler; c->propertyContext = context;
    /* Like a body whose session has just opened, it then reports each property and the
       descriptors it has. */
    if (handler != NULL) {
        EdsPropertyDesc d;
        int i;
        for (i = 0; i < c->propCount; i++) {
            if (c->props[i].param != 0) continue;
            if (describe(c, c->props[i].id, &d)->count > 0) post(1, c, 0x102, c->props[i].id, 0, NULL, 200);
            post(1, c, 0x101, c->props[i].id, 0, NULL, 200);
        }
    }
    pthread_mutex_unlock(&lock);
    return EDS_ERR_OK;
}

uint32_t EdsSetObjectEventHandler(void *ref, uint32_t event, ObjectEventHandler handler, void *context)
{
    Camera *c = cameraOf(ref);
    if (c == NULL || !isCamera(ref)) return EDS_ERR_INVALID_HANDLE;
    pthread_mutex_lock(&lock);
    c->objectHandler = handler; c->objectContext = context;
    pthread_mutex_unlock(&lock);
    return EDS_ERR_OK;
}

uint32_t EdsSetCameraStateEventHandler(void *ref, uint32_t event, StateEventHandler handler, void *context)
{
    Camera *c = cameraOf(ref);
    if (c == NULL || !isCamera(ref)) return EDS_ERR_INVALID_HANDLE;
    pthread_mutex_lock(&lock);
    c->stateHandler = handler; c->stateContext = context;
    pthread_mutex_unlock(&lock);
    return EDS_ERR_OK;
}

uint32_t EdsGetCameraList(void **list)
{
    if (list == NULL) return EDS_ERR_INVALID_POINTER;
    if (!initialized) return EDS_ERR_INTERNAL_ERROR;
    *list = cameraList;
    return EDS_ERR_OK;
}

uint32_t EdsGetChildCount(void *ref, int *count)
{
    Object *o = (Object *)ref;
    if (o == NULL || count == NULL) return EDS_ERR_INVALID_HANDLE;
    pthread_mutex_lock(&lock);
    *count = o->childCount;
    pthread_mutex_unlock(&lock);
    return EDS_ERR_OK;
}

uint32_t EdsGetChildAtIndex(void *ref, int index, void **child)
{
    Object *o = (Object *)ref;
    uint32_t err = EDS_ERR_OK;
    if (o == NULL || child == NULL) return EDS_ERR_INVALID_HANDLE;
    pthread_mutex_lock(&lock);
    if (index < 0 || index >= o->childCount) err = EDS_ERR_INVALID_INDEX;
    else *child = o->children[index];
    pthread_mutex_unlock(&lock);
    return err;
}

uint32_t EdsGetDeviceInfo(void *ref, EdsDeviceInfo *info)
{
    Camera *c = cameraOf(ref);
    if (c == NULL || !isCamera(ref) || info == NULL) return EDS_ERR_INVALID_HANDLE;
    memset(info, 0, sizeof *info);
    snprintf(info->portName, sizeof info->portName, "%s", c->port);
    snprintf(info->description, sizeof info->description, "%s", c->name);
    info->subType = 1;
    return EDS_ERR_OK;
}

uint32_t EdsOpenSession(void *ref)
{
    Camera *c = cameraOf(ref);
    if (c == NULL || !isCamera(ref)) return EDS_ERR_INVALID_HANDLE;
    pthread_mutex_lock(&lock);
    /* A body in a session is in use: a second opener, such as the camera list's look at its
       serial number, is refused and lists it as not available. */
    if (c->sessionOpen) { pthread_mutex_unlock(&lock); return EDS_ERR_COMM_PORT_IS_IN_USE; }
    c->sessionOpen = 1;
    pthread_mutex_unlock(&lock);
    return EDS_ERR_OK;
}

uint32_t EdsCloseSession(void *ref)
{
    Camera *c = cameraOf(ref);
    if (c == NULL || !isCamera(ref)) return EDS_ERR_INVALID_HANDLE;
    pthread_mutex_lock(&lock);
    c->sessionOpen = 0;
    pthread_mutex_unlock(&lock);
    return EDS_ERR_OK;
}

uint32_t EdsRelease(void *ref)
{
    Object *o = (Object *)ref;
    /* Anything that is not a live reference, such as a data pointer, is refused. */
    if (o == NULL || o->magic != OBJECT_MAGIC) return EDS_ERR_INVALID_HANDLE;
    /* Streams and image references are the caller's; cameras and card items stay. */
    if (o->type == O_STREAM || o->type == O_IMAGE || o->type == O_EVFIMAGE) {
        o->magic = 0;
        if (o->file) fclose(o->file);
        if (o->ownsData) free(o->data);
        free(o->imageProps);
        free(o);
    }
    return EDS_ERR_OK;
}

static Property *propertyOf(void *ref, uint32_t id, uint32_t param)
{
    Object *o = (Object *)ref;
    if (o == NULL) return NULL;
    if (o->type == O_IMAGE)
        return findProperty(o->imageProps, o->imagePropCount, id, param);
    if (o->camera == NULL) return NULL;
    if (id == 0x006) {
        EdsTime now = timeNow();
        setProperty(o->camera, 0x006, 0, T_TIME, &now, sizeof now);
    }
    return findProperty(o->camera->props, o->camera->propCount, id, param);
}

/* The live view histogram of the last frame, kept with the evf image. */
static EdsYRGB evfHistogram[256];

uint32_t EdsGetPropertySize(void *ref, uint32_t id, int param, uint32_t *type, int *size)
{
    Property *p;
    uint32_t err = EDS_ERR_OK;
    if (ref == NULL) return EDS_ERR_INVALID_HANDLE;
    pthread_mutex_lock(&lock);
    if (id == 0x50A) { *type = T_BLOCK; *size = sizeof evfHistogram; }
    else if ((p = propertyOf(ref, id, (uint32_t)param)) == NULL) err = EDS_ERR_PROPERTIES_UNAVAILABLE;
    else { if (type) *type = p->type; if (size) *size = (int)p->size; }
    pthread_mutex_unlock(&lock);
    return err;
}

uint32_t EdsGetPropertyData(void *ref, uint32_t id, int param, int size, void *data)
{
    Property *p;
    uint32_t err = EDS_ERR_OK;
    if (ref == NULL) return EDS_ERR_INVALID_HANDLE;
    if (data == NULL) return EDS_ERR_INVALID_POINTER;
    pthread_mutex_lock(&lock);
    if (id == 0x50A) memcpy(data, evfHistogram, size < (int)sizeof evfHistogram ? (size_t)size : sizeof evfHistogram);
    else if ((p = propertyOf(ref, id, (uint32_t)param)) == NULL) err = EDS_ERR_PROPERTIES_UNAVAILABLE;
    else {
        memset(data, 0, size);
        memcpy(data, p->data, p->size < (uint32_t)size ? p->size : (uint32_t)size);
    }
    pthread_mutex_unlock(&lock);
    return err;
}

uint32_t EdsSetPropertyData(void *ref, uint32_t id, int param, int size, const void *data)
{
    Camera *c = cameraOf(ref);
    Property *p;
    EdsPropertyDesc d;
    uint32_t value = 0, err = EDS_ERR_OK;
    if (c == NULL || !isCamera(ref)) return EDS_ERR_INVALID_HANDLE;
    if (data == NULL || size <= 0) return EDS_ERR_INVALID_PARAMETER;
    pthread_mutex_lock(&lock);
    p = findProperty(c->props, c->propCount, id, (uint32_t)param);
    if (!c->sessionOpen) err = EDS_ERR_SESSION_NOT_OPEN;
    else if (p == NULL) err = EDS_ERR_NOT_SUPPORTED;
    else {
        if (p->type == T_UINT32 && size >= 4) {
            memcpy(&value, data, 4);
            describe(c, id, &d);
            if (d.count > 0 && !inList((const uint32_t *)d.values, d.count, value)) err = EDS_ERR_INVALID_PARAMETER;
        }
        if (err == EDS_ERR_OK) {
            setProperty(c, id, (uint32_t)param, p->type, data, p->type == T_STRING ? (uint32_t)strnlen((const char *)data, size) + 1 : (uint32_t)size);
            if (p->type == T_STRING) ((char *)findProperty(c->props, c->propCount, id, (uint32_t)param)->data)[strnlen((const char *)data, size)] = 0;
            post(1, c, 0x101, id, (uint32_t)param, NULL, 10);
            if (id == 0x09 && param == 0x101) { /* the exposure steps change the Tv and Av lists */
                post(1, c, 0x102, 0x406, 0, NULL, 10);
                post(1, c, 0x102, 0x405, 0, NULL, 10);
            }
            if (id == 0x508) {                  /* the zoom rectangle follows its position */
                EdsPoint *at = (EdsPoint *)findProperty(c->props, c->propCount, 0x508, 0)->data;
                EdsRect *zoom = (EdsRect *)findProperty(c->props, c->propCount, 0x541, 0)->data;
                zoom->x = at->x < 0 ? 0 : at->x > IMAGE_WIDTH - zoom->width ? IMAGE_WIDTH - zoom->width : at->x;
                zoom->y = at->y < 0 ? 0 : at->y > IMAGE_HEIGHT - zoom->height ? IMAGE_HEIGHT - zoom->height : at->y;
                post(1, c, 0x101, 0x541, 0, NULL, 10);
            }
        }
    }
    pthread_mutex_unlock(&lock);
    return err;
}

uint32_t EdsGetPropertyDesc(void *ref, uint32_t id, EdsPropertyDesc *desc)
{
    if (ref == NULL || !isCamera(ref)) return EDS_ERR_INVALID_HANDLE;
    if (desc == NULL) return EDS_ERR_INVALID_POINTER;
    describe(cameraOf(ref), id, desc);
    return EDS_ERR_OK;
}

uint32_t EdsGetDirectoryItemInfo(void *ref, EdsDirectoryItemInfo *info)
{
    Object *o = (Object *)ref;
    if (o == NULL || (o->type != O_FILE && o->type != O_FOLDER)) return EDS_ERR_INVALID_HANDLE;
    if (info == NULL) return EDS_ERR_INVALID_POINTER;
    memset(info, 0, sizeof *info);
    info->size = (EdsSize_t)o->size;
    info->isFolder = o->isFolder;
    info->groupId = o->groupId;
    snprintf(info->fileName, sizeof info->fileName, "%s", o->name);
    return EDS_ERR_OK;
}

uint32_t EdsDeleteDirectoryItem(void *ref)
{
    Object *o = (Object *)ref;
    if (o == NULL || o->type != O_FILE) return EDS_ERR_INVALID_HANDLE;
    pthread_mutex_lock(&lock);
    removeChild(o->camera->folder, o);
    o->camera->freeSpace += o->size;
    pthread_mutex_unlock(&lock);
    return EDS_ERR_OK;
}

uint32_t EdsGetVolumeInfo(void *ref, EdsVolumeInfo *info)
{
    Object *o = (Object *)ref;
    if (o == NULL || o->type != O_VOLUME) return EDS_ERR_INVALID_HANDLE;
    if (info == NULL) return EDS_ERR_INVALID_POINTER;
    memset(info, 0, sizeof *info);
    info->storageType = 1;
    info->access = 2;
    info->maxCapacity = o->camera->capacity;
    info->freeSpace = o->camera->freeSpace;
    snprintf(info->label, sizeof info->label, "%s", o->name);
    return EDS_ERR_OK;
}

uint32_t EdsSetCapacity(void *ref, EdsCapacity capacity)
{
    Camera *c = cameraOf(ref);
    if (c == NULL || !isCamera(ref)) return EDS_ERR_INVALID_HANDLE;
    return EDS_ERR_OK;
}

/* called with the lock held */
static void bulbEnd(Camera *c)
{
    if (c->bulbRunning) {
        c->bulbRunning = 0;
        capture(c, secondsSince(&c->bulbStart), 1);
    }
}

static void *bulbTicks(void *arg)
{
    Camera *c = (Camera *)arg;
    int second = 0;
    for (;;) {
        sleep(1);
        pthread_mutex_lock(&lock);
        if (!c->bulbRunning) { pthread_mutex_unlock(&lock); break; }
        post(3, c, 0x310, (uint32_t)++second, 0, NULL, 0);
        pthread_mutex_unlock(&lock);
    }
    return NULL;
}

static void bulbBegin(Camera *c)
{
    pthread_t t;
    c->bulbRunning = 1;
    clock_gettime(CLOCK_REALTIME, &c->bulbStart);
    if (pthread_create(&t, NULL, bulbTicks, c) == 0) pthread_detach(t);
}

static int inBulb(Camera *c)
{
    return getUInt(c, 0x400, 3) == 4 || getUInt(c, 0x406, 0x70) == 0x0C;
}

uint32_t EdsSendCommand(void *ref, uint32_t command, int param)
{
    Camera *c = cameraOf(ref);
    uint32_t err = EDS_ERR_OK;
    if (c == NULL || !isCamera(ref)) return EDS_ERR_INVALID_HANDLE;
    pthread_mutex_lock(&lock);
    if (!c->sessionOpen) err = EDS_ERR_SESSION_NOT_OPEN;
    else if (c->freeSpace < (1 << 20) && (command == 0 || command == 2)) err = EDS_ERR_DEVICE_MEMORY_FULL;
    else switch (command) {
    case 0x00:                                  /* take picture */
        if (c->bulbRunning) err = EDS_ERR_DEVICE_BUSY;
        else if (inBulb(c)) err = EDS_ERR_INVALID_PARAMETER;
        else capture(c, lookup(tvCodes, COUNT(tvCodes), getUInt(c, 0x406, 0x70), 1 / 125.), 0);
        break;
    case 0x01:                                  /* extend the auto power off timer */
        break;
    case 0x02:                                  /* bulb start */
        if (c->bulbRunning) err = EDS_ERR_DEVICE_BUSY; else bulbBegin(c);
        break;
    case 0x03:                                  /* bulb end */
        bulbEnd(c);
        break;
    case 0x04: {                                /* shutter button */
        int button = param & 0xFF;
        if (button == 3 && c->buttonState != 3) {
            clock_gettime(CLOCK_REALTIME, &c->pressStart);
            if (inBulb(c)) bulbBegin(c);
            else capture(c, lookup(tvCodes, COUNT(tvCodes), getUInt(c, 0x406, 0x70), 1 / 125.), 0);
        } else if (button == 0) {
            if (c->bulbRunning) bulbEnd(c);
            else if (c->buttonState == 3) {
                /* continuous drive keeps shooting about four frames a second while pressed */
                uint32_t drive = getUInt(c, 0x401, 0);
                int extra = (drive == 1 || drive == 4 || drive == 5) ? (int)(secondsSince(&c->pressStart) * 4) : 0, i;
                for (i = 0; i < extra && i < 50; i++)
                    capture(c, lookup(tvCodes, COUNT(tvCodes), getUInt(c, 0x406, 0x70), 1 / 125.), 0);
            }
        }
        c->buttonState = button;
        break;
    }
    case 0x102:                                 /* live view autofocus */
        post(3, c, 0x309, 1, 0, NULL, 50);
        break;
    case 0x103:                                 /* drive the lens in live view */
        break;
    default:
        err = EDS_ERR_NOT_SUPPORTED;
    }
    pthread_mutex_unlock(&lock);
    return err;
}

uint32_t EdsSendStatusCommand(void *ref, uint32_t command, int param)
{
    Camera *c = cameraOf(ref);
    if (c == NULL || !isCamera(ref)) return EDS_ERR_INVALID_HANDLE;
    return c->sessionOpen ? EDS_ERR_OK : EDS_ERR_SESSION_NOT_OPEN;
}

/* ---------------------------------------------------------------- streams */

static void streamWrite(Object *s, const void *data, uint64_t n)
{
    if (s->position + n > s->capacity) {
        if (!s->ownsData) n = s->capacity > s->position ? s->capacity - s->position : 0;
        else {
            uint64_t cap = s->capacity ? s->capacity : 4096;
            while (cap < s->position + n) cap *= 2;
            s->data = (unsigned char *)realloc(s->data, cap);
            s->capacity = cap;
        }
    }
    memcpy(s->data + s->position, data, n);
    s->position += n;
    if (s->position > s->size) s->size = s->position;
    if (s->file) fwrite(data, 1, n, s->file), fflush(s->file);
}

uint32_t EdsCreateFileStream(const char *fileName, uint32_t disposition, uint32_t access, void **stream)
{
    Object *s;
    char path[1024];
    size_t i;
    if (fileName == NULL || stream == NULL) return EDS_ERR_INVALID_POINTER;
    snprintf(path, sizeof path, "%s", fileName);
    for (i = 0; path[i]; i++) if (path[i] == '\\') path[i] = '/';
    s = newObject(O_STREAM, NULL);
    s->ownsData = 1;
    if (disposition == 2 || access == 0) {      /* open an existing file and read it */
        FILE *f = fopen(path, "rb");
        long n;
        if (f == NULL) { free(s); return EDS_ERR_FILE_NOT_FOUND; }
        fseek(f, 0, SEEK_END); n = ftell(f); fseek(f, 0, SEEK_SET);
        s->data = (unsigned char *)malloc(n > 0 ? n : 1);
        s->size = s->capacity = fread(s->data, 1, n, f);
        fclose(f);
    } else {
        s->file = fopen(path, "wb");
        if (s->file == NULL) { free(s); return EDS_ERR_FILE_IO_ERROR; }
    }
    *stream = s;
    return EDS_ERR_OK;
}

uint32_t EdsCreateMemoryStream(EdsSize_t size, void **stream)
{
    Object *s;
    if (stream == NULL) return EDS_ERR_INVALID_POINTER;
    s = newObject(O_STREAM, NULL);
    s->ownsData = 1;
    s->capacity = size ? size : 4096;
    s->data = (unsigned char *)malloc(s->capacity);
    *stream = s;
    return EDS_ERR_OK;
}

uint32_t EdsCreateMemoryStreamFromPointer(void *pointer, EdsSize_t size, void **stream)
{
    Object *s;
    if (pointer == NULL || stream == NULL) return EDS_ERR_INVALID_POINTER;
    s = newObject(O_STREAM, NULL);
    s->data = (unsigned char *)pointer;
    s->capacity = size;
    *stream = s;
    return EDS_ERR_OK;
}

uint32_t EdsGetPointer(void *stream, void **pointer)
{
    Object *s = (Object *)stream;
    if (s == NULL || s->type != O_STREAM) return EDS_ERR_INVALID_HANDLE;
    *pointer = s->data;
    return EDS_ERR_OK;
}

uint32_t EdsGetLength(void *stream, EdsSize_t *length)
{
    Object *s = (Object *)stream;
    if (s == NULL || s->type != O_STREAM) return EDS_ERR_INVALID_HANDLE;
    *length = (EdsSize_t)s->size;
    return EDS_ERR_OK;
}

uint32_t EdsSetProgressCallback(void *ref, ProgressCallback callback, uint32_t option, void *context)
{
    Object *o = (Object *)ref;
    if (o == NULL) return EDS_ERR_INVALID_HANDLE;
    o->progress = callback;
    o->progressContext = context;
    return EDS_ERR_OK;
}

uint32_t EdsDownload(void *ref, EdsSize_t size, void *stream)
{
    Object *o = (Object *)ref, *s = (Object *)stream;
    uint64_t n;
    int cancel = 0;
    if (o == NULL || o->type != O_FILE || s == NULL || s->type != O_STREAM) return EDS_ERR_INVALID_HANDLE;
    pthread_mutex_lock(&lock);
    n = o->readOffset + size > o->size ? o->size - o->readOffset : size;
    streamWrite(s, o->data + o->readOffset, n);
    o->readOffset += n;
    pthread_mutex_unlock(&lock);
    if (s->progress) s->progress((uint32_t)(o->size ? o->readOffset * 100 / o->size : 100), s->progressContext, &cancel);
    return EDS_ERR_OK;
}

uint32_t EdsDownloadThumbnail(void *ref, void *stream)
{
    Object *o = (Object *)ref, *s = (Object *)stream;
    if (o == NULL || o->type != O_FILE || s == NULL || s->type != O_STREAM) return EDS_ERR_INVALID_HANDLE;
    pthread_mutex_lock(&lock);
    streamWrite(s, o->data, o->size);
    pthread_mutex_unlock(&lock);
    return EDS_ERR_OK;
}

uint32_t EdsDownloadComplete(void *ref)
{
    Object *o = (Object *)ref;
    if (o == NULL || o->type != O_FILE) return EDS_ERR_INVALID_HANDLE;
    o->readOffset = 0;
    return EDS_ERR_OK;
}

uint32_t EdsDownloadCancel(void *ref)
{
    return EdsDownloadComplete(ref);
}

/* ---------------------------------------------------------------- images */

uint32_t EdsCreateImageRef(void *stream, void **image)
{
    Object *s = (Object *)stream, *img;
    if (s == NULL || s->type != O_STREAM || image == NULL) return EDS_ERR_INVALID_HANDLE;
    img = newObject(O_IMAGE, NULL);
    img->ownsData = 1;
    if (!parseBmp(img, s->data, s->size)) { free(img); return EDS_ERR_NOT_SUPPORTED; }
    *image = img;
    return EDS_ERR_OK;
}

static void sourceSize(Object *img, uint32_t source, int *w, int *h)
{
    *w = img->width; *h = img->height;
    if (source == 1) { *w = 160; *h = 160 * img->height / img->width; }   /* thumbnail */
}

uint32_t EdsGetImageInfo(void *image, uint32_t source, EdsImageInfo *info)
{
    Object *img = (Object *)image;
    int w, h;
    if (img == NULL || img->type != O_IMAGE) return EDS_ERR_INVALID_HANDLE;
    sourceSize(img, source, &w, &h);
    memset(info, 0, sizeof *info);
    info->width = w; info->height = h; info->components = 3; info->depth = 8;
    info->effectiveRect.width = w; info->effectiveRect.height = h;
    return EDS_ERR_OK;
}

uint32_t EdsGetImage(void *image, uint32_t source, uint32_t targetType, EdsRect src, EdsSize dst, void *stream)
{
    Object *img = (Object *)image, *s = (Object *)stream;
    int x, y, w, h, bytes = targetType == 10 ? 2 : 1, k;
    unsigned char *row;
    if (img == NULL || img->type != O_IMAGE || s == NULL || s->type != O_STREAM) return EDS_ERR_INVALID_HANDLE;
    if (dst.width <= 0 || dst.height <= 0) return EDS_ERR_INVALID_PARAMETER;
    sourceSize(img, source, &w, &h);
    if (src.width <= 0 || src.height <= 0) { src.x = src.y = 0; src.width = w; src.height = h; }
    row = (unsigned char *)malloc((size_t)dst.width * 3 * bytes);
    for (y = 0; y < dst.height; y++) {
        for (x = 0; x < dst.width; x++) {
            int sx = (src.x + x * src.width / dst.width) * img->width / w;
            int sy = (src.y + y * src.height / dst.height) * img->height / h;
            const unsigned char *p = img->data + ((size_t)sy * img->width + sx) * 3;
            for (k = 0; k < 3; k++) {
                if (bytes == 2) { row[(x * 3 + k) * 2] = p[k]; row[(x * 3 + k) * 2 + 1] = p[k]; }
                else row[x * 3 + k] = p[k];
            }
        }
        streamWrite(s, row, (uint64_t)dst.width * 3 * bytes);
    }
    free(row);
    return EDS_ERR_OK;
}

uint32_t EdsCreateEvfImageRef(void *stream, void **evfImage)
{
    Object *s = (Object *)stream, *evf;
    if (s == NULL || s->type != O_STREAM || evfImage == NULL) return EDS_ERR_INVALID_HANDLE;
    evf = newObject(O_EVFIMAGE, NULL);
    evf->stream = s;
    *evfImage = evf;
    return EDS_ERR_OK;
}

uint32_t EdsDownloadEvfImage(void *ref, void *evfImage)
{
    Camera *c = cameraOf(ref);
    Object *evf = (Object *)evfImage, *s;
    unsigned char *bmp;
    uint64_t size;
    int x, y, stride = (EVF_WIDTH * 3 + 3) & ~3;
    if (c == NULL || !isCamera(ref) || evf == NULL || evf->type != O_EVFIMAGE) return EDS_ERR_INVALID_HANDLE;
    pthread_mutex_lock(&lock);
    if ((getUInt(c, 0x500, 0) & 2) == 0) { pthread_mutex_unlock(&lock); return EDS_ERR_OBJECT_NOTREADY; }
    bmp = makeBmp(EVF_WIDTH, EVF_HEIGHT, exposureStops(c, lookup(tvCodes, COUNT(tvCodes), getUInt(c, 0x406, 0x70), 1 / 30.)), NULL, 0, &size);
    memset(evfHistogram, 0, sizeof evfHistogram);
    for (y = 0; y < EVF_HEIGHT; y++)
        for (x = 0; x < EVF_WIDTH; x++) {
            const unsigned char *p = bmp + 54 + (size_t)y * stride + x * 3;
            evfHistogram[(p[0] * 29 + p[1] * 150 + p[2] * 77) >> 8].y++;
            evfHistogram[p[2]].r++; evfHistogram[p[1]].g++; evfHistogram[p[0]].b++;
        }
    s = evf->stream;
    s->position = s->size = 0;
    streamWrite(s, bmp, size);
    evf->camera = c;
    pthread_mutex_unlock(&lock);
    free(bmp);
    return EDS_ERR_OK;
}
