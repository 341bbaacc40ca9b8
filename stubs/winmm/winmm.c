/*
 * Stand-in for the Windows audio output (winmm.dll) that NAudio's WaveOut calls: built as
 * libwinmm.so beside NAudio.dll. It plays nothing. Each buffer written is held, on the device's own
 * thread, for the time it would sound (its length / the format's average bytes per second); then
 * its header is marked done and the callback gets WOM_DONE, so NAudio refills it and the stream's
 * position runs in real time. Only CALLBACK_FUNCTION is supported. A closed device stays allocated,
 * and every later call with its handle returns MMSYSERR_INVALHANDLE, as NAudio's finalizers may
 * still call after the close.
 */
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <time.h>

#define WHDR_DONE 0x01
#define WHDR_PREPARED 0x02
#define WHDR_INQUEUE 0x10
#define WOM_DONE 0x3BD
#define MMSYSERR_NOERROR 0
#define MMSYSERR_INVALHANDLE 5
#define MMSYSERR_INVALPARAM 11
#define MAX_QUEUED 64

typedef struct {
	char *lpData;
	uint32_t dwBufferLength, dwBytesRecorded;
	uintptr_t dwUser;
	uint32_t dwFlags, dwLoops;
	void *lpNext;
	uintptr_t reserved;
} WAVEHDR;

typedef struct {
	uint16_t wFormatTag, nChannels;
	uint32_t nSamplesPerSec, nAvgBytesPerSec;
	uint16_t nBlockAlign, wBitsPerSample, cbSize;
} __attribute__((packed)) WAVEFORMATEX;

typedef void (*WaveOutProc)(void *device, uint32_t message, uintptr_t instance, uintptr_t param1, uintptr_t param2);

typedef struct {
	pthread_mutex_t lock;
	pthread_cond_t changed;
	pthread_t thread;
	WaveOutProc callback;
	uintptr_t instance;
	uint32_t bytes_per_second;
	WAVEHDR *queue[MAX_QUEUED];
	int head, count;
	int paused, closing;
	unsigned long generation;    /* changes on reset: the buffer being played is dropped */
	WAVEHDR *in_callback;        /* the header whose callback runs on the device's thread */
} Device;

static void mark_done(WAVEHDR *header)
{
	header->dwFlags = (header->dwFlags & ~WHDR_INQUEUE) | WHDR_DONE;
}

static void *play(void *arg)
{
	Device *d = arg;
	pthread_mutex_lock(&d->lock);
	for (;;) {
		while (!d->closing && (d->count == 0 || d->paused))
			pthread_cond_wait(&d->changed, &d->lock);
		if (d->closing)
			break;
		WAVEHDR *header = d->queue[d->head];
		unsigned long generation = d->generation;
		/* Nanoseconds this buffer sounds for; paused time does not count. */
		int64_t left = d->bytes_per_second ? (int64_t)header->dwBufferLength * 1000000000LL / d->bytes_per_second : 0;
		while (left > 0 && !d->closing && d->generation == generation) {
			if (d->paused) {
				pthread_cond_wait(&d->changed, &d->lock);
				continue;
			}
			struct timespec start, now, until;
			clock_gettime(CLOCK_MONOTONIC, &start);
			int64_t slice = left < 10000000 ? left : 10000000;
			until.tv_sec = start.tv_sec + (start.tv_nsec + slice) / 1000000000;
			until.tv_nsec = (start.tv_nsec + slice) % 1000000000;
			pthread_mutex_unlock(&d->lock);
			clock_nanosleep(CLOCK_MONOTONIC, TIMER_ABSTIME, &until, NULL);
			pthread_mutex_lock(&d->lock);
			clock_gettime(CLOCK_MONOTONIC, &now);
			left -= (now.tv_sec - start.tv_sec) * 1000000000LL + (now.tv_nsec - start.tv_nsec);
		}
		if (d->closing)
			break;
		if (d->generation != generation || d->count == 0 || d->queue[d->head] != header)
			continue;
		d->head = (d->head + 1) % MAX_QUEUED;
		d->count--;
		mark_done(header);
		/* The callback writes the next buffer straight back, so it runs without the lock. */
		d->in_callback = header;
		pthread_mutex_unlock(&d->lock);
		d->callback(d, WOM_DONE, d->instance, (uintptr_t)header, 0);
		pthread_mutex_lock(&d->lock);
		d->in_callback = NULL;
		pthread_cond_broadcast(&d->changed);
	}
	pthread_mutex_unlock(&d->lock);
	return NULL;
}

uint32_t waveOutOpen(Device **handle, uintptr_t device_id, const WAVEFORMATEX *format, uintptr_t callback, uintptr_t instance, uint32_t flags)
{
	if (!handle || !format || !callback)
		return MMSYSERR_INVALPARAM;
	Device *d = calloc(1, sizeof(Device));
	pthread_mutex_init(&d->lock, NULL);
	pthread_cond_init(&d->changed, NULL);
	d->callback = (WaveOutProc)callback;
	d->instance = instance;
	d->bytes_per_second = format->nAvgBytesPerSec;
	pthread_create(&d->thread, NULL, play, d);
	*handle = d;
	return MMSYSERR_NOERROR;
}

/* Takes the device's lock; returns 0 when the device is open, else MMSYSERR_INVALHANDLE unlocked. */
static uint32_t lock_open(Device *d)
{
	pthread_mutex_lock(&d->lock);
	if (!d->closing)
		return MMSYSERR_NOERROR;
	pthread_mutex_unlock(&d->lock);
	return MMSYSERR_INVALHANDLE;
}

uint32_t waveOutPrepareHeader(Device *d, WAVEHDR *header, uint32_t size)
{
	if (lock_open(d))
		return MMSYSERR_INVALHANDLE;
	header->dwFlags = (header->dwFlags | WHDR_PREPARED) & ~WHDR_DONE;
	pthread_mutex_unlock(&d->lock);
	return MMSYSERR_NOERROR;
}

uint32_t waveOutUnprepareHeader(Device *d, WAVEHDR *header, uint32_t size)
{
	if (lock_open(d))
		return MMSYSERR_INVALHANDLE;
	while (d->in_callback == header)
		pthread_cond_wait(&d->changed, &d->lock);
	header->dwFlags &= ~WHDR_PREPARED;
	pthread_mutex_unlock(&d->lock);
	return MMSYSERR_NOERROR;
}

uint32_t waveOutWrite(Device *d, WAVEHDR *header, uint32_t size)
{
	if (lock_open(d))
		return MMSYSERR_INVALHANDLE;
	if (d->count == MAX_QUEUED) {
		pthread_mutex_unlock(&d->lock);
		return MMSYSERR_INVALPARAM;
	}
	header->dwFlags = (header->dwFlags & ~WHDR_DONE) | WHDR_INQUEUE;
	d->queue[(d->head + d->count) % MAX_QUEUED] = header;
	d->count++;
	pthread_cond_broadcast(&d->changed);
	pthread_mutex_unlock(&d->lock);
	return MMSYSERR_NOERROR;
}

static uint32_t set_paused(Device *d, int paused)
{
	if (lock_open(d))
		return MMSYSERR_INVALHANDLE;
	d->paused = paused;
	pthread_cond_broadcast(&d->changed);
	pthread_mutex_unlock(&d->lock);
	return MMSYSERR_NOERROR;
}

uint32_t waveOutPause(Device *d)
{
	return set_paused(d, 1);
}

uint32_t waveOutRestart(Device *d)
{
	return set_paused(d, 0);
}

/* Hands every queued buffer back done, on the caller's thread, without waiting for the device's. */
uint32_t waveOutReset(Device *d)
{
	WAVEHDR *returned[MAX_QUEUED];
	if (lock_open(d))
		return MMSYSERR_INVALHANDLE;
	int count = d->count;
	for (int i = 0; i < count; i++) {
		returned[i] = d->queue[(d->head + i) % MAX_QUEUED];
		mark_done(returned[i]);
	}
	d->head = d->count = 0;
	d->paused = 0;
	d->generation++;
	pthread_cond_broadcast(&d->changed);
	pthread_mutex_unlock(&d->lock);
	for (int i = 0; i < count; i++)
		d->callback(d, WOM_DONE, d->instance, (uintptr_t)returned[i], 0);
	return MMSYSERR_NOERROR;
}

uint32_t waveOutClose(Device *d)
{
	if (lock_open(d))
		return MMSYSERR_INVALHANDLE;
	d->closing = 1;
	pthread_cond_broadcast(&d->changed);
	pthread_mutex_unlock(&d->lock);
	pthread_join(d->thread, NULL);
	return MMSYSERR_NOERROR;
}
