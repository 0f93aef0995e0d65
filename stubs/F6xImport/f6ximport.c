/*
 * Stand-in for f6xImport.dll, the reader of the legacy control panel file (.f6x) that 013's
 * F6xImportAdapter calls: the 21 entry points it declares, each answering from what
 * ReadF6xFile read. The maker's file format is not here; this reads a plain text file of its
 * own, one entry a line (blank lines and lines starting with '#' are skipped), fields separated
 * by blanks, indices counted from 0 as the entry points count them:
 *
 *   base <Hz>                        GetBaseFrequency
 *   ramp <code>                      GetRampAppliesTo: 9195 magnitude, 9196 angle, 9197 both
 *   autosense <input 0-7>            GetAutoSenseIndex; without this line IsAutoSenseOff
 *   threshold high                   IsHighThreshold
 *   source <0-11> <name> <amplitude> <phase> <Hz> <ramp 0|1>
 *                                    voltages 0-5, currents 6-11; a name that repeats the one
 *                                    before it is one more output of that channel
 *   input <0-7> <type> <condition>   GetInputType (1 contact, else potential), GetInputCondition
 *   trigger <0-7> <name> <op state> <start mask> <no-start mask>
 *                                    mask bit n: input n, bit n+8: input n negated
 *   timer <0-7> <start control> <start index> <stop control> <stop index>
 *                                    control 0 none, 1 source on, 2 source off, 3 trigger; the
 *                                    index is the trigger's number, or the source's place in the step
 *   output <0-7> nc                  IsOutputNO false (true without this line)
 *
 * Anything not given is 0 or empty. ReadF6xFile is false for a file it cannot open or a line
 * it cannot read.
 */
#include <stdio.h>
#include <string.h>

static struct {
  double base; int ramp, autosense, high, nc[8];
  struct { char name[32]; double amp, phase, freq; int ramp; } src[12];
  struct { int type, cond; } in[8];
  struct { char name[32]; int op, mask[2]; } trig[8];
  struct { int ctl[2], ix[2]; } tmr[8];
} f;

static const char *src_name(int ix) { return ix >= 0 && ix < 12 ? f.src[ix].name : ""; }
#define SRC(ix, field) (ix >= 0 && ix < 12 ? f.src[ix].field : 0)

static int read_line(char *s)
{
  char w[16], nm[32]; int i, a, b, c, d, n = 0; double x, y, z;
  if (sscanf(s, " %15s %n", w, &n) < 1 || w[0] == '#') return 1;
  s += n; n = 0;
  if (!strcmp(w, "base")) return sscanf(s, "%lf %n", &f.base, &n) == 1 && !s[n];
  if (!strcmp(w, "ramp")) return sscanf(s, "%d %n", &f.ramp, &n) == 1 && !s[n];
  if (!strcmp(w, "autosense"))
    return sscanf(s, "%d %n", &i, &n) == 1 && !s[n] && i >= 0 && i < 8 && (f.autosense = i + 1);
  if (!strcmp(w, "threshold")) return sscanf(s, "%15s %n", nm, &n) == 1 && !s[n] && !strcmp(nm, "high") && (f.high = 1);
  if (!strcmp(w, "source")) {
    if (sscanf(s, "%d %31s %lf %lf %lf %d %n", &i, nm, &x, &y, &z, &a, &n) != 6 || s[n] || i < 0 || i > 11) return 0;
    strcpy(f.src[i].name, nm); f.src[i].amp = x; f.src[i].phase = y; f.src[i].freq = z; f.src[i].ramp = a;
    return 1;
  }
  if (!strcmp(w, "input")) {
    if (sscanf(s, "%d %d %d %n", &i, &a, &b, &n) != 3 || s[n] || i < 0 || i > 7) return 0;
    f.in[i].type = a; f.in[i].cond = b;
    return 1;
  }
  if (!strcmp(w, "trigger")) {
    if (sscanf(s, "%d %31s %d %d %d %n", &i, nm, &a, &b, &c, &n) != 5 || s[n] || i < 0 || i > 7) return 0;
    strcpy(f.trig[i].name, nm); f.trig[i].op = a; f.trig[i].mask[0] = b; f.trig[i].mask[1] = c;
    return 1;
  }
  if (!strcmp(w, "timer")) {
    if (sscanf(s, "%d %d %d %d %d %n", &i, &a, &b, &c, &d, &n) != 5 || s[n] || i < 0 || i > 7) return 0;
    f.tmr[i].ctl[0] = a; f.tmr[i].ix[0] = b; f.tmr[i].ctl[1] = c; f.tmr[i].ix[1] = d;
    return 1;
  }
  if (!strcmp(w, "output"))
    return sscanf(s, "%d %15s %n", &i, nm, &n) == 2 && !s[n] && i >= 0 && i < 8 && !strcmp(nm, "nc") && (f.nc[i] = 1);
  return 0;
}

void FreeAll(void) { memset(&f, 0, sizeof f); }

int ReadF6xFile(const char *sFileName)
{
  char s[512]; int ok = 1;
  FILE *fp = fopen(sFileName, "r");
  FreeAll();
  if (!fp) return 0;
  while (ok && fgets(s, sizeof s, fp)) ok = read_line(s);
  fclose(fp);
  if (!ok) FreeAll();
  return ok;
}

int GetSourceCount(int bIsVoltage)
{
  int c = 0;
  for (int ix = bIsVoltage ? 0 : 6; ix < (bIsVoltage ? 6 : 12); ix++) c += f.src[ix].name[0] != 0;
  return c;
}
void GetSourceName(int ixSrc, int iMaxL, char *sBldr) { snprintf(sBldr, iMaxL, "%s", src_name(ixSrc)); }
double GetSourceAmplitude(int ixSrc) { return SRC(ixSrc, amp); }
double GetSourcePhase(int ixSrc) { return SRC(ixSrc, phase); }
double GetSourceFrequency(int ixSrc) { return SRC(ixSrc, freq); }
int IsSrcRampEnabled(int ixSrc) { return SRC(ixSrc, ramp); }
double GetBaseFrequency(void) { return f.base; }
int GetRampAppliesTo(void) { return f.ramp; }
int IsHighThreshold(void) { return f.high; }
int GetInputType(int ixSrc) { return f.in[ixSrc].type; }
int GetInputCondition(int ixSrc) { return f.in[ixSrc].cond; }
void GetTriggerName(int ixTrigger, int iMaxL, char *sBldr) { snprintf(sBldr, iMaxL, "%s", f.trig[ixTrigger].name); }
int GetTriggerOpState(int ixTrigger) { return f.trig[ixTrigger].op; }
int GetTriggerMask(int ixTrigger, int bIsMask1) { return f.trig[ixTrigger].mask[!bIsMask1]; }
int GetTimerControl(int ixTimer, int bIsStart) { return f.tmr[ixTimer].ctl[!bIsStart]; }
int GetTimerIndex(int ixTimer, int bIsStart) { return f.tmr[ixTimer].ix[!bIsStart]; }
int GetAutoSenseIndex(void) { return f.autosense - 1; }
int IsAutoSenseOff(void) { return !f.autosense; }
int IsOutputNO(int ixOutput) { return !f.nc[ixOutput]; }
