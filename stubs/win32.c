/*
 * Stand-in for the Windows system DLLs (ADVAPI32, CFGMGR32, HID, KERNEL32, newdev, SETUPAPI and
 * USER32) that Windows.Win32.PInvoke imports. It is not Windows: it is a plain stand-in that lets
 * the library's code run on Linux. It stands in for a machine with a fixed table of three device
 * nodes and keeps all its state in memory. Every DLL name is a link to this one library, so all
 * share that state. A failing call that sets the last error sets errno to the Win32 code, which
 * .NET reads after an import with SetLastError = true.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>

typedef int BOOL;
typedef uint16_t WCHAR;
typedef uint32_t DWORD;
typedef DWORD CONFIGRET;
typedef struct { uint32_t data1; uint16_t data2, data3; uint8_t data4[8]; } GUID;
typedef struct { GUID fmtid; DWORD pid; } DEVPROPKEY;
typedef intptr_t (*WNDPROC)(void *, DWORD, uintptr_t, intptr_t);

#define FAIL(code, result) return (errno = (int)(code), (result))

#define CR_SUCCESS 0x00
#define CR_INVALID_DEVNODE 0x05
#define CR_NO_SUCH_DEVNODE 0x0D
#define CR_REMOVE_VETOED 0x17
#define CR_BUFFER_SMALL 0x1A
#define CR_NO_SUCH_VALUE 0x25
#define CR_NO_SUCH_DEVICE_INTERFACE 0x37
#define PNP_VetoOutstandingOpen 5
#define DEVPROP_TYPE_STRING 0x12
#define WM_CREATE 0x0001
#define WM_QUIT 0x0012
#define WM_DEVICECHANGE 0x0219
#define DBT_DEVICEARRIVAL 0x8000
#define DBT_DEVICEREMOVECOMPLETE 0x8004
#define DBT_DEVTYP_DEVICEINTERFACE 5

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t posted = PTHREAD_COND_INITIALIZER;

/* ---- Strings ---- */

/* UTF-16 to UTF-8, cut to the capacity; a null string gives an empty one. */
static void to_utf8(const WCHAR *w, char *out, size_t cap)
{
    size_t n = 0;
    for (; w && *w && n + 4 < cap; w++) {
        uint32_t c = *w;
        if (c >= 0xD800 && c < 0xDC00 && w[1] >= 0xDC00 && w[1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (*++w - 0xDC00);
        if (c < 0x80) {
            out[n++] = (char)c;
        } else if (c < 0x800) {
            out[n++] = (char)(0xC0 | c >> 6);
            out[n++] = (char)(0x80 | (c & 0x3F));
        } else if (c < 0x10000) {
            out[n++] = (char)(0xE0 | c >> 12);
            out[n++] = (char)(0x80 | (c >> 6 & 0x3F));
            out[n++] = (char)(0x80 | (c & 0x3F));
        } else {
            out[n++] = (char)(0xF0 | c >> 18);
            out[n++] = (char)(0x80 | (c >> 12 & 0x3F));
            out[n++] = (char)(0x80 | (c >> 6 & 0x3F));
            out[n++] = (char)(0x80 | (c & 0x3F));
        }
    }
    out[n] = 0;
}

/* Copies ASCII text as UTF-16, cut to cap characters with the null; returns the text's length. */
static size_t put(WCHAR *out, const char *text, size_t cap)
{
    size_t n = strlen(text), i;
    for (i = 0; i < n && i + 1 < cap; i++)
        out[i] = (unsigned char)text[i];
    if (cap)
        out[i] = 0;
    return n;
}

/* ---- Handles: the stand-in's own numbers, never reused ---- */

enum kind { ENDED, MANAGER, SERVICE, KEY, FILE_, WINDOW, NOTIFY };

struct object {
    enum kind kind;
    DWORD access;          /* MANAGER: the access asked for */
    struct key *key;       /* KEY */
    struct node *node;     /* FILE_ */
    WNDPROC proc;          /* WINDOW */
    struct queue *queue;   /* WINDOW: the creating thread's queue */
    void *window;          /* NOTIFY: the recipient */
    GUID guid;             /* NOTIFY: the class, unless all */
    int all;               /* NOTIFY */
};

#define HANDLE_BASE 0x10000
static struct object **objects;
static size_t object_count;

static void *new_handle(enum kind kind, struct object **object)
{
    objects = realloc(objects, (object_count + 1) * sizeof *objects);
    *object = objects[object_count] = calloc(1, sizeof **object);
    (*object)->kind = kind;
    return (void *)(uintptr_t)(HANDLE_BASE + object_count++);
}

static struct object *find(void *handle, enum kind kind)
{
    uintptr_t i = (uintptr_t)handle - HANDLE_BASE;
    return i < object_count && objects[i]->kind == kind ? objects[i] : NULL;
}

/* Ends a handle of that kind; NULL when there is none. */
static struct object *end_handle(void *handle, enum kind kind)
{
    pthread_mutex_lock(&lock);
    struct object *o = find(handle, kind);
    if (o)
        o->kind = ENDED;
    pthread_mutex_unlock(&lock);
    return o;
}

/* ---- Values by name or key, for registry keys and device properties ---- */

struct value {
    struct value *next;
    char key[1024];
    size_t key_size;
    DWORD type, size;
    unsigned char data[];
};

static struct value **lookup(struct value **list, const void *key, size_t key_size)
{
    while (*list && ((*list)->key_size != key_size || memcmp((*list)->key, key, key_size)))
        list = &(*list)->next;
    return list;
}

static void store(struct value **list, const void *key, size_t key_size, DWORD type, const void *data, DWORD size)
{
    struct value **at = lookup(list, key, key_size), *v = malloc(sizeof *v + size);
    v->next = *at ? (*at)->next : NULL;
    free(*at);
    memcpy(v->key, key, key_size);
    v->key_size = key_size;
    v->type = type;
    v->size = size;
    if (size)
        memcpy(v->data, data, size);
    *at = v;
}

static int erase(struct value **list, const void *key, size_t key_size)
{
    struct value **at = lookup(list, key, key_size), *v = *at;
    if (!v)
        return 0;
    *at = v->next;
    free(v);
    return 1;
}

/* ---- The machine: three device nodes, DEVINST = position from 1 ---- */

static const GUID hub_class = {0xf18a0e88, 0xc30c, 0x11d0, {0x88, 0x15, 0x00, 0xa0, 0xc9, 0x06, 0xbe, 0xd8}};
static const GUID hid_class = {0x4d1e55b2, 0xf16f, 0x11cf, {0x88, 0xcb, 0x00, 0x11, 0x11, 0x00, 0x00, 0x30}};
static const DEVPROPKEY instance_id_key = {{0x78c34fc8, 0x104a, 0x4aca, {0x9e, 0xa4, 0x52, 0x4d, 0x52, 0x99, 0x6e, 0x57}}, 256};
static const DEVPROPKEY driver_inf_key = {{0xa8b865dd, 0x2e3d, 0x4094, {0xad, 0x97, 0xe5, 0x93, 0xa7, 0x0c, 0x75, 0xd6}}, 5};

struct node {
    const char *id;
    DWORD parent, port;
    const char *service;
    const GUID *interface_class;
    const char *path;
    int removed, disabled, opened;
    struct value *properties;
};

#define NODE_COUNT 3
static struct node nodes[NODE_COUNT] = {
    {"HTREE\\ROOT\\0", 0, 0, NULL, NULL, NULL},
    {"USB\\ROOT_HUB30\\4&2F1A3B&0&0", 1, 0, "USBHUB3", &hub_class,
     "\\\\?\\USB#ROOT_HUB30#4&2f1a3b&0&0#{f18a0e88-c30c-11d0-8815-00a0c906bed8}"},
    {"HID\\VID_1234&PID_5678\\7&1C2D3E&0&0000", 2, 1, "HidUsb", &hid_class,
     "\\\\?\\HID#VID_1234&PID_5678#7&1c2d3e&0&0000#{4d1e55b2-f16f-11cf-88cb-001111000030}"},
};

static struct node *node(DWORD devinst)
{
    return devinst >= 1 && devinst <= NODE_COUNT ? &nodes[devinst - 1] : NULL;
}

static DWORD devinst(const struct node *n)
{
    return (DWORD)(n - nodes) + 1;
}

static int interface_present(const struct node *n)
{
    return n->path && !n->removed && !n->disabled;
}

/* Whether n is the node ancestor or lies beneath it. */
static int under(const struct node *n, DWORD ancestor)
{
    for (DWORD i = devinst(n); i; i = nodes[i - 1].parent)
        if (i == ancestor)
            return 1;
    return 0;
}

static struct node *by_path(const WCHAR *path)
{
    char s[1024];
    to_utf8(path, s, sizeof s);
    for (int i = 0; i < NODE_COUNT; i++)
        if (nodes[i].path && !strcasecmp(s, nodes[i].path))
            return &nodes[i];
    return NULL;
}

/* ---- Message queues, one a thread ---- */

struct message {
    struct message *next;
    void *hwnd;
    DWORD message;
    uintptr_t wparam;
    intptr_t lparam;
    void *broadcast;        /* freed at the receiving thread's next GetMessageW */
};

struct queue {
    struct message *head, **tail;
    void *broadcast;        /* of the message that GetMessageW handed out last */
};

static __thread struct queue *own_queue;

static struct queue *my_queue(void)
{
    if (!own_queue) {
        own_queue = calloc(1, sizeof *own_queue);
        own_queue->tail = &own_queue->head;
    }
    return own_queue;
}

static void post(struct queue *q, void *hwnd, DWORD message, uintptr_t wparam, intptr_t lparam, void *broadcast)
{
    struct message *m = calloc(1, sizeof *m);
    m->hwnd = hwnd;
    m->message = message;
    m->wparam = wparam;
    m->lparam = lparam;
    m->broadcast = broadcast;
    *q->tail = m;
    q->tail = &m->next;
    pthread_cond_broadcast(&posted);
}

struct broadcast_interface {
    DWORD size, device_type, reserved;
    GUID class_guid;
    WCHAR name[];
};

/* Tells each window registered for the node's interface class that the interface came or went. */
static void notify(struct node *n, DWORD event)
{
    for (size_t i = 0; i < object_count; i++) {
        struct object *o = objects[i], *window;
        if (o->kind != NOTIFY || !(window = find(o->window, WINDOW)))
            continue;
        if (!o->all && memcmp(&o->guid, n->interface_class, sizeof(GUID)))
            continue;
        size_t length = strlen(n->path) + 1;
        struct broadcast_interface *b = malloc(sizeof *b + length * sizeof(WCHAR));
        b->size = (DWORD)(sizeof *b + length * sizeof(WCHAR));
        b->device_type = DBT_DEVTYP_DEVICEINTERFACE;
        b->reserved = 0;
        b->class_guid = *n->interface_class;
        put(b->name, n->path, length);
        post(window->queue, o->window, WM_DEVICECHANGE, event, (intptr_t)b, b);
    }
}

static void set_state(struct node *n, int removed, int disabled)
{
    int before = interface_present(n);
    n->removed = removed;
    n->disabled = disabled;
    if (before != interface_present(n))
        notify(n, before ? DBT_DEVICEREMOVECOMPLETE : DBT_DEVICEARRIVAL);
}

/* Removes, or brings back, the node ancestor and every node beneath it. */
static void set_subtree_removed(DWORD ancestor, int removed)
{
    for (int i = 0; i < NODE_COUNT; i++)
        if (under(&nodes[i], ancestor))
            set_state(&nodes[i], removed, nodes[i].disabled);
}

/* ---- Error text ---- */

static const struct { DWORD code; const char *text; } texts[] = {
    {1, "The stand-in does not support this request on this handle.\r\n"},
    {2, "The stand-in found no such file or device interface.\r\n"},
    {5, "The stand-in's service manager handle lacks the access asked for.\r\n"},
    {6, "The stand-in knows no such handle.\r\n"},
    {87, "The stand-in was given a parameter it does not accept.\r\n"},
    {122, "The stand-in's text does not fit the buffer given.\r\n"},
    {126, "The stand-in could not load that module.\r\n"},
    {127, "The stand-in found no such procedure in the module.\r\n"},
    {317, "The stand-in has no text for this message number.\r\n"},
    {1060, "The stand-in knows no service of that name.\r\n"},
    {1400, "The stand-in knows no such window.\r\n"},
    {1407, "The stand-in knows no window class of that name.\r\n"},
    {1410, "The stand-in already has a window class of that name.\r\n"},
    {1722, "The stand-in serves no machine but the local one.\r\n"},
    {0xE000020B, "The stand-in has no present device with that hardware ID.\r\n"},
};

#define FORMAT_MESSAGE_ALLOCATE_BUFFER 0x100

DWORD FormatMessageW(DWORD flags, const void *source, DWORD id, DWORD language, WCHAR *buffer, DWORD size, void *arguments)
{
    const char *text = NULL;
    for (size_t i = 0; i < sizeof texts / sizeof *texts; i++)
        if (texts[i].code == id)
            text = texts[i].text;
    if (!text)
        FAIL(317, 0);
    size_t length = strlen(text);
    if (flags & FORMAT_MESSAGE_ALLOCATE_BUFFER) {
        size_t cap = length + 1 > size ? length + 1 : size;
        WCHAR *allocated = malloc(cap * sizeof(WCHAR));
        *(WCHAR **)buffer = allocated;
        buffer = allocated;
    } else if (length + 1 > size) {
        FAIL(122, 0);
    }
    return (DWORD)put(buffer, text, length + 1);
}

void *LocalFree(void *memory)
{
    free(memory);
    return NULL;
}

void SetLastError(DWORD code)
{
    errno = (int)code;
}

/* ---- Libraries ---- */

static const char *dll_names[] = {"ADVAPI32.dll", "CFGMGR32.dll", "HID.dll", "KERNEL32.dll", "newdev.dll", "SETUPAPI.dll", "USER32.dll"};

/* A DLL name that this library stands in for opens the library itself. */
static void *open_module(const WCHAR *name, int mode)
{
    char path[1024];
    Dl_info self;
    to_utf8(name, path, sizeof path);
    for (size_t i = 0; i < sizeof dll_names / sizeof *dll_names; i++)
        if (!strcasecmp(path, dll_names[i]) && dladdr((void *)open_module, &self))
            return dlopen(self.dli_fname, mode);
    return dlopen(path, mode);
}

void *LoadLibraryW(const WCHAR *name)
{
    void *module = open_module(name, RTLD_NOW);
    if (!module)
        FAIL(126, NULL);
    return module;
}

void *GetModuleHandleW(const WCHAR *name)
{
    if (!name)
        return dlopen(NULL, RTLD_NOW);
    void *module = open_module(name, RTLD_NOW | RTLD_NOLOAD);
    if (!module)
        FAIL(126, NULL);
    dlclose(module);   /* RTLD_NOLOAD raised the count: a module handle leaves it as it was */
    return module;
}

void *GetProcAddress(void *module, const char *name)
{
    void *address = dlsym(module, name);
    if (!address)
        FAIL(127, NULL);
    return address;
}

BOOL FreeLibrary(void *module)
{
    return dlclose(module) == 0;
}

/* ---- Services: those of the nodes ---- */

#define SC_MANAGER_CONNECT 0x0001

void *OpenSCManagerW(const WCHAR *machine, const WCHAR *database, DWORD access)
{
    struct object *manager;
    if (machine && *machine)
        FAIL(1722, NULL);
    pthread_mutex_lock(&lock);
    void *handle = new_handle(MANAGER, &manager);
    manager->access = access;
    pthread_mutex_unlock(&lock);
    return handle;
}

void *OpenServiceW(void *manager_handle, const WCHAR *name, DWORD access)
{
    char s[1024];
    struct object *manager, *service;
    to_utf8(name, s, sizeof s);
    pthread_mutex_lock(&lock);
    DWORD code = !(manager = find(manager_handle, MANAGER)) ? 6 : !(manager->access & SC_MANAGER_CONNECT) ? 5 : 1060;
    for (int i = 0; i < NODE_COUNT && code == 1060; i++) {
        if (nodes[i].service && !strcasecmp(s, nodes[i].service)) {
            void *handle = new_handle(SERVICE, &service);
            pthread_mutex_unlock(&lock);
            return handle;
        }
    }
    pthread_mutex_unlock(&lock);
    FAIL(code, NULL);
}

BOOL CloseServiceHandle(void *handle)
{
    if (!end_handle(handle, MANAGER) && !end_handle(handle, SERVICE))
        FAIL(6, 0);
    return 1;
}

/* ---- Class registry keys: values in memory, by name without regard to case ---- */

struct key {
    struct key *next;
    GUID guid;
    int root;
    struct value *values;
};

static struct key *keys;

void *SetupDiOpenClassRegKey(const GUID *class_guid, DWORD access)
{
    struct key *k;
    struct object *o;
    pthread_mutex_lock(&lock);
    for (k = keys; k; k = k->next)
        if (class_guid ? !k->root && !memcmp(&k->guid, class_guid, sizeof(GUID)) : k->root)
            break;
    if (!k) {
        k = calloc(1, sizeof *k);
        k->root = !class_guid;
        if (class_guid)
            k->guid = *class_guid;
        k->next = keys;
        keys = k;
    }
    void *handle = new_handle(KEY, &o);
    o->key = k;
    pthread_mutex_unlock(&lock);
    return handle;
}

static size_t value_name(const WCHAR *name, char *out)
{
    to_utf8(name, out, 1024);
    for (char *c = out; *c; c++)
        if (*c >= 'A' && *c <= 'Z')
            *c += 'a' - 'A';
    return strlen(out);
}

DWORD RegSetValueExW(void *handle, const WCHAR *name, DWORD reserved, DWORD type, const unsigned char *data, DWORD size)
{
    char s[1024];
    size_t length = value_name(name, s);
    pthread_mutex_lock(&lock);
    struct object *o = find(handle, KEY);
    if (o)
        store(&o->key->values, s, length, type, data, size);
    pthread_mutex_unlock(&lock);
    return o ? 0 : 6;
}

DWORD RegQueryValueExW(void *handle, const WCHAR *name, DWORD *reserved, DWORD *type, unsigned char *data, DWORD *size)
{
    char s[1024];
    size_t length = value_name(name, s);
    DWORD result = 0;
    pthread_mutex_lock(&lock);
    struct object *o = find(handle, KEY);
    struct value *v = o ? *lookup(&o->key->values, s, length) : NULL;
    if (!o) {
        result = 6;
    } else if (!v) {
        result = 2;
    } else {
        if (type)
            *type = v->type;
        if (data && (!size || *size < v->size))
            result = 234;
        else if (data)
            memcpy(data, v->data, v->size);
        if (size)
            *size = v->size;
    }
    pthread_mutex_unlock(&lock);
    return result;
}

DWORD RegDeleteValueW(void *handle, const WCHAR *name)
{
    char s[1024];
    size_t length = value_name(name, s);
    pthread_mutex_lock(&lock);
    struct object *o = find(handle, KEY);
    DWORD result = !o ? 6 : erase(&o->key->values, s, length) ? 0 : 2;
    pthread_mutex_unlock(&lock);
    return result;
}

DWORD RegCloseKey(void *handle)
{
    return end_handle(handle, KEY) ? 0 : 6;
}

/* ---- Device nodes ---- */

#define CM_LOCATE_DEVNODE_PHANTOM 0x1

CONFIGRET CM_Locate_DevNodeW(DWORD *found, const WCHAR *id, DWORD flags)
{
    char s[1024];
    to_utf8(id, s, sizeof s);
    pthread_mutex_lock(&lock);
    for (int i = 0; i < NODE_COUNT; i++) {
        if ((*s ? !strcasecmp(s, nodes[i].id) : i == 0) && (!nodes[i].removed || flags & CM_LOCATE_DEVNODE_PHANTOM)) {
            *found = (DWORD)i + 1;
            pthread_mutex_unlock(&lock);
            return CR_SUCCESS;
        }
    }
    pthread_mutex_unlock(&lock);
    return CR_NO_SUCH_DEVNODE;
}

CONFIGRET CM_Locate_DevNode_ExW(DWORD *found, const WCHAR *id, DWORD flags, void *machine)
{
    return CM_Locate_DevNodeW(found, id, flags);
}

CONFIGRET CM_Get_Device_ID_Size(DWORD *length, DWORD devinst, DWORD flags)
{
    struct node *n = node(devinst);
    if (!n)
        return CR_INVALID_DEVNODE;
    *length = (DWORD)strlen(n->id);
    return CR_SUCCESS;
}

CONFIGRET CM_Get_Device_IDW(DWORD devinst, WCHAR *buffer, DWORD length, DWORD flags)
{
    struct node *n = node(devinst);
    if (!n)
        return CR_INVALID_DEVNODE;
    if (strlen(n->id) + 1 > length)
        return CR_BUFFER_SMALL;
    put(buffer, n->id, length);
    return CR_SUCCESS;
}

/* ---- Device properties ---- */

/* A node's property; the instance ID is the node's own, and interfaces have no stored ones. */
static CONFIGRET property(struct node *n, struct value **stored, const DEVPROPKEY *key, DWORD *type, unsigned char *buffer, DWORD *size)
{
    WCHAR id[256];
    struct value *v = stored ? *lookup(stored, key, sizeof *key) : NULL;
    DWORD needed = 0;
    const void *data = id;
    if (!memcmp(key, &instance_id_key, sizeof *key)) {
        *type = DEVPROP_TYPE_STRING;
        needed = (DWORD)((put(id, n->id, 256) + 1) * sizeof(WCHAR));
    } else if (v) {
        *type = v->type;
        needed = v->size;
        data = v->data;
    } else {
        return CR_NO_SUCH_VALUE;
    }
    DWORD cap = *size;
    *size = needed;
    if (cap < needed)
        return CR_BUFFER_SMALL;
    memcpy(buffer, data, needed);
    return CR_SUCCESS;
}

CONFIGRET CM_Get_DevNode_PropertyW(DWORD devinst, const DEVPROPKEY *key, DWORD *type, unsigned char *buffer, DWORD *size, DWORD flags)
{
    struct node *n = node(devinst);
    if (!n)
        return CR_INVALID_DEVNODE;
    pthread_mutex_lock(&lock);
    CONFIGRET result = property(n, &n->properties, key, type, buffer, size);
    pthread_mutex_unlock(&lock);
    return result;
}

CONFIGRET CM_Set_DevNode_PropertyW(DWORD devinst, const DEVPROPKEY *key, DWORD type, const unsigned char *buffer, DWORD size, DWORD flags)
{
    struct node *n = node(devinst);
    if (!n)
        return CR_INVALID_DEVNODE;
    pthread_mutex_lock(&lock);
    if (!buffer && !size)
        erase(&n->properties, key, sizeof *key);
    else
        store(&n->properties, key, sizeof *key, type, buffer, size);
    pthread_mutex_unlock(&lock);
    return CR_SUCCESS;
}

CONFIGRET CM_Get_Device_Interface_PropertyW(const WCHAR *path, const DEVPROPKEY *key, DWORD *type, unsigned char *buffer, DWORD *size, DWORD flags)
{
    struct node *n = by_path(path);
    return n ? property(n, NULL, key, type, buffer, size) : CR_NO_SUCH_DEVICE_INTERFACE;
}

/* ---- Device interfaces ---- */

#define CM_GET_DEVICE_INTERFACE_LIST_ALL_DEVICES 0x1

void HidD_GetHidGuid(GUID *guid)
{
    *guid = hid_class;
}

/* The class's paths, each ended by a null, then one more; writes them when out is given and
 * returns their length in characters. */
static DWORD interface_list(const GUID *class_guid, const WCHAR *device, DWORD flags, WCHAR *out)
{
    char id[1024];
    DWORD length = 0;
    to_utf8(device, id, sizeof id);
    for (int i = 0; i < NODE_COUNT; i++) {
        struct node *n = &nodes[i];
        if (!n->path || memcmp(n->interface_class, class_guid, sizeof(GUID)))
            continue;
        if (!(flags & CM_GET_DEVICE_INTERFACE_LIST_ALL_DEVICES) && !interface_present(n))
            continue;
        if (*id && strcasecmp(id, n->id))
            continue;
        if (out)
            put(out + length, n->path, SIZE_MAX);
        length += (DWORD)strlen(n->path) + 1;
    }
    if (out)
        out[length] = 0;
    return length + 1;
}

CONFIGRET CM_Get_Device_Interface_List_SizeW(DWORD *length, const GUID *class_guid, const WCHAR *device, DWORD flags)
{
    pthread_mutex_lock(&lock);
    *length = interface_list(class_guid, device, flags, NULL);
    pthread_mutex_unlock(&lock);
    return CR_SUCCESS;
}

CONFIGRET CM_Get_Device_Interface_ListW(const GUID *class_guid, const WCHAR *device, WCHAR *buffer, DWORD length, DWORD flags)
{
    pthread_mutex_lock(&lock);
    int fits = interface_list(class_guid, device, flags, NULL) <= length;
    if (fits)
        interface_list(class_guid, device, flags, buffer);
    pthread_mutex_unlock(&lock);
    return fits ? CR_SUCCESS : CR_BUFFER_SMALL;
}

/* ---- Device state ---- */

/* The first node at or beneath ancestor whose interface is open through CreateFileW. */
static struct node *opened_under(DWORD ancestor)
{
    for (int i = 0; i < NODE_COUNT; i++)
        if (nodes[i].opened && under(&nodes[i], ancestor))
            return &nodes[i];
    return NULL;
}

CONFIGRET CM_Disable_DevNode(DWORD devinst, DWORD flags)
{
    struct node *n = node(devinst);
    if (!n)
        return CR_INVALID_DEVNODE;
    pthread_mutex_lock(&lock);
    int vetoed = opened_under(devinst) != NULL;
    if (!vetoed)
        set_state(n, n->removed, 1);
    pthread_mutex_unlock(&lock);
    return vetoed ? CR_REMOVE_VETOED : CR_SUCCESS;
}

CONFIGRET CM_Enable_DevNode(DWORD devinst, DWORD flags)
{
    struct node *n = node(devinst);
    if (!n)
        return CR_INVALID_DEVNODE;
    pthread_mutex_lock(&lock);
    set_state(n, n->removed, 0);
    pthread_mutex_unlock(&lock);
    return CR_SUCCESS;
}

CONFIGRET CM_Query_And_Remove_SubTreeW(DWORD ancestor, int *veto_type, WCHAR *veto_name, DWORD name_length, DWORD flags)
{
    if (!node(ancestor))
        return CR_INVALID_DEVNODE;
    pthread_mutex_lock(&lock);
    struct node *open = opened_under(ancestor);
    if (open) {
        if (veto_type)
            *veto_type = PNP_VetoOutstandingOpen;
        if (veto_name)
            put(veto_name, open->id, name_length);
    } else {
        set_subtree_removed(ancestor, 1);
    }
    pthread_mutex_unlock(&lock);
    return open ? CR_REMOVE_VETOED : CR_SUCCESS;
}

CONFIGRET CM_Setup_DevNode(DWORD devinst, DWORD flags)
{
    struct node *n = node(devinst);
    if (!n)
        return CR_INVALID_DEVNODE;
    pthread_mutex_lock(&lock);
    set_state(n, 0, n->disabled);
    pthread_mutex_unlock(&lock);
    return CR_SUCCESS;
}

CONFIGRET CM_Reenumerate_DevNode_Ex(DWORD devinst, DWORD flags, void *machine)
{
    if (!node(devinst))
        return CR_INVALID_DEVNODE;
    pthread_mutex_lock(&lock);
    for (int i = 0; i < NODE_COUNT; i++)
        if (i + 1 != (int)devinst && under(&nodes[i], devinst))
            set_state(&nodes[i], 0, nodes[i].disabled);
    pthread_mutex_unlock(&lock);
    return CR_SUCCESS;
}

/* ---- Driver update ---- */

BOOL UpdateDriverForPlugAndPlayDevicesW(void *parent, const WCHAR *hardware_id, const WCHAR *inf_path, DWORD flags, BOOL *reboot)
{
    char path[1024], id[1024];
    struct stat st;
    int found = 0;
    to_utf8(inf_path, path, sizeof path);
    if (!*path || stat(path, &st) || !S_ISREG(st.st_mode))
        FAIL(2, 0);
    const WCHAR *name = inf_path;
    for (const WCHAR *c = inf_path; *c; c++)
        if (*c == '/' || *c == '\\')
            name = c + 1;
    DWORD size = 2;
    while (name[size / 2 - 1])
        size += 2;
    to_utf8(hardware_id, id, sizeof id);
    pthread_mutex_lock(&lock);
    for (int i = 0; i < NODE_COUNT; i++) {
        /* A hardware ID is the instance ID without its last part. */
        size_t length = (size_t)(strrchr(nodes[i].id, '\\') - nodes[i].id);
        if (!nodes[i].removed && strlen(id) == length && !strncasecmp(id, nodes[i].id, length)) {
            store(&nodes[i].properties, &driver_inf_key, sizeof driver_inf_key, DEVPROP_TYPE_STRING, name, size);
            found = 1;
        }
    }
    pthread_mutex_unlock(&lock);
    if (!found)
        FAIL(0xE000020B, 0);
    if (reboot)
        *reboot = 0;
    return 1;
}

/* ---- Files and I/O on interface paths ---- */

#define IOCTL_USB_HUB_CYCLE_PORT 0x00220444

typedef struct {
    uintptr_t internal, internal_high;
    DWORD offset, offset_high;
    void *event;
} OVERLAPPED;

void *CreateFileW(const WCHAR *path, DWORD access, DWORD share, void *security, DWORD disposition, DWORD flags, void *template_file)
{
    struct object *o;
    pthread_mutex_lock(&lock);
    struct node *n = by_path(path);
    void *handle = NULL;
    if (n && interface_present(n)) {
        handle = new_handle(FILE_, &o);
        o->node = n;
        n->opened++;
    }
    pthread_mutex_unlock(&lock);
    if (!handle)
        FAIL(2, (void *)(intptr_t)-1);
    return handle;
}

BOOL CloseHandle(void *handle)
{
    struct object *o = end_handle(handle, FILE_);
    if (!o)
        FAIL(6, 0);
    pthread_mutex_lock(&lock);
    o->node->opened--;
    pthread_mutex_unlock(&lock);
    return 1;
}

/* Takes USB_CYCLE_PORT_PARAMS { ConnectionIndex, StatusReturned } in and out. */
BOOL DeviceIoControl(void *handle, DWORD code, void *in, DWORD in_size, void *out, DWORD out_size, DWORD *returned, OVERLAPPED *overlapped)
{
    DWORD error = 0;
    pthread_mutex_lock(&lock);
    struct object *o = find(handle, FILE_);
    struct node *port = NULL;
    if (!o || code != IOCTL_USB_HUB_CYCLE_PORT || o->node->interface_class != &hub_class)
        error = 1;
    else if (!in || !out || in_size != 8 || out_size != 8)
        error = 87;
    for (int i = 0; i < NODE_COUNT && !error; i++)
        if (nodes[i].parent == devinst(o->node) && nodes[i].port == ((DWORD *)in)[0] && !nodes[i].removed)
            port = &nodes[i];
    if (!error && !port)
        error = 87;
    if (!error) {
        set_subtree_removed(devinst(port), 1);
        set_subtree_removed(devinst(port), 0);
        ((DWORD *)out)[0] = ((DWORD *)in)[0];
        ((DWORD *)out)[1] = 0;
        if (returned)
            *returned = 8;
        if (overlapped) {
            overlapped->internal = 0;
            overlapped->internal_high = 8;
        }
    }
    pthread_mutex_unlock(&lock);
    if (error)
        FAIL(error, 0);
    return 1;
}

BOOL GetOverlappedResult(void *handle, OVERLAPPED *overlapped, DWORD *transferred, BOOL wait)
{
    *transferred = (DWORD)overlapped->internal_high;
    if (overlapped->internal)
        FAIL(overlapped->internal, 0);
    return 1;
}

/* ---- Windows and messages ---- */

typedef struct {
    DWORD cbSize, style;
    WNDPROC lpfnWndProc;
    int cbClsExtra, cbWndExtra;
    void *hInstance, *hIcon, *hCursor, *hbrBackground;
    const WCHAR *lpszMenuName, *lpszClassName;
    void *hIconSm;
} WNDCLASSEXW;

typedef struct {
    void *lpCreateParams, *hInstance, *hMenu, *hwndParent;
    int cy, cx, y, x;
    int32_t style;
    const WCHAR *lpszName, *lpszClass;
    DWORD dwExStyle;
} CREATESTRUCTW;

typedef struct {
    void *hwnd;
    DWORD message;
    uintptr_t wParam;
    intptr_t lParam;
    DWORD time;
    int32_t x, y;
    DWORD lPrivate;
} MSG;

struct window_class {
    struct window_class *next;
    WNDPROC proc;
    char name[1024];
};

static struct window_class *classes;
static uint16_t class_count;

static struct window_class *find_class(const WCHAR *name)
{
    char s[1024];
    to_utf8(name, s, sizeof s);
    struct window_class *c = classes;
    while (c && strcasecmp(c->name, s))
        c = c->next;
    return c;
}

uint16_t RegisterClassExW(const WNDCLASSEXW *wc)
{
    if (wc->cbSize != sizeof *wc)
        FAIL(87, 0);
    pthread_mutex_lock(&lock);
    int exists = find_class(wc->lpszClassName) != NULL;
    if (!exists) {
        struct window_class *c = calloc(1, sizeof *c);
        c->proc = wc->lpfnWndProc;
        to_utf8(wc->lpszClassName, c->name, sizeof c->name);
        c->next = classes;
        classes = c;
    }
    uint16_t atom = exists ? 0 : (uint16_t)(0xC000 + class_count++);
    pthread_mutex_unlock(&lock);
    if (exists)
        FAIL(1410, 0);
    return atom;
}

void *CreateWindowExW(DWORD ex_style, const WCHAR *class_name, const WCHAR *window_name, DWORD style, int x, int y, int width, int height,
                      void *parent, void *menu, void *instance, void *param)
{
    struct object *window = NULL;
    pthread_mutex_lock(&lock);
    struct window_class *c = find_class(class_name);
    void *hwnd = c ? new_handle(WINDOW, &window) : NULL;
    if (window) {
        window->proc = c->proc;
        window->queue = my_queue();
    }
    pthread_mutex_unlock(&lock);
    if (!window)
        FAIL(1407, NULL);
    CREATESTRUCTW create = {param, instance, menu, parent, height, width, y, x, (int32_t)style, window_name, class_name, ex_style};
    if (window->proc(hwnd, WM_CREATE, 0, (intptr_t)&create) != -1)
        return hwnd;
    pthread_mutex_lock(&lock);
    window->kind = ENDED;
    pthread_mutex_unlock(&lock);
    return NULL;
}

intptr_t DefWindowProcW(void *hwnd, DWORD message, uintptr_t wparam, intptr_t lparam)
{
    return 0;
}

BOOL PostMessageW(void *hwnd, DWORD message, uintptr_t wparam, intptr_t lparam)
{
    pthread_mutex_lock(&lock);
    struct object *window = hwnd ? find(hwnd, WINDOW) : NULL;
    struct queue *q = hwnd ? (window ? window->queue : NULL) : my_queue();
    if (q)
        post(q, hwnd, message, wparam, lparam, NULL);
    pthread_mutex_unlock(&lock);
    if (!q)
        FAIL(1400, 0);
    return 1;
}

BOOL GetMessageW(MSG *msg, void *hwnd, DWORD filter_min, DWORD filter_max)
{
    pthread_mutex_lock(&lock);
    if (hwnd && !find(hwnd, WINDOW)) {
        pthread_mutex_unlock(&lock);
        FAIL(1400, -1);
    }
    struct queue *q = my_queue();
    free(q->broadcast);
    q->broadcast = NULL;
    while (!q->head)
        pthread_cond_wait(&posted, &lock);
    struct message *m = q->head;
    if (!(q->head = m->next))
        q->tail = &q->head;
    q->broadcast = m->broadcast;
    pthread_mutex_unlock(&lock);
    memset(msg, 0, sizeof *msg);
    msg->hwnd = m->hwnd;
    msg->message = m->message;
    msg->wParam = m->wparam;
    msg->lParam = m->lparam;
    free(m);
    return msg->message != WM_QUIT;
}

BOOL TranslateMessage(const MSG *msg)
{
    return 0;
}

intptr_t DispatchMessageW(const MSG *msg)
{
    pthread_mutex_lock(&lock);
    struct object *window = find(msg->hwnd, WINDOW);
    WNDPROC proc = window ? window->proc : NULL;
    pthread_mutex_unlock(&lock);
    return proc ? proc(msg->hwnd, msg->message, msg->wParam, msg->lParam) : 0;
}

#define DEVICE_NOTIFY_ALL_INTERFACE_CLASSES 0x4

void *RegisterDeviceNotificationW(void *recipient, const struct broadcast_interface *filter, DWORD flags)
{
    struct object *o;
    pthread_mutex_lock(&lock);
    void *handle = find(recipient, WINDOW) ? new_handle(NOTIFY, &o) : NULL;
    if (handle) {
        o->window = recipient;
        o->guid = filter->class_guid;
        o->all = (flags & DEVICE_NOTIFY_ALL_INTERFACE_CLASSES) != 0;
    }
    pthread_mutex_unlock(&lock);
    if (!handle)
        FAIL(1400, NULL);
    return handle;
}

BOOL UnregisterDeviceNotification(void *handle)
{
    if (!end_handle(handle, NOTIFY))
        FAIL(6, 0);
    return 1;
}
