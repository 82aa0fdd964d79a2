/* Stand-in for the dongle library FppDbUtils.dll (exports cd3, cd5, dc). It is a device and a
   licence check: this stand-in always answers that no key is present. Mono loads it as
   libFppDbUtils.so through the <dllmap> in DorraLor.Core.dll.config. */
int cd3(void) { return 0; }   /* no assembly, no driver, no dongle */
int cd5(void) { return 0; }   /* FPProVersion.None */
void dc(void) { }
