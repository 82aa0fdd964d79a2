// Namespaces that ImportMessage.cs and Translation.cs import. No type of theirs is used, and
// none is in the tree, so they are declared here without members.
namespace renvavan.dblayer.provider
{
}

namespace renvavan.dblayer.utility.grid
{
}

namespace renvavan.dbmanager
{
}
