/* Stand-in for FppDAL.dll, the host product's native data access library that the MRX wizard of
   FppUI_cs (053) reads profile series, profile codes and machining types through. A host program:
   its data come from the [FPPDAL] section of FP_PRO.INI (see stubs/FppPVC/fppro_ini.h):
     SERIE=S60|S70                              the profile series
     PROF_<serie>=100101:Frame|100102:Sash      the profile codes of a series (code:description)
     MACH_TYPES=1:Drilling|2:Milling            the machining types (id:description)
     MACH_<type>=7:Handle hole:0:0:0|...        the machinings of a type (code:description:sash:hand:opening)
   dalOpenDatabase answers 1 when the section is there, else -1. The LDT root of a profile that the
   job lists window (031) asks for is not known here: it comes back empty. */
#include "../FppPVC/fppro_ini.h"

#define LISTLEN 8192

/* TIPOLAV of 053 Database.cs: sequential, ANSI, 50-character texts. */
typedef struct {
    int tipoLav; char descrTipo[50]; int codLav; char descr[50]; int telAnta; int mano; int apertura;
} TIPOLAV;

typedef struct { char buf[LISTLEN]; char *next; } WALK;

static WALK w_serie, w_code, w_type, w_mach;
static int mach_type;

static void walk_start(WALK *w, const char *key)
{
    fppro_ini_get("FPPDAL", key, w->buf, sizeof w->buf);
    w->next = w->buf;
}

/* The next '|' separated entry, or NULL at the end. */
static char *walk_next(WALK *w)
{
    while (w->next && *w->next == '|') w->next++;
    if (!w->next || !*w->next) return NULL;
    char *s = w->next, *e = strchr(s, '|');
    if (e) { *e = 0; w->next = e + 1; } else w->next = NULL;
    return fppro_trim(s);
}

/* Splits "a:b:c" into at most n fields. */
static int fields(char *s, char **f, int n)
{
    int k = 0;
    f[k++] = s;
    for (; *s && k < n; s++) if (*s == ':') { *s = 0; f[k++] = s + 1; }
    return k;
}

int dalOpenDatabase(const char *conn) { char v[16]; (void)conn; return fppro_ini_get("FPPDAL", "SERIE", v, sizeof v) ? 1 : -1; }
int dalCloseDatabase(void) { return 1; }

static int serie_next(char *serie, int size)
{
    char *s = walk_next(&w_serie);
    if (!s) return 0;
    fppro_copy(serie, size, s);
    return 1;
}
int dalGet_serie_prof_first(char *serie, int size) { walk_start(&w_serie, "SERIE"); return serie_next(serie, size); }
int dalGet_serie_prof_next(char *serie, int size, int brk) { (void)brk; return serie_next(serie, size); }

static int code_next(char *code, int code_size, char *descr, int descr_size)
{
    char *s = walk_next(&w_code), *f[2];
    if (!s) return 0;
    int k = fields(s, f, 2);
    fppro_copy(code, code_size, f[0]);
    fppro_copy(descr, descr_size, k > 1 ? f[1] : "");
    return 1;
}
int dalGet_code_prof_first(const char *serie, char *code, int code_size, char *descr, int descr_size)
{
    char key[300];
    snprintf(key, sizeof key, "PROF_%s", serie);
    walk_start(&w_code, key);
    return code_next(code, code_size, descr, descr_size);
}
int dalGet_code_prof_next(char *code, int code_size, char *descr, int descr_size, int brk) { (void)brk; return code_next(code, code_size, descr, descr_size); }

static int type_next(int *type, char *descr)
{
    char *s = walk_next(&w_type), *f[2];
    if (!s) return 0;
    int k = fields(s, f, 2);
    *type = atoi(f[0]);
    fppro_copy(descr, 256, k > 1 ? f[1] : "");
    return 1;
}
int dalGetMachTypeAll_first(int *type, char *descr) { walk_start(&w_type, "MACH_TYPES"); return type_next(type, descr); }
int dalGetMachTypeAll_next(int *type, char *descr) { return type_next(type, descr); }

/* The description of a machining type. */
static void type_descr(int type, char *out, int n)
{
    WALK w; char *s, *f[2];
    walk_start(&w, "MACH_TYPES");
    fppro_copy(out, n, "");
    while ((s = walk_next(&w)) != NULL) {
        int k = fields(s, f, 2);
        if (atoi(f[0]) == type) { fppro_copy(out, n, k > 1 ? f[1] : ""); return; }
    }
}

static int mach_fill(WALK *w, int type, TIPOLAV *lav)
{
    char *s = walk_next(w), *f[5];
    if (!s) return 0;
    int k = fields(s, f, 5);
    memset(lav, 0, sizeof *lav);
    lav->tipoLav = type;
    type_descr(type, lav->descrTipo, sizeof lav->descrTipo);
    lav->codLav = atoi(f[0]);
    fppro_copy(lav->descr, sizeof lav->descr, k > 1 ? f[1] : "");
    lav->telAnta = k > 2 ? atoi(f[2]) : 0;
    lav->mano = k > 3 ? atoi(f[3]) : 0;
    lav->apertura = k > 4 ? atoi(f[4]) : 0;
    return 1;
}
int dalGetMachInfoByType_first(int type, TIPOLAV *lav)
{
    char key[32];
    snprintf(key, sizeof key, "MACH_%d", type);
    mach_type = type;
    walk_start(&w_mach, key);
    return mach_fill(&w_mach, type, lav);
}
int dalGetMachInfoByType_next(TIPOLAV *lav) { return mach_fill(&w_mach, mach_type, lav); }

/* The machining of the given code, in whichever type lists it. */
int dalGetMachInfoByCode(int code, TIPOLAV *lav)
{
    WALK types; char *s, *f[2];
    walk_start(&types, "MACH_TYPES");
    while ((s = walk_next(&types)) != NULL) {
        fields(s, f, 2);
        int type = atoi(f[0]);
        WALK w; char key[32];
        snprintf(key, sizeof key, "MACH_%d", type);
        walk_start(&w, key);
        while (mach_fill(&w, type, lav)) if (lav->codLav == code) return 1;
    }
    return 0;
}

int dalGetLdtRootAndDistributionFamily(char *ldtPath, char *series, char *code, char *ldtRoot, char *seriesId, char *familyId)
{
    (void)ldtPath; (void)series; (void)code;
    fppro_copy(ldtRoot, 256, ""); fppro_copy(seriesId, 256, ""); fppro_copy(familyId, 256, "");
    return 0;
}
