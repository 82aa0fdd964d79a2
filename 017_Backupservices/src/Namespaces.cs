// Namespaces of the renvavan services that BackupRestoreImpl imports but whose types it does
// not use. Declared here, since an assembly does not carry a namespace without types.
namespace renvavan.teltador.services.archiviation.impl
{
}

namespace renvavan.teltador.services.archiviazioneFatture.impl
{
}
