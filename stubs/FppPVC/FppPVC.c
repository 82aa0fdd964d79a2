/* Stand-in for FppPVC.dll, the host product's native library of machines and MRX machining files
   that the setup and wizard dialogs of FppUI_cs (053) call. A host program: its settings come from
   FP_PRO.INI (fppro_ini.h): [SYSTEM] PVC_PATH is the root of the machine folders, DXF_PATH the
   profile drawings, PRESENT_MACHINE and PRESENT_SERIE the current choice; [PVC] CONF_MACHINES the
   machines of the configurator ("A|B"). The PVC machines are the folders under PVC_PATH. An MRX file
   (<PVC_PATH>/<machine>/<serie>/<name>.MRX) is kept as text: a [MRX] section with DESCR, NEED_QUOTE,
   TYPE, CODE, SYMMETRY and PROFILE=serie<TAB>code<TAB>descr lines, then one section per symmetry
   variant with OP=start<TAB>name<TAB>descr<TAB>parameter<TAB>value lines. */
#include <dirent.h>
#include <sys/stat.h>
#include "fppro_ini.h"

#define MAXREC 512
#define FLD 256

typedef struct { char serie[FLD], code[FLD], descr[FLD]; } PROF;
typedef struct { char sym[64]; int start; char name[FLD], descr[FLD], pname[FLD], pvalue[FLD]; } OPREC;

static char mrx_path[2048];
static char mrx_descr[FLD];
static int mrx_quote, mrx_type, mrx_code, mrx_symmetry;
static PROF profs[MAXREC]; static int nprofs, iprof;
static OPREC ops[MAXREC]; static int nops, iop;
static char cur_sym[64];

static void root_path(char *out, size_t n)
{
    fppro_ini_get("SYSTEM", "PVC_PATH", out, n);
    for (char *p = out; *p; p++) if (*p == '\\') *p = '/';
}

void PVC_GetMachinesRootPath(char *buf) { char r[1024]; root_path(r, sizeof r); fppro_copy(buf, 256, r); }
void DXF_GetDXFPath(char *buf) { char r[1024]; fppro_ini_get("SYSTEM", "DXF_PATH", r, sizeof r); fppro_copy(buf, 256, r); }
void MRX_GetPresentMachine(char *buf) { char r[256]; fppro_ini_get("SYSTEM", "PRESENT_MACHINE", r, sizeof r); fppro_copy(buf, 256, r); }
void MRX_GetPresentSerie(char *buf) { char r[256]; fppro_ini_get("SYSTEM", "PRESENT_SERIE", r, sizeof r); fppro_copy(buf, 256, r); }
void Conf_GetMachinesList(char *buf) { char r[2048]; fppro_ini_get("PVC", "CONF_MACHINES", r, sizeof r); fppro_copy(buf, 2048, r); }
int Conf_CheckConfiguratore(void) { char r[2048]; return fppro_ini_get("PVC", "CONF_MACHINES", r, sizeof r) && *r ? 1 : 0; }

/* The folders under the machines root, separated by '|'. */
void PVC_GetMachinesList(char *buf)
{
    char root[1024], list[2048] = "", p[2048];
    root_path(root, sizeof root);
    DIR *d = *root ? opendir(root) : NULL;
    if (d) {
        struct dirent *e; struct stat st;
        while ((e = readdir(d)) != NULL) {
            if (e->d_name[0] == '.') continue;
            snprintf(p, sizeof p, "%s/%s", root, e->d_name);
            if (stat(p, &st) != 0 || !S_ISDIR(st.st_mode)) continue;
            if (strlen(list) + strlen(e->d_name) + 2 >= sizeof list) break;
            if (*list) strcat(list, "|");
            strcat(list, e->d_name);
        }
        closedir(d);
    }
    fppro_copy(buf, 2048, list);
}

/* Splits a line on tabs into at most n fields. */
static int split_tabs(char *s, char **f, int n)
{
    int k = 0;
    f[k++] = s;
    for (; *s && k < n; s++) if (*s == '\t') { *s = 0; f[k++] = s + 1; }
    return k;
}

int MRX_Edit_Open(const char *machine, const char *serie, const char *name)
{
    char root[1024], line[4096], section[64] = "";
    root_path(root, sizeof root);
    snprintf(mrx_path, sizeof mrx_path, "%s/%s/%s/%s.MRX", root, machine, serie, name);
    mrx_descr[0] = 0; mrx_quote = mrx_type = mrx_code = mrx_symmetry = 0;
    nprofs = iprof = nops = iop = 0; cur_sym[0] = 0;
    FILE *f = fopen(mrx_path, "r");
    if (!f) return 0;
    while (fgets(line, sizeof line, f)) {
        line[strcspn(line, "\r\n")] = 0;
        if (line[0] == '[') { char *e = strchr(line, ']'); if (e) *e = 0; snprintf(section, sizeof section, "%s", line + 1); continue; }
        char *eq = strchr(line, '='); if (!eq) continue;
        *eq = 0; char *v = eq + 1, *fl[5];
        if (strcmp(section, "MRX") == 0) {
            if (strcmp(line, "DESCR") == 0) snprintf(mrx_descr, sizeof mrx_descr, "%s", v);
            else if (strcmp(line, "NEED_QUOTE") == 0) mrx_quote = atoi(v);
            else if (strcmp(line, "TYPE") == 0) mrx_type = atoi(v);
            else if (strcmp(line, "CODE") == 0) mrx_code = atoi(v);
            else if (strcmp(line, "SYMMETRY") == 0) mrx_symmetry = atoi(v);
            else if (strcmp(line, "PROFILE") == 0 && nprofs < MAXREC && split_tabs(v, fl, 3) == 3) {
                PROF *p = &profs[nprofs++];
                snprintf(p->serie, FLD, "%s", fl[0]); snprintf(p->code, FLD, "%s", fl[1]); snprintf(p->descr, FLD, "%s", fl[2]);
            }
        } else if (strcmp(line, "OP") == 0 && nops < MAXREC && split_tabs(v, fl, 5) == 5) {
            OPREC *o = &ops[nops++];
            snprintf(o->sym, sizeof o->sym, "%s", section); o->start = atoi(fl[0]);
            snprintf(o->name, FLD, "%s", fl[1]); snprintf(o->descr, FLD, "%s", fl[2]);
            snprintf(o->pname, FLD, "%s", fl[3]); snprintf(o->pvalue, FLD, "%s", fl[4]);
        }
    }
    fclose(f);
    return 1;
}

void MRX_Edit_Close(void) { mrx_path[0] = 0; nprofs = nops = 0; }

int MRX_Edit_Write(void)
{
    if (!*mrx_path) return 0;
    FILE *f = fopen(mrx_path, "w");
    if (!f) return 0;
    fprintf(f, "[MRX]\nDESCR=%s\nNEED_QUOTE=%d\nTYPE=%d\nCODE=%d\nSYMMETRY=%d\n", mrx_descr, mrx_quote, mrx_type, mrx_code, mrx_symmetry);
    for (int i = 0; i < nprofs; i++) fprintf(f, "PROFILE=%s\t%s\t%s\n", profs[i].serie, profs[i].code, profs[i].descr);
    const char *last = NULL;
    for (int i = 0; i < nops; i++) {
        if (!last || strcmp(last, ops[i].sym) != 0) { fprintf(f, "[%s]\n", ops[i].sym); last = ops[i].sym; }
        fprintf(f, "OP=%d\t%s\t%s\t%s\t%s\n", ops[i].start, ops[i].name, ops[i].descr, ops[i].pname, ops[i].pvalue);
    }
    fclose(f);
    return 1;
}

int MRX_Edit_GetMachiningInfo(char *descr, int *quote, int *type, int *code, int *symmetry)
{
    fppro_copy(descr, 256, mrx_descr);
    *quote = mrx_quote; *type = mrx_type; *code = mrx_code; *symmetry = mrx_symmetry;
    return 1;
}

int MRX_Edit_SetMachiningInfo(const char *descr, int quote, int type, int code, int symmetry)
{
    snprintf(mrx_descr, sizeof mrx_descr, "%s", descr ? descr : "");
    mrx_quote = quote; mrx_type = type; mrx_code = code; mrx_symmetry = symmetry;
    return 1;
}

static int get_prof(char *serie, char *code, char *descr)
{
    if (iprof >= nprofs) return 0;
    PROF *p = &profs[iprof++];
    fppro_copy(serie, 256, p->serie); fppro_copy(code, 256, p->code); fppro_copy(descr, 256, p->descr);
    return 1;
}
int MRX_Edit_GetProfileInfo_First(char *serie, char *code, char *descr) { iprof = 0; return get_prof(serie, code, descr); }
int MRX_Edit_GetProfileInfo_Next(char *serie, char *code, char *descr) { return get_prof(serie, code, descr); }

static int add_prof(const char *serie, const char *code, const char *descr)
{
    if (nprofs >= MAXREC) return 0;
    PROF *p = &profs[nprofs++];
    snprintf(p->serie, FLD, "%s", serie); snprintf(p->code, FLD, "%s", code); snprintf(p->descr, FLD, "%s", descr);
    return 1;
}
int MRX_Edit_SetProfileInfo_First(const char *serie, const char *code, const char *descr) { nprofs = 0; return add_prof(serie, code, descr); }
int MRX_Edit_SetProfileInfo_Next(const char *serie, const char *code, const char *descr) { return add_prof(serie, code, descr); }
int MRX_Edit_SetProfileInfo_Last(void) { return 1; }

static int get_op(int *start, char *name, char *descr, char *pname, char *pvalue)
{
    for (; iop < nops; iop++) {
        OPREC *o = &ops[iop];
        if (strcmp(o->sym, cur_sym) != 0) continue;
        *start = o->start;
        fppro_copy(name, 256, o->name); fppro_copy(descr, 256, o->descr);
        fppro_copy(pname, 256, o->pname); fppro_copy(pvalue, 256, o->pvalue);
        iop++;
        return 1;
    }
    return 0;
}
int MRX_Edit_GetSymmetryInfo_First(const char *sym, int *start, char *name, char *descr, char *pname, char *pvalue)
{
    snprintf(cur_sym, sizeof cur_sym, "%s", sym); iop = 0;
    return get_op(start, name, descr, pname, pvalue);
}
int MRX_Edit_GetSymmetryInfo_Next(int *start, char *name, char *descr, char *pname, char *pvalue)
{
    return get_op(start, name, descr, pname, pvalue);
}

static int add_op(int start, const char *name, const char *descr, const char *pname, const char *pvalue)
{
    if (nops >= MAXREC) return 0;
    OPREC *o = &ops[nops++];
    snprintf(o->sym, sizeof o->sym, "%s", cur_sym); o->start = start;
    snprintf(o->name, FLD, "%s", name); snprintf(o->descr, FLD, "%s", descr);
    snprintf(o->pname, FLD, "%s", pname); snprintf(o->pvalue, FLD, "%s", pvalue);
    return 1;
}
/* The rows of a variant replace those it had. */
int MRX_Edit_SetSymmetryInfo_First(const char *sym, int start, const char *name, const char *descr, const char *pname, const char *pvalue)
{
    snprintf(cur_sym, sizeof cur_sym, "%s", sym);
    int k = 0;
    for (int i = 0; i < nops; i++) if (strcmp(ops[i].sym, cur_sym) != 0) ops[k++] = ops[i];
    nops = k;
    return add_op(start, name, descr, pname, pvalue);
}
int MRX_Edit_SetSymmetryInfo_Next(int start, const char *name, const char *descr, const char *pname, const char *pvalue)
{
    return add_op(start, name, descr, pname, pvalue);
}
int MRX_Edit_SetSymmetryInfo_Last(void) { return 1; }
