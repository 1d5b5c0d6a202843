/*
 * Stand-in for the printer's native DLLs (shared part): what the stand-ins of the single DLLs
 * (config.c, DataProcessInterface.c, ...) share, served by libstubcore.so (stubcore.c).
 * The real DLLs drive the printer's boards; these keep their values as the printer does: the
 * configuration in files beside the programs (stubcore.c), what belongs to a run in memory.
 */
#ifndef STUB_H
#define STUB_H

#include <stdint.h>
#include <stddef.h>

#define EXPORT __attribute__((visibility("default")))

/* Message ids (EMessageIdType) and printer states (EPrinterStatus) the stand-ins post. */
enum { MSG_PrinterStatus = 1, MSG_AvailableTimeUsedUp = 4, MSG_MediaStartPos = 5, MSG_Printing_Pause = 6,
       MSG_Printing_Cancel = 7, MSG_PrintPercent_Changed = 10, MSG_Print_Start = 11, MSG_Print_End = 12,
       MSG_GeneralProgress = 22 };
enum { PS_Offline = 0, PS_Initializing = 1, PS_NoneHeadBoard = 2, PS_Ready = 3, PS_Error = 4, PS_Moving = 5,
       PS_Moving_X = 6, PS_Moving_Y = 7, PS_Moving_Z = 8, PS_Printing = 9, PS_Printing_Pause = 10,
       PS_Printing_Cancel = 11, PS_Clean = 15, PS_UpdateFirmware = 16, PS_HeadProtect = 17 };

/* Values stored, by key ("Name|arg|arg"); kept in files but for those of a run (stubcore.c). */
int  sc_get(const char *key, void *out, int size);   /* 1 and the value when stored, else 0 */
int  sc_len(const char *key);                        /* stored size in bytes, -1 when none */
void sc_set(const char *key, const void *in, int size);
void sc_del(const char *key);
/* calls fn with each value whose key holds part; fn must not use the store */
void sc_each(const char *part, void (*fn)(void *arg, const char *key, const void *data, int size), void *arg);
const char *sc_variable_dir(void);   /* the programs' AssemblyData/Variable */
int  sc_generation(void);            /* counts the readings of the files */
const char *sc_board_type(void);     /* the head board type's folder name (CmdC_HeadBoardType, %04X) */
/* A byte string that sc_put grows by n bytes at its end (start from { NULL, 0 }; the caller frees data). */
typedef struct { uint8_t *data; int size; } sc_bytes;
void sc_put(sc_bytes *b, const void *data, int n);

/* Size-then-fill: count elements first with a null buffer, then fill. */
int  sc_fill(const void *data, int count, int elemSize, void *buffer, int *len);
/* Size-then-fill from a stored value, else from the default given. */
int  sc_fill_key(const char *key, int elemSize, const void *def, int defCount, void *buffer, int *len);

/* RIP files: a job file starts with its SRipJobInfo fields, in order; its image data follows: height
 * lines, each of colorCount x bytesPerLine bytes (the colours one after another). */
typedef struct { int32_t width, height, bitsPerPixel, xResolution, yResolution, colorCount, bytesPerLine,
                 passNum, waveformMode, scanMode_x, headerInfoSize; } sc_rip_info;
int  sc_file_exists(const char *path);
const char *sc_path(const uint16_t *w, char *out, int size);   /* backslashes to slashes */
/* 1 and the job's fields (info may be null) when the file is a job; 0 when it is too short for its
 * image data or has a non-positive width, height, resolution or colour count */
int  sc_rip_job_info(const char *path, sc_rip_info *info);

/* Text helpers: UTF-16 to UTF-8 for keys, and ASCII to UTF-16. */
const char *sc_w2a(const uint16_t *w, char *out, int size);
int  sc_a2w(const char *a, uint16_t *out, int size);
int  sc_wlen(const uint16_t *w);
const char *sc_hex(const void *data, int size, char *out);   /* out: 2 * size + 1 */

/* Messages: kept callbacks, called from the stand-in's own thread. */
typedef int (*sc_cm_callback)(void *customParam, int32_t messageId, void *buffer, uint32_t bufferLen);
typedef int (*sc_lcd_callback)(void *customParam, int32_t dataType, void *buffer, int32_t bufferLen);
int  sc_cm_add(void *param, sc_cm_callback cb);
int  sc_cm_remove(void *param, sc_cm_callback cb);
int  sc_lcd_add(void *param, sc_lcd_callback cb);
int  sc_lcd_remove(void *param, sc_lcd_callback cb);
void sc_post(int32_t messageId, const void *buffer, int len);          /* copied, then queued */
void sc_post_lcd(int32_t dataType, const void *buffer, int len);
void sc_post_progress(int32_t messageId, int32_t progressId, int32_t percent); /* SGeneralProgress */

/* Printer status: Ready after initialisation; posts PrinterStatus on each change. */
void sc_status_set(int32_t status);
void sc_status_set_detail(const void *detail);   /* SPrinterStatusData, 13 bytes */
int32_t sc_status_get(void);
void sc_initialize(void);

/* One print at a time, run by the stand-in's print thread. */
int  sc_print_begin(int32_t printType);
int  sc_print_pause(void);
int  sc_print_resume(void);
int  sc_print_abort(void);
int  sc_print_end(void);
int  sc_print_is_abort(void);
float sc_print_percent(void);
int32_t sc_print_used_ms(void);   /* how long the last print took */

/* A state passed through and back to Ready (cleaning, moves). */
void sc_pass_through(int32_t status, int ms);

/* Motor positions (EMotorIdType), in pulses. Moves pass through a Moving state when asked to
 * update the printer status, and stop at home (0), as the axes do; go-to-origin sets 0.
 * direction: 1 positive, -1 negative. */
int32_t sc_motor_of(int32_t motorParamType);   /* EMotorParamType to EMotorIdType */
void sc_position_set(int32_t motor, int32_t value);
int32_t sc_position_get(int32_t motor);
int  sc_move_by(int32_t motor, int32_t delta, int updateStatus);
int  sc_move_origin(int32_t motor, int updateStatus);
int  sc_move_start(int32_t motor, int direction, int updateStatus);
int  sc_move_stop(int32_t motor);

#endif
