using Geometry.gmPrimitive;

namespace Geometry.gmRender.gmRenderEntity.gmRenderCurve
{
    /// <summary> 绘制圆弧，包括实心弧和空心弧 </summary>
    public class gARenderArc : gARenderCurveBase
    {

    }
}
