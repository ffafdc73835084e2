/*
 * Stand-in for the FTDI D2XX driver library (FTD2XX.dll) and for Kernel32.dll GetTickCount, as
 * src/SolnoRel/deviceUSB.cs and communication.cs import them. Written from those callers and from
 * STORAGE_DEVICE.cs, LOG.cs and the packet*.cs classes.
 *
 * The attached loggers are the files of the folder named by the environment variable
 * FTD2XX_STANDIN, read again at every device count (FT_ListDevices number-only): a file NAME.bin
 * is one unit whose USB description is NAME (FLI, SRI or TMS). Bytes written to a unit are decoded
 * as the frames communication.cs sends; each good frame gets a reply frame of the same type, read
 * back through FT_Read.
 *
 * A unit whose file is removed is unplugged: it no longer answers.
 *
 * FLI / SRI: NAME.bin is the log memory, consecutive 4608-byte log slots (the image LOG.GetData
 * decodes); the profile image written by Setprofile goes to NAME.profile.
 * TMS: NAME.bin holds logs one after another, each: UInt32 serial, 8 name bytes, UInt32 expiry
 * month, UInt32 n, then n records of UInt32 seconds since 2000 and a float value.
 */
#include <dirent.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

#define FT_OK 0
#define FT_INVALID_HANDLE 1
#define FT_DEVICE_NOT_FOUND 2
#define FT_DEVICE_NOT_OPENED 3
#define FT_INVALID_PARAMETER 6

#define FT_LIST_NUMBER_ONLY 0x80000000u
#define FT_LIST_BY_INDEX 0x40000000u
#define FT_OPEN_BY_DESCRIPTION 0x00000002u
#define FT_PURGE_RX 1
#define FT_PURGE_TX 2

#define MAX_UNITS 16
#define MAX_HANDLES 32
#define MAX_CONTENT 1058          /* packet.MAX_CONTENT_SIZE */
#define SLOT_SIZE 4608            /* one FLI log: nine 512-byte blocks */
#define FLI_SLOTS 32              /* log slots of an FLI unit's memory */
#define PROFILE_SIZE 1056         /* six 176-byte MEM_WRITE chunks */
#define SECONDS_1970_2000 946684800L
#define TMS_STEP 600              /* TMS acquisition step, seconds */

typedef struct {
	uint8_t dest, source, type;
	uint16_t size, sequence;
	uint8_t content[MAX_CONTENT];
} packet;

typedef struct {
	int used;
	char path[1024], name[64];
	uint32_t readTimeout;
	long clockOffset;             /* unit clock minus host clock, seconds */
	/* frame decoder (bytes from the host) */
	int inFrame, marker, count;
	uint8_t frame[9 + MAX_CONTENT];
	/* reply bytes waiting for FT_Read */
	uint8_t out[4 * (9 + MAX_CONTENT)];
	uint32_t outHead, outLength;
	/* frame encoder state */
	uint32_t sum1, sum2;
	uint8_t escape;
} unit;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static char unitPath[MAX_UNITS][1024], unitName[MAX_UNITS][64];
static int unitCount = -1;        /* -1: folder not read yet */
static unit handles[MAX_HANDLES];

static int compareNames(const void *a, const void *b) { return strcmp(*(char * const *)a, *(char * const *)b); }

/* Reads the unit files of $FTD2XX_STANDIN (sorted by name, so device numbers are stable). */
static void scanUnits(void)
{
	const char *folder = getenv("FTD2XX_STANDIN");
	char *names[MAX_UNITS];
	int n = 0;
	unitCount = 0;
	if (folder == NULL || folder[0] == 0) return;
	DIR *d = opendir(folder);
	if (d == NULL) return;
	struct dirent *e;
	while ((e = readdir(d)) != NULL && n < MAX_UNITS) {
		size_t l = strlen(e->d_name);
		if (l > 4 && l < 64 && strcmp(e->d_name + l - 4, ".bin") == 0) names[n++] = strdup(e->d_name);
	}
	closedir(d);
	qsort(names, n, sizeof(char *), compareNames);
	for (int i = 0; i < n; i++) {
		snprintf(unitPath[i], sizeof unitPath[i], "%s/%s", folder, names[i]);
		snprintf(unitName[i], sizeof unitName[i], "%.*s", (int)strlen(names[i]) - 4, names[i]);
		free(names[i]);
	}
	unitCount = n;
}

static unit *getUnit(uint32_t h) { return (h >= 1 && h <= MAX_HANDLES && handles[h - 1].used) ? &handles[h - 1] : NULL; }

static uint32_t clock2000(unit *u) { return (uint32_t)(time(NULL) - SECONDS_1970_2000 + u->clockOffset); }

static uint16_t get16(const uint8_t *p) { return (uint16_t)(p[0] | p[1] << 8); }
static uint32_t get32(const uint8_t *p) { return p[0] | p[1] << 8 | p[2] << 16 | (uint32_t)p[3] << 24; }
static void put16(uint8_t *p, uint16_t v) { p[0] = (uint8_t)v; p[1] = (uint8_t)(v >> 8); }
static void put32(uint8_t *p, uint32_t v) { put16(p, (uint16_t)v); put16(p + 2, (uint16_t)(v >> 16)); }

/* Reads a whole file; returns its length (0 when missing), *data to be freed. */
static long readFile(const char *path, uint8_t **data)
{
	FILE *f = fopen(path, "rb");
	long l = 0;
	*data = NULL;
	if (f == NULL) return 0;
	if (fseek(f, 0, SEEK_END) == 0 && (l = ftell(f)) > 0) {
		*data = malloc(l);
		fseek(f, 0, SEEK_SET);
		if (fread(*data, 1, l, f) != (size_t)l) l = 0;
	}
	fclose(f);
	return l;
}

static void truncateFile(const char *path)
{
	FILE *f = fopen(path, "wb");
	if (f != NULL) fclose(f);
}

/* ---- Frame encoding: the scheme of communication.putPacket ---- */

static void putRaw(unit *u, uint8_t b)
{
	if (u->outLength < sizeof u->out) u->out[(u->outHead + u->outLength++) % sizeof u->out] = b;
}

static void putEncoded(unit *u, uint8_t b)
{
	u->sum1 += b; if (u->sum1 >= 255) u->sum1 -= 255;
	u->sum2 += u->sum1; if (u->sum2 >= 255) u->sum2 -= 255;
	if (b >= 254) {
		/* 254 then an escape byte of 2-bit codes (1 = 254, 2 = 255), flushed when full */
		if (u->escape == 0) putRaw(u, 254);
		u->escape = (uint8_t)(u->escape << 2 | ((b & 3) - 1));
		if (u->escape & 192) { putRaw(u, u->escape); u->escape = 0; }
	} else {
		if (u->escape != 0) { putRaw(u, u->escape); u->escape = 0; }
		putRaw(u, b);
	}
}

static void sendPacket(unit *u, const packet *p)
{
	uint8_t header[7] = { p->dest, p->source, p->type };
	put16(header + 3, p->size);
	put16(header + 5, p->sequence);
	u->sum1 = u->sum2 = 0;
	u->escape = 0;
	putRaw(u, 255);
	for (int i = 0; i < 7; i++) putEncoded(u, header[i]);
	for (int i = 0; i < p->size; i++) putEncoded(u, p->content[i]);
	uint32_t t = u->sum1 + u->sum2;
	if (t >= 255) t -= 255;
	uint8_t c2 = (uint8_t)u->sum2;
	putEncoded(u, (uint8_t)(255 - t));
	putEncoded(u, c2);
	if (u->escape != 0) putRaw(u, u->escape);
}

/* ---- The units ---- */

static void profilePath(unit *u, char *path, size_t size)
{
	snprintf(path, size, "%.*s.profile", (int)strlen(u->path) - 4, u->path);
}

/* FLI / SRI: answers the packet in place (same type and sequence). */
static void answerFLI(unit *u, packet *p)
{
	uint8_t *data;
	long length = readFile(u->path, &data);
	switch (p->type) {
	case 0x01: /* UNIT_INFO: connect 0 (as asked), clock 1, address 5, name 6, firmware 22, logRec 28, logTot 30 */
		memset(p->content + 1, 0, 1053);
		put32(p->content + 1, clock2000(u));
		p->content[5] = 1;
		memcpy(p->content + 6, u->name, strlen(u->name) < 16 ? strlen(u->name) : 16);
		put16(p->content + 22, 0x0105);
		put16(p->content + 28, (uint16_t)(length / SLOT_SIZE));
		put16(p->content + 30, FLI_SLOTS);
		p->size = 1054;
		break;
	case 0x10: { /* MEM_READ: sequence 0x100 + 9 * slot + block, 512 bytes (erased memory reads 0xff) */
		long offset = (long)(p->sequence - 0x100) * 512;
		for (int i = 0; i < 512; i++)
			p->content[i] = (p->sequence >= 0x100 && offset + i < length) ? data[offset + i] : 0xff;
		p->size = 512;
		break;
	}
	case 0x14: case 0x15: case 0x16: { /* MEM_WRITE: profile chunk (sequence - 0x10) * 3 + type - 0x14 */
		long chunk = (long)(p->sequence - 0x10) * 3 + p->type - 0x14;
		char path[1100];
		profilePath(u, path, sizeof path);
		FILE *f = fopen(path, "r+b");
		if (f == NULL) f = fopen(path, "w+b");
		if (f != NULL && chunk >= 0 && chunk * 176 + p->size <= PROFILE_SIZE) {
			fseek(f, chunk * 176, SEEK_SET);
			fwrite(p->content, 1, p->size, f);
		}
		if (f != NULL) fclose(f);
		p->size = 0;
		break;
	}
	case 0x30: /* EPOCH: sets the clock */
		u->clockOffset = (long)get32(p->content) - (long)(time(NULL) - SECONDS_1970_2000);
		break;
	case 0x40: /* BANK_ERASE: check "_ERASE_", bank 8, error 9; banks 1..15 hold the logs, 0 the profile */
		if (memcmp(p->content, "_ERASE_", 8) != 0 || p->content[8] > 15) p->content[9] = 1;
		else {
			char path[1100];
			if (p->content[8] == 0) { profilePath(u, path, sizeof path); remove(path); }
			else truncateFile(u->path);
			p->content[9] = 0;
		}
		p->size = 10;
		break;
	default:
		p->type = 0xff;
		p->content[0] = 1;
		p->size = 1;
	}
	free(data);
}

/* TMS: finds log j of the file (offset of its header), or -1. */
static long tmsLog(const uint8_t *data, long length, uint32_t j, uint32_t serial, int bySerial)
{
	long o = 0;
	for (uint32_t i = 0; o + 20 <= length; i++) {
		if (bySerial ? get32(data + o) == serial : i == j) return o;
		o += 20 + 8L * get32(data + o + 16);
	}
	return -1;
}

static void answerTMS(unit *u, packet *p)
{
	uint8_t *data;
	long length = readFile(u->path, &data), o;
	switch (p->type) {
	case 0: { /* info: version 0, name 2, clock 34, next acquisition 38, step 46, logRec 50 */
		uint32_t now = clock2000(u), n = 0;
		memset(p->content, 0, 52);
		put16(p->content, 0x0102);
		memcpy(p->content + 2, u->name, strlen(u->name) < 31 ? strlen(u->name) : 31);
		put32(p->content + 34, now);
		put32(p->content + 38, now - now % TMS_STEP + TMS_STEP);
		put32(p->content + 46, TMS_STEP);
		while (tmsLog(data, length, n, 0, 0) >= 0) n++;
		put16(p->content + 50, (uint16_t)n);
		p->size = 52;
		break;
	}
	case 1: /* set clock */
		u->clockOffset = (long)get32(p->content) - (long)(time(NULL) - SECONDS_1970_2000);
		p->size = 0;
		break;
	case 2: /* log j: serial 4, name 8, expiry 16; one byte past the last log */
		o = tmsLog(data, length, get32(p->content), 0, 0);
		if (o < 0) { p->content[0] = 0; p->size = 1; break; }
		put32(p->content + 4, get32(data + o));
		memcpy(p->content + 8, data + o + 4, 8);
		put32(p->content + 16, get32(data + o + 12));
		p->size = 20;
		break;
	case 3: { /* samples of a log: count at 8; with a range [from, to) the records after 12 bytes */
		uint32_t serial = get32(p->content), n = 0, from = 0, to = 0;
		o = tmsLog(data, length, 0, serial, 1);
		if (o >= 0) n = get32(data + o + 16);
		if (p->size >= 12) { from = get32(p->content + 4); to = get32(p->content + 8); }
		if (to > n) to = n;
		if (to > from + (MAX_CONTENT - 12) / 8) to = from + (MAX_CONTENT - 12) / 8;
		put32(p->content + 4, from);
		put32(p->content + 8, n);
		p->size = 12;
		for (uint32_t i = from; i < to && o + 20 + 8L * (i + 1) <= length; i++, p->size += 8)
			memcpy(p->content + p->size, data + o + 20 + 8L * i, 8);
		break;
	}
	case 4: /* erase: 0xffffffff = all logs */
		if (get32(p->content) == 0xffffffffu) truncateFile(u->path);
		p->size = 0;
		break;
	default:
		p->type = 0xff;
		p->content[0] = 1;
		p->size = 1;
	}
	free(data);
}

/* ---- Frame decoding: the scheme of communication.getPacket ---- */

static void frameByte(unit *u, uint8_t b)
{
	u->frame[u->count++] = b;
	if (u->count == 7 && get16(u->frame + 3) > MAX_CONTENT) { u->inFrame = 0; return; }
	if (u->count < 9 || u->count != 9 + get16(u->frame + 3)) return;
	u->inFrame = 0;
	uint32_t s1 = 0, s2 = 0;
	for (int i = 0; i < u->count; i++) { s1 = (s1 + u->frame[i]) % 255; s2 = (s2 + s1) % 255; }
	if (s1 != 0 || s2 != 0) return;  /* damaged frame: no answer */
	if (access(u->path, F_OK) != 0) return;  /* file removed: unplugged, no answer */
	packet p;
	p.dest = 0xff;  /* to the master */
	p.source = 1;
	p.type = u->frame[2];
	p.size = get16(u->frame + 3);
	p.sequence = get16(u->frame + 5);
	memset(p.content, 0, sizeof p.content);
	memcpy(p.content, u->frame + 7, p.size);
	if (strcmp(u->name, "TMS") == 0) answerTMS(u, &p); else answerFLI(u, &p);
	sendPacket(u, &p);
}

static void receiveByte(unit *u, uint8_t b)
{
	if (b == 255) { u->inFrame = 1; u->count = 0; u->marker = 0; return; }
	if (!u->inFrame) return;
	if (b == 254) { u->marker = 1; return; }
	if (!u->marker) { frameByte(u, b); return; }
	u->marker = 0;
	for (int i = 0; i < 4 && u->inFrame; i++, b <<= 2)
		if ((b & 192) == 64) frameByte(u, 254);
		else if ((b & 192) == 128) frameByte(u, 255);
}

/* ---- Exported functions ---- */

uint32_t GetTickCount(void)
{
	struct timespec t;
	clock_gettime(CLOCK_MONOTONIC, &t);
	return (uint32_t)(t.tv_sec * 1000 + t.tv_nsec / 1000000);
}

uint32_t FT_ListDevices(void *pArg1, void *pArg2, uint32_t Flags)
{
	uint32_t r = FT_OK;
	pthread_mutex_lock(&lock);
	if (Flags & FT_LIST_NUMBER_ONLY) {
		scanUnits();
		*(uint32_t *)pArg1 = (uint32_t)unitCount;
	} else if ((Flags & FT_LIST_BY_INDEX) && (Flags & FT_OPEN_BY_DESCRIPTION)) {
		uintptr_t i = (uintptr_t)pArg1;
		if (unitCount < 0) scanUnits();
		if (i < (uintptr_t)unitCount) strcpy((char *)pArg2, unitName[i]);
		else r = FT_DEVICE_NOT_FOUND;
	} else r = FT_INVALID_PARAMETER;
	pthread_mutex_unlock(&lock);
	return r;
}

uint32_t FT_Open(int deviceNumber, uint32_t *pHandle)
{
	uint32_t r = FT_DEVICE_NOT_FOUND;
	pthread_mutex_lock(&lock);
	if (unitCount < 0) scanUnits();
	if (deviceNumber >= 0 && deviceNumber < unitCount && access(unitPath[deviceNumber], F_OK) == 0) {
		r = FT_DEVICE_NOT_OPENED;
		for (int h = 0; h < MAX_HANDLES; h++)
			if (!handles[h].used) {
				memset(&handles[h], 0, sizeof handles[h]);
				handles[h].used = 1;
				strcpy(handles[h].path, unitPath[deviceNumber]);
				strcpy(handles[h].name, unitName[deviceNumber]);
				*pHandle = (uint32_t)h + 1;
				r = FT_OK;
				break;
			}
	}
	pthread_mutex_unlock(&lock);
	return r;
}

uint32_t FT_Close(uint32_t ftHandle)
{
	pthread_mutex_lock(&lock);
	unit *u = getUnit(ftHandle);
	if (u != NULL) u->used = 0;
	pthread_mutex_unlock(&lock);
	return u != NULL ? FT_OK : FT_INVALID_HANDLE;
}

uint32_t FT_Write(uint32_t ftHandle, uint8_t *lpBuffer, uint32_t nBufferSize, uint32_t *lpBytesWritten)
{
	pthread_mutex_lock(&lock);
	unit *u = getUnit(ftHandle);
	if (u != NULL)
		for (uint32_t i = 0; i < nBufferSize; i++) receiveByte(u, lpBuffer[i]);
	*lpBytesWritten = u != NULL ? nBufferSize : 0;
	pthread_mutex_unlock(&lock);
	return u != NULL ? FT_OK : FT_INVALID_HANDLE;
}

/* Returns what the unit has sent; waits the read timeout when nothing is there. */
uint32_t FT_Read(uint32_t ftHandle, uint8_t *lpBuffer, uint32_t nBufferSize, uint32_t *lpBytesReturned)
{
	uint32_t n = 0, wait = 0;
	pthread_mutex_lock(&lock);
	unit *u = getUnit(ftHandle);
	if (u != NULL) {
		for (; n < nBufferSize && u->outLength > 0; n++, u->outLength--) {
			lpBuffer[n] = u->out[u->outHead];
			u->outHead = (u->outHead + 1) % sizeof u->out;
		}
		wait = n == 0 ? u->readTimeout : 0;
	}
	*lpBytesReturned = n;
	pthread_mutex_unlock(&lock);
	if (wait > 0) usleep(wait * 1000);
	return u != NULL ? FT_OK : FT_INVALID_HANDLE;
}

uint32_t FT_Purge(uint32_t ftHandle, uint32_t Mask)
{
	pthread_mutex_lock(&lock);
	unit *u = getUnit(ftHandle);
	if (u != NULL && (Mask & FT_PURGE_RX)) u->outLength = 0;
	if (u != NULL && (Mask & FT_PURGE_TX)) u->inFrame = 0;
	pthread_mutex_unlock(&lock);
	return u != NULL ? FT_OK : FT_INVALID_HANDLE;
}

uint32_t FT_SetTimeouts(uint32_t ftHandle, uint32_t ReadTimeout, uint32_t WriteTimeout)
{
	pthread_mutex_lock(&lock);
	unit *u = getUnit(ftHandle);
	if (u != NULL) u->readTimeout = ReadTimeout;
	pthread_mutex_unlock(&lock);
	return u != NULL ? FT_OK : FT_INVALID_HANDLE;
}

/* Line settings and signals have no effect on a file. */
static uint32_t checkHandle(uint32_t ftHandle)
{
	pthread_mutex_lock(&lock);
	uint32_t r = getUnit(ftHandle) != NULL ? FT_OK : FT_INVALID_HANDLE;
	pthread_mutex_unlock(&lock);
	return r;
}

uint32_t FT_ResetDevice(uint32_t ftHandle) { return checkHandle(ftHandle); }
uint32_t FT_SetBaudRate(uint32_t ftHandle, uint32_t BaudRate) { return checkHandle(ftHandle); }
uint32_t FT_SetDataCharacteristics(uint32_t ftHandle, uint8_t WordLength, uint8_t StopBits, uint8_t Parity) { return checkHandle(ftHandle); }
uint32_t FT_SetFlowControl(uint32_t ftHandle, uint16_t FlowControl, uint8_t XonChar, uint8_t XoffChar) { return checkHandle(ftHandle); }
uint32_t FT_ClrDtr(uint32_t ftHandle) { return checkHandle(ftHandle); }
uint32_t FT_SetDtr(uint32_t ftHandle) { return checkHandle(ftHandle); }
uint32_t FT_ClrRts(uint32_t ftHandle) { return checkHandle(ftHandle); }
uint32_t FT_SetRts(uint32_t ftHandle) { return checkHandle(ftHandle); }
uint32_t FT_SetBitMode(uint32_t ftHandle, uint8_t Mask, uint8_t Mode) { return checkHandle(ftHandle); }
