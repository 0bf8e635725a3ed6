/*
 * winmm-standin.c - a plain stand-in for the Windows sound device (winmm.dll).
 *
 * No sound is made and none is recorded. This machine has no winmm.dll, so
 * NAudio's WaveOut / WaveIn (which P/Invoke it) would fail with
 * DllNotFoundException. Built as libwinmm-standin.so and mapped by the Mono
 * dllmap in NAudio.dll.config, this library answers the calls NAudio 1.10
 * makes, the way one Windows output device and one input device would:
 *
 *  - Output ("Stand-in Speakers"): written buffers are "played" silently in
 *    real time: each one is marked WHDR_DONE after its real duration, and
 *    with a function callback (CALLBACK_FUNCTION) WOM_DONE is sent from this
 *    library's own thread, so playback through a function callback completes.
 *    With a window or event callback nothing can be sent back (the flags are
 *    still set on time).
 *  - Input ("Stand-in Microphone"): queued buffers are filled at the format's
 *    real rate with a steady 440 Hz sine at about -12 dBFS (8/16/24/32-bit
 *    integer PCM or 32/64-bit float, any channel count) and, with a function
 *    callback, handed back with WIM_DATA from this library's own thread.
 *  - Mixer: no mixer device (mixerGetNumDevs = 0; the other mixer calls
 *    return an error, so NAudio throws an MmException callers can catch).
 *
 * Structure layouts (checked against NAudio 1.10 under 64-bit Mono):
 *  - WAVEHDR (NAudio.Wave.WaveHeader, sequential class, 48 bytes on 64-bit):
 *    IntPtr lpData; int dwBufferLength; int dwBytesRecorded; IntPtr dwUser;
 *    int dwFlags; int dwLoops; IntPtr lpNext; IntPtr reserved.
 *    NAudio pins it and passes its address; the callback gets a copy.
 *  - WAVEFORMATEX (NAudio.Wave.WaveFormat, Pack = 2, 18 bytes).
 *  - WAVEOUTCAPS / WAVEINCAPS (CharSet.Auto: ANSI under Mono, szPname is
 *    char[32]; a UTF-16 caller is recognised by the size it passes).
 *  - MMTIME (explicit layout, 12 bytes).
 *
 * Build: gcc -shared -fPIC -O2 -o libwinmm-standin.so winmm-standin.c -lpthread
 */

#define _GNU_SOURCE
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <errno.h>

#define EXPORT __attribute__((visibility("default")))
#define ALIAS(name) __attribute__((alias(#name)))

typedef uint32_t MMRESULT;

/* MMRESULT codes */
#define MMSYSERR_NOERROR      0
#define MMSYSERR_ERROR        1
#define MMSYSERR_BADDEVICEID  2
#define MMSYSERR_INVALHANDLE  5
#define MMSYSERR_NODRIVER     6
#define MMSYSERR_NOMEM        7
#define MMSYSERR_NOTSUPPORTED 8
#define MMSYSERR_INVALPARAM   11
#define WAVERR_BADFORMAT      32
#define WAVERR_STILLPLAYING   33
#define WAVERR_UNPREPARED     34

/* WAVEHDR flags */
#define WHDR_DONE      0x00000001
#define WHDR_PREPARED  0x00000002
#define WHDR_BEGINLOOP 0x00000004
#define WHDR_ENDLOOP   0x00000008
#define WHDR_INQUEUE   0x00000010

/* open flags */
#define WAVE_FORMAT_QUERY     0x00000001
#define CALLBACK_TYPEMASK     0x00070000
#define CALLBACK_NULL         0x00000000
#define CALLBACK_WINDOW       0x00010000
#define CALLBACK_THREAD       0x00020000
#define CALLBACK_FUNCTION     0x00030000
#define CALLBACK_EVENT        0x00050000

/* messages */
#define WOM_OPEN  0x3BB
#define WOM_CLOSE 0x3BC
#define WOM_DONE  0x3BD
#define WIM_OPEN  0x3BE
#define WIM_CLOSE 0x3BF
#define WIM_DATA  0x3C0

/* MMTIME types */
#define TIME_MS      0x0001
#define TIME_SAMPLES 0x0002
#define TIME_BYTES   0x0004

/* format tags */
#define WAVE_FORMAT_PCM        0x0001
#define WAVE_FORMAT_IEEE_FLOAT 0x0003
#define WAVE_FORMAT_EXTENSIBLE 0xFFFE

#define OUT_DEVICE_NAME "Stand-in Speakers"
#define IN_DEVICE_NAME  "Stand-in Microphone"

/* How long a stop / close waits for a callback that is still running in
   managed code (it may be blocked on a lock its caller holds). */
#define CALLBACK_WAIT_SECONDS 2.0

/* Tone handed out by the input device. */
#define TONE_HZ        440.0
#define TONE_AMPLITUDE 0.25119 /* 10^(-12/20): -12 dBFS */

typedef struct wavehdr_tag {
    char *lpData;
    uint32_t dwBufferLength;
    uint32_t dwBytesRecorded;
    uintptr_t dwUser;
    uint32_t dwFlags;
    uint32_t dwLoops;
    struct wavehdr_tag *lpNext;
    uintptr_t reserved;
} WAVEHDR;

#pragma pack(push, 2)
typedef struct {
    uint16_t wFormatTag;
    uint16_t nChannels;
    uint32_t nSamplesPerSec;
    uint32_t nAvgBytesPerSec;
    uint16_t nBlockAlign;
    uint16_t wBitsPerSample;
    uint16_t cbSize;
} WAVEFORMATEX;
#pragma pack(pop)

typedef struct {
    uint32_t wType;
    uint32_t u; /* ms / sample / cb / ticks */
    uint32_t pad;
} MMTIME;

/* void CALLBACK waveOutProc(HWAVEOUT, UINT, DWORD_PTR, DWORD_PTR, DWORD_PTR) */
typedef void (*wave_callback)(uintptr_t handle, uint32_t msg, uintptr_t instance,
                              WAVEHDR *param1, uintptr_t param2);

_Static_assert(sizeof(WAVEFORMATEX) == 18, "WAVEFORMATEX must be 18 bytes");
_Static_assert(sizeof(MMTIME) == 12, "MMTIME must be 12 bytes");
_Static_assert(sizeof(void *) != 8 || sizeof(WAVEHDR) == 48, "WAVEHDR must be 48 bytes on 64-bit");

enum sample_kind { KIND_OTHER, KIND_INT, KIND_FLOAT };

struct dev {
    struct dev *next;        /* global list, g_lock */
    uintptr_t id;            /* the handle given out */
    int refs;                /* g_lock */
    int closed;              /* g_lock */
    int is_in;

    pthread_mutex_t m;
    pthread_cond_t cv;
    pthread_t thread;
    int quit;
    int worker_exited;
    int in_callback;

    wave_callback cb;        /* set only for CALLBACK_FUNCTION */
    uintptr_t instance;

    uint16_t channels, block, bits;
    uint32_t rate, avg;
    enum sample_kind kind;

    WAVEHDR **q;             /* FIFO of queued headers */
    size_t qlen, qcap;

    int running;             /* output: not paused; input: started */
    double seg_start;        /* time the head buffer started (after head_offset) */
    uint32_t head_offset;    /* output: bytes of the head played before a pause */
    uint64_t done_bytes;     /* bytes played / recorded since open or reset */

    double phase;            /* tone phase in cycles, [0,1) */
    double phase_step;
};

static pthread_mutex_t g_lock = PTHREAD_MUTEX_INITIALIZER;
static struct dev *g_devs;
static uintptr_t g_next_id = 0x57A0;
static uint32_t g_out_volume = 0xFFFFFFFFu;

/* ---------- time ---------- */

static double now_s(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return (double)ts.tv_sec + (double)ts.tv_nsec / 1e9;
}

static void wait_until(struct dev *d, double t)
{
    struct timespec ts;
    if (t < 0) t = 0;
    ts.tv_sec = (time_t)t;
    ts.tv_nsec = (long)((t - (double)ts.tv_sec) * 1e9);
    if (ts.tv_nsec >= 1000000000L) { ts.tv_sec++; ts.tv_nsec -= 1000000000L; }
    if (ts.tv_nsec < 0) ts.tv_nsec = 0;
    pthread_cond_timedwait(&d->cv, &d->m, &ts);
}

/* ---------- tone (no libm needed) ---------- */

static double tone_sin_cycles(double c) /* sin(2*pi*c), c in [0,1) */
{
    const double PI = 3.14159265358979323846;
    double x;
    /* reduce to [-0.25, 0.25] cycles using symmetry */
    if (c >= 0.5) c -= 1.0;          /* [-0.5, 0.5) */
    if (c > 0.25) c = 0.5 - c;
    else if (c < -0.25) c = -0.5 - c;
    x = 2.0 * PI * c;                /* [-pi/2, pi/2] */
    {
        double x2 = x * x;
        return x * (1.0 - x2 / 6.0 * (1.0 - x2 / 20.0 * (1.0 - x2 / 42.0 *
               (1.0 - x2 / 72.0 * (1.0 - x2 / 110.0 * (1.0 - x2 / 156.0))))));
    }
}

static void fill_tone(struct dev *d, unsigned char *p, uint32_t bytes)
{
    uint32_t frames, f, ch;
    uint32_t bps = d->bits / 8;
    if (!p || d->block == 0) return;
    frames = bytes / d->block;
    for (f = 0; f < frames; f++) {
        double v = TONE_AMPLITUDE * tone_sin_cycles(d->phase);
        unsigned char *frame = p + (size_t)f * d->block;
        d->phase += d->phase_step;
        if (d->phase >= 1.0) d->phase -= 1.0;
        for (ch = 0; ch < d->channels; ch++) {
            unsigned char *s = frame + (size_t)ch * bps;
            if (d->kind == KIND_FLOAT) {
                if (bps == 4) { float fv = (float)v; memcpy(s, &fv, 4); }
                else if (bps == 8) memcpy(s, &v, 8);
            } else {
                switch (bps) {
                case 1: s[0] = (unsigned char)(128 + (int)(v * 127.0)); break;
                case 2: { int16_t x = (int16_t)(v * 32767.0); memcpy(s, &x, 2); break; }
                case 3: {
                    int32_t x = (int32_t)(v * 8388607.0);
                    s[0] = (unsigned char)(x & 0xFF);
                    s[1] = (unsigned char)((x >> 8) & 0xFF);
                    s[2] = (unsigned char)((x >> 16) & 0xFF);
                    break;
                }
                case 4: { int32_t x = (int32_t)(v * 2147483647.0); memcpy(s, &x, 4); break; }
                default: memset(s, 0, bps); break;
                }
            }
        }
    }
    if (frames * d->block < bytes)
        memset(p + (size_t)frames * d->block, 0, bytes - frames * d->block);
}

/* ---------- device table ---------- */

static struct dev *dev_get(uintptr_t h, int want_in)
{
    struct dev *d;
    pthread_mutex_lock(&g_lock);
    for (d = g_devs; d; d = d->next)
        if (d->id == h && !d->closed && d->is_in == want_in) { d->refs++; break; }
    pthread_mutex_unlock(&g_lock);
    return d;
}

static void dev_put(struct dev *d)
{
    int last = 0;
    pthread_mutex_lock(&g_lock);
    if (--d->refs == 0) {
        struct dev **pp;
        for (pp = &g_devs; *pp; pp = &(*pp)->next)
            if (*pp == d) { *pp = d->next; break; }
        last = 1;
    }
    pthread_mutex_unlock(&g_lock);
    if (last) {
        pthread_mutex_destroy(&d->m);
        pthread_cond_destroy(&d->cv);
        free(d->q);
        free(d);
    }
}

static int is_worker(struct dev *d)
{
    return pthread_equal(pthread_self(), d->thread);
}

static int q_push(struct dev *d, WAVEHDR *h)
{
    if (d->qlen == d->qcap) {
        size_t ncap = d->qcap ? d->qcap * 2 : 16;
        WAVEHDR **nq = realloc(d->q, ncap * sizeof *nq);
        if (!nq) return 0;
        d->q = nq;
        d->qcap = ncap;
    }
    d->q[d->qlen++] = h;
    return 1;
}

static void q_remove_at(struct dev *d, size_t i)
{
    memmove(d->q + i, d->q + i + 1, (d->qlen - i - 1) * sizeof *d->q);
    d->qlen--;
}

static uint32_t usable_len(struct dev *d, WAVEHDR *h)
{
    uint32_t len = h->dwBufferLength;
    if (d->is_in && d->block) len -= len % d->block;
    return len;
}

/* Wait (bounded) until no callback runs on the worker thread. Called with d->m held. */
static void wait_callback_idle(struct dev *d)
{
    double until;
    if (is_worker(d)) return;
    until = now_s() + CALLBACK_WAIT_SECONDS;
    while (d->in_callback && now_s() < until)
        wait_until(d, until);
}

/* Bytes of the head buffer elapsed since seg_start (block aligned), d->m held. */
static uint32_t head_elapsed_bytes(struct dev *d, WAVEHDR *h)
{
    double el = now_s() - d->seg_start;
    double b;
    uint32_t len = usable_len(d, h), n;
    if (el <= 0) return 0;
    b = el * (double)d->avg;
    if (b >= (double)len) return len;
    n = (uint32_t)b;
    if (d->block) n -= n % d->block;
    return n;
}

/* ---------- worker thread ---------- */

static void *worker(void *arg)
{
    struct dev *d = arg;
    pthread_mutex_lock(&d->m);
    while (!d->quit) {
        WAVEHDR *h, copy;
        uint32_t len;
        double deadline;
        if (!d->running || d->qlen == 0) {
            pthread_cond_wait(&d->cv, &d->m);
            continue;
        }
        h = d->q[0];
        len = usable_len(d, h);
        if (d->head_offset > len) d->head_offset = len;
        deadline = d->seg_start + (double)(len - d->head_offset) / (double)d->avg;
        if (now_s() < deadline) {
            wait_until(d, deadline);
            continue; /* state may have changed: look again */
        }
        q_remove_at(d, 0);
        if (d->is_in) {
            fill_tone(d, (unsigned char *)h->lpData, len);
            h->dwBytesRecorded = len;
        }
        h->dwFlags = (h->dwFlags | WHDR_DONE) & ~(uint32_t)WHDR_INQUEUE;
        d->done_bytes += len;
        d->head_offset = 0;
        d->seg_start = deadline;
        if (d->cb) {
            wave_callback cb = d->cb;
            copy = *h; /* the callback gets a stable copy; only dwUser matters to NAudio */
            d->in_callback = 1;
            pthread_mutex_unlock(&d->m);
            cb(d->id, d->is_in ? WIM_DATA : WOM_DONE, d->instance, &copy, 0);
            pthread_mutex_lock(&d->m);
            d->in_callback = 0;
            pthread_cond_broadcast(&d->cv);
        }
    }
    d->worker_exited = 1;
    pthread_cond_broadcast(&d->cv);
    pthread_mutex_unlock(&d->m);
    dev_put(d);
    return NULL;
}

/* ---------- open / close ---------- */

static int device_id_ok(uintptr_t id)
{
    return id == 0 || (int32_t)(uint32_t)id == -1 || (intptr_t)id == -1;
}

static MMRESULT check_format(const WAVEFORMATEX *f, int is_in, enum sample_kind *kind)
{
    uint16_t tag;
    if (!f) return MMSYSERR_INVALPARAM;
    tag = f->wFormatTag;
    *kind = KIND_OTHER;
    if (tag == WAVE_FORMAT_PCM) *kind = KIND_INT;
    else if (tag == WAVE_FORMAT_IEEE_FLOAT) *kind = KIND_FLOAT;
    else if (tag == WAVE_FORMAT_EXTENSIBLE) {
        uint32_t sub = 0;
        if (f->cbSize >= 22) memcpy(&sub, (const unsigned char *)f + 24, 4);
        if (sub == WAVE_FORMAT_IEEE_FLOAT) *kind = KIND_FLOAT;
        else if (sub == WAVE_FORMAT_PCM) *kind = KIND_INT;
        else *kind = KIND_INT;
    }
    if (f->nChannels == 0 || f->nSamplesPerSec == 0 || f->nBlockAlign == 0)
        return WAVERR_BADFORMAT;
    if (*kind == KIND_OTHER) {
        /* output of other encodings is only timed; input must be PCM or float */
        if (is_in || f->nAvgBytesPerSec == 0) return WAVERR_BADFORMAT;
        return MMSYSERR_NOERROR;
    }
    if (*kind == KIND_INT && f->wBitsPerSample != 8 && f->wBitsPerSample != 16 &&
        f->wBitsPerSample != 24 && f->wBitsPerSample != 32)
        return WAVERR_BADFORMAT;
    if (*kind == KIND_FLOAT && f->wBitsPerSample != 32 && f->wBitsPerSample != 64)
        return WAVERR_BADFORMAT;
    if ((uint32_t)f->nBlockAlign < (uint32_t)f->nChannels * (f->wBitsPerSample / 8))
        return WAVERR_BADFORMAT;
    return MMSYSERR_NOERROR;
}

static void send_message(struct dev *d, uint32_t msg)
{
    if (d->cb) d->cb(d->id, msg, d->instance, NULL, 0);
}

static MMRESULT dev_open(uintptr_t *ph, uintptr_t device, const WAVEFORMATEX *fmt,
                         uintptr_t callback, uintptr_t instance, uint32_t flags, int is_in)
{
    enum sample_kind kind;
    MMRESULT r;
    struct dev *d;
    pthread_condattr_t ca;
    pthread_attr_t ta;

    if (!device_id_ok(device)) return MMSYSERR_BADDEVICEID;
    r = check_format(fmt, is_in, &kind);
    if (r != MMSYSERR_NOERROR) return r;
    if (flags & WAVE_FORMAT_QUERY) return MMSYSERR_NOERROR;
    if (!ph) return MMSYSERR_INVALPARAM;
    *ph = 0;

    d = calloc(1, sizeof *d);
    if (!d) return MMSYSERR_NOMEM;
    d->is_in = is_in;
    d->channels = fmt->nChannels;
    d->block = fmt->nBlockAlign;
    d->bits = fmt->wBitsPerSample;
    d->rate = fmt->nSamplesPerSec;
    d->avg = fmt->nAvgBytesPerSec ? fmt->nAvgBytesPerSec
                                  : fmt->nSamplesPerSec * fmt->nBlockAlign;
    d->kind = kind;
    d->phase_step = TONE_HZ / (double)d->rate;
    d->phase_step -= (double)(long)d->phase_step;
    d->running = is_in ? 0 : 1; /* output plays as soon as buffers are written */
    d->instance = instance;
    if ((flags & CALLBACK_TYPEMASK) == CALLBACK_FUNCTION && callback)
        d->cb = (wave_callback)callback;

    pthread_mutex_init(&d->m, NULL);
    pthread_condattr_init(&ca);
    pthread_condattr_setclock(&ca, CLOCK_MONOTONIC);
    pthread_cond_init(&d->cv, &ca);
    pthread_condattr_destroy(&ca);

    d->refs = 2; /* the open handle + the worker thread */
    pthread_mutex_lock(&g_lock);
    d->id = g_next_id++;
    d->next = g_devs;
    g_devs = d;
    pthread_mutex_unlock(&g_lock);

    pthread_attr_init(&ta);
    pthread_attr_setdetachstate(&ta, PTHREAD_CREATE_DETACHED);
    if (pthread_create(&d->thread, &ta, worker, d) != 0) {
        pthread_attr_destroy(&ta);
        pthread_mutex_lock(&g_lock);
        d->closed = 1;
        pthread_mutex_unlock(&g_lock);
        dev_put(d);
        dev_put(d);
        return MMSYSERR_NOMEM;
    }
    pthread_attr_destroy(&ta);

    *ph = d->id;
    send_message(d, is_in ? WIM_OPEN : WOM_OPEN);
    return MMSYSERR_NOERROR;
}

static MMRESULT dev_close(uintptr_t h, int is_in)
{
    struct dev *d = dev_get(h, is_in);
    if (!d) return MMSYSERR_INVALHANDLE;

    pthread_mutex_lock(&g_lock);
    d->closed = 1; /* no new look-ups find it */
    pthread_mutex_unlock(&g_lock);

    pthread_mutex_lock(&d->m);
    d->quit = 1;
    d->qlen = 0; /* forget any queued header: its memory is not ours */
    pthread_cond_broadcast(&d->cv);
    if (!is_worker(d)) {
        double until = now_s() + CALLBACK_WAIT_SECONDS;
        while (!d->worker_exited && now_s() < until)
            wait_until(d, until);
    }
    pthread_mutex_unlock(&d->m);

    send_message(d, is_in ? WIM_CLOSE : WOM_CLOSE);
    dev_put(d); /* the open handle */
    dev_put(d); /* this call */
    return MMSYSERR_NOERROR;
}

/* ---------- headers ---------- */

static MMRESULT hdr_prepare(uintptr_t h, WAVEHDR *hdr, uint32_t size, int is_in)
{
    struct dev *d;
    if (!hdr || size < sizeof(WAVEHDR)) return MMSYSERR_INVALPARAM;
    d = dev_get(h, is_in);
    if (!d) return MMSYSERR_INVALHANDLE;
    pthread_mutex_lock(&d->m);
    if (!(hdr->dwFlags & WHDR_INQUEUE))
        hdr->dwFlags |= WHDR_PREPARED;
    pthread_mutex_unlock(&d->m);
    dev_put(d);
    return MMSYSERR_NOERROR;
}

static MMRESULT hdr_unprepare(uintptr_t h, WAVEHDR *hdr, uint32_t size, int is_in)
{
    struct dev *d;
    size_t i;
    if (!hdr || size < sizeof(WAVEHDR)) return MMSYSERR_INVALPARAM;
    d = dev_get(h, is_in);
    if (!d) return MMSYSERR_INVALHANDLE;
    pthread_mutex_lock(&d->m);
    /* Windows would refuse (WAVERR_STILLPLAYING) for a queued header; NAudio
       ignores that and frees the header's memory, so let go of it here. */
    for (i = 0; i < d->qlen; i++) {
        if (d->q[i] == hdr) {
            if (i == 0) { d->head_offset = 0; d->seg_start = now_s(); }
            q_remove_at(d, i);
            pthread_cond_broadcast(&d->cv);
            break;
        }
    }
    hdr->dwFlags &= ~(uint32_t)(WHDR_PREPARED | WHDR_INQUEUE);
    pthread_mutex_unlock(&d->m);
    dev_put(d);
    return MMSYSERR_NOERROR;
}

static MMRESULT hdr_queue(uintptr_t h, WAVEHDR *hdr, uint32_t size, int is_in)
{
    struct dev *d;
    MMRESULT r = MMSYSERR_NOERROR;
    if (!hdr || size < sizeof(WAVEHDR)) return MMSYSERR_INVALPARAM;
    d = dev_get(h, is_in);
    if (!d) return MMSYSERR_INVALHANDLE;
    pthread_mutex_lock(&d->m);
    if (!(hdr->dwFlags & WHDR_PREPARED)) r = WAVERR_UNPREPARED;
    else if (hdr->dwFlags & WHDR_INQUEUE) r = WAVERR_STILLPLAYING;
    else {
        int was_empty = d->qlen == 0;
        if (!q_push(d, hdr)) r = MMSYSERR_NOMEM;
        else {
            hdr->dwFlags = (hdr->dwFlags | WHDR_INQUEUE) & ~(uint32_t)WHDR_DONE;
            if (is_in) hdr->dwBytesRecorded = 0;
            if (was_empty) { d->seg_start = now_s(); d->head_offset = 0; }
            pthread_cond_broadcast(&d->cv);
        }
    }
    pthread_mutex_unlock(&d->m);
    dev_put(d);
    return r;
}

struct hdr_copy {
    struct hdr_copy *next;
    WAVEHDR h;
};

/* Take queued headers back, marked done, and send the WOM_DONE / WIM_DATA
   messages for them on the calling thread (after d->m is released).
   mode TAKE_STOP  (input):  stop; the buffer being filled comes back with what
                             was recorded so far, if anything; empty ones stay.
   mode TAKE_RESET_IN:       stop; every queued buffer comes back.
   mode TAKE_RESET_OUT:      every queued buffer comes back; not paused after. */
enum take_mode { TAKE_STOP, TAKE_RESET_IN, TAKE_RESET_OUT };

static void take_back(struct dev *d, enum take_mode mode)
{
    struct hdr_copy *first = NULL, **tail = &first, *c;
    int first_buffer = 1;

    pthread_mutex_lock(&d->m);
    /* Input: let a running WIM_DATA callback finish first (bounded), so no
       buffer is handed out twice. Output: no waiting, NAudio's WaveOut calls
       waveOutReset holding the lock its WOM_DONE callback takes. */
    if (mode != TAKE_RESET_OUT) wait_callback_idle(d);
    while (d->qlen > 0) {
        WAVEHDR *h = d->q[0];
        if (d->is_in) {
            uint32_t got = 0;
            if (first_buffer && d->running) {
                got = head_elapsed_bytes(d, h);
                fill_tone(d, (unsigned char *)h->lpData, got);
            }
            if (mode == TAKE_STOP && got == 0) break;
            h->dwBytesRecorded = got;
            d->done_bytes += got;
        }
        q_remove_at(d, 0);
        h->dwFlags = (h->dwFlags | WHDR_DONE) & ~(uint32_t)WHDR_INQUEUE;
        if (d->cb && (c = malloc(sizeof *c)) != NULL) {
            c->next = NULL;
            c->h = *h; /* a stable copy for the callback */
            *tail = c;
            tail = &c->next;
        }
        first_buffer = 0;
        if (mode == TAKE_STOP) break;
    }
    d->head_offset = 0;
    d->seg_start = now_s();
    if (mode == TAKE_RESET_OUT) {
        d->running = 1; /* a reset output device is no longer paused */
        d->done_bytes = 0;
    } else {
        d->running = 0;
        if (mode == TAKE_RESET_IN) d->done_bytes = 0;
    }
    pthread_cond_broadcast(&d->cv);
    pthread_mutex_unlock(&d->m);

    while (first) {
        c = first;
        first = c->next;
        if (d->cb) d->cb(d->id, d->is_in ? WIM_DATA : WOM_DONE, d->instance, &c->h, 0);
        free(c);
    }
}

/* ---------- caps ---------- */

static MMRESULT fill_caps(void *caps, uint32_t size, int is_in)
{
    unsigned char buf[160];
    const char *name = is_in ? IN_DEVICE_NAME : OUT_DEVICE_NAME;
    /* ANSI: 8 + 32 + 4 + 2 + 2 (+ 4 dwSupport) + 48 = 96 / 100;
       UTF-16: szPname is 64 bytes: 128 / 132 */
    uint32_t ansi_size = is_in ? 96 : 100;
    int wide = size >= ansi_size + 32;
    uint32_t off = 8, total, i;
    uint16_t u16;
    uint32_t u32;

    if (!caps || size == 0) return MMSYSERR_INVALPARAM;
    memset(buf, 0, sizeof buf);
    u16 = 0xFFFF; memcpy(buf + 0, &u16, 2);           /* wMid: MM_UNMAPPED */
    u16 = 0xFFFF; memcpy(buf + 2, &u16, 2);           /* wPid: MM_PID_UNMAPPED */
    u32 = 0x0100; memcpy(buf + 4, &u32, 4);           /* vDriverVersion 1.0 */
    for (i = 0; name[i] && i < 31; i++) {
        if (wide) { buf[off + 2 * i] = (unsigned char)name[i]; buf[off + 2 * i + 1] = 0; }
        else buf[off + i] = (unsigned char)name[i];
    }
    off += wide ? 64 : 32;
    u32 = 0x000FFFFF; memcpy(buf + off, &u32, 4); off += 4; /* dwFormats: all standard */
    u16 = 2; memcpy(buf + off, &u16, 2); off += 2;           /* wChannels */
    off += 2;                                                /* wReserved1 */
    if (!is_in) {
        u32 = 0x0004 | 0x0008 | 0x0020;                      /* VOLUME | LRVOLUME | SAMPLEACCURATE */
        memcpy(buf + off, &u32, 4); off += 4;
    }
    off += 48;                                               /* three GUIDs, zero */
    total = off;
    memcpy(caps, buf, size < total ? size : total);
    return MMSYSERR_NOERROR;
}

/* ================= exported: output ================= */

EXPORT uint32_t waveOutGetNumDevs(void) { return 1; }

EXPORT MMRESULT waveOutGetDevCaps(uintptr_t id, void *caps, uint32_t size)
{
    struct dev *d;
    if (!device_id_ok(id)) {
        d = dev_get(id, 0);
        if (!d) return MMSYSERR_BADDEVICEID;
        dev_put(d);
    }
    return fill_caps(caps, size, 0);
}
EXPORT MMRESULT waveOutGetDevCapsA(uintptr_t id, void *caps, uint32_t size) ALIAS(waveOutGetDevCaps);
EXPORT MMRESULT waveOutGetDevCapsW(uintptr_t id, void *caps, uint32_t size) ALIAS(waveOutGetDevCaps);

EXPORT MMRESULT waveOutOpen(uintptr_t *ph, uintptr_t device, const WAVEFORMATEX *fmt,
                            uintptr_t callback, uintptr_t instance, uint32_t flags)
{
    return dev_open(ph, device, fmt, callback, instance, flags, 0);
}

EXPORT MMRESULT waveOutClose(uintptr_t h) { return dev_close(h, 0); }

EXPORT MMRESULT waveOutPrepareHeader(uintptr_t h, WAVEHDR *hdr, uint32_t size)
{
    return hdr_prepare(h, hdr, size, 0);
}

EXPORT MMRESULT waveOutUnprepareHeader(uintptr_t h, WAVEHDR *hdr, uint32_t size)
{
    return hdr_unprepare(h, hdr, size, 0);
}

EXPORT MMRESULT waveOutWrite(uintptr_t h, WAVEHDR *hdr, uint32_t size)
{
    return hdr_queue(h, hdr, size, 0);
}

EXPORT MMRESULT waveOutPause(uintptr_t h)
{
    struct dev *d = dev_get(h, 0);
    if (!d) return MMSYSERR_INVALHANDLE;
    pthread_mutex_lock(&d->m);
    if (d->running) {
        if (d->qlen > 0) {
            WAVEHDR *head = d->q[0];
            uint32_t len = usable_len(d, head);
            double el = now_s() - d->seg_start;
            double b = el > 0 ? el * (double)d->avg : 0;
            uint64_t off = (uint64_t)d->head_offset + (uint64_t)b;
            d->head_offset = off > len ? len : (uint32_t)off;
        }
        d->running = 0;
        pthread_cond_broadcast(&d->cv);
    }
    pthread_mutex_unlock(&d->m);
    dev_put(d);
    return MMSYSERR_NOERROR;
}

EXPORT MMRESULT waveOutRestart(uintptr_t h)
{
    struct dev *d = dev_get(h, 0);
    if (!d) return MMSYSERR_INVALHANDLE;
    pthread_mutex_lock(&d->m);
    if (!d->running) {
        d->running = 1;
        d->seg_start = now_s();
        pthread_cond_broadcast(&d->cv);
    }
    pthread_mutex_unlock(&d->m);
    dev_put(d);
    return MMSYSERR_NOERROR;
}

EXPORT MMRESULT waveOutReset(uintptr_t h)
{
    struct dev *d = dev_get(h, 0);
    if (!d) return MMSYSERR_INVALHANDLE;
    take_back(d, TAKE_RESET_OUT);
    dev_put(d);
    return MMSYSERR_NOERROR;
}

static MMRESULT get_position(uintptr_t h, MMTIME *t, uint32_t size, int is_in)
{
    struct dev *d;
    uint64_t bytes;
    if (!t || size < sizeof(MMTIME)) return MMSYSERR_INVALPARAM;
    d = dev_get(h, is_in);
    if (!d) return MMSYSERR_INVALHANDLE;
    pthread_mutex_lock(&d->m);
    bytes = d->done_bytes;
    if (d->qlen > 0) {
        WAVEHDR *head = d->q[0];
        uint32_t len = usable_len(d, head);
        uint64_t part = d->head_offset;
        if (d->running) {
            double el = now_s() - d->seg_start;
            if (el > 0) part += (uint64_t)(el * (double)d->avg);
        }
        if (part > len) part = len;
        if (d->block) part -= part % d->block;
        bytes += part;
    }
    switch (t->wType) {
    case TIME_MS:
        t->u = (uint32_t)(bytes * 1000 / (d->avg ? d->avg : 1));
        break;
    case TIME_SAMPLES:
        t->u = (uint32_t)(bytes / (d->block ? d->block : 1));
        break;
    default:
        t->wType = TIME_BYTES;
        t->u = (uint32_t)bytes;
        break;
    }
    pthread_mutex_unlock(&d->m);
    dev_put(d);
    return MMSYSERR_NOERROR;
}

EXPORT MMRESULT waveOutGetPosition(uintptr_t h, MMTIME *t, uint32_t size)
{
    return get_position(h, t, size, 0);
}

EXPORT MMRESULT waveOutSetVolume(uintptr_t h, uint32_t volume)
{
    (void)h;
    pthread_mutex_lock(&g_lock);
    g_out_volume = volume;
    pthread_mutex_unlock(&g_lock);
    return MMSYSERR_NOERROR;
}

EXPORT MMRESULT waveOutGetVolume(uintptr_t h, uint32_t *volume)
{
    (void)h;
    if (!volume) return MMSYSERR_INVALPARAM;
    pthread_mutex_lock(&g_lock);
    *volume = g_out_volume;
    pthread_mutex_unlock(&g_lock);
    return MMSYSERR_NOERROR;
}

EXPORT MMRESULT waveOutGetID(uintptr_t h, uint32_t *id)
{
    struct dev *d;
    if (!id) return MMSYSERR_INVALPARAM;
    d = dev_get(h, 0);
    if (!d) return MMSYSERR_INVALHANDLE;
    dev_put(d);
    *id = 0;
    return MMSYSERR_NOERROR;
}

/* ================= exported: input ================= */

EXPORT uint32_t waveInGetNumDevs(void) { return 1; }

EXPORT MMRESULT waveInGetDevCaps(uintptr_t id, void *caps, uint32_t size)
{
    struct dev *d;
    if (!device_id_ok(id)) {
        d = dev_get(id, 1);
        if (!d) return MMSYSERR_BADDEVICEID;
        dev_put(d);
    }
    return fill_caps(caps, size, 1);
}
EXPORT MMRESULT waveInGetDevCapsA(uintptr_t id, void *caps, uint32_t size) ALIAS(waveInGetDevCaps);
EXPORT MMRESULT waveInGetDevCapsW(uintptr_t id, void *caps, uint32_t size) ALIAS(waveInGetDevCaps);

EXPORT MMRESULT waveInOpen(uintptr_t *ph, uintptr_t device, const WAVEFORMATEX *fmt,
                           uintptr_t callback, uintptr_t instance, uint32_t flags)
{
    return dev_open(ph, device, fmt, callback, instance, flags, 1);
}

EXPORT MMRESULT waveInClose(uintptr_t h) { return dev_close(h, 1); }

EXPORT MMRESULT waveInPrepareHeader(uintptr_t h, WAVEHDR *hdr, uint32_t size)
{
    return hdr_prepare(h, hdr, size, 1);
}

EXPORT MMRESULT waveInUnprepareHeader(uintptr_t h, WAVEHDR *hdr, uint32_t size)
{
    return hdr_unprepare(h, hdr, size, 1);
}

EXPORT MMRESULT waveInAddBuffer(uintptr_t h, WAVEHDR *hdr, uint32_t size)
{
    return hdr_queue(h, hdr, size, 1);
}

EXPORT MMRESULT waveInStart(uintptr_t h)
{
    struct dev *d = dev_get(h, 1);
    if (!d) return MMSYSERR_INVALHANDLE;
    pthread_mutex_lock(&d->m);
    if (!d->running) {
        d->running = 1;
        d->seg_start = now_s();
        pthread_cond_broadcast(&d->cv);
    }
    pthread_mutex_unlock(&d->m);
    dev_put(d);
    return MMSYSERR_NOERROR;
}

/* Stop: the buffer being filled comes back done with what was recorded so far
   (if anything); empty buffers stay queued. */
EXPORT MMRESULT waveInStop(uintptr_t h)
{
    struct dev *d = dev_get(h, 1);
    if (!d) return MMSYSERR_INVALHANDLE;
    take_back(d, TAKE_STOP);
    dev_put(d);
    return MMSYSERR_NOERROR;
}

/* Reset: stop, and every queued buffer comes back done. */
EXPORT MMRESULT waveInReset(uintptr_t h)
{
    struct dev *d = dev_get(h, 1);
    if (!d) return MMSYSERR_INVALHANDLE;
    take_back(d, TAKE_RESET_IN);
    dev_put(d);
    return MMSYSERR_NOERROR;
}

EXPORT MMRESULT waveInGetPosition(uintptr_t h, MMTIME *t, uint32_t size)
{
    return get_position(h, t, size, 1);
}

EXPORT MMRESULT waveInGetID(uintptr_t h, uint32_t *id)
{
    struct dev *d;
    if (!id) return MMSYSERR_INVALPARAM;
    d = dev_get(h, 1);
    if (!d) return MMSYSERR_INVALHANDLE;
    dev_put(d);
    *id = 0;
    return MMSYSERR_NOERROR;
}

/* ================= exported: mixer (none here) ================= */

EXPORT uint32_t mixerGetNumDevs(void) { return 0; }

EXPORT MMRESULT mixerOpen(uintptr_t *ph, uint32_t id, uintptr_t cb, uintptr_t inst, uint32_t flags)
{
    (void)id; (void)cb; (void)inst; (void)flags;
    if (ph) *ph = 0;
    return MMSYSERR_NODRIVER;
}

EXPORT MMRESULT mixerClose(uintptr_t h) { (void)h; return MMSYSERR_INVALHANDLE; }

EXPORT MMRESULT mixerGetDevCaps(uintptr_t id, void *caps, uint32_t size)
{
    (void)id; (void)caps; (void)size;
    return MMSYSERR_BADDEVICEID;
}
EXPORT MMRESULT mixerGetDevCapsA(uintptr_t id, void *caps, uint32_t size) ALIAS(mixerGetDevCaps);
EXPORT MMRESULT mixerGetDevCapsW(uintptr_t id, void *caps, uint32_t size) ALIAS(mixerGetDevCaps);

EXPORT MMRESULT mixerGetID(uintptr_t h, uint32_t *id, uint32_t flags)
{
    (void)h; (void)flags;
    if (id) *id = 0;
    return MMSYSERR_NODRIVER;
}

static MMRESULT mixer_none(uintptr_t h, void *p, uint32_t flags)
{
    (void)h; (void)p; (void)flags;
    return MMSYSERR_NODRIVER;
}

EXPORT MMRESULT mixerGetLineInfo(uintptr_t h, void *line, uint32_t flags) { return mixer_none(h, line, flags); }
EXPORT MMRESULT mixerGetLineInfoA(uintptr_t h, void *line, uint32_t flags) ALIAS(mixerGetLineInfo);
EXPORT MMRESULT mixerGetLineInfoW(uintptr_t h, void *line, uint32_t flags) ALIAS(mixerGetLineInfo);
EXPORT MMRESULT mixerGetLineControls(uintptr_t h, void *lc, uint32_t flags) { return mixer_none(h, lc, flags); }
EXPORT MMRESULT mixerGetLineControlsA(uintptr_t h, void *lc, uint32_t flags) ALIAS(mixerGetLineControls);
EXPORT MMRESULT mixerGetLineControlsW(uintptr_t h, void *lc, uint32_t flags) ALIAS(mixerGetLineControls);
EXPORT MMRESULT mixerGetControlDetails(uintptr_t h, void *cd, uint32_t flags) { return mixer_none(h, cd, flags); }
EXPORT MMRESULT mixerGetControlDetailsA(uintptr_t h, void *cd, uint32_t flags) ALIAS(mixerGetControlDetails);
EXPORT MMRESULT mixerGetControlDetailsW(uintptr_t h, void *cd, uint32_t flags) ALIAS(mixerGetControlDetails);
EXPORT MMRESULT mixerSetControlDetails(uintptr_t h, void *cd, uint32_t flags) { return mixer_none(h, cd, flags); }

