/*
 * Help for Mono's System.Drawing, loaded with LD_PRELOAD: libgdiplus lays out all text through
 * one pango font map that it shares between threads without a lock, and pango's font maps are
 * not safe to use from two threads at once. The program draws text on two threads, its main
 * window's and the status window's, and so corrupted pango's font caches ("corrupted
 * double-linked list detected") and now and then crashed. This takes one lock around the pango
 * calls of libgdiplus that lay text out, load or free fonts, and around every g_object_unref,
 * which frees pango's layouts, fonts and font sets; each call then goes on to the real one.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <pthread.h>

static pthread_mutex_t lock = PTHREAD_RECURSIVE_MUTEX_INITIALIZER_NP;

/* A call that returns nothing, and one that returns a pointer, made under the lock. */
#define LOCKED_VOID(name, params, args)                                      \
    void name params                                                         \
    {                                                                        \
        static void (*real) params;                                          \
        if (real == NULL) *(void **)&real = dlsym(RTLD_NEXT, #name);         \
        pthread_mutex_lock(&lock);                                           \
        real args;                                                           \
        pthread_mutex_unlock(&lock);                                         \
    }
#define LOCKED_POINTER(name, params, args)                                   \
    void *name params                                                        \
    {                                                                        \
        static void *(*real) params;                                         \
        void *result;                                                        \
        if (real == NULL) *(void **)&real = dlsym(RTLD_NEXT, #name);         \
        pthread_mutex_lock(&lock);                                           \
        result = real args;                                                  \
        pthread_mutex_unlock(&lock);                                         \
        return result;                                                       \
    }

LOCKED_VOID(g_object_unref, (void *object), (object))
LOCKED_VOID(pango_layout_get_pixel_extents, (void *layout, void *ink, void *logical), (layout, ink, logical))
LOCKED_VOID(pango_layout_index_to_pos, (void *layout, int index, void *pos), (layout, index, pos))
LOCKED_VOID(pango_layout_iter_free, (void *iter), (iter))
LOCKED_VOID(pango_cairo_show_layout, (void *cr, void *layout), (cr, layout))
LOCKED_VOID(pango_cairo_layout_path, (void *cr, void *layout), (cr, layout))
LOCKED_VOID(pango_cairo_update_layout, (void *cr, void *layout), (cr, layout))
LOCKED_POINTER(pango_layout_get_iter, (void *layout), (layout))
LOCKED_POINTER(pango_font_map_load_font, (void *map, void *context, const void *description), (map, context, description))
LOCKED_POINTER(pango_font_get_hb_font, (void *font), (font))
