/*
 * Stand-in for UpdateFirmware.dll, which writes a firmware file to one of the printer's boards (a
 * device). With no board to write, an update of an existing file runs on the stand-in's own
 * thread and reports as the board would: the UpdateFirmware status, then Start, Progress and
 * Success messages (or Abort), then Ready.
 */
#include "stub.h"
#include "structs.h"
#include <pthread.h>
#include <stdio.h>
#include <string.h>
#include <time.h>

enum { UF_Start = 1, UF_Abort = 2, UF_Success = 3, UF_Progress = 5 };   /* EUpdateFWMsgIdType */
#define UF_STEPS 10
#define UF_STEP_MS 50

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_t thread;
static volatile int running, aborting;

static void post(int32_t id, int32_t progress)
{
    int32_t m[2] = { id, progress };   /* SMsgUpdateFirmware */
    sc_post(2, m, sizeof m);            /* EMessageIdType.UpdateFirmware */
}

static void *update_proc(void *arg)
{
    struct timespec t = { 0, UF_STEP_MS * 1000000L };
    sc_status_set(PS_UpdateFirmware);
    post(UF_Start, 0);
    for (int i = 1; i <= UF_STEPS && !aborting; i++) {
        nanosleep(&t, NULL);
        post(UF_Progress, 100 * i / UF_STEPS);
    }
    post(aborting ? UF_Abort : UF_Success, aborting ? 0 : 100);
    sc_status_set(PS_Ready);
    running = 0;
    return NULL;
}

/* The board a file is for: the stand-in cannot tell, it answers the main board. */
EXPORT uint8_t UF_UpdateFile2BoardType(const uint16_t *fileFullPath, int32_t *boardType)
{
    char path[1024];
    if (!boardType || !sc_file_exists(sc_w2a(fileFullPath, path, sizeof path))) return 0;
    *boardType = 0;   /* EBoardType.Main */
    return 1;
}

EXPORT uint8_t UF_UpdateFirmware_Start(int32_t boardType, const uint16_t *fileFullPath)
{
    char path[1024];
    if (!sc_file_exists(sc_w2a(fileFullPath, path, sizeof path))) return 0;
    pthread_mutex_lock(&lock);
    if (running) {
        pthread_mutex_unlock(&lock);
        return 0;
    }
    if (thread) pthread_join(thread, NULL);
    running = 1;
    aborting = 0;
    pthread_create(&thread, NULL, update_proc, NULL);
    pthread_mutex_unlock(&lock);
    return 1;
}

EXPORT uint8_t UF_UpdateFirmware_IsRunning(void)
{
    return (uint8_t)running;
}

EXPORT uint8_t UF_UpdateFirmware_Abort(void)
{
    if (running) aborting = 1;
    return 1;
}

EXPORT uint8_t UF_UpdateFirmware_WaitExit(int32_t milliseconds)
{
    struct timespec t = { 0, 10 * 1000000L };
    for (int waited = 0; running; waited += 10) {
        if (waited >= milliseconds) return 0;
        nanosleep(&t, NULL);
    }
    return 1;
}
