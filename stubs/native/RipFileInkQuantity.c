/*
 * Stand-in for RipFileInkQuantity.dll, which counts the ink drops of a RIP file on its own thread
 * and reports its progress (GeneralProgress messages: Start, Progress, End). It reads the job's
 * image data (stub.h) line by line and counts each colour's pixels by level, bitsPerPixel bits a
 * pixel from the high bits of each byte on: level 0 is no drop; with 1 bit, level 1 is a (fixed)
 * drop; with 2 bits, levels 1, 2 and 3 are a small, middle and big drop (SCalculateInkQuantity has
 * no counts for other depths).
 */
#include "stub.h"
#include "structs.h"
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

enum { GP_Start = 1, GP_End = 2, GP_Progress = 3 };   /* EGeneralProgressId */

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_t thread;
static volatile int running, aborting, counted;
static char job_path[1024];
static sc_rip_info job;
static int64_t drops[4];   /* SCalculateInkQuantity: bit1_fixed, bit2_small, bit2_middle, bit2_big */

static void count_line(const uint8_t *data)
{
    int bits = job.bitsPerPixel, mask = (1 << bits) - 1;
    int pixels = job.bytesPerLine * 8 / bits < job.width ? job.bytesPerLine * 8 / bits : job.width;
    for (int c = 0; c < job.colorCount; c++, data += job.bytesPerLine)
        for (int p = 0; p < pixels; p++) {
            int level = data[p * bits / 8] >> (8 - bits - p * bits % 8) & mask;
            if (level) drops[bits == 1 ? 0 : level]++;
        }
}

static void *count_proc(void *arg)
{
    int counting = (job.bitsPerPixel == 1 || job.bitsPerPixel == 2) && job.bytesPerLine > 0;
    size_t size = counting ? (size_t)job.colorCount * job.bytesPerLine : 0;
    uint8_t *line = malloc(size + 1);
    FILE *f = fopen(job_path, "rb");
    counting = counting && f && line && fseek(f, sizeof job, SEEK_SET) == 0;
    sc_post_progress(MSG_GeneralProgress, GP_Start, 0);
    for (int y = 0; y < job.height && !aborting; y++) {
        if (counting && fread(line, 1, size, f) == size) count_line(line);
        if (100LL * (y + 1) / job.height != 100LL * y / job.height)
            sc_post_progress(MSG_GeneralProgress, GP_Progress, (int32_t)(100LL * (y + 1) / job.height));
    }
    if (f) fclose(f);
    free(line);
    counted = !aborting;
    sc_post_progress(MSG_GeneralProgress, GP_End, counted ? 100 : 0);
    running = 0;
    return NULL;
}

EXPORT uint8_t RFIQ_CalculateInkQuantity_Start(const uint16_t *ripFileFullPath, int32_t subThreadCount)
{
    char path[1024];
    sc_rip_info info;
    if (!sc_rip_job_info(sc_path(ripFileFullPath, path, sizeof path), &info)) return 0;
    pthread_mutex_lock(&lock);
    if (running) {
        pthread_mutex_unlock(&lock);
        return 0;
    }
    if (thread) pthread_join(thread, NULL);
    running = 1;
    aborting = 0;
    counted = 0;
    snprintf(job_path, sizeof job_path, "%s", path);
    job = info;
    memset(drops, 0, sizeof drops);
    pthread_create(&thread, NULL, count_proc, NULL);
    pthread_mutex_unlock(&lock);
    return 1;
}

EXPORT uint8_t RFIQ_CalculateInkQuantity_Abort(void)
{
    if (running) aborting = 1;
    return 1;
}

EXPORT uint8_t RFIQ_CalculateInkQuantity_WaitExit(uint32_t timeout_ms)
{
    struct timespec t = { 0, 10 * 1000000L };
    for (uint32_t waited = 0; running; waited += 10) {
        if (waited >= timeout_ms) return 0;
        nanosleep(&t, NULL);
    }
    return 1;
}

/* SCalculateInkQuantity: bitsPerPixel, then the drop counts */
EXPORT uint8_t RFIQ_CalculateInkQuantity_Get(void *result)
{
    if (!result || !counted) return 0;
    memcpy(result, &job.bitsPerPixel, 4);
    memcpy((char *)result + 4, drops, sizeof drops);
    return 1;
}
