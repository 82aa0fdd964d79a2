/* Stand-in for MDxf3LibW.dll, the host product's native DXF reader and renderer that the profile
   preview of FppUI_cs (053) draws through. A renderer: it loads and draws nothing (the preview stays
   blank) and reports no layers. */
#include <stddef.h>

void *CreateDXF(const char *file, const char *filterLayer, int applyCS, int filterText) { (void)file; (void)filterLayer; (void)applyCS; (void)filterText; return NULL; }
void FreeDXF(void *dxf) { (void)dxf; }
void *CreateDXFLayers(const char **names, int count) { (void)names; (void)count; return NULL; }
void FreeDXFLayers(void *layers) { (void)layers; }
int ReadDXFLayers(void *dxf, void *layers) { (void)dxf; (void)layers; return 0; }
int SaveDXFLayers(void *dxf, void *layers, const char *dest, int saveAttributes) { (void)dxf; (void)layers; (void)dest; (void)saveAttributes; return 0; }
int DrawDXF(void *hdc, int x, int y, int width, int height, const char *file, int orientation, int leftRight, int upDown, double rotate, const char *layers)
{
    (void)hdc; (void)x; (void)y; (void)width; (void)height; (void)file; (void)orientation; (void)leftRight; (void)upDown; (void)rotate; (void)layers;
    return 0;
}
