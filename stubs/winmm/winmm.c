/*
 * Stand-in for Windows' winmm.dll (multimedia timers), which does not exist here.
 * Built as Winmm.dll, WinMM.dll and winmm.dll beside the program, the names its DllImports use.
 * timeSetEvent runs the callback once (TIME_ONESHOT) or every delay milliseconds
 * (TIME_PERIODIC) on a thread of its own until timeKillEvent.
 */
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <time.h>
#include <unistd.h>

typedef void (*TimerCallback)(uint32_t id, uint32_t msg, int *user, int dw1, int dw2);

typedef struct {
    uint32_t id;
    int delay;
    int periodic;
    volatile int killed;
    TimerCallback callback;
    int user;
} Timer;

#define MAX_TIMERS 256
static Timer *timers[MAX_TIMERS];
static uint32_t nextId = 1;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static uint64_t nowMs(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return (uint64_t)ts.tv_sec * 1000 + ts.tv_nsec / 1000000;
}

static void sleepMs(int ms)
{
    struct timespec ts = { ms / 1000, (long)(ms % 1000) * 1000000 };
    nanosleep(&ts, NULL);
}

static void *run(void *arg)
{
    Timer *t = (Timer *)arg;
    do {
        sleepMs(t->delay > 0 ? t->delay : 1);
        if (t->killed) break;
        t->callback(t->id, 0, &t->user, 0, 0);
    } while (t->periodic && !t->killed);
    pthread_mutex_lock(&lock);
    timers[t->id % MAX_TIMERS] = NULL;
    pthread_mutex_unlock(&lock);
    free(t);
    return NULL;
}

uint32_t timeGetTime(void) { return (uint32_t)nowMs(); }

typedef struct { uint32_t periodMin, periodMax; } TimeCaps;

uint32_t timeGetDevCaps(TimeCaps *caps, int size)
{
    if (caps == NULL || size < (int)sizeof(TimeCaps)) return 97; /* TIMERR_NOCANDO */
    caps->periodMin = 1;
    caps->periodMax = 1000000;
    return 0;
}

uint32_t timeBeginPeriod(uint32_t period) { return 0; }
uint32_t timeEndPeriod(uint32_t period) { return 0; }

uint32_t timeSetEvent(int delay, int resolution, TimerCallback callback, int *user, int eventType)
{
    Timer *t;
    pthread_t thread;
    pthread_attr_t attr;
    if (callback == NULL) return 0;
    t = (Timer *)calloc(1, sizeof(Timer));
    t->delay = delay;
    t->periodic = (eventType & 1) != 0;
    t->callback = callback;
    t->user = user ? *user : 0;
    pthread_mutex_lock(&lock);
    do { t->id = nextId++; if (nextId == 0) nextId = 1; } while (t->id == 0 || timers[t->id % MAX_TIMERS] != NULL);
    timers[t->id % MAX_TIMERS] = t;
    pthread_mutex_unlock(&lock);
    pthread_attr_init(&attr);
    pthread_attr_setdetachstate(&attr, PTHREAD_CREATE_DETACHED);
    if (pthread_create(&thread, &attr, run, t) != 0) {
        pthread_mutex_lock(&lock);
        timers[t->id % MAX_TIMERS] = NULL;
        pthread_mutex_unlock(&lock);
        free(t);
        return 0;
    }
    return t->id;
}

uint32_t timeKillEvent(uint32_t id)
{
    uint32_t result = 97;
    pthread_mutex_lock(&lock);
    if (id != 0 && timers[id % MAX_TIMERS] != NULL && timers[id % MAX_TIMERS]->id == id) {
        timers[id % MAX_TIMERS]->killed = 1;
        result = 0;
    }
    pthread_mutex_unlock(&lock);
    return result;
}
