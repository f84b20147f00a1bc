/* Stand-in for the scan card driver SP-ICE.dll and the cards it drives, for machines without the card.
   It keeps the state of four cards in memory: registers, two lists, speeds, status and settings.
   The card's disk is the folder target-disk in the current directory.
   Build: cc -shared -fPIC -o SP-ICE.dll.so SP-ICE.c -lm */
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

enum { E_NONE, E_CARD, E_INIT, E_RANGE, E_LIST, E_FILE, E_LASER };
static const char *messages[] = { "no error", "no such card", "card not initialized", "value out of range",
   "no list open", "file not found", "laser disabled" };
enum { NOP, ABS, REL, ABS3D, ARC_ABS, ARC_REL, BITMAP, PORT, DA_1, DA_2, XY2 };
enum { LASER_ON_DELAY = 0x12, LASER_OFF_DELAY = 0x14, POS_X = 0x22, POS_Y = 0x24, POS_Z = 0x26, DA1 = 0x2A, DA2 = 0x2C,
   VERSION = 0x36, TX_CONTROL = 0x38, TX_X = 0x3A, TX_Y = 0x3C, TX_Z = 0x3E, LAST_PORT = 0x40 };
enum { DLL_VERSION = 100, CARD_VERSION = 200, SPC1_VERSION = 300, SYSTEM_STATUS = 0, LIST_SIZE = 4096 };

typedef struct { int kind; double v[4]; } command;
typedef struct {
   int init, open, enabled, laser_on, manual, complete, counts, len[2];
   unsigned short reg[LAST_PORT / 2 + 1], mode, head_mask;
   double jump_speed, mark_speed, focus[5];
   float zmax, zmin;
   int jump_delay;
   char output[4096], corr[4096];
   command list[2][LIST_SIZE];
} card;

static card cards[4];
static int active, error;
#define K (&cards[active])
#define R(offset) K->reg[(offset) / 2]

static int fail(int code) { error = code; return 0; }
static int done(void) { error = E_NONE; return 1; }
static int ok(void) { return K->init ? done() : fail(E_INIT); }
static int check(int valid) { return ok() && (valid || fail(E_RANGE)); }
static int delay(unsigned short value) { return check(value <= 4095); }
static int port(unsigned short offset) { return offset <= LAST_PORT && offset % 2 == 0; }
static int readable(const char *name) { FILE *f = fopen(name, "rb"); if (f) fclose(f); return f != NULL; }
static int file(const char *name) { return ok() && (readable(name) || fail(E_FILE)); }
static const char *base(const char *path) { const char *s = strrchr(path, '/'); return s ? s + 1 : path; }
static char *disk(const char *path) { static char s[4096]; snprintf(s, sizeof s, "target-disk/%s", base(path)); return s; }
static void move(double x, double y) { R(POS_X) = (unsigned short)(int)x; R(POS_Y) = (unsigned short)(int)y; }

static int copy(const char *from, const char *to) {
   FILE *in = fopen(from, "rb"), *out = in ? fopen(to, "wb") : NULL;
   char buffer[4096];
   size_t n;
   while (out && (n = fread(buffer, 1, sizeof buffer, in)) > 0) fwrite(buffer, 1, n, out);
   if (in) fclose(in);
   if (out) fclose(out);
   return out ? done() : fail(E_FILE);
}

static int load_corr(const char *name) {
   if (!file(name)) return 0;
   if (!realpath(name, K->corr)) snprintf(K->corr, sizeof K->corr, "%s", name);
   return 1;
}

static void transmit(unsigned short select, unsigned short x, unsigned short y, unsigned short z) {
   if (select & 1) R(TX_X) = x;
   if (select & 2) R(TX_Y) = y;
   if (select & 4) R(TX_Z) = z;
   R(TX_CONTROL) = select;
}

/* Adds a list command with its arguments to the open list, or writes it to the output file. */
static int list(const char *name, int kind, int count, const double *v) {
   command c = { kind, { 0 } };
   if (!ok()) return 0;
   if (K->output[0]) {
      FILE *f = fopen(K->output, "a");
      if (!f) return fail(E_FILE);
      fputs(name, f);
      for (int i = 0; i < count; i++) fprintf(f, " %g", v[i]);
      fputc('\n', f);
      fclose(f);
      return 1;
   }
   if (!K->open) return fail(E_LIST);
   if (K->len[K->open - 1] == LIST_SIZE) return fail(E_RANGE);
   memcpy(c.v, v, sizeof(double) * (count < 4 ? count : 4));
   K->list[K->open - 1][K->len[K->open - 1]++] = c;
   return 1;
}
#define LIST(kind, count, ...) list(__func__, kind, count, (double[]){ __VA_ARGS__ })

static int run(int n) {
   if (!ok()) return 0;
   for (int i = 0; i < K->len[n - 1]; i++) {
      double *v = K->list[n - 1][i].v, x = (short)R(POS_X), y = (short)R(POS_Y), cx = v[0], cy = v[1], r = v[2] * M_PI / 180;
      switch (K->list[n - 1][i].kind) {
         case ABS3D: R(POS_Z) = (unsigned short)(int)v[2]; /* fall through */
         case ABS: move(v[0], v[1]); break;
         case REL: move(x + v[0], y + v[1]); break;
         case ARC_REL: cx += x; cy += y; /* fall through */
         case ARC_ABS: move(round(cx + (x - cx) * cos(r) - (y - cy) * sin(r)), round(cy + (x - cx) * sin(r) + (y - cy) * cos(r))); break;
         case BITMAP: move(v[2], v[3]); break;
         case PORT: K->reg[(int)v[0] / 2] = (unsigned short)v[1]; break;
         case DA_1: R(DA1) = (unsigned short)v[0]; break;
         case DA_2: R(DA2) = (unsigned short)v[0]; break;
         case XY2: transmit(v[0], v[1], v[2], v[3]); break;
      }
   }
   K->complete = 1;
   K->counts++;
   return 1;
}

int Get_Last_Error_Code(void) { return error; }
const char *Get_Error_Message(int code) { return code >= 0 && code <= E_LASER ? messages[code] : "unknown error"; }
const char *Get_Last_Error_Message(void) { return messages[error]; }

int Init_Scan_Card_Ex(unsigned short n) {
   if (n > 3) { fail(E_CARD); return E_CARD; }
   memset(&cards[n], 0, sizeof cards[n]);
   cards[n].init = 1;
   cards[n].reg[VERSION / 2] = CARD_VERSION;
   done();
   return 0;
}
int Init_Scan_Card_Raw(unsigned short n, unsigned short serial_port, unsigned int parallel_base, unsigned int parallel_fifo, unsigned int timeout) { return Init_Scan_Card_Ex(n); }
int Remove_Scan_Card_Ex(unsigned short n) { if (n > 3) { fail(E_CARD); return E_CARD; } cards[n].init = 0; done(); return 0; }
int Set_Active_Card(unsigned short n) { if (n > 3) return fail(E_CARD); active = n; return done(); }

int Start_Manual_Operation(void) { return ok() && (K->manual = 1, 1); }
int Stop_Manual_Operation(void) { return ok() && (K->manual = 0, 1); }
int Enable_Laser(void) { return ok() && (K->enabled = 1, 1); }
int Disable_Laser(void) { return ok() && (K->enabled = 0, 1); }
int Start_Laser_Manually(void) { return ok() && (K->enabled || fail(E_LASER)) && (K->laser_on = 1, 1); }
int Stop_Laser_Manually(void) { return ok() && (K->laser_on = 0, 1); }
int Aut_Change(void) { return ok(); }

int Set_Auto_Delay(unsigned short v) { return delay(v); }
int Set_Jump_Delay(unsigned short v) { return delay(v); }
int Set_Mark_Delay(unsigned short v) { return delay(v); }
int Set_Poly_Delay(unsigned short v) { return delay(v); }
int Set_Laser_Off_Delay(unsigned short v) { return delay(v) && (R(LASER_OFF_DELAY) = v, 1); }
int Set_Laser_On_Delay(unsigned short v) { return delay(v) && (R(LASER_ON_DELAY) = v, 1); }
int Set_T1(unsigned short v) { return delay(v); }
int Set_T2(unsigned short v) { return delay(v); }
int Set_T3(unsigned short v) { return delay(v); }

int Set_Dig_Gain(unsigned short v) { return ok(); }
int Set_Dig_Gain_Ex(double v) { return ok(); }
int Set_Dig_Gain_Ex_2(double v) { return ok(); }
int Set_Mark_Shift(unsigned short v) { return ok(); }
int Set_Rot_Grad(double v) { return ok(); }
int Set_Rot_Grad_2(double v) { return ok(); }
int Set_Head_Rot(double v, int head) { return ok(); }
int Set_Gain_X(double v) { return ok(); }
int Set_Gain_Y(double v) { return ok(); }
int Set_Gain_X_N(double v, int head) { return ok(); }
int Set_Gain_Y_N(double v, int head) { return ok(); }
int Set_Gain(double gx, double gy, short ox, short oy) { return ok(); }
int Set_Gain_N(double gx, double gy, short ox, short oy, int head) { return ok(); }
int Set_Offset_X(short v) { return ok(); }
int Set_Offset_Y(short v) { return ok(); }
int Set_Offset_Z(int v) { return ok(); }
int Set_Offset_X_N(short v, int head) { return ok(); }
int Set_Offset_Y_N(short v, int head) { return ok(); }
int Set_Offset_Z_N(int v, int head) { return ok(); }
int Set_Laser_Mode(unsigned short v) { return ok(); }
int Set_YAG_Parameter(unsigned short v) { return ok(); }
int Set_LM_Timer_Unit(unsigned short v) { return ok(); }
int Set_TAxisFlag(void) { return ok(); }
int Reset_TAxisFlag(void) { return ok(); }
int Set_BmpWhitePixelThreshold(short v) { return ok(); }
int Set_BmpMaxPixelValue(short v) { return ok(); }
int Set_BmpLineShiftCorrection(double v) { return ok(); }
int BmpLine_LeftToRight(int v) { return ok(); }
int Set_BmpNumberOfLines(unsigned int v) { return ok(); }
int SetAutoSegmentation(int enable, unsigned short angle) { return ok(); }
int Set_Edge_Level(unsigned short v) { return ok(); }
int Set_Lag_Time(unsigned short time, unsigned short n) { return ok(); }
int Start_Loop(void) { return ok(); }
int Quit_Loop(void) { return ok(); }
int Set_Max_Counts(int v) { return ok(); }

int Set_Jump_Speed(double v) { return check(v > 0) && (K->jump_speed = v, 1); }
int Set_Mark_Speed(double v) { return check(v > 0) && (K->mark_speed = v, 1); }
int Set_Speed(double jump, double mark) { return check(jump > 0 && mark > 0) && (K->jump_speed = jump, K->mark_speed = mark, 1); }
int Set_Jump_Parameters_List(unsigned short period, unsigned short size) { return check(period > 0) && (K->jump_speed = (double)size / period, 1); }
int Set_Mark_Parameters_List(unsigned short period, unsigned short size) { return check(period > 0) && (K->mark_speed = (double)size / period, 1); }
double Get_Jump_Speed(void) { return ok() ? K->jump_speed : 0; }
double Get_Mark_Speed(void) { return ok() ? K->mark_speed : 0; }

int Read_Port(unsigned short offset, unsigned short *value) { return check(port(offset)) && (*value = R(offset), 1); }
int Write_Port(unsigned short offset, unsigned short value) { return check(port(offset)) && (R(offset) = value, 1); }
int Test_Read_Port(unsigned short offset, unsigned short *value) { return Read_Port(offset, value); }
int Test_Write_Port(unsigned short offset, unsigned short value) { return Write_Port(offset, value); }
int Write_DA(unsigned short v) { return ok() && (R(DA1) = v, 1); }
int Write_DA_16Bit(unsigned short v) { return Write_DA(v); }
int Write_DA2(int v) { return ok() && (R(DA2) = (unsigned short)v, 1); }
int Write_DA2_16Bit(int v) { return Write_DA2(v); }

const char *Corr_File_Name(int n) { return n >= 0 && n <= 3 ? cards[n].corr : ""; }
int Load_Cor(const char *name) { return load_corr(name); }
int Load_Corr_N(const char *name, int head) { return load_corr(name); }
int Load_Corr_N_Ex(const char *name, int head) { return load_corr(name); }
int Load_Var_Poly_Delay_Table(const char *name) { return file(name); }
int Make_Boot_Program(const char *name) { return file(name); }
int Copy_File_To_Target_Disk(const char *path) { return ok() && (mkdir("target-disk", 0777), copy(path, disk(path))); }
int Copy_File_From_Target_Disk(const char *path) { return ok() && copy(disk(path), path); }
int Delete_File_On_Target_Disk(const char *path) { return file(disk(path)) && (remove(disk(path)) == 0 || fail(E_FILE)); }
int Load_Corr_File_From_Target_Disk(const char *name) { return load_corr(disk(name)); }

int Set_FocusShifterParameters(double xz, double yz, double a, double b, double c, float zmax, float zmin, int jump_delay) {
   if (!ok()) return 0;
   K->focus[0] = xz; K->focus[1] = yz; K->focus[2] = a; K->focus[3] = b; K->focus[4] = c;
   K->zmax = zmax; K->zmin = zmin; K->jump_delay = jump_delay;
   return 1;
}
int Get_FocusShifterParameters(double *xz, double *yz, double *a, double *b, double *c, float *zmax, float *zmin, int *jump_delay) {
   if (!ok()) return 0;
   *xz = K->focus[0]; *yz = K->focus[1]; *a = K->focus[2]; *b = K->focus[3]; *c = K->focus[4];
   *zmax = K->zmax; *zmin = K->zmin; *jump_delay = K->jump_delay;
   return 1;
}
int Load_FocusShifterParameters(const char *name) {
   double v[5];
   float zmax, zmin;
   int jump_delay, n;
   FILE *f;
   if (!ok()) return 0;
   if (!(f = fopen(name, "r"))) return fail(E_FILE);
   n = fscanf(f, "%lf %lf %lf %lf %lf %f %f %d", &v[0], &v[1], &v[2], &v[3], &v[4], &zmax, &zmin, &jump_delay);
   fclose(f);
   return n == 8 ? Set_FocusShifterParameters(v[0], v[1], v[2], v[3], v[4], zmax, zmin, jump_delay) : fail(E_RANGE);
}
int Set_ZPosition(float z) { return ok() && (R(POS_Z) = (unsigned short)lroundf(z), 1); }

int Goto_XY_Ex(short x, short y) { return ok() && (move(x, y), 1); }
int Field_Jump(short x, short y) { return Goto_XY_Ex(x, y); }
int Home_Jump(short x, short y) { return Goto_XY_Ex(x, y); }
int Get_XY_Pos(short *x, short *y) { return ok() && (*x = R(POS_X), *y = R(POS_Y), 1); }

int Set_Start_List_1(void) { return ok() && (K->open = 1, K->len[0] = 0, 1); }
int Set_Start_List_2(void) { return ok() && (K->open = 2, K->len[1] = 0, 1); }
int Set_End_Of_List(void) { return LIST(NOP, 0, 0) && (K->open = 0, 1); }
int Execute_List_1(void) { return run(1); }
int Execute_List_2(void) { return run(2); }
int Restart_List_1(void) { return run(1); }
int Restart_List_2(void) { return run(2); }
int Stop_Execution(void) { return ok() && (K->open = K->len[0] = K->len[1] = 0, 1); }
int Stop_Execution_NoClear(void) { return ok(); }
int Output_To_File(const char *name) {
   FILE *f;
   if (!ok()) return 0;
   if (!(f = fopen(name, "w"))) return fail(E_FILE);
   fclose(f);
   snprintf(K->output, sizeof K->output, "%s", name);
   return 1;
}

int Jump_Abs(short x, short y) { return LIST(ABS, 2, x, y); }
int Mark_Abs(short x, short y) { return LIST(ABS, 2, x, y); }
int PolA_Abs(short x, short y) { return LIST(ABS, 2, x, y); }
int PolB_Abs(short x, short y) { return LIST(ABS, 2, x, y); }
int PolC_Abs(short x, short y) { return LIST(ABS, 2, x, y); }
int Reset_Jump_List(short x, short y) { return LIST(ABS, 2, x, y); }
int Jump_Rel(short x, short y) { return LIST(REL, 2, x, y); }
int Mark_Rel(short x, short y) { return LIST(REL, 2, x, y); }
int PolA_Rel(short x, short y) { return LIST(REL, 2, x, y); }
int PolB_Rel(short x, short y) { return LIST(REL, 2, x, y); }
int PolC_Rel(short x, short y) { return LIST(REL, 2, x, y); }
int Reset_Jump_List_Rel(short x, short y) { return LIST(REL, 2, x, y); }
int Jump_Abs_3D(short x, short y, short z, short n) { return LIST(ABS3D, 4, x, y, z, n); }
int Mark_Abs_3D(short x, short y, short z, short n) { return LIST(ABS3D, 4, x, y, z, n); }
int PolA_Abs_3D(short x, short y, short z, short n) { return LIST(ABS3D, 4, x, y, z, n); }
int PolB_Abs_3D(short x, short y, short z, short n) { return LIST(ABS3D, 4, x, y, z, n); }
int PolC_Abs_3D(short x, short y, short z, short n) { return LIST(ABS3D, 4, x, y, z, n); }
int Arc_Abs(short x, short y, double angle, unsigned short n) { return LIST(ARC_ABS, 4, x, y, angle, n); }
int Arc_Rel(short x, short y, double angle, unsigned short n) { return LIST(ARC_REL, 4, x, y, angle, n); }
int Put_Bitmapline_List(short bx, short by, short ex, short ey, const unsigned short *delays, unsigned short n) { return LIST(BITMAP, 5, bx, by, ex, ey, n); }
int Put_Bitmapline_List_Ex(short bx, short by, short ex, short ey, const unsigned short *values, unsigned short n, unsigned short algorithm) { return LIST(BITMAP, 6, bx, by, ex, ey, n, algorithm); }
int Write_Port_List(unsigned short offset, unsigned short v) { return check(port(offset)) && LIST(PORT, 2, offset, v); }
int Write_DA_List(unsigned short v) { return LIST(DA_1, 1, v); }
int Write_DA_16Bit_List(unsigned short v) { return LIST(DA_1, 1, v); }
int Write_DA2_List(int v) { return LIST(DA_2, 1, v); }
int Write_DA2_16Bit_List(int v) { return LIST(DA_2, 1, v); }
int XY2100Enh_Transmit_List(unsigned short head, unsigned short select, unsigned short x, unsigned short y, unsigned short z) { return LIST(XY2, 4, select, x, y, z); }
int Laser_On(unsigned short v) { return LIST(NOP, 1, v); }
int Laser_Off(unsigned short v) { return LIST(NOP, 1, v); }
int Long_Delay(unsigned short v) { return LIST(NOP, 1, v); }
int Loop_To_Start_List(short n) { return check(n == 1 || n == 2) && LIST(NOP, 1, n); }
int Jump_To_Start_List(short n) { return check(n == 1 || n == 2) && LIST(NOP, 1, n); }
int Set_Delays(unsigned short a, unsigned short b, unsigned short c, unsigned short d, unsigned short e, unsigned short f, unsigned short t1, unsigned short t2, unsigned short t3) {
   return LIST(NOP, 9, a, b, c, d, e, f, t1, t2, t3);
}
int Set_Delays_1_2(unsigned short a, unsigned short b) { return LIST(NOP, 2, a, b); }
int Set_Delays_3_4(unsigned short a, unsigned short b) { return LIST(NOP, 2, a, b); }
int Set_Delays_5_6(unsigned short a, unsigned short b) { return LIST(NOP, 2, a, b); }
int Set_Delays_7_8(unsigned short a, unsigned short b) { return LIST(NOP, 2, a, b); }
int Set_Delays_9_10(unsigned short a, unsigned short b) { return LIST(NOP, 2, a, b); }
int Set_Wobble_List(unsigned short width, unsigned short period) { return LIST(NOP, 2, width, period); }
int Set_Auto_Jump_Delay_List(unsigned short v, unsigned short length) { return LIST(NOP, 2, v, length); }
int Set_Gain_List(float x, float y) { return LIST(NOP, 2, x, y); }
int Set_ZPosition_List(float z) { return LIST(NOP, 1, z); }
int Set_Laser_Mode_List(unsigned short v) { return LIST(NOP, 1, v); }
int Wait_For_External_Start(void) { return LIST(NOP, 0, 0); }
int Wait_For_Counter_Value_Ex(int v) { return LIST(NOP, 1, v); }
int Mark_Immediately(void) { return LIST(NOP, 0, 0); }

unsigned short Read_Status(void) {
   return ok() ? (K->open == 1) | (K->open == 2) << 1 | K->laser_on << 7 | K->complete << 8 | K->manual << 9 : 0;
}
int Clear_Scan_Complete(void) { return ok() && (K->complete = 0, 1); }
int Get_Counts(void) { return ok() ? K->counts : 0; }
int Set_Mode(unsigned short v) { return ok() && (K->mode = v, 1); }
int Get_Mode_Mask(unsigned short *v) { if (!ok()) return E_INIT; *v = K->mode; return 0; }
int Set_Head_Mask(unsigned short v) { return ok() && (K->head_mask = v, 1); }
unsigned short Get_Head_Mask(void) { return ok() ? K->head_mask : 0; }

int XY2100Enh_Transmit(unsigned short head, unsigned short select, unsigned short x, unsigned short y, unsigned short z) {
   return ok() && (transmit(select, x, y, z), 1);
}
int XY2100Enh_Transceive(unsigned short head, unsigned short select, unsigned short x, unsigned short y, unsigned short z, int *rx, int *ry, int *rz) {
   *rx = select & 1 ? x : 0; *ry = select & 2 ? y : 0; *rz = select & 4 ? z : 0;
   return XY2100Enh_Transmit(head, select, x, y, z);
}
int XY2100Enh_Exit_Enhanced_Mode(unsigned short head) { return ok() && (R(TX_CONTROL) = 0, 1); }

unsigned short Get_DLL_Version(void) { return DLL_VERSION; }
unsigned short Get_Version(void) { return ok() ? CARD_VERSION : 0; }
unsigned short Get_SPC1_Version(void) { return ok() ? SPC1_VERSION : 0; }
unsigned short Get_System_Status(void) { return ok() ? SYSTEM_STATUS : 0; }
unsigned short Get_CPU_Type(void) { return 2; }
unsigned int Get_Ident_Ex(void) { return ok() ? 101 : 0; }
