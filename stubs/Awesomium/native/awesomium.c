/* Stands in for the native Awesomium renderer (libAwesomium): a plain renderer that draws and fetches
 * nothing. It exports the entry points the web-view example reaches: view creation and destruction, the
 * callback setters of WebViewNative.AddListener/RemoveListener, load_url and get_url. It keeps each view's
 * callbacks and, when a URL is loaded, calls them as a browser would, in order: begin navigation, begin
 * loading, title received, DOM ready, load completed. Strings are NUL-terminated UTF-16, as i.be makes them
 * (with malloc, as Marshal's HGlobal on this system); parameter layouts are those of WebViewNative's callback delegates. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

typedef uint16_t wchar16;
typedef struct awe_webview awe_webview;

typedef void (*begin_navigation_fn)(awe_webview *caller, const wchar16 *url, const wchar16 *frame_name);
typedef void (*begin_loading_fn)(awe_webview *caller, const wchar16 *url, const wchar16 *frame_name,
                                 int status_code, const wchar16 *mime_type);
typedef void (*receive_title_fn)(awe_webview *caller, const wchar16 *title, const wchar16 *frame_name);
typedef void (*view_fn)(awe_webview *caller);

enum { OTHER_CALLBACKS = 23 };

struct awe_webview {
    int width, height;
    wchar16 *url;
    begin_navigation_fn begin_navigation;
    begin_loading_fn begin_loading;
    receive_title_fn receive_title;
    view_fn dom_ready;
    view_fn finish_loading;
    void *other[OTHER_CALLBACKS]; /* kept, never called: this renderer raises no other event */
};

static size_t wlen(const wchar16 *s) { size_t n = 0; if (s) while (s[n]) n++; return n; }

static wchar16 *wdup(const wchar16 *s, size_t n)
{
    wchar16 *d = malloc((n + 1) * sizeof(wchar16));
    if (s) memcpy(d, s, n * sizeof(wchar16));
    d[n] = 0;
    return d;
}

static wchar16 *from_ascii(const char *s)
{
    size_t n = strlen(s);
    wchar16 *d = malloc((n + 1) * sizeof(wchar16));
    for (size_t k = 0; k <= n; k++) d[k] = (unsigned char)s[k];
    return d;
}

static int starts_with(const wchar16 *s, const char *prefix)
{
    for (; *prefix; prefix++, s++) if (*s != (unsigned char)*prefix) return 0;
    return 1;
}

static int ends_with(const wchar16 *s, size_t n, const char *suffix)
{
    size_t m = strlen(suffix);
    if (m > n) return 0;
    for (size_t k = 0; k < m; k++) {
        wchar16 c = s[n - m + k];
        if (c >= 'A' && c <= 'Z') c += 'a' - 'A';
        if (c != (unsigned char)suffix[k]) return 0;
    }
    return 1;
}

/* The MIME type a server would give, from the path's extension. */
static const char *mime_of(const wchar16 *url, size_t n)
{
    if (ends_with(url, n, ".txt")) return "text/plain";
    if (ends_with(url, n, ".png")) return "image/png";
    if (ends_with(url, n, ".jpg") || ends_with(url, n, ".jpeg")) return "image/jpeg";
    if (ends_with(url, n, ".js")) return "application/javascript";
    if (ends_with(url, n, ".css")) return "text/css";
    return "text/html";
}

/* 200, or for a file:// URL 404 when the file is not there (no network is reached). */
static int status_of(const wchar16 *url, size_t n)
{
    if (!starts_with(url, "file://")) return 200;
    char *path = malloc(n + 1);
    size_t k = 0;
    for (size_t j = 7; j < n; j++) path[k++] = url[j] < 128 ? (char)url[j] : '?';
    path[k] = 0;
    int status = access(path, R_OK) == 0 ? 200 : 404;
    free(path);
    return status;
}

awe_webview *awe_webview_create(int width, int height)
{
    awe_webview *view = calloc(1, sizeof(awe_webview));
    view->width = width;
    view->height = height;
    return view;
}

void awe_webview_destroy(awe_webview *view)
{
    if (!view) return;
    free(view->url);
    free(view);
}

/* Returns a copy of the last URL loaded, which the caller frees (i.be.py(..., true)). */
wchar16 *awe_webview_get_url(awe_webview *view)
{
    return wdup(view->url, wlen(view->url));
}

/* The strings are handed over (i.be.pz()): copied, then freed here. */
void awe_webview_load_url(awe_webview *view, wchar16 *url, wchar16 *frame_name,
                          wchar16 *username, wchar16 *password)
{
    size_t n = wlen(url);
    wchar16 *u = wdup(url, n);
    wchar16 *frame = wdup(frame_name, wlen(frame_name));
    free(url); free(frame_name); free(username); free(password);
    free(view->url);
    view->url = wdup(u, n);

    /* With no page to read a <title> from, the title is the URL without its scheme, as browsers show it. */
    const wchar16 *title = u;
    for (size_t k = 0; k + 2 < n; k++)
        if (u[k] == ':' && u[k + 1] == '/' && u[k + 2] == '/') { title = u + k + 3; break; }
    wchar16 *mime = from_ascii(mime_of(u, n));
    int status = status_of(u, n);

    /* Each callback is read again before its call: a listener may be removed by the one before. */
    if (view->begin_navigation) view->begin_navigation(view, u, frame);
    if (view->begin_loading) view->begin_loading(view, u, frame, status, mime);
    if (view->receive_title) view->receive_title(view, title, frame);
    if (view->dom_ready) view->dom_ready(view);
    if (view->finish_loading) view->finish_loading(view);

    free(mime);
    free(frame);
    free(u);
}

#define KEEP(name, field, type) \
    void awe_webview_set_callback_##name(awe_webview *view, type fn) { view->field = fn; }
KEEP(begin_navigation, begin_navigation, begin_navigation_fn)
KEEP(begin_loading, begin_loading, begin_loading_fn)
KEEP(receive_title, receive_title, receive_title_fn)
KEEP(dom_ready, dom_ready, view_fn)
KEEP(finish_loading, finish_loading, view_fn)

#define KEEP_OTHER(name, slot) \
    void awe_webview_set_callback_##name(awe_webview *view, void *fn) { view->other[slot] = fn; }
KEEP_OTHER(js_callback, 0)
KEEP_OTHER(change_tooltip, 1)
KEEP_OTHER(change_cursor, 2)
KEEP_OTHER(change_keyboard_focus, 3)
KEEP_OTHER(change_target_url, 4)
KEEP_OTHER(open_external_link, 5)
KEEP_OTHER(request_download, 6)
KEEP_OTHER(web_view_crashed, 7)
KEEP_OTHER(plugin_crashed, 8)
KEEP_OTHER(request_move, 9)
KEEP_OTHER(get_page_contents, 10)
KEEP_OTHER(request_file_chooser, 11)
KEEP_OTHER(get_scroll_data, 12)
KEEP_OTHER(js_console_message, 13)
KEEP_OTHER(get_find_results, 14)
KEEP_OTHER(update_ime, 15)
KEEP_OTHER(show_context_menu, 16)
KEEP_OTHER(request_login, 17)
KEEP_OTHER(change_history, 18)
KEEP_OTHER(finish_resize, 19)
KEEP_OTHER(show_javascript_dialog, 20)
KEEP_OTHER(resource_request, 21)
KEEP_OTHER(resource_response, 22)
