// Stand-in for Xbim.IO: access and storage modes of a model file.
namespace Xbim.IO
{
    public enum XbimDBAccess
    {
        Read,
        ReadWrite,
        Exclusive
    }

    public enum IfcStorageType
    {
        Ifc,
        IfcXml,
        IfcZip
    }
}
