/*
 * Square icon sizes in pixels, stored as short. Each value is the edge length, so 32 means 32x32.
 */
namespace ResourceLibrary.Utility.UIcon
{
    public enum IconSizeDimensions : short
    {
        IconSize16x16Pixels = 16,

        IconSize24x24Pixels = 24,

        IconSize32x32Pixels = 32,

        IconSize48x48Pixels = 48,

        IconSize64x64Pixels = 64,

        IconSize96x96Pixels = 96,

        IconSize128x128Pixels = 128
    }
}
