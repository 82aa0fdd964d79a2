/* Stand-in for the nine exports of the host program fp_pro.exe that the composite-profile
   wizard (NorreRex.ViewModel, MainCompAutoViewModel) calls. The host engine that builds composite
   profiles from the section drawings is not here: the stand-in keeps the profile vectors it is
   given, creates no element (createElement answers "Invalid", as the engine does when it builds
   nothing) and reports no profile left unused. Returned strings are malloc'ed, as the caller
   frees them with Marshal.FreeHGlobal. Mono loads it as libfp_pro.so through the <dllmap> in
   NorreRex.ViewModel.dll.config. */
#include <stdlib.h>
#include <string.h>

static int vectorCount[5];

static char *copy(const char *text)
{
    char *result = (char *)malloc(strlen(text) + 1);
    strcpy(result, text);
    return result;
}

char *GetMntTrvUnusedElem(void) { return copy(""); }
char *GetDistUnusedElem(void) { return copy(""); }
char *GetPressUnusedElem(void) { return copy(""); }
char *GetCartUnusedElem(void) { return copy(""); }

char *createElement(int typeProf, const char *typeFac, const char *serieProf, const char *mnttrv,
                    const char *dist, const char *press, const char *cart, int useMntTrv,
                    int useDist, int usePress, int useCart, int useSpaceInsteadOfDistDxf)
{
    return copy("Invalid");
}

void AddInVectorsGlobal(int type, const char *serie, const char *codice, int useMntTrv,
                        int useDist, int usePress, int useCart)
{
    if (type >= 0 && type < 5)
        vectorCount[type]++;
}

void ClearVectorsGlobal(void) { memset(vectorCount, 0, sizeof(vectorCount)); }

void RemoveUselessDataInVector(int mnttrvNeeded, int distNeeded, int pressNeeded, int cartNeeded,
                               int useSpaceInsteadOfDist)
{
}

void DeleteVectors(void) { memset(vectorCount, 0, sizeof(vectorCount)); }
