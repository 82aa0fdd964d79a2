using System;

namespace NorreRex.ViewModel.FacXmlToDxf
{
    // Represents the type of mnt/trv view/s to export
    [Flags]
    public enum DxfViewsType
    {
        None = 0x00000000, //export nothing
        MainView = 0x00000001, //export main view
        LateralView = 0x00000002, //export lateral view
        DxfView = 0x00000004, //export dxf only mode (no pdf)
        ExportAll = 0x00000008, //export everything
    }
}
