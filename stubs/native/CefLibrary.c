// Stand-in of the platform's native browser library "CefLibrary" (its flat C layer over a browser
// engine, bound in CefInterop.cs): a browser keeps its URL, history, loading state, zoom, mute
// and focus; its frame is blank; a URL with user info asks the auth handler. Nothing is rendered.
// Bools are four-byte ints, as the bindings marshal them. Called from the main thread only.
#include <stdlib.h>
#include <string.h>
#include <stdio.h>

typedef struct { int x, y; unsigned modifiers; } MouseEvent;
typedef struct { int type; unsigned modifiers; int windowsKeyCode, nativeKeyCode, isSystemKey;
    unsigned short character, unmodifiedCharacter; int focusOnEditableField; } KeyEvent;
typedef struct { int id; float x, y, radiusX, radiusY, rotationAngle, pressure; int type;
    unsigned modifiers, pointerType; } TouchEvent;
typedef struct { int width, height; void *data; } PixelData;
typedef int (*AuthHandler)(void *browser, const char *url, int isProxy, const char *host, int port,
    const char *realm, const char *scheme, void *callback);

// What the browser received, read by the tests through Stub_GetState.
typedef struct { int clicks, moves, wheels, touches, keys, x, y, button, mouseUp, clickCount, wheelX,
    wheelY, keyType, keyCode, character, focused, muted, authAnswers, authContinued; float zoom; } State;

typedef struct Browser Browser;
typedef struct { Browser *owner; int width, height, dirty; unsigned char *frame; } RenderHandler;
typedef struct { Browser *owner; AuthHandler onAuth; } RequestHandler;
typedef struct { RenderHandler render; struct { Browser *owner; } keyboard; RequestHandler request; } Client;
typedef struct { int browserId, answered; } AuthCallback;

struct Browser
{
    int id;
    Browser *next;
    Client client;
    char **history;
    int count, index, loading, asked, frameRate;
    State state;
};

static int initialized, lastId;
static Browser *browsers;

int IsInitialized(void) { return initialized; }
void Initialize(const char *exe, const char *log, const char *cache, const char *rootCache) { initialized = 1; }
void Shutdown(void) { initialized = 0; }
void Free(void *ptr) { free(ptr); }

static Browser *Find(int id)
{
    for (Browser *b = browsers; b; b = b->next)
        if (b->id == id)
            return b;
    return NULL;
}

static void Load(Browser *b)
{
    b->loading = 1;
    b->asked = 0;
}

// A load ends on the next pump; a URL with user info ("scheme://user@host") first asks the handler.
void Update(void)
{
    for (Browser *b = browsers, *next; b; b = next)
    {
        next = b->next;
        if (!b->loading || b->asked)
            continue;
        const char *url = b->count ? b->history[b->index] : "";
        const char *sep = strstr(url, "://");
        const char *host = sep ? sep + 3 : url;
        size_t authority = strcspn(host, "/?#");
        const char *at = memchr(host, '@', authority);
        if (!at || !b->client.request.onAuth)
        {
            b->loading = 0;
            continue;
        }
        char scheme[16] = "", name[256];
        if (sep && sep - url < (long)sizeof scheme)
            memcpy(scheme, url, sep - url), scheme[sep - url] = 0;
        snprintf(name, sizeof name, "%.*s", (int)(host + authority - at - 1), at + 1);
        char *colon = strchr(name, ':');
        int port = colon ? atoi(colon + 1) : strcmp(scheme, "https") ? 80 : 443;
        if (colon)
            *colon = 0;
        AuthCallback *callback = calloc(1, sizeof *callback);
        callback->browserId = b->id;
        b->asked = 1;
        if (!b->client.request.onAuth(b, url, 0, name, port, "stand-in", "basic", callback))
        {
            free(callback);
            b->loading = 0;
        }
    }
}

void *Browser_Allocate(const char *url, int frameRate)
{
    if (!initialized)
        return NULL;
    Browser *b = calloc(1, sizeof *b);
    b->id = ++lastId;
    b->frameRate = frameRate;
    b->client.render.owner = b->client.keyboard.owner = b->client.request.owner = b;
    if (url && *url)
    {
        b->history = malloc(sizeof(char *));
        b->history[b->count++] = strdup(url);
        Load(b);
    }
    b->next = browsers;
    browsers = b;
    return b;
}

void Browser_Deallocate(Browser *b)
{
    if (!b)
        return;
    for (Browser **p = &browsers; *p; p = &(*p)->next)
        if (*p == b)
        {
            *p = b->next;
            break;
        }
    for (int i = 0; i < b->count; i++)
        free(b->history[i]);
    free(b->history);
    free(b->client.render.frame);
    free(b);
}

void Browser_OpenUrl(Browser *b, const char *url)
{
    if (!b || !url)
        return;
    // Opening drops the forward entries, as a browser does.
    while (b->count > b->index + 1 && b->count > 0)
        free(b->history[--b->count]);
    b->history = realloc(b->history, (b->count + 1) * sizeof(char *));
    b->history[b->count] = strdup(url);
    b->index = b->count++;
    Load(b);
}

int Browser_CanGoBack(Browser *b) { return b && b->index > 0; }
int Browser_CanGoForward(Browser *b) { return b && b->index + 1 < b->count; }
int Browser_IsLoading(Browser *b) { return b && b->loading; }
void Browser_GoBack(Browser *b) { if (Browser_CanGoBack(b)) b->index--, Load(b); }
void Browser_GoForward(Browser *b) { if (Browser_CanGoForward(b)) b->index++, Load(b); }
void Browser_Reload(Browser *b) { if (b && b->count) Load(b); }
void *Browser_GetClient(Browser *b) { return b ? &b->client : NULL; }
char *Browser_GetUrl(Browser *b) { return b && b->count ? strdup(b->history[b->index]) : NULL; }
int CefBrowser_GetIdentifier(Browser *b) { return b ? b->id : 0; }
int Browser_GetIdentifier(Browser *b) { return b ? b->id : 0; }
void Browser_SetFocus(Browser *b, int focused) { if (b) b->state.focused = focused; }
void Browser_SetMute(Browser *b, int muted) { if (b) b->state.muted = muted; }
void Browser_SetZoomLevel(Browser *b, float level) { if (b) b->state.zoom = level; }

int Browser_IsExist(Browser *b)
{
    for (Browser *o = browsers; o; o = o->next)
        if (o == b)
            return 1;
    return 0;
}

void Browser_SendKeyEvent(Browser *b, KeyEvent e)
{
    if (!b)
        return;
    b->state.keys++;
    b->state.keyType = e.type;
    b->state.keyCode = e.windowsKeyCode;
    b->state.character = e.character;
}

void Browser_SendMouseClickEvent(Browser *b, MouseEvent e, int button, int mouseUp, int clickCount)
{
    if (!b)
        return;
    b->state.clicks++;
    b->state.x = e.x, b->state.y = e.y, b->state.button = button;
    b->state.mouseUp = mouseUp, b->state.clickCount = clickCount;
}

void Browser_SendMouseMoveEvent(Browser *b, MouseEvent e, int mouseLeave)
{
    if (b)
        b->state.moves++, b->state.x = e.x, b->state.y = e.y;
}

void Browser_SendMouseWheelEvent(Browser *b, MouseEvent e, int deltaX, int deltaY)
{
    if (b)
        b->state.wheels++, b->state.wheelX = deltaX, b->state.wheelY = deltaY;
}

void Browser_SendTouchEvent(Browser *b, TouchEvent e)
{
    if (b)
        b->state.touches++, b->state.x = (int)e.x, b->state.y = (int)e.y;
}

void *Client_GetRenderHandler(Client *c) { return c ? &c->render : NULL; }
void *Client_GetKeyboardHandler(Client *c) { return c ? &c->keyboard : NULL; }
void *Client_GetRequestHandler(Client *c) { return c ? &c->request : NULL; }

// The frame is a blank (white) BGRA page of the last size given; it counts as new data once per change.
void RenderHandler_Resize(RenderHandler *h, int width, int height)
{
    if (!h || width < 0 || height < 0 || (width == h->width && height == h->height))
        return;
    free(h->frame);
    h->frame = malloc((size_t)width * height * 4 + 1);
    memset(h->frame, 0xFF, (size_t)width * height * 4);
    h->width = width, h->height = height, h->dirty = 1;
}

int RenderHandler_HasData(RenderHandler *h) { return h && h->dirty; }
void RenderHandler_ReleaseData(RenderHandler *h) { if (h) h->dirty = 0; }

PixelData RenderHandler_GetData(RenderHandler *h)
{
    PixelData data = { 0, 0, NULL };
    if (h)
        data.width = h->width, data.height = h->height, data.data = h->frame;
    return data;
}

void RequestHandler_SetAuthCredentialsEventHandler(RequestHandler *h, AuthHandler handler) { if (h) h->onAuth = handler; }
void RequestHandler_FreeAuthCredentialsHandler(RequestHandler *h, AuthCallback *callback) { free(callback); }

// An answer ends the load it was asked for; a callback answers once.
static void Answer(AuthCallback *callback, int continued)
{
    Browser *b = callback && !callback->answered ? Find(callback->browserId) : NULL;
    if (callback)
        callback->answered = 1;
    if (!b)
        return;
    b->loading = 0;
    b->state.authAnswers++;
    b->state.authContinued = continued;
}

void AuthCallbackHandler_Continue(AuthCallback *callback, const char *username, const char *password)
{
    Answer(callback, 1);
}

void AuthCallbackHandler_Cancel(AuthCallback *callback) { Answer(callback, 0); }

// Not in the library: lets the tests read what a browser received.
void Stub_GetState(Browser *b, State *out) { if (b) *out = b->state; }
