/* Stand-in for the nine exports of the host program fp_pro.exe that the composite-profile
   wizard (NorreRex.ViewModel, MainCompAutoViewModel) calls. The host engine that builds composite
   profiles from the section drawings is not here: the stand-in keeps the profile codes it is
   given, "creates" an element for each combination it is asked for (no drawing is written; the
   answer is the combination's codes joined by '_', or "Invalid" when no code is given) and
   reports as unused each profile it was given that no combination took ("code;serie;-1|", -1
   being "no contact point"). Returned strings are malloc'ed, as the caller frees them with
   Marshal.FreeHGlobal. Mono loads it as libfp_pro.so through the <dllmap> in
   NorreRex.ViewModel.dll.config. */
#include <stdlib.h>
#include <string.h>

#define MAX_CODES 256
#define CODE_LEN 64

static int vectorCount[5];
static char codes[5][MAX_CODES][CODE_LEN];
static char series[5][MAX_CODES][CODE_LEN];
static int used[5][MAX_CODES];

static char *copy(const char *text)
{
    char *result = (char *)malloc(strlen(text) + 1);
    strcpy(result, text);
    return result;
}

static char *unused(int type)
{
    char *result = (char *)malloc(vectorCount[type] * (2 * CODE_LEN + 6) + 1);
    result[0] = 0;
    for (int i = 0; i < vectorCount[type]; i++)
        if (!used[type][i])
        {
            strcat(result, codes[type][i]);
            strcat(result, ";");
            strcat(result, series[type][i]);
            strcat(result, ";-1|");
        }
    return result;
}

char *GetMntTrvUnusedElem(void) { return unused(1); }
char *GetDistUnusedElem(void) { return unused(2); }
char *GetPressUnusedElem(void) { return unused(3); }
char *GetCartUnusedElem(void) { return unused(4); }

static void take(int type, const char *code, char *name)
{
    if (code[0] == 0)
        return;
    for (int i = 0; i < vectorCount[type]; i++)
        if (strcmp(codes[type][i], code) == 0)
            used[type][i] = 1;
    if (name[0] != 0)
        strcat(name, "_");
    strncat(name, code, CODE_LEN - 1);
}

char *createElement(int typeProf, const char *typeFac, const char *serieProf, const char *mnttrv,
                    const char *dist, const char *press, const char *cart, int useMntTrv,
                    int useDist, int usePress, int useCart, int useSpaceInsteadOfDistDxf)
{
    char name[4 * CODE_LEN + 4] = "";
    take(1, mnttrv, name);
    take(2, dist, name);
    take(3, press, name);
    take(4, cart, name);
    return copy(name[0] != 0 ? name : "Invalid");
}

void AddInVectorsGlobal(int type, const char *serie, const char *codice, int useMntTrv,
                        int useDist, int usePress, int useCart)
{
    if (type >= 0 && type < 5 && vectorCount[type] < MAX_CODES)
    {
        strncpy(codes[type][vectorCount[type]], codice, CODE_LEN - 1);
        strncpy(series[type][vectorCount[type]], serie, CODE_LEN - 1);
        used[type][vectorCount[type]] = 0;
        vectorCount[type]++;
    }
}

void ClearVectorsGlobal(void) { memset(vectorCount, 0, sizeof(vectorCount)); }

void RemoveUselessDataInVector(int mnttrvNeeded, int distNeeded, int pressNeeded, int cartNeeded,
                               int useSpaceInsteadOfDist)
{
}

/* The caller asks for the unused profiles after this, so the codes stay until the next clear. */
void DeleteVectors(void) { }
