namespace Geometry.gmEntities.gmStyle
{
    /// <summary>
    /// Declaration order fixes the underlying values; UNKNOWN is pinned at 99.
    /// </summary>
    public enum gColor
    {
        NERO,

        GRIGIO_SCURO,	//dark

        GRIGIO,	//gray

        BIANCO,		//white

        GIALLO,		//yellow

        CIANO,		//cyan

        BLU,		//blue

        VERDE,		//green

        ROSSO,		//red

        MAGENTA,	//magenta

        TRASPARENTE,

        UNKNOWN = 99
    }
}
