/*
 * okapi64.c - stand-in for okapi64.dll, the capture board's driver library.
 * No board or driver exists here. This library simulates two boards in memory so that the
 * demo program runs: a synthetic video source (a fixed colour pattern with a marker that
 * moves every frame), a frame store, a screen surface and a monitor output, all 24-bit RGB,
 * an input and an output LUT, and one 16 MiB buffer shared by both boards. Image files
 * (.bmp, .seq, .raw) and config files are really read and written. Only the functions the
 * program calls are exported.
 * Build: gcc -shared -fPIC -pthread -o libokapi64.so okapi64.c
 */
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <time.h>
#include <unistd.h>

#define BUFSIZE (16L << 20)
#define RATE 25
#define SEQMAGIC 0x31514553	/* "SEQ1" */
#define CFGMAGIC "okapi64 stand-in config 1"

enum { MONITOR = -3, FRAME, SCREEN, VIDEO, BUFFER };
enum { VIDEOPAR, CAPTUREPAR, DEVICEPAR, CONVERTPAR };
enum { CAPTURE, PLAYBACK, BYBUFFER };
enum { ERR_NOERROR = 0, ERR_NOTFOUNDBOARD = 1, ERR_OPERATEFAILED = 10, ERR_FORMNOTSUPPORT = 14 };

typedef struct { int left, top, right, bottom; } RECT;
typedef struct {
	short iType, iWidth, iHeight, iBitCount, iFormType, lBlockStep, iHiStep, lTotal, iHiTotal, iInterval;
	unsigned char *lpBits;
	void *lpExtra;
} BLOCKINFO;
typedef struct {
	unsigned short wRawFlag, wPixBits;
	unsigned int dwWidth, dwHeight, dwOffset;
	unsigned char bByteOrder, reserved2;
	unsigned short reserved3;
} RAWFILEPARAM;
typedef struct {
	int iBoardTYPECode, iBoardIdentCode, iBoardRankCode;
	char szBoardName[24], szSubDrvName[88];
	unsigned int dwSpecCaps;
} OKDEVTYPE_C;

/* w x h pixels of 24 or 32 bits, rows stride bytes apart (negative: bottom-up) */
typedef struct { unsigned char *p; int w, h, bits; long stride; } SURF;

typedef struct board {
	int no;
	long par[4][32];
	RECT rc[5];		/* by target + 3 */
	unsigned char *mem[3];	/* MONITOR, FRAME, SCREEN */
	unsigned char inlut[256 * 3], outlut[256 * 3];
	int mask;
	int (*begin)(struct board *), (*end)(struct board *);
	int (*proc)(struct board *, long);
	long counter;
	pthread_t th;
	int th_on, kind, tgt;
	volatile int stop, running;
	long start, num;
} BOARD;

static OKDEVTYPE_C devs[2] = {
	{ 4210, 0, 0, "OK_MC10A", "okapi64 stand-in", 0 },
	{ 1060, 1, 0, "OK_M60", "okapi64 stand-in", 0 },
};
static const int vw[2] = { 768, 640 }, vh[2] = { 576, 480 };
static BOARD boards[2];
static unsigned char *buf;
static int lasterr;

long okSetTargetRect(BOARD *b, int t, RECT *r);
long okStopCapture(BOARD *b);

static unsigned char *buffer(void)
{
	if (!buf)
		buf = calloc(1, BUFSIZE);
	return buf;
}

static long stride_of(int w, int bits)
{
	return ((long)w * bits + 31) / 32 * 4;
}

static long frames(BOARD *b)
{
	RECT *r = &b->rc[BUFFER + 3];
	return BUFSIZE / (stride_of(r->right - r->left, 24) * (r->bottom - r->top));
}

/* describes frame n of a target, or of a BLOCKINFO passed in its place */
static int surf(BOARD *b, long t, long n, SURF *s)
{
	int c = (int)t;

	if (c < MONITOR || c > BUFFER) {
		BLOCKINFO *k = (BLOCKINFO *)t;
		long step = (unsigned short)k->lBlockStep | (long)(unsigned short)k->iHiStep << 16;
		s->w = k->iWidth;
		s->h = abs(k->iHeight);
		s->bits = k->iBitCount;
		s->stride = stride_of(s->w, s->bits);
		s->p = k->lpBits + n * step;
		return k->lpBits && (s->bits == 24 || s->bits == 32) && (step || !n);
	}
	s->w = b->rc[c + 3].right - b->rc[c + 3].left;
	s->h = b->rc[c + 3].bottom - b->rc[c + 3].top;
	s->bits = 24;
	s->stride = stride_of(s->w, 24);
	if (c == BUFFER) {
		s->p = buffer() + n * s->stride * s->h;
		return n >= 0 && n < frames(b);
	}
	s->p = c == VIDEO ? NULL : b->mem[c + 3];
	return s->p && !n;
}

/* copies the common part of s into d, converting the pixel size */
static void conv(SURF *d, SURF *s)
{
	int x, y, w = d->w < s->w ? d->w : s->w, h = d->h < s->h ? d->h : s->h;
	int db = d->bits / 8, sb = s->bits / 8;

	for (y = 0; y < h; y++) {
		unsigned char *p = d->p + y * d->stride, *q = s->p + y * s->stride;
		if (db == sb)
			memmove(p, q, (size_t)w * db);
		else
			for (x = 0; x < w; x++) {
				memcpy(p + x * db, q + x * sb, 3);
				if (db == 4)
					p[x * 4 + 3] = 0;
			}
	}
}

static void lut(SURF *d, const unsigned char *t)
{
	int x, y, k;

	for (y = 0; y < d->h; y++)
		for (x = 0; x < d->w; x++)
			for (k = 0; k < 3; k++) {
				unsigned char *p = d->p + y * d->stride + x * (d->bits / 8) + k;
				*p = t[*p * 3 + k];
			}
}

/* the next frame of the synthetic source, through the input LUT */
static void grab(BOARD *b, long t, long n)
{
	int x, y, k, w = vw[b->no], h = vh[b->no];
	long mx = b->counter++ * 16 % (w - 16);
	SURF d;

	if (!surf(b, t, n, &d))
		return;
	for (y = 0; y < h && y < d.h; y++)
		for (x = 0; x < w && x < d.w; x++) {
			unsigned char px[3], *p = d.p + y * d.stride + x * (d.bits / 8);
			px[0] = x * 255 / (w - 1);
			px[1] = y * 255 / (h - 1);
			px[2] = ((x >> 5) + (y >> 5)) & 1 ? 200 : 60;
			if (y < 16 && x >= mx && x < mx + 16)
				px[0] = px[1] = px[2] = 255;
			for (k = 0; k < 3; k++)
				p[k] = b->inlut[px[k] * 3 + k];
		}
	if ((int)t == MONITOR)
		lut(&d, b->outlut);
}

static long copy(BOARD *b, long dst, long first, long src, long start, long num)
{
	SURF d, s;
	long i;

	for (i = 0; i < num && surf(b, dst, first + i, &d) && surf(b, src, start + i, &s); i++) {
		conv(&d, &s);
		if ((int)dst == MONITOR)
			lut(&d, b->outlut);
	}
	return i;
}

static void *run(void *arg)
{
	BOARD *b = arg;
	long i, n;

	if (b->kind == BYBUFFER && b->begin)
		b->begin(b);
	for (i = 0; !b->stop && (!b->num || i < b->num); i++) {
		if (i)
			usleep(1000000 / RATE);
		n = b->tgt == BUFFER && b->num ? b->start + i : b->start;
		if (b->kind == CAPTURE)
			grab(b, b->tgt, n);
		else if (b->kind == PLAYBACK)
			copy(b, MONITOR, 0, b->tgt, n, 1);
		else {
			grab(b, BUFFER, b->start + i % 2);
			if (b->proc)
				b->proc(b, b->start + i % 2);
		}
	}
	if (b->kind == BYBUFFER && b->end)
		b->end(b);
	b->running = 0;
	return NULL;
}

static long job(BOARD *b, int kind, long t, long start, long num)
{
	SURF s;

	okStopCapture(b);
	if (!surf(b, t, start, &s))
		return 0;
	if (num == 1 && kind == CAPTURE) {
		grab(b, t, start);
		return 1;
	}
	b->kind = kind;
	b->tgt = (int)t;
	b->start = start;
	b->num = num;
	b->stop = 0;
	b->running = 1;
	b->th_on = !pthread_create(&b->th, NULL, run, b);
	return b->th_on;
}

static long param(BOARD *b, int g, int w, long v)
{
	RECT *r = &b->rc[BUFFER + 3];
	long old;

	if (w < 0 || w >= 32)
		return -1;
	if (g == CAPTUREPAR && w == 6) {	/* CAPTURE_BUFBLOCKSIZE */
		RECT n = { 0, 0, v & 0xffff, v >> 16 & 0xffff };
		old = (r->right - r->left) | (long)(r->bottom - r->top) << 16;
		if (v != -1)
			okSetTargetRect(b, BUFFER, &n);
		return old;
	}
	old = b->par[g][w];
	if (v != -1)
		b->par[g][w] = v;
	return old;
}

static int fill(unsigned char *t, const unsigned char *lutab, int start, int num)
{
	if (!lutab)
		return 8;
	if (start < 0 || num < 0 || start + num > 256)
		return -1;
	memcpy(t + start * 3, lutab, (size_t)num * 3);
	return num;
}

static int ext(const char *name)
{
	const char *e = strrchr(name, '.');

	if (!e)
		return 0;
	return !strcasecmp(e, ".bmp") ? 1 : !strcasecmp(e, ".seq") ? 2 : !strcasecmp(e, ".raw") ? 3 : 0;
}

static int get32(const unsigned char *p)
{
	int v;
	memcpy(&v, p, 4);
	return v;
}

static void put32(unsigned char *p, int v)
{
	memcpy(p, &v, 4);
}

/* opens an image file and describes its pages in f; NULL when it can't be read */
static FILE *openimg(BOARD *b, const char *name, RAWFILEPARAM *raw, SURF *f, long *off, long *pages)
{
	FILE *fp = fopen(name, "rb");
	unsigned char h[54];
	int k = ext(name);
	long size;

	if (!fp)
		return NULL;
	fseek(fp, 0, SEEK_END);
	size = ftell(fp);
	rewind(fp);
	f->w = 0;
	if (k == 1 && fread(h, 54, 1, fp) == 1 && h[0] == 'B' && h[1] == 'M' && !get32(h + 30)) {
		f->w = get32(h + 18);
		f->h = get32(h + 22);
		f->bits = h[28];
		f->stride = stride_of(f->w, f->bits);
		*off = get32(h + 10);
		*pages = 1;
		if (f->h > 0)	/* bottom-up rows */
			f->stride = -f->stride;
		f->h = abs(f->h);
	} else if (k == 2 && fread(h, 20, 1, fp) == 1 && get32(h) == SEQMAGIC) {
		f->w = get32(h + 4);
		f->h = get32(h + 8);
		f->bits = get32(h + 12);
		f->stride = stride_of(f->w, f->bits);
		*off = 20;
		*pages = get32(h + 16);
	} else if (k == 3) {
		RAWFILEPARAM r = { 0 };
		RECT *rc = &b->rc[BUFFER + 3];
		if (raw && raw->wPixBits)
			r = *raw;
		else {
			r.wPixBits = 24;
			r.dwWidth = rc->right - rc->left;
			r.dwHeight = rc->bottom - rc->top;
			if (raw)
				*raw = r;
		}
		f->w = r.dwWidth;
		f->h = r.dwHeight;
		f->bits = r.wPixBits;
		f->stride = (long)f->w * f->bits / 8;	/* rows unpadded */
		*off = r.dwOffset;
		*pages = f->w > 0 && f->h > 0 ? (size - *off) / (f->stride * f->h) : 0;
	}
	if (f->w <= 0 || f->w > 32767 || f->h <= 0 || f->h > 32767 || (f->bits != 24 && f->bits != 32)) {
		fclose(fp);
		return NULL;
	}
	return fp;
}

/* driver and boards */

int okGetImageDevice(OKDEVTYPE_C **info, void *lParam)
{
	if (info)
		*info = devs;
	return 2;
}

void *okGetAvailBuffer(void **lpLinear, unsigned long *dwSize)
{
	*lpLinear = buffer();
	*dwSize = BUFSIZE;
	return buf;
}

int okSetNTDriver(int bCmd)
{
	return 1;
}

int okGetLastError(void)
{
	return lasterr;
}

int okGetProgramInfo(int item, char *s, int size)
{
	const char *t = item == 1 ? "okapi64 stand-in" : item == 2 ? "1.0 (stand-in)" : item == 8 ? "no driver, stand-in" : "";

	snprintf(s, size, "%s", t);
	return (int)strlen(t);
}

unsigned int okGetTickCount(void)
{
	struct timespec ts;

	clock_gettime(CLOCK_MONOTONIC, &ts);
	return (unsigned int)(ts.tv_sec * 1000 + ts.tv_nsec / 1000000);
}

BOARD *okOpenBoard(long *lIndex)
{
	long n = *lIndex == -1 ? 0 : *lIndex, size;
	BOARD *b;
	int i;

	if (n < 0 || n > 1) {
		lasterr = ERR_NOTFOUNDBOARD;
		return NULL;
	}
	*lIndex = n;
	b = &boards[n];
	okStopCapture(b);
	b->no = (int)n;
	memset(b->par, 0, sizeof b->par);
	b->par[CAPTUREPAR][3] = b->par[CAPTUREPAR][4] = b->par[CAPTUREPAR][5] = (24L << 16) | 1;	/* RGB888 */
	b->par[CAPTUREPAR][10] = 1;			/* CAPTURE_SAMPLEFIELD: whole frames */
	b->par[VIDEOPAR][15] = vh[n];			/* VIDEO_FRAMELINES */
	size = stride_of(vw[n], 24) * vh[n];
	for (i = 0; i < 5; i++) {
		RECT r = { 0, 0, vw[n], vh[n] };
		b->rc[i] = r;
	}
	for (i = 0; i < 3; i++) {
		if (!b->mem[i])
			b->mem[i] = malloc(size);
		memset(b->mem[i], 0, size);
	}
	for (i = 0; i < 256 * 3; i++)
		b->inlut[i] = b->outlut[i] = i / 3;
	b->mask = 0;
	b->begin = b->end = NULL;
	b->proc = NULL;
	buffer();
	lasterr = ERR_NOERROR;
	return b;
}

int okCloseBoardEx(BOARD *b, unsigned int dwSave)
{
	okStopCapture(b);
	return 1;
}

int okGetTypeCode(BOARD *b, long name)
{
	if (name == -4)
		return b->no;
	if (name == -7)
		return 0x0100;
	if (name)
		strcpy((char *)name, devs[b->no].szBoardName);
	return devs[b->no].iBoardTYPECode;
}

long okSetVideoParam(BOARD *b, int w, long v)
{
	return param(b, VIDEOPAR, w, v);
}

long okSetCaptureParam(BOARD *b, int w, long v)
{
	return param(b, CAPTUREPAR, w, v);
}

long okSetDeviceParam(BOARD *b, int w, long v)
{
	return param(b, DEVICEPAR, w, v);
}

long okSetConvertParam(BOARD *b, int w, long v)
{
	return param(b, CONVERTPAR, w, v);
}

int okGetSignalParam(BOARD *b, int w)
{
	switch (w) {
	case 1:	/* SIGNAL_VIDEOEXIST */
		return 1;
	case 3:	/* SIGNAL_SCANLINES */
		return vh[b->no];
	case 4:	/* SIGNAL_LINEFREQ, Hz */
		return vh[b->no] * RATE;
	case 5:	/* SIGNAL_FIELDFREQ */
		return 2 * RATE;
	case 6:	/* SIGNAL_FRAMEFREQ */
		return RATE;
	}
	return -1;
}

long okSetTargetRect(BOARD *b, int t, RECT *r)
{
	int w = r->right - r->left, h = r->bottom - r->top;

	if (t < MONITOR || t > BUFFER)
		return -1;
	if (r->right == -1 || r->bottom == -1)
		*r = b->rc[t + 3];
	else if (w > 0 && h > 0 && (t == BUFFER ? w <= 32767 && h <= 32767 && stride_of(w, 24) * h <= BUFSIZE
			: w <= vw[b->no] && h <= vh[b->no]))
		b->rc[t + 3] = *r;
	else
		return -1;
	return t == BUFFER ? frames(b) : 1;
}

long okGetBufferSize(BOARD *b, void **lpLinear, unsigned long *dwSize)
{
	*lpLinear = buffer();
	*dwSize = BUFSIZE;
	return frames(b);
}

void *okGetBufferAddr(BOARD *b, long n)
{
	SURF s;

	return surf(b, BUFFER, n, &s) ? s.p : NULL;
}

void *okGetTargetInfo(BOARD *b, long t, long n, short *wid, short *ht, long *stride)
{
	SURF s;

	if (!surf(b, t, n, &s))
		return NULL;
	*wid = s.w;
	*ht = s.h;
	*stride = s.stride;
	return s.p;
}

int okEnableMask(BOARD *b, int bMask)
{
	int old = b->mask;

	if (bMask != -1)
		b->mask = bMask;
	return old;
}

int okFillInputLUT(BOARD *b, const unsigned char *lutab, int start, int num)
{
	return fill(b->inlut, lutab, start, num);
}

int okFillOutLUT(BOARD *b, const unsigned char *lutab, int start, int num)
{
	return fill(b->outlut, lutab, start, num);
}

int okCaptureSequence(BOARD *b, long lStart, long lNoFrame)
{
	return -1;
}

void *okOpenStream(BOARD *b, unsigned int lParam)
{
	return NULL;
}

int okGetMemBlock(BOARD *b, unsigned int *dwEachSize, unsigned int *dwBlockNo)
{
	return 0;
}

/* capture, playback and copies */

int okTransferRect(BOARD *b, long dst, long first, long src, long start, long num)
{
	SURF d, s;

	if (!num)
		return surf(b, dst, first, &d) && surf(b, src, start, &s);
	return (int)copy(b, dst, first, src, start, num);
}

int okConvertRect(BOARD *b, long dst, long first, long src, long start, long num)
{
	return (int)copy(b, dst, first, src, start, num);
}

long okCaptureTo(BOARD *b, long dest, long start, long n)
{
	return job(b, CAPTURE, dest, start, n);
}

long okPlaybackFrom(BOARD *b, long src, long start, long n)
{
	return job(b, PLAYBACK, src, start, n);
}

long okGetCaptureStatus(BOARD *b, int bWait)
{
	if (b->th_on && (!b->running || (bWait && b->num))) {
		pthread_join(b->th, NULL);
		b->th_on = 0;
	}
	return b->th_on;
}

long okStopCapture(BOARD *b)
{
	b->stop = 1;
	if (b->th_on) {
		pthread_join(b->th, NULL);
		b->th_on = 0;
	}
	return 1;
}

int okSetSeqCallback(BOARD *b, void *begin, void *proc, void *end)
{
	b->begin = begin;
	b->proc = proc;
	b->end = end;
	return 1;
}

void *okCaptureByBuffer(BOARD *b, long dest, long start, long num)
{
	if (frames(b) < 2)
		return (void *)1;
	return job(b, BYBUFFER, dest, start, num) ? (void *)b->th : NULL;
}

/* files */

long okLoadImageFile(BOARD *b, const char *name, long first, long tgt, long start, long num)
{
	RAWFILEPARAM *raw = first > 0xffff ? (RAWFILEPARAM *)first : NULL;
	long page = raw ? 0 : first, off, pages, i, size;
	unsigned char *mem;
	SURF f, d;
	FILE *fp = openimg(b, name, raw, &f, &off, &pages);

	if (!fp)
		return -1;
	if ((int)tgt == BUFFER) {
		RECT r = { 0, 0, f.w, f.h };
		okSetTargetRect(b, BUFFER, &r);
	} else if (((int)tgt < MONITOR || (int)tgt > BUFFER) && !((BLOCKINFO *)tgt)->lpBits) {
		BLOCKINFO *k = (BLOCKINFO *)tgt;
		k->iWidth = f.w;
		k->iHeight = f.h;
		k->iBitCount = f.bits;
		fclose(fp);
		return pages;
	}
	size = labs(f.stride) * f.h;
	mem = malloc(size);
	fseek(fp, off + page * size, SEEK_SET);
	for (i = 0; i < num && page + i < pages && surf(b, tgt, start + i, &d) && fread(mem, size, 1, fp) == 1; i++) {
		f.p = f.stride < 0 ? mem + size + f.stride : mem;
		conv(&d, &f);
	}
	free(mem);
	fclose(fp);
	return i;
}

long okSaveImageFile(BOARD *b, const char *name, long first, long tgt, long start, long num)
{
	unsigned char h[54] = { 'B', 'M' }, *mem;
	int k = ext(name);
	long i, n, size;
	SURF s, f;
	FILE *fp;

	if (!k || !surf(b, tgt, start, &f) || !(fp = fopen(name, "wb")))
		return 0;
	for (n = 0; n < (k == 1 ? 1 : num) && surf(b, tgt, start + n, &s); n++)
		;
	f.stride = k == 3 ? (long)f.w * f.bits / 8 : stride_of(f.w, f.bits);
	size = f.stride * f.h;
	if (k == 1) {
		put32(h + 2, 54 + size);
		put32(h + 10, 54);
		put32(h + 14, 40);
		put32(h + 18, f.w);
		put32(h + 22, f.h);
		h[26] = 1;
		h[28] = f.bits;
		put32(h + 34, size);
		fwrite(h, 54, 1, fp);
		f.stride = -f.stride;	/* bottom-up rows */
	} else if (k == 2) {
		put32(h, SEQMAGIC);
		put32(h + 4, f.w);
		put32(h + 8, f.h);
		put32(h + 12, f.bits);
		put32(h + 16, n);
		fwrite(h, 20, 1, fp);
	}
	mem = calloc(1, size);
	f.p = f.stride < 0 ? mem + size + f.stride : mem;
	for (i = 0; i < n && surf(b, tgt, start + i, &s); i++) {
		conv(&f, &s);
		fwrite(mem, size, 1, fp);
	}
	free(mem);
	return fclose(fp) ? 0 : n;
}

int okSaveConfigFile(BOARD *b, const char *name)
{
	FILE *fp = fopen(name, "w");
	int g, i;

	if (!fp)
		return 0;
	fprintf(fp, "%s\n", CFGMAGIC);
	for (g = 0; g < 4; g++)
		for (i = 0; i < 32; i++)
			fprintf(fp, "param %d %d %ld\n", g, i, param(b, g, i, -1));
	for (i = 0; i < 5; i++)
		fprintf(fp, "rect %d %d %d %d %d\n", i - 3, b->rc[i].left, b->rc[i].top, b->rc[i].right, b->rc[i].bottom);
	return !fclose(fp);
}

int okLoadConfigFile(BOARD *b, const char *name)
{
	FILE *fp = fopen(name, "r");
	char line[128];
	int g, i;
	long v;
	RECT r;

	if (!fp) {
		lasterr = ERR_OPERATEFAILED;
		return 0;
	}
	if (!fgets(line, sizeof line, fp) || strcmp(line, CFGMAGIC "\n")) {
		fclose(fp);
		lasterr = ERR_FORMNOTSUPPORT;
		return 0;
	}
	while (fgets(line, sizeof line, fp))
		if (sscanf(line, "param %d %d %ld", &g, &i, &v) == 3 && g >= 0 && g < 4)
			param(b, g, i, v);
		else if (sscanf(line, "rect %d %d %d %d %d", &i, &r.left, &r.top, &r.right, &r.bottom) == 5)
			okSetTargetRect(b, i, &r);
	fclose(fp);
	lasterr = ERR_NOERROR;
	return 1;
}
