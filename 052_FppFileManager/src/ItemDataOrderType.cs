namespace FppFileManager
{
    /// <summary>
    /// Sort keys for OrderOPTAPieceItems/OrderLSTAPieceItems and ReloadDictionaries*. The report
    /// and visualizer parts name some keys their own way: ClassType, Code and Usages are the same
    /// keys as ORDER_CLASS, ORDER_CODE and ORDER_UTIL; the others are keys of their own.
    /// </summary>
    public enum ItemDataOrderType
    {
        ORDER_NONE = 0,
        ORDER_ITEM,
        ORDER_CLASS,
        ORDER_CODE,
        ORDER_UTIL,
        ORDER_LEN_CRE,
        ORDER_LEN_DEC,
        ORDER_LEN_BID,
        SERIE,
        BAR_ID,
        PIECE_ID,
        Series,
        PieceID,
        ItemLabel,
        QuantityOrder,

        ClassType = ORDER_CLASS,
        Code = ORDER_CODE,
        Usages = ORDER_UTIL,
    }
}
